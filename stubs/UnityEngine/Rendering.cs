// Part of the Unity engine stand-in: Camera (real perspective projection), Renderer, Material, textures, particles, Collider, Gizmos, TextAsset, AudioClip/AudioSource (silent).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        static readonly List<Camera> all = new List<Camera>();

        public float fieldOfView = 60f;   // vertical, degrees
        public RenderTexture targetTexture;

        public Camera() { all.Add(this); }

        /// <summary>Enabled cameras of live (active, non-prefab) objects, in creation order.</summary>
        public static Camera[] allCameras
        {
            get
            {
                all.RemoveAll(c => c.destroyed);
                return all.FindAll(c => c.enabled_ && c.go != null && c.go.Live).ToArray();
            }
        }
        /// <summary>First enabled camera that renders to the screen (no targetTexture), else the first enabled one.</summary>
        public static Camera main
        {
            get
            {
                var cs = allCameras;
                foreach (var c in cs) if ((object)c.targetTexture == null) return c;
                return cs.Length > 0 ? cs[0] : null;
            }
        }
        public static Camera mainCamera => main;
        public static Camera current => main;

        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;

        /// <summary>Perspective projection: x, y in pixels from the bottom left, z = distance along the camera's forward.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 p = Quaternion.Inverse(t.rotation) * (position - t.position);
            float h = pixelHeight, w = pixelWidth;
            float f = h * 0.5f / MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float z = p.z == 0f ? 1e-6f : p.z;
            return new Vector3(w * 0.5f + p.x * f / z, h * 0.5f + p.y * f / z, p.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        internal Material[] mats = new Material[0];

        // Reading material(s) gives this renderer its own copies, as Unity does.
        Material Own(int i)
        {
            var m = mats[i];
            if ((object)m != null && !m.destroyed && m.owner != this) { m = new Material(m) { owner = this }; mats[i] = m; }
            return m;
        }
        public Material[] materials
        {
            get { for (int i = 0; i < mats.Length; i++) Own(i); return (Material[])mats.Clone(); }
            set => mats = value == null ? new Material[0] : (Material[])value.Clone();
        }
        public Material material
        {
            get => mats.Length > 0 ? Own(0) : null;
            set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
        }
        public Material sharedMaterial
        {
            get => mats.Length > 0 ? mats[0] : null;
            set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        [NonSerialized] internal Renderer owner;
        internal Dictionary<string, Color> props = new Dictionary<string, Color>();

        public Material() { _name = "Material"; }
        public Material(Material source)
        {
            _name = source._name + " (Instance)";
            props = new Dictionary<string, Color>(source.props);
        }

        /// <summary>The "_Color" property (white until set).</summary>
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColor(string propertyName, Color color) => props[propertyName] = color;
        public Color GetColor(string propertyName) =>
            props.TryGetValue(propertyName, out var c) ? c : propertyName == "_Color" ? Color.white : new Color(0f, 0f, 0f, 0f);
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        public int depth;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
    }

    /// <summary>Plays nothing; only remembers its state.</summary>
    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        internal bool playing;
        public bool isPlaying => playing;
        public void Play() => playing = true;
        public void Play(bool withChildren) { foreach (var p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) p.playing = true; }
        public void Stop() => playing = false;
    }

    public class Collider : Component { }

    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    /// <summary>A sound asset; nothing is played.</summary>
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    /// <summary>A text file; the start program builds these from data/ (new TextAsset(text) or set text).</summary>
    public class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; set; } = "";
        public override string ToString() => text;
    }
}
