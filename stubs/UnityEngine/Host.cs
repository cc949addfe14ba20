// Stand-in for the Unity engine's player loop. Host is not Unity's: it is what a test or the example calls
// to play the engine's part. Frame(seconds) runs one frame in Unity's order: Start for components that
// have not started, FixedUpdate, Update, due Invokes, coroutines, LateUpdate, OnGUI, the tweens, then the
// destroys and the scene change.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();

        /// <summary>Runs after OnGUI each frame: the tweens hang here.</summary>
        public static event Action AfterGUI;
        /// <summary>Called by Reset, for the packages that keep state of their own.</summary>
        public static event Action OnReset;

        internal static void Register(GameObject go) { if (!objects.Contains(go)) objects.Add(go); }
        internal static IEnumerable<GameObject> AllObjects() { return objects.ToArray(); }
        /// <summary>The objects in the scene now, roots and children.</summary>
        public static GameObject[] Objects { get { return objects.ToArray(); } }

        /// <summary>Empties the scene, the time, the input and the scene state, as a new start of the player.</summary>
        public static void Reset(string sceneName = "Menu")
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear();
            toDestroy.Clear();
            Time.Reset();
            Input.Reset();
            SceneManagement.SceneManager.Reset(sceneName);
            Application.quitRequested = false;
            Application.openedURLs.Clear();
            Debug.errors.Clear();
            AudioListener.volume = 1f;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            RenderSettings.skybox = null;
            Analytics.Analytics.events.Clear();
            Advertisements.Advertisement.available.Clear();
            Advertisements.Advertisement.shown.Clear();
            OnReset?.Invoke();
        }

        /// <summary>Runs one frame of the given length (in unscaled seconds).</summary>
        public static void Frame(float seconds = 0.02f)
        {
            Time.Advance(seconds);
            foreach (MonoBehaviour b in Live()) if (!b.started && b.live) { b.started = true; b.Call("Start", null); }
            if (Time.timeScale > 0) Each("FixedUpdate");
            Each("Update");
            foreach (MonoBehaviour b in Behaviours()) if (!b.destroyed) b.RunInvokes();
            foreach (MonoBehaviour b in Behaviours()) if (!b.destroyed && b.gameObject.activeInHierarchy) b.RunCoroutines();
            Each("LateUpdate");
            Each("OnGUI");
            AfterGUI?.Invoke();
            foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
            Input.EndFrame();
            SceneManagement.SceneManager.FinishLoads();
            PlayerPrefs.Flush();
        }

        /// <summary>Runs frames of the given length until that much unscaled time has passed.</summary>
        public static void Run(float seconds, float frame = 0.02f)
        {
            for (int i = Mathf.RoundToInt(seconds / frame); i > 0; i--) Frame(frame);
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Live())
                if (b.live && b.started) b.Call(message, null);
        }
        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b) all.Add(b);
            return all;
        }
        static List<MonoBehaviour> Live() { return Behaviours().FindAll(b => b.live); }

        internal static void Destroy(Object o) { if (o != null && !toDestroy.Contains(o)) toDestroy.Add(o); }
        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            if (o is GameObject go)
            {
                go.Deactivate();
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components) { if (c is MonoBehaviour b && b.awoken) b.Call("OnDestroy", null); c.destroyed = true; }
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
                go.destroyed = true;
            }
            else if (o is Component c)
            {
                c.Sleep();
                if (c is MonoBehaviour b && b.awoken) b.Call("OnDestroy", null);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }

        /// <summary>A single scene load: every object goes.</summary>
        internal static void ClearScene()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
        }
    }
}
