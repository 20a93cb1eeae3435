/*
 * Builds and drives a test world map from a SpawnData asset: it spawns sky isles, decorations,
 * random lands, empty slots and table-driven spots, then toggles which of them are clickable and
 * labelled, and moves the world map camera. SpawnTestWorldMap fills one dictionary keyed by object
 * type for single isles, and index-keyed dictionaries for lands, spots, event spots and empty
 * slots. It also registers camera data in the inherited mCamDataDic. Spawning uses GroundPosition
 * and mWorldMapRoot, which SetTestRoot sets by scanning the scene, so SetTestRoot is called first.
 * Set3DUI, TestSetListener, the target-type coroutine, the floating replay and the camera-name
 * lookups all read the dictionaries that the spawn filled, and they act only on isles that exist
 * at the time of the call.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using SimpleJSON;
using M2;
using SytaVia;

/// <summary>
/// Subclass of WorldMapController used for map testing; it reuses the base camera fields,
/// GroundPosition, ShowType and click delegates, and keeps its own isle collections.
/// </summary>
public class TestWorldMapController : WorldMapController
{
    /// <summary>
    /// Backing field for TestInstance; it is set only when that getter creates the component.
    /// </summary>
    private static TestWorldMapController mInstance;

    /// <summary>
    /// Spawn layout read by SpawnTestWorldMap; when it is null that method returns right after
    /// clearing camera data.
    /// </summary>
    public SpawnData WorldMapSpawnData;

    /// <summary>
    /// Root transform found by SetTestRoot; spot and event spot isles are parented under it after
    /// spawning.
    /// </summary>
    private Transform mWorldMapRoot;

    /// <summary>
    /// Floating settings that LoadTestSkyFloatingData fills from JSON; PlayTestSkyIsleFloating
    /// reads its Move flag, so this has to be assigned before a replay.
    /// </summary>
    public SkyIsleFloatingParams SkyIsleFloatingParams;

    /// <summary>
    /// Current test view; it decides which isle groups Set3DUI and the target-type coroutine
    /// enable, and which camera data the coroutine looks up.
    /// </summary>
    public WorldMapTargetType TestTargetType = WorldMapTargetType.Main;

    /// <summary>
    /// One isle per object type, compared with M2ObjectTypeComparer; Add during spawning throws if
    /// the spawn data has two SKYISLE points of the same type, and types with no case in the spawn
    /// switch are stored with a null value.
    /// </summary>
    private Dictionary<M2ObjectType, MapToolSkyIsle> mSkyIsleDic = new Dictionary<M2ObjectType, MapToolSkyIsle>(new M2ObjectTypeComparer());

    /// <summary>
    /// Land isles keyed by slot index; spawning fills it with contiguous keys 0, 1, 2 and so on.
    /// </summary>
    private Dictionary<M2Int, MapToolSkyIsle> mLandDic = new Dictionary<M2Int, MapToolSkyIsle>();

    /// <summary>
    /// Spot isles keyed by the SPOT_INDEX of the open spot table rows, not by spawn order.
    /// </summary>
    private Dictionary<M2Int, MapToolSkyIsle> mSpotDic = new Dictionary<M2Int, MapToolSkyIsle>();

    /// <summary>
    /// Event spot isles keyed by SPOT_INDEX; SpawnTestWorldMap does not clear this one, so on a
    /// repeat spawn any index already present is skipped.
    /// </summary>
    private Dictionary<M2Int, MapToolSkyIsle> mEventSpotDic = new Dictionary<M2Int, MapToolSkyIsle>();

    /// <summary>
    /// Empty-slot isles keyed by slot index, named dummySkyIsle1, dummySkyIsle2 and so on.
    /// </summary>
    private Dictionary<M2Int, MapToolSkyIsle> mEmptyDic = new Dictionary<M2Int, MapToolSkyIsle>();

    /// <summary>
    /// Decoration objects from non-SKYISLE spawn points; it is never cleared in this class, so each
    /// spawn appends to it, and an entry is null when its resource did not load.
    /// </summary>
    private List<GameObject> mSkyIsleDecoList = new List<GameObject>();

    // Other Methods -----------------------------------
    #region Other Methods
    public static TestWorldMapController TestInstance
    {
        // Lazy singleton: the first access creates a new GameObject carrying this component, and
        // later accesses return that same component.
        get
        {
            if (mInstance == null)
            {
                GameObject instance = new GameObject("TestWorldMapController");
                TestWorldMapController controller = instance.AddComponent<TestWorldMapController>();
                mInstance = controller;
            }

            return mInstance;
        }
    }

    /// <summary>
    /// Number of land isles spawned by the last SpawnTestWorldMap.
    /// </summary>
    public int TestLandCount
    {
        get { return mLandDic.Count; }
    }

    /// <summary>
    /// Number of spot isles currently held, one per open table spot that had a matching spawn
    /// point.
    /// </summary>
    public int TestSpotCount
    {
        get { return mSpotDic.Count; }
    }

    // 스폰해주기.
    public MapToolSkyIsle SpawnSkyIsle(SpawnPointData point, string resourceName, string name)
    {
        // A resource name that StringExt.IsNullOrEmtpyOrZero rejects falls back to the empty sky
        // isle model, so the point still gets an object.
        if (StringExt.IsNullOrEmtpyOrZero(resourceName))
        {
            resourceName = "OBJ_WORLDMAP@EMPTY_SKYISLE";
        }

        MapToolSkyIsle skyIsle = null;
        // The dispatch start isle ignores resourceName and takes its mesh from the building table
        // row named after SKYISLE_DISPATCH; every other type loads the given resource under its
        // own object type.
        switch (point.SkyIsle.Type)
        {
            case M2ObjectType.SKYISLE_START:
                Building_Data buildingData = M2TableDB.Building.GetDataByNAME(BuildingCategory.SKYISLE_DISPATCH.ToString());
                skyIsle = SpawnObject<MapToolSkyIsle>(M2ObjectType.SKYISLE_START, GBuildingHelper.GetMesh2(buildingData, 1));
                break;
            default:
                skyIsle = SpawnObject<MapToolSkyIsle>(point.SkyIsle.Type, resourceName);
                break;
        }

        // SpawnObject can return null when the resource fails to load or has no MapToolSkyIsle
        // component. Init is then skipped.
        if (skyIsle != null)
        {
            // Init receives the spawn point and display name only after a successful spawn, so a
            // caller gets either an initialized isle or null.
            skyIsle.Init(point, name);
        }

        return skyIsle;
    }

    // 스폰해주기.
    public GameObject SpawnSkyIsleDeco(SpawnPointData data)
    {
        // Loads the decoration by the point's own resource name; on failure null is returned and
        // nothing else is touched.
        GameObject deco = ResourceMgr.Instance.SpawnObject(data.ResourceName);
        if (deco == null)
        {
            return null;
        }

        // Local position, scale and rotation all come from the spawn point through SpawnDataUtil,
        // so the decoration is placed only by its data.
        deco.transform.localPosition = SpawnDataUtil.GetPosition(data, 0.01f);
        deco.transform.localScale = SpawnDataUtil.GetScale(data);
        deco.transform.localRotation = SpawnDataUtil.GetSkyIsleDecoRotation(data);

        return deco;
    }

    /// <summary>
    /// M2Object 스폰해주기.
    /// 원래 M2Object 클래스에서 Spawn로직 처리했으나, ArmyFormation쪽 어플현상으로 인해서.
    /// 로직 참고하여, WorldMgr정도에 StaticObject로 전용 Spawn로직만들어서 처리
    /// </summary>
    private T SpawnObject<T>(M2ObjectType type, string basicForm, Transform parent = null) where T : M2Object
    {
        // The object type is passed to ResourceMgr as an int along with the resource name; a
        // failed load returns null before any component lookup.
        GameObject baseObject = ResourceMgr.Instance.SpawnObject(basicForm, (int)type);
        if (baseObject == null) { return null; }
        T objClass = baseObject.SafeGetComponent<T>();

        // When the loaded object lacks a component of type T, the object is destroyed so that no
        // untyped instance stays in the scene, and null is returned.
        if (objClass == null)
        {
            Debug.LogError("[WorldMgr.SpawnObject] M2Object type mismatch.");
            GameObject.Destroy(baseObject);
            return null;
        }

        // Initialization runs in this order: components first, then an object key, then the spawn
        // callback.
        objClass.InitComponent();
        objClass.SetObjectKeyAuto();
        objClass.OnSpawn();

        return objClass;
    }    

    /// <summary>
    /// Each isle group is clickable and shows its SkyIsleInfo only when enable is true and
    /// TestTargetType matches that group; enable false hides and locks every handled isle. Example:
    /// with PvpRoot and true, only PvpSkyIsle and GuildSkyIsle are on, and the Main-screen roots
    /// are off. Empty-slot isles are not touched.
    /// </summary>
    public void Set3DUI(bool enable)
    {
        // At most one of these flags is true; a target type outside this set, such as Land or
        // Spot, leaves every handled group off.
        bool mainEnable = (TestTargetType == WorldMapTargetType.Main);
        bool landEnable = (TestTargetType == WorldMapTargetType.LandRoot);
        bool spotEnable = (TestTargetType == WorldMapTargetType.SpotRoot);
        bool eventSpotEnable = (TestTargetType == WorldMapTargetType.EventSpotRoot);
        bool pvpEnable = (TestTargetType == WorldMapTargetType.PvpRoot);
        bool realTimePvpEnable = (TestTargetType == WorldMapTargetType.RealTimePvpRoot);
        bool raidEnable = (TestTargetType == WorldMapTargetType.RaidRoot);
        bool outpostEnable = (TestTargetType == WorldMapTargetType.Outpost);

        MapToolSkyIsle skyIsle;
        // TryGetValue skips types the spawn data did not contain, so a map without some isle types
        // is handled the same way.
        if (mSkyIsleDic.TryGetValue(M2ObjectType.SKYISLE_START, out skyIsle))
        {
            // 광업 비행선 : 거점.
            skyIsle.SetClickable(landEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(landEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.AbyssalTowerSkyIsle, out skyIsle))
        {
            // 심해의 탑 : 메인화면.
            skyIsle.SetClickable(mainEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(mainEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.TownSkyIsle, out skyIsle))
        {
            // 기지 : 기지.
            skyIsle.SetClickable(landEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(landEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.OutPostSkyIsle, out skyIsle))
        {
            // 전초기지 : 전초기지.
            skyIsle.SetClickable(outpostEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(outpostEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.EventSpotRootSkyIsle, out skyIsle))
        {
            // 이벤트 거점 : 메인화면.
            skyIsle.SetClickable(mainEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(mainEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.RealTimePvpRootSkyIsle, out skyIsle))
        {
            // 실시간 결투장 : 메인화면.
            skyIsle.SetClickable(mainEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(mainEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.PvpRootSkyIsle, out skyIsle))
        {
            // 결투장 : 메인화면.
            skyIsle.SetClickable(mainEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(mainEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.PvpSkyIsle, out skyIsle))
        {
            // 결투장 : 결투장.
            skyIsle.SetClickable(pvpEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(pvpEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.RaidRootSkyIsle, out skyIsle))
        {
            // 레이드 : 메인화면.
            skyIsle.SetClickable(mainEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(mainEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.RaidSkyIsle, out skyIsle))
        {
            // 레이드 : 레이드.
            skyIsle.SetClickable(raidEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(raidEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.GuildSkyIsle, out skyIsle))
        {
            // 길드 대전 : 같이 결투일때 처리.
            skyIsle.SetClickable(pvpEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(pvpEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.RealTimePvpSkyIsle, out skyIsle))
        {
            // 실시간 결투 : 실시간 결투일때만 처리.
            skyIsle.SetClickable(realTimePvpEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(realTimePvpEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.RealTimePvp3vs3SkyIsle, out skyIsle))
        {
            // 실시간 결투 : 실시간 결투일때만 처리.
            skyIsle.SetClickable(realTimePvpEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(realTimePvpEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.AsyncPvpSkyIsle, out skyIsle))
        {
            // 실시간 결투 : 실시간 결투일때만 처리.
            skyIsle.SetClickable(realTimePvpEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(realTimePvpEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.AsyncPvp3vs3SkyIsle, out skyIsle))
        {
            // 실시간 결투 : 실시간 결투일때만 처리.
            skyIsle.SetClickable(realTimePvpEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(realTimePvpEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.BattleFieldSkyIsle, out skyIsle))
        {
            // 전장 : 거점일때만 처리.
            skyIsle.SetClickable(spotEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(spotEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.TroubledAreas, out skyIsle))
        {
            // 분쟁 지역 : 메인화면.
            skyIsle.SetClickable(mainEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(mainEnable ? enable : false);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.RankRobPvpSkyIsle, out skyIsle))
        {
            // 약탈전 : 실시간 결투일때만 처리.
            skyIsle.SetClickable(realTimePvpEnable ? enable : false);
            skyIsle.SkyIsleInfo.gameObject.SetActive(realTimePvpEnable ? enable : false);
        }

        // Lands, spots and event spots are switched as whole groups, with no check of individual
        // ownership here.
        foreach (KeyValuePair<M2Int, MapToolSkyIsle> pair in mLandDic)
        {
            // 땅 : 땅 루트일때만 처리.
            pair.Value.SetClickable(landEnable ? enable : false);
            pair.Value.SkyIsleInfo.gameObject.SetActive(landEnable ? enable : false);
        }

        foreach (KeyValuePair<M2Int, MapToolSkyIsle> pair in mSpotDic)
        {
            // 거점 : 거점 루트일때만 처리.
            pair.Value.SetClickable(spotEnable ? enable : false);
            pair.Value.SkyIsleInfo.gameObject.SetActive(spotEnable ? enable : false);
        }

        foreach (KeyValuePair<M2Int, MapToolSkyIsle> pair in mEventSpotDic)
        {
            // 이벤트 거점 : 이벤트 거점 루트일때만 처리.
            pair.Value.SetClickable(eventSpotEnable ? enable : false);
            pair.Value.SkyIsleInfo.gameObject.SetActive(eventSpotEnable ? enable : false);
        }
    }

    // 현재 사용처가 거점 클릭 때문에.
    public Dictionary<M2Int, MapToolSkyIsle> GetSpotDic()
    {
        // Returns the live dictionary itself, so a caller that changes it changes this
        // controller's spot set.
        return mSpotDic;
    }

    /// <summary>
    /// Scans every InteractionObject in the scene; if several carry the same type, the last one
    /// found wins.
    /// </summary>
    public void SetTestRoot()
    {
        InteractionObject[] interactionObjects = FindObjectsOfType<InteractionObject>();
        for(int i = 0; i < interactionObjects.Length; i++)
        {
            InteractionObject.InteractionType type = interactionObjects[i].Type;
            switch (type)
            {
                case InteractionObject.InteractionType.WorldMapRoot:
                    {
                        if (interactionObjects[i].Type == InteractionObject.InteractionType.WorldMapRoot)
                        {
                            mWorldMapRoot = interactionObjects[i].transform;
                            // The world map camera must be a child of the root object, because its
                            // transform is read immediately afterwards.
                            WorldMapCamera = mWorldMapRoot.GetComponentInChildren<Camera>();
                            WorldMapCameraTrans = WorldMapCamera.transform;
                        }
                        break;
                    }

                case InteractionObject.InteractionType.WorldMapGround:
                    {
                        GameObject go = interactionObjects[i].gameObject;
                        // GroundPosition is the world position that spawned isles later turn
                        // toward through RotateByTarget.
                        GroundPosition = go.transform.position;
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Hides the SkyIsleInfo of every isle in all five collections, including empty slots, without
    /// changing clickability.
    /// </summary>
    public void InitSkyIsle()
    {
        foreach (var pair in mSkyIsleDic)
        {
            if(pair.Value.Type == M2ObjectType.TownSkyIsle)
            {
                pair.Value.SkyIsleInfo.gameObject.SetActive(false);
            }
            else
            {
                pair.Value.SkyIsleInfo.gameObject.SetActive(false);
            }
        }

        foreach (var pair in mLandDic)
        {
            pair.Value.SkyIsleInfo.gameObject.SetActive(false);
        }

        foreach (var pair in mSpotDic)
        {
            pair.Value.SkyIsleInfo.gameObject.SetActive(false);
        }

        foreach (var pair in mEventSpotDic)
        {
            pair.Value.SkyIsleInfo.gameObject.SetActive(false);
        }

        foreach (var pair in mEmptyDic)
        {
            pair.Value.SkyIsleInfo.gameObject.SetActive(false);
        }
    }

    // 데이터 테스트를 위해서, 다 파싱하지는 말자.
    public void SpawnTestWorldMap(float adjust)
    {
        // Camera data is cleared before the null check, so a missing SpawnData still leaves no
        // stale camera targets.
        mCamDataDic.Clear();

        SpawnData data = WorldMapSpawnData;
        if (data == null)
        {
            return;
        }

        mSkyIsleDic.Clear();
        mLandDic.Clear();
        mSpotDic.Clear();
        mEmptyDic.Clear();

        // Points for lands, spots, event spots and empty slots are held back here, because those
        // kinds are spawned later by index or by table row.
        List<SpawnPointData> dataLandList = new List<SpawnPointData>();  // 스폰 안할 경우.
        List<SpawnPointData> dataSpotList = new List<SpawnPointData>();  // 스폰 안할 경우.
        List<SpawnPointData> dataEventSpotList = new List<SpawnPointData>();  // 스폰 안할 경우.
        List<SpawnPointData> dataEmptyList = new List<SpawnPointData>();  // 스폰 안할 경우.

        // 실제 컨텐츠 팀에서 넘어온 모델로 스폰 처리.
        for (int i = 0; i < data.SpawnPoints.Count; ++i)
        {
            SpawnPointData point = data.SpawnPoints[i];

            // SKYISLE points become isles; every other kind is treated as a decoration.
            if (point.Kind == SytaVia.SpawnPointKind.SKYISLE)
            {
                // 스카이 아일.                
                MapToolSkyIsle skyIsle = null;
                // Root isles get an empty name and a closed nameplate, and the outpost uses the
                // mesh named in shared config instead of the point's resource. Indexed kinds
                // continue, so they skip the dictionary Add and the camera registration below.
                switch (point.SkyIsle.Type)
                {
                    case M2ObjectType.SKYISLE_START:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_DISPATCH));
                        break;
                    case M2ObjectType.AbyssalTowerSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_ABYSSALTOWER));
                        break;
                    case M2ObjectType.TownSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.COMMON_TEXT_TOWN));
                        break;
                    case M2ObjectType.OutPostSkyIsle:
                        skyIsle = SpawnSkyIsle(point, M2SharedConfig.Instance.OUTPOST_MESH_CELESTIAL, M2Util.OutputString(M2StrID.COMMON_TEXT_OUTPOST));
                        break;
                    case M2ObjectType.LandRootSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, string.Empty);
                        skyIsle.CloseNamePlate();
                        break;
                    case M2ObjectType.LandSkyIsle:
                        // 땅.
                        dataLandList.Add(point);
                        continue;
                    case M2ObjectType.SpotRootSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, string.Empty);
                        skyIsle.CloseNamePlate();
                        break;
                    case M2ObjectType.SpotSkyIsle:
                        // 거점.
                        dataSpotList.Add(point);
                        continue;
                    case M2ObjectType.MainRootSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, string.Empty);
                        skyIsle.CloseNamePlate();
                        break;
                    case M2ObjectType.EventSpotRootSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_EVENTSPOTROOT));
                        break;
                    case M2ObjectType.EventSpotSkyIsle:
                        // 이벤트 거점.
                        dataEventSpotList.Add(point);
                        continue;
                    case M2ObjectType.PvpRootSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_PVPROOT));
                        break;
                    case M2ObjectType.RealTimePvpRootSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_REALTIMEPVPROOT));
                        break;
                    case M2ObjectType.PvpSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_PVP));
                        break;
                    case M2ObjectType.RaidRootSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_RAIDROOT));
                        break;
                    case M2ObjectType.RaidSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_RAID));
                        break;
                    case M2ObjectType.GuildSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_GUILD));
                        break;
                    case M2ObjectType.RealTimePvpSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_REAL_TIME_PVP));
                        break;
                    case M2ObjectType.RealTimePvp3vs3SkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_REALTIMEPVP_3VS3));
                        break;          
                    case M2ObjectType.AsyncPvpSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_ASYNC_PVP));
                        break;
                    case M2ObjectType.AsyncPvp3vs3SkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_ASYNC_PVP_3VS3));
                        break;
                    case M2ObjectType.BattleFieldSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_BATTLEFIELD));
                        break;
                    case M2ObjectType.TroubledAreas:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_TROUBLED_AREAS));
                        break;
                    case M2ObjectType.RankRobPvpSkyIsle:
                        skyIsle = SpawnSkyIsle(point, point.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_RANKROBPVP));
                        break;
                    case M2ObjectType.EmptySkyIsle:
                        dataEmptyList.Add(point);
                        continue;
                    default:
                        break;
                }

                if (skyIsle != null)
                {
                    // Only a spawned isle is turned to face GroundPosition.
                    skyIsle.RotateByTarget(GroundPosition);
                }

                // The value is stored even when it is null, so a later lookup by this type can
                // find a null entry.
                mSkyIsleDic.Add(point.SkyIsle.Type, skyIsle);

                if (!StringExt.IsNullOrEmtpyOrZero(point.SkyIsle.CamName))
                {
                    // Single isles register camera data under their target type with index 0, and
                    // a later point with the same target type overwrites it.
                    KeyValuePair<WorldMapTargetType, int> forcedKey = new KeyValuePair<WorldMapTargetType, int>(point.SkyIsle.TargetType, 0);
                    WorldMapCamData forcedData = ResourceMgr.LoadWorldMapCamData(point.SkyIsle.CamName);
                    mCamDataDic[forcedKey] = forcedData;
                }
            }
            else
            {
                // 스카이 아일 데코레이션.
                GameObject deco = SpawnSkyIsleDeco(point);
                mSkyIsleDecoList.Add(deco);
            }
        }

        // 랜드 처리.
        int index = 0;
        // Walks slot indices upward from 0 and stops at the first missing one. Example: land slots
        // 0, 1 and 3 spawn only 0 and 1, and slot 3 is never used. With duplicate slots, Find
        // takes the first.
        while (true)
        {
            SpawnPointData landPoint = dataLandList.Find(x => x.SlotIndex == index);
            if (landPoint == null)
            {
                break;
            }

            // The model and name come from a random land table row, so repeated runs can show
            // different lands in the same slot.
            MapToolSkyIsle skyIsle = SpawnTestLand(landPoint, index);

            mLandDic.Add(index, skyIsle);

            if (!StringExt.IsNullOrEmtpyOrZero(landPoint.SkyIsle.CamName))
            {
                // Land camera data is keyed by target type and slot index, so each land can have
                // its own view.
                KeyValuePair<WorldMapTargetType, int> forcedKey = new KeyValuePair<WorldMapTargetType, int>(landPoint.SkyIsle.TargetType, index);
                WorldMapCamData forcedData = ResourceMgr.LoadWorldMapCamData(landPoint.SkyIsle.CamName);
                mCamDataDic[forcedKey] = forcedData;
            }

            index++;
        }

        // Empty slots use the same stop-at-first-gap scan. Index 0 becomes dummySkyIsle1, and no
        // camera data is registered.
        index = 0;
        while (true)
        {
            SpawnPointData emptyPoint = dataEmptyList.Find(x => x.SlotIndex == index);
            if (emptyPoint == null)
            {
                break;
            }

            MapToolSkyIsle skyIsle = SpawnSkyIsle(emptyPoint, emptyPoint.ResourceName, string.Format("dummySkyIsle{0}", (index + 1)));

            mEmptyDic.Add(index, skyIsle);

            index++;
        }

        List<Spot_Data> spotDataList;
        // Spots come from the open spot table rather than from the spawn points. A row spawns only
        // when a held-back point has a SlotIndex equal to its SPOT_INDEX, and points without a
        // matching row never spawn.
        if (GStageHelper.TryGetOpenSpotDataList(out spotDataList))
        {
            for (int i = 0; i < spotDataList.Count; i++)
            {
                Spot_Data spotData = spotDataList[i];

                // A row is an event spot when its SPOT_TYPE string equals the name of
                // StageType.EVENT; every other type goes to the regular spot branch.
                if (spotData.SPOT_TYPE == StageType.EVENT.ToString())
                {
                    // 이벤트 거점 처리.
                    #region 이벤트 거점.
                    if (mEventSpotDic.ContainsKey(spotData.SPOT_INDEX))
                    {
                        continue;
                    }

                    SpawnPointData eventPoint = dataEventSpotList.Find(x => x.SlotIndex == (int)spotData.SPOT_INDEX);
                    if (eventPoint == null)
                    {
                        continue;
                    }

                    // The event isle's name comes from GStageHelper and its mesh from the table
                    // row, so the spawn point supplies only placement and camera name.
                    string name = GStageHelper.GetEventIsLandName(spotData);
                    MapToolSkyIsle skyIsle = SpawnSkyIsle(eventPoint, spotData.SKYISLE_MESH, name);
                    // Event isles are parented to the world map root and turned without the adjust
                    // value.
                    skyIsle.Tm.parent = mWorldMapRoot;
                    skyIsle.RotateByTarget(GroundPosition);

                    mEventSpotDic.Add(spotData.SPOT_INDEX, skyIsle);

                    if (!StringExt.IsNullOrEmtpyOrZero(eventPoint.SkyIsle.CamName))
                    {
                        KeyValuePair<WorldMapTargetType, int> forcedKey = new KeyValuePair<WorldMapTargetType, int>(eventPoint.SkyIsle.TargetType, (int)spotData.SPOT_INDEX);
                        WorldMapCamData forcedData = ResourceMgr.LoadWorldMapCamData(eventPoint.SkyIsle.CamName);
                        mCamDataDic[forcedKey] = forcedData;
                    }
                    #endregion
                }
                else
                {
                    #region 거점
                    if (mSpotDic.ContainsKey(spotData.SPOT_INDEX))
                    {
                        continue;
                    }

                    SpawnPointData point = dataSpotList.Find(x => x.SlotIndex == (int)spotData.SPOT_INDEX);
                    if (point == null)
                    {
                        continue;
                    }

                    // The regular spot name is the output string of the row's STRING key.
                    string name = M2Util.OutputString(spotData.STRING, StringType.NORMAL, true);
                    MapToolSkyIsle skyIsle = SpawnSkyIsle(point, spotData.SKYISLE_MESH, name);
                    skyIsle.Tm.parent = mWorldMapRoot;
                    // Only regular spots pass adjust to RotateByTarget.
                    skyIsle.RotateByTarget(GroundPosition, adjust);
                    // Index holds the table SPOT_INDEX, so it matches the key of mSpotDic.
                    skyIsle.Index = (int)spotData.SPOT_INDEX;

                    mSpotDic.Add(spotData.SPOT_INDEX, skyIsle);

                    if (!StringExt.IsNullOrEmtpyOrZero(point.SkyIsle.CamName))
                    {
                        // Spot camera data is keyed by target type and SPOT_INDEX.
                        KeyValuePair<WorldMapTargetType, int> forcedKey = new KeyValuePair<WorldMapTargetType, int>(point.SkyIsle.TargetType, (int)spotData.SPOT_INDEX);
                        WorldMapCamData forcedData = ResourceMgr.LoadWorldMapCamData(point.SkyIsle.CamName);
                        mCamDataDic[forcedKey] = forcedData;
                    }
                    #endregion
                }
            }
        }
    }    

    /// <summary>
    /// Creates one land isle for a slot from a randomly chosen land table row, or an empty-labelled
    /// isle when the table has no rows, and then turns it toward the ground and records the slot
    /// index.
    /// </summary>
    private MapToolSkyIsle SpawnTestLand(SpawnPointData point, int landIndex)
    {
        MapToolSkyIsle skyIsle = null;

        int randMax = M2TableDB.Land.rowsByID.Count;
        // Range with ints excludes the upper bound, so randIndex is in 0..randMax-1. An empty
        // table gives -1, so the branch below runs and spawns an empty land.
        int randIndex = randMax > 0 ? UnityEngine.Random.Range(0, randMax) : -1;

        // 땅 정보가 없는 경우.
        if(randIndex == -1)
        {
            // 땅 이름 : 1땅, 2땅 등.
            string name = M2Util.OutputStringFormat(M2StrID.LAND_TOP_NORMAL, landIndex + 1, M2Util.OutputString(M2StrID.LAND_EMPTY_LABEL));
            // An empty resource name makes SpawnSkyIsle fall back to the empty sky isle model.
            skyIsle = SpawnSkyIsle(point, string.Empty, name);
        }
        else
        {
            // Walks the table enumerator up to the randIndex-th entry. Example: with randIndex 2,
            // entries 0 and 1 are skipped and the third row is taken.
            Land_Data landData = null;

            M2TableColumn<M2Int, Land_Data>.Enumerator enumerator = M2TableDB.Land.rowsByID.GetEnumerator();
            int index = 0;
            while (enumerator.MoveNext())
            {
                if(index != randIndex)
                {
                    index++;
                    continue;
                }

                landData = enumerator.Current.Value;
                break;
            }

            string mesh = landData.SKYISLE_MESH;
            // The land name uses landIndex + 1, so slot 0 is shown as land 1.
            string name = GLandHelper.GetName(landData, landIndex + 1);
                            
            skyIsle = SpawnSkyIsle(point, mesh, name);
            M2Client.LandData instanceData = new M2Client.LandData(landIndex) {
                TableId = landData.ID,
            };
            
        }

        // Index is the spawn point's SlotIndex, which equals landIndex because the caller found
        // the point by that index.
        skyIsle.RotateByTarget(GroundPosition);
        skyIsle.Index = point.SlotIndex;

        return skyIsle;
    }

    /// <summary>
    /// Assigns a click callback to isles of one type. Lands depend on ShowType and ownership, spots
    /// all share the callback, and any other type is set only if that type was spawned. Isles
    /// spawned afterwards do not get the callback until this is called again.
    /// </summary>
    public void TestSetListener(M2ObjectType type, UIEventListener.VoidDelegate onClick)
    {
        if (type == M2ObjectType.LandSkyIsle)
        {
            // The delegate is stored in the base field before the per-land assignment, so every
            // land that gets a listener shares the same delegate.
            OnClickLand = onClick;

            foreach (KeyValuePair<M2Int, MapToolSkyIsle> pair in mLandDic)
            {
                if (ShowType == WorldMapShowType.Player)
                {
                    // Ownership is checked by the slot index key, so the player's land numbering
                    // has to match the land slots.
                    if (Player.Instance.HasLand(pair.Key))
                    {
                        pair.Value.SetListener(OnClickLand);
                    }
                    else
                    {
                        pair.Value.SetListener(null);
                    }                    
                }
                else if (ShowType == WorldMapShowType.Host)
                {
                    if (HostPlayer.Instance.HasLand(pair.Key))
                    {
                        pair.Value.SetListener(OnClickLand);
                    }
                    else
                    {
                        pair.Value.SetListener(null);
                    }                    
                }                
                else if(ShowType == WorldMapShowType.Public)
                {
                    // On the public view every land is clickable whatever its ownership; any other
                    // ShowType clears every land listener.
                    pair.Value.SetListener(OnClickLand);                                        
                }                
                else
                {
                    pair.Value.SetListener(null);
                }
            }
        }
        else if (type == M2ObjectType.SpotSkyIsle)
        {
            OnClickSpot = onClick;

            foreach (KeyValuePair<M2Int, MapToolSkyIsle> pair in mSpotDic)
            {
                pair.Value.SetListener(OnClickSpot);
            }
        }
        else
        {
            if (mSkyIsleDic.ContainsKey(type))
            {
                mSkyIsleDic[type].SetListener(onClick);
            }
        }        
    }

    /// <summary>
    /// StopAllCoroutines halts every coroutine on this component, including a running camera move.
    /// The returned enumerator is not started here, so the caller has to run it.
    /// </summary>
    public IEnumerator TestUpdateTargetType(WorldMapCamData forcedData, bool useCurve)
    {
        StopAllCoroutines();

        return Co_TestUpdateTargetType(forcedData, useCurve);
    }

    /// <summary>
    /// Applies the same grouping as Set3DUI with the enable flag fixed to true, then moves the
    /// camera either to forcedData or to camera data looked up for TestTargetType.
    /// </summary>
    private IEnumerator Co_TestUpdateTargetType(WorldMapCamData forcedData, bool useCurve)
    {
        #region SkyIsle On, On, Castle.
        bool mainEnable = (TestTargetType == WorldMapTargetType.Main);

        bool landEnable = (TestTargetType == WorldMapTargetType.LandRoot);
        bool spotEnable = (TestTargetType == WorldMapTargetType.SpotRoot);
        bool eventSpotEnable = (TestTargetType == WorldMapTargetType.EventSpotRoot);
        bool pvpEnable = (TestTargetType == WorldMapTargetType.PvpRoot);
        bool realTimePvpEnable = (TestTargetType == WorldMapTargetType.RealTimePvpRoot);
        bool raidEnable = (TestTargetType == WorldMapTargetType.RaidRoot);
        bool outpostEnable = (TestTargetType == WorldMapTargetType.Outpost);

        MapToolSkyIsle skyIsle;
        if (mSkyIsleDic.TryGetValue(M2ObjectType.SKYISLE_START, out skyIsle))
        {
            skyIsle.SetClickable(landEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(landEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.AbyssalTowerSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(mainEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(mainEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.TownSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(landEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(landEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.OutPostSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(outpostEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(outpostEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.EventSpotRootSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(mainEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(mainEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.RealTimePvpRootSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(mainEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(mainEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.PvpRootSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(mainEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(mainEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.PvpSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(pvpEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(pvpEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.RaidRootSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(mainEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(mainEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.RaidSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(raidEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(raidEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.GuildSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(pvpEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(pvpEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.RealTimePvpSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(realTimePvpEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(realTimePvpEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.RealTimePvp3vs3SkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(realTimePvpEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(realTimePvpEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.AsyncPvpSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(realTimePvpEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(realTimePvpEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.AsyncPvp3vs3SkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(realTimePvpEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(realTimePvpEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.BattleFieldSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(spotEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(spotEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.TroubledAreas, out skyIsle))
        {
            skyIsle.SetClickable(mainEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(mainEnable);
        }

        if (mSkyIsleDic.TryGetValue(M2ObjectType.RankRobPvpSkyIsle, out skyIsle))
        {
            skyIsle.SetClickable(realTimePvpEnable);
            skyIsle.SkyIsleInfo.gameObject.SetActive(realTimePvpEnable);
        }

        Dictionary<M2Int, MapToolSkyIsle>.Enumerator landEnumerator = mLandDic.GetEnumerator();
        while (landEnumerator.MoveNext())
        {
            landEnumerator.Current.Value.SetClickable(landEnable);
            landEnumerator.Current.Value.SkyIsleInfo.gameObject.SetActive(landEnable);
        }

        Dictionary<M2Int, MapToolSkyIsle>.Enumerator spotEnumerator = mSpotDic.GetEnumerator();
        while (spotEnumerator.MoveNext())
        {
            spotEnumerator.Current.Value.SetClickable(spotEnable);
            spotEnumerator.Current.Value.SkyIsleInfo.gameObject.SetActive(spotEnable);
        }

        Dictionary<M2Int, MapToolSkyIsle>.Enumerator eventSpotEnumerator = mEventSpotDic.GetEnumerator();
        while (eventSpotEnumerator.MoveNext())
        {
            eventSpotEnumerator.Current.Value.SetClickable(eventSpotEnable);
            eventSpotEnumerator.Current.Value.SkyIsleInfo.gameObject.SetActive(eventSpotEnable);
        }
        #endregion

        // With no forced data, Land and Spot targets look up camera data by the selected LandIndex
        // or SpotIndex, and every other target uses the lookup without an index.
        if (forcedData == null)
        {
            WorldMapCamData data = null;
            switch (TestTargetType)
            {
                case WorldMapTargetType.Land:
                    data = GetCamData(TestTargetType, LandIndex);
                    break;
                case WorldMapTargetType.Spot:
                    data = GetCamData(TestTargetType, SpotIndex);
                    break;
                default:
                    data = GetCamData(TestTargetType);
                    break;
            }

            // yield return on StartCoroutine makes this coroutine finish only after the camera
            // move has finished.
            yield return StartCoroutine(Co_TestMoveCamera(data, useCurve));
        }
        else
        {
            yield return StartCoroutine(Co_TestMoveCamera(forcedData, useCurve));
        }
    }

	/// <summary>
	/// Moves the world map camera to a camera data target. With useCurve it animates until the time
	/// of the speed curve's last key and then snaps to exact final values. Without it, it snaps at
	/// once. Null data changes nothing and leaves IsCameraMoving alone.
	/// </summary>
	public IEnumerator Co_TestMoveCamera(WorldMapCamData data, bool useCurve = true)
    {
        if (data == null)
        {
            yield break;
        }

        IsCameraMoving = true;

        // Start values are captured once, so each frame interpolates from the start rather than
        // from the previous frame.
        Vector3 oldPos = WorldMapCameraTrans.position;
        Vector3 destPos = CamDataUtil.GetPosition(data);
        
        float projDistance = Vector3.Distance(destPos, oldPos);
        Vector3 projNormal = Vector3.Normalize(destPos - oldPos);

        Quaternion oldRot = WorldMapCameraTrans.rotation;
        Quaternion destRot = CamDataUtil.GetRotation(data);

        float oldFov = WorldMapCamera.fieldOfView;
        float destFov = data.Fov;
        AnimationCurve speed = CamDataUtil.GetSpeed(data);
        AnimationCurve horizontal = CamDataUtil.GetHorizontal(data);
        AnimationCurve vertical = CamDataUtil.GetVertical(data);

        // Fog lives in the global RenderSettings, so these values affect the whole scene, not just
        // this camera.
        float oldFogStartDistance = RenderSettings.fogStartDistance;
        float oldFogEndDistance = RenderSettings.fogEndDistance;

        // 매번 뭔가를 propertyGetter로 뺄수가 없네... 이건 어쩔수 없이 처리하자...
        if (useCurve)
        {
            float time = 0.0f;
            // The duration is the time of the speed curve's last key. Example: a last key at 2
            // seconds gives a 2-second move.
            float duration = CamDataUtil.GetSpeed(data)[speed.length - 1].time;
            while (time < duration)
            {
                // 점근 처리.
                time += Time.unscaledDeltaTime;

                float ft = speed.Evaluate(time);
                float rt = horizontal.Evaluate(time);
                float ut = vertical.Evaluate(time);

                // The position follows the straight line scaled by the speed curve, plus sideways
                // and upward offsets from the other two curves. Right and up are read from the
                // camera's current rotation each frame. Example: speed(1) = 0.8 puts the camera
                // 80% along the line before the offsets.
                WorldMapCameraTrans.position = oldPos + (projNormal * projDistance * ft) + (WorldMapCameraTrans.right * rt) + (WorldMapCameraTrans.up * ut);
                WorldMapCameraTrans.rotation = Quaternion.Lerp(oldRot, destRot, ft);
                WorldMapCamera.fieldOfView = Mathf.Lerp(oldFov, destFov, ft);
                // Fog blends linearly by elapsed fraction rather than by the speed curve, so at 1
                // second of 2 it is exactly halfway.
                RenderSettings.fogStartDistance = Mathf.Lerp(oldFogStartDistance, data.FogStartDistance, time / duration);
                RenderSettings.fogEndDistance = Mathf.Lerp(oldFogEndDistance, data.FogEndDistance, time / duration);
                yield return null;
            }
        }

        // 마지막 보정 처리.
        WorldMapCameraTrans.position = destPos;
        WorldMapCameraTrans.rotation = destRot;
        WorldMapCamera.fieldOfView = destFov;
        RenderSettings.fogStartDistance = data.FogStartDistance;
        RenderSettings.fogEndDistance = data.FogEndDistance;

        // IsCameraMoving is cleared only on this path, so it is reset only when the move runs to
        // completion.
        IsCameraMoving = false;

        yield return null;
    }

    // 스카이 아일 테스트 유아이 메뉴 Sky에서 누르면 해야 할 것.
    public void LoadTestSkyFloatingData()
    {
        TextAsset textAsset = ResourceMgr.Instance.LoadData<TextAsset>(SkyIsleFloatingDataName);
        if(textAsset != null)
        {
            // 테이블팀이 정보를 줄 때까지 일단 SkyIsle 컴포넌트에 집어 넣습니다.
         	JSONNode json = JSON.Parse(textAsset.text);
            // The field is reassigned to the component on this GameObject, replacing any reference
            // set earlier.
            SkyIsleFloatingParams = gameObject.SafeGetComponent<SkyIsleFloatingParams>();
            SkyIsleFloatingParams.Move = json["Move"].AsBool;
            SkyIsleFloatingParams.MoveChance = json["MoveChance"].AsFloat;
            SkyIsleFloatingParams.MoveInterval = json["MoveInterval"].AsFloat;
            SkyIsleFloatingParams.MoveDuration = json["MoveDuration"].AsFloat;
            SkyIsleFloatingParams.MoveY = json["MoveY"].AsFloat;
            SkyIsleFloatingParams.MinY = json["MinY"].AsFloat;
            SkyIsleFloatingParams.MaxY = json["MaxY"].AsFloat;

            SkyIsleFloatingParams.Normal_Move = json["Normal_Move"].AsBool;
            SkyIsleFloatingParams.Normal_MoveChance = json["Normal_MoveChance"].AsFloat;
            SkyIsleFloatingParams.Normal_MoveInterval = json["Normal_MoveInterval"].AsFloat;
            SkyIsleFloatingParams.Normal_MoveDuration = json["Normal_MoveDuration"].AsFloat;
            SkyIsleFloatingParams.Normal_MoveY = json["Normal_MoveY"].AsFloat;
            SkyIsleFloatingParams.Normal_MinY = json["Normal_MinY"].AsFloat;
            SkyIsleFloatingParams.Normal_MaxY = json["Normal_MaxY"].AsFloat;
        }
    }

    // 스카이 아일 테스트를 위해서 Replay 애니메이션.
    public void PlayTestSkyIsleFloating()
    {
        SkyIsleFloatingParams skyIsleFloatingParams = SkyIsleFloatingParams;

        Dictionary<M2ObjectType, MapToolSkyIsle>.Enumerator enumerator = mSkyIsleDic.GetEnumerator();
        while(enumerator.MoveNext())
        {
            PlayTestSkyIsleFloating(enumerator.Current.Value);
        }

        Dictionary<M2Int, MapToolSkyIsle>.Enumerator landEnumerator = mLandDic.GetEnumerator();
        while (landEnumerator.MoveNext())
        {
            PlayTestSkyIsleFloating(landEnumerator.Current.Value);
        }

        Dictionary<M2Int, MapToolSkyIsle>.Enumerator spotEnumerator = mSpotDic.GetEnumerator();
        while (spotEnumerator.MoveNext())
        {
            PlayTestSkyIsleFloating(spotEnumerator.Current.Value);
        }

        Dictionary<M2Int, MapToolSkyIsle>.Enumerator eventSpotEnumerator = mEventSpotDic.GetEnumerator();
        while (eventSpotEnumerator.MoveNext())
        {
            PlayTestSkyIsleFloating(eventSpotEnumerator.Current.Value);
        }

        // 스카이 아일 데코.
        if (skyIsleFloatingParams.Move)
        {
            for (int i = 0; i < mSkyIsleDecoList.Count; i++)
            {
                mSkyIsleDecoList[i].PlaySkyIsleFloating();
            }
        }
        else
        {
            for (int i = 0; i < mSkyIsleDecoList.Count; i++)
            {
                mSkyIsleDecoList[i].StopSkyIsleFloating();
            }
        }
    }

    /// <summary>
    /// Finds the target type of the first isle whose CamName equals currentCamName, searching in
    /// turn the type, land, spot, event spot and empty collections. The comparison is
    /// case-sensitive, and NONE is returned when nothing matches.
    /// </summary>
    public WorldMapTargetType GetTestSkyIsleTargetType(string currentCamName)
    {
        foreach (KeyValuePair<M2ObjectType, MapToolSkyIsle> pair in mSkyIsleDic)
        {
            // Isles whose camera name StringExt.IsNullOrEmtpyOrZero rejects are skipped, so they
            // never match.
            if (StringExt.IsNullOrEmtpyOrZero(pair.Value.CamName))
            {
                continue;
            }

            if (pair.Value.CamName.Equals(currentCamName))
            {
                return pair.Value.TargetType;
            }
        }

        foreach (KeyValuePair<M2Int, MapToolSkyIsle> pair in mLandDic)
        {
            if (StringExt.IsNullOrEmtpyOrZero(pair.Value.CamName))
            {
                continue;
            }

            if (pair.Value.CamName.Equals(currentCamName))
            {
                return pair.Value.TargetType;
            }
        }

        foreach (KeyValuePair<M2Int, MapToolSkyIsle> pair in mSpotDic)
        {
            if (StringExt.IsNullOrEmtpyOrZero(pair.Value.CamName))
            {
                continue;
            }

            if (pair.Value.CamName.Equals(currentCamName))
            {
                return pair.Value.TargetType;
            }
        }

        foreach (KeyValuePair<M2Int, MapToolSkyIsle> pair in mEventSpotDic)
        {
            if (StringExt.IsNullOrEmtpyOrZero(pair.Value.CamName))
            {
                continue;
            }

            if (pair.Value.CamName.Equals(currentCamName))
            {
                return pair.Value.TargetType;
            }
        }

        foreach (KeyValuePair<M2Int, MapToolSkyIsle> pair in mEmptyDic)
        {
            if (StringExt.IsNullOrEmtpyOrZero(pair.Value.CamName))
            {
                continue;
            }

            if (pair.Value.CamName.Equals(currentCamName))
            {
                return pair.Value.TargetType;
            }
        }

        return WorldMapTargetType.NONE;
    }

    private void PlayTestSkyIsleFloating(MapToolSkyIsle skyIsle)
    {
        // Only isle types that M2UIDefine.IsStaticSkyIsle accepts go past this check.
        M2ObjectType type = skyIsle.Type;

        if (M2UIDefine.IsStaticSkyIsle(type) == false)
        {
            return;
        }
    }

    // 맵리뷰에 관련해서, 스카이 아일을 코드에서 따로 스폰해주기 때문에.
    public string GetSkyIsleCamName(WorldMapTargetType type, bool isPathName, int index = 0)
    {
        string camName = "WORLDMAP@CAMERA_MAIN";

        MapToolSkyIsle isle = null;
        switch (type)
        {
            case WorldMapTargetType.AbyssalTower:
                mSkyIsleDic.TryGetValue(M2ObjectType.AbyssalTowerSkyIsle, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.Dispatch:
                mSkyIsleDic.TryGetValue(M2ObjectType.SKYISLE_START, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.EventSpotRoot:
                mSkyIsleDic.TryGetValue(M2ObjectType.EventSpotRootSkyIsle, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.LandRoot:
                mSkyIsleDic.TryGetValue(M2ObjectType.LandRootSkyIsle, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.Land:
                mLandDic.TryGetValue(index, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.PvpRoot:
                mSkyIsleDic.TryGetValue(M2ObjectType.PvpRootSkyIsle, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.RaidRoot:
                mSkyIsleDic.TryGetValue(M2ObjectType.RaidRootSkyIsle, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.RealTimePvpRoot:
                mSkyIsleDic.TryGetValue(M2ObjectType.RealTimePvpRootSkyIsle, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.SpotRoot:
                mSkyIsleDic.TryGetValue(M2ObjectType.SpotRootSkyIsle, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.Spot:
                mSpotDic.TryGetValue(index, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.BattleField:
                mSkyIsleDic.TryGetValue(M2ObjectType.BattleFieldSkyIsle, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.Town:
                mSkyIsleDic.TryGetValue(M2ObjectType.TownSkyIsle, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.Main:
                mSkyIsleDic.TryGetValue(M2ObjectType.MainRootSkyIsle, out isle);
                camName = isle.CamName;
                break;
            case WorldMapTargetType.Outpost:
                mSkyIsleDic.TryGetValue(M2ObjectType.OutPostSkyIsle, out isle);
                camName = isle.CamName;
                break;
        }
        
        if(isPathName)
        {
            // The path is the camera name placed inside the fixed Patch/WORLDMAP resources folder
            // with an .asset extension.
            return string.Format("Assets/Resources/Patch/WORLDMAP/{0}.asset", camName);
        }
        
        return camName;
    }

    /// <summary>
    /// Uses the current TestTargetType and always returns the asset path form; index selects the
    /// land or spot when that type needs one.
    /// </summary>
    public string GetSkyIsleCamPathName(int index)
    {
        return GetSkyIsleCamName(TestTargetType, true, index);
    }
    #endregion
}
