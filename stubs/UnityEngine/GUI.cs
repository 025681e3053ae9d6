// Part of the Unity engine stand-in: recording immediate-mode GUI (GUI, GUIContent, GUISkin, GUIStyle, Event, Font). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    // Fonts and skins are assets (engine objects): instances share them, as in Unity.
    public class Font : Object
    {
        public Font() { name = ""; }
        public Font(string name) { this.name = name; }
    }

    [Serializable]
    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; } = Color.white;
    }

    [Serializable]
    public class GUIStyle
    {
        static GUIStyle s_none;
        public static GUIStyle none => s_none ??= new GUIStyle { name = "none" };
        public string name { get; set; } = "";
        public TextAnchor alignment { get; set; }
        public Font font { get; set; }
        public bool wordWrap { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public Font font { get; set; }
        public GUIStyle label { get; set; } = new GUIStyle { name = "label" };
        public GUIStyle box { get; set; } = new GUIStyle { name = "box" };
        public GUIStyle button { get; set; } = new GUIStyle { name = "button" };
        public GUIStyle textField { get; set; } = new GUIStyle { name = "textfield" };
        public GUIStyle window { get; set; } = new GUIStyle { name = "window" };
        public GUIStyle[] customStyles { get; set; } = Enumerable.Range(0, 16).Select(i => new GUIStyle { name = "custom" + i }).ToArray();
    }

    public class GUIContent
    {
        static GUIContent s_none;
        public static GUIContent none => s_none ??= new GUIContent("");
        public string text { get; set; } = "";
        public Texture image { get; set; }
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
    }

    /// <summary>Only what the game compares: the current event against Event.KeyboardEvent(key).</summary>
    public sealed class Event
    {
        internal readonly string kind, key;
        public Event() : this("repaint", "") { }
        internal Event(string kind, string key) { this.kind = kind; this.key = key; }
        /// <summary>
        /// Never null here, since outside a pass it holds a repaint event; in Unity it is null
        /// outside OnGUI.
        /// </summary>
        public static Event current { get; set; } = new Event();
        /// <summary>
        /// Modifier prefixes stay part of the key text, unlike Unity, which reads &amp;, ^, % and #
        /// as Alt, Ctrl, Command and Shift.
        /// </summary>
        public static Event KeyboardEvent(string key) => new Event("keydown", (key ?? "").Trim().ToLowerInvariant());
        public override bool Equals(object obj) => obj is Event e && e.kind == kind && e.key == key;
        public override int GetHashCode() => (kind + "/" + key).GetHashCode();
        public override string ToString() => kind == "keydown" ? "KeyDown " + key : kind;
    }

    /// <summary>One control recorded in a GUI pass; Rect is in screen pixels, origin top left.</summary>
    public sealed class GUIRecord
    {
        public string Kind { get; internal set; }
        public Rect Rect { get; internal set; }
        public string Text { get; internal set; }
        public bool Enabled { get; internal set; } = true;
        public MonoBehaviour Owner { get; internal set; }
        /// <summary>Its place among its owner's controls of the same kind this pass (as Unity numbers controls per kind), so a
        /// button keeps it while labels and boxes before it come and go.</summary>
        public int Index { get; internal set; }
        public int Depth { get; internal set; }
        internal bool InWindow;
        internal string Name;
        internal int Field = -1, WindowId;
        public bool Interactive => Kind == "Button" || Kind == "TextField" || Kind == "PasswordField" || Kind == "TextArea" || Kind == "Window";
        public bool Contains(float x, float y) => x >= Rect.x && y >= Rect.y && x < Rect.x + Rect.width && y < Rect.y + Rect.height;
        public override string ToString()
        {
            string t = (Text ?? "").Replace("\r", "").Replace("\n", "\\n");
            return $"{Kind} [{(int)Math.Round(Rect.x)},{(int)Math.Round(Rect.y)},{(int)Math.Round(Rect.width)},{(int)Math.Round(Rect.height)}]"
                + (t.Length > 0 ? " " + t : "") + (Enabled ? "" : " (disabled)");
        }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        /// <summary>
        /// Kept but applied to nothing recorded, unlike Unity, which tints the controls drawn after
        /// it.
        /// </summary>
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }
        static GUISkin s_skin, s_default;
        public static GUISkin skin { get => s_skin ??= DefaultSkin; set => s_skin = value ?? DefaultSkin; }
        static GUISkin DefaultSkin => s_default ??= new GUISkin();

        // ---- recording state of the running pass ----
        struct Clip { public float ox, oy; public float x0, y0, x1, y1; }
        static readonly Clip Root = new Clip { x0 = float.NegativeInfinity, y0 = float.NegativeInfinity, x1 = float.PositiveInfinity, y1 = float.PositiveInfinity };
        static List<Clip> stack = new List<Clip>();
        static List<GUIRecord> building = new List<GUIRecord>();
        static List<GUIRecord> last = new List<GUIRecord>();
        static MonoBehaviour owner;
        static readonly Dictionary<string, int> kindNo = new Dictionary<string, int>();
        static int fieldNo, windowLevel;
        static string nextName;
        static bool dragCalled;

        // ---- input resolved for this pass ----
        static GUIRecord fire, downTarget;
        static Vector2 downPoint;
        static bool hasFocus;
        static string focusName = "";
        static MonoBehaviour focusOwner;
        static int focusField = -1;
        static string typed;
        static bool dragging;
        static MonoBehaviour dragOwner;
        static int dragId;
        static Vector2 dragPrev;

        internal static IReadOnlyList<GUIRecord> LastFrame => last;
        internal static bool HasFocus => hasFocus;
        internal static void SetTyped(string text) { typed = text ?? ""; }

        internal static void Reset()
        {
            matrix = Matrix4x4.identity; color = Color.white; depth = 0; s_skin = null; s_default = null;
            stack.Clear(); building = new List<GUIRecord>(); last = new List<GUIRecord>();
            owner = null; kindNo.Clear(); fieldNo = windowLevel = 0; nextName = null; dragCalled = false;
            fire = downTarget = null; hasFocus = false; focusName = ""; focusOwner = null; focusField = -1; typed = null;
            dragging = false; dragOwner = null; Event.current = new Event();
        }

        /// <summary>Frontmost first: the first interactive control of the last frame holding the point.</summary>
        internal static GUIRecord HitTest(float x, float y) => last.FirstOrDefault(r => r.Interactive && r.Contains(x, y));

        /// <summary>
        /// Presses and releases are matched against the controls of the previous pass, so a control
        /// that appears for the first time in this pass cannot be clicked yet; in Unity a control
        /// handles the event in the same pass that draws it.
        /// </summary>
        static void ResolveInput()
        {
            fire = null;
            Vector2 p = Input.mouseTL;
            if (Input.down)
            {
                GUIRecord t = downTarget = HitTest(p.x, p.y);
                downPoint = p;
                if (t == null) { hasFocus = false; focusName = ""; typed = null; }
                else if (t.Field >= 0) Focus(t);
                else if (t.Kind == "Window") { dragging = true; dragOwner = t.Owner; dragId = t.WindowId; dragPrev = p; }
            }
            if (Input.up)
            {
                GUIRecord t = HitTest(p.x, p.y);
                // As in Unity, a press that moved counts only if it went down on the same control.
                bool same = (p.x == downPoint.x && p.y == downPoint.y)
                    || (t != null && downTarget != null && t.Owner == downTarget.Owner && t.Index == downTarget.Index && t.Kind == downTarget.Kind);
                if (t != null && same)
                {
                    if (t.Kind == "Button") fire = t;
                    else if (t.Field >= 0) Focus(t);
                }
            }
        }

        static void Focus(GUIRecord t)
        {
            if (!(hasFocus && focusName == (t.Name ?? "") && focusOwner == t.Owner && focusField == t.Field)) typed = null;
            hasFocus = true; focusName = t.Name ?? ""; focusOwner = t.Owner; focusField = t.Field;
        }

        /// <summary>
        /// Each behaviour's OnGUI runs once per call with a single event, unlike Unity, which calls
        /// OnGUI several times a frame: for layout, for repaint and once per input event.
        /// </summary>
        internal static void RunFrame(List<KeyValuePair<MonoBehaviour, Action>> calls)
        {
            Event.current = Input.key ?? new Event();
            ResolveInput();
            building = new List<GUIRecord>();
            foreach (var kv in calls)
            {
                owner = kv.Key; kindNo.Clear(); fieldNo = 0; windowLevel = 0; nextName = null; dragCalled = false;
                matrix = Matrix4x4.identity; color = Color.white; depth = 0; s_skin = null; stack.Clear();
                int start = building.Count;
                try { kv.Value(); }
                catch (Exception e)
                {
                    Exception inner = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                    Console.Error.WriteLine("OnGUI of " + (owner == null ? "?" : owner.GetType().Name) + " threw: " + inner);
                }
                for (int i = start; i < building.Count; i++) building[i].Depth = depth;
            }
            // Lower depth is in front; windows take events after the ordinary controls, as in Unity.
            last = building.OrderBy(r => r.Depth).ThenBy(r => r.InWindow ? 1 : 0).ToList();
            if (Input.up || !Input.held) dragging = false;
            fire = null; owner = null; stack.Clear();
            matrix = Matrix4x4.identity; color = Color.white; depth = 0; s_skin = null;
            Event.current = new Event();
        }

        // ---- recording ----
        static Clip Top => stack.Count > 0 ? stack[stack.Count - 1] : Root;

        static GUIRecord Add(string kind, Rect r, string text, bool enabled = true, bool absolute = false)
        {
            Clip c = absolute ? Root : Top;
            float x0 = Math.Max(r.x + c.ox, c.x0), y0 = Math.Max(r.y + c.oy, c.y0);
            float x1 = Math.Min(r.x + r.width + c.ox, c.x1), y1 = Math.Min(r.y + r.height + c.oy, c.y1);
            Vector3 a = matrix.MultiplyPoint(new Vector3(x0, y0, 0f)), b = matrix.MultiplyPoint(new Vector3(x1, y1, 0f));
            float sx0 = Math.Max(Math.Min(a.x, b.x), 0f), sy0 = Math.Max(Math.Min(a.y, b.y), 0f);
            float sx1 = Math.Min(Math.Max(a.x, b.x), Screen.width), sy1 = Math.Min(Math.Max(a.y, b.y), Screen.height);
            kindNo.TryGetValue(kind, out int n);
            kindNo[kind] = n + 1;
            var rec = new GUIRecord
            {
                Kind = kind, Rect = new Rect(sx0, sy0, sx1 - sx0, sy1 - sy0), Text = text ?? "", Enabled = enabled,
                Owner = owner, Index = n, InWindow = windowLevel > 0,
            };
            if (x1 > x0 && y1 > y0 && sx1 > sx0 && sy1 > sy0 && owner != null) building.Add(rec);
            return rec;
        }

        static string TakeName() { string n = nextName; nextName = null; return n; }

        static bool Fired(GUIRecord rec) => fire != null && fire.Owner == owner && fire.Index == rec.Index && fire.Kind == rec.Kind;

        static bool IsDisabledStyle(GUIStyle style)
        {
            // customStyles[10] is the game's greyed "disabled button" look; such buttons still take clicks, as in Unity.
            GUIStyle[] cs = skin.customStyles;
            return style != null && cs != null && cs.Length > 10 && ReferenceEquals(style, cs[10]);
        }

        static bool DoButton(Rect r, string text, GUIStyle style)
        {
            string name = TakeName();
            GUIRecord rec = Add("Button", r, text, !IsDisabledStyle(style));
            rec.Name = name;
            return Fired(rec);
        }

        static string DoField(string kind, Rect r, string text, int maxLength, char mask)
        {
            string name = TakeName();
            int f = fieldNo++;
            text ??= "";
            bool focused = hasFocus && (focusName.Length > 0 ? name == focusName : focusOwner == owner && focusField == f);
            // A typed string replaces the whole value at once, unlike Unity, which edits the text
            // key by key at the cursor.
            if (focused && typed != null) { text = typed; typed = null; }
            if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
            GUIRecord rec = Add(kind, r, mask != '\0' ? new string(mask, text.Length) : text);
            rec.Name = name; rec.Field = f;
            return text;
        }

        public static bool Button(Rect position, string text) => DoButton(position, text, null);
        public static bool Button(Rect position, string text, GUIStyle style) => DoButton(position, text, style);
        public static bool Button(Rect position, GUIContent content) => DoButton(position, content?.text, null);
        public static bool Button(Rect position, GUIContent content, GUIStyle style) => DoButton(position, content?.text, style);
        public static bool Button(Rect position, Texture image) => DoButton(position, "", null);

        public static void Label(Rect position, string text) => Add("Label", position, text);
        /// <summary>
        /// The style is ignored, so its alignment, font and wrapping change nothing that is
        /// recorded; Unity lays the text out with it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => Add("Label", position, text);
        public static void Label(Rect position, Texture image) => Add("Label", position, "");
        public static void Box(Rect position, string text) => Add("Box", position, text);
        public static void Box(Rect position, string text, GUIStyle style) => Add("Box", position, text);
        public static void DrawTexture(Rect position, Texture image) => Add("DrawTexture", position, "");
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) => Add("DrawTextureWithTexCoords", position, "");
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) => Add("DrawTextureWithTexCoords", position, "");

        public static string TextField(Rect position, string text) => DoField("TextField", position, text, -1, '\0');
        public static string TextField(Rect position, string text, int maxLength) => DoField("TextField", position, text, maxLength, '\0');
        public static string PasswordField(Rect position, string password, char maskChar, int maxLength) => DoField("PasswordField", position, password, maxLength, maskChar);
        public static string TextArea(Rect position, string text) => DoField("TextArea", position, text, -1, '\0');

        public static void SetNextControlName(string name) { nextName = name; }
        public static string GetNameOfFocusedControl() => hasFocus ? focusName ?? "" : "";
        public static void FocusControl(string name)
        {
            if (name != focusName) typed = null;
            if (string.IsNullOrEmpty(name)) { hasFocus = false; focusName = ""; return; }
            hasFocus = true; focusName = name; focusOwner = owner; focusField = -1;
        }

        public static void BeginGroup(Rect position)
        {
            Clip c = Top;
            float x = position.x + c.ox, y = position.y + c.oy;
            stack.Add(new Clip { ox = x, oy = y, x0 = Math.Max(x, c.x0), y0 = Math.Max(y, c.y0), x1 = Math.Min(x + position.width, c.x1), y1 = Math.Min(y + position.height, c.y1) });
        }

        public static void EndGroup() { if (stack.Count > 0) stack.RemoveAt(stack.Count - 1); }

        /// <summary>Content is offset by the (clamped) scroll position and clipped to position; the game scrolls it with touches (TouchArea).</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            scrollPosition.x = Math.Max(0f, Math.Min(scrollPosition.x, viewRect.width - position.width));
            scrollPosition.y = Math.Max(0f, Math.Min(scrollPosition.y, viewRect.height - position.height));
            Clip c = Top;
            float x = position.x + c.ox, y = position.y + c.oy;
            // No scrollbars are recorded or take room, unlike Unity, which shows them when
            // viewRect is larger than position and narrows the visible area to fit them.
            stack.Add(new Clip
            {
                ox = x - scrollPosition.x - viewRect.x, oy = y - scrollPosition.y - viewRect.y,
                x0 = Math.Max(x, c.x0), y0 = Math.Max(y, c.y0), x1 = Math.Min(x + position.width, c.x1), y1 = Math.Min(y + position.height, c.y1),
            });
            return scrollPosition;
        }

        public static void EndScrollView() => EndGroup();

        public static void DragWindow() { dragCalled = true; }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content)
        {
            string name = TakeName();
            List<Clip> saved = stack;
            bool savedDrag = dragCalled;
            stack = new List<Clip> { new Clip { ox = clientRect.x, oy = clientRect.y, x0 = clientRect.x, y0 = clientRect.y, x1 = clientRect.x + clientRect.width, y1 = clientRect.y + clientRect.height } };
            windowLevel++; dragCalled = false;
            try { func?.Invoke(id); }
            finally { stack = saved; windowLevel--; }
            bool drag = dragCalled;
            dragCalled = savedDrag;
            if (drag && dragging && dragOwner == owner && dragId == id)
            {
                Vector2 now = Input.mouseTL;
                Matrix4x4 inv = matrix.inverse;
                Vector3 a = inv.MultiplyPoint(new Vector3(dragPrev.x, dragPrev.y, 0f)), b = inv.MultiplyPoint(new Vector3(now.x, now.y, 0f));
                clientRect = new Rect(clientRect.x + (b.x - a.x), clientRect.y + (b.y - a.y), clientRect.width, clientRect.height);
                dragPrev = now;
            }
            windowLevel++;
            GUIRecord rec = Add("Window", clientRect, content?.text, true, true);
            windowLevel--;
            rec.Name = name; rec.WindowId = id;
            return clientRect;
        }
    }
}
