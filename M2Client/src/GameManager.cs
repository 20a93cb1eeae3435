/*
 * Acts as the client's persistent root object: it boots the game, returns it to the title, and
 * runs per-frame housekeeping. Start waits for the splash to finish, then loads table data and
 * calls InitTitle. InitTitle pushes a loading page that runs four coroutines (tables, strings,
 * page system, managers) and starts a background thread that pre-JITs the serializer types.
 * Co_InitManagers then waits for the mInitDll flag that this thread sets. Update drains actions
 * queued from other threads and runs any reserved return to title, and LateUpdate runs keep-alive,
 * daily-reset, world-boss and auto power-save checks. ReturnToTitleLogic tears down game systems
 * and server connections, and every return path then calls InitTitle to rebuild the title flow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using ProtoBuf;
using SytaVia;
using M2Network;
using M2Share;
using M2Share.Packet.CFPacket;
using M2Share.Packet.CGPacket;

/// <summary>
/// Single component kept alive across scene loads; other code reaches it through the static
/// Instance.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and set back to null in OnApplicationQuit; several methods here call
    /// through Instance rather than this.
    /// </summary>
    public static GameManager Instance { get; private set; }

    /// <summary>
    /// These manager fields are filled from components on this same GameObject by the Init*
    /// helpers, so they stay null until Co_InitManagers (or Co_CreatePageSystem for
    /// IndicatorManager) has run.
    /// </summary>
    [NonSerialized] public NotifyMgr NotifyManager;
    [NonSerialized] public IndicatorMgr IndicatorManager;
    [NonSerialized] public EventInviteMgr EventInviteManager;
    [NonSerialized] public UIMgr UIManager;
    [NonSerialized] public M2TweenManager TweenManager;
    /// <summary>
    /// Set only by InitTutorialGame or InitGame (VipSystem only by InitGame), which is why
    /// ReturnToTitleLogic null-checks the tutorial and trigger systems.
    /// </summary>
    public TutorialSystem TutorialSystem { get; private set; }
    public TriggerSystem TriggerSystem { get; private set; }
    public VipSystem VipSystem { get; private set; }

    /// <summary>
    /// InitTitle resets this to false on every entry to the title.
    /// </summary>
    public bool RestrictESC = false;

    /// <summary>
    /// Update adds scaled frame time here, so it stops while Time.timeScale is zero; the unscaled
    /// counterpart keeps running, and ResetLevelTimer zeroes both.
    /// </summary>
    public float LevelTimer { get; set; }
    public float LevelTimerUnscaled { get; set; }

    /// <summary>
    /// Set only by OnFinishSplash; Start polls it once per frame before loading tables.
    /// </summary>
    private bool mFinishSplash = false;               // 목 리소스까지 초기화가 완료되면 true가 됨.
    /// <summary>
    /// Written on the pre-JIT thread in a finally block, so it becomes true even if pre-JIT throws;
    /// Co_InitManagers cannot finish until it does.
    /// </summary>
    private bool mInitDll = false;                    // 초기화가 완료되면 true가 됨.
    private Thread mInitDllThread;
    /// <summary>
    /// Static and shared between threads, so every access that changes it goes through a lock on
    /// the list itself.
    /// </summary>
    private static List<Action> mActionList = new List<Action>();
    /// <summary>
    /// Set by SafeReturnToTitle and consumed at the start of the next Update, so the return runs on
    /// the main thread.
    /// </summary>
    private bool mReservedReturnToTitle = false;      // 예약된 타이틀로 돌아가기 실행여부

    /// <summary>
    /// Combat and stat configs are created before Instance is published, and DontDestroyOnLoad
    /// moves this object out of the loaded scenes, so ClearScene's destruction of scene 0 roots
    /// never reaches it.
    /// </summary>
    private void Awake()
    {
        VoiceMgr.Instance.Init();
        M2CombatConfig.CreateInstance();
        M2StatConfig.CreateInstance();
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// UIManager is null-checked because it only exists once Co_InitManagers has run; a forced
    /// collection follows the pool clears.
    /// </summary>
    private void OnApplicationQuit()
    {
        SceneLoadManager.Instance.RemoveAllUIScenes();
        if (UIManager != null)
        {
            UIManager.ClearPool();
        }
        ResourceMgr.Instance.ClearPool();
        Instance = null;
        System.GC.Collect();
    }

    /// <summary>
    /// Each Init* helper takes the component from this GameObject and, where the manager has one,
    /// calls its own init method; they are invoked from the loading coroutines and game-start
    /// paths.
    /// </summary>
    private void InitNotifyMgr()
    {
        NotifyManager = gameObject.SafeGetComponent<NotifyMgr>();
        NotifyManager.InitNotifyManager();
    }

    private void InitEventInviteMgr()
    {
        EventInviteManager = gameObject.SafeGetComponent<EventInviteMgr>();
    }

    private void InitUIMgr()
    {
        UIManager = gameObject.SafeGetComponent<UIMgr>();
    }

    private void InitTweenManager()
    {
        TweenManager = gameObject.SafeGetComponent<M2TweenManager>();
        TweenManager.InitTweenManager();
    }

    private void InitTutorialSystem()
    {
        TutorialSystem = gameObject.SafeGetComponent<TutorialSystem>();
        TutorialSystem.InitTutorial(this);
    }

    private void InitTriggerSystem()
    {
        TriggerSystem = gameObject.SafeGetComponent<TriggerSystem>();
        TriggerSystem.InitTriggerSystem(this);
    }

    private void InitVipSystem()
    {
        VipSystem = gameObject.SafeGetComponent<VipSystem>();
        VipSystem.InitVipSystem();
    }
    
    private void InitIndicatorMgr()
    {
        IndicatorManager = gameObject.SafeGetComponent<IndicatorMgr>();
    }

    /// <summary>
    /// Walks scenes from the highest index down. Scenes above index 0 are unloaded asynchronously,
    /// while scene 0 is kept and only its root objects without a UIDrawCall are destroyed. Example:
    /// with scenes [base, WORLDMAP, DUNGEON] and claerAllScene false, DUNGEON is unloaded, WORLDMAP
    /// stays loaded, and base keeps only its UI roots.
    /// </summary>
    public void ClearScene(bool claerAllScene)
    {
        // When this cache count constant is below 3, the WORLDMAP exception is turned off and
        // every additive scene is unloaded.
        if (GM2Enum.MAX_CACHE_REF_COUNT < 3)
        {
            claerAllScene = true;
        }

        // 게임에 사용되는 씬은 스택 구조로 관리가 이뤄짐.
        // 따라서 아래에서부터 제거를 해주어야 스택 구조가 유지됨.
        for (int i = (SceneManager.sceneCount - 1); i >= 0; --i)
        {
            UnityEngine.SceneManagement.Scene scene = SceneManager.GetSceneAt(i);
            if (i == 0)
            {
                // 0번째 씬은 Single.
                GameObject[] root_games = scene.GetRootGameObjects();
                for (int j = 0; j < root_games.Length; ++j)
                {
                    UIDrawCall is_ui = root_games[j].GetComponent<UIDrawCall>();
                    if (is_ui == null)
                    {
                        Destroy(root_games[j]);
                    }
                }
            }
            else if (claerAllScene || scene.name.Equals("WORLDMAP") == false)
            {
                SceneManager.UnloadSceneAsync(scene.name);
            }
        }
    }


    /// <summary>
    /// Releases the wait loop in Start; until it is called, table loading and the title flow never
    /// begin.
    /// </summary>
    public void OnFinishSplash()
    {
        mFinishSplash = true;
    }

    /// <summary>
    /// Runs as a coroutine: the init page is shown at once, the loop yields one frame at a time
    /// until the splash finishes, and table data and options are applied before the title loading
    /// page is built.
    /// </summary>
    private IEnumerator Start()
    {
        M2.UI.ClearAndPushPage(UIPageKind.Main_Init);

        while (!mFinishSplash)
        {
            yield return null;
        }

        TableDataMgr.Instance.Init();
        OptionData.Instance.Apply();

        InitTitle();

    }

    /// <summary>
    /// Shared entry point for first boot and every return-to-title path. The pre-JIT thread is
    /// started only while mInitDll is false, so after one finished run later calls skip it.
    /// </summary>
    public void InitTitle()
    {
        if (!mInitDll)
        {
            // PreJitShareDlls takes an object parameter to fit the parameterized thread start, and
            // Start() with no argument passes null.
            mInitDllThread = new Thread(PreJitShareDlls);
            mInitDllThread.Start();
        }
        RestrictESC = false;

        AudioListener.volume = 1.0f;        // 오디오 볼륨 초기화

        // Calling the Co_* iterator methods here runs none of their bodies; each body executes
        // only when the loading page steps through that enumerator.
        UILoading.LoadingSceneData data = new UILoading.LoadingSceneData();
        data.AddWork(new WorkerLoadAsync("LoadTables", Co_LoadTables()));
        data.AddWork(new WorkerLoadAsync("ReadStringData", Co_ReadStringData()));
        data.AddWork(new WorkerLoadAsync("CreatePageSystem", Co_CreatePageSystem()));
        data.AddWork(new WorkerLoadAsync("InitManagers", Co_InitManagers()));

        M2.UI.ClearAndPushPage(UIPageKind.Main_Loading, data);
    }

    private IEnumerator Co_LoadTables()
    {
        yield return M2TableDB.LoadTables();
    }

    private IEnumerator Co_ReadStringData()
    {
        yield return TableDataMgr.Instance.ReadStringXmlData();
    }

    /// <summary>
    /// Runs synchronously up to yield break, so this work finishes in a single step.
    /// </summary>
    private IEnumerator Co_CreatePageSystem()
    {
        InitIndicatorMgr();
        PageSystem.CreateInstance();
        yield break;
    }
    
    /// <summary>
    /// Creates and initializes the managers in sequence, since later calls such as
    /// GContentLockHelper depend on data set up earlier. It then waits for the background pre-JIT
    /// flag and one end of frame before the render performance check.
    /// </summary>
    private IEnumerator Co_InitManagers()
    {
        M2.UI.ShowConnecting(false);
        InfoServerConnector.Instance.Request(InfoServerReqType.Maintenance);

        TimeMgr.Instance.InitTimeMgr();
        InitNotifyMgr();
        InitEventInviteMgr();
        InitUIMgr();
        InitTweenManager();
        ResourceMgr.ClearImageFromDisk(false);
        ChattingMgr.Instance.InitChat();

        SceneLoadManager.Instance.PrepareLoadingScene();
        UIDamageEffectMgr.Instance.Init();
        M2TableDB.Validate();
        M2SharedConfig.CreateInstance();
        SoundMgr.Instance.LoadSoundLists();

        GQuestHelper.initialize();
        GContentLockHelper.Initialize();     // UID_CONTENT_LOCK 초기화 후 GContentLockHelper 초기화
        GStageHelper.InitOpenSpotDataList();

        TickManager.Instance.Init();

        // Both PreJit overloads are marked Conditional, so this call exists only in builds
        // defining UNITY_EDITOR or UNITY_ANDROID.
        PreJit();

        // Polls each frame until PreJitShareDlls has run its finally block; without this wait the
        // loading page could finish while serializer warm-up is still running on the other thread.
        while (!mInitDll)
        {
            yield return null;
        }

        yield return new WaitForEndOfFrame();

        // DirectX12 호환을 위해 한 프레임 늦춘 뒤 GPU 성능 체크 실행
        if (OptionData.Instance.NeedRenderPerfCheck)
        {
            OptionData.Instance.SetGraphicQualityByRenderPerfCheck();
        }

        // When PatchConfig reports no patch version, two extra frames pass before this work ends.
        if (PatchConfig.IsPatchVersion == false)
        {
            yield return null;
            yield return null;
        }
    }

    [System.Diagnostics.Conditional("NOT_USED_FUNCTION")]
    public static void TestLog(string message)
    {
    }

    /// <summary>
    /// Follows the same world reset sequence as InitGame but builds a temporary player and starts
    /// the prolog trigger instead of loading a town. The tutorial system is created before the
    /// trigger system, and StartTrigger runs only after both exist.
    /// </summary>
    public void InitTutorialGame(string groupName)
    {
        TestUtility.CreateTempPlayerInstance(Gender.FEMALE, 1, groupName);
        WorldMgr.Instance.InitWorldController();
        WorldMgr.Instance.DespawnPlayerInstnace();
        VoiceMgr.Instance.InitVoice();
        SkillFxManager.Instance.Clear();
        WorldMgr.Instance.WorldCamera.InitData();
        InitTutorialSystem();
        InitTriggerSystem();
        TriggerSystem.StartTrigger(M2SharedConfig.Instance.START_PROLOG_TRIGER);
    }

    public void InitGame()
    {
        WorldMgr.Instance.InitWorldController();
        WorldMgr.Instance.DespawnPlayerInstnace();
        VoiceMgr.Instance.InitVoice();
        SkillFxManager.Instance.Clear();
        WorldMgr.Instance.WorldCamera.InitData();
        InitTutorialSystem();
        InitTriggerSystem();
        InitVipSystem();
        Player.Instance.SaveLastTown(TownType.Outpost);     // InitGame이 실행되는 조건인 아웃포스트는 게임에서 충분히 보장되고 있고, 타운서버에서 강제로 아웃포스트로 보내버리므로 코드상 강제로 진행
        // A cleared lobby tutorial sends the player to the town stored by SaveLastTown just above
        // (always Outpost here); otherwise the world map opens at the spot root.
        if (TutorialSystem.IsClearTutorial(M2SharedConfig.Instance.GO_LOBBY_TUTORIAL) == true)
        {
            WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, new PageTown.PageTownPlayerData(null));
        }
        else
        {
            WorldMgr.Instance.LoadWorldMap(new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.SpotRoot));
        }
    }

    /// <summary>
    /// Builds a loading segment and pushes it with Page_CreatePc_Main as the page shown on
    /// completion. When the current controller is STAGE, an empty scene load, a world reset and a
    /// player despawn are queued first; otherwise only the create-PC preparation and scene fetch
    /// are queued.
    /// </summary>
    public void CreatePc()
    {
        bool is_stage_world = (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE);

        PageLoadingScene.LoadingSceneData loading_segment = new PageLoadingScene.LoadingSceneData();
        if (is_stage_world)
        {
            // LoadEmptyScene returns the segment to keep using, so the variable is reassigned
            // before the further works are added.
            loading_segment = WorldMgr.Instance.LoadEmptyScene(loading_segment);

            loading_segment.AddWork(new WorkerLoadBase("Reset", () =>
            {
                WorldMgr.Instance.Reset();
            }, 1f, 0.002f));
            loading_segment.AddWork(new WorkerLoadBase("DespawnPlayerInstnace", () =>
            {
                WorldMgr.Instance.DespawnPlayerInstnace();
            }, 1f, 0.002f));
        }
        loading_segment.AddWork(new WorkerLoadAsync("Prepare CreatePcUI", PrepareCreatePc()));
        loading_segment.AddWork(new WorkerLoadBase("Loading CreatePcUI", () => SceneLoadManager.Instance.GetScene("CreatePc"), 1f, 0.01f));

        loading_segment.TopPageData = new PushPageData(UIPageKind.Page_CreatePc_Main);
        M2.UI.ClearAndPushPage(UIPageKind.Page_Loading_Default, loading_segment);            

    }

    /// <summary>
    /// Clears skill effects, starts a new reserve list, queries intro effects for both genders of
    /// every listed class, and loads their animations one class per frame. ReserveAllFxs is called
    /// only after every query, including the group-select intro, has been added.
    /// </summary>
    private IEnumerator PrepareCreatePc()
    {
        SkillFxManager.Instance.Clear();

        SkillFxManager.PrepareFxReserveList();

        // Elements expose Key (the combat type) and Value (the name part), and both are placed
        // into the effect and animation names below.
        List<CombatType, string> class_type_path_pair = new List<CombatType, string>
        {
            { CombatType.WARRIOR, "WARRIOR" },
            { CombatType.THIEF, "THIEF" },
            { CombatType.PRIEST, "PRIEST" },
            { CombatType.WARRIOR, "GATHERER" },
            { CombatType.EXPLORER, "EXPLORER" }
        };

        for (int i = 0; i < class_type_path_pair.Count; ++i)
        {
            var pair = class_type_path_pair[i];

            SkillFxManager.Instance.QuerySkillFxDesc(Gender.MALE, pair.Key, String.Empty, pair.Value + "_INTRO");
            SkillFxManager.Instance.QuerySkillFxDesc(Gender.FEMALE, pair.Key, String.Empty, pair.Value + "_INTRO");

            // string.Format writes the enum by its member name, so the THIEF entry yields
            // "PCF_ANIM@PC_F_THIEF_THIEF_INTRO" here and "PCM_ANIM@PC_M_THIEF_THIEF_INTRO_IDLE"
            // three lines down.
            ResourceMgr.LoadAnimation(string.Format("PCF_ANIM@PC_F_{0}_{1}_INTRO", pair.Key, pair.Value));
            ResourceMgr.LoadAnimation(string.Format("PCF_ANIM@PC_F_{0}_{1}_INTRO_IDLE", pair.Key, pair.Value));
            ResourceMgr.LoadAnimation(string.Format("PCM_ANIM@PC_M_{0}_{1}_INTRO", pair.Key, pair.Value));
            ResourceMgr.LoadAnimation(string.Format("PCM_ANIM@PC_M_{0}_{1}_INTRO_IDLE", pair.Key, pair.Value));
            // Yielding after each class spreads the four animation loads per class over separate
            // frames.
            yield return null;
        }

        SkillFxManager.Instance.QuerySkillFxDesc(Gender.MALE, CombatType.WARRIOR, String.Empty, "GROUPSELECT_INTRO");
        SkillFxManager.Instance.QuerySkillFxDesc(Gender.FEMALE, CombatType.WARRIOR, String.Empty, "GROUPSELECT_INTRO");

        SkillFxManager.ReserveAllFxs();

        ResourceMgr.Instance.PreloadEffect("ETC_FX@Wing_CreatePc_ON", 2);
        ResourceMgr.Instance.PreloadEffect("ETC_FX@Wing_CreatePc_ON_2", 2);
    }

    /// <summary>
    /// Callable from any thread; the action runs on the main thread in a later Update, in the order
    /// the actions were queued.
    /// </summary>
    public static void QueueOnMainThread(Action action)
    {
        lock (mActionList)
        {
            mActionList.Add(action);
        }
    }

    /// <summary>
    /// Advances both level timers, performs a reserved return to title, then runs queued
    /// cross-thread actions.
    /// </summary>
    private void Update()
    {
        LevelTimer += Time.deltaTime;
        LevelTimerUnscaled += Time.unscaledDeltaTime;

        if (mReservedReturnToTitle)
        {
            mReservedReturnToTitle = false;
            ReturnToTitle();
        }

        // The queue is copied and cleared under the lock, and the actions run after the lock is
        // released, so an action that queues another does not deadlock; the new one runs in the
        // next frame.
        if (mActionList.Count > 0)
        {
            List<Action> actions;
            lock (mActionList)
            {
                actions = new List<Action>(mActionList); // 사본 만들기로 잠금 시간을 짧게 유지
                mActionList.Clear();
            }
            for (int i = 0; i < actions.Count; ++i)
            {
                actions[i]();
            }
        }
    }

    // TimeCheck함수는 LateUpdate에서 체크하도록 변경
    // Update함수에서 체크를 하게되면 씬전환 이나 새로운 페이지를 띄울때 체크할수 없는 상황이 발생 할 수 있다 (NotifyMgr의 OnEnable 처리 순서 문제)
    // 이유는. 실제 화면에 그려지는 GameObject나 Canvas.OnEnable 함수는 다음 프레임에 실행된다
    // 하지만 NotifyMgr.OnEnable은 같은 프레임에서 실행됨. 그래서 문제의 NotifyMgr.OnEnable에서 체크를 하면 화면이 보이게 되기전에 체크가 되서 모든 팝업이 제거되는 버그가 발생.
    // 따라서 체크하는 타이밍을 Update에서 LateUpdate로 변경.

    private void LateUpdate()
    {
        UpdateTimeCheck();
    }

    /// <summary>
    /// Does nothing while the connecting indicator is up. Keep-alive runs before the play checks,
    /// so it continues at the title whenever the game server is connected, while the daily,
    /// world-boss and power-save checks need both IsPlay and HasServerData.
    /// </summary>
    private void UpdateTimeCheck()
    {
        if (M2.UI.IsShowConnecting())
        {
            return;
        }

        // App을 종료하지 않는 동안 계속적으로 KeepAlive을 수행하도록 한다.
        UpdateKeepAlive();

        if (User.Instance.IsPlay == false || User.Instance.HasServerData == false)
        {
            return;
        }

        // 매일매일 리셋되는 시간에 대한 시간 서버 동기화를 수행하도록 한다.
        UpdateDailyTimeCheck();

        // 전술 정보 갱신이 필요한지 체크
        UpdateWorldBossCheck();

        UpdateAutoPowerSave();
    }

    /// <summary>
    /// Any one of the three reset checks (03:00, midnight, faction quest) sends a single time-sync
    /// packet for that frame.
    /// </summary>
    private void UpdateDailyTimeCheck()
    {
        DateTime current = TimeUtil.GetCurrentDateTime();
        // 매일 오전 3시, 자정 시간에 서버 시간 동기화와 일일 업데이트를 할 수 있게 패킷 전송 함수 호출
        if (TimeUtil.CheckResetTime03Hour(current) ||
            TimeUtil.CheckResetTime00Hour(current) ||
            TimeUtil.CheckResetTimeFactionQuest(current))
        {
            TimeUtil.SendTimeSyncPacket();
        }
    }

    private void UpdateWorldBossCheck()
    {
        Player.Instance.CheckWorldBossFinishUserName();
    }

    /// <summary>
    /// Keep-alive is checked only while a game server instance exists and reports itself connected.
    /// </summary>
    private void UpdateKeepAlive()
    {
        if (GGameServer.Instance != null && GGameServer.Instance.Connected)
        {
            TimeUtil.CheckKeepAlive();
        }
    }

    /// <summary>
    /// Counts seconds without touch input and switches auto power save on or off through
    /// OptionData. Only Input.touchCount counts as input here, so other input does not reset the
    /// counter.
    /// </summary>
    private void UpdateAutoPowerSave()
    {
        if (User.Instance.IsPlay == false || User.Instance.HasServerData == false)
        {
            return;
        }

        OptionData option_data = OptionData.Instance;

        if (option_data.OnAutoPowerSaveMode == false)
        {
            return;
        }

        bool input_any_thing = false;
        if (Input.touchCount > 0)
        {
            input_any_thing = true;
        }

        // While not in power-save mode, a touch zeroes the idle counter; otherwise the counter
        // grows by TimeUtil.DeltaTime, except on the default loading page or while the movie
        // player is the additive page.
        if (option_data.IsPowerSaveMode == false)
        {
            if (input_any_thing == true)
            {
                option_data.NoInputTime = 0.0f;
            }
            else if (SceneSwitchManager.Instance.GetCurrentPageKind() != UIPageKind.Page_Loading_Default &&
                     SceneSwitchManager.Instance.GetCurrentAdditivePageKind() != UIPageKind.Main_MoviePlayer)
            {
                option_data.NoInputTime += TimeUtil.DeltaTime;
            }

            // The configured timer is taken in minutes and truncated by the int cast, so a value
            // of 5 means 300 idle seconds before the mode switches on.
            if (option_data.OnAutoPowerSaveMode &&
                option_data.NoInputTime >= ((int)M2SharedConfig.Instance.AUTO_POWER_SAVING_MODE_TIMER) * 60.0f)
            {
                option_data.AutoPowerSaveMode = true;
                option_data.Apply();

                // The enter and exit transitions run as coroutines on CommonCoroutineManager, not
                // on this component.
                CommonCoroutineManager.Instance.StartCoroutine(PageSystem.Instance.AutoPowerSave.Co_EnterMode());
            }
        }
        else
        {
            // Only a power save that this code turned on (AutoPowerSaveMode true) is left on
            // touch; with AutoPowerSaveMode false, touches do nothing here.
            if (option_data.AutoPowerSaveMode == true)
            {
                if (input_any_thing == true)
                {
                    option_data.NoInputTime = 0.0f;
                    option_data.AutoPowerSaveMode = false;
                    option_data.Apply();

                    CommonCoroutineManager.Instance.StartCoroutine(PageSystem.Instance.AutoPowerSave.Co_ExitMode());
                }
            }
        }
    }

    /// <summary>
    /// Sends the daily update, then one reset-count request each for community boss, quest select
    /// pack, town boost and instance dungeon cuts, each as a separate packet object. The quest list
    /// and world boss info requests are sent only when their player conditions hold, and the NPC
    /// info request and the two local event checks always run.
    /// </summary>
    public void SendDailyResetPacket03Hour()
    {
        GGameServer.Instance.Send(new CGDailyUpdateReqPacket());
        CGResetTimeCountDataReqPacket packet01 = new CGResetTimeCountDataReqPacket();
        packet01.Type = ResetTimeCountType.COMMUNITY_BOSS;
        GGameServer.Instance.Send(packet01);
        CGResetTimeCountDataReqPacket packet02 = new CGResetTimeCountDataReqPacket();
        packet02.Type = ResetTimeCountType.QUEST_SELECT_PACK;
        GGameServer.Instance.Send(packet02);
        CGResetTimeCountDataReqPacket packet03 = new CGResetTimeCountDataReqPacket();
        packet03.Type = ResetTimeCountType.TOWN_BOOST;
        GGameServer.Instance.Send(packet03);
	    CGResetTimeCountDataReqPacket packet05 = new CGResetTimeCountDataReqPacket();
        packet05.Type = ResetTimeCountType.INSTANCE_DUNGEON_CUTS;
        GGameServer.Instance.Send(packet05);
        if (Player.Instance.NeedDailyAndRandomResetByTime())
        {
            CGRequestDailyAndRandomQuestListReqPacket requestDailyAndRandomQuestListPacket = new CGRequestDailyAndRandomQuestListReqPacket();
            GGameServer.Instance.Send(requestDailyAndRandomQuestListPacket);
        }

        if (Player.Instance.CurrentWorldBossStateType == BasePlayer.WORLD_BOSS_STATE_TYPE.OPEN)
        {
            CGWorldBossInfoReqPacket worldBossInfoReqPacket = new CGWorldBossInfoReqPacket();
            GGameServer.Instance.Send(worldBossInfoReqPacket);
        }

        CGLoadIllustratedNpcAccessInfoReqPacket loadIllustratedNpcAccessInfoReqPacket = new CGLoadIllustratedNpcAccessInfoReqPacket();
        GGameServer.Instance.Send(loadIllustratedNpcAccessInfoReqPacket);

        Player.Instance.CheckWorldBossEvent();
        Player.Instance.CheckEpicHeroEvent();
    }

    /// <summary>
    /// The provide-rule reward request goes out only when the player has a package provide count
    /// and the next midnight reset after its earliest receipt time, as TimeUtil computes it, is not
    /// later than now. The midnight daily update is sent in every case.
    /// </summary>
    public void SendDailyResetPacket00Hour()
    {
        if (Player.Instance.HasPackageProvideCount() == true)
        {
            DateTime min_time = Player.Instance.GetPackageProvideCountReceivedMinTime();
            if (TimeUtil.GetNextResetTime00HourUtc(min_time) <= TimeUtil.GetCurrentDateTime())
            {
                CGUpdateProvideRuleRewardReqPacket packet = new CGUpdateProvideRuleRewardReqPacket();
                GGameServer.Instance.Send(packet);
            }
        }

		GGameServer.Instance.Send(new CGMidnightDailyUpdateReqPacket());
    }

    public void SendFactionQuestResetPacket()
    {
        CGResetTimeCountDataReqPacket packet01 = new CGResetTimeCountDataReqPacket();
        packet01.Type = ResetTimeCountType.FACTION_QUEST;
        GGameServer.Instance.Send(packet01);
    }

    /// <summary>
    /// Only sets a flag, so the teardown runs at the start of the next Update on the main thread;
    /// calling it several times before then still causes a single return.
    /// </summary>
    public void SafeReturnToTitle()
    {
        mReservedReturnToTitle = true;
    }

    /// <summary>
    /// When IsNullOrEmtpyOrZero reports true for the message, the return happens at once. Otherwise
    /// it waits for the dialog's single button, and IGNORE_RESTRICT_PRIORITY is passed so the
    /// dialog is given that priority.
    /// </summary>
    public void ConfirmReturnToTitleWithMessage(string message)
    {
        if (message.IsNullOrEmtpyOrZero())
        {
            Instance.ReturnToTitle();
            return;
        }

        SystemDialogData.Create(message, DialogButtonType.ONE_BUTTON)
            .SetPositiveListener((GameObject obj) =>
            {
                ReturnToTitle();
            })
            .SetPriority(PriorityType.IGNORE_RESTRICT_PRIORITY)
            .Show();
    }

    /// <summary>
    /// Clears both play flags before any dialog, so the daily, world-boss and power-save checks in
    /// UpdateTimeCheck stop while the player reads the message.
    /// </summary>
    public void ConfirmReturnToTitleWithReason(ReturnToMainReason reason)
    {
        User.Instance.IsPlay = false;
        User.Instance.HasServerData = false;

        // A withdrawn account gets its own dialog queued through NotifyMgr, and that path returns
        // to the title only from the dialog's button.
        if (reason == ReturnToMainReason.WITHDRAW)
        {
            SystemDialogData dialog_data = new SystemDialogData(
                        M2Util.OutputString(M2StrID.CONFIG_LEAVE_ACCOUNT_DIOLOG_INFO_MESSAGE, StringType.UI),
                        DialogButtonType.ONE_BUTTON,
                        DialogType.NORMAL,
                        PriorityType.DIALOG_PRIORITY,
                        (GameObject obj) =>
                        {
                            ReturnToTitle();
                        },
                        null,
                        NotifyType.SYSTEM_DIALOG,
                        0,
                        false,
                        true);

            NotifyMgr.Instance.AddNotifyData(dialog_data);
            return;
        }

        string common_message = string.Empty;
        switch (reason)
        {
            // Logout and single-account induction leave the message as string.Empty before it
            // reaches ConfirmReturnToTitleWithMessage; any reason not listed falls to the default
            // title message.
            case ReturnToMainReason.LOGOUT:
            case ReturnToMainReason.SINGLE_ACCOUNT_INDUCE:
                break;
            case ReturnToMainReason.KICK_FROM_SERVER:
                {
                    common_message = M2Util.OutputString(M2StrID.RETURN_TO_MAIN_REASON_KICK, StringType.UI);
                }
                break;
            case ReturnToMainReason.SWITCH_OFF_SERVER:
                {
                    common_message = M2Util.OutputString(M2StrID.RETURN_TO_MAIN_REASON_MANAGEMENT_WORKING, StringType.UI);
                }
                break;
            case ReturnToMainReason.RE_LOGIN_THIS_IP:
                {
                    common_message = M2Util.OutputString(M2StrID.DUPLICATED_CONNECTION_NOTICE, StringType.UI);
                }
                break;
            case ReturnToMainReason.DETECT_ON_OFFLINE_BATTLE:
                {
                    common_message = M2Util.OutputString(M2StrID.RETURN_TO_MAIN_REASON_OFFLINE_BATTLE, StringType.UI);
                }
                break;
            case ReturnToMainReason.SINGLE_ACCOUNT_INDUCE_ACCOUNT_CREATE_FAILED:
                {
                    common_message = M2Util.OuputShareErrorString(ContentsErrorCode.SINGLE_ACCOUNT_INDUCE_ACCOUNT_CREATE_FAILED);
                }
                break;
            case ReturnToMainReason.SINGLE_ACCOUNT_INDUCE_SINGLE_ACCOUNT_REGISTERED_FAILED:
                {
                    common_message = M2Util.OuputShareErrorString(ContentsErrorCode.SINGLE_ACCOUNT_INDUCE_SINGLE_ACCOUNT_REGISTERED_FAILED);
                }
                break;
            case ReturnToMainReason.ACCOUNT_IS_LOCKED:
                {
                    common_message = M2Util.OutputString(M2StrID.SERVICE_CHECK_NOTICE_IN_GAME, StringType.UI);
                }
                break;
            default:
                {
                    common_message = M2Util.OutputString(M2StrID.RETURN_TO_TITLE_DEFAULT_MSG, StringType.UI);
                }
                break;
        }

        ConfirmReturnToTitleWithMessage(common_message);
    }

    /// <summary>
    /// Releases tutorial, triggers, cut scenes, pages, notifications, chat and VIP data,
    /// disconnects every server, then prepares a new game session and re-initializes the game
    /// server. It does not rebuild the title itself; ReturnToTitle and ReturnToTitleWaitSec call
    /// InitTitle afterwards.
    /// </summary>
    public void ReturnToTitleLogic()
    {
        // Both play flags, as ConfirmReturnToTitleWithReason clears them: the game session made
        // again below has no user data, so what a page sends on its way out is not queued on it.
        User.Instance.IsPlay = false;
        User.Instance.HasServerData = false;

        // These null checks cover a return made before InitGame or InitTutorialGame ever created
        // the systems.
        if (TutorialSystem != null)
        {
            TutorialSystem.ReleaseTutorial();
        }

        if (TriggerSystem != null)
        {
            TriggerSystem.StopAllTrigger();
        }

        if (CutSceneMgr.Instance.IsShowCutScene == true)
        {
            CutSceneMgr.Instance.Skip();
        }

        if (UIMgr.Instance != null)
        {
            UIMgr.Instance.SetVisible2DPanel(true); // 2D반환 처리
        }

        if (PageSystem.Instance != null)
        {
            PageSystem.Instance.Reset();
        }

        if (NotifyMgr.Instance != null)
        {
            NotifyMgr.Instance.InitNotifyManager();
        }

        if (EventInviteMgr.Instance != null)
        {
            EventInviteMgr.Instance.Init();
        }

        if (ChattingMgr.Instance != null)
        {
            ChattingMgr.Instance.InitChat();
        }

        SDKBinderManager.Instance.ReloadXml();

        M2.UI.ShowConnecting(false);
        M2.UI.ShowSDKPaymentConnectingUI(false);
        M2.UI.OffRestrictInput();
        GM2DefineValue.ClearData();
        M2Network.GGameServer.Instance.ClearJob();
        CutSceneMgr.Instance.Clear();
        WorldMgr.Instance.ResetForReturnToMain();

        TimeChecker.Instance.Clear();
        TableDataMgr.Instance.IsInitInfoServerData = false;
        if (VipSystem.Instance != null)
        {
            VipSystem.Instance.Clear();
        }
        ObjDiffMgr.Instance.Clear(true);
        GLobbyServer.DisconnectAll();
        // Connecting is restricted before the game server is disconnected and set up again with a
        // newly prepared session.
        GGameServer.Instance.RestrictToConnect = true;
        GBattleServer.Instance.Disconnect(false);
        GFrontServer.Instance.Disconnect(false);
        GGameServer.Instance.Disconnect();
        GSessionManager.PrepareSession(ClientConnectServerType.GAME, SessionOwner.Instance);
        GGameServer.Instance.Init();
        VoiceMgr.Instance.LogoutVoiceChat();
        GItemHelper.ClearClassNameList();

        if (OrbitGameObject.Instance != null)
        {
            OrbitGameObject.Instance.Reset();
        }

        User.Instance.IsStart = false;
        User.Instance.IsVisit = false;

        HostPlayer.DestroyInstance(); // 가장 마지막에서 DestroyInstance 해줄 것

        SDKBinderManager.Instance.CurrentBinder.PreProcessReturnToTitle();
    }

    /// <summary>
    /// Performs the full teardown and rebuilds the title in the same call.
    /// </summary>
    public void ReturnToTitle()
    {
        ReturnToTitleLogic();
        Instance.InitTitle();
    }

    /// <summary>
    /// Tears down at once but rebuilds the title only after the given number of real-time seconds,
    /// which ignores Time.timeScale.
    /// </summary>
    public void ReturnToTitleWaitSec(int sec)
    {
        ReturnToTitleLogic();
        StartCoroutine(Co_ReturnToTitleWaitSec(sec));
    }

    /// <summary>
    /// Started on this component, so StopAllCoroutines in SimpleReturnToTitle cancels a pending
    /// one.
    /// </summary>
    private IEnumerator Co_ReturnToTitleWaitSec(int sec)
    {
        yield return new WaitForSecondsRealtime(sec);
        Instance.InitTitle();
    }

    /// <summary>
    /// Skips ReturnToTitleLogic: only BGM and this component's coroutines stop, so server
    /// connections and player state are left as they are when InitTitle runs.
    /// </summary>
    public void SimpleReturnToTitle()
    {
        SoundMgr.Instance.StopBGM();

        StopAllCoroutines();
        InitTitle();
    }

    /// <summary>
    /// Compiles the listed gameplay types ahead of use and runs one combo-damage calculation and
    /// one effect update, so these first-use costs fall inside loading; ProfileUtil times the whole
    /// pass under "Pre-JIT".
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR"), System.Diagnostics.Conditional("UNITY_ANDROID")]
    private void PreJit()
    {
        ProfileUtil.PrepareTimer();

        PreJit(typeof(M2Object), declaredOnly: true);
        PreJit(typeof(M2CharacterBase), declaredOnly: true);
        PreJit(typeof(M2CombatCharacterBase), declaredOnly: true);
        PreJit(typeof(M2Player), declaredOnly: true);

        PreJit(typeof(SkillFx));
        PreJit(typeof(SkillFxCollider));
        PreJit(typeof(SkillFxMelee), declaredOnly: true);
        PreJit(typeof(SkillFxAmmo), declaredOnly: true);
        PreJit(typeof(SkillFxDesc));
        PreJit(typeof(SkillFxHelper));
        PreJit(typeof(SkillFxManager));

        PreJit(typeof(SkillEffectSystem));
        PreJit(typeof(GBattleZoneHelper));
        PreJit(typeof(ResultStageDamageInfo));
        PreJit(typeof(GDamageHelper));
        PreJit(typeof(SharedCombatCalculator));
        PreJit(typeof(AttackResult));
        PreJit(typeof(CombatDamageResultData));
        PreJit(typeof(UIDamageEffectMgr));
        PreJit(typeof(UIDamageEffect));

        PreJit(typeof(TaskHelper));
        PreJit(typeof(CharacterTaskSystem));
        PreJit(typeof(CharacterBehaviorSystem));
        PreJit(typeof(CharacterSkillSystem));
        PreJit(typeof(CharacterMoveSystem));
        PreJit(typeof(CharacterActionSystem));
        PreJit(typeof(CharacterAnimationSystem));
        PreJit(typeof(CharacterPartsSystem));

        PreJit(typeof(LevelController));
        PreJit(typeof(StageActionController));
        PreJit(typeof(WorldMgr));
        PreJit(typeof(ResourceMgr));

        // A temporary environment gets just the stat, key and skill effect system that
        // CalculateComboDamage touches; the computed damage is discarded and the object is
        // destroyed afterwards.
        M2Environment environment = (new GameObject()).AddComponent<M2Environment>();
        environment.Stat = new UnitStat(0);
        environment.SetObjectKey(new StageObjectKey());
        environment.SkillEffectSystem = new SkillEffectSystem(environment);

        PassiveSkillCollider collider = new PassiveSkillCollider(environment, null);
        int damage;
        GDamageHelper.CalculateComboDamage(environment, environment, collider, out damage);

        GameObject.Destroy(environment.gameObject);

        GameObject game_object = ResourceMgr.Instance.LoadData<GameObject>("ETC_FX@HIT_Strike_G2_red02");
        if (game_object != null)
        {
            GameObject go = GameObject.Instantiate(game_object);
            if (go != null)
            {
                Xft.XffectComponent xffect = go.GetComponent<Xft.XffectComponent>();
                if (xffect != null)
                {
                    // Marking the effect to update off screen lets Initialize and one second of
                    // Advance run although it is never visible.
                    xffect.UpdateWhenOffScreen = true;
                    xffect.Initialize();
                    xffect.Advance(1.0f);
                }
                // The instantiated effect object is destroyed once the warm-up has run.
                GameObject.Destroy(go);
            }
        }

        ProfileUtil.CheckTimer("Pre-JIT");
    }

    /// <summary>
    /// Abstract types are skipped entirely. With declaredOnly, only methods the type itself
    /// declares are compiled, not inherited ones.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR"), System.Diagnostics.Conditional("UNITY_ANDROID")]
    private void PreJit(Type type, bool declaredOnly = false)
    {
        if (type.IsAbstract)
        {
            return;
        }

        BindingFlags flags = BindingFlags.NonPublic
                           | BindingFlags.Public
                           | BindingFlags.Instance
                           | BindingFlags.Static;
        if (declaredOnly)
        {
            flags |= BindingFlags.DeclaredOnly;
        }

        MethodInfo[] methods = type.GetMethods(flags);
        foreach (MethodInfo method in methods)
        {
            // Abstract methods have no body and open generic methods have no single compiled form,
            // so both are skipped.
            if (method.IsAbstract)
            {
                continue;
            }
            if (method.IsGenericMethod)
            {
                continue;
            }
            // Requesting the function pointer makes the runtime compile the method; the pointer
            // itself is not used.
            method.MethodHandle.GetFunctionPointer();
        }
    }

    /// <summary>
    /// Runs on the thread started by InitTitle, and obj is unused. Because PreJit is Conditional,
    /// builds without UNITY_EDITOR or UNITY_ANDROID reduce this method to setting the flag; any
    /// exception is logged and the flag is still set in finally.
    /// </summary>
    public void PreJitShareDlls(object obj)
    {
        try
        {
            PreJit(typeof(Serializer));
            PreJit(typeof(CGPacketSerializer));
            PreJit(typeof(CLPacketSerializer));
            PreJit(typeof(CBPacketSerializer));
            PreJit(typeof(CFPacketSerializer));
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        finally
        {
            mInitDll = true;
        }
    }

    /// <summary>
    /// Zeroes both level timers at once, so the scaled and unscaled counts start from the same
    /// moment.
    /// </summary>
    public void ResetLevelTimer()
    {
        LevelTimer = 0f;
        LevelTimerUnscaled = 0f;
    }
}
