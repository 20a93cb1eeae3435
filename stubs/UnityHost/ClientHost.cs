// The host's part of the stand-in player: what Unity and the phone do before the client's own code
// runs. Boot points the engine stand-in at a folder of the run, registers the Java-side stand-ins
// (stubs/Android) with the activity's build metadata, registers the scenes and loads the first one.
// Engine scenes are not shipped: each scene here is only the list of its root objects, built from
// the client's classes (serialized fields: the engine stand-in's blank placeholders).
//   first scene   AppStarter (it loads "Main" and calls GameManager.OnFinishSplash)
//   "Main"        the singletons that set Instance in Awake (or that are found in the scene) and
//                 that no code creates, and a UI root holding the Main_* pages
//   "UI" + name   the UI scenes the client loads through SceneLoadManager: a UI root holding the
//                 pages whose kind names the scene (Page_<name>_*; CutScene_* in CutScene; the
//                 other pages in Popup_Contents)
//   levels        WORLDMAP, OUTPOST_CELESTIAL and TOWN_CELESTIAL: only the InteractionObject roots
//                 that the world map and the towns look up (the world map's with its camera); other
//                 levels of the patch's bundles load empty
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using M2Android;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace M2UnityHost
{
    public static class ClientHost
    {
        public const string FirstScene = "AppStart";
        /// <summary>Where the stand-in servers' info server listens by default.</summary>
        public const string DefaultInfoServerUrl = "http://127.0.0.1:18080/";

        /// <summary>
        /// The singletons of "Main", in the order they wake, on one object: GameManager keeps it
        /// (DontDestroyOnLoad) when the title's ClearScene unloads "Main". WorldMgr keeps its own.
        /// </summary>
        public static readonly Type[] MainComponents =
        {
            typeof(AppController), typeof(User), typeof(SessionOwner), typeof(TableDataMgr), typeof(SoundMgr),
            typeof(InfoServerConnector), typeof(ShadowSystem), typeof(TimeChecker), typeof(GameManager),
        };

        /// <summary>The UI scenes (loaded as "UI" + name), as SceneLoadManager names them.</summary>
        public static readonly string[] UISceneNames =
        {
            "Loading", "CreatePc", "LobbyOnly", "Friend", "Character", "BattleZone", "Class", "Item", "TownMap", "Town",
            "WorldMap", "Guild", "MailBox", "Quest", "Popup_Contents", "Popup_Config", "Popup_Communication",
            "Popup_Item_Reward", "Popup_Cash_Event", "Popup_Pvp_Rank", "Popup_Skill", "CutScene",
        };

        static Dictionary<UIPageKind, Type> sPageTypes;

        /// <summary>
        /// Boots the client as the phone would start it: the run's folder (default: a new one in the
        /// temp folder), the Java side with INFO_SERVER_URL, the scenes, and the first scene's load,
        /// which the next frame runs. Once per process; then run frames with EngineHost.
        /// </summary>
        public static void Boot(string infoServerUrl, string runFolder = null)
        {
            EngineHost.SetDataFolder(runFolder ?? Path.Combine(Path.GetTempPath(), "m2-run-" + Environment.ProcessId + "-" + DateTime.Now.Ticks));
            EngineHost.LogToConsole = true;
            // The shapes of the scenes' objects and of their nested prefabs (see Blank).
            EngineHost.ShapesRoot = Path.Combine(EngineHost.ResourcesRoot, ShapesFolder);

            UnityPlayer.currentActivity.MetaData["INFO_SERVER_URL"] = infoServerUrl;
            EngineHost.RegisterJavaClass("com.unity3d.player.UnityPlayer", typeof(UnityPlayer));
            EngineHost.RegisterJavaClass("com.dalbeza.RalleTixSDK", typeof(RalleTixSDK));
            EngineHost.RegisterJavaClass("com.dalbeza.MemoryChecker", typeof(MemoryChecker));
            EngineHost.RegisterJavaClass("com.m2.localpush.LocalPushManager", typeof(LocalPushManager));
            EngineHost.RegisterJavaClass("android.os.Build$VERSION", typeof(BuildVersion));
            EngineHost.RegisterJavaClass("android.os.StatFs", typeof(StatFs));
            EngineHost.RegisterJavaClass("android.util.DisplayMetrics", typeof(DisplayMetrics));

            EngineHost.RegisterScene(FirstScene, () => Place<AppStarter>("AppStarter", null));
            EngineHost.RegisterScene("Main", BuildMain);
            foreach (string name in UISceneNames)
            {
                string sceneName = name;
                EngineHost.RegisterScene("UI" + sceneName, () => BuildUIRoot(sceneName));
            }
            // Of the level scenes, only the objects that the code finds by their InteractionObject.
            EngineHost.RegisterScene("WORLDMAP", () => Level(InteractionObject.InteractionType.WorldMapRoot, true));
            EngineHost.RegisterScene("OUTPOST_CELESTIAL", () => Level(InteractionObject.InteractionType.OutpostRoot, false));
            EngineHost.RegisterScene("TOWN_CELESTIAL", () => Level(InteractionObject.InteractionType.Town, false));
            SceneManager.LoadScene(FirstScene);
        }

        static void Level(InteractionObject.InteractionType type, bool withCamera)
        {
            InteractionObject root = Place<InteractionObject>(type.ToString(), null);
            root.Type = type;
            if (withCamera)
            {
                GameObject camera = new GameObject("Camera");
                camera.transform.SetParent(root.transform, false);
                camera.AddComponent<Camera>();
            }
        }

        /// <summary>
        /// The taps that a player makes on the way from the start into the game, one frame's worth:
        /// confirms the patch download dialog and taps the title once it waits for a tap.
        /// </summary>
        public static void Tap()
        {
            UIPatchDialog dialog = UILoading.Instance != null ? UILoading.Instance.PatchDialog : null;
            if (dialog != null && dialog.IsShowSystemDialog() && dialog.PositiveListener.onClick != null)
            {
                dialog.PositiveListener.onClick(dialog.PositiveListener.gameObject);
                return;
            }
            UITitle title = GameManager.Instance != null && M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title ? M2.UI.GetCurrentPage<UITitle>() : null;
            if (title != null && title.LoginFSM.GetCurrentState() == (int)LoginState.READY && title.BackgroundListener.onClick != null)
                title.BackgroundListener.onClick(title.BackgroundListener.gameObject);
        }

        /// <summary>
        /// The active object whose hierarchy path ends with the given path (segments split by /), in
        /// the scene's order: "PATH #N" takes the N-th of them (from 0, as Display numbers the objects
        /// that share a path), a path alone the first; null when there is none.
        /// </summary>
        public static GameObject Find(string path)
        {
            int n = 0;
            int hash = path.LastIndexOf(" #", StringComparison.Ordinal);
            if (hash >= 0 && int.TryParse(path.Substring(hash + 2), out n))
                path = path.Substring(0, hash);
            string[] want = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            foreach (Transform t in Object.FindObjectsOfType<Transform>())
            {
                Transform at = t;
                int i = want.Length - 1;
                while (i >= 0 && at != null && at.name == want[i])
                {
                    at = at.parent;
                    i--;
                }
                if (i < 0 && n-- == 0)
                    return t.gameObject;
            }
            return null;
        }

        /// <summary>
        /// A finger's tap on the object at the path (press, release, click); false when none is there
        /// or a touch doesn't reach it (its collider turned off, UICamera.Touchable).
        /// </summary>
        public static bool Tap(string path)
        {
            GameObject go = Find(path);
            return go != null && UICamera.Tap(go, new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f));
        }

        /// <summary>The keyboard: sets the UIInput at the path to the text and submits it; false when none is there.</summary>
        public static bool TypeText(string path, string text)
        {
            GameObject go = Find(path);
            UIInput input = go != null ? go.GetComponent<UIInput>() : null;
            if (input == null)
                return false;
            input.value = text;
            input.Submit();
            return true;
        }

        /// <summary>
        /// The display: the page and the additive page on top, each active label and each object that
        /// a tap reaches (UICamera.Touchable); an object whose path an earlier one shares has its number
        /// after the path (#1, #2, ...; the first has none), as Find takes it.
        /// </summary>
        public static string Display()
        {
            var text = new System.Text.StringBuilder();
            text.AppendLine("page " + M2.UI.GetCurrentPageKind() + ", on top " + (M2.UI.GetAdditivePageCount() > 0 ? M2.UI.GetCurrentAdditivePageKind().ToString() : "nothing"));
            var shared = new Dictionary<string, int>();
            // The components that each object holds (asking a placeholder for one would add it).
            foreach (Transform t in Object.FindObjectsOfType<Transform>())
            {
                string path = PathOf(t);
                shared[path] = shared.TryGetValue(path, out int n) ? n + 1 : 0;
                if (shared[path] > 0)
                    path += " #" + shared[path];
                Component[] components = t.GetComponents<Component>();
                foreach (UILabel label in components.OfType<UILabel>())
                    if (label.enabled && !string.IsNullOrEmpty(label.text))
                        text.AppendLine("  label " + path + ": " + label.text);
                if ((components.OfType<UIEventListener>().Any(l => l.onClick != null) || components.OfType<UIButton>().Any(b => b.onClick.Count > 0) || components.OfType<UIButtonMessage>().Any() || components.OfType<UIToggle>().Any())
                    && UICamera.Touchable(t.gameObject))
                    text.AppendLine("  tap   " + path);
            }
            return text.ToString();
        }

        static string PathOf(Transform t)
        {
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }

        static void BuildMain()
        {
            GameObject main = new GameObject("GameManager");
            foreach (Type type in MainComponents)
                main.AddComponent(type);
            // The scene leaves WorldMgr's player empty: the player is spawned after the login.
            WorldMgr world = (WorldMgr)Blank(typeof(WorldMgr));
            if (world.PlayerInstance != null)
                Object.DestroyImmediate(world.PlayerInstance.gameObject, true);
            world.PlayerInstance = null;
            Place<WorldMgr>("WorldMgr", null);
            BuildUIRoot("Main");
        }

        /// <summary>
        /// A scene's UI root: M2UIRoot and SceneContent, whose Awake hands the pages over to the
        /// client's scene manager, which moves them into the persistent root (the UIROOT prefab, with
        /// the UI camera). The pages wait inactive.
        /// </summary>
        static void BuildUIRoot(string sceneName)
        {
            GameObject root = new GameObject("UIROOT");
            root.SetActive(false);
            foreach (var page in PageTypes())
            {
                if (SceneOf(page.Key) == sceneName)
                {
                    Component placed = Place(page.Value, page.Value.Name, root.transform);
                    placed.gameObject.SetActive(false);
                    // A page's dialogs wait hidden until they are shown.
                    foreach (UIPatchDialog dialog in placed.GetComponentsInChildren<UIPatchDialog>(true))
                        dialog.gameObject.SetActive(false);
                    foreach (UISystemDialog dialog in placed.GetComponentsInChildren<UISystemDialog>(true))
                        dialog.gameObject.SetActive(false);
                }
            }
            root.AddComponent<M2UIRoot>();
            root.AddComponent<SceneContent>().sceneName = sceneName;
            root.SetActive(true);
        }

        /// <summary>The UI scene that holds a page kind.</summary>
        public static string SceneOf(UIPageKind kind)
        {
            string name = kind.ToString();
            if (name.StartsWith("Main_"))
                return "Main";
            if (name.StartsWith("CutScene_"))
                return "CutScene";
            foreach (string scene in UISceneNames)
            {
                string prefix = "Page_" + scene;
                if (name == prefix || name.StartsWith(prefix + "_"))
                    return scene;
            }
            return "Popup_Contents";
        }

        /// <summary>Every page class of the client by the kind it shows (the first class of a kind).</summary>
        static Dictionary<UIPageKind, Type> PageTypes()
        {
            if (sPageTypes != null)
                return sPageTypes;
            sPageTypes = new Dictionary<UIPageKind, Type>();
            foreach (Type type in typeof(IPageView).Assembly.GetTypes().OrderBy(t => t.FullName, StringComparer.Ordinal))
            {
                if (type.IsAbstract || type.ContainsGenericParameters || !typeof(IPageView).IsAssignableFrom(type) || !typeof(MonoBehaviour).IsAssignableFrom(type))
                    continue;
                UIPageKind kind;
                try
                {
                    kind = ((IPageView)Blank(type)).GetPageKind();
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogWarning("host: no page kind for " + type.Name + ": " + e.Message);
                    continue;
                }
                if (kind != UIPageKind.None && !sPageTypes.ContainsKey(kind))
                    sPageTypes.Add(kind, type);
            }
            return sPageTypes;
        }

        /// <summary>The folder of the client's Resources that holds the shapes of scene objects.</summary>
        const string ShapesFolder = "UnityHost";

        /// <summary>
        /// A scene object of a component type: the shape shipped for it (ShapesFolder/&lt;full name&gt;.prefab),
        /// else the engine stand-in's blank placeholder.
        /// </summary>
        static Object Blank(Type type)
        {
            return Resources.Load(ShapesFolder + "/" + type.FullName, type);
        }

        static T Place<T>(string name, Transform parent) where T : Component
        {
            return (T)Place(typeof(T), name, parent);
        }

        /// <summary>A scene object: a copy of the blank placeholder, under the parent or at the root.</summary>
        static Component Place(Type type, string name, Transform parent)
        {
            Component component = (Component)Object.Instantiate(Blank(type), parent);
            component.gameObject.name = name;
            return component;
        }
    }
}
