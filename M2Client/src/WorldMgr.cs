/*
 * Keeps a single persistent world manager that owns the roots for units, buildings and town
 * decorations, creates and releases world objects through ResourceMgr, and builds the loading
 * pipelines for town, outpost, world map, stage and PvP entry. Each Load method picks the
 * SpawnData and queues work items on a LoadingSceneData: empty scene, level, world map, lightmap,
 * waiting for the login mark, and finally Co_InitWorld. It then pushes the loading page, and those
 * items run there in order. Co_InitWorld activates the controllers that match mCurrentTownType and
 * spawns the player or starts the battle setup. Objects made by SpawnObject are tracked in one
 * HashSet per M2ObjectType so Reset and DespawnAllObjectsOfType can release them. Sky and lightmap
 * settings sit on a stack that UI pages push and pop, and mLastLoadedLevelName decides whether a
 * load reloads a scene or only resets the current one.
 */
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xft;
using M2;
using StagePcData = M2Client.StagePcData;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;
using SiteData = M2Client.SiteData;
using PcData = M2Client.PcData;
using TownPcData = M2Client.TownPcData;

/// <summary>
/// 게임에서 사용하는 모든 자원들을 PoolManager를 통해 Spawn/Despawn하기 위한 매니져 <br />
/// LevelController의 경우 스테이지 로직까지 포함되어 있는 Controller이고 <br />
/// WorldMgr는 스테이지와 관계없이 모든 자원에 대한 수명관리를 담당한다.
/// </summary>
public class WorldMgr : MonoBehaviour
{
	#region 맵에 따라 달라지는 선언들
	/// <summary>
	/// Cached singleton reference. The Instance getter fills it on demand, and it stays null for as
	/// long as no WorldMgr exists in the loaded scenes.
	/// </summary>
	private static WorldMgr mInstance = null;
	/// <summary>
	/// 매니저의 인스턴스 Property
	/// </summary>
	public static WorldMgr Instance
	{
		get
		{
			// The first access searches the scene with FindObjectOfType and later accesses use the
			// cached reference. If no WorldMgr is found, the field stays null and the next access
			// searches again.
			if (mInstance == null)
			{
				mInstance = GameObject.FindObjectOfType(typeof(WorldMgr)) as WorldMgr;
			}
			return mInstance;
		}
	}

	/// <summary>
	/// 월드에 배치되는 유닛들이 배치될 루트
	/// </summary>
	private Transform mUnitRoot = null;
	public Transform UnitRoot
	{
		get
		{
			// The root is created on first use as a child of this object. Because Awake marks this
			// object DontDestroyOnLoad, the root and everything parented under it survive scene
			// loads until they are despawned explicitly.
			if (mUnitRoot == null)
			{
				mUnitRoot = new GameObject("UnitRoot").transform;
				mUnitRoot.parent = transform;
			}
			return mUnitRoot;
		}
	}
	/// <summary>
	/// 월드에 배치되는 건물들이 배치될 루트
	/// </summary>
	private Transform mBuildingRoot = null;
	public Transform BuildingRoot
	{
		get
		{
			if (mBuildingRoot == null)
			{
				// Created on the same lazy pattern as UnitRoot. Town buildings, combat town
				// buildings and photo-studio buildings are parented here, so ShowWorld and
				// ShowTownMapWorld can toggle them together.
				mBuildingRoot = new GameObject("BuildingRoot").transform;
				mBuildingRoot.parent = transform;
			}
			return mBuildingRoot;
		}
	}
	/// <summary>
	/// 맵에 사용된 Deco들이 배치될 루트
	/// </summary>
	private Transform mTownDecoRoot = null;
	public Transform TownDecoRoot
	{
		get
		{
			if (mTownDecoRoot == null)
			{
				// Lazily created like the other roots. Its active state is driven by ShowWorld,
				// ShowTownMapWorld and the terrain shadow bake, which turns it on temporarily.
				mTownDecoRoot = new GameObject("TownDecoRoot").transform;
				mTownDecoRoot.parent = transform;
			}
			return mTownDecoRoot;
		}
	}

	/// <summary>
	/// 월드맵, 실시간 PvP에서 사용되는 카메라
	/// </summary>
	public OrbitGameObject WorldCamera;
	/// <summary>
	/// ShowWorldCamera keeps this object in the opposite active state from WorldCamera, so exactly
	/// one of the two is active whenever both are assigned.
	/// </summary>
	public GameObject ClearCamera;

	/// <summary>
	/// Both parameter components are read from this same GameObject in Awake, so they are null when
	/// the components are not attached.
	/// </summary>
	public BuildingCameraParams BuildingCameraParams { get; private set; }
	public SkyIsleFloatingParams SkyIsleFloatingParams { get; private set; }

    public DateTime LastNewFriendMarkTime = DateTime.MinValue;

    public bool bDisplayMaxDistance = true;

	/// <summary>
	/// 사용자 플레이어의 인스턴스
	/// </summary>
	public M2Player PlayerInstance;

	/// <summary>
	/// 현재 로드된 맵에 대한 스폰데이터
	/// </summary>
	public SpawnData SpawnData;

	/// <summary>
	/// 월드맵에 대한 스폰데이터.
	/// 마을/전초기지에 들어가 있어도 월드맵을 로딩해둔다
	/// </summary>
	public SpawnData WorldMapSpawnData;

	/// <summary>
	/// 월드맵 마을건물 부분
	/// </summary>
	[NonSerialized]
    public Transform WorldMapTownRoot;
    /// <summary>
    ///  스테이지의 타입. 항상 this.SpawnData.MapName와 함께 초기화 되어야 한다
    /// </summary>
    SpawnEventType mSpawnEventType = SpawnEventType.CommonKind;
	/// <summary>
	/// 스테이지나 튜토리얼이 실행될 때 월드의 스테이지를 넣어주어야 하는 경우
	/// 이를 담는 컬렉션
	/// </summary>
	List<SytaVia.SpawnPoint> mSpawnInstanceList = null;

	/// <summary>
	/// 마을에 관한 Controller의 인스턴스
	/// </summary>
	TownController mTownController;
	/// <summary>
	/// 월드맵에 관한 Controller의 인스턴스
	/// </summary>
	WorldMapController mWorldMapController;
	/// <summary>
	/// 전투에 관한 Controller의 인스턴스
	/// </summary>
	LevelController mLevelController;
	/// <summary>
	/// The four controllers are created once by InitWorldController and kept for the life of this
	/// manager. mCurrentController points to one of them or is null.
	/// </summary>
	OutpostController mOutpostController;
	/// <summary>
	/// 현재 컨트롤러 인스턴스
	/// </summary>
	IWorldController mCurrentController;

    /// <summary>
    /// 마지막으로 머무른 마을 타입.<br />
    /// None으로 로드하여도 Town으로 설정됨. <br />
    /// 전투용 맵으로 이동할 때 마지막 마을 맵으로 이동하게 된다.
    /// </summary>
    TownType mCurrentTownType = TownType.Town;

	/// <summary>
	/// 전투 지역을 로드했는가
	/// </summary>
	public bool IsTownBattle;

    public bool IsRealtimePvp;

    /// <summary>
    /// Set to true only by LoadBattleSpawnData after battle spawn data loads, and set to false by
    /// the town and outpost paths. Co_InitWorld and the spawn methods branch on it to choose
    /// between battle setup and town setup.
    /// </summary>
    public bool IsBattleZone { get; private set; }

    public TownType CurrentTownType
    {
        get
        {
            return mCurrentTownType;
        }
    }

    /// <summary>
    /// True only when a different map is about to load and some map was loaded before. On the first
    /// load after startup, or after ResetForReturnToMain clears the last name, it is false even
    /// though the names differ.
    /// </summary>
    public bool IsLoadLevelChanged { get; private set; }

    /// <summary>
    /// 마지막으로 로드한 레벨 이름
    /// </summary>
    private string mLastLoadedLevelName = string.Empty;

    /// <summary>
    /// Cache filled by GetLightsInScene. Reset and ResetLightsInScene clear it so the next call
    /// searches the new scene again.
    /// </summary>
    private Light[] mLightsInScene = null;

	/// <summary>
	/// The most recent UI light reported as active through NotifyUILight. EnableUILight only
	/// toggles this object.
	/// </summary>
	private GameObject mUILight = null;

	/// <summary>
	/// Holds the first non-null shadow camera seen in the last bake or hide pass, so
	/// ReleaseTerrainShadow can free its render texture.
	/// </summary>
	private TerrainShadowCamera mLastTerrainShadowCamera;

    private Camera mCurrent3DFxCamera;

    /// <summary>
    /// 이펙트에 사용하는 카메라를 설정한다.
    /// 전용 카메라가 있다면 전용 카메라 설정하고 아니면 메인 카메라 설정
    /// </summary>
    public Camera Current3DFxCamera
    {
        get
        {
            // When no dedicated camera has been set through Set3DFxCamera, the orbit camera is
            // used and cached. ResetForReturnToMain clears the cache so the lookup runs again.
            if (mCurrent3DFxCamera == null)
            {
                mCurrent3DFxCamera = OrbitGameObject.Instance.Cam;
            }

            return mCurrent3DFxCamera;
        }
    }

    #endregion


    #region 런타임에 데이터가 로드되고 필요없으면 지워지는 변수들
    /// <summary>
    /// Size of mObjectList. Each M2ObjectType value is cast to int and used as the array index, so
    /// any type passed to SpawnObject, PrepareObjectList or ForEachObject must have a value below
    /// 64.
    /// </summary>
    private const int OBJECT_TYPE_COUNT = 64;
    /// <summary>
    /// One set per object type, created lazily by PrepareObjectList. SpawnObject adds every object
    /// it creates here, and DespawnObject and DespawnAllObjectsOfType remove them. Objects spawned
    /// directly through ResourceMgr, such as cutscene, UI and story characters, never enter these
    /// sets.
    /// </summary>
    HashSet<M2Object>[] mObjectList = new HashSet<M2Object>[OBJECT_TYPE_COUNT];
    #endregion


    #region 선언끝, 게임로직(Mono Lifecycle)

    void Awake()
    {
		// Both parameter sets come from components on this GameObject. They are read once here and
		// exposed through read-only properties.
		BuildingCameraParams = GetComponent<BuildingCameraParams>();
		SkyIsleFloatingParams = GetComponent<SkyIsleFloatingParams>();

		// Keeping this object across scene loads is what lets the roots, tracked objects,
		// controllers and lightmap stack persist while maps are swapped underneath.
		DontDestroyOnLoad(gameObject);

        //보이지 않는 크리쳐, 몬스터 등을 화면에서 숨겨두기 위해 비활성화한 상태에서 시작한다.
		ShowWorld(false);

        // Setting Camera.eventMask to 0 stops these cameras from sending mouse events to any
        // layer. The world camera is initialized here only when it and its Cam are assigned.
        if (WorldCamera != null && WorldCamera.Cam != null)
        {
            WorldCamera.Init();
            Camera cam = WorldCamera.Cam;
            if (cam != null)
                cam.eventMask = 0;
        }
        if (ClearCamera != null)
        {
            Camera cam = ClearCamera.GetComponent<Camera>();
            if (cam != null)
                cam.eventMask = 0;
        }
    }

    void OnEnable()
    {
        // The handler is added in OnEnable and removed in OnDisable so disabling and re-enabling
        // this object never registers OnSceneLoaded twice.
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    void Start()
    {
		// Shaders are warmed once when the object starts, before any world is loaded.
		GraphicUtil.WarmupAllShaders();
    }

    /// <summary>
    /// 게임매니져가 처음 재생할때 초기화 작업을 한번 해준다.
    /// </summary>
    public void InitWorldController()
    {
        // Each controller is created only when its field is still null. All four are then released
        // and no controller is current. LoadEmptyScene and Co_InitWorld both call this, so every
        // world initialization starts from released controllers.
        if (mTownController == null)
            mTownController = IWorldController.CreateController<TownController>(this);
        if (mWorldMapController == null)
            mWorldMapController = IWorldController.CreateController<WorldMapController>(this);
        if (mLevelController == null)
            mLevelController = IWorldController.CreateController<LevelController>(this);
		if (mOutpostController == null)
			mOutpostController = IWorldController.CreateController<OutpostController>(this);

        mTownController.Release();
        mWorldMapController.Release();
        mLevelController.Release();
        mOutpostController.Release();

        mCurrentController = null;
    }

    public void CleanUpWorldController()
    {
		// Each existing controller is released and then cleaned up. The fields are kept, so a
		// later InitWorldController reuses the same instances instead of creating new ones.
		if (mTownController != null)
		{
			mTownController.Release();
			mTownController.CleanUp();
		}
		if (mWorldMapController != null)
		{
			mWorldMapController.Release();
			mWorldMapController.CleanUp();
		}
		if (mLevelController != null)
		{
			mLevelController.Release();
			mLevelController.CleanUp();
		}
		if (mOutpostController != null)
		{
			mOutpostController.Release();
			mOutpostController.CleanUp();
		}

		mCurrentController = null;
    }
    /// <summary>
    /// 현재 월드맵의 진행 컨트롤러 Type을 얻어온다
    /// </summary>
    /// <returns></returns>
    public WorldControllerType GetCurrentControllerType()
    {
        // NONE is returned when no controller is selected, which is the state right after
        // InitWorldController or CleanUpWorldController.
        if (mCurrentController != null)
        {
            return mCurrentController.Type;
        }
        return WorldControllerType.NONE;
    }
    /// <summary>
    /// 현재의 월드맵에서 진행할 컨트롤러 Type을 Setting함
    /// </summary>
    /// <param name="type"></param>
    public void SetCurrentControllerType(WorldControllerType type)
    {
        // A type not listed in the switch leaves mCurrentController unchanged.
        switch (type)
        {
            case WorldControllerType.NONE:
                mCurrentController = null;
                break;
            case WorldControllerType.TOWN:
                mCurrentController = mTownController;
                break;
            case WorldControllerType.WORLDMAP:
                mCurrentController = mWorldMapController;
                break;
            case WorldControllerType.STAGE:
                mCurrentController = mLevelController;
                break;
            case WorldControllerType.OUTPOST:
                mCurrentController = mOutpostController;
                break;
        }
    }
    /// <summary>
    /// 현재 로딩된 Town Controller의 인스턴스를 얻어온다.
    /// </summary>
    /// <returns></returns>
    public TownController GetTownController()
    {
        return mTownController;
    }
    /// <summary>
    /// 현재 로딩된 WorldMap Controller의 인스턴스를 얻어온다.
    /// </summary>
    /// <returns></returns>
    public WorldMapController GetWorldMapController()
    {
        return mWorldMapController;
    }
    /// <summary>
    /// 현재 로딩된 LevelController 인스턴스를 얻어온다. 
    /// </summary>
    /// <returns></returns>
    public LevelController GetLevelController()
    {
        return mLevelController;
    }
    public OutpostController GetOutpostController()
    {
		return mOutpostController;
    }
    /// <summary>
    /// Controller 중에 액티브 되어있는 Camera를 가져옴
    /// </summary>
    /// <returns></returns>
    public Camera GetCamera()
    {
        // Always returns the world camera's Cam whichever controller is current, so WorldCamera
        // must be assigned before this is called.
        return WorldCamera.Cam;
    }

	public InteractionObject FindTownRoot(List<InteractionObject> list)
	{
		// A null or empty list is replaced by a search of every InteractionObject in the loaded
		// scenes. The first entry of type Town or OutpostRoot is returned, or null if there is
		// none. The caller's list is not modified.
		if (list == null || list.Count == 0)
		{
			list = new List<InteractionObject>(FindObjectsOfType<InteractionObject>());
		}

		for (int i = 0; i < list.Count; ++i)
		{
			if (list[i].Type == InteractionObject.InteractionType.Town || list[i].Type == InteractionObject.InteractionType.OutpostRoot)
			{
				return list[i];
			}
		}

		return null;
	}

    public bool IsShowWorld { get; private set; }

    public void ShowWorld(bool show)
    {
        // The flag is recorded first, then the unit and building roots follow show. The camera is
        // switched only outside the default loading page, and TownDecoRoot is shown only while the
        // TOWN controller is current.
        IsShowWorld = show;

        // 맵의 정적 Object 보여주기
        if (UnitRoot != null)
        {
            UnitRoot.gameObject.SetActive(show);
        }
        if (BuildingRoot != null)
        {
            BuildingRoot.gameObject.SetActive(show);
        }

        // While the default loading page is current, the world and clear cameras are left as they
        // are and only the roots change.
        bool isLoadingScene = M2.UI.GetCurrentPageKind() == UIPageKind.Page_Loading_Default;
        if (!isLoadingScene)
        {
            ShowWorldCamera(show);
        }

		if (TownDecoRoot != null)
		{
            TownDecoRoot.gameObject.SetActive(
            mCurrentController != null && mCurrentController.Type == WorldControllerType.TOWN && show);
		}

		// During a town battle the decoration root is forced on, overriding the line above even
		// when show is false.
		if (IsTownBattle)
		{
			TownDecoRoot.gameObject.SetActive(true);
		}
    }

    /// <summary>
    /// 타운 맵을 보여준다.
    /// </summary>
	public void ShowTownMapWorld(bool show)
	{
		// Unlike ShowWorld, units are hidden regardless of show, and the camera and decorations
		// follow show without checking the loading page or the current controller type.
		IsShowWorld = show;

		// 맵의 정적 Object 보여주기
		UnitRoot.gameObject.SetActive(false);

		BuildingRoot.gameObject.SetActive(show);

		ShowWorldCamera(show);

		TownDecoRoot.gameObject.SetActive(show);
	}

    public void ShowWorldCamera(bool enable)
    {
        // Either camera may be unassigned. When both are set, one is active and the other
        // inactive.
        if (WorldCamera != null)
        {
            WorldCamera.gameObject.SetActive(enable);
        }
        if (ClearCamera != null)
        {
            ClearCamera.gameObject.SetActive(!enable);
        }
    }

    public bool IsShowClearCamera()
    {
        // Reports the clear camera's own active flag, not whether it is visible in the hierarchy.
        return ClearCamera != null && ClearCamera.gameObject.activeSelf;
    }

    public bool IsShowUnit
    {
        get
        {
            // Reads the root's own activeSelf, so it reflects the last ShowWorld, ShowTownMapWorld
            // or ShowUnit call.
            return UnitRoot.gameObject.activeSelf;
        }
    }
    /// <summary>
    /// 몬스터와 크리쳐를 보여줄지 안보여줄지를 결정
    /// </summary>
    /// <param name="show"></param>
    public void ShowUnit(bool show)
    {
        // Before units are hidden the local player's skill effects are stopped. Showing units
        // again does not restart them.
        if (!show)
        {
            if (M2.Player.Instance != null)
                M2.Player.Instance.StopAllSkillFxs(true);
        }
        UnitRoot.gameObject.SetActive(show);
    }

    /// <summary>
    /// 마을 데이터 타입으로 마을로 이동
    /// </summary>
    /// <param name="type"></param>
    /// <param name="pageData"></param>
    /// <param name="loadingData"></param>
    public void LoadTownByTownType(TownType type, PageTown.PageTownData pageData, PageLoadingScene.LoadingSceneData loadingData = null)
    {
        // Town goes through LoadTown and Outpost through TryLoginAndLoadOutpost. Any other value,
        // such as None, only logs an error and loads nothing.
        if (type == TownType.Town)
        {
            LoadTown(pageData, loadingData);
        }
        else if (type == TownType.Outpost)
        {
            TryLoginAndLoadOutpost(pageData);
        }
        else
        {
            Debug.LogErrorFormat("로드할 수 없는 타운타입입니다. TownType : {0}", type.ToString());
        }
    }
    /// <summary>
    /// 마을에 들어간다. <see cref="PageLoadingScene" /> 을 push한다. 비동기 로딩이 시작된다.
    /// </summary>
    /// <param name="pageData"></param>
    /// <param name="loadingData"></param>
    public void LoadTown(PageTown.PageTownData pageData, PageLoadingScene.LoadingSceneData loadingData = null)
    {
        // The town PC data list is requested before any loading work is queued.
        TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_TOWN_PCDATA_LIST, new CGTownPcDataListReqPacket());

        // The state is set here before the spawn data loads. LoadTownSpawnData sets the same
        // values again when both spawn data sets are found.
        mCurrentTownType = TownType.Town;
        IsBattleZone = false;
		IsTownBattle = false;

        GBattleZoneHelper.ResetStageType();
        mSpawnInstanceList = null;

        // 마을에 들어가면 pc별로 로드되는 마을데이터에 의해 스폰 데이터가 달라질 수 있다.
        Town_Set_Data townSetTable = pageData.PlayerData.GetTownSetTableData();

        // The town's spawn data name comes from the town set table of the player whose town is
        // shown, so two players can load different town maps. The world map spawn data is always
        // loaded alongside.
        loadingData = LoadTownSpawnData(townSetTable.SPAWN, M2SharedConfig.Instance.WORLDMAP_SPAWNDATA, loadingData);

        // 마을로 이동
        LoadWorldAndChangePage(new PushPageData(UIPageKind.Page_Town_Main, pageData), loadingData);
		// The last town is saved only when the shown town belongs to the local player, by PcDbId.
		// Loading another player's town does not overwrite it.
		if (pageData.PlayerData.PcDbId == Player.Instance.PcDbId)
		{
			Player.Instance.SaveLastTown(TownType.Town);
		}
    }

	public void TryLoginAndLoadOutpost(PageTown.PageTownData pageData)
	{
		// Loading is queued first and the login request is sent immediately afterwards, while the
		// queued work has not yet run.
		LoadOutpost(pageData, null);
		OutpostController.Instance.SendOutpostLoginReqPacket();
    }

