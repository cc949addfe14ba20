// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are not written, so a load records
// the scene's name and, at the end of the frame, replaces the scene's objects (a single load) and raises
// sceneLoaded, where a host builds the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction { }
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
        static readonly List<(string name, LoadSceneMode mode)> pending = new List<(string, LoadSceneMode)>();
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
        public static void LoadScene(string name, LoadSceneMode mode)
        {
            pending.Add((name, mode));
            history.Add(name);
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
                }
                if (!loaded.Contains(load.name)) loaded.Add(load.name);
                Console.WriteLine("Scene loaded: " + load.name);
                sceneLoaded?.Invoke(new Scene { name = load.name }, load.mode);
            }
        }
    }
}
