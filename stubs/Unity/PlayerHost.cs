// Stands in for Unity: the player that hosts the scene. The console player and the tests drive the engine through it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class PlayerHost
    {
        public static bool QuitRequested;
        public static List<string> OpenedUrls = new List<string>();
        public static IEnumerable<GameObject> SceneObjects => Engine.objects.Where(g => !g.destroyed).ToArray();

        public static void Reset(string persistentDataPath)
        {
            Engine.Clear();
            foreach (var a in Resources.registered.Values) if (a is GameObject g) foreach (var x in Engine.Tree(g)) x.destroyed = true; else a.destroyed = true;
            Resources.registered.Clear();
            Resources.cache.Clear();
            // Scripts run under the invariant culture; the system's language only picks the texts (Application.systemLanguage).
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Time.time = Time.deltaTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Input.Reset();
            Screen.width = 1080; Screen.height = 1920; Screen.dpi = 400;
            Directory.CreateDirectory(persistentDataPath);
            Application.persistentDataPath = persistentDataPath;
            PlayerPrefs.Load();
            QuitRequested = false;
            OpenedUrls.Clear();
        }

        public static void LoadScene(Action build) => Engine.LoadScene(build);
        public static void Step(float deltaTime) => Engine.Step(deltaTime);

        public static void RegisterAsset(string path, Object asset)
        {
            asset.name = Path.GetFileName(path);
            if (asset is GameObject g) Engine.MakeAsset(g);
            Resources.registered[path] = asset;
        }

        // As the event system: the nearest object (target or a parent) with an enabled handler of the kind gets the event.
        // The pointer lands on the target only if it is active and, when it has graphics, one of them is a raycast target.
        static GameObject HandlerObject<T>(GameObject target)
        {
            var g = target.GetComponents<Graphic>();
            if (!target.activeInHierarchy || g.Length > 0 && !g.Any(x => x.isActiveAndEnabled && x.raycastTarget)) return null;
            for (var t = target.transform; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Any()) return t.gameObject;
            return null;
        }
        static IEnumerable<T> Handlers<T>(GameObject g) => g == null ? Enumerable.Empty<T>() : g.GetComponents<T>().Where(x => !(x is Behaviour b) || b.isActiveAndEnabled);
        static void Send<T>(GameObject g, Action<T> call)
        {
            foreach (var h in Handlers<T>(g).ToArray())
                try { call(h); } catch (Exception e) { Debug.LogException(e); }
        }

        public static void Click(GameObject target)
        {
            var data = new PointerEventData();
            Send<IPointerClickHandler>(HandlerObject<IPointerClickHandler>(target), h => h.OnPointerClick(data));
        }

        public static void Type(GameObject target, string text)
        {
            var f = target.GetComponent<InputField>();
            try { f.text = text; } catch (Exception e) { Debug.LogException(e); }
            try { f.onEndEdit.Invoke(f.text); } catch (Exception e) { Debug.LogException(e); }
        }

        public static void Drag(GameObject target, Vector2 totalDelta, int steps)
        {
            var g = HandlerObject<IDragHandler>(target);
            var data = new PointerEventData { dragging = true };
            Send<IBeginDragHandler>(g, h => h.OnBeginDrag(data));
            for (int i = 0; i < steps; i++)
            {
                data.delta = totalDelta / steps;
                Send<IDragHandler>(g, h => h.OnDrag(data));
            }
            Send<IEndDragHandler>(g, h => h.OnEndDrag(data));
        }

        public static void PressKey(KeyCode key) => Input.Press(key);

        // As an animator controller's transition: a set trigger is used up when a state takes it.
        public static bool TakeTrigger(Animator animator, string trigger) => animator.parameters.Remove(trigger);
    }
}
