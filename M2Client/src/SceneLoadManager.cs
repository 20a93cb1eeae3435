/*
 * Keeps one child holder object with a Scene component per UI scene, under a single persistent
 * "SceneManager" root created lazily by SceneLoadManager.Instance. Each holder asks ResourceMgr to
 * load the Unity scene "UI" plus its own name, and stores page objects keyed by UIPageKind. "Main"
 * is the reserved scene: it is registered by Init, can't be destroyed, and is kept in its own
 * dictionary. The prepare coroutines create holders, wait a frame, then unload the Unity scene
 * and, in patch builds, its asset bundle, while the holder stays registered. SceneMgr wraps
 * Unity's SceneManager queries and loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using sc = UnityEngine.SceneManagement;


public class Scene : MonoBehaviour
{
    public Dictionary<UIPageKind, GameObject> GameObjDic = new Dictionary<UIPageKind, GameObject>(new UIPageKindComparer());
    
    /// <summary>
    /// Builds the Unity scene name from the holder object's name, so a holder named "Town" requests
    /// "UITown".
    /// </summary>
    public void LoadScene()
    {
        string sceneName = "UI" + gameObject.name;
        ResourceMgr.LoadUIScene(sceneName);
    }

    /// <summary>
    /// The bool test on go.Value relies on Unity's overloaded conversion, so pages already
    /// destroyed elsewhere, such as by TryDestroyScene, are skipped.
    /// </summary>
    void OnDestroy()
    {
        
        foreach (KeyValuePair<UIPageKind, GameObject> go in GameObjDic)
        {
            if(go.Value)
                Destroy(go.Value);
        }
    }
}
#region SceneContent
public class SceneContent : MonoBehaviour {

    public string sceneName;
    public string ParentScene = string.Empty; 
    /// <summary>
    /// Passes both names to an M2UIRoot on the same object, if one exists; without that component
    /// the names are unused.
    /// </summary>
    void Awake()
    {                                       
        string[] sceneInfo = { sceneName, ParentScene };

        M2UIRoot uiRoot = GetComponent<M2UIRoot>();
        if (null != uiRoot)
        {
            uiRoot.OnSceneContentLoaded(sceneName);
            uiRoot.SetParentScene(sceneInfo);
        }
    }
}
#endregion

#region SceneLoadManager
public class SceneLoadManager : MonoBehaviour
{
    public SceneSwitchManager SceneSwitchInstance;

    static SceneLoadManager mInstance;

    /// <summary>
    /// Creates the root object with both manager components on first access and calls Init only
    /// then, so later accesses reuse the same instance.
    /// </summary>
    public static SceneLoadManager Instance
    {
        get
        {
            if (null == mInstance)
            {
                GameObject obj = new GameObject("SceneManager", typeof(SceneLoadManager), typeof(SceneSwitchManager));
                mInstance = obj.GetComponent<SceneLoadManager>();
                mInstance.Init();
            }

            return mInstance;
        }
    }

    /// <summary>
    /// Registers every currently loaded Unity scene as a holder, reserved or not; a duplicate scene
    /// name would make Dictionary.Add throw. If "Main" isn't loaded, a reserved holder is created
    /// and "UIMain" is requested, so GetScene("Main") always finds an entry.
    /// </summary>
    void Init()
    {
        // Keeps the root, and with it all holder children, alive across single-mode scene loads.
        DontDestroyOnLoad(gameObject);
        SceneSwitchInstance = GetComponent<SceneSwitchManager>();

        bool bFoundReservedScene = false;
        foreach (var levelName in SceneMgr.LoadedLevelNames)
        {
            GameObject obj = new GameObject(levelName, typeof(Scene));
            obj.transform.parent = this.transform;

            Scene scene = obj.GetComponent<Scene>();
            if (IsReservedScene(levelName))
            {
                mReservedScenes.Add(levelName, scene);
            }
            else
            {
                mLoadedScenes.Add(levelName, scene);
            }
            if (levelName == mReservedSceneName)
            {
                bFoundReservedScene = true;
            }
        }

        if (!bFoundReservedScene)
        {
            GameObject obj = new GameObject(mReservedSceneName, typeof(Scene));
            obj.transform.parent = this.transform;

            Scene scene = obj.GetComponent<Scene>();
            mReservedScenes.Add(mReservedSceneName, scene);
            scene.LoadScene();
        }
    }

    string mReservedSceneName = "Main";
    Dictionary<string, Scene> mReservedScenes = new Dictionary<string, Scene>();
    Dictionary<string, Scene> mLoadedScenes = new Dictionary<string, Scene>();

    /// <summary>
    /// These names form the set that Co_PrepareAllUIScene loads and RemoveAllUIScenes destroys;
    /// "CreatePc", "Loading" and "LobbyOnly" are handled separately.
    /// </summary>
    private readonly string[] sceneNames = new string[] {
        "Friend",
        "Character",
        "BattleZone",
        "Class",
        "Item",
        "TownMap",
        "Town",
        "WorldMap",
        "Guild",
        "MailBox",
        "Quest",
        "Popup_Contents",
        "Popup_Config",
        "Popup_Communication",
        "Popup_Item_Reward",
        "Popup_Cash_Event",
        "Popup_Pvp_Rank",
        "Popup_Skill",
        "CutScene"
    };

    #region Interface
    bool IsReservedScene(string sceneName)
    {
        return mReservedSceneName == sceneName;
    }

    /// <summary>
    /// Reserved names always count as loaded. For others, the null test uses Unity's overloaded
    /// equality, so a holder whose object was destroyed also reports false.
    /// </summary>
    public bool IsLoadingScene(string sceneName)
    {
        if (IsReservedScene(sceneName))
        {
            return true;
        }

        Scene scene;
        mLoadedScenes.TryGetValue(sceneName, out scene);

        if (null == scene)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the existing holder or creates, registers and starts loading a new one, so any
    /// caller that asks for an unknown name triggers a load.
    /// </summary>
    public Scene GetScene(string sceneName)
    {
        if (IsReservedScene(sceneName))
        {
            return mReservedScenes[sceneName];
        }

        Scene scene;
        mLoadedScenes.TryGetValue(sceneName, out scene);
        if (null == scene)
        {
            GameObject obj = new GameObject(sceneName, typeof(Scene));
            obj.transform.parent = this.transform;

            scene = obj.GetComponent<Scene>();
            mLoadedScenes.Add(sceneName, scene);
            scene.LoadScene();
        }

        return scene;
    }

    /// <summary>
    /// Destroys any holders parented under this scene by their object names first, then the scene's
    /// pages and holder. Unity's Destroy is deferred to the end of the frame, so childCount stays
    /// stable while the loop runs.
    /// </summary>
    public bool TryDestroyScene(string sceneName)
    {
        if (IsReservedScene(sceneName))
        {
            return false;
        }

        Scene scene;
        mLoadedScenes.TryGetValue(sceneName, out scene);
        if (null == scene)
        {
            return false;
        }

        for (int i = 0; i < scene.transform.childCount; ++i)
        {
            TryDestroyScene(scene.transform.GetChild(i).name);
        }

        mLoadedScenes.Remove(sceneName);

        foreach (KeyValuePair<UIPageKind, GameObject> go in scene.GameObjDic)
        {
            SceneSwitchInstance.RemoveKeepPage(go.Value);
            Destroy(go.Value);
        }

        Destroy(scene.gameObject);

        return true;
    }

    /// <summary>
    /// GetScene runs before the page checks, so the scene holder may be created and loaded even
    /// when this returns false for a missing IPageView or an already used page kind.
    /// </summary>
    public bool AddToScene(string sceneName, GameObject go)
    {
        if (string.IsNullOrEmpty(sceneName) == true)
            return false;

        Scene scene = GetScene(sceneName);

        IPageView page = go.GetComponent<IPageView>();
        if (page == null)
            return false;

        if (scene.GameObjDic.ContainsKey(page.GetPageKind()) == true)
            return false;

        // Registers the page with the switch manager as well; TryDestroyScene removes it from
        // there before destroying it.
        SceneSwitchInstance.AddKeepPage(go);
        scene.GameObjDic.Add(page.GetPageKind(), go);
        return true;
    }

    public void PrepareLoadingScene()
    {
        GetScene("Loading");
    }

    public void PrepareTutorialScene()
    {
        GetScene("BattleZone");
        GetScene("Popup_Contents");
    }

    public void RemoveLobbyOnlyScene()
    {
        UIMgr.Instance.CollectUnusedUIPool();
        TryDestroyScene("LobbyOnly");
    }

    public bool IsPreparedLobbyOnlyScene()
    {
        return IsLoadingScene("LobbyOnly");
    }

    /// <summary>
    /// Requests "UILobbyOnly", waits one frame, then unloads that Unity scene if it is loaded, or
    /// logs an error if not. The holder stays in mLoadedScenes, so IsPreparedLobbyOnlyScene reports
    /// true afterwards.
    /// </summary>
    public IEnumerator Co_PrepareLobbyOnlyScene()
    {
        string sceneName = "LobbyOnly";
        
        if (IsLoadingScene(sceneName))
        {
            yield break;
        }

        ProfileUtil.PrepareTimer();

        Scene scene = null;
        while (null == scene)
        {
            scene = GetScene(sceneName);
            yield return null;

            sc.Scene unityScene = sc.SceneManager.GetSceneByName("UI" + sceneName);

            if (unityScene.IsValid() && unityScene.isLoaded)
            {
                yield return sc.SceneManager.UnloadSceneAsync(unityScene.name);
            }
            else
            {
                Debug.LogErrorFormat("{0} is not loaded.", "UI" + sceneName);
            }
            // In patch builds the scene's asset bundle, named "SCENE@UI" plus the scene name, is
            // also released.
            if (PatchConfig.IsPatchVersion)
            {
                ResourceMgr.Instance.UnloadAssetBundle("SCENE@UI" + sceneName);
            }
        }
    }

    /// <summary>
    /// Returns false as soon as any listed scene lacks a live holder; "CreatePc", "Loading" and
    /// "LobbyOnly" aren't checked.
    /// </summary>
    public bool IsPreparedAllUIScene()
    {
        foreach (string s in sceneNames)
        {
            if (!IsLoadingScene(s))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Handles the listed scenes one at a time, each with the same request, wait, unload sequence
    /// as the lobby coroutine, and skips those already registered. Patch builds then release every
    /// scene bundle, including the three scenes not in the list.
    /// </summary>
    public IEnumerator Co_PrepareAllUIScene()
    {
        foreach (string sceneName in sceneNames)
        {
            if (IsLoadingScene(sceneName))
            {
                continue;
            }

            ProfileUtil.PrepareTimer();

            Scene scene = null;
            while (null == scene)
            {
                scene = GetScene(sceneName);
                yield return null;

                sc.Scene unityScene = sc.SceneManager.GetSceneByName("UI" + sceneName);

                if (unityScene.IsValid() && unityScene.isLoaded)
                {
                    yield return sc.SceneManager.UnloadSceneAsync(unityScene.name);
                }
                else
                {
                    Debug.LogErrorFormat("{0} is not loaded.", "UI" + sceneName);
                }
                if (PatchConfig.IsPatchVersion)
                {
                    ResourceMgr.Instance.UnloadAssetBundle("SCENE@UI" + sceneName);
                }
            }
        }

        if (PatchConfig.IsPatchVersion)
        {
            UnloadLoadedSceneAssetBundle();
        }
    }

    /// <summary>
    /// Calls TryDestroyScene for the listed scenes and the three extra ones; names without a holder
    /// just return false, and "Main" is never touched.
    /// </summary>
    public void RemoveAllUIScenes()
    {
        foreach (string sceneName in sceneNames)
        {
            TryDestroyScene(sceneName);
        }

        TryDestroyScene("CreatePc");
        TryDestroyScene("Loading");
        TryDestroyScene("LobbyOnly");

        System.GC.Collect();        
    }

    private void UnloadLoadedSceneAssetBundle()
    {
        ResourceMgr.Instance.UnloadAssetBundle("SCENE@UICreatePc");
        ResourceMgr.Instance.UnloadAssetBundle("SCENE@UILoading");
        ResourceMgr.Instance.UnloadAssetBundle("SCENE@UILobbyOnly");

        foreach (string sceneName in sceneNames)
        {
            ResourceMgr.Instance.UnloadAssetBundle("SCENE@UI" + sceneName);
        }
    }

    #endregion
}
public class SceneMgr
{
    /// <summary>
    /// The active scene's name, which may differ from the additively loaded ones listed below.
    /// </summary>
    public static string LoadedLevelName
    {
        get
        {
            return sc.SceneManager.GetActiveScene().name;
        }
    }

    /// <summary>
    /// Names in Unity's scene index order; the array length equals sceneCount when the getter runs.
    /// </summary>
    public static string[] LoadedLevelNames
    {
        get
        {
            string[] result = new string[sc.SceneManager.sceneCount];
            for (int i = 0; i < sc.SceneManager.sceneCount; ++i)
            {
                result[i] = sc.SceneManager.GetSceneAt(i).name;
            }

            return result;
        }
    }

    /// <summary>
    /// Single mode unloads every other loaded scene, though the SceneLoadManager root survives
    /// through DontDestroyOnLoad.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        sc.SceneManager.LoadScene(sceneName);
    }

    public static void LoadSceneAdditive(string sceneName)
    {        
        sc.SceneManager.LoadScene(sceneName, sc.LoadSceneMode.Additive);
    }    
}
#endregion
