// Stands in for Unity: the player loop (lifecycle messages, coroutines, Invoke, destruction).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static List<Object> toDestroy = new List<Object>();
        internal static bool deferred;

        internal class InvokeEntry { public MonoBehaviour owner; public string method; public float due, rate; }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            for (var t = type; m == null && t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }

        internal static object Send(Component c, string name)
        {
            var m = FindMethod(c.GetType(), name, 0);
            if (m == null) return null;
            try { return m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        // Awake once, then OnEnable when the component is enabled (its object is active in the hierarchy).
        internal static void Wake(Component c)
        {
            if (deferred || c.destroyed) return;
            if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            if (!c.onEnabled && c.IsEnabled && !c.destroyed && c.gameObject.activeInHierarchy) { c.onEnabled = true; Send(c, "OnEnable"); }
        }
        internal static void Sleep(Component c, bool inactive)
        {
            if (c.onEnabled) { c.onEnabled = false; Send(c, "OnDisable"); }
            if (inactive) StopCoroutines(x => x.owner == c);
        }

        // After an object's active state or parent changed: bring its subtree's messages in line.
        internal static void Refresh(GameObject go)
        {
            if (deferred) return;
            foreach (var g in Tree(go))
            {
                bool act = g.activeInHierarchy;
                foreach (var c in g.components.ToArray()) if (act) Wake(c); else Sleep(c, true);
            }
        }
        internal static List<GameObject> Tree(GameObject go)
        {
            var res = new List<GameObject> { go };
            for (int i = 0; i < res.Count; i++) res.AddRange(res[i].transform.children.Select(t => t.gameObject));
            return res;
        }

        internal static void MakeAsset(GameObject go)
        {
            foreach (var g in Tree(go))
            {
                g.isAsset = true;
                objects.Remove(g);
                foreach (var c in g.components) components.Remove(c);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (Object.IsNull(obj) || obj.pendingDestroy) return;
            obj.pendingDestroy = true;
            toDestroy.Add(obj);
        }
        internal static void FlushDestroy()
        {
            while (toDestroy.Count > 0)
            {
                var list = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
        }
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var tree = Tree(go);
                foreach (var g in tree) foreach (var c in g.components.ToArray()) DestroyComponent(c);
                go.transform.Attach(null);
                foreach (var g in tree) { g.destroyed = true; objects.Remove(g); }
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            Sleep(c, true);
            invokes.RemoveAll(i => i.owner == c);
            if (c.awoken) Send(c, "OnDestroy");
            c.destroyed = true;
            components.Remove(c);
        }

        // Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            while (true)
            {
                bool more;
                try { more = co.routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (!more || co.done) { Finish(co); return; }
                object w = co.routine.Current;
                co.frame = Time.frameCount;
                if (w is IEnumerator e2) w = StartCoroutine(co.owner, e2);
                if (w is Coroutine child)
                {
                    if (child.done) continue;
                    child.parent = co;
                }
                if (w is WaitForSeconds ws) co.resumeAt = Time.time + ws.seconds;
                co.wait = w;
                return;
            }
        }
        // A coroutine waiting for this one goes on at once, in the same frame.
        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            if (co.parent != null && !co.parent.done && co.parent.wait == co) Advance(co.parent);
        }
        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (var co in coroutines.FindAll(which))
            {
                co.done = true;
                coroutines.Remove(co);
                if (co.wait is Coroutine child && !child.done) StopCoroutines(c => c == child);
            }
        }
        static bool Ready(Coroutine co, bool endOfFrame)
        {
            var w = co.wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w is WaitForSeconds) return Time.time >= co.resumeAt;
            if (w is Coroutine child) return child.done;
            if (w is WWW www) return www.isDone;
            if (w is AsyncOperation) return true;
            return Time.frameCount > co.frame;
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
                if (!co.done && Ready(co, endOfFrame)) Advance(co);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate) =>
            invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time, rate = rate });
        static void RunInvokes()
        {
            foreach (var i in invokes.Where(i => i.due <= Time.time).ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.rate > 0) i.due += Math.Max(i.rate, 0.0001f); else invokes.Remove(i);
                if (FindMethod(i.owner.GetType(), i.method, 0) == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else Send(i.owner, i.method);
            }
        }

        static bool Live(Component c) => !c.destroyed && c.onEnabled;

        /// <summary>
        /// Each frame sends only Start, Update and LateUpdate; FixedUpdate and the physics and
        /// rendering messages that Unity also sends never come.
        /// </summary>
        internal static void Step(float dt)
        {
            FlushDestroy();
            Input.NextFrame();
            Time.frameCount++;
            // deltaTime is not capped here; Unity limits it to Time.maximumDeltaTime.
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            var all = components.ToArray();
            foreach (var c in all)
                if (Live(c) && !c.started)
                {
                    c.started = true;
                    if (Send(c, "Start") is IEnumerator r && c is MonoBehaviour mb) StartCoroutine(mb, r);
                }
            foreach (var c in all) if (Live(c) && c.started) Send(c, "Update");
            RunCoroutines(false);
            RunInvokes();
            foreach (var c in all) if (Live(c) && c.started) Send(c, "LateUpdate");
            RunCoroutines(true);
            FlushDestroy();
        }

        internal static void LoadScene(Action build)
        {
            deferred = true;
            try { build(); }
            finally { deferred = false; }
            foreach (var g in objects.ToArray())
                if (g.activeInHierarchy) foreach (var c in g.components.ToArray()) Wake(c);
        }

        internal static void Clear()
        {
            deferred = false;
            // OnDestroy may create objects (a singleton looked up again): those go too.
            for (int i = 0; i < 10 && objects.Count > 0; i++)
                foreach (var g in objects.ToArray()) if (g.transform.parent == null) DestroyNow(g);
            foreach (var g in objects) g.destroyed = true;
            foreach (var c in components) c.destroyed = true;
            objects.Clear(); components.Clear(); coroutines.Clear(); invokes.Clear(); toDestroy.Clear();
        }
    }
}
