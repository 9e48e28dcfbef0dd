// Stands in for Unity: GameObject.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool _active = true, isAsset;
        [NonSerialized] Transform _transform;
        /// <summary>
        /// Any string can be assigned to this tag, unlike Unity, which throws when the tag is not
        /// defined in the project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, false) { AddBare(typeof(Transform)); }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool unused) { _name = name; Engine.objects.Add(this); }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        public bool activeSelf => _active;
        public bool activeInHierarchy => !destroyed && !isAsset && _active && (_transform?.parent == null || _transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_active == value) return;
            _active = value;
            Engine.Refresh(this);
        }

        internal Component AddBare(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c._gameObject = this;
            if (c is Transform tr)
            {
                if (_transform != null) { tr.TakeOver(_transform); components[components.IndexOf(_transform)] = tr; Engine.components.Remove(_transform); }
                else components.Insert(0, tr);
                _transform = tr;
            }
            else components.Add(c);
            if (!isAsset) Engine.components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        internal Component AddComponent(Type t)
        {
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type0 != null && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            if (t == typeof(Transform)) return _transform;
            var c = AddBare(t);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        internal Component GetComponent(Type t) => components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c));
        public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            var c = GetComponents<T>().FirstOrDefault();
            foreach (var ch in transform.children) if (c == null) c = ch.gameObject.GetComponentInChildren<T>();
            return c;
        }
        public Renderer renderer => GetComponent<Renderer>();

        /// <summary>
        /// A name containing '/' is matched as a whole name here, unlike Unity, which treats it as
        /// a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
    }
}