    /// <summary>
    /// Follows the same queueing as LoadOutpostSpawnData, but chooses the outpost map from the
    /// local player's faction here and records the outpost as the last town.
    /// </summary>
    public void LoadOutpost(PageTown.PageTownData pageData, PageLoadingScene.LoadingSceneData loadingData)
    {
        mCurrentTownType = TownType.Outpost;
        IsBattleZone = false;
        IsTownBattle = false;

        GBattleZoneHelper.ResetStageType();
        mSpawnInstanceList = null;

        if (loadingData == null)
        {
            loadingData = new PageLoadingScene.LoadingSceneData();
        }

        // Cleared when the UI-scene branch has already queued an empty scene, so the level-change
        // branch below does not queue a second one.
        bool needEmptyScene = true;

        if(!TableDataMgr.Instance.IsInitInfoServerData)
            loadingData.AddWork(new WorkerLoadAsync("Load AllInfoData", TableDataMgr.Instance.Co_RequestAllInfoData()));


        // On the first world entry, before the UI scenes are prepared, the creation and title
        // pages release their resources. The unused cache is purged three times, an empty scene is
        // put at the front of the queue, and UI scene preparation is queued.
        if (!SceneLoadManager.Instance.IsPreparedAllUIScene())
        {
            {
                PageCreatePc page = M2.UI.GetCurrentPage<PageCreatePc>();
                if (page != null)
                {
                    page.ReleaseResources();
                }
            }
            
            {
                UITitle page = M2.UI.GetCurrentPage<UITitle>();
                if (page != null)
                {
                    page.ReleaseResources();
                }
            }

            // RemoveUnusedCacheData(true) runs three times in a row.
            for (int i = 0; i < 3; i++)
            {
                ResourceMgr.Instance.RemoveUnusedCacheData(true);

            }

            needEmptyScene = false;
            loadingData = LoadEmptyScene(loadingData);

            var workPrepareAllUIScene = new WorkerLoadAsync("Loading UIScene", SceneLoadManager.Instance.Co_PrepareAllUIScene());
            loadingData.AddWork(workPrepareAllUIScene);
        }

        // The lobby-only scene is prepared only when it is missing, independently of the UI-scene
        // branch.
        if (!SceneLoadManager.Instance.IsPreparedLobbyOnlyScene())
        {
            var workPrepareLobbyOnlyScene = new WorkerLoadAsync("Loading LobbyOnly", SceneLoadManager.Instance.Co_PrepareLobbyOnlyScene());
            loadingData.AddWork(workPrepareLobbyOnlyScene);
        }

        // The extra memory-clearing pass is queued only when MAX_CACHE_REF_COUNT is below 2.
        if (GM2Enum.MAX_CACHE_REF_COUNT < 2)
        {
            var workClear = new WorkerLoadAsync("Clear Memory", ResourceMgr.Instance.Co_AfterLoadingWork());
            loadingData.AddWork(workClear);
        }

        // pc faction 에 따라 다른 스폰 데이터 로드
        if (Player.Instance.Faction == Faction.CELESTIAL)
            this.SpawnData = ResourceMgr.LoadSpawnData(M2SharedConfig.Instance.OUTPOST_CELESTIAL, false);
        else
            this.SpawnData = ResourceMgr.LoadSpawnData(M2SharedConfig.Instance.OUTPOST_DEMONIC, false);
        // 월드맵 스폰 데이터는 강제로 로드한다.
        WorldMapSpawnData = ResourceMgr.LoadSpawnData(M2SharedConfig.Instance.WORLDMAP_SPAWNDATA, false);

        // Level and world map work is queued only when both spawn data sets loaded. Otherwise the
        // page is still pushed, but no map loading work is added.
        if (this.SpawnData != null && WorldMapSpawnData != null)
        {
            // When the outpost map is already the last loaded level, the scene is reset in place
            // instead of reloaded. The queued steps run in order: reset objects, unload unused
            // assets, clear the lightmap, then apply the map's DEFAULT lightmap.
            bool bSameLevel = this.SpawnData.MapName.Equals(mLastLoadedLevelName);
            // Example: with mLastLoadedLevelName empty, bSameLevel is false, but
            // IsLoadLevelChanged is also false because nothing was loaded before.
            IsLoadLevelChanged = !bSameLevel && StringExt.IsNullOrEmtpyOrZero(mLastLoadedLevelName) == false;

            if ((bSameLevel))
            {
                loadingData.AddWork(new WorkerLoadBase("Reset", delegate ()
                {
                    Reset();
                }, 1.0f, 0.002f));

                loadingData.AddWork(new WorkerLoadBase("UnloadAssetBundle", delegate ()
                {
                    Resources.UnloadUnusedAssets();
                }, 1.0f, 0.002f));

                loadingData.AddWork(new WorkerLoadBase("Reset Lightmap", delegate ()
                {
                    ResetLightmap();
                }, 1.0f, 0.002f));

                loadingData.AddWork(new WorkerLoadBase("Load Lightmap", delegate ()
                {
                    SetSkyLightmapData(this.SpawnData.MapName, "DEFAULT");
                }, 1.0f, 0.002f));
            }
            else
            {
                // The empty scene is queued here only if the UI-scene branch did not already queue
                // one.
                if(needEmptyScene)
                    loadingData = LoadEmptyScene(loadingData);
                loadingData.AddWork(new WorkerLoadAsync("Load Level", Co_LoadLevel(this.SpawnData.MapName, "DEFAULT"), 1.0f, 0.002f));
            }

            // The world map is always queued, but Co_LoadWorldMap skips it when its scene is
            // already loaded.
            loadingData.AddWork(new WorkerLoadAsync("Load WorldMap", Co_LoadWorldMap(WorldMapSpawnData.MapName), 1.0f, 0.002f));
        }
        
        // 마을이나 거점맵으로 이동
        LoadWorldAndChangePage(new PushPageData(UIPageKind.Page_Town_Main, pageData), loadingData);

        // The player enter point uses slot index -1. Its position and direction go to the outpost
        // controller now, before the loading page runs any queued work.
        var spawnPoint = SpawnDataUtil.GetSlotIndexSpawnPointOfKind(this.SpawnData, SpawnPointKind.PlayerEnterPoint, -1);
        OutpostController.Instance.SetPlayerEnterPositionOffLine(SpawnDataUtil.GetPosition(spawnPoint), SpawnDataUtil.GetDirection(spawnPoint));


        // Unlike LoadTown, the outpost is saved as the last town unconditionally.
        Player.Instance.SaveLastTown(TownType.Outpost);
    }

    public void LoadTownBattlePreview(int townId, TownBattleType type)
	{
		// A world map that is current is deactivated before the preview map replaces the world.
		WorldControllerType controllerType = GetCurrentControllerType();

		if (controllerType == WorldControllerType.WORLDMAP)
		{
			WorldMapController.Instance.SetWorldMapActive(false);
		}

		// The town battle flag must be set before LoadBattleSpawnData and Co_InitWorld run,
		// because both, and ShowWorld's decoration handling, branch on it.
		IsTownBattle = true;
		GBattleZoneHelper.ResetStageType();

		mSpawnEventType = SpawnEventType.CommonKind;
		mSpawnInstanceList = null;

		// The table row is used without a null check, so townId must exist in Town_Set.
		Town_Set_Data data = M2TableDB.Town_Set.GetDataByID(townId);
        GBattleZoneHelper.TownBattleId = townId;

        PageLoadingScene.LoadingSceneData loadingData = new PageLoadingScene.LoadingSceneData();
		//첫 스폰 데이터인 유저의 마을을 로드한다.
		loadingData = LoadBattleSpawnData(data.SPAWN, "DEFAULT", loadingData);
		LoadWorldAndChangePage(new PushPageData(UIPageKind.Page_TownBattle_Preview, new PageTownBattlePreview.PageData(type, Player.Instance.CurrentRevengeType)), loadingData);
	}
	public void LoadTownBattle(List<SytaVia.SpawnPoint> spawnInstances)
	{
		// No level or spawn data is loaded here. Only the LevelController town battle
		// initialization is queued, and then the battle page is shown after the loading page.
		var loadingData = new PageLoadingScene.LoadingSceneData();
		loadingData.TopPageData = new PushPageData(UIPageKind.Page_BattleZone_Battle, null);
		loadingData.AddWork(new WorkerLoadAsync("Init TownBattle", LevelController.Instance.Co_InitTownBattleData(spawnInstances), 1.0f, 0.01f));

		M2.UI.ClearAndPushPage(UIPageKind.Page_Loading_Default, loadingData);
	}

	/// <summary>
	/// 실시간 PvP 전투 컨텐츠 진입
	/// </summary>
	/// <param name="stageId"></param>
	public void LoadPvpBattle(int stageId)
	{
		// PvP entry leaves any town battle state and starts with an empty, non-null spawn instance
		// list.
		IsTownBattle = false;

		mSpawnEventType = SpawnEventType.CommonKind;
		mSpawnInstanceList = new List<SytaVia.SpawnPoint>();

		// The stage row is used without a null check, so stageId must exist in the Stage table.
		Stage_Data stageData = M2TableDB.Stage.GetDataByID(stageId);

		PageLoadingScene.LoadingSceneData loadingData = LoadPvpBattleData(stageData.SPAWN);
		LoadWorldAndChangePage(new PushPageData(UIPageKind.Page_BattleZone_Battle, null), loadingData);
	}
	/// <summary>
	/// 비동기 PvP 데이터를 이용해 컨텐츠 진입
	/// </summary>
	public void LoadAsyncPvpBattle()
	{
		// Same as LoadPvpBattle, but the stage comes from the local player's current party stage.
		IsTownBattle = false;

		mSpawnEventType = SpawnEventType.CommonKind;
		mSpawnInstanceList = new List<SytaVia.SpawnPoint>();

		Stage_Data stageData = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);

