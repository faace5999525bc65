// Stand-in for Unity's UnityEngine.SceneManagement, written for this project. Scenes are not written: loading one
// unloads every object not kept by DontDestroyOnLoad and makes the named scene active.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal int handle;
        internal string sceneName;

        public string name => sceneName;

        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;
        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
        public override bool Equals(object other) => other is Scene s && s.handle == handle;
        public override int GetHashCode() => handle;
    }

    public enum LoadSceneMode
    {
        Single = 0
    }

    public static class SceneManager
    {
        /// <summary>The scene that the stand-in starts in, before any load.</summary>
        public const string FirstSceneName = "FirstScene";

        static int nextHandle = 1;
        static Scene active = NewScene(FirstSceneName);
        static readonly List<(string name, AsyncOperation op)> pending = new List<(string, AsyncOperation)>();
        static readonly List<string> buildOrder = new List<string>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        static Scene NewScene(string name) => new Scene { handle = nextHandle++, sceneName = name };

        internal static int ActiveHandle => active.handle;

        internal static int IndexOf(string name)
        {
            var i = buildOrder.IndexOf(name);
            if (i < 0)
            {
                buildOrder.Add(name);
                i = buildOrder.Count - 1;
            }
            return i;
        }

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        /// <summary>
        /// The mode is ignored in this stub, so every load replaces the scene as Single does, while
        /// Unity also supports Additive loads.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => pending.Add((sceneName, null));

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            pending.Add((sceneName, op));
            return op;
        }

        /// <summary>Completes the loads asked for on earlier frames; called by the frame loop.</summary>
        internal static void ProcessPending()
        {
            var ready = pending.Where(p => p.op == null || p.op.allowSceneActivation).ToList();
            foreach (var p in ready)
            {
                pending.Remove(p);
                Load(p.name);
                p.op?.Complete();
            }
        }

        static void Load(string sceneName)
        {
            var old = active;
            foreach (var go in GameObject.AllLive().Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToList())
                EngineLoop.DestroyNow(go);
            sceneUnloaded?.Invoke(old);
            active = NewScene(sceneName);
            IndexOf(sceneName);
            Time.MarkLevelLoaded();
            Debug.Log("Scene loaded: " + sceneName);
            activeSceneChanged?.Invoke(old, active);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void ResetScenes()
        {
            pending.Clear();
            active = NewScene(FirstSceneName);
        }

        static SceneManager() => EngineLoop.Resetting += ResetScenes;
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            isDone = true;
            completed?.Invoke(this);
        }
    }
}
