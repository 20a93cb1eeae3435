/*
 * Keeps one persistent UI root, found by its object name or loaded from a prefab, and exposes lazy
 * lookups of its main and debug panels. Every root survives scene loads, and in Start any root
 * that is not the singleton destroys itself. A copy brought in by scene content can hand its page
 * views to the singleton: pages the scene manager accepts are hidden and reparented under the main
 * panel, the rest destroyed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class M2UIRoot : MonoBehaviour
{
    Transform mMainPanel;
    public Transform MainPanel
    {
        get
        {
            if (mMainPanel == null)
                mMainPanel = transform.Find("Camera/MainPanel");
            return mMainPanel;
        }
    }

    DebugUI mDebugUI;
    public DebugUI DebugUI
    {
        get
        {
            if (mDebugUI == null)
                mDebugUI = transform.Find("Camera/DebugPanel").GetComponent<DebugUI>();
            return mDebugUI;
        }
    }

    static M2UIRoot mInstance;
    public static M2UIRoot Instance
    {
        get
        {
            // The first access finds the object named UIROOT or instantiates the prefab, renames
            // it to UIROOT so later finds hit it, and caches its component.
            if (mInstance == null)
            {
                var obj = GameObject.Find("UIROOT");
                if (obj == null)
                {
                    var resource = ResourceMgr.LoadUIPrefab2D("UIROOT", false, false);
                    obj = Instantiate(resource);
                }
                obj.name = "UIROOT";
                mInstance = obj.GetComponent<M2UIRoot>();
            }
            return mInstance;
        }
    }

    public void OnSceneContentLoaded(string sceneName)
    {
        // The singleton keeps its own pages; only other roots pass theirs on.
        if (mInstance == this)
            return;

        var pages = GetComponentsInChildren<IPageView>(true);
        foreach (var item in pages)
        {
            if (!SceneLoadManager.Instance.AddToScene(sceneName, item.GetGameObject()))
            {
                Destroy(item.GetGameObject());
                continue;
            }
            M2UIRoot.Instance.AddPage(item);
        }
    }

    public void SetParentScene(string[] sceneNames)
    {
        // Needs exactly two names, both still loading; the first scene is then parented under the
        // second.
        if (sceneNames.Length != 2)
            return;

        if (!SceneLoadManager.Instance.IsLoadingScene(sceneNames[0]) || !SceneLoadManager.Instance.IsLoadingScene(sceneNames[1]))
            return;

        var scene = SceneLoadManager.Instance.GetScene(sceneNames[0]);
        var parentScene = SceneLoadManager.Instance.GetScene(sceneNames[1]);
        scene.gameObject.transform.parent = parentScene.transform;
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {
        if (mInstance != this)
            Destroy(gameObject);
    }

    public void AddPage(IPageView page)
    {
        GameObject go = page.GetGameObject();
        go.SetActive(false);
        // Setting transform.parent keeps world scale, so the saved local scale is put back after
        // reparenting, while position and rotation are reset to the panel's origin.
        var scale = go.transform.localScale;
        go.transform.parent = MainPanel;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = scale;
    }
}
