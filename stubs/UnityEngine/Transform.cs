// Part of the Unity engine stand-in: UnityEngine.Transform (hierarchy, local/world pose, LookAt/Translate/Rotate).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component, IEnumerable
    {
        internal Vector3 lpos = Vector3.zero, lscale = Vector3.one;
        internal Quaternion lrot = Quaternion.identity;
        internal Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        static Quaternion Norm(Quaternion q)
        {
            float m = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return m < 1e-6f ? Quaternion.identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }
        static float Div(float a, float b) => b == 0f ? 0f : a / b;
        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z));

        // ---- local pose ----
        public Vector3 localPosition { get => lpos; set => lpos = value; }
        public Quaternion localRotation { get => lrot; set => lrot = Norm(value); }
        public Vector3 localScale { get => lscale; set => lscale = value; }

        // ---- world pose ----
        public Vector3 position
        {
            get => parent_ == null ? lpos : parent_.TransformPoint(lpos);
            set => lpos = parent_ == null ? value : parent_.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parent_ == null ? lrot : parent_.rotation * lrot;
            set => lrot = parent_ == null ? Norm(value) : Norm(Quaternion.Inverse(parent_.rotation) * value);
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => parent_ == null ? lscale : Vector3.Scale(parent_.lossyScale, lscale);

        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        /// <summary>
        /// Setting up keeps the current forward as the look direction and only rolls around it.
        /// Unity sets rotation to the shortest-arc rotation from world up to the given vector,
        /// which can also change forward.
        /// </summary>
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.LookRotation(forward, value); }
        /// <summary>
        /// Setting right builds the rotation from the current up and the crossed vector. Unity sets
        /// rotation to the shortest-arc rotation from world right to the given vector, so the
        /// resulting pose can differ.
        /// </summary>
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.LookRotation(Vector3.Cross(value, up), up); }

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = lpos + lrot * Vector3.Scale(lscale, p);
            return parent_ == null ? v : parent_.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parent_ != null) p = parent_.InverseTransformPoint(p);
            return Div(Quaternion.Inverse(lrot) * (p - lpos), lscale);
        }

        // ---- hierarchy ----
        public Transform parent { get => parent_; set => SetParent(value, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if ((object)p != null && p.destroyed) p = null;
            if (p == parent_) return;
            for (var a = p; a != null; a = a.parent_) if (a == this) return; // no cycles
            Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
            parent_?.children.Remove(this);
            parent_ = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                lscale = p == null ? ws : Div(ws, p.lossyScale);
            }
        }
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        // Find("a/b"): path of direct child names.
        public Transform Find(string name)
        {
            Transform cur = this;
            foreach (var part in name.Split('/'))
            {
                Transform hit = null;
                foreach (var c in cur.children) if (!c.go.destroyed && c.go._name == part) { hit = c; break; }
                if (hit == null) return null;
                cur = hit;
            }
            return cur;
        }
        public Transform FindChild(string name) => Find(name);

        // ---- movement ----
        public void Translate(Vector3 translation) => position += rotation * translation;          // Space.Self
        public void Rotate(Vector3 eulerAngles) => lrot = Norm(lrot * Quaternion.Euler(eulerAngles)); // Space.Self
        public void Rotate(Vector3 axis, float angle) => lrot = Norm(lrot * Quaternion.AngleAxis(angle, axis));
        /// <summary>Unity 4 obsolete API: rotation about a local axis; the angle is taken in degrees.</summary>
        public void RotateAroundLocal(Vector3 axis, float angle) => Rotate(axis, angle);

        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude < 1e-12f) return;
            rotation = Quaternion.LookRotation(d, worldUp);
        }
    }
}
