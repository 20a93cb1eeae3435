// Stand-in for Unity's engine: SceneManager and Scene. A load runs what the host registered for the scene
// name (EngineHost.RegisterScene); a single load first destroys the objects of the loaded scenes.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene : IEquatable<Scene>
    {
        readonly EngineCore.SceneData m_Data;
        internal Scene(EngineCore.SceneData data) { m_Data = data; }

        public string name => m_Data?.name;
        public string path => m_Data == null ? null : "Assets/Scenes/" + m_Data.name + ".unity";
        public int buildIndex => m_Data?.buildIndex ?? -1;
        public bool isLoaded => m_Data != null && m_Data.isLoaded;
        public int handle => m_Data?.GetHashCode() ?? 0;
        public bool IsValid() => m_Data != null;
        public int rootCount => GetRootGameObjects().Length;
        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> r = new List<GameObject>();
            foreach (GameObject go in EngineCore.s_Roots)
                if (!go.m_Destroyed && go.m_Scene == m_Data && m_Data != null) r.Add(go);
            return r.ToArray();
        }

        public static bool operator ==(Scene a, Scene b) => a.m_Data == b.m_Data;
        public static bool operator !=(Scene a, Scene b) => a.m_Data != b.m_Data;
        public bool Equals(Scene o) => m_Data == o.m_Data;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        public static int sceneCount => EngineCore.s_LoadedScenes.Count;

        public static Scene GetActiveScene() => new Scene(EngineCore.s_ActiveScene);
        public static Scene GetSceneAt(int index) => new Scene(EngineCore.s_LoadedScenes[index]);
        public static Scene GetSceneByName(string name) => new Scene(EngineCore.s_LoadedScenes.Find(s => s.name == name));

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { EngineCore.QueueSceneLoad(sceneName, mode); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(EngineCore.SceneName(sceneBuildIndex), LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(EngineCore.SceneName(sceneBuildIndex), mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => EngineCore.QueueSceneLoad(sceneName, mode);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(EngineCore.SceneName(sceneBuildIndex), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync(EngineCore.SceneName(sceneBuildIndex), mode);
        public static AsyncOperation UnloadSceneAsync(string sceneName) => EngineCore.QueueSceneUnload(sceneName);
        public static AsyncOperation UnloadSceneAsync(Scene scene) => EngineCore.QueueSceneUnload(scene.name);
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => EngineCore.QueueSceneUnload(EngineCore.SceneName(sceneBuildIndex));

        internal static void RaiseLoaded(Scene s, LoadSceneMode m) { sceneLoaded?.Invoke(s, m); }
        internal static void RaiseUnloaded(Scene s) { sceneUnloaded?.Invoke(s); }
    }
}

namespace UnityEngine
{
    using UnityEngine.SceneManagement;

    internal static partial class EngineCore
    {
        internal static readonly Dictionary<string, Action> s_SceneBuilders = new Dictionary<string, Action>();
        static readonly List<(string name, LoadSceneMode mode, bool unload, AsyncOperation op)> s_SceneQueue = new List<(string, LoadSceneMode, bool, AsyncOperation)>();

        internal static string SceneName(int buildIndex)
        {
            int i = 0;
            foreach (string n in s_SceneBuilders.Keys)
                if (i++ == buildIndex) return n;
            return "#" + buildIndex;
        }

        internal static AsyncOperation QueueSceneLoad(string name, LoadSceneMode mode)
        {
            // A scene of a loaded bundle (named as the scene, or "<folder>@<scene>") that the host has
            // not registered is an engine scene that isn't shipped: it loads empty.
            if (name != null && !s_SceneBuilders.ContainsKey(name) && AssetBundle.IsLoaded(name))
                s_SceneBuilders[name] = () => { };
            if (name == null || !s_SceneBuilders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            AsyncOperation op = new AsyncOperation { m_Progress = 0.9f };
            s_SceneQueue.Add((name, mode, false, op));
            return op;
        }

        internal static AsyncOperation QueueSceneUnload(string name)
        {
            if (name == null || !s_LoadedScenes.Exists(s => s.name == name)) return null;
            AsyncOperation op = new AsyncOperation();
            s_SceneQueue.Add((name, LoadSceneMode.Additive, true, op));
            return op;
        }

        // At the start of a frame: the loads (in order) whose operation allows activation.
        static void RunSceneLoads()
        {
            while (s_SceneQueue.Count > 0)
            {
                var (name, mode, unload, op) = s_SceneQueue[0];
                if (!op.allowSceneActivation) return;
                s_SceneQueue.RemoveAt(0);
                if (unload) UnloadScene(name);
                else LoadScene(name, mode);
                op.Complete();
            }
        }

        static void UnloadScene(string name)
        {
            SceneData d = s_LoadedScenes.Find(s => s.name == name);
            if (d == null) return;
            foreach (GameObject go in s_Roots.ToArray())
                if (go.m_Scene == d) DestroyNow(go);
            d.isLoaded = false;
            s_LoadedScenes.Remove(d);
            if (s_ActiveScene == d && s_LoadedScenes.Count > 0) s_ActiveScene = s_LoadedScenes[0];
            SceneManager.RaiseUnloaded(new Scene(d));
        }

        static void LoadScene(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (SceneData s in s_LoadedScenes.ToArray()) UnloadScene(s.name);
            int index = 0;
            foreach (string n in s_SceneBuilders.Keys) { if (n == name) break; index++; }
            SceneData d = new SceneData { name = name, buildIndex = index };
            s_LoadedScenes.Add(d);
            if (mode == LoadSceneMode.Single) { s_ActiveScene = d; Time.s_LevelLoad = Time.s_Time; }
            SceneData outer = s_LoadingScene;
            s_LoadingScene = d;
            try
            {
                s_SceneBuilders[name]();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally { s_LoadingScene = outer; }
            d.isLoaded = true;
            SceneManager.RaiseLoaded(new Scene(d), mode);
        }
    }
}
