// Part of the Unity engine stand-in: Host, the driver that feeds simulated input to the frame loop (tests) and the console front.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public static class Host
    {
        public const int FramesPerSecond = 30;
        const int DragSteps = 6;
        static Stopwatch pace;      // set while RunConsole paces frames in real time
        static long paced;

        /// <summary>The controls recorded in the last frame, frontmost first.</summary>
        public static IReadOnlyList<GUIRecord> Controls => GUI.LastFrame;

        static void Step()
        {
            Engine.Step();
            if (pace == null) return;
            paced++;
            TimeSpan due = TimeSpan.FromSeconds(paced / (double)FramesPerSecond), now = pace.Elapsed;
            if (due > now) Thread.Sleep(due - now);
            else if (now - due > TimeSpan.FromSeconds(1)) paced = (long)(now.TotalSeconds * FramesPerSecond); // don't race to catch up
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Step(); }

        public static void Wait(float seconds) => Frames((int)Math.Ceiling(seconds * FramesPerSecond - 1e-4));

        public static bool RunUntil(Func<bool> cond, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (cond()) return true;
                Step();
            }
            return cond();
        }

        /// <summary>Mouse down on one frame and up on the next, at a screen point (pixels, origin top left).</summary>
        public static void Click(float x, float y)
        {
            Input.mouseTL = new Vector2(x, y);
            Input.held = true; Input.down = true;
            Step();
            Input.held = false; Input.up = true;
            Step();
        }

        /// <summary>Clicks the first enabled button of the last frame whose text holds the text; false if none.</summary>
        public static bool Click(string text)
        {
            GUIRecord b = FindButton(text, StringComparison.Ordinal) ?? FindButton(text, StringComparison.OrdinalIgnoreCase);
            if (b == null) return false;
            // The centre, or else another point of the button that no control in front of it covers.
            float px = b.Rect.x + b.Rect.width / 2, py = b.Rect.y + b.Rect.height / 2;
            if (GUI.HitTest(px, py) != b)
            {
                for (int i = 1; i < 8 && GUI.HitTest(px, py) != b; i++)
                    for (int j = 1; j < 8; j++)
                    {
                        float qx = b.Rect.x + b.Rect.width * i / 8, qy = b.Rect.y + b.Rect.height * j / 8;
                        if (GUI.HitTest(qx, qy) == b) { px = qx; py = qy; break; }
                    }
            }
            Click(px, py);
            return true;
        }

        static GUIRecord FindButton(string text, StringComparison cmp) =>
            GUI.LastFrame.FirstOrDefault(r => r.Kind == "Button" && r.Enabled && r.Text.IndexOf(text ?? "", cmp) >= 0);

        /// <summary>Sets the focused text field's text (it returns it from the next pass); false if no field has focus.</summary>
        public static bool Type(string text)
        {
            if (!GUI.HasFocus) return false;
            GUI.SetTyped(text);
            Step();
            return true;
        }

        /// <summary>One key event (e.g. "return"): Event.current equals Event.KeyboardEvent(name) during the next pass.</summary>
        public static void Key(string name)
        {
            Input.key = Event.KeyboardEvent(name);
            Step();
        }

        /// <summary>Mouse and one touch moving from (x1,y1) to (x2,y2) over a few frames (screen pixels, origin top left).</summary>
        public static void Drag(float x1, float y1, float x2, float y2)
        {
            Vector2 prev = new Vector2(x1, y1);
            Input.mouseTL = prev; Input.held = true; Input.down = true;
            Input.SetTouch(TouchPhase.Began, prev, new Vector2(0f, 0f));
            Step();
            for (int k = 1; k <= DragSteps; k++)
            {
                Vector2 p = new Vector2(x1 + (x2 - x1) * k / DragSteps, y1 + (y2 - y1) * k / DragSteps);
                Input.mouseTL = p;
                Input.SetTouch(TouchPhase.Moved, p, new Vector2(p.x - prev.x, p.y - prev.y));
                prev = p;
                Step();
            }
            Input.SetTouch(TouchPhase.Stationary, prev, new Vector2(0f, 0f));
            Step();
            Input.held = false; Input.up = true;
            Input.SetTouch(TouchPhase.Ended, prev, new Vector2(0f, 0f));
            Step();
        }

        /// <summary>One line per control of the last frame: Kind [x,y,w,h] text, and (disabled).</summary>
        public static string ScreenText() => string.Concat(GUI.LastFrame.Select(r => r + "\n"));

        /// <summary>
        /// The console front: frames run at 30 a second on this thread; commands read by a background thread run between frames.
        /// Ends at quit or at the end of the input.
        /// </summary>
        public static void RunConsole(TextReader input, TextWriter output)
        {
            var lines = new ConcurrentQueue<string>();
            bool eof = false;
            var reader = new Thread(() =>
            {
                try { string l; while ((l = input.ReadLine()) != null) lines.Enqueue(l); }
                catch (Exception) { }
                eof = true;
            }) { IsBackground = true, Name = "console input" };
            reader.Start();
            pace = Stopwatch.StartNew(); paced = 0;
            try
            {
                while (true)
                {
                    while (lines.TryDequeue(out string line))
                        if (!Execute(line, output)) return;
                    if (Volatile.Read(ref eof) && lines.IsEmpty) return;
                    Step();
                }
            }
            finally { pace = null; output.Flush(); }
        }

        static bool Execute(string line, TextWriter output)
        {
            string l = line.Trim();
            if (l.Length == 0) return true;
            int sp = l.IndexOf(' ');
            string cmd = (sp < 0 ? l : l.Substring(0, sp)).ToLowerInvariant(), rest = sp < 0 ? "" : l.Substring(sp + 1).Trim();
            string[] a = rest.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            float[] n = a.Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
            bool nums = n.All(v => !float.IsNaN(v));
            switch (cmd)
            {
                case "quit":
                case "exit":
                    return false;
                case "screen":
                    output.Write(ScreenText());
                    break;
                case "click" when a.Length == 2 && nums:
                    Click(n[0], n[1]);
                    break;
                case "click" when rest.Length > 0:
                    if (!Click(rest)) output.WriteLine("error: no button with text '" + rest + "'");
                    break;
                case "type":
                    if (!Type(sp < 0 ? "" : l.Substring(sp + 1))) output.WriteLine("error: no text field has focus");
                    break;
                case "key" when a.Length == 1:
                    Key(a[0]);
                    break;
                case "drag" when a.Length == 4 && nums:
                    Drag(n[0], n[1], n[2], n[3]);
                    break;
                case "wait" when a.Length == 1 && nums && n[0] >= 0:
                    Wait(n[0]);
                    break;
                default:
                    output.WriteLine("error: unknown command '" + l + "' (screen, click X Y, click TEXT, type TEXT, key return, drag X1 Y1 X2 Y2, wait S, quit)");
                    break;
            }
            output.Flush();
            return true;
        }
    }
}