		PageLoadingScene.LoadingSceneData loadingData = LoadPvpBattleData(stageData.SPAWN);
		LoadWorldAndChangePage(new PushPageData(UIPageKind.Page_BattleZone_Battle, null), loadingData);
	}

	public void LoadTownAndMoveWorldMap(TownType type, PageWorldMap.PageWorldMapData pageData, PageLoadingScene.LoadingSceneData loadingData)
	{
		// The save happens before LoadWorldMap, which branches on Player.Instance.LastTownType to
		// choose town or outpost spawn data.
		Player.Instance.SaveLastTown(type);

		LoadWorldMap(pageData, loadingData);
	}

	/// <summary>
	/// 임무게시판에서 지역창으로 이동하기 위해 마을을 로드한다.
	/// </summary>
	/// <param name="pageData"></param>
	/// <param name="loadingData"></param>
	public void LoadTownAndMoveWorldMap(WorldMapTargetType type, PageWorldMap.PageWorldMapData pageData, PageLoadingScene.LoadingSceneData loadingData)
	{
		// Town, dispatch and land targets count as the town, and Outpost counts as the outpost.
		// Any other target type saves nothing, so the previous last town stays in effect.
		switch (type)
		{
			case WorldMapTargetType.Town:
			case WorldMapTargetType.Dispatch:
			case WorldMapTargetType.LandRoot:
			case WorldMapTargetType.Land:
				Player.Instance.SaveLastTown(TownType.Town); 
				break;
			case WorldMapTargetType.Outpost:
				Player.Instance.SaveLastTown(TownType.Outpost); 
				break;
		}

		LoadWorldMap(pageData, loadingData);
	}

    /// <summary>
    /// 월드맵 진입
    /// </summary>
    /// <param name="pageData"></param>
    /// <param name="loadingData"></param>
    public void LoadWorldMap(PageWorldMap.PageWorldMapData pageData, PageLoadingScene.LoadingSceneData loadingData = null)
	{
		// World map entry leaves any town battle state and resets the stage type before choosing
		// which home map to load underneath.
		IsTownBattle = false;
		GBattleZoneHelper.ResetStageType();

        TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_TOWN_PCDATA_LIST, new CGTownPcDataListReqPacket());

        mSpawnInstanceList = null;


        // The home map under the world map follows the last town. If LastTownType is neither Town
        // nor Outpost, no spawn data or level work is queued and only the final wait and init
        // steps run.
        if (Player.Instance.LastTownType == TownType.Town)
        {
            Town_Set_Data townSetTable = pageData.PlayerData.GetTownSetTableData();
            loadingData = LoadTownSpawnData(townSetTable.SPAWN, M2SharedConfig.Instance.WORLDMAP_SPAWNDATA, loadingData);
        }
        else if (Player.Instance.LastTownType == TownType.Outpost)
        {
            // Any faction other than CELESTIAL falls back to the demonic outpost map.
            var mapName = Player.Instance.Faction != Faction.CELESTIAL ? M2SharedConfig.Instance.OUTPOST_DEMONIC : M2SharedConfig.Instance.OUTPOST_CELESTIAL;
            loadingData = LoadOutpostSpawnData(mapName, M2SharedConfig.Instance.WORLDMAP_SPAWNDATA, loadingData);

            // The outpost login request is sent immediately, while the map load is still only
            // queued.
            OutpostController.Instance.SendOutpostLoginReqPacket();
        }
            
        // 월드맵 이동
        LoadWorldAndChangePage(new PushPageData(UIPageKind.Page_WorldMap_Main, pageData), loadingData);
    }

    /// <summary>
    /// 지역(스테이지로) 이동
    /// </summary>
	public void LoadStage(Stage_Data data, List<SytaVia.SpawnPoint> spawnInstances, SpawnEventType spawnEventType)
	{
        // The event type and instance list are stored for Co_InitWorld, which passes them to
        // LevelController.Co_Init. A null list is replaced by an empty one.
        IsTownBattle = false;
        mSpawnEventType = spawnEventType;
		mSpawnInstanceList = spawnInstances;
		if (mSpawnInstanceList == null)
		{
			mSpawnInstanceList = new List<SytaVia.SpawnPoint>();
		}

        // The spot is recorded as last played only when the stage's spot is open.
        if (GStageHelper.TryGetOpenSpotData(data.SPOT, out Spot_Data spotData))
        {
            Player.Instance.SaveLastPlayedSpotId((int)spotData.ID);
        }

        // The stage's AMBIENT_TYPE is used as the lightmap mood name.
        PageLoadingScene.LoadingSceneData loadingData = LoadBattleSpawnData(data.SPAWN, data.AMBIENT_TYPE, null);

		LoadWorldAndChangePage(new PushPageData(UIPageKind.Page_BattleZone_Battle, null), loadingData);
	}
	/// <summary>
	/// This overload marks the tutorial as ready, uses the common event kind and no instance list,
	/// and applies the DEFAULT lightmap mood.
	/// </summary>
	public void LoadStage(string spawnDataName, PageLoadingScene.LoadingSceneData loadingData)
	{
		IsTownBattle = false;
		GBattleZoneHelper.ReadyToTutorial();
		mSpawnEventType = SpawnEventType.CommonKind;
		mSpawnInstanceList = null;

        loadingData = LoadBattleSpawnData(spawnDataName, "DEFAULT", loadingData);

        LoadWorldAndChangePage(new PushPageData(UIPageKind.Page_BattleZone_Battle, null), loadingData);
	}

    /// <summary>
    /// UI까지 변경(<see cref="PageLoading" /> 페이지)
    /// </summary>
    /// <param name="pageData"></param>
    private void LoadWorldAndChangePage(PushPageData pageData, PageLoadingScene.LoadingSceneData loadingData)
    {
        // A null loadingData is replaced so callers may pass none.
        if (loadingData == null)
        {
            loadingData = new PageLoadingScene.LoadingSceneData();
        }

        // 맵이 로드된 후 서버의 로그인 Mark가 설정된 후 BattleZone의 경우 닉네임이나 PCTAG가 싱크가 맞지 않을 수 있다. 
        // 이 경우에 대한 예외 처리 작업이다.
        loadingData.AddWork(new WorkerLoadAsync("Wait For LoginMark", Co_WaitForMark(), 1.0f, 0.002f));

        // 초기화 및 스폰 작업
        loadingData.AddWork(new WorkerLoadAsync("Initialize World", Co_InitWorld(), 1.0f, 0.01f));

        // 첫번째 페이지는 PageLoading 을 만들고 그 후 SpawnData에서 로드된 페이지를 Push 한다.
        loadingData.TopPageData = pageData;
        // The page stack is cleared and the loading page pushed. The loading page shows
        // TopPageData once its work list completes.
        M2.UI.ClearAndPushPage(UIPageKind.Page_Loading_Default, loadingData);

		// The character creation scene is destroyed on every world load, whichever page is being
		// loaded.
		SceneLoadManager.Instance.TryDestroyScene("CreatePc");

		// Any load that is not for the outpost logs the player out of the outpost.
		if (mCurrentTownType != TownType.Outpost)
		{
			OutpostController.Instance.LogoutOutpost();
		}

        // The roots are shown right away. Whether the world camera also changes depends on whether
        // the loading page is already the current page when ShowWorld checks it.
        ShowWorld(true);
    }

    public void ResetForReturnToMain()
    {
		// Clearing the last level name forces the next load of any map to go through a full level
		// load instead of an in-place reset.
		mLastLoadedLevelName = string.Empty;
		mSpawnInstanceList = null;
        mCurrent3DFxCamera = null;

        // Reset shows the world as part of its work, so the world is hidden again right after it.
        Reset();

		ShowWorld(false);

		if (mTownController != null)
		{
			// Town decoration points and world map state are reset only on controllers that were
			// created.
			mTownController.ResetTownDecoPoint();
		}

		if (mWorldMapController != null)
        {
            mWorldMapController.Reset();
        }
    }

	public void Reset()
    {
        // The world is shown and the orbit camera re-enabled first, then the town, world map and
        // outpost controller objects are deactivated.
        ShowWorld(true);
        OrbitGameObject.Instance.enabled = true;

        if (TownController.Instance != null)
            TownController.Instance.gameObject.SetActive(false);
        if (WorldMapController.Instance != null)
            WorldMapController.Instance.gameObject.SetActive(false);
		if (OutpostController.Instance != null)
			OutpostController.Instance.gameObject.SetActive(false);

        // Every tracked type is despawned, from M2ObjectType.Player up to index 63. A type whose
        // value is below Player is skipped by this loop.
        for (M2ObjectType i = M2ObjectType.Player; (int)i < OBJECT_TYPE_COUNT; i++)
        {
            DespawnAllObjectsOfType(i);
        }

		// LevelController is reset only when its instance exists.
		if (LevelController.Instance != null)
		{
			LevelController.Instance.Reset();
		}

        // Pooled effects, projector pools and the map, mesh and GPU caches are cleared, the same
        // group of caches that Co_LoadEmptyScene clears.
        ResourceMgr.Instance.DespawnAllObjectsOfType<XffectComponent>();
        DynamicShadowProjector.RenderTexturePool.Clear();
        DynamicShadowProjector.CommandBufferPool.Clear();

        CombinedPartsMgr.Instance.ClearAll();
        MapColorMgr.Instance.Reset();
        MapMeshInfo.ClearAllCaches();
        EffectLayer.ClearAllMaterialsForGpuUpdate();
        GpuUpdateMgr.Instance.ClearAllUnusedCaches();
        MeshCache.ClearAllCaches();

        SoundMgr.Instance.Reset();

        GhostMgr.Instance.Clear();

        // Scene-bound references are dropped so lights, the UI light and the shadow camera are
        // looked up or reported again in the next scene.
        mLightsInScene = null;
		mUILight = null;
		mLastTerrainShadowCamera = null;
		M2CombatCharacterBase.ClearFxQueue();

		// 씬이 바뀔 때마다 명시적으로 스킬 FX 풀을 비워준다.
		SkillFxManager.Instance.ClearPool();
	}
    #endregion

    /// <summary>
    /// 맵을 로드한다.
    /// </summary>
    /// <param name="name"></param>
    IEnumerator Co_LoadLevel(string name, string lightmapMoodName)
    {
        // Every level load begins with a full Reset, so all tracked objects are despawned even
        // when only the world map scene is added.
        Reset();

		LevelController.Instance.ResetLastPlayMapName();

		// The shadow-keeping flag is saved so it can be restored after the world map load.
		bool oldKeepShadowSettings = MapMeshInfo.KeepShadowSettings;

		// Names containing "LEVEL_WORLDMAP" are loaded without comparing with mLastLoadedLevelName
		// and without recording it, so the last level name keeps pointing at the town, outpost or
		// stage map. The current lightmap is not cleared in this branch.
		if (name.Contains("LEVEL_WORLDMAP"))
		{
			MapMeshInfo.KeepShadowSettings = true;

			// The patch path calls P_LoadLevel without waiting on it, while the other path yields
			// until F_LoadLevel finishes.
			if (PatchConfig.IsPatchVersion == true)
			{
				ResourceMgr.Instance.P_LoadLevel(name, true);
			}
			else
			{
				yield return ResourceMgr.Instance.F_LoadLevel(name, true);
			}
		}
		else
		{
			// For non-world-map levels the lightmap is cleared before the compare, even when the
			// same level is requested again.
			ResetLightmap();

			string orgName = name;
			// A level equal to the last loaded one is not reloaded. Only the shared tail below
			// runs: the lightmap is reapplied and the bundle unloaded.
			if (name != mLastLoadedLevelName)
			{
				if (PatchConfig.IsPatchVersion == true)
				{
					ResourceMgr.Instance.P_LoadLevel(name, true);
				}
				else
				{
					yield return ResourceMgr.Instance.F_LoadLevel(name, true);
					// A failed load is retried once with the original name.
					if (ResourceMgr.Instance.LoadLevelSuccess == false)
					{
						name = orgName;
						yield return ResourceMgr.Instance.F_LoadLevel(name, true);
					}
				}
				// The name is recorded only when the load succeeded, so a failed map is loaded
				// again on the next request.
				if (PatchConfig.IsPatchVersion == true || ResourceMgr.Instance.LoadLevelSuccess)
					mLastLoadedLevelName = name;
			}
		}

		// One frame passes before the shadow setting is restored and the lightmap applied.
		yield return null;

		// The flag is restored whichever branch ran.
		MapMeshInfo.KeepShadowSettings = oldKeepShadowSettings;

		// This replaces the whole lightmap stack with this level's data. After the world map
		// loads, the stack therefore holds the world map data with the faction mood.
		SetSkyLightmapData(name, lightmapMoodName);

		// NavMesh.pathfindingIterationsPerFrame caps how many A* iterations pathfinding uses per
		// frame. It is set to 500 after every level load.
		NavMesh.pathfindingIterationsPerFrame = 500;

		// The level's asset bundle is unloaded once the scene is in place.
		ResourceMgr.Instance.UnloadLevelBundle(name);
	}

    public void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
    {
        // Map meshes are optimized for every loaded scene except "Main" and scenes whose name
        // starts with "UI".
        bool showUI = scene.name == "Main" || scene.name.StartsWith("UI");
        if (!showUI)
            GraphicUtil.OptimizeMapMeshes(false, false);
    }

    public Light[] GetLightsInScene()
    {
        // The scene search runs only when the cache is empty. Lights added later are not included
        // until Reset or ResetLightsInScene clears the cache.
        if (mLightsInScene == null)
        {
            mLightsInScene = FindObjectsOfType<Light>();
        }

        return mLightsInScene;
    }

    public void ResetLightsInScene()
    {
        mLightsInScene = null;
    }

	public void NotifyUILight(GameObject go, bool active)
	{
		// An inactive report clears the reference only when it names the stored light, so a late
		// report from an older light does not drop a newer one.
		if (active)
		{
			mUILight = go;
		}
		else if (mUILight == go)
		{
			mUILight = null;
		}
	}

	public void EnableUILight(bool enable)
	{
		// Does nothing when no UI light is registered.
		if (mUILight == null)
			return;
		mUILight.SetActive(enable);
	}

    /// <summary>
    /// The bottom entry is the current map's data set by SetSkyLightmapData. UI pages push their
    /// own data above it, and the top entry is the one applied.
    /// </summary>
    Stack<SkyLightmapData> mSkyLightmapDatas = new Stack<SkyLightmapData>();

	public void PushSkyLightmapData(UIPageKind pageKind, IPageView view = null)
    {
        SkyLightmapData data = null;
        bool applyMapLightRot = true;

        // Each page kind listed here maps to a fixed lightmap key and mood. Any other page returns
        // without pushing, so PopSkyLightmapData must skip the same pages to keep the stack
        // paired.
        switch (pageKind)
        {
            case UIPageKind.CutScene_ArtifactSummon:
                data = ResourceMgr.LoadSkyLightmapData("GACHA", "EVENT");
                break;
            case UIPageKind.Page_CreatePc_Main:
                data = ResourceMgr.LoadSkyLightmapData("UICREATEPC", "DEFAULT");
                break;
            // 일러스트는 UICHARACTER와 동일한 라이트 맵을 사용한다.
            case UIPageKind.Page_Illustrations:
            case UIPageKind.Page_CharacterInfo:
                data = ResourceMgr.LoadSkyLightmapData("UICHARACTER", "DEFAULT");
                break;
            case UIPageKind.Page_WorldMap_Main:
                // The world map uses its own spawn data map name, with the player's faction name
                // as the mood.
                data = ResourceMgr.LoadSkyLightmapData(WorldMapSpawnData.MapName, Player.Instance.Faction.ToString());
                break;
            case UIPageKind.Page_Town_Main:
                data = ResourceMgr.LoadSkyLightmapData(SpawnData.MapName, "DEFAULT");
                break;
            case UIPageKind.Page_StoryDialog:
                // A story dialog pushes only when it shows a 3D dialog. With a null view it always
                // pushes, and PopSkyLightmapData applies the same test so pushes and pops stay
                // paired.
                if(view != null)
                {
                    PageStoryDialog dialog = view as PageStoryDialog;
                    if (dialog.IsShow3dDialog() == false)
                    {
                        return;
                    }
                }
                // 스토리 맵은 UICHARACTER를 사용한다.
                data = ResourceMgr.LoadSkyLightmapData("UICHARACTER", "DEFAULT");
                // The story dialog keeps the current shadow rotation instead of taking the map
                // light rotation from its data.
                applyMapLightRot = false;
                break;
            default:
                return;
        }

        // Data that failed to load is still pushed as null. ApplyLightmapData ignores it, but it
        // still takes a stack slot to be popped later.
        mSkyLightmapDatas.Push(data);
        ApplyLightmapData(data, applyMapLightRot);
    }

    public void PopSkyLightmapData(UIPageKind pageKind, IPageView view = null)
    {
        // The listed kinds mirror the ones that push in PushSkyLightmapData. Other pages return
        // without popping.
        switch (pageKind)
        {
            case UIPageKind.Page_Illustrations:
			case UIPageKind.Page_CharacterInfo:
            case UIPageKind.Page_CreatePc_Main:
            case UIPageKind.CutScene_ArtifactSummon:
            case UIPageKind.Page_Town_Main:
            case UIPageKind.Page_WorldMap_Main:
                break;
            case UIPageKind.Page_StoryDialog:
                if (view != null)
                {
                    PageStoryDialog dialog = view as PageStoryDialog;
                    if (dialog.IsShow3dDialog() == false)
                    {
                        return;
                    }
                }
                break;
            default:
                return;
        }

        // After popping, the new top entry is applied again with the map light rotation. Stack.Pop
        // throws if the stack is already empty, so an unmatched pop fails here.
        mSkyLightmapDatas.Pop();
        if (mSkyLightmapDatas.Count > 0)
        {
            SkyLightmapData configuredData = mSkyLightmapDatas.Peek();
            ApplyLightmapData(configuredData);
        }
        else
        {
            // Only logged. No lightmap is applied when the stack becomes empty.
            Debug.LogError("현재 씬에 대한 SkyLightmapData가 없습니다.");
        }
    }

	/// <summary>
	/// 전투맵에 들어갈 때 마지막 PageSkyLightmapData을 제외하고 전부 Pop. 혹은 모두 Pop
	/// </summary>
	/// <param name="nextPageKind"></param>
	public void PopAllUIPageSkyLightmapData(UIPageKind nextPageKind = UIPageKind.None)
    {
		// Nothing to do when no data is stacked.
		if (mSkyLightmapDatas.Count == 0)
		{
			return;
		}

		bool needPopSkyLightMapData = false;

		// Loading pages keep the stack during a town battle, and battle and preview pages always
		// keep it. Result pages fall back to the bottom entry. Every other page, including the
		// None default, clears the stack.
		switch (nextPageKind)
		{
			case UIPageKind.Page_Loading_Default:
				// TownBattle일때 Loading에 SkyLightData를 Pop시키지 않는다.
				if (IsTownBattle)
				{
					return;
				}
				break;
			case UIPageKind.Page_BattleZone_Battle:
			case UIPageKind.Page_TownBattle_Preview:
				return;
			case UIPageKind.Page_BattleZone_Result:
			case UIPageKind.Page_BattleZone_World_Boss_Result:
			case UIPageKind.Page_BattleZone_TownBattle_Result:
			case UIPageKind.Page_BattleZone_Raid_Result:
			case UIPageKind.Page_BattleZone_RealTime_Result:
			case UIPageKind.Page_BattleZone_Scenario_Result:
				needPopSkyLightMapData = true;
				break;
		}

		if (needPopSkyLightMapData)
		{
			// Example: with map data at the bottom and two UI entries above it, two pops leave
			// only the map data, which is then applied again.
			while (mSkyLightmapDatas.Count > 1)
			{
				mSkyLightmapDatas.Pop();
			}

			SkyLightmapData configuredData = mSkyLightmapDatas.Peek();
			ApplyLightmapData(configuredData);
			return;
		}

		// The stack is emptied without applying anything. The next SetSkyLightmapData or push
		// supplies new data.
		mSkyLightmapDatas.Clear();
	}

    private void SetSkyLightmapData(string name, string lightmapMoodName)
    {
        // A level name ending in "_LOD1" shares the lightmap of its base name, so "X_LOD1" loads
        // the data for "X".
        if (name.EndsWith("_LOD1"))
        {
            name = name.Replace("_LOD1", string.Empty);
        }

        SkyLightmapData data = ResourceMgr.LoadSkyLightmapData(name, lightmapMoodName);
        // The data is applied first, and then the stack is reset to hold only this entry as the
        // new map base.
        ApplyLightmapData(data);
        
        mSkyLightmapDatas.Clear();
        mSkyLightmapDatas.Push(data);
    }

    private void ApplyLightmapData(SkyLightmapData data, bool applyMapLightRot = true)
    {
        // Null data, for example data that failed to load, changes nothing.
        if (data == null)
        {
            return;
        }

        data.ApplyLightMapSettings();
        data.ApplyRenderSettings();
        // The bright ambient is turned on exactly when the Bloom option is off.
        data.ApplyBrightAmbient(!OptionData.Instance.Bloom);

        // 보통 변경하지 않는 MapLightRot를 겜블에 의해 변경될 수 있기 때문에
        // 다른 것들보다 나중에 설정한다
        if (applyMapLightRot)
        {
            GraphicUtil.SetShadowRotationToMapLight(data.MapLightRotY);
        }
    }

    /// <summary>
    /// 현재 SkyLightmapData에 기본적용된 BrightAmbient 값을 설정한다.
    /// </summary>
    /// <param name="bright"></param>
    public void ApplyBrightAmbient(bool bright)
    {
        // Only the top entry is changed. An empty stack makes this a no-op.
        if(mSkyLightmapDatas.Count > 0)
        {
            SkyLightmapData data = mSkyLightmapDatas.Peek();
            data.ApplyBrightAmbient(bright);
        }
    }

    private void ResetLightmap()
    {
        // Clears the baked lightmaps, the skybox and fog, and the lightmap manager's state so the
        // next map starts from nothing.
        LightmapSettings.lightmaps = null;
        RenderSettings.skybox = null;
        RenderSettings.fog = false;
        LightmapManager.Clear();
    }




    public void BakeAndSetTerrainShadow(TerrainShadow[] terrainShadows)
    {
        // Null and empty arrays return before TownDecoRoot or the shadow camera reference are
        // touched.
        if (terrainShadows == null)
            return;

        if (terrainShadows.Length == 0)
            return;

		// The decoration root is switched on for the duration of the bake and switched back off
		// afterwards if it was off.
		bool bActive = TownDecoRoot.gameObject.activeSelf;
		if (bActive == false)
		{
			TownDecoRoot.gameObject.SetActive(true);
		}

		// The previous camera reference is dropped without releasing it. The first valid shadow
		// found below becomes the one ReleaseTerrainShadow frees.
		mLastTerrainShadowCamera = null;

        // The same bit value is passed to every shadow's bake.
        int shiftedBits = 0xC00400;

        for (int i = 0; i < terrainShadows.Length; ++i)
        {
            TerrainShadow terrainShadow = terrainShadows[i];
            // Null entries are logged with their index, the array length and the last loaded level
            // name, and are skipped.
            if (terrainShadow == null)
            {
                Debug.LogErrorFormatNoStackTrace("Terrain Shadow가 null입니다. ({0}/{1}, {2})", i, terrainShadows.Length, mLastLoadedLevelName);
                continue;
            }

            terrainShadow.BakeAndSetShadow(shiftedBits);

			// Only the first non-null shadow's camera is kept.
			if (mLastTerrainShadowCamera == null)
			{
				mLastTerrainShadowCamera = terrainShadow.ShadowCamera;
			}
        }

		if (bActive == false)
		{
			TownDecoRoot.gameObject.SetActive(false);
		}
	}

    public void HideTerrainShadow(TerrainShadow[] terrainShadows)
    {
        // Null and empty arrays return without touching the stored shadow camera.
        if (terrainShadows == null)
            return;

        if (terrainShadows.Length == 0)
            return;

		mLastTerrainShadowCamera = null;

        for (int i = 0; i < terrainShadows.Length; ++i)
        {
            TerrainShadow terrainShadow = terrainShadows[i];

            if (terrainShadow == null)
            {
                Debug.LogErrorFormatNoStackTrace("Terrain Shadow가 null입니다. ({0}/{1}, {2})", i, terrainShadows.Length, mLastLoadedLevelName);
                continue;
            }

            // Each valid shadow is hidden, and then the first shadow camera is released below.
            terrainShadow.HideShadow();

			if (mLastTerrainShadowCamera == null)
			{
				mLastTerrainShadowCamera = terrainShadow.ShadowCamera;
			}
		}

		// Releases the render texture of the camera found in the loop above and clears the
		// reference.
		ReleaseTerrainShadow();
    }

	public void ReleaseTerrainShadow()
	{
		// Safe to call repeatedly, because the reference is cleared after the first release.
		if (mLastTerrainShadowCamera != null)
		{
			mLastTerrainShadowCamera.ReleaseRt();
			mLastTerrainShadowCamera = null;
		}
	}



    public PageLoadingScene.LoadingSceneData LoadEmptyScene(PageLoadingScene.LoadingSceneData loadingData)
    {
        // The controllers are reinitialized immediately, not as queued work, so the current
        // controller becomes NONE as soon as a load that needs an empty scene is set up.
        InitWorldController();

        if (loadingData == null)
        {
            loadingData = new PageLoadingScene.LoadingSceneData();
        }

        // AddWorkFirst puts the cleanup ahead of everything already queued. In the town path, the
        // AllInfoData request added earlier still runs after this cleanup.
        loadingData.AddWorkFirst(new WorkerLoadAsync("CleanUp", Co_LoadEmptyScene(), 1.0f, 0.002f));
        return loadingData;
    }

    IEnumerator Co_LoadEmptyScene()
    {
        // The scene is cleared and the lightmap reset, then after one frame the same cache set
        // that Reset clears is cleared.
        GameManager.Instance.ClearScene(false);

        ResetLightmap();

        yield return null;

        CombinedPartsMgr.Instance.ClearAll();
        MapColorMgr.Instance.Reset();
        MapMeshInfo.ClearAllCaches();
        EffectLayer.ClearAllMaterialsForGpuUpdate();
        GpuUpdateMgr.Instance.ClearAllUnusedCaches();
        MeshCache.ClearAllCaches();
    }

    private void UnloadWorldmap()
    {
        // 메모리 절약 모드에서는 월드맵에 있는 사운드, FX 등의 핸들들도 정리해준다.
        if (GM2Enum.MAX_CACHE_REF_COUNT < 3)
        {
            UnityEngine.SceneManagement.Scene worldmapScene = SceneManager.GetSceneByName("WORLDMAP");
            if (worldmapScene.IsValid() && worldmapScene.isLoaded)
            {
                SceneManager.UnloadSceneAsync(worldmapScene);   // async를 하지 않으면 스택 오버플로우가 발생함
            }
        }
    }

    private PageLoadingScene.LoadingSceneData LoadBattleSpawnData(string name, string lightmapMoodName, PageLoadingScene.LoadingSceneData loadingData)
    {
        if (loadingData == null)
        {
            loadingData = new PageLoadingScene.LoadingSceneData();
        }

        // 맵이 로드되기 이전 안전한 타이밍에 지연 호출 스킬 캔슬
        bool needCancelDelayedSkills = (GetCurrentControllerType() == WorldControllerType.STAGE);
		// Skill effects are stopped only when leaving a stage, and before SpawnData is replaced.
		if (needCancelDelayedSkills)
		{
			LevelController.Instance.StopAllSkillFx(true);
		}

		// SpawnData is replaced now, while the work items that use it run later during the loading
		// page, so they read this new value.
		this.SpawnData = ResourceMgr.LoadSpawnData(name, false);

        // Queued before the memory and level steps, but a later LoadEmptyScene still jumps ahead
        // of it.
        loadingData.AddWork(new WorkerLoadBase("RemoveLobbyOnlyScene", delegate ()
        {
            SceneLoadManager.Instance.RemoveLobbyOnlyScene();
        }, 1.0f, 0.002f));

        if (GM2Enum.MAX_CACHE_REF_COUNT < 2)
        {
            var workClear = new WorkerLoadAsync("Clear Memory", ResourceMgr.Instance.Co_AfterLoadingWork());
            loadingData.AddWork(workClear);
        }

        // When the spawn data does not load, mCurrentTownType and IsBattleZone keep their previous
        // values and no level work is queued.
        if (this.SpawnData != null)
        {
            // Setting the town type to None sends Co_InitWorld into the battle branch, which
            // deactivates the town, world map and outpost controllers.
            mCurrentTownType = TownType.None;
            IsBattleZone = true;

            bool bSameLevel = this.SpawnData.MapName.Equals(mLastLoadedLevelName);
            IsLoadLevelChanged = !bSameLevel && (StringExt.IsNullOrEmtpyOrZero(mLastLoadedLevelName) == false);

            // For the same map, objects are reset, the world map scene is unloaded in
            // memory-saving mode, and the lightmap is reapplied with the requested mood. No scene
            // is loaded.
            if (bSameLevel)
            {
                loadingData.AddWork(new WorkerLoadBase("Reset", delegate ()
                {
                    Reset();
                }, 1.0f, 0.002f));

                loadingData.AddWork(new WorkerLoadBase("Unload Worldmap", delegate ()
                {
                    UnloadWorldmap();
                }, 1.0f, 0.002f));

                loadingData.AddWork(new WorkerLoadBase("Reset Lightmap", delegate ()
                {
                    ResetLightmap();
                }, 1.0f, 0.002f));

                loadingData.AddWork(new WorkerLoadBase("Load Lightmap", delegate ()
                {
                    SetSkyLightmapData(this.SpawnData.MapName, lightmapMoodName);
                }, 1.0f, 0.002f));
            }
            else
            {
				// A different map always gets an empty scene before the level load, unlike the
				// town path, which may skip it.
				loadingData = LoadEmptyScene(loadingData);
				loadingData.AddWork(new WorkerLoadAsync("Load Level", Co_LoadLevel(this.SpawnData.MapName, lightmapMoodName), 1.0f, 0.002f));
            }
        }

        return loadingData;
    }

    /// <summary>
    /// 실시간 PvP 컨텐츠에 필요한 SpawnData 로드
    /// </summary>
    /// <param name="spawnDataName"></param>
    /// <returns></returns>
    private PageLoadingScene.LoadingSceneData LoadPvpBattleData(string spawnDataName)
	{
		// When leaving a stage, every tracked object is despawned now. LoadBattleSpawnData then
		// also stops the player's skill effects, because the controller is still STAGE.
		bool needCancelDelayedSkills = (GetCurrentControllerType() == WorldControllerType.STAGE);
		if (needCancelDelayedSkills)
		{
			for (M2ObjectType objectType = M2ObjectType.Player; (int)objectType < OBJECT_TYPE_COUNT; ++objectType)
			{
				DespawnAllObjectsOfType(objectType);
			}
		}

		return LoadBattleSpawnData(spawnDataName, "DEFAULT", null);
	}

	/// <summary>
	/// 마을 진입에 필요한 SpawnData
	/// </summary>
	/// <param name="townName"></param>
	/// <param name="worldMap"></param>
	/// <param name="loadingData"></param>
	/// <returns></returns>
	private PageLoadingScene.LoadingSceneData LoadTownSpawnData(string townName, string worldMap, PageLoadingScene.LoadingSceneData loadingData)
    {
        // Builds the same step sequence as LoadOutpost: info data, first-entry UI preparation,
        // lobby scene, memory clearing, then the map and world map.
        if (loadingData == null)
        {
            loadingData = new PageLoadingScene.LoadingSceneData();
        }

        // Cleared when the first-entry branch already queued an empty scene, so a map change does
        // not queue a second one.
        bool needEmptyScene = true;

        if (!TableDataMgr.Instance.IsInitInfoServerData)
            loadingData.AddWork(new WorkerLoadAsync("Load AllInfoData", TableDataMgr.Instance.Co_RequestAllInfoData()));


        // Runs only until all UI scenes are prepared, which is the first world entry after the
        // title or character creation.
        if (!SceneLoadManager.Instance.IsPreparedAllUIScene())
        {

            {
                PageCreatePc page = M2.UI.GetCurrentPage<PageCreatePc>();
                if (page != null)
                {
                    page.ReleaseResources();
                }
            }

            {
                UITitle page = M2.UI.GetCurrentPage<UITitle>();
                if (page != null)
                {
                    page.ReleaseResources();
                }
            }

            for (int i = 0; i < 3; i++)
            {
                ResourceMgr.Instance.RemoveUnusedCacheData(true);

            }

            needEmptyScene = false;
            loadingData = LoadEmptyScene(loadingData);

            var workPrepareAllUIScene = new WorkerLoadAsync("Loading UIScene", SceneLoadManager.Instance.Co_PrepareAllUIScene());
            loadingData.AddWork(workPrepareAllUIScene);
        }

        if (!SceneLoadManager.Instance.IsPreparedLobbyOnlyScene())
        {
            var workPrepareLobbyOnlyScene = new WorkerLoadAsync("Loading LobbyOnly", SceneLoadManager.Instance.Co_PrepareLobbyOnlyScene());
            loadingData.AddWork(workPrepareLobbyOnlyScene);
        }

        if (GM2Enum.MAX_CACHE_REF_COUNT < 2)
        {
            var workClear = new WorkerLoadAsync("Clear Memory", ResourceMgr.Instance.Co_AfterLoadingWork());
            loadingData.AddWork(workClear);
        }

        // Both spawn data sets are loaded synchronously now, and the queued work reads them later.
        this.SpawnData = ResourceMgr.LoadSpawnData(townName, false);
        WorldMapSpawnData = ResourceMgr.LoadSpawnData(worldMap, false);
        // If either set is missing, the returned data has no map work and mCurrentTownType is left
        // unchanged.
        if (this.SpawnData == null || WorldMapSpawnData == null)
        {
            return loadingData;
        }

        mCurrentTownType = TownType.Town;
        IsBattleZone = false;

        // The comparison uses only the town map. The world map is handled separately by
        // Co_LoadWorldMap.
        bool bSameLevel = this.SpawnData.MapName.Equals(mLastLoadedLevelName);
        IsLoadLevelChanged = !bSameLevel && StringExt.IsNullOrEmtpyOrZero(mLastLoadedLevelName) == false;

        

        // The same map is refreshed in place, in the same order as LoadOutpost, and the DEFAULT
        // mood is reapplied.
        if (bSameLevel)
        {
            loadingData.AddWork(new WorkerLoadBase("Reset", delegate ()
            {
                Reset();
            }, 1.0f, 0.002f));

            loadingData.AddWork(new WorkerLoadBase("UnloadAssetBundle", delegate ()
            {
                Resources.UnloadUnusedAssets();
            }, 1.0f, 0.002f));

            loadingData.AddWork(new WorkerLoadBase("Reset Lightmap", delegate ()
            {
                ResetLightmap();
            }, 1.0f, 0.002f));

            loadingData.AddWork(new WorkerLoadBase("Load Lightmap", delegate ()
            {
                SetSkyLightmapData(this.SpawnData.MapName, "DEFAULT");
            }, 1.0f, 0.002f));
        }
        else
        {
            if (needEmptyScene)
                loadingData = LoadEmptyScene(loadingData);
            loadingData.AddWork(new WorkerLoadAsync("Load Level", Co_LoadLevel(this.SpawnData.MapName, "DEFAULT"), 1.0f, 0.002f));
        }

        // The world map is queued after the town map, so its Co_LoadLevel runs last and its Reset
        // and lightmap replace those of the town load.
        loadingData.AddWork(new WorkerLoadAsync("Load WorldMap", Co_LoadWorldMap(WorldMapSpawnData.MapName), 1.0f, 0.002f));

        return loadingData;
    }

    private PageLoadingScene.LoadingSceneData LoadOutpostSpawnData(string outpostName, string worldMap, PageLoadingScene.LoadingSceneData loadingData)
    {
        // Same sequence as LoadTownSpawnData but marks the outpost as the current town type and
        // also sets the player enter position.
        if (loadingData == null)
        {
            loadingData = new PageLoadingScene.LoadingSceneData();
        }

        bool needEmptyScene = true;

        if (!TableDataMgr.Instance.IsInitInfoServerData)
            loadingData.AddWork(new WorkerLoadAsync("Load AllInfoData", TableDataMgr.Instance.Co_RequestAllInfoData()));


        if (!SceneLoadManager.Instance.IsPreparedAllUIScene())
        {

            {
                PageCreatePc page = M2.UI.GetCurrentPage<PageCreatePc>();
                if (page != null)
                {
                    page.ReleaseResources();
                }
            }

            {
                UITitle page = M2.UI.GetCurrentPage<UITitle>();
                if (page != null)
                {
                    page.ReleaseResources();
                }
            }

            for (int i = 0; i < 3; i++)
            {
                ResourceMgr.Instance.RemoveUnusedCacheData(true);

            }

            needEmptyScene = false;
            loadingData = LoadEmptyScene(loadingData);

            var workPrepareAllUIScene = new WorkerLoadAsync("Loading UIScene", SceneLoadManager.Instance.Co_PrepareAllUIScene());
            loadingData.AddWork(workPrepareAllUIScene);
        }

        if (!SceneLoadManager.Instance.IsPreparedLobbyOnlyScene())
        {
            var workPrepareLobbyOnlyScene = new WorkerLoadAsync("Loading LobbyOnly", SceneLoadManager.Instance.Co_PrepareLobbyOnlyScene());
            loadingData.AddWork(workPrepareLobbyOnlyScene);
        }

        if (GM2Enum.MAX_CACHE_REF_COUNT < 2)
        {
            var workClear = new WorkerLoadAsync("Clear Memory", ResourceMgr.Instance.Co_AfterLoadingWork());
            loadingData.AddWork(workClear);
        }

        this.SpawnData = ResourceMgr.LoadSpawnData(outpostName, false);
        WorldMapSpawnData = ResourceMgr.LoadSpawnData(worldMap, false);
        // Missing spawn data returns before the town type changes and before the enter position is
        // set.
        if (this.SpawnData == null || WorldMapSpawnData == null)
        {
            return loadingData;
        }

        mCurrentTownType = TownType.Outpost;
        IsBattleZone = false;

        bool bSameLevel = this.SpawnData.MapName.Equals(mLastLoadedLevelName);
        IsLoadLevelChanged = !bSameLevel && StringExt.IsNullOrEmtpyOrZero(mLastLoadedLevelName) == false;

        if (bSameLevel)
        {
            loadingData.AddWork(new WorkerLoadBase("Reset", delegate ()
            {
                Reset();
            }, 1.0f, 0.002f));

            loadingData.AddWork(new WorkerLoadBase("UnloadAssetBundle", delegate ()
            {
                Resources.UnloadUnusedAssets();
            }, 1.0f, 0.002f));

            loadingData.AddWork(new WorkerLoadBase("Reset Lightmap", delegate ()
            {
                ResetLightmap();
            }, 1.0f, 0.002f));

            loadingData.AddWork(new WorkerLoadBase("Load Lightmap", delegate ()
            {
                SetSkyLightmapData(this.SpawnData.MapName, "DEFAULT");
            }, 1.0f, 0.002f));
        }
        else
        {
            if (needEmptyScene)
                loadingData = LoadEmptyScene(loadingData);
            loadingData.AddWork(new WorkerLoadAsync("Load Level", Co_LoadLevel(this.SpawnData.MapName, "DEFAULT"), 1.0f, 0.002f));
        }

        loadingData.AddWork(new WorkerLoadAsync("Load WorldMap", Co_LoadWorldMap(WorldMapSpawnData.MapName), 1.0f, 0.002f));

        // The outpost spawn data is loaded again by name and used only to find the enter point at
        // slot index -1.
        SpawnData outpostSpawn = ResourceMgr.LoadSpawnData(outpostName, false);
        var spawnPoint = SpawnDataUtil.GetSlotIndexSpawnPointOfKind(outpostSpawn, SpawnPointKind.PlayerEnterPoint, -1);
        OutpostController.Instance.SetPlayerEnterPositionOffLine(SpawnDataUtil.GetPosition(spawnPoint), SpawnDataUtil.GetDirection(spawnPoint));

        return loadingData;
    }



	IEnumerator Co_LoadWorldMap(string worldmapName)
	{
		// The scene name comes from ResourceMgr.GetFileKey. When that scene is already loaded,
		// nothing happens, so no Reset and no lightmap change occur.
		string worldmapSceneName = ResourceMgr.GetFileKey(worldmapName);
		UnityEngine.SceneManagement.Scene worldMapScene = SceneManager.GetSceneByName(worldmapSceneName);
		if (worldMapScene.isLoaded == false)
		{
			// A world map that is not loaded goes through Co_LoadLevel with the faction name as
			// the mood, which resets tracked objects and the lightmap stack.
			yield return Co_LoadLevel(worldmapName, Player.Instance.Faction.ToString());
		}
	}

    void InitWorld()
    {
        // Drives Co_InitWorld to completion within one call. Its yields only mark steps and no
        // frame passes between them.
        var e = Co_InitWorld();
        while (e.MoveNext())
            ;
    }

    IEnumerator Co_WaitForMark()
    {
        // Stays true unless the wait below times out.
        bool loadComplete = true;

        float startTime = Time.unscaledTime;

        // A normal login waits for the local player's EndSendLoginMark, and a visit waits for the
        // host player's AllLoadComplete mark. Each is checked once per frame.
        if (User.Instance.IsVisit == false)
        {
            while (Player.Instance.IsMarkState(ClientMarkState.EndSendLoginMark) == false)
            {
                // The timeout check shows the failure dialog once and stops the wait.
                bool isTimeOut = CheckTimeOut(startTime);
                if (isTimeOut)
                {
                    loadComplete = false;
                    break;
                }
                yield return null;
            }
        }
        else
        {
            while (HostPlayer.Instance.IsMarkState(ClientMarkState.AllLoadComplete) == false)
            {
                bool isTimeOut = CheckTimeOut(startTime);
                if (isTimeOut)
                {
                    loadComplete = false;
                    break;
                }
                yield return null;
            }
        }
        //마크가 설정되지 않았으면 접속 종료
        while (loadComplete == false)
        {
            // After a timeout the coroutine never finishes, so the loading queue never reaches
            // Co_InitWorld. The dialog's button returns to the title instead.
            yield return null;
        }
    }

    bool CheckTimeOut(float startTime)
    {
        // The limit is 5 × 60 = 300 seconds of unscaled time, so a changed Time.timeScale does not
        // stretch or shorten it.
        bool isTimeOut = (Time.unscaledTime - startTime) > 5f * 60f;
        if (isTimeOut)
        {
            // The dialog ignores the usual priority restrictions, and its only button returns to
            // the title.
            SystemDialogData.Create(M2Util.OutputString(M2StrID.FAILED_SERVER_CONNECT_BY_LOADING, StringType.UI), DialogButtonType.ONE_BUTTON)
                .SetPositiveListener(delegate (GameObject obj)
                {
                    GameManager.Instance.ReturnToTitle();
                })
                .SetPriority(PriorityType.IGNORE_RESTRICT_PRIORITY)
                .Show(true);
        }
        return isTimeOut;
    }

    IEnumerator Co_InitWorld()
    {
		// Loading time is measured from here and logged at the end of this coroutine.
		ResourceMgr.ResetCheckLoadingTime();

        // Controllers are released again before setup, so none is current until a controller sets
        // itself.
        InitWorldController();
        yield return null;


        /////////////////////////////////////////////////////////////////////////////////////
        // 월드 맵 초기화
        //
        if (mCurrentTownType == TownType.Town)
        {
			// The town branch activates the world map and town controllers, keeps the outpost
			// controller off, and initializes the world map before the town.
			ProfileUtil.ForceMemoryLog("[Co_InitWorld] init town");
			mWorldMapController.gameObject.SetActive(true);
			mTownController.gameObject.SetActive(true);
			mOutpostController.gameObject.SetActive(false);

			mWorldMapController.Initialize();
            mTownController.Initialize();

			ProfileUtil.ForceMemoryLog("[Co_InitWorld] before initialize Town Controller");

			// The nested coroutine is stepped one MoveNext per frame. Whatever it yields is
			// replaced by null, so Unity does not wait on a yielded operation, and each step takes
			// exactly one frame.
			var e = mTownController.Co_Initialize();
            while (e.MoveNext())
				yield return null;

			ProfileUtil.ForceMemoryLog("[Co_InitWorld] after initialize Town Controller");
		}
		else if (mCurrentTownType == TownType.Outpost)
		{
			// The outpost branch activates all three controllers and initializes town, world map
			// and outpost in that order before stepping the outpost setup.
			mTownController.gameObject.SetActive(true);
			mWorldMapController.gameObject.SetActive(true);
			mOutpostController.gameObject.SetActive(true);

			mTownController.Initialize();
			mWorldMapController.Initialize();
            mOutpostController.Initialize();

			ProfileUtil.ForceMemoryLog("[Co_InitWorld] before initialize Outpost Controller");

			var e = mOutpostController.Co_Initialize();
			while (e.MoveNext())
				yield return null;

			ProfileUtil.ForceMemoryLog("[Co_InitWorld] after initialize Outpost Controller");
		}
		else
        {
			// Any other town type, which means a battle, deactivates the three controllers and
			// only initializes the level controller.
			mTownController.gameObject.SetActive(false);
            mWorldMapController.gameObject.SetActive(false);
			mOutpostController.gameObject.SetActive(false);
			mLevelController.Initialize();
		}
        //
        /////////////////////////////////////////////////////////////////////////////////////



        if (GameManager.Instance != null && UIMgr.Instance != null)
            UIDamageEffectMgr.Instance.Clear();


        // Tracked player objects are despawned before a new player is spawned or the battle
        // initializes.
        DespawnAllObjectsOfType(M2ObjectType.Player);

        yield return null;

        // The FX reserve list is prepared before either branch, and it is filled after
        // initialization below.
        SkillFxManager.PrepareFxReserveList();

        // 전투 준비 반경 설정
        if (IsBattleZone)
        {
			// Damage effects are shown in battle and hidden in town or on the world map below.
			UIDamageEffectMgr.Instance.ShowDamageEffect(true, true);

			float loadTime = Time.realtimeSinceStartup;

			IEnumerator enumerator = null;
			// A town battle uses its own pre-init, multiplayer content uses the PvP pre-init, and
			// other stages get the stored instance list and event type.
			if (IsTownBattle)
			{
				enumerator = LevelController.Instance.Co_PreTownBattleInit(this.SpawnData);
			}
			else if (GBattleZoneHelper.IsMultiPlayContents())
			{
				enumerator = LevelController.Instance.Co_PrePvpInit(this.SpawnData);
			}
			else
			{
				enumerator = LevelController.Instance.Co_Init(this.SpawnData, mSpawnInstanceList, mSpawnEventType);

			}
			// Stepped one frame per MoveNext with yields flattened, like the controller setup
			// above.
			while (enumerator.MoveNext())
				yield return null;
		}
        //플레이어를 마을 혹은 월드맵에 다시 진입했을 때 플레이어를 원위치시킨다.
        else
        {
			float loadTime = Time.realtimeSinceStartup;

			if (GameManager.Instance != null && UIMgr.Instance != null)
			{
				UIDamageEffectMgr.Instance.ShowDamageEffect(false, true);
			}

			// A fresh player is always spawned here. A new object replaces the old PlayerInstance
			// through SetPlayerInstance.
			SpawnAndSetPlayerInstance(false);

            yield return null;

            // Level state is reset outside battle as well, one frame after the player spawns.
            LevelController.Instance.Reset();

            yield return null;

			// If spawning failed and no player existed, placement is skipped. Otherwise the player
			// gets its key, landing FX and damage meter, and is placed at the start point.
			if (PlayerInstance != null)
            {
				PlayerInstance.SetObjectKey(StageObjectKind.Player, Player.Instance.PcDbId, Player.Instance.GetDeckMainPcClassId());

				PlayerInstance.InitLandingSkillFx();

				GBattleZoneHelper.InitDamageMeter(PlayerInstance);
                PlayerInstance.PlaceOnStartPoint();
				PlayerInstance.SetOutpostWingVisible();
			}

			yield return null;
		}

        // 다음 전투에서 사용할 FX 예약
        // 원정 전투에서 예외
        if (!IsTownBattle)
        {
            // FX reservation depends on whether this is a battle zone, and town battles skip it
            // entirely.
            SkillFxManager.ReserveAllFxs(IsBattleZone);
        }


        if (!TestUtility.Testing)
        {
            // The bloom key comes from the map's DEFAULT sky data Bloom asset name. When the data
            // or its Bloom is missing, "POSTEFFECT@BLOOM_DEFAULT" is used.
            SkyLightmapData skyLightmap = ResourceMgr.LoadSkyLightmapData(SpawnData.MapName, "DEFAULT");
            string bloomFxKey = (skyLightmap != null)&&(skyLightmap.Bloom!=null) ? skyLightmap.Bloom.name : "POSTEFFECT@BLOOM_DEFAULT";
            OptionData.Instance.ApplyWorldBloom(bloomFxKey);
        }

		ResourceMgr.LogCheckLoadingTime();
	}

	public void DespawnPlayerInstnace()
	{
		// Despawns through DespawnObject, so the player is removed from the Player set before the
		// reference is cleared.
		if (PlayerInstance != null)
		{
			DespawnObject(PlayerInstance);
			PlayerInstance = null;
		}
	}

	public void SetPlayerInstance(M2Player player, bool despawnPrevPlayer)
	{
		// The previous player is despawned only when the flag is set and it is a different object.
		// The camera target is switched in every case.
		if (despawnPrevPlayer)
		{
			if (PlayerInstance != player)
			{
				DespawnPlayerInstnace();
			}
		}

		PlayerInstance = player;
		WorldCamera.SetPlayerTarget(player);
	}

	public M2Player SpawnAndSetPlayerInstance(bool keepCurrentPlayer)
	{
		// With keepCurrentPlayer, an existing player is returned untouched and no spawn happens.
		if (keepCurrentPlayer)
		{
			if (PlayerInstance != null)
			{
				return PlayerInstance;
			}
		}

		M2Player player = SpawnPlayer(Player.Instance.GetDeckMainPcClassId());
		if (player == null)
		{
			// On a failed spawn the current player, possibly null, is returned and kept.
			return PlayerInstance;
		}

		if (PlayerInstance != player)
		{
			SetPlayerInstance(player, true);
		}

		return player;
	}

    public M2Player SpawnPlayer(int classId)
    {
        // Needs the local player to be a BasePlayer with PC data and data for the requested class.
        // Any missing piece returns null before anything is spawned.
        BasePlayer basePlayer = Player.Instance as BasePlayer;
        if (basePlayer == null)
            return null;

        PcData pcData = basePlayer.GetPcData();
        if (pcData == null)
            return null;

        PcClassData pcClassData = basePlayer.GetPcClassDataByClassId(classId);
        if (pcClassData == null)
            return null;

        string basicForm = M2ObjectHelper.GetPcBasicForm(pcData.Gender);
        // The body mesh is chosen by gender. Appearance is set before Init, and parts, stats and
        // skills are applied after it.
        M2Player player = SpawnObject<M2Player>(M2ObjectType.Player, basicForm);
        if (player == null)
            return null;

        player.SetObjectKey(StageObjectKind.Player, pcData.DbId, classId);
        player.InitHuman(basicForm, pcData.Gender, pcData.Personality);
        player.SetCustomizeData(pcData.CustomizeData);
        player.Init(classId, pcClassData.Level, (int)pcClassData.Grade);

        player.SetPartsByPcClassId(classId);

        player.SetPcClassStat(classId);
        player.InitSkill(pcClassData, IsBattleZone);
        player.InitActionAnim(IsBattleZone);
        player.Stop();
		// Outpost wing visibility is set last, after the player is stopped.
		player.SetOutpostWingVisible();

		return player;
    }

	public M2Player SpawnPlayerPvP(StagePcData pcData, PpcClassData pcClassData, M2Int64 battlPcDbId, List<byte> guildSkillList, NewPartyBuffData partyBuffData)
	{
		// The object key uses the battle PC DB id instead of the PC's own id.
		string basicForm = M2ObjectHelper.GetPcBasicForm(pcData.Gender);
		M2Player player = SpawnObject<M2Player>(M2ObjectType.Player, basicForm);
		if (player == null)
			return null;

		player.SetObjectKey(StageObjectKind.Player, (long)battlPcDbId, pcClassData.ClassId);
		player.InitHuman(basicForm, pcData.Gender, pcData.Personality);
		player.SetCustomizeData(pcData.CustomizeData);
		player.Init(pcClassData.ClassId, pcClassData.Level, (int)pcClassData.Grade);

		// Equipment is shown or hidden according to the local player's visibility setting for that
		// class.
		bool isVisibleEquip = Player.Instance.IsPcClassVisibleLookEquipment(pcClassData.ClassId);
		player.SetPartsByStagePpcClassData(pcClassData, true, true, isVisibleEquip);
		SimpleBattleObjInfo simpleInfo = pcClassData.GetSimpleBattleObjInfo();
		// A precomputed SimpleBattleObjInfo, when present, supplies stats with the party buff
		// only. Otherwise stats are built from the class data, equipment, guild skills and buff.
		if (simpleInfo != null)
		{
			player.SetPcClassStat(simpleInfo, partyBuffData);
		}
		else
		{
			player.SetPcClassStat(pcClassData, pcClassData.EquipDatas, guildSkillList, partyBuffData, true, Player.Instance);
		}
	
		player.InitSkill(pcClassData, IsBattleZone);
		player.InitActionAnim(IsBattleZone);
		player.Stop();

		return player;
	}

    public M2Player SpawnTutorialPlayer(Tutorial_Character_Data data, int classId)
    {
        // The tutorial character comes entirely from table data. No object key is set here, and
        // the class data below is created from the class id alone.
        Character_Data tableData = M2TableDB.Character.GetDataByNAME(data.CHARACTER);
        CharacterCustomizeData customizeData = new CharacterCustomizeData(tableData);

        string basicForm = M2ObjectHelper.GetPcBasicForm(customizeData.Gender);
        M2Player player = SpawnObject<M2Player>(M2ObjectType.Player, basicForm);
        if (player == null)
            return null;

        player.InitHuman(basicForm, customizeData.Gender, 0, tableData.PERSONALITY);
        player.SetCustomizeData(customizeData);
		player.SetPartsByCharacterData(tableData);

        player.SetTutorialCharacterStat(data);
        player.Init(classId, data.LEVEL, (int)data.GRADE);

        player.SetWingByTutorialPc();

        // 클래스 스킬셋 초기화
        PcClassData pcClassData = new PcClassData(classId);
        // Special skills are read from the table at the tutorial level and skill level and then
        // passed by ref into the class skill set build.
        SkillData[] specialSkillDatas = GSkillHelper.GetPcSpecialSkillList(pcClassData, data.LEVEL, (short)data.SKILL_LEVEL, SkillTreeType.Special);
        ClassSkillSet skillSet = GSkillHelper.GetClassSkillSet(pcClassData, (short)data.LEVEL, ref specialSkillDatas, BaseClassEnum.BASE, SkillTreeType.Normal);

        // 튜토리얼에서 변신 스킬을 제거
        for (int i = skillSet.ActiveSkillList.Count - 1; i >= 0; i--)
        {
            // The list is walked from the end so RemoveAt does not shift an unvisited entry into
            // the current index. Example: with Transform skills at 2 and 3, index 3 is removed
            // first and index 2 is still checked.
            if (skillSet.ActiveSkillList[i].Type == SkillType.Transform)
            {
                skillSet.ActiveSkillList.RemoveAt(i);
            }
        }

        player.InitSkillSet(skillSet);

        player.InitActionAnim();

        player.Stop();
        return player;
    }

    /// <summary>
    /// 몬스터 플레이어를 DummyTarget으로 생성
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public M2Player SpawnAndSetMonsterPlayerInstance(string name, bool keepCurrentPlayer)
    {
        // With keepCurrentPlayer, any existing player is returned as is.
        if (keepCurrentPlayer)
        {
            if (PlayerInstance != null)
            {
                return PlayerInstance;
            }
        }

        M2Player monsterPlayer = SpawnMonsterPlayer(Player.Instance, name);
        if (monsterPlayer == null)
        {
            // On failure the current player stays in place, but null is returned, unlike
            // SpawnAndSetPlayerInstance.
            return null;
        }

        // On success the current player is always despawned before the monster takes its place and
        // becomes the camera target.
        DespawnPlayerInstnace();

        PlayerInstance = monsterPlayer;
        WorldCamera.SetPlayerTarget(monsterPlayer);

        return monsterPlayer;
    }

    public M2Player SpawnMonsterPlayer(BasePlayer userPlayer, string monsterName)
    {
        // An empty name or the "0" value, which StringExt.IsNullOrEmtpyOrZero also treats as
        // empty, returns null before any table lookup.
        if (StringExt.IsNullOrEmtpyOrZero(monsterName))
            return null;

        Monster_Data data = M2TableDB.Monster.GetDataByNAME(monsterName);
        if (data == null || data.ID <= 0)
            return null;

        M2Player player = SpawnObject<M2Player>(M2ObjectType.Player, data.MESH);
        if (player == null)
            return null;

        player.InitMonster(data.MESH);
        player.SetPartsByMonsterData(data);
        // Table SCALE is a percentage and BOUNDSIZE is divided by it for the radius. Example:
        // SCALE 120 and BOUNDSIZE 60 give localScale 1.2 and radius 0.5.
        player.transform.localScale = Vector3.one * (data.SCALE * 0.01f);
        player.MoveSystem.Radius = data.BOUNDSIZE / (float)data.SCALE;
        // Stats come from the user's main deck class when a user is given. Otherwise none are set
        // before Init.
        if(userPlayer != null)
            player.SetPcClassStat(userPlayer.GetDeckMainPcClassId());
        player.Init(0, data.LEVEL, (int)data.GRADE);
        player.InitActionAnim();

        player.Stop();

        return player;
    }

	public M2Player SpawnNpcPlayer(NpcClassData npcData)
	{
		if (npcData == null)
		{
			return null;
		}

		// Evolved전의 NPC_Class_Data을 가져옴
		NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);
		if (npcClassData == null)
		{
			return null;
		}

		// A monster NPC uses the character table mesh, and a human NPC uses the gender body form
		// with customize data and NPC parts.
		bool isMonster = npcClassData.IsMonsterNpc();

		// Evolved 마다 NPC_Class_Data가 다르기 때문에 Character_Data이랑 NPC_Class_Data의 연계는 변신이 필요한 NPC가 아니면 알 수 없다
		// 이를 보완하기 위해 NPC_Class_Data에서 가져온 NPC_Character는 Evolve가 되지 않은 캐릭터일것이니
		// Evolve캐릭터 데이터는 다른 방식으로 추적하여 찾아낸다.
		Character_Data characterData = M2TableDB.Character.GetDataByID(npcData.CharacterTableId);

		string basicForm;
		if (isMonster)
		{
			basicForm = characterData.MESH;
		}
		else
		{
			basicForm = M2ObjectHelper.GetPcBasicForm(npcData.Gender);
		}
		M2Player player = SpawnObject<M2Player>(M2ObjectType.Player, basicForm);
		if (player == null)
		{
			return null;
		}

		if (isMonster)
		{
			player.InitMonster(basicForm, characterData.PERSONALITY);
			player.SetPartsByMonsterCharacterData(characterData);
		}
		else
		{
			player.InitHuman(basicForm, npcData.Gender, npcData.Personality);
			player.SetCustomizeData(new CharacterCustomizeData(characterData));
			player.SetPartsByNpcData(npcData, (BasePlayer)null);
		}

		// Scale and move radius come from the character row, with SCALE as a percentage as in the
		// other spawn methods.
		player.transform.localScale = Vector3.one * (characterData.SCALE * 0.01f);
		player.MoveSystem.Radius = characterData.BOUNDSIZE / (float)characterData.SCALE;

		player.SetNpcStat(npcData);

		player.Init(npcData, IsBattleZone);

		return player;
	}

    /// <summary>
    /// Pet을 생성한다.
    /// </summary>
    public M2Pet SpawnPet(string monsterTableName)
    {
        M2Pet pet = null;
        //맵에 몬스터 데이타가 존재하지 않을 경우 몬스터 룰 데이타로 생성한다.
        Monster_Data data = M2TableDB.Monster.GetDataByNAME(monsterTableName);
        // Missing rows and rows with ID 0 or less return null.
        if (data == null || data.ID <= 0)
            return null;

        string basicForm = data.MESH;
        pet = SpawnObject<M2Pet>(M2ObjectType.Pet, basicForm);
        if (pet == null)
            return null;

        pet.InitMonster(basicForm);
        pet.SetPartsByMonsterData(data);
        pet.transform.localScale = Vector3.one * (data.SCALE * 0.01f);
        pet.MoveSystem.Radius = data.BOUNDSIZE / (float)data.SCALE;
        // The pet is initialized from the monster row, but it is not placed on the ground here.
        pet.Init(data);

        return pet;
    }

    /// <summary>
    /// 몬스터를 생성한다.
    /// </summary>
    /// <param name="instanceData"></param>
    /// <param name="pos"></param>
    /// <param name="dir"></param>
	public M2Monster SpawnMonster(SpawnInstance instanceData, Vector3 pos, Quaternion dir, SpawnEventData spawnData)
    {
        return SpawnMonster(instanceData.InstanceName, pos, dir, spawnData);
    }

    /// <summary>
    /// 컷신, 모습만 재현하는 용도로 M2Monster를 사용하고 초기화는 하지 않는다. 
    /// </summary>
    /// <param name="basicForm"></param>
    /// <param name="pos"></param>
    /// <param name="dir"></param>
    /// <returns></returns>
    public GameObject SpawnCutscene(string basicForm, Vector3 pos, Quaternion dir)
    {
        // Uses object type index 63 directly through ResourceMgr and is not added to mObjectList,
        // so DespawnAllObjectsOfType and Reset do not release it.
        const int CUTSCENE_OBJECT_TYPE = 63;
        GameObject cutsceneMonster = ResourceMgr.Instance.SpawnObject(basicForm, CUTSCENE_OBJECT_TYPE, false);

        cutsceneMonster.transform.position = pos;
        cutsceneMonster.transform.rotation = dir;

        // Uses the field rather than the UnitRoot property, so no root is created here. The object
        // keeps its pooled parent when no root exists yet.
        if (mUnitRoot != null)
            cutsceneMonster.transform.SetParent(mUnitRoot.transform);

        return cutsceneMonster;
    }

	public M2Monster SpawnMonster(string name, Vector3 pos, Quaternion dir, SpawnEventData spawnData)
	{
		Monster_Data data = M2TableDB.Monster.GetDataByNAME(name);
		if (data == null || data.ID <= 0)
			return null;

		string basicForm = data.MESH;
		M2Monster monster = null;
		// A MESH value of "0" with a CHARACTER name means a human-shaped monster built from the
		// character's customize data. Otherwise the monster mesh is used directly.
		if (basicForm == "0" && data.CHARACTER != "0")
		{
			Character_Data characterData = M2TableDB.Character.GetDataByNAME(data.CHARACTER);
			if (characterData != null && characterData.ID > 0)
			{
				CharacterCustomizeData customizeData = new CharacterCustomizeData(characterData);
				basicForm = M2ObjectHelper.GetPcBasicForm(customizeData.Gender);
				monster = SpawnObject<M2Monster>(M2ObjectType.Monster, basicForm);
				if (monster != null)
				{
					monster.InitHuman(basicForm, customizeData.Gender);
					monster.SetCustomizeData(customizeData);
					monster.SetPartsByCharacterData(characterData);
				}
			}
		}
		else
		{
			monster = SpawnObject<M2Monster>(M2ObjectType.Monster, basicForm);
			if (monster != null)
			{
				monster.InitMonster(basicForm);
				monster.SetPartsByMonsterData(data);
			}
		}

		if (monster == null)
		{
			basicForm = "MON_ORC@ORC_HUNTER";
			monster = SpawnObject<M2Monster>(M2ObjectType.Monster, basicForm);
			if (monster == null)
			{
				return null;
			}
		}

		monster.Init(data, spawnData);

		// The rotation is set after placement, because this PlaceOnGround overload applies
		// Quaternion.identity. If no NavMesh is found within range, the position is left
		// unchanged.
		PlaceOnGround(monster.gameObject, pos);

		monster.transform.rotation = dir;

		monster.transform.localScale = Vector3.one * (data.SCALE * 0.01f);
		monster.MoveSystem.Radius = data.BOUNDSIZE / (float)data.SCALE;
		// The AI start position is the requested position, not the NavMesh point the monster was
		// snapped to.
		monster.AISystem.SetStartPosition(pos);

		return monster;
	}

	/// <summary>
	/// 기본적인 설정을 하지 않고 그림자 부착 여부만 지정해 몬스터만 생성
	/// </summary>
	/// <param name="name"></param>
	/// <param name="attachShadow"></param>
	/// <returns></returns>
	public M2Monster SpawnMonster(string name, bool attachShadow)
	{
        // The static shadow flag is swapped only around this one spawn and then restored, so later
        // spawns keep the previous setting.
        bool tempAttach = M2CharacterBase.AttachShadowOnInit;

        M2CharacterBase.AttachShadowOnInit = attachShadow;
        M2Monster monster = SpawnMonster(name, Vector3.zero, Quaternion.identity, null);
        M2CharacterBase.AttachShadowOnInit = tempAttach;
		return monster;
	}

	/// <summary>
	/// 전투모드의 수비타워를 생성한다.
	/// </summary>
	/// <param name="buildingSpawnData"></param>
	/// <param name="pos"></param>
	/// <param name="dir"></param>
	/// <returns></returns>
	public M2CombatGuardTower SpawnCombatGuardTower(TownBattleObjectBuilding buildingSpawnData, Vector3 pos, Quaternion dir, List<ISkillInfo> additionalSkillList)
	{
		// Requires spawn data, building data, a level above 0, a building row with a positive ID
		// and a monster row named after the instance. Any failure returns null.
		if (buildingSpawnData == null)
			return null;

		BuildingDataBase buildingInfo = buildingSpawnData.BuildingData;
		if (buildingInfo == null)
			return null;

		if (buildingInfo.Level <= 0)
			return null;

		Building_Data data = M2TableDB.Building.GetDataByID(buildingInfo.BuildingTableId);
		if (data.ID <= 0)
			return null;


		Monster_Data monsterData = M2TableDB.Monster.GetDataByNAME(buildingSpawnData.InstanceName);
		if (monsterData == null || monsterData.ID <= 0)
			return null;


		string basicForm = monsterData.MESH;
		M2CombatGuardTower tower = null;
		tower = SpawnObject<M2CombatGuardTower>(M2ObjectType.CombatGuardTower, basicForm);

		if (tower == null)
			return null;

		// The tower body and parts come from the monster row, and tower behaviour is set up from
		// the building info with the extra skills.
		tower.InitMonster(basicForm);
		tower.SetPartsByMonsterData(monsterData);
		tower.InitGuardTower(buildingInfo, monsterData, additionalSkillList);


		PlaceOnGround(tower.gameObject, pos);
		float scale = GBuildingHelper.GetScale(data, buildingInfo.Level) * 0.01f;
		tower.transform.localScale = Vector3.one * scale;

		tower.transform.rotation = dir;

		tower.transform.localScale = Vector3.one * (monsterData.SCALE * 0.01f);
		tower.MoveSystem.Radius = monsterData.BOUNDSIZE / (float)monsterData.SCALE;
		tower.AISystem.SetStartPosition(pos);
		// The key is taken from the spawn data and the object counts as an allied NPC.
		tower.SetObjectKey(buildingSpawnData.ObjectKey, StageObjectKind.AllyNpc);

		return tower;
	}

	public M2AllyMob SpawnAllyMob(SpawnInstance instanceData, Vector3 pos, Quaternion dir, SpawnEventData spawnData)
    {
        return SpawnAllyMob(instanceData.InstanceName, pos, dir, spawnData);
    }

	public M2AllyMob SpawnAllyMob(string name, Vector3 pos, Quaternion dir, SpawnEventData spawnData)
    {
		Monster_Data data = M2TableDB.Monster.GetDataByNAME(name);
		if (data == null || data.ID <= 0)
			return null;

		string basicForm = data.MESH;
		M2AllyMob mob = null;
        // Follows the same mesh choice and fallback as SpawnMonster, but the character row's ID is
        // not checked here.
        if (basicForm == "0" && data.CHARACTER != "0")
        {
            Character_Data characterData = M2TableDB.Character.GetDataByNAME(data.CHARACTER);

            if(characterData != null)
            {
                CharacterCustomizeData customizeData = new CharacterCustomizeData(characterData);
                basicForm = M2ObjectHelper.GetPcBasicForm(customizeData.Gender);
                mob = SpawnObject<M2AllyMob>(M2ObjectType.AllyMob, basicForm);
                if (mob != null)
                {
                    mob.InitHuman(basicForm, customizeData.Gender);
                    mob.SetCustomizeData(customizeData);
                    mob.SetPartsByCharacterData(characterData);
                }
            }
        }
        else
        {
            mob = SpawnObject<M2AllyMob>(M2ObjectType.AllyMob, basicForm);
            if (mob != null)
            {
                mob.InitMonster(basicForm);
                mob.SetPartsByMonsterData(data);
            }
        }

        if (mob == null)
        {
            basicForm = "MON_ORC@ORC_HUNTER";
            mob = SpawnObject<M2AllyMob>(M2ObjectType.AllyMob, basicForm);
            if (mob == null)
            {
                return null;
            }
        }

        // Placement happens after Init, and the rotation is set afterwards because the
        // position-only PlaceOnGround resets it to identity.
        mob.Init(data, spawnData);

        PlaceOnGround(mob.gameObject, pos);

        mob.transform.rotation = dir;

        mob.transform.localScale = Vector3.one * (data.SCALE * 0.01f);
        mob.MoveSystem.Radius = data.BOUNDSIZE / (float)data.SCALE;
        mob.AISystem.SetStartPosition(pos);

        return mob;
    }

	/// <summary>
	/// 침입자 설정 - 친구 정보로 Npc 생성
	/// </summary>
	/// <param name="data"></param>
	/// <param name="ppcClassData"></param>
	/// <param name="pos"></param>
	/// <param name="forward"></param>
	/// <param name="index"></param>
	public M2BreakInFriend SpawnBreakInFriend(StagePcData data, PpcClassData ppcClassData, Vector3 pos, Vector3 forward, int index)
	{
		string basicForm = M2ObjectHelper.GetPcBasicForm(data.Gender);
		M2BreakInFriend friendNpc = SpawnObject<M2BreakInFriend>(M2ObjectType.BreakInFriend, basicForm);
		if (friendNpc == null)
			return null;

		friendNpc.InitHuman(basicForm, data.Gender, data.Personality);
		friendNpc.SetCustomizeData(data.CustomizeData);

		// rotation을 계산하기전에 먼저 y값만 위치시키기 때문에
		// nevemeshagent가 있으면 오프셋이 적용되는 문제가 발생한다.

		Quaternion rotation = Quaternion.LookRotation(forward);

		// The forward vector becomes the rotation before placement, so PlaceOnGround sets the
		// facing and position together.
		PlaceOnGround(friendNpc.gameObject, pos, rotation);


		// Stats come from the precomputed info when it exists, otherwise from the class data and
		// its equipment with no guild skills or buff.
		SimpleBattleObjInfo simpleInfo = ppcClassData.GetSimpleBattleObjInfo();
		if (simpleInfo != null)
		{
			friendNpc.SetPcClassStat(simpleInfo, null);
		}
		else
		{
			friendNpc.SetPcClassStat(ppcClassData, ppcClassData.EquipDatas, null, null);
		}

		friendNpc.Init(data, ppcClassData, index);

		// The friend is registered with the level controller's summon manager, so the level
		// controller must already have been created by InitWorldController.
		mLevelController.SummonManager.AddBreakInFriend(friendNpc);

		return friendNpc;
	}

	/// <summary>
	///  침입자 용도 npc
	/// </summary>
	public M2BreakInNpc SpawnBreakInNpc(NpcCacheData npcCacheData)
	{
		// Cached NPC data is wrapped in stage NPC data, whose NpcClassData drives the mesh choice
		// and stats.
		M2Client.StageNpcData stageNpcData = new M2Client.StageNpcData(npcCacheData);

		NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(stageNpcData.NpcClassData.ClassId);
		if (npcClassData == null)
		{
			return null;
		}


		bool isMonster = npcClassData.IsMonsterNpc();
		Character_Data characterData = M2TableDB.Character.GetDataByID(stageNpcData.NpcClassData.CharacterTableId);

		string basicForm;
		if (isMonster)
		{
			basicForm = characterData.MESH;
		}
		else
		{
			basicForm = M2ObjectHelper.GetPcBasicForm(stageNpcData.NpcClassData.Gender);
		}

		M2BreakInNpc breakInNpc = SpawnObject<M2BreakInNpc>(M2ObjectType.BreakInNpc, basicForm);
		if (breakInNpc == null)
		{
			return null;
		}

		if (isMonster)
		{
			breakInNpc.InitMonster(basicForm, characterData.PERSONALITY);
			breakInNpc.SetPartsByMonsterCharacterData(characterData);
		}
		else
		{
			breakInNpc.InitHuman(basicForm, stageNpcData.NpcClassData.Gender, stageNpcData.NpcClassData.Personality);

			if (characterData != null)
			{
				// Human break-in NPCs get customize data only when the character row was found.
				breakInNpc.SetCustomizeData(new CharacterCustomizeData(characterData));
			}
		}

		breakInNpc.transform.localScale = Vector3.one * (characterData.SCALE * 0.01f);
		breakInNpc.MoveSystem.Radius = characterData.BOUNDSIZE / (float)characterData.SCALE;

		// Stats use the stage data's equipment without guild skills or buff.
		breakInNpc.SetNpcStat(stageNpcData.NpcClassData, stageNpcData.EquipDatas, null, null);

		breakInNpc.Init(stageNpcData);

		return breakInNpc;
	}

	/// <summary>
	///  침입자 용도 npc
	/// </summary>
	public M2BreakInNpc SpawnBreakInNpc(NpcClassData npcData)
	{
		// Same shape as the cache-data overload, but built from class data directly with the
		// simpler stat setup.
		NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);
		if (npcClassData == null)
		{
			return null;
		}


		bool isMonster = npcClassData.IsMonsterNpc();
		Character_Data characterData = M2TableDB.Character.GetDataByID(npcData.CharacterTableId);

		string basicForm;
		if (isMonster)
		{
			basicForm = characterData.MESH;
		}
		else
		{
			basicForm = M2ObjectHelper.GetPcBasicForm(npcData.Gender);
		}

		M2BreakInNpc breakInNpc = SpawnObject<M2BreakInNpc>(M2ObjectType.BreakInNpc, basicForm);
		if (breakInNpc == null)
		{
			return null;
		}

		if (isMonster)
		{
			breakInNpc.InitMonster(basicForm, characterData.PERSONALITY);
			breakInNpc.SetPartsByMonsterCharacterData(characterData);
		}
		else
		{
			breakInNpc.InitHuman(basicForm, npcData.Gender, npcData.Personality);

			if (characterData != null)
			{
				breakInNpc.SetCustomizeData(new CharacterCustomizeData(characterData));
			}
		}

		breakInNpc.transform.localScale = Vector3.one * (characterData.SCALE * 0.01f);
		breakInNpc.MoveSystem.Radius = characterData.BOUNDSIZE / (float)characterData.SCALE;

		breakInNpc.SetNpcStat(npcData);

		breakInNpc.Init(npcData);

		return breakInNpc;
	}

	public M2BreakInNpc SpawnGuildShareNpc(GuildNpcCacheData npcCacheData)
	{
		// Guild shared NPCs are built like break-in NPCs, but their stats include the local
		// player's guild skill levels and the friend party passive buff.
		M2Client.StageNpcData stageNpcData = new M2Client.StageNpcData(npcCacheData.NpcCacheData);

		NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(stageNpcData.ClassId);
		if (npcClassData == null)
		{
			return null;
		}


		bool isMonster = npcClassData.IsMonsterNpc();
		Character_Data characterData = M2TableDB.Character.GetDataByID(stageNpcData.CharacterTableId);

		string basicForm;
		if (isMonster)
		{
			basicForm = characterData.MESH;
		}
		else
		{
			basicForm = M2ObjectHelper.GetPcBasicForm(stageNpcData.Gender);
		}

		M2BreakInNpc breakInNpc = SpawnObject<M2BreakInNpc>(M2ObjectType.BreakInNpc, basicForm);
		if (breakInNpc == null)
		{
			return null;
		}

		if (isMonster)
		{
			breakInNpc.InitMonster(basicForm, characterData.PERSONALITY);
			breakInNpc.SetPartsByMonsterCharacterData(characterData);
		}
		else
		{
			breakInNpc.InitHuman(basicForm, stageNpcData.Gender, stageNpcData.Personality);

			if (characterData != null)
			{
				breakInNpc.SetCustomizeData(new CharacterCustomizeData(characterData));
			}
		}

		breakInNpc.transform.localScale = Vector3.one * (characterData.SCALE * 0.01f);
		breakInNpc.MoveSystem.Radius = characterData.BOUNDSIZE / (float)characterData.SCALE;

		breakInNpc.SetNpcStat((NpcClassData)stageNpcData, stageNpcData.EquipDatas, Player.Instance.GuildSkillLv, GBattleZoneHelper.FriendPartyPassiveBuffData);

		// The owner's PC id is passed so the NPC is initialized as a guild NPC rather than through
		// Init.
		breakInNpc.InitGuildNpc(npcCacheData.OwnerPcId, stageNpcData);

		return breakInNpc;
	}

	/// <summary>
	/// 침입자 - 다른 유저의 정보로 적 플레이어 생성
	/// </summary>
	/// <param name="data"></param>
	/// <param name="ppcClassData"></param>
	/// <param name="pos"></param>
	/// <param name="forward"></param>
	/// <param name="index"></param>
	/// <param name="spawnData"></param>
	/// <returns></returns>
	public M2EnemyPlayer SpawnBreakInEnemyPlayer(StagePcData data, PpcClassData ppcClassData, Vector3 pos, Vector3 forward, int index, SpawnEventData spawnData)
	{

		// rotation을 계산하기전에 먼저 y값만 위치시키기 때문에
		// nevemeshagent가 있으면 오프셋이 적용되는 문제가 발생한다.
		Quaternion rotation = Quaternion.LookRotation(forward);

		// Spawned as an enemy player with spawn point index 0, and then the object key is replaced
		// with the PC's DB id and class.
		M2EnemyPlayer enemy = SpawnEnemyPlayer(data, ppcClassData, pos, rotation, 0, spawnData);
		if (enemy == null)
		{
			return null;
		}

		enemy.SetObjectKey(StageObjectKind.EnemyPlayer, data.PcDbId, ppcClassData.ClassId);

		return enemy;
	}

	/// <summary>
	/// 침입자 - 스테이지 Npc의 정보로 Npc 생성
	/// </summary>
	/// <param name="data"></param>
	/// <param name="pos"></param>
	/// <param name="dir"></param>
	public M2EnemyNpc SpawnEnemyNpc(M2Client.StageNpcData data, Vector3 pos, Quaternion dir,
		List<byte> guildSkillList = null, NewPartyBuffData partyBuffData = null)
	{
		// A missing NPC class row returns null before anything is spawned.
		NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(data.NpcClassData.ClassId);
		if (npcClassData == null)
			return null;

		bool isMonster = npcClassData.IsMonsterNpc();
		Character_Data characterData = M2TableDB.Character.GetDataByID(data.NpcClassData.CharacterTableId);

		string basicForm;
		if (isMonster)
		{
			basicForm = characterData.MESH;
		}
		else
		{
			basicForm = M2ObjectHelper.GetPcBasicForm(data.NpcClassData.Gender);
		}

		M2EnemyNpc enemyNpc = SpawnObject<M2EnemyNpc>(M2ObjectType.EnemyNpc, basicForm);
		if (enemyNpc == null)
			return null;

		if (isMonster)
		{
			enemyNpc.InitMonster(basicForm, characterData.PERSONALITY);
			enemyNpc.SetPartsByMonsterCharacterData(characterData);
		}
		else
		{
			enemyNpc.InitHuman(basicForm, data.NpcClassData.Gender, data.NpcClassData.Personality);

			if (characterData != null)
			{
				enemyNpc.SetCustomizeData(new CharacterCustomizeData(characterData));
			}
		}

		// Position and facing are applied together before scale, radius and stats.
		PlaceOnGround(enemyNpc.gameObject, pos, dir);


		enemyNpc.transform.localScale = Vector3.one * (characterData.SCALE * 0.01f);
		enemyNpc.MoveSystem.Radius = characterData.BOUNDSIZE / (float)characterData.SCALE;


		// Precomputed stats take precedence. Otherwise the class data, equipment, guild skills and
		// buff are combined.
		SimpleBattleObjInfo simpleInfo = data.GetSimpleBattleObjInfo();
		if (simpleInfo != null)
		{
			enemyNpc.SetNpcStat(simpleInfo, null);
		}
		else
		{
			enemyNpc.SetNpcStat(data.NpcClassData, data.EquipDatas, guildSkillList, partyBuffData);
		}

		enemyNpc.Init(data);

		return enemyNpc;
	}

    /// <summary>
    /// 렌더 정보로 거점의 다른 유저 캐릭터를 생성한다.
    /// </summary>
    public M2OutpostRemotePlayer SpawnOutpostRemotePlayer(RenderInfo renderInfo)
	{
		string basicForm = M2ObjectHelper.GetPcBasicForm(renderInfo.Gender);
		M2OutpostRemotePlayer remotePlayer = SpawnObject<M2OutpostRemotePlayer>(M2ObjectType.OutpostPlayer, basicForm);
		if (remotePlayer == null)
		{
			return null;
		}

        // Remote outpost players always start with personality 1. Their look comes from the render
        // info, and they are not placed on the ground here.
        const int INIT_DEFAULT_PERSONALITY = 1;
        remotePlayer.InitHuman(basicForm, renderInfo.Gender, INIT_DEFAULT_PERSONALITY);

        remotePlayer.SetRenderInfo(renderInfo, true);

        return remotePlayer;
    }

	/// <summary>
	/// 다른 유저를 생성한다.
	/// </summary>
	/// <param name="data"></param>
	/// <param name="ppcClassData"></param>
	/// <param name="spawnPointData"></param>
	/// <returns></returns>
	public M2RemotePlayer SpawnRemotePlayer(StagePcData data, PpcClassData ppcClassData, SpawnPointData spawnPointData, SpawnEventData spawnData, List<byte> guildSkillList, NewPartyBuffData partyBuffData)
	{
		// The remote player is not positioned here. Only the spawn point's index is passed to
		// Init.
		string basicForm = M2ObjectHelper.GetPcBasicForm(data.Gender);
		M2RemotePlayer remotePlayer = SpawnObject<M2RemotePlayer>(M2ObjectType.RemotePlayer, basicForm);
		if (remotePlayer == null)
		{
			return null;
		}

		remotePlayer.InitHuman(basicForm, data.Gender, data.Personality);

		remotePlayer.SetCustomizeData(data.CustomizeData);

		SimpleBattleObjInfo simpleInfo = ppcClassData.GetSimpleBattleObjInfo();
		if (simpleInfo != null)
		{
			remotePlayer.SetPcClassStat(simpleInfo, null);
		}
		else
		{
			remotePlayer.SetPcClassStat(ppcClassData, ppcClassData.EquipDatas, guildSkillList, partyBuffData);
		}

		remotePlayer.Init(data, ppcClassData, spawnPointData.Index, spawnData);

		return remotePlayer;
	}

	/// <summary>
	/// 다른 유저(Player)를 생성한다.
	/// </summary>
	/// <param name="data"></param>
	/// <param name="ppcClassData"></param>
	/// <param name="pos"></param>
	/// <param name="dir"></param>
	/// <returns></returns>
	public M2EnemyPlayer SpawnEnemyPlayer(StagePcData data, PpcClassData ppcClassData, Vector3 pos, Quaternion dir, int spawnPointIndex, SpawnEventData spawnData)
	{
		string basicForm = M2ObjectHelper.GetPcBasicForm(data.Gender);
		// Placed with the given facing before its stats are set.
		M2EnemyPlayer remotePlayer = SpawnObject<M2EnemyPlayer>(M2ObjectType.EnemyPlayer, basicForm);
		if (remotePlayer == null)
		{
			return null;
		}

		remotePlayer.InitHuman(basicForm, data.Gender, data.Personality);

		remotePlayer.SetCustomizeData(data.CustomizeData);

		PlaceOnGround(remotePlayer.gameObject, pos, dir);

		SimpleBattleObjInfo info = ppcClassData.GetSimpleBattleObjInfo();
		if (info != null)
		{
			remotePlayer.SetPcClassStat(info, null);
		}
		else
		{
			remotePlayer.SetPcClassStat(ppcClassData, ppcClassData.EquipDatas, null, null);
		}

		remotePlayer.Init(data, ppcClassData, spawnPointIndex, spawnData);


		return remotePlayer;
	}

	public M2Friend SpawnFriend(StagePcData data, PpcClassData ppcClassData, Vector3 pos)
	{
		// The friend is placed with identity rotation and gets stats without guild skills or buff.
		string basicForm = M2ObjectHelper.GetPcBasicForm(data.Gender);
		M2Friend friend = SpawnObject<M2Friend>(M2ObjectType.Friend, basicForm);
		if (friend == null)
			return null;

		friend.InitHuman(basicForm, data.Gender, data.Personality);

		friend.SetCustomizeData(data.CustomizeData);

		PlaceOnGround(friend.gameObject, pos);

		friend.SetPcClassStat(ppcClassData, ppcClassData.EquipDatas, null, null);
		friend.Init(data.PcDbId, ppcClassData, IsBattleZone);

		return friend;
	}





    /// <summary>
    /// 지역에서 사용될 NPC를 생성하기 위해서 만들어진 함수
    /// 통신으로 받아온 리스트를 이용해서 NPC 종류별로 데이터들을 생성해둔다.
    /// </summary>
    /// <param name="npcData"></param>
    public M2Npc SpawnNpc(NpcClassData npcData)
    {
        // Null data or an unknown class id returns null.
        if (npcData == null)
        {
            return null;
        }

        // Evolved전의 NPC_Class_Data을 가져옴
        NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);
        if (npcClassData == null)
        {
            return null;
        }


        // Monster NPCs use the character mesh and monster parts. Human NPCs use the gender body,
        // character customize data and their NPC data parts.
        bool isMonster = npcClassData.IsMonsterNpc();

        // Evolved 마다 NPC_Class_Data가 다르기 때문에 Character_Data이랑 NPC_Class_Data의 연계는 변신이 필요한 NPC가 아니면 알 수 없다
        // 이를 보완하기 위해 NPC_Class_Data에서 가져온 NPC_Character는 Evolve가 되지 않은 캐릭터일것이니
        // Evolve캐릭터 데이터는 다른 방식으로 추적하여 찾아낸다.
        Character_Data characterData = M2TableDB.Character.GetDataByID(npcData.CharacterTableId);

        string basicForm;
        if (isMonster)
        {
            basicForm = characterData.MESH;
        }
        else
        {
            basicForm = M2ObjectHelper.GetPcBasicForm(npcData.Gender);
        }
        M2Npc npc = SpawnObject<M2Npc>(M2ObjectType.Npc, basicForm);
        if (npc == null)
        {
            return null;
        }

        if (isMonster)
        {
            npc.InitMonster(basicForm, characterData.PERSONALITY);
            npc.SetPartsByMonsterCharacterData(characterData);
        }
        else
        {
            npc.InitHuman(basicForm, npcData.Gender, npcData.Personality);

            npc.SetCustomizeData(new CharacterCustomizeData(characterData));

            npc.SetPartsByNpcData(npcData, (BasePlayer)null);
        }
        
        npc.transform.localScale = Vector3.one * (characterData.SCALE * 0.01f);
        npc.MoveSystem.Radius = characterData.BOUNDSIZE / (float)characterData.SCALE;

        npc.SetNpcStat(npcData);

        npc.Init(npcData, IsBattleZone);

        return npc;
    }

	/// <summary>
	/// 전장 진입시 이펙트 설정을 위해 클래스 정보 입력 받음
	/// </summary>
	/// <param name="stageNpcData"></param>
	/// <returns></returns>
	public M2Npc SpawnNpcPvP(M2Client.StageNpcData stageNpcData, List<byte> guildSkillList, NewPartyBuffData partyBuffData)
	{
		// Null stage data or a missing NpcClassData returns null.
		if (stageNpcData == null || stageNpcData.NpcClassData == null)
		{
			return null;
		}

		NpcClassData npcData = stageNpcData.NpcClassData;
		// Evolved전의 NPC_Class_Data을 가져옴
		NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);
		if (npcClassData == null)
		{
			return null;
		}


		bool isMonster = npcClassData.IsMonsterNpc();

		// Evolved 마다 NPC_Class_Data가 다르기 때문에 Character_Data이랑 NPC_Class_Data의 연계는 변신이 필요한 NPC가 아니면 알 수 없다
		// 이를 보완하기 위해 NPC_Class_Data에서 가져온 NPC_Character는 Evolve가 되지 않은 캐릭터일것이니
		// Evolve캐릭터 데이터는 다른 방식으로 추적하여 찾아낸다.
		Character_Data characterData = M2TableDB.Character.GetDataByID(npcData.CharacterTableId);

		string basicForm;
		if (isMonster)
		{
			basicForm = characterData.MESH;
		}
		else
		{
			basicForm = M2ObjectHelper.GetPcBasicForm(npcData.Gender);
		}
		M2Npc npc = SpawnObject<M2Npc>(M2ObjectType.Npc, basicForm);
		if (npc == null)
		{
			return null;
		}

		if (isMonster)
		{
			npc.InitMonster(basicForm, characterData.PERSONALITY);
			npc.SetPartsByMonsterCharacterData(characterData);
		}
		else
		{
			npc.InitHuman(basicForm, npcData.Gender, npcData.Personality);

			npc.SetCustomizeData(new CharacterCustomizeData(characterData));

			// Equipment visibility follows the local player's setting for this NPC's DB id.
			bool isVisibleEquip = Player.Instance.IsNpcClassVisibleLookEquipment(npcData.DbId);
			npc.SetPartsByNpcData(npcData, stageNpcData.EquipDatas, isVisibleEquip);
		}

		npc.transform.localScale = Vector3.one * (characterData.SCALE * 0.01f);
		npc.MoveSystem.Radius = characterData.BOUNDSIZE / (float)characterData.SCALE;

		SimpleBattleObjInfo simpleInfo = stageNpcData.GetSimpleBattleObjInfo();
		if (simpleInfo != null)
		{
			npc.SetNpcStat(simpleInfo, partyBuffData);
		}
		else
		{
			npc.SetNpcStat(npcData, stageNpcData.EquipDatas, guildSkillList, partyBuffData);
		}

		npc.Init(npcData, IsBattleZone);

		return npc;
	}

	public M2Npc SpawnTutorialNpc(Tutorial_Character_Data data)
    {
        // The NPC class row is looked up by class name, and the character row by the name stored
        // in that row.
        NPC_Class_Data npcData = M2TableDB.NPC_Class.GetDataByCLASS(data.NPC_CLASS);
        if (npcData == null)
            return null;

        Character_Data tableData = M2TableDB.Character.GetDataByNAME(npcData.CHARACTER);
        CharacterCustomizeData customizeData = new CharacterCustomizeData(tableData);

        string basicForm = M2ObjectHelper.GetPcBasicForm(customizeData.Gender);
        M2Npc npc = SpawnObject<M2Npc>(M2ObjectType.Npc, basicForm);
        if (npc == null)
            return null;

        npc.InitHuman(basicForm, customizeData.Gender, 0, tableData.PERSONALITY);
        npc.SetCustomizeData(customizeData);

        npc.SetPartsByCharacterData(tableData);
        npc.SetTutorialCharacterStat(data);

        // Tutorial NPCs are initialized through InitTutorial instead of Init, and they are not
        // placed here.
        npc.InitTutorial(data);

        return npc;
    }

    /// <summary>
    /// 하늘섬 생성
    /// </summary>
    /// <param name="point"></param>
    /// <param name="resourceName"></param>
    /// <param name="name"></param>
    public M2SkyIsle SpawnSkyIsle(SpawnPointData point, string resourceName, string name)
    {
		// An empty or "0" resource name falls back to the empty sky isle resource.
		if (StringExt.IsNullOrEmtpyOrZero(resourceName))
		{
			resourceName = "OBJ_WORLDMAP@EMPTY_SKYISLE";
		}

        M2SkyIsle skyIsle = null;
        // The sky isle type decides both the component class and the mesh. Types not listed return
        // null without Init.
        switch (point.SkyIsle.Type)
        {
            case M2ObjectType.SKYISLE_START:
				// 디스패치 스카이 아일은 건물 레벨로 메쉬가 변한다.
				M2Client.BuildingData dispatchBuildingData = Player.Instance.GetBuildingData(BuildingCategory.DISPATCH_ROOT, true, 0);
				Building_Data dispatchTableData = dispatchBuildingData.GetTableData();
				skyIsle = SpawnObject<M2DispatchSkyIsle>(M2ObjectType.SKYISLE_START, GBuildingHelper.GetMesh2(dispatchTableData, dispatchBuildingData.Level));
                break;
			case M2ObjectType.AbyssalTowerSkyIsle:
				skyIsle = SpawnObject<M2AbyssalTowerSkyIsle>(M2ObjectType.AbyssalTowerSkyIsle, resourceName);
				break;
            case M2ObjectType.TownSkyIsle:
                skyIsle = SpawnObject<M2TownSkyIsle>(M2ObjectType.TownSkyIsle, resourceName);

                // The town root is the isle's first child when it has one, otherwise the isle's
                // own transform.
                WorldMapTownRoot = skyIsle.transform;
                if (skyIsle.transform.childCount > 0)
                {
                    WorldMapTownRoot = skyIsle.transform.GetChild(0);
                }
                break;
            case M2ObjectType.OutPostSkyIsle:
                // The outpost mesh depends on the player's faction, and resourceName is ignored.
                // Without a player instance nothing is spawned.
                if (Player.Instance != null)
                {
                    if (Player.Instance.Faction == Faction.CELESTIAL)
                        skyIsle = SpawnObject<M2OutpostSkyIsle>(M2ObjectType.OutPostSkyIsle, M2SharedConfig.Instance.OUTPOST_MESH_CELESTIAL);
                    else
                        skyIsle = SpawnObject<M2OutpostSkyIsle>(M2ObjectType.OutPostSkyIsle, M2SharedConfig.Instance.OUTPOST_MESH_DEMONIC);
                }
                break;
            case M2ObjectType.LandSkyIsle:
                skyIsle = SpawnObject<M2LandSkyIsle>(M2ObjectType.LandSkyIsle, resourceName);
                break;

            case M2ObjectType.SpotSkyIsle:
                skyIsle = SpawnObject<M2SpotSkyIsle>(M2ObjectType.SpotSkyIsle, resourceName);
                break;
			case M2ObjectType.EventSpotRootSkyIsle:
				skyIsle = SpawnObject<M2EventSpotRootSkyIsle>(M2ObjectType.EventSpotRootSkyIsle, resourceName);
				break;
			case M2ObjectType.EventSpotSkyIsle:
				skyIsle = SpawnObject<M2EventSpotSkyIsle>(M2ObjectType.EventSpotSkyIsle, resourceName);
				break;
            case M2ObjectType.PvpRootSkyIsle:
                skyIsle = SpawnObject<M2PvpRootSkyIsle>(M2ObjectType.PvpRootSkyIsle, resourceName);
                break;

			case M2ObjectType.RealTimePvpRootSkyIsle:
				skyIsle = SpawnObject<M2RealTimePvpRootSkyIsle>(M2ObjectType.RealTimePvpRootSkyIsle, resourceName);
				break;
			
			case M2ObjectType.PvpSkyIsle:
				skyIsle = SpawnObject<M2PvpSkyIsle>(M2ObjectType.PvpSkyIsle, resourceName);
                break;
            case M2ObjectType.RaidRootSkyIsle:
                skyIsle = SpawnObject<M2RaidRootSkyIsle>(M2ObjectType.RaidRootSkyIsle, resourceName);
                break;
            case M2ObjectType.RaidSkyIsle:
                skyIsle = SpawnObject<M2RaidSkyIsle>(M2ObjectType.RaidSkyIsle, resourceName);
                break;
			case M2ObjectType.GuildSkyIsle:
				skyIsle = SpawnObject<M2GuildSkyIsle>(M2ObjectType.GuildSkyIsle, resourceName);
				break;
            case M2ObjectType.BattleFieldSkyIsle:
                skyIsle = SpawnObject<M2BattleFieldSkyIsle>(M2ObjectType.BattleFieldSkyIsle, resourceName);
                break;
			case M2ObjectType.RealTimePvpSkyIsle:
				skyIsle = SpawnObject<M2RealTimePvpSkyIsle>(M2ObjectType.RealTimePvpSkyIsle, resourceName);
				break;
			case M2ObjectType.RealTimePvp3vs3SkyIsle:
				skyIsle = SpawnObject<M2RealTimePvp3vs3SkyIsle>(M2ObjectType.RealTimePvp3vs3SkyIsle, resourceName);
				break;
			case M2ObjectType.AsyncPvpSkyIsle:
				skyIsle = SpawnObject<M2AsyncPvpSkyIsle>(M2ObjectType.AsyncPvpSkyIsle, resourceName);
				break;
			case M2ObjectType.AsyncPvp3vs3SkyIsle:
				skyIsle = SpawnObject<M2AsyncPvp3vs3SkyIsle>(M2ObjectType.AsyncPvp3vs3SkyIsle, resourceName);
				break;
			case M2ObjectType.TroubledAreas:
				skyIsle = SpawnObject<M2TroubledAreasSkyIsle>(M2ObjectType.TroubledAreas, resourceName);
				break;
			case M2ObjectType.RankRobPvpSkyIsle:
                skyIsle = SpawnObject<M2RankRobPvpSkyIsle>(M2ObjectType.RankRobPvpSkyIsle, resourceName);
                break;
        }
        if(skyIsle != null)
        {
            // Init runs only when a sky isle was spawned.
            skyIsle.Init(point, name);
        }

        return skyIsle;
    }


	/// <summary>
	/// 포토스튜디오에서 섬 생성하기
	/// </summary>
	/// <param name="landTableId"></param>
	/// <returns></returns>
	public M2LandSkyIsle SpawnSkyIsleByPhotoStudio(int landTableId)
	{
		// An id missing from the Land table returns null.
		if (M2TableDB.Land.rowsByID.ContainsKey(landTableId) == false)
		{
			return null;
		}

		Land_Data landData = M2TableDB.Land.GetDataByID(landTableId);
		
		M2LandSkyIsle skyIsle = SpawnObject<M2LandSkyIsle>(M2ObjectType.LandSkyIsle, landData.SKYISLE_MESH);
		// The mask shader is applied to the isle. No Init is called and no placement is done.
		GraphicUtil.SetMaskShader(skyIsle.gameObject);
		return skyIsle;
	}

    /// <summary>
    /// 스카이 아일 Deco
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public GameObject SpawnSkyIsleDeco(SpawnPointData data)
    {
        // Spawned directly through ResourceMgr, so the decoration is not tracked in mObjectList.
        // Its transform is set in local space.
        GameObject deco = ResourceMgr.Instance.SpawnObject(data.ResourceName);
        if (deco == null)
            return null;

        GraphicUtil.SetMaskShader(deco);

        deco.transform.localPosition = SpawnDataUtil.GetPosition(data);
        deco.transform.localScale = SpawnDataUtil.GetScale(data);
        deco.transform.localRotation = SpawnDataUtil.GetSkyIsleDecoRotation(data);
        return deco;
    }


    /// <summary>
    /// 마을 건물 생성
    /// </summary>
    /// <param name="data"></param>
    /// <param name="spawnPointData"></param>
    public M2TownBuilding SpawnTownBuilding(SiteData data, SpawnPointData spawnPointData)
    {
        string BasicForm = string.Empty;
        string buildingCategory = BuildingCategory.NONE.ToString();
        float scale = 1.0f;
        BuildingData building = data.Building;
        // Three cases pick the mesh. An empty site uses a fixed empty-lot mesh at scale 1. A level
        // 0 building waiting for construction uses the construction mesh. Any other building uses
        // its level mesh and category.
        if (building.BuildingTableId <= 0 || building.Category == BuildingCategory.NONE)
        {
            BasicForm = "OBJ_BUILDING@TOWN_EMPTY_01";
        }
        else if (building.State == BuildingState.CONSTRUCTION_READY && building.Level == 0)
        {
            Building_Data buildData = M2TableDB.Building.GetDataByID(building.BuildingTableId);
            BasicForm = buildData.CONSTRUCT_MESH;
            // Table scale is a percentage. Example: a table scale of 150 gives a localScale of
            // 1.5.
            scale = GBuildingHelper.GetScale(buildData, building.Level) * 0.01f;
        }
        else
        {
            Building_Data buildData = M2TableDB.Building.GetDataByID(building.BuildingTableId);
            BasicForm = GBuildingHelper.GetMesh(buildData, building.Level);
            buildingCategory = buildData.CATEGORY;
            scale = GBuildingHelper.GetScale(buildData, building.Level) * 0.01f;
        }

        // Buildings are parented under BuildingRoot instead of UnitRoot.
        M2TownBuilding tbuilding = SpawnObject<M2TownBuilding>(M2ObjectType.TownBuilding, BasicForm, BuildingRoot);

        // Placed by a raycast. The movement system's start position is then taken from the
        // resulting local position before scale is applied.
        PlaceOnGroundBuilding(tbuilding.gameObject, SpawnDataUtil.GetPosition(spawnPointData), SpawnDataUtil.GetDirection(spawnPointData));
        tbuilding.moveSystem.SetStartPosition(tbuilding.Tm.localPosition);
        tbuilding.Tm.localScale = Vector3.one * scale;

        // Shader Index 설정에 필요
        if (Player.Instance.IsBuiltByCategory(buildingCategory))
            tbuilding.moveSystem.SetIsBuilding(true);
        else
            tbuilding.moveSystem.SetIsBuilding(false);

		// Town buildings take part in map-mesh hiding. Combat town buildings below set the
		// opposite value.
		MapMeshInfo[] mapMeshInfos = tbuilding.GetComponentsInChildren<MapMeshInfo>();
		if (mapMeshInfos != null)
		{
			for (int i = 0; i < mapMeshInfos.Length; ++i)
			{
				mapMeshInfos[i].IgnoreHide = false;
			}
		}

		return tbuilding;
    }

	/// <summary>
	/// 마을 ANIMATED 건물 생성
	/// </summary>
	/// <param name="data"></param>
	/// <param name="spawnPointData"></param>
	public M2TownBuildingAnimated SpawnTownBuildingAnimated(SiteData data, SpawnPointData spawnPointData)
	{
		string BasicForm = string.Empty;
		string buildingCategory = BuildingCategory.NONE.ToString();
		float scale = 1.0f;
		BuildingData building = data.Building;
		if (building.BuildingTableId <= 0 || building.Category == BuildingCategory.NONE)
		{
			BasicForm = "OBJ_BUILDING@TOWN_EMPTY_01";
		}
		else if (building.State == BuildingState.CONSTRUCTION_READY && building.Level == 0)
		{
			Building_Data buildData = M2TableDB.Building.GetDataByID(building.BuildingTableId);
			BasicForm = buildData.CONSTRUCT_MESH;
			scale = GBuildingHelper.GetScale(buildData, building.Level) * 0.01f;
		}
		else
		{
			Building_Data buildData = M2TableDB.Building.GetDataByID(building.BuildingTableId);
			BasicForm = GBuildingHelper.GetMesh(buildData, building.Level);
			buildingCategory = buildData.CATEGORY;
			scale = GBuildingHelper.GetScale(buildData, building.Level) * 0.01f;
		}

		// Same mesh selection as SpawnTownBuilding, but the animated component is initialized with
		// the building category right after spawning.
		M2TownBuildingAnimated tbuilding = SpawnObject<M2TownBuildingAnimated>(M2ObjectType.TownBuildingAnimated, BasicForm, BuildingRoot);
		tbuilding.InitByCategory(building.Category);

		PlaceOnGroundBuilding(tbuilding.gameObject, SpawnDataUtil.GetPosition(spawnPointData), SpawnDataUtil.GetDirection(spawnPointData));
		tbuilding.moveSystem.SetStartPosition(tbuilding.Tm.localPosition);
		tbuilding.Tm.localScale = Vector3.one * scale;

		// Shader Index 설정에 필요
		if (Player.Instance.IsBuiltByCategory(buildingCategory))
			tbuilding.moveSystem.SetIsBuilding(true);
		else
			tbuilding.moveSystem.SetIsBuilding(false);

		return tbuilding;
	}

	public M2CombatTownBuilding SpawnCombatTownBuilding(TownBattleObjectBuilding buildingSpawnData, SpawnPointData spawnPointData, List<SytaVia.ISkillInfo> skillList)
	{
		// Requires spawn data, building data, a level above 0 and a building row with a positive
		// ID.
		if (buildingSpawnData == null)
			return null;

		BuildingDataBase buildingInfo = buildingSpawnData.BuildingData;
		if (buildingInfo == null)
			return null;

		if (buildingInfo.Level <= 0)
			return null;

		Building_Data data = M2TableDB.Building.GetDataByID(buildingInfo.BuildingTableId);
		if (data.ID <= 0)
			return null;

		M2CombatTownBuilding building = SpawnObject<M2CombatTownBuilding>(M2ObjectType.CombatTownBuilding, GBuildingHelper.GetMesh(data, buildingInfo.Level), BuildingRoot);
		if (building == null)
			return null;

		float scale = GBuildingHelper.GetScale(data, buildingInfo.Level) * 0.01f;
		building.Tm.localScale = Vector3.one * scale;

		// Shader Index 설정에 필요
		building.DisplayMaxDistance = 0.0f;

		PlaceOnGroundBuilding(building.gameObject, SpawnDataUtil.GetPosition(spawnPointData), SpawnDataUtil.GetDirection(spawnPointData));
		building.InitTownBattle(buildingSpawnData, spawnPointData.SlotIndex);

		// 타운전 광장 슬롯 설정
		Building_Level_Data levelTableData = GBuildingHelper.GetBuildingLevelTableData(data.NAME, buildingInfo.Level);
		// The square slot is set up only when the level row names a monster and that monster row
		// exists.
		if (levelTableData != null && levelTableData.MONSTER_NAME != null)
		{
			Monster_Data monsterData = M2TableDB.Monster.GetDataByNAME(levelTableData.MONSTER_NAME);
			if (monsterData != null)
				building.Init(monsterData, skillList);
		}

		building.SetObjectKey(buildingSpawnData.ObjectKey, StageObjectKind.AllyNpc);

		MapMeshInfo[] mapMeshInfos = building.GetComponentsInChildren<MapMeshInfo>();
		if (mapMeshInfos != null)
		{
			for (int i = 0; i < mapMeshInfos.Length; ++i)
			{
				mapMeshInfos[i].IgnoreHide = true;
			}
		}

		return building;
	}

	public M2StartPoint SpawnStartPoint(SpawnPointData spawnPointData)
	{
		// A null mUnitRoot here makes SpawnObject fall back to the UnitRoot property, which
		// creates the root.
		M2StartPoint point = SpawnObject<M2StartPoint>(M2ObjectType.StartPoint, "OBJ_SYSTEM@EMPTY", mUnitRoot);
		if (point == null)
		{
			return null;
		}

		PlaceOnGroundBuilding(point.gameObject, SpawnDataUtil.GetPosition(spawnPointData), SpawnDataUtil.GetDirection(spawnPointData));
		return point;
	}


	public M2BossPoint SpawnBossPoint(SpawnPointData spawnPointData)
	{
		// Spawned and placed the same way as start points, with the same empty system mesh.
		M2BossPoint point = SpawnObject<M2BossPoint>(M2ObjectType.BossPoint, "OBJ_SYSTEM@EMPTY", mUnitRoot);
		if (point == null)
		{
			return null;
		}

		PlaceOnGroundBuilding(point.gameObject, SpawnDataUtil.GetPosition(spawnPointData), SpawnDataUtil.GetDirection(spawnPointData));
		return point;
	}
    /// <summary>
    /// 마을 건물 생성 포토스튜디오 전용
    /// </summary>
    /// <param name="buildingData"></param>
    public M2TownBuilding SpawnTownBuildingByPhoto(BuildingData buildingData)
    {
        string BasicForm = string.Empty;
        // An id of 0 or less, or one missing from the Building table, returns null.
        if (buildingData.BuildingTableId <= 0 || !M2TableDB.Building.rowsByID.ContainsKey(buildingData.BuildingTableId))
            return null;

        Building_Data buildData = buildingData.GetTableData();
        BasicForm = GBuildingHelper.GetMesh(buildData, buildingData.Level);


        M2TownBuilding building = SpawnObject<M2TownBuilding>(M2ObjectType.TownBuilding, BasicForm, BuildingRoot);

        // No placement is done. The start position is whatever local position the pooled object
        // has.
        building.moveSystem.SetStartPosition(building.Tm.localPosition);

        if (Player.Instance.IsBuiltByCategory(buildData.CATEGORY))
            building.moveSystem.SetIsBuilding(true);
        else
            building.moveSystem.SetIsBuilding(false);

        // The lightmap is removed from the building used in the photo studio.
        ObjectLightmap.RemoveLightmap(building.gameObject);
        return building;
    }

    public M2TownBuildingNpc SpawnTownBuildingNpc(string npcSpawnTableName, int siteIndex, Vector3 pos, Quaternion rot)
    {
        // An empty name, "0" or "NONE" means no NPC for the site.
        if (StringExt.IsNullOrEmtpyOrZero(npcSpawnTableName) || npcSpawnTableName == "NONE")
        {
            return null;
        }

        NPC_Spawn_Data npcSpawnData = M2TableDB.NPC_Spawn.GetDataByNAME(npcSpawnTableName);
        if (npcSpawnData.ID <= 0)
        {
            return null;
        }

        Character_Data tableData = M2TableDB.Character.GetDataByNAME(npcSpawnData.CHARACTER);
        if (tableData == null)
        {
            return null;
        }

        CharacterCustomizeData customizeData = new CharacterCustomizeData(tableData);

        string basicForm = M2ObjectHelper.GetPcBasicForm(customizeData.Gender);
        M2TownBuildingNpc npc = SpawnObject<M2TownBuildingNpc>(M2ObjectType.TownBuildingNpc, basicForm);
        if (npc == null)
            return null;

        npc.InitHuman(basicForm, customizeData.Gender, 0, npcSpawnData.PERSONALITY);
        npc.SetCustomizeData(customizeData);

        npc.SetPartsByCharacterData(tableData);
        npc.Init(M2Util.OutputString(npcSpawnData.STRING_NAME, StringType.NPC_NAME), npcSpawnData.DIALOGUE_DEFAULT);
        // The object key uses the site index, so each site has its own NPC key.
        npc.SetObjectKey(StageObjectKind.TownBuildNpc, siteIndex, 0);

        npc.gameObject.name = npcSpawnData.CHARACTER;
        PlaceOnGroundBuilding(npc.gameObject, pos, rot);

        return npc;
    }

	public T SpawnTownNpc<T>(NpcClassData npcData, M2ObjectType type, Vector3 pos, Quaternion rot) where T : M2TownNpc
	{
		// Human town NPC parts use the current player's own record for this DB id, while mesh and
		// class come from the npcData passed in.
		NpcClassData validNpcData = User.Instance.GetCurrentPlayer().GetNpcClassData(npcData.DbId);

		NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);
		if (npcClassData == null)
		{
			return null;
		}

		bool isMonster = npcClassData.IsMonsterNpc();
		Character_Data characterData = M2TableDB.Character.GetDataByID(npcData.CharacterTableId);

		string basicForm;
		if (isMonster)
		{
			basicForm = characterData.MESH;
		}
		else
		{
			basicForm = M2ObjectHelper.GetPcBasicForm(npcData.Gender);
		}

		T npc = SpawnObject<T>(type, basicForm);
		if (npc == null)
		{
			return null;
		}

		if (isMonster)
		{
			npc.InitMonster(basicForm, characterData.PERSONALITY);
			npc.SetPartsByMonsterCharacterData(characterData);
		}
		else
		{
			npc.InitHuman(basicForm, npcData.Gender, npcData.Personality);
			npc.SetCustomizeData(new CharacterCustomizeData(characterData));
			npc.SetPartsByNpcData(validNpcData, User.Instance.GetCurrentPlayer());
		}

		npc.transform.localScale = Vector3.one * (characterData.SCALE * 0.01f);
		npc.MoveSystem.Radius = characterData.BOUNDSIZE / (float)characterData.SCALE;

		// The display name is built from the NPC class, and the key uses the NPC's DB id.
		npc.Init(GClassHelper.GetNpcClassName(npcData), isMonster);
		npc.SetObjectKey(StageObjectKind.TOWN_NPC, npcData.DbId, 0);
		PlaceOnGround(npc.gameObject, pos, rot);

		return npc;
	}

    public M2TownFactionNpc SpawnTownFactionNpc(string npcSpawnTableName, int index, Vector3 pos, Quaternion rot)
    {
        NPC_Spawn_Data npcSpawnTableData = M2TableDB.NPC_Spawn.GetDataByNAME(npcSpawnTableName);
        // A missing spawn row, or a row with ID 0, returns null, and so does a missing character
        // row.
        if (npcSpawnTableData == null || npcSpawnTableData.ID == 0)
        {
            return null;
        }

        Character_Data tableData = M2TableDB.Character.GetDataByNAME(npcSpawnTableData.CHARACTER);
        if (tableData == null || tableData.ID == 0)
        {
            return null;
        }

        var customizeData = new CharacterCustomizeData(tableData);

        string basicForm = M2ObjectHelper.GetPcBasicForm(customizeData.Gender);
        M2TownFactionNpc npc = SpawnObject<M2TownFactionNpc>(M2ObjectType.TownFactionNpc, basicForm);
        if (npc == null)
            return null;

        npc.InitHuman(basicForm, customizeData.Gender, 0, npcSpawnTableData.PERSONALITY);
        npc.SetCustomizeData(customizeData);

        npc.SetPartsByCharacterData(tableData);
        npc.Init(M2Util.OutputString(npcSpawnTableData.STRING_NAME, StringType.NPC_NAME), npcSpawnTableData.DIALOGUE_DEFAULT, npcSpawnTableName);
        // The key combines the caller's index with the spawn table ID.
        npc.SetObjectKey(StageObjectKind.TOWN_FACTION_NPC, index, npcSpawnTableData.ID);
        npc.gameObject.name = npcSpawnTableData.CHARACTER;
        PlaceOnGround(npc.gameObject, pos, rot);

        return npc;
    }


	public M2OutpostNpc SpawnOutpostNpc(string npcSpawnTableName, Vector3 pos, Quaternion rot)
	{
		NPC_Spawn_Data npcSpawnTableData = M2TableDB.NPC_Spawn.GetDataByNAME(npcSpawnTableName);
		if (npcSpawnTableData == null || npcSpawnTableData.ID == 0)
		{
			return null;
		}

		Character_Data tableData = M2TableDB.Character.GetDataByNAME(npcSpawnTableData.CHARACTER);
		if (tableData == null || tableData.ID == 0)
		{
			return null;
		}

		var customizeData = new CharacterCustomizeData(tableData);

		string basicForm = M2ObjectHelper.GetPcBasicForm(customizeData.Gender);
		M2OutpostNpc outpostNpc = SpawnObject<M2OutpostNpc>(M2ObjectType.OutpostNpc, basicForm);
		if (outpostNpc == null)
			return null;

		// The key is set before human initialization, using the spawn table ID with index 0.
		outpostNpc.SetObjectKey(StageObjectKind.OUTPOST_NPC, 0, npcSpawnTableData.ID);
		outpostNpc.InitHuman(basicForm, customizeData.Gender, 0, npcSpawnTableData.PERSONALITY);
		outpostNpc.SetCustomizeData(customizeData);

		outpostNpc.SetPartsByCharacterData(tableData);
		outpostNpc.Init(M2Util.OutputString(npcSpawnTableData.STRING_NAME, StringType.NPC_NAME), npcSpawnTableData.DIALOGUE_DEFAULT);
		outpostNpc.gameObject.name = npcSpawnTableData.CHARACTER;
		// Outpost NPC scale comes from the spawn row, not the character row.
		outpostNpc.transform.localScale = Vector3.one * (npcSpawnTableData.SCALE * 0.01f);

		PlaceOnGround(outpostNpc.gameObject, pos, rot);

		return outpostNpc;
	}


    public M2TownFriend SpawnTownFriend(TownPcData data, Vector3 pos, Quaternion rot)
    {
        CharacterCustomizeData customizeData = data.CustomizeData;

        string basicForm = M2ObjectHelper.GetPcBasicForm(customizeData.Gender);
        M2TownFriend friend = SpawnObject<M2TownFriend>(M2ObjectType.TownFriend, basicForm);
        if (friend == null)
            return null;

        friend.InitHuman(basicForm, customizeData.Gender, data.Personality);
        friend.SetCustomizeData(customizeData);

        // The friend's parts are built from its cached class, equipment and skill lists.
        friend.SetPartsByStagePpcClassData(new PpcClassData(data.PcCacheData.PcClassData, data.PcCacheData.EquipItemData, data.PcCacheData.PcClassData.SkillDataList), false, true, true);
        friend.Init(data.Name);
		
		// 특수전시 목록에서 vippoint, 명예 칭호를 확인한다.
		if (!StringExt.IsNullOrEmtpyOrZero(data.SelectHonorTitle))
		{
			friend.SetHonorTitle(data.SelectHonorTitle);
		}
		else
		{
			friend.SetVipBanner(data.VipLevel);
		}

		PlaceOnGround(friend.gameObject, pos, rot);
        return friend;
    }

	public M2TownHostPlayer SpawnTownHostPlayer(BasePlayer host, Vector3 pos, Quaternion rot)
	{
		PcData pcData = host.GetPcData();

		CharacterCustomizeData customizeData = pcData.CustomizeData;

		string basicForm = M2ObjectHelper.GetPcBasicForm(customizeData.Gender);
		M2TownHostPlayer hostPlayer = SpawnObject<M2TownHostPlayer>(M2ObjectType.TownHostPlayer, basicForm);
		if (hostPlayer == null)
			return null;

		hostPlayer.InitHuman(basicForm, customizeData.Gender, pcData.Personality);
		hostPlayer.SetCustomizeData(customizeData);

		// The host's parts follow the main deck class.
		hostPlayer.SetPartsByPcClassId(pcData.GetDeckMainPcClassID(), host, true, true);
		hostPlayer.Init(pcData.Name);

		// 특수전시 목록에서 vippoint, 명예 칭호를 확인한다.
		if (!StringExt.IsNullOrEmtpyOrZero(pcData.UseHonorTitle))
		{
			hostPlayer.SetHonorTitle(pcData.UseHonorTitle);
		}
		else
		{
			hostPlayer.SetVipBanner(pcData.VipLevel);
		}

		PlaceOnGround(hostPlayer.gameObject, pos, rot);
        return hostPlayer;
    }

    /// <summary>
    /// 채집한경우
    /// </summary>
    /// <param name="instanceData"></param>
    /// <param name="pos"></param>
    /// <param name="dir"></param>
    public M2Gathering SpawnGathering(SpawnInstance instanceData, Vector3 pos, Quaternion dir)
    {
        string curMapName = instanceData.InstanceName;

        // The gathering row is found by the spawn instance's name.
        Gathering_Data data = M2TableDB.Gathering.GetDataByNAME(curMapName);

        if (data == null)
            return null;

        string basicForm = data.MESH;
        M2Gathering gthering = SpawnObject<M2Gathering>(M2ObjectType.Gathering, basicForm);
        if (gthering == null)
        {
            Debug.LogErrorFormat("{0} is not exist mesh. table name : {1}", data.MESH, curMapName);
            return null;
        }
        // Only gathering-kind instances are initialized with their gathering data.
        if (instanceData.SpawnEventKind == SpawnEventKind.GatheringKind)
            gthering.Init(instanceData as SpawnGatheringInstance);

        // Fishing spots keep the exact spawn position. Other spots try the NavMesh first, then a
        // raycast from 3 units above, and finally the raw position.
        if (data.ANIMATION == "HARVEST_FISHING")
        {
            gthering.transform.position = pos;
        }
        else
        {
            //SpawnData에 Y 좌표 오차가 있을 수 있으니 레이캐스팅하여 정확한 위치를 배치한다.
            if (false == PlaceOnGround(gthering.gameObject, pos))
            {
                Ray ray = new Ray(pos + Vector3.up * 3.0f, Vector3.down);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    gthering.transform.position = hit.point;
                }
                else
                {
                    gthering.transform.position = pos;
                }
            }
        }

        gthering.transform.rotation = dir;

        return gthering;
    }

    /// <summary>
    /// 환경 컴포넌트
    /// </summary>
    public M2Environment SpawnEnvironment(SytaVia.SpawnInstance instanceData, Vector3 pos, Quaternion dir)
    {
        string curMapName = instanceData.InstanceName;

        Env_Object_Data data = M2TableDB.Env_Object.GetDataByNAME(curMapName);
        if (data == null)
            return null;

        string basicForm = data.MESH;
        M2Environment enviroment = SpawnObject<M2Environment>(M2ObjectType.Environment, basicForm);
        if (enviroment == null)
        {
            Debug.LogErrorFormat("{0} is not exist mesh. table name : {1}", data.MESH, this.name);
            return null;
        }

        // Initialized from the instance and the environment row before it is placed.
        enviroment.Init(instanceData, data, data.MESH);

        //SpawnData에 Y 좌표 오차가 있을 수 있으니 레이캐스팅하여 정확한 위치를 배치한다.
        PlaceOnGround(enviroment.gameObject, pos, dir);

        return enviroment;
    }

    /// <summary>
    /// 환경 컴포넌트
    /// </summary>
    public M2AllyEnvironment SpawnAllyEnvironment(SytaVia.SpawnInstance instanceData, Vector3 pos, Quaternion dir)
    {
        string curMapName = instanceData.InstanceName;

        Env_Object_Data data = M2TableDB.Env_Object.GetDataByNAME(curMapName);
        if (data == null)
            return null;

        string basicForm = data.MESH;
        M2AllyEnvironment enviroment = SpawnObject<M2AllyEnvironment>(M2ObjectType.AllyEnvironment, basicForm);
        if (enviroment == null)
        {
            Debug.LogErrorFormat("{0} is not exist mesh. table name : {1}", data.MESH, this.name);
            return null;
        }

        // Same as SpawnEnvironment but registered under the allied environment type.
        enviroment.Init(instanceData, data, data.MESH);

        //SpawnData에 Y 좌표 오차가 있을 수 있으니 레이캐스팅하여 정확한 위치를 배치한다.
        PlaceOnGround(enviroment.gameObject, pos, dir);

        return enviroment;
    }

    /// <summary>
    /// Player가 Dead되었을 때 Despawn되지않고 남아있는 공간에 묘비를 Spawn한다.
    /// </summary>
    public M2TombStone SpawnTombStone(M2CombatCharacterBase target)
    {
        // The tombstone uses a fixed mesh and is initialized from the dead character.
        M2TombStone tombstone = SpawnObject<M2TombStone>(M2ObjectType.TombStone, "OBJ_ENV@TOMBSTONE_001");
        tombstone.Init(target);

        return tombstone;
    }

    /// <summary>
    /// 전투 안에서 라운드가 넘어가는 전환 시점에 지정된 곳에 출구를 스폰
    /// </summary>
    /// <param name="pos"></param>
    public M2Exit SpawnExit(Vector3 pos)
    {
        M2Exit exit = SpawnObject<M2Exit>(M2ObjectType.Exit, "ETC_FX@Test_portal");
        PlaceOnGround(exit.gameObject, pos);
        // After placement the exit is lifted 0.3 units above the NavMesh point.
        exit.transform.position += Vector3.up * 0.3f;
        EffectHelper.InitXffect(exit.gameObject, false);    // 전장 Exit는 Date값 세팅을 무시하고 반복적으로 재생되므로 false
        return exit;
    }

	/// <summary>
	/// 포토스튜디오 : 커스터마이징할 때 지역에 세팅되지 않은 케릭터를 Spawn
	/// </summary>
	/// <param name="gender"></param>
	public M2CreatePcCharacter SpawnCreatePcCharacter(Gender gender)
	{
		string basicForm = M2ObjectHelper.GetPcBasicForm(gender);
		M2CreatePcCharacter cPC = SpawnObject<M2CreatePcCharacter>(M2ObjectType.CreatePcCharacter, basicForm);
		if (cPC == null)
			return null;

        // Only components and human form are initialized. Customize data and parts are left for
        // the caller.
        cPC.InitComponent();
		cPC.InitHuman(basicForm, gender);
		
		return cPC;
	}

	public M2UICharacter SpawnUICharacter(PcData pcData)
	{
		CharacterCustomizeData data = pcData.CustomizeData;
		// The gender comes from the customize data, and the data is applied when the spawn
		// succeeds.
		M2UICharacter uicharacter = SpawnUICharacter(data.Gender);
		if (uicharacter != null)
            uicharacter.SetCustomizeData(data);

        return uicharacter;
	}

	public M2UICharacter SpawnUICharacter(Gender gender)
	{
		string basicForm = M2ObjectHelper.GetPcBasicForm(gender);
		// Spawned directly through ResourceMgr with the UICharacter type index, so it is not
		// tracked in mObjectList.
		GameObject pc = ResourceMgr.Instance.SpawnObject(basicForm, (int)M2ObjectType.UICharacter, false);
		if (pc == null)
			return null;

        M2UICharacter component = pc.SafeGetComponent<M2UICharacter>();
        component.InitComponent();
        component.InitHuman(basicForm, gender);

        return component;
	}

    //몬스터를 보여줘야 하는 경우가 있다. 사용 주의 할 경우 InitHuman 사용할 수 있다.
    public M2UICharacter SpawnUICharacter(string MonsterMeshName)
    {
        // The mesh name is spawned directly and initialized as a monster with no personality.
        GameObject character = ResourceMgr.Instance.SpawnObject(MonsterMeshName, (int)M2ObjectType.UICharacter, false);
        if (character == null)
            return null;

        M2UICharacter component = character.SafeGetComponent<M2UICharacter>();
        component.InitComponent();
        component.InitMonster(MonsterMeshName, null);

        return component;
		
    }

    public M2StoryCharacter SpawnStoryCharacter(PcData pcData, Character_Data characterData = null, int classId = -1)
    {
        var data = pcData.CustomizeData;
        M2StoryCharacter storyCharacter = SpawnStoryCharacter(data.Gender);
        if (storyCharacter == null)
            return null;

        storyCharacter.SetCustomizeData(data);

        // Character table parts take precedence. Otherwise a negative classId falls back to the
        // main deck class.
        if (characterData != null)
        {
            storyCharacter.SetPartsByCharacterData(characterData, false);
        }
        else
        {
            if (classId < 0)
            {
                classId = pcData.GetDeckMainPcClassID();
            }
            storyCharacter.SetPartsByPcClassId(classId, null, true, false);
        }

        return storyCharacter;
    }

    public M2StoryCharacter SpawnStoryCharacter(Character_Data characterData)
    {
        M2StoryCharacter component = null;

        // Characters in the MONSTER category use their mesh. Others need a gender and otherwise
        // return null.
        if (characterData.CATEGORY == "MONSTER")
        {
            string meshName = characterData.MESH;
            GameObject character = ResourceMgr.Instance.SpawnObject(meshName, (int)M2ObjectType.StoryCharacter, false);
            if (character != null)
            {
                component = character.SafeGetComponent<M2StoryCharacter>();
                component.InitComponent();
                component.OnSpawn();
                component.InitMonster(meshName);
                component.SetPartsByMonsterCharacterData(characterData);
            }
        }
        else
        {
            if(!StringExt.IsNullOrEmtpyOrZero(characterData.GENDER))
                component = SpawnStoryCharacter(M2EnumHelper.ToEnumFast<Gender>(characterData.GENDER, Gender.UNKNOWN));

            if (component != null)
            {
                var data = new CharacterCustomizeData(characterData);
                component.SetCustomizeData(data);
                component.SetPartsByCharacterData(characterData, false);
            }
        }
        
        return component;
    }

	public M2StoryCharacter SpawnStoryCharacter(StagePcData data, PpcClassData ppcClassData)
    {
        M2StoryCharacter storyCharacter = SpawnStoryCharacter(data.Gender);
		if (storyCharacter == null)
		{
			return null;
		}

		// The stage PC's look and parts come from the given class data.
		storyCharacter.SetCustomizeData(data.CustomizeData);
		storyCharacter.SetPartsByStagePpcClassData(ppcClassData, false, false, true);

		return storyCharacter;
	}

    public M2StoryCharacter SpawnStoryCharacter(Gender gender)
    { 
        string meshName = M2ObjectHelper.GetPcBasicForm(gender);
        // Spawned directly through ResourceMgr as a story character, so it is not tracked in
        // mObjectList.
        GameObject character = ResourceMgr.Instance.SpawnObject(meshName, (int)M2ObjectType.StoryCharacter, false);
        if (character == null)
            return null;

        M2StoryCharacter component = character.SafeGetComponent<M2StoryCharacter>();
        component.InitComponent();
        component.OnSpawn();
        component.InitHuman(meshName, gender);
        
        return component;
    }

    public M2StoryCharacter SpawnStoryCharacter(string name)
    {
        if (string.IsNullOrEmpty(name))
            return null;

        Monster_Data data = M2TableDB.Monster.GetDataByNAME(name);
        if (data == null || data.ID <= 0)
            return null;

        string meshName = data.MESH;
        M2StoryCharacter component = null;
        // Same mesh rule as SpawnMonster: a "0" mesh with a character name builds a human,
        // otherwise the monster mesh is used. No fallback mesh is tried.
        if (meshName == "0" && data.CHARACTER != "0")
        {
            Character_Data characterData = M2TableDB.Character.GetDataByNAME(data.CHARACTER);
            if (characterData != null && characterData.ID > 0)
            {
                var customizeData = new CharacterCustomizeData(characterData);
                meshName = M2ObjectHelper.GetPcBasicForm(customizeData.Gender);
                GameObject character = ResourceMgr.Instance.SpawnObject(meshName, (int)M2ObjectType.StoryCharacter, false);
                if (character != null)
                {
                    component = character.SafeGetComponent<M2StoryCharacter>();
                    component.InitComponent();
                    component.OnSpawn();
                    component.InitHuman(meshName, customizeData.Gender);
                    component.SetCustomizeData(customizeData);
                    component.SetPartsByCharacterData(characterData, false);
                }
            }
        }
        else
        {
            GameObject character = ResourceMgr.Instance.SpawnObject(meshName, (int)M2ObjectType.StoryCharacter, false);
            if (character != null)
            {
                component = character.SafeGetComponent<M2StoryCharacter>();
                component.InitComponent();
                component.OnSpawn();
                component.InitMonster(meshName);
                component.SetPartsByMonsterData(data);
            }
        }

        return component;
    }


    public static bool PlaceOnGround(GameObject go, Vector3 pos, float maxDistance = 1.0f, bool useNavMeshStopped = true)
	{
		// Delegates with identity rotation, so callers that need a facing must set it afterwards
		// or use the other overload.
		return PlaceOnGround(go, pos, Quaternion.identity, maxDistance, useNavMeshStopped);
	}

	public static bool PlaceOnGround(GameObject go, Vector3 pos, Quaternion rot, float maxDistance = 1.0f, bool useNavMeshStopped = true)
    {
        // 유니티 버그
        // nav Mesh의 waypoint 속성을 이용해  방향을 바꾸려면 움직이던 와중에 waypoint가 변경되어야 한다.
        // 그래서 처음에 설정할 때는 워프 기능을 이용해 y값만 변경시켜 주고 이동은 명령을 내려 해준다. 
        NavMeshHit hit;

        // The search first uses maxDistance, and on a miss retries with a radius of 100 unless
        // maxDistance already exceeds 100. Example: a point 5 units above the mesh with the
        // default 1 fails the first search and succeeds in the second.
        if (!NavMesh.SamplePosition(pos, out hit, maxDistance, ~0))
        {
            if (maxDistance > 100.0f)
            {
                return false;
            }

            if (!NavMesh.SamplePosition(pos, out hit, 100.0f, ~0))
            {
                return false;
            }
        }

        M2Object component = go.GetComponent<M2Object>();
        component.PickLightmapColor();
        NavMeshAgent agent = go.GetComponent<NavMeshAgent>();
        // An enabled agent is moved with Warp, because NavMeshAgent keeps its own position and
        // would override a direct transform change. It is then stopped unless useNavMeshStopped is
        // false.
        if (agent != null && agent.enabled)
        {
            agent.Warp(hit.position);

            if (useNavMeshStopped)
            {
                agent.isStopped = true;
            }
        }
        else
        {
            go.transform.position = hit.position;
        }

        // The rotation is applied last in both branches.
        go.transform.rotation = rot;

        return true;
    }

    public static bool PlaceOnGroundBuilding(GameObject go, Vector3 pos, Quaternion rot)
    {
        bool bActive = go.activeSelf;
        if (bActive == false)
        {
            Debug.LogError("비활성화 되어 있는 GameObject를 강제 이동하면 문제가 발생 할 수 있습니다.");
        }
        // The object is deactivated during the raycast so its own colliders cannot be hit. The ray
        // starts 10 units above the point and casts straight down.
        go.SetActive(false);
        
        pos.y += 10.0f;
        Ray ray = new Ray(pos, Vector3.down);
        RaycastHit hit;
        if (!Physics.Raycast(ray, out hit))
        {
            // On a miss the object is restored to its previous active state before returning.
            go.SetActive(bActive);
            // Returns false after restoring the active state, with position and rotation
            // unchanged.
            return false;
        }

        go.SetActive(bActive);

        M2Object component = go.GetComponent<M2Object>();
        component.PickLightmapColor();

        NavMeshAgent agent = go.GetComponent<NavMeshAgent>();
        if (agent != null && agent.enabled)
        {
            agent.Warp(hit.point);
            // Unlike PlaceOnGround, an enabled agent is always stopped after the warp.
            agent.isStopped = true;
        }
        else
        {
            go.transform.position = hit.point;
        }

        go.transform.rotation = rot;

        return true;
    }

    /// <summary>
    /// Type에 따라 오브젝트를 스폰하고 해당 오브젝트를 M2Object형태로 형변환해서 반환
    /// </summary>
    private T SpawnObject<T>(M2ObjectType type, string basicForm, Transform parent = null) where T : M2Object
    {
        // An empty or "0" form name returns null before the pool is asked.
        if (StringExt.IsNullOrEmtpyOrZero(basicForm))
            return null;

        GameObject go = ResourceMgr.Instance.SpawnObject(basicForm, (int)type);
        if (go == null)
            return null;

        T component = go.SafeGetComponent<T>();
        // A component whose type differs from the requested one is destroyed, not returned to the
        // pool, and null is returned.
        if(component.Type != type)
        {
            Debug.LogError("[WorldMgr.SpawnObject] M2Object type mismatch.");
            Destroy(go);
            return null;
        }

        component.InitComponent();
        component.SetObjectKeyAuto(StageObjectKind.NONE);
        // Objects go under UnitRoot unless a parent is given. OnSpawn runs after parenting.
        if (parent == null)
            component.Tm.parent = UnitRoot;
        else
            component.Tm.parent = parent;

        component.OnSpawn();

        // Registration in the type set is what makes Reset and DespawnAllObjectsOfType release
        // this object later.
        HashSet<M2Object> list = PrepareObjectList(component.Type);
        list.Add(component);

        return component;
    }

    /// <summary>
    /// 동적으로 Spawn했던 ObjectList를 Despawn할 경우 전부 해당 함수를 호출해줍니다.
    /// </summary>
    public void DespawnObject(M2Object obj)
    {
        if (obj == null)
            return;

        // The object is removed from its type set before OnDespawn and before it goes back to the
        // pool.
        var list = PrepareObjectList(obj.Type);
        list.Remove(obj);
        obj.OnDespawn();

        ResourceMgr.Instance.DespawnObject(obj.gameObject);
    }

    /// <summary>
    /// 특정 타입에 해당하는 Object 리스트를 소거합니다.
    /// </summary>
    public void DespawnAllObjectsOfType(M2ObjectType type)
    {
        // Destroyed or null entries are skipped. The set is cleared only after the loop, since
        // changing a HashSet during foreach throws.
        HashSet<M2Object> list = PrepareObjectList(type);
        foreach(var e in list)
        {
            if(e == null)
            {
                continue;
            }
            e.OnDespawn();
            ResourceMgr.Instance.DespawnObject(e.gameObject);
        }
        list.Clear();
    }

    /// <summary>
    /// Object Type에 따른 List를 반환한다.
    /// </summary>
    private HashSet<M2Object> PrepareObjectList(M2ObjectType type)
    {
        int index = (int)type;
        // Creates the set on first use. The type value must be below OBJECT_TYPE_COUNT or the
        // array index is out of range.
        if (mObjectList[index] == null)
        {
            mObjectList[index] = new HashSet<M2Object>();
        }
        return mObjectList[index];
    }

    /// <summary>
    /// 월드맵의 그로테스크한 하늘섬 강제 깔끔처리
    /// </summary>
    public void Visible(GameObject targetGameObj, bool bVisible)
    {
        Renderer renderer;
        // Toggles the object's own renderer and the first renderer found in its hierarchy, which
        // can be the same one.
        if (targetGameObj != null)
        {
            renderer = targetGameObj.GetComponent<Renderer>();
            if (renderer != null)
            {
                renderer.enabled = bVisible;
            }

            renderer = targetGameObj.GetComponentInChildren<Renderer>();
            if(renderer != null)
            {
                renderer.enabled = bVisible;
            }
        }

        if (targetGameObj == null)
            return;

        // Each direct child gets the same treatment. Deeper descendants are reached only through
        // the first renderer found under each child.
        int num = targetGameObj.transform.childCount;
        GameObject childGameObj = null;
        for (int i = 0; i < num; ++i)
        {
            childGameObj = targetGameObj.transform.GetChild(i).gameObject;
            renderer = childGameObj.GetComponent<Renderer>();
            if (renderer != null)
            {
                renderer.enabled = bVisible;
            }

            renderer = childGameObj.GetComponentInChildren<Renderer>();
            if(renderer != null)
            {
                renderer.enabled = bVisible;
            }
        }
    }

    /// <summary>
    /// 지정한 M2ObjectType에 해당하는 list에 @func을 실행합니다. 
    /// </summary>
    /// <param name="func"></param>
    public void ForEachObject(M2ObjectType type, Action<M2Object> func)
    {
        // Unlike PrepareObjectList, no set is created, so a type never spawned does nothing. func
        // must not spawn or despawn this type, because that changes the set during enumeration.
        HashSet<M2Object> list = mObjectList[(int)type];
        if (list == null)
            return;
        foreach(var e in list)
        {
            if (e == null)
                continue;
            func(e);
        }
    }

    /// <summary>
    /// 특정 클래스가 가지고 있는 카메라를 이펙트의 카메라 설정
    /// </summary>
    public void Set3DFxCamera(Camera camera)
    {
        // Overrides the camera cached by Current3DFxCamera until ResetForReturnToMain clears it.
        mCurrent3DFxCamera = camera;
    }

    /// <summary>
    /// SpawnRoot에서 Spawn되어 리스팅 되어진 Monster들 중에
    /// 죽어있는 몬스터들을 Cleanup 시킨다.
    /// </summary>
    public void ClearDeathMonsters_TEST()
    {
        // Dead monsters are despawned during the loop but removed from the set only afterwards
        // with ExceptWith, because removing inside the foreach would throw.
        List<M2Object> deathList = new List<M2Object>();
        HashSet<M2Object> monsterList = PrepareObjectList(M2ObjectType.Monster);
        foreach (var e in monsterList)
        {
            M2CombatCharacterBase deathMon = e as M2CombatCharacterBase;
            if (deathMon != null && deathMon.IsDead)
            {
                deathList.Add(e);
                e.OnDespawn();
                ResourceMgr.Instance.DespawnObject(e.gameObject);
            }
        }
        monsterList.ExceptWith(deathList);
    }
}
