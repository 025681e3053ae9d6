// Part of the Unity engine stand-in: UnityEngine.Component (owner GameObject and its shortcuts).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Forwards each lookup to the owning GameObject in go; with no owner, gameObject and transform
    /// give null and the others throw.
    /// </summary>
    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go?.transform_;

        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponent<T>() where T : Component => go.GetComponent<T>();
        public Component GetComponent(string type) => go.GetComponent(type);
        public T[] GetComponents<T>() where T : Component => go.GetComponents<T>();
        public T GetComponentInChildren<T>() where T : Component => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() where T : Component => go.GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component => go.GetComponentsInChildren<T>(includeInactive);

        // Unity 4 shortcuts.
        public Renderer renderer => go.GetComponent<Renderer>();
        public Camera camera => go.GetComponent<Camera>();
        public ParticleSystem particleSystem => go.GetComponent<ParticleSystem>();
        public Collider collider => go.GetComponent<Collider>();
    }
}
