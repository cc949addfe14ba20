// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are not written, so a load records
// the scene's name and, at the end of the frame, replaces the scene's objects (a single load) and raises
// sceneLoaded, where a host builds the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1f : 0f; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public bool isLoaded { get { return SceneManager.loaded.Contains(name); } }
    }

    public static class SceneManager
    {
        internal static readonly List<string> loaded = new List<string>();
        static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();
        static string active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        /// <summary>Every scene load asked for since the host's start, in order, for the host to read.</summary>
        public static readonly List<string> history = new List<string>();

        internal static void Reset(string name)
        {
            loaded.Clear(); pending.Clear(); history.Clear();
            active = name;
            loaded.Add(name);
        }

        public static Scene GetActiveScene() { return new Scene { name = active }; }
        public static Scene GetSceneByName(string name) { return new Scene { name = name }; }

        public static void LoadScene(string name) { LoadScene(name, LoadSceneMode.Single); }
        public static void LoadScene(string name, LoadSceneMode mode) { LoadSceneAsync(name, mode); }
        public static AsyncOperation LoadSceneAsync(string name) { return LoadSceneAsync(name, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            pending.Add((name, mode, op));
            history.Add(name);
            return op;
        }
        [Obsolete] public static bool UnloadScene(string name) { return loaded.Remove(name); }

        internal static void FinishLoads()
        {
            foreach (var load in pending.ToArray())
            {
                pending.Remove(load);
                if (load.mode == LoadSceneMode.Single)
                {
                    Host.ClearScene();
                    loaded.Clear();
                    active = load.name;
                    Time.timeSinceLevelLoad = 0;
                }
                if (!loaded.Contains(load.name)) loaded.Add(load.name);
                load.op.isDone = true;
                Console.WriteLine("Scene loaded: " + load.name);
                sceneLoaded?.Invoke(new Scene { name = load.name }, load.mode);
            }
        }
    }
}
