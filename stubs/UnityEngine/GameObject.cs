// Part of the Unity engine stand-in: UnityEngine.GameObject (components, activity, prefab flag).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        internal Transform transform_;

        /// <summary>A prefab template: never gets messages (Awake/Start/Update/OnGUI...), not found by FindObjectsOfType,
        /// its children count as prefab too. Set for objects created while Engine.BuildingPrefabs is true. See Engine.cs.</summary>
        public bool isPrefab;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            _name = name;
            isPrefab = Engine.BuildingPrefabs;
            transform_ = new Transform();
            transform_.go = this;
            this.components.Add(transform_);
            Engine.objects.Add(this);
            foreach (var t in components) AddComponent(t);
        }

        /// <summary>Marks this object (and so its children) as a prefab template. Call before adding components.</summary>
        public GameObject MarkPrefab() { isPrefab = true; return this; }

        public GameObject gameObject => this;
        public Transform transform => transform_;

        internal bool IsPrefabPart
        {
            get { for (var t = transform_; t != null; t = t.parent_) if (t.go.isPrefab) return true; return false; }
        }
        internal bool Live => !destroyed && activeInHierarchy && !IsPrefabPart;

        public bool activeInHierarchy
        {
            get { for (var t = transform_; t != null; t = t.parent_) if (!t.go.activeSelf_) return false; return true; }
        }
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            activeSelf_ = value;
            if (value) Engine.AwakeTree(this);
        }

        // ---- components ----
        internal Component AddComponentRaw(Type t)
        {
            // Throws here, whereas for an abstract type Unity logs an error and returns null.
            if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract) throw new ArgumentException("AddComponent: not a component type: " + t);
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
            return c;
        }

        public Component AddComponent(Type componentType)
        {
            var c = AddComponentRaw(componentType);
            if (c is MonoBehaviour mb && Live) Engine.Awake(mb);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(string className) => AddComponent(FindType(className) ?? throw new ArgumentException("AddComponent: no class named " + className));

        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
        internal static Type FindType(string name)
        {
            lock (typeCache)
            {
                if (typeCache.TryGetValue(name, out var t)) return t;
                Type byName = null;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (var ty in types)
                    {
                        if (ty == null || !typeof(Component).IsAssignableFrom(ty)) continue;
                        if (ty.FullName == name) { t = ty; break; }
                        if (ty.Name == name && byName == null) byName = ty;
                    }
                    if (t != null) break;
                }
                t ??= byName;
                if (t != null) typeCache[name] = t;
                return t;
            }
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(string type) { var t = FindType(type); return t == null ? null : GetComponent(t); }

        public Component[] GetComponents(Type type)
        {
            var l = new List<Component>();
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) l.Add(c);
            return l.ToArray();
        }
        public T[] GetComponents<T>() where T : Component => Array.ConvertAll(GetComponents(typeof(T)), c => (T)c);

        // Self first, then children depth first; inactive objects are skipped unless includeInactive (as Unity).
        internal void Collect(Type type, bool includeInactive, List<Component> res, bool firstOnly)
        {
            if (destroyed || (!includeInactive && !activeInHierarchy)) return;
            foreach (var c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) { res.Add(c); if (firstOnly) return; }
            foreach (var ch in transform_.children.ToArray())
            {
                ch.go.Collect(type, includeInactive, res, firstOnly);
                if (firstOnly && res.Count > 0) return;
            }
        }
        public Component GetComponentInChildren(Type type)
        {
            var l = new List<Component>(); Collect(type, false, l, true); return l.Count > 0 ? l[0] : null;
        }
        public T GetComponentInChildren<T>() where T : Component => (T)GetComponentInChildren(typeof(T));
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var l = new List<Component>(); Collect(type, includeInactive, l, false); return l.ToArray();
        }
        public T[] GetComponentsInChildren<T>() where T : Component => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
            => Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c);

        // Unity 4 shortcuts.
        public Renderer renderer => GetComponent<Renderer>();
        public Camera camera => GetComponent<Camera>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public Collider collider => GetComponent<Collider>();
    }
}
