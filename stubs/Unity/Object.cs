// Stands in for Unity: UnityEngine.Object (identity, Instantiate, Destroy, Find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal string _name = "";
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal bool pendingDestroy;

        public virtual string name { get { return _name; } set { _name = value; } }

        internal static bool IsNull(Object o) => o is null || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object ob ? this == ob : o == null && IsNull(this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>
        /// By default this is a shallow copy, so lists, arrays and class-typed fields stay shared
        /// with the original, unlike Unity's Instantiate, which gives the copy its own serialized
        /// data.
        /// </summary>
        internal virtual Object CloneAsset() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var o = Cloner.Instantiate(original);
            var t = (o as GameObject)?.transform ?? (o as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return o;
        }
        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original);

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static T FindObjectOfType<T>() where T : Object => (T)(Object)Engine.components.FirstOrDefault(c => !c.destroyed && c is T && c.gameObject.activeInHierarchy);
    }

    // Instantiate: copies a GameObject hierarchy the way a prefab's serialized data would be copied.
    internal static class Cloner
    {
        static readonly Assembly engine = typeof(Object).Assembly;

        internal static Object Instantiate(Object original)
        {
            if (original is GameObject || original is Component)
            {
                var srcGo = original as GameObject ?? ((Component)original).gameObject;
                var map = new Dictionary<Object, Object>();
                var pairs = new List<(Component, Component)>();
                var root = CloneTree(srcGo, null, map, pairs);
                root._name = srcGo.name + "(Clone)";
                var st = srcGo.transform;
                foreach (var (s, d) in pairs) CopyFields(s, d, map, 0);
                if (st.parent != null) { root.transform.localPosition = st.position; root.transform.localRotation = st.rotation; }
                Engine.Refresh(root);
                return map[original];
            }
            var c = original.CloneAsset();
            c._name = original.name + "(Clone)";
            c.destroyed = c.pendingDestroy = false;
            return c;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.name, false) { tag = src.tag, _active = src._active };
            map[src] = g;
            foreach (var c in src.components)
            {
                var d = g.AddBare(c.GetType());
                map[c] = d;
                pairs.Add((c, d));
            }
            if (parent != null) g.transform.Attach(parent);
            foreach (var ch in src.transform.children.ToList()) CloneTree(ch.gameObject, g.transform, map, pairs);
            return g;
        }

        internal static void CopyFields(object s, object d, Dictionary<Object, Object> map, int depth)
        {
            for (var t = s.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
                    bool eng = t.Assembly == engine;
                    if (!eng && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    var v = f.GetValue(s);
                    if (CloneValue(v, map, depth, eng, out var r)) f.SetValue(d, r);
                }
        }

        static bool CloneValue(object v, Dictionary<Object, Object> map, int depth, bool eng, out object r)
        {
            r = v;
            // A null field stays null in the copy, unlike Unity's serializer, which gives a null
            // field of a serializable class a new default instance.
            if (v == null || v is string || v.GetType().IsValueType) return true;
            if (v is Object o) { if (map.TryGetValue(o, out var m)) r = m; return true; }
            if (depth > 10) return false;
            if (v is Array a)
            {
                var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) if (CloneValue(a.GetValue(i), map, depth + 1, eng, out var e)) na.SetValue(e, i);
                r = na; return true;
            }
            var vt = v.GetType();
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(vt);
                foreach (var x in (IList)v) nl.Add(CloneValue(x, map, depth + 1, eng, out var e) ? e : null);
                r = nl; return true;
            }
            if (v is Events.UnityEventBase ev) { r = ev.CloneFor(map); return true; }
            if (v is Delegate del) { r = eng ? Remap(del, map) : null; return eng; }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                r = eng ? Activator.CreateInstance(vt, v) : null; return eng;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false) && (vt.Namespace == null || !vt.Namespace.StartsWith("System")) && vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                var n = Activator.CreateInstance(vt, true);
                CopyFields(v, n, map, depth + 1);
                r = n; return true;
            }
            return eng;
        }

        internal static Delegate Remap(Delegate del, Dictionary<Object, Object> map)
        {
            Delegate res = null;
            foreach (var d in del.GetInvocationList())
                res = Delegate.Combine(res, d.Target is Object o && map.TryGetValue(o, out var n) ? Delegate.CreateDelegate(d.GetType(), n, d.Method) : d);
            return res;
        }
    }
}
