// Part of the Unity engine stand-in: UnityEngine.Object (identity, destroyed == null, Instantiate, Destroy, FindObjectsOfType).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal string _name = "";
        internal bool destroyed;

        public string name
        {
            get { var c = this as Component; return c != null && (object)c.go != null ? c.go._name : _name; }
            set { var c = this as Component; if (c != null && (object)c.go != null) c.go._name = value; else _name = value; }
        }

        public override string ToString() => name + " (" + GetType().Name + ")";

        // Unity's overloaded comparison: a destroyed object equals null.
        public static bool operator ==(Object x, Object y)
        {
            bool xn = (object)x == null || x.destroyed, yn = (object)y == null || y.destroyed;
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
        public override bool Equals(object o) => o is Object ob ? this == ob : (o == null && destroyed);
        public override int GetHashCode() => base.GetHashCode();

        // ---- destruction ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if ((object)obj == null || obj.destroyed) return;
            Engine.QueueDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            Engine.DestroyNow(obj);
        }

        // Live (not destroyed, active, not part of a prefab) components of the given type.
        public static Object[] FindObjectsOfType(Type type)
        {
            var res = new List<Object>();
            foreach (var go in Engine.objects)
            {
                if (go.destroyed || !go.activeInHierarchy || go.IsPrefabPart) continue;
                if (type.IsInstanceOfType(go)) res.Add(go);
                foreach (var c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) res.Add(c);
            }
            return res.ToArray();
        }

        // ---- instantiation ----
        public static Object Instantiate(Object original) => Clone(original, false, default, default);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, true, position, rotation);

        static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if ((object)original == null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject root = original as GameObject ?? (original as Component)?.go;
            if (root == null)
            {   // plain asset (Material, Texture, ...): field copy
                var copy = (Object)original.MemberwiseClone();
                copy.destroyed = false;
                copy._name = original._name + "(Clone)";
                if (copy is Material m) m.props = new Dictionary<string, Color>(((Material)original).props);
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CloneTree(root, null, map, pairs);
            clone._name = root._name + "(Clone)";
            Transform ct = clone.transform, ot = root.transform;
            if (place) { ct.position = position; ct.rotation = rotation; }
            else { ct.position = ot.position; ct.rotation = ot.rotation; }
            ct.localScale = ot.localScale;
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            Engine.AwakeTree(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src._name);
            go.activeSelf_ = src.activeSelf_;
            map[src] = go;
            Transform st = src.transform, t = go.transform;
            map[st] = t;
            if (parent != null) { t.parent_ = parent; parent.children.Add(t); }
            t.lpos = st.lpos; t.lrot = st.lrot; t.lscale = st.lscale;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = go.AddComponentRaw(c.GetType());
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (var ch in st.children.ToArray())
                if (!ch.go.destroyed) CloneTree(ch.go, t, map, pairs);
            return go;
        }

        // Unity copies serialized fields (public or [SerializeField], not static/readonly); others keep their initializer values.
        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly; // engine components: all their state is "serialized"
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!Serializable(f.FieldType)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
            }
        }

        static bool Serializable(Type t)
        {
            // Any value type counts as serializable here, so even a user struct without the
            // Serializable attribute is copied into the clone. Unity serializes a custom struct
            // field only when the struct is marked [Serializable].
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Element(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Element(t.GetGenericArguments()[0]);
            return t.IsClass && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t);
        }
        static bool Element(Type t) => !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && Serializable(t);

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            // A null field of array, List<> or serializable class type stays null in the clone.
            // Unity's serializer replaces such a field with a new empty array, list or instance.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            // A struct is returned as it is, so an Object reference inside it keeps pointing at
            // the original and is not mapped to its clone. Unity remaps references into the cloned
            // hierarchy wherever they sit in serialized data.
            if (v is string || v.GetType().IsValueType) return v;
            if (v is Array a)
            {
                var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                return na;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) nl.Add(CopyValue(e, map));
                return nl;
            }
            var copy = Activator.CreateInstance(v.GetType(), true);
            CopyFields(v, copy, map);
            return copy;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
