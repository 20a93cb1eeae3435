/*
 * Builds and drives the 3D world map: it finds the scene roots, spawns sky isles and decorations
 * from the world map spawn data for either the local player or a visited host, and keeps them in
 * dictionaries keyed by object type, land slot or spot index. While the player spawn pass runs, it
 * caches camera data under a (target type, index) key. Later target changes read that cache
 * through SetTargetType, whose coroutine refreshes the isles, switches floating, and animates the
 * camera, depth of field and fog. Setting ShowType despawns and rebuilds everything, so the
 * dictionaries and camera cache only hold content after a spawn pass. Packet handlers registered
 * in Awake respawn or refresh single land isles when the server reports changes, and ShowMiniTown
 * moves the town, building and deco roots between the world map and the world manager.
 */
using System.Collections.Generic;

using M2;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;

using SimpleJSON;

using UnityEngine;
using UnityStandardAssets.ImageEffects;
using LandData = M2Client.LandData;

public class WorldMapController : IWorldController
{
    #region Properties

    /// <summary>
    /// Resource name of the JSON text asset that Awake reads to fill the floating parameters held
    /// by WorldMgr.
    /// </summary>
    public static readonly string SkyIsleFloatingDataName = "WORLDMAP@SKYISLEFLOATING";

    /// <summary>
    /// Only Player and Host have a spawn routine in UpdateShowType, so None and Public leave the
    /// map empty after its reset; Public's explicit 3 matches the value it would get implicitly.
    /// </summary>
    public enum WorldMapShowType
    {
        None,
        Player,
        Host,
        Public = 3,
    }

    /// <summary>
    /// Resolved through WorldMgr on every access rather than cached, so it follows whatever
    /// controller WorldMgr currently holds.
    /// </summary>
    public static WorldMapController Instance
    {
        get
        {
            return WorldMgr.Instance.GetWorldMapController();
        }
    }

    WorldMapController.WorldMapShowType mShowType;

    public override WorldControllerType Type
    {
        get
        {
            return WorldControllerType.WORLDMAP;
        }
    }

    /// <summary>
    /// The setter rebuilds the whole map through UpdateShowType even when the new value equals the
    /// old one.
    /// </summary>
    public WorldMapController.WorldMapShowType ShowType
    {
        get
        {
            return mShowType;
        }
        set
        {
            mShowType = value;
            UpdateShowType();
        }
    }

    /// <summary>
    /// The previous target is only overwritten when the target actually changes, so after repeated
    /// calls with the same value it still holds the last different target; sound direction and
    /// LastWorldMapTarget both depend on that.
    /// </summary>
    WorldMapTargetType mPrevTargetType = WorldMapTargetType.Town;
    WorldMapTargetType mTargetType = WorldMapTargetType.Town;

    public WorldMapTargetType TargetType
    {
        get
        {
            return mTargetType;
        }
    }

    /// <summary>
    /// Filled by SetRoot from the WorldMapGround object; every spawned isle is rotated toward this
    /// point.
    /// </summary>
    public Vector3 GroundPosition;
    /// <summary>
    /// SetRoot fills these from the tower object's position and the heights of its bip002 and
    /// bip001 children; GetAbyssalTowerDocoPosition interpolates between the start and end values.
    /// </summary>
    public Vector3 AbyssalTowerDecoStartPosition;
    public Vector3 AbyssalTowerDecoEndPosition;
    public Vector3 AbyssalTowerPosition;
    public float AbyssalTowerDecoPositionY;
    public Transform WorldMapCameraTrans;
    public Camera WorldMapCamera;
    public DepthOfField WorldMapCameraDof;
    /// <summary>
    /// True from the start to the end of Co_MoveCamera, the same span during which UI input is
    /// restricted.
    /// </summary>
    public bool IsCameraMoving;

    /// <summary>
    /// GetCurrentCamData uses LandIndex as the cache index when the target is Land and SpotIndex
    /// when it is Spot; other targets use index 0.
    /// </summary>
    public int LandIndex;
    public int SpotIndex;

    /// <summary>
    /// Kept so that lands respawned later by the create-land packet handler get the same click
    /// handler without the UI setting it again.
    /// </summary>
    public UIEventListener.VoidDelegate OnClickLand;
    public UIEventListener.VoidDelegate OnClickSpot;

    /// <summary>
    /// Length in seconds of the fade to black that opens Co_SpotDifficultyCamera, and of the wait
    /// that follows it.
    /// </summary>
    float mStartLobbyFadeOutDuration = 0.3f;

    /// <summary>
    /// Target and previous target change only when the value differs. Outside the world map
    /// controller the target is stored but no transition runs and null is returned, so callers must
    /// accept a null coroutine.
    /// </summary>
    public Coroutine SetTargetType(WorldMapTargetType value, bool useCurve = true)
    {
        if (mTargetType != value)
        {
            mPrevTargetType = mTargetType;
            mTargetType = value;
        }

        if (mWorldMgr.GetCurrentControllerType() == WorldControllerType.WORLDMAP)
        {
            // Moving between SpotRoot and Main remembers the view being left: going from Main to
            // SpotRoot stores Main, while going from LandRoot to Main stores nothing here.
            if (mTargetType == WorldMapTargetType.SpotRoot || mTargetType == WorldMapTargetType.Main)
            {
                if (mPrevTargetType == WorldMapTargetType.SpotRoot || mPrevTargetType == WorldMapTargetType.Main)
                {
                    SetLastTarget(mPrevTargetType);
                }
            }

            // Town and Outpost are stored as soon as they become the target, whatever the previous
            // target was.
            if (mTargetType == WorldMapTargetType.Town || mTargetType == WorldMapTargetType.Outpost)
            {
                SetLastTarget(mTargetType);
            }

            // UpdateTargetType stops every coroutine on this component before handing back the new
            // routine, so a second call cancels a transition that is still running.
            return this.SafeCoroutine(UpdateTargetType(useCurve));
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Passing useCurve false makes Co_MoveCamera skip its loop and snap straight to the final
    /// position.
    /// </summary>
    public void SetTargetTypeImmediately(WorldMapTargetType type)
    {
        SetTargetType(type, false);
    }
    public void SetLastTarget(WorldMapTargetType type)
    {
        LastWorldMapTarget = type;   
    }
    /// <summary>
    /// Starts as Town and is written only by SetLastTarget.
    /// </summary>
    public WorldMapTargetType LastWorldMapTarget = WorldMapTargetType.Town;

    /// <summary>
    /// One isle per object type; the custom comparer is used for the keys, and Add throws if two
    /// spawn points produce the same type.
    /// </summary>
    Dictionary<M2ObjectType, M2SkyIsle> mSkyIsleDic = new Dictionary<M2ObjectType, M2SkyIsle>(new M2ObjectTypeComparer());
    /// <summary>
    /// Land isles are keyed by land slot index, while spot and event spot isles are keyed by the
    /// spot table's SPOT_INDEX.
    /// </summary>
    Dictionary<M2Int, M2LandSkyIsle> mLandDic = new Dictionary<M2Int, M2LandSkyIsle>();
    Dictionary<M2Int, M2SpotSkyIsle> mSpotDic = new Dictionary<M2Int, M2SpotSkyIsle>();
    Dictionary<M2Int, M2EventSpotSkyIsle> mEventSpotDic = new Dictionary<M2Int, M2EventSpotSkyIsle>();
    /// <summary>
    /// Holds the objects spawned for spawn points that are not sky isles; DespawnAllSkyIsle returns
    /// them through ResourceMgr, not through WorldMgr's type despawn.
    /// </summary>
    List<GameObject> mSkyIsleDecoList = new List<GameObject>();

    public Dictionary<M2ObjectType, M2SkyIsle> SkyIsleDic
    {
        get
        {
            return mSkyIsleDic;
        }
    }

    public Dictionary<M2Int, M2LandSkyIsle> LandDic
    {
        get
        {
            return mLandDic;
        }
    }

    public int LandCount
    {
        get
        {
            return mLandDic.Count;
        }
    }

    public Dictionary<M2Int, M2SpotSkyIsle> SpotDic
    {
        get
        {
            return mSpotDic;
        }
    }

    public int SpotCount
    {
        get
        {
            return mSpotDic.Count;
        }
    }

    public Dictionary<M2Int, M2EventSpotSkyIsle> EventSpotDic
    {
        get
        {
            return mEventSpotDic;
        }
    }

    public int EventSpotCount
    {
        get
        {
            return mEventSpotDic.Count;
        }
    }

    /// <summary>
    /// Returns null until SetRoot has found an object of type WorldMapRoot.
    /// </summary>
    public GameObject WorldMapRoot
    {
        get
        {
            if (mWorldMapRoot == null)
                return null;

            return mWorldMapRoot.gameObject;
        }
    }

    /// <summary>
    /// Holds the depth of field state last set through SetDof, separate from whether the component
    /// is enabled; ApplyDofOption checks it before honouring the user option.
    /// </summary>
    public bool WorldMapCameraDofOn
    {
        get;
        private set;
    }

    Spot_Data mDifficultySpotData;

    /// <summary>
    /// Filled lazily from the player's proper normal spot when nothing has been set; ShowWorldMap
    /// refreshes it on every entry.
    /// </summary>
    public Spot_Data DifficultySpotData
    {
        get
        {
            if (mDifficultySpotData == null)
                mDifficultySpotData = Player.Instance.GetProperNormalSpot();

            return mDifficultySpotData;
        }
        set
        {
            mDifficultySpotData = value;
        }
    }

    /// <summary>
    /// Key is (target type, index): index 0 for single isles and root views, the slot index for
    /// lands, and SPOT_INDEX for spots. SpawnPlayerWorldMap clears and refills it, and CleanUp
    /// clears it.
    /// </summary>
    protected Dictionary<KeyValuePair<WorldMapTargetType, int>, WorldMapCamData> mCamDataDic = new Dictionary<KeyValuePair<WorldMapTargetType, int>, WorldMapCamData>();

    #endregion

    #region Main Logic

    /// <summary>
    /// Registers this controller's packet handlers, then loads the floating parameters. If the
    /// asset is missing, the parameters keep their previous values; if WorldMgr has no instance,
    /// the method returns after parsing.
    /// </summary>
    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_CreateLandPacketId, CreateLandPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_DeleteLandPacketId, DeleteLandPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_DisassmbleLandAnsPacketId, LandDisassembleAnsPacektHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_TakeLandProductAnsPacketId, TakeLandProductAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_LandEventNotifyPacketId, LandEventNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_LandEventNotifyPacketId, LandEventNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_LandUpdatePacketId, LandUpdatePacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_EndBuildingAnsPacketId, EndBuildingAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_NotifyHelpAnsPacketId, NotifyHelpAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_SyncTownNotifyPacketId, SyncTownNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_PlayerAssetNotifyPacketId, PlayerAssetNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_LoadBattleFieldSpotGuildCountAnsPacketId, LoadBattleFieldSpotGuildCountAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildWarInfoDataAnsPacketId, GuildWarInfoDataAnsPacketHandler);

        // Each JSON key maps to the field of the same name; the Normal_ set is read by
        // PlayAllSkyIsleFloating for spot isles, and the plain set for every other kind.
        TextAsset textData = ResourceMgr.Instance.LoadData<TextAsset>(SkyIsleFloatingDataName);
        if (textData)
        {
            JSONNode node = JSON.Parse(textData.text);
            if (WorldMgr.Instance == null)
            {
                return;
            }

            WorldMgr.Instance.SkyIsleFloatingParams.Move = node["Move"].AsBool;
            WorldMgr.Instance.SkyIsleFloatingParams.MoveChance = node["MoveChance"].AsFloat;
            WorldMgr.Instance.SkyIsleFloatingParams.MoveInterval = node["MoveInterval"].AsFloat;
            WorldMgr.Instance.SkyIsleFloatingParams.MoveDuration = node["MoveDuration"].AsFloat;
            WorldMgr.Instance.SkyIsleFloatingParams.MoveY = node["MoveY"].AsFloat;
            WorldMgr.Instance.SkyIsleFloatingParams.MinY = node["MinY"].AsFloat;
            WorldMgr.Instance.SkyIsleFloatingParams.MaxY = node["MaxY"].AsFloat;

            WorldMgr.Instance.SkyIsleFloatingParams.Normal_Move = node["Normal_Move"].AsBool;
            WorldMgr.Instance.SkyIsleFloatingParams.Normal_MoveChance = node["Normal_MoveChance"].AsFloat;
            WorldMgr.Instance.SkyIsleFloatingParams.Normal_MoveInterval = node["Normal_MoveInterval"].AsFloat;
            WorldMgr.Instance.SkyIsleFloatingParams.Normal_MoveDuration = node["Normal_MoveDuration"].AsFloat;
            WorldMgr.Instance.SkyIsleFloatingParams.Normal_MoveY = node["Normal_MoveY"].AsFloat;
            WorldMgr.Instance.SkyIsleFloatingParams.Normal_MinY = node["Normal_MinY"].AsFloat;
            WorldMgr.Instance.SkyIsleFloatingParams.Normal_MaxY = node["Normal_MaxY"].AsFloat;
        }
    }

    /// <summary>
    /// The faction is set before SetRoot runs, then three item box effects are preloaded with a
    /// count of 3 each.
    /// </summary>
    public override void Initialize()
    {
        if (Player.Instance != null)
        {
            SceneInfo.SetFaction(Player.Instance.Faction);
        }
        // 타운 공간, 오브젝트 정보를 찾아 분류 한다
        SetRoot(SceneInfo.GetInteractionObjectList());

        ResourceMgr.Instance.PreloadEffect("OBJ_ITEMBOX@ITEMBOX_LV01", 3);
        ResourceMgr.Instance.PreloadEffect("OBJ_ITEMBOX@ITEMBOX_LV02", 3);
        ResourceMgr.Instance.PreloadEffect("OBJ_ITEMBOX@ITEMBOX_LV03", 3);
    }

    /// <summary>
    /// Hides the world map first, which also sends the mini town back via ShowMiniTown(false), then
    /// despawns all isles and clears the depth of field flag.
    /// </summary>
    public override void Release()
    {
        SetWorldMapActive(false);
        Reset();
    }

    /// <summary>
    /// Only the camera data cache is cleared here; spawned isles are left to Release and Reset.
    /// </summary>
    public override void CleanUp()
    {
        ClearCamData();
    }

    public void ClearCamData()
    {
        mCamDataDic.Clear();
    }

    public GameObject GetTownRoot()
    {
        return mTownRoot;
    }

    #region 3D Objects Set

    GameObject mTownRoot;
    GameObject mTownTinyObjectRoot;

    Vector3 mTownLocalPos;
    Quaternion mTownLocalRot;
    Vector3 mTownLocalScale;

    Transform mWorldMapRoot;

    /// <summary>
    /// Classifies every InteractionObject that FindObjectsOfType returns in the loaded scene. The
    /// contents of the list passed in are replaced by that scan.
    /// </summary>
    void SetRoot(List<InteractionObject> list)
    {
        list = new List<InteractionObject>(FindObjectsOfType<InteractionObject>());

        for (int i = 0; i < list.Count; ++i)
        {
            InteractionObject.InteractionType type = list[i].Type;

            switch (type)
            {
                // TownRoot and OutpostRoot both write mTownRoot, so whichever of them comes later
                // in the list wins. The saved local transform is what ShowMiniTown restores each
                // time it reparents the town.
                case InteractionObject.InteractionType.TownRoot:
                {
                    mTownRoot = list[i].gameObject;
                    mTownTinyObjectRoot = list[i].TinyObjectRoot;
                    mTownLocalPos = mTownRoot.transform.localPosition;
                    mTownLocalRot = mTownRoot.transform.localRotation;
                    mTownLocalScale = mTownRoot.transform.localScale;
                }
                break;
                case InteractionObject.InteractionType.OutpostRoot:
                {
                    mTownRoot = list[i].gameObject;
                    // An outpost has no tiny object root, so ShowMiniTown skips toggling it when
                    // the outpost is the town root.
                    mTownTinyObjectRoot = null;
                    mTownLocalPos = mTownRoot.transform.localPosition;
                    mTownLocalRot = mTownRoot.transform.localRotation;
                    mTownLocalScale = mTownRoot.transform.localScale;
                }
                break;
                case InteractionObject.InteractionType.WorldMapRoot:
                {
                    mWorldMapRoot = list[i].transform;
                    // The true argument also finds a camera on an inactive child, so the world map
                    // camera can start disabled in the scene.
                    WorldMapCamera = mWorldMapRoot.GetComponentInChildren<Camera>(true);
                    WorldMapCameraDof = WorldMapCamera.GetComponent<DepthOfField>();
                    WorldMapCameraTrans = WorldMapCamera.transform;
                }
                break;
                case InteractionObject.InteractionType.WorldMapGround:
                {
                    GameObject go = list[i].gameObject;
                    GroundPosition = go.transform.position;
                }
                break;
                case InteractionObject.InteractionType.WorldMapAbyssalTowerDeco:
                {
                    GameObject go = list[i].gameObject;
                    AbyssalTowerPosition = list[i].transform.position;
                    // Both deco points share the tower's x and z. Only their heights come from the
                    // bip002 child for the start and the bip001 child for the end.
                    AbyssalTowerDecoStartPosition = new Vector3(AbyssalTowerPosition.x, go.transform.Find("bip002").transform.position.y, AbyssalTowerPosition.z);
                    AbyssalTowerDecoEndPosition = new Vector3(AbyssalTowerPosition.x, go.transform.Find("bip001").transform.position.y, AbyssalTowerPosition.z);
                    AbyssalTowerDecoPositionY = AbyssalTowerDecoStartPosition.y + AbyssalTowerDecoEndPosition.y;
                }
                break;
            }
        }
    }

    #endregion

    #endregion

    #region Show Type

    /// <summary>
    /// Clears the map before checking for spawn data, so missing spawn data leaves an empty map.
    /// Reset then despawns again, hides the mini town and clears the depth of field flag before the
    /// chosen spawn routine runs.
    /// </summary>
    void UpdateShowType()
    {
        DespawnAllSkyIsle();

        SpawnData spawnData = WorldMgr.Instance.WorldMapSpawnData;
        if (spawnData == null)
            return;

        Reset();

        switch (mShowType)
        {
            case WorldMapShowType.Player:
                SpawnPlayerWorldMap(spawnData);
                break;
            case WorldMapShowType.Host:
                SpawnHostWorldMap(spawnData);
                break;
        }
    }

    /// <summary>
    /// Runs in three passes. The first spawns single isles and decorations and sets aside land,
    /// spot and event spot points. The second fills land slots, and the third spawns spots from the
    /// open spot table, each caching camera data under its own index.
    /// </summary>
    void SpawnPlayerWorldMap(SpawnData spawnData)
    {
        mCamDataDic.Clear();

        List<SpawnPointData> landSpawnList = new List<SpawnPointData>();
        List<SpawnPointData> spotSpawnList = new List<SpawnPointData>();
        List<SpawnPointData> eventSpotSpawnList = new List<SpawnPointData>();

        for (int i = 0; i < spawnData.SpawnPoints.Count; i++)
        {
            SpawnPointData data = spawnData.SpawnPoints[i];
            if (data.Kind == SpawnPointKind.SKYISLE)
            {
                var skyIsleData = data.SkyIsle;
                M2SkyIsle newSkyIsle = null;
                switch (skyIsleData.Type)
                {
                    case M2ObjectType.SKYISLE_START:    // 파견 보드
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_DISPATCH, StringType.UI));
                        break;
                    case M2ObjectType.AbyssalTowerSkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_ABYSSALTOWER, StringType.UI));
                        break;
                    case M2ObjectType.TownSkyIsle:          // 마을 Sky Isle
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, Player.Instance.TownName);
                        break;
                    case M2ObjectType.OutPostSkyIsle:       // 전초 기지 Sky Isle
                        // With no player instance no outpost isle is spawned, but the code below
                        // still caches this point's camera data.
                        if (Player.Instance != null)
                        {
                            if (Player.Instance.Faction == Faction.CELESTIAL)
                            {
                                newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, M2SharedConfig.Instance.OUTPOST_MESH_CELESTIAL, M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_OUTPOST, StringType.UI));
                            }
                            else
                            {
                                newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, M2SharedConfig.Instance.OUTPOST_MESH_DEMONIC, M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_OUTPOST, StringType.UI));
                            }
                        }
                        break;
                    case M2ObjectType.LandSkyIsle:          // 땅 Sky Isle
                        landSpawnList.Add(data);
                        // The continue skips the registration and camera caching below; these
                        // points are handled in the later passes, where they are keyed by slot or
                        // spot index instead of 0.
                        continue;
                    case M2ObjectType.SpotSkyIsle:          // 스테이지 Sky Isle
                        spotSpawnList.Add(data);
                        continue;
                    case M2ObjectType.EventSpotRootSkyIsle:         // 이벤트 스테이지
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_EVENTSPOTROOT, StringType.UI));
                        break;
                    case M2ObjectType.EventSpotSkyIsle:     // 이벤트 Sky Isle
                        eventSpotSpawnList.Add(data);
                        continue;
                    case M2ObjectType.PvpRootSkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_PVPROOT, StringType.UI));
                        UIAutoTestButton.SetAutoTestButton(newSkyIsle.SkyIsleInfo.NamePanelListener, AutoTestSystem.ButtonKind.WORLDMAP_PVPROOT_SKYISLE);
                        break;
                    case M2ObjectType.PvpSkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_PVP, StringType.UI));
                        UIAutoTestButton.SetAutoTestButton(newSkyIsle.SkyIsleInfo.NamePanelListener, AutoTestSystem.ButtonKind.WORLDMAP_PVP_SKYISLE);
                        break;
                    case M2ObjectType.RaidRootSkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_RAIDROOT, StringType.UI));
                        break;
                    case M2ObjectType.RaidSkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_RAID, StringType.UI));
                        break;
                    case M2ObjectType.GuildSkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_GUILD, StringType.UI));
                        break;
                    case M2ObjectType.RealTimePvpRootSkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_REALTIMEPVPROOT, StringType.UI));
                        break;
                    case M2ObjectType.RealTimePvpSkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_REAL_TIME_PVP, StringType.UI));
                        break;
                    case M2ObjectType.RealTimePvp3vs3SkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_REALTIMEPVP_3VS3, StringType.UI));
                        break;
                    case M2ObjectType.AsyncPvpSkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_ASYNC_PVP, StringType.UI));
                        break;
                    case M2ObjectType.AsyncPvp3vs3SkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_ASYNC_PVP_3VS3, StringType.UI));
                        break;
                    case M2ObjectType.BattleFieldSkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_BATTLEFIELD, StringType.UI));
                        break;
                    case M2ObjectType.TroubledAreas:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_TROUBLED_AREAS, StringType.UI));
                        break;
                    case M2ObjectType.RankRobPvpSkyIsle:
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, M2Util.OutputString(M2StrID.WORLDMAP_SKYISLE_RANKROBPVP, StringType.UI));
                        break;
                    // Root and empty types spawn nothing but still reach the camera caching below,
                    // which is how root views such as SpotRoot get a camera position.
                    case M2ObjectType.LandRootSkyIsle:
                    case M2ObjectType.SpotRootSkyIsle:
                    case M2ObjectType.EmptySkyIsle:
                    case M2ObjectType.MainRootSkyIsle:
                        break;
                    default:
                        Debug.LogErrorFormat("Faile SpawnWorldMapSkyIsle Type :: {0}", skyIsleData.Type);
                        break;
                }

                // Only isles that were actually spawned are parented under the world map root,
                // registered and turned toward the ground point.
                if (newSkyIsle != null)
                {
                    newSkyIsle.SetFocusInfo();
                    newSkyIsle.Tm.parent = mWorldMapRoot;
                    mSkyIsleDic.Add(skyIsleData.Type, newSkyIsle);

                    newSkyIsle.RotateByTarget(GroundPosition);
                }

                if (!StringExt.IsNullOrEmtpyOrZero(skyIsleData.CamName))
                {
                    // Single isles always use index 0, matching the GetCamData overload that takes
                    // only a type.
                    KeyValuePair<WorldMapTargetType, int> key = new KeyValuePair<WorldMapTargetType, int>(skyIsleData.TargetType, 0);
                    WorldMapCamData data1 = ResourceMgr.LoadWorldMapCamData(skyIsleData.CamName);
                    mCamDataDic[key] = data1;
                }
            }
            else
            {
                // Any spawn point whose Kind is not SKYISLE is treated as decoration.
                GameObject go = WorldMgr.Instance.SpawnSkyIsleDeco(data);
                go.transform.parent = mWorldMapRoot;
                mSkyIsleDecoList.Add(go);
            }
        }

        //Land
        int maxLandCount = Player.Instance.GetTotalLandMaxCount();

        // Walks slots 0 to maxLandCount - 1 and spawns a slot only if a land spawn point has that
        // SlotIndex. For example, a max of 4 with points for slots 0, 1 and 2 gives three land
        // isles, and slot 3 stays empty.
        for (int i = 0; i < maxLandCount; i++)
        {
            SpawnPointData data = landSpawnList.Find(x => x.SlotIndex == i);

            if (data != null)
            {
                M2LandSkyIsle newSkyIsle = SpawnLand(Player.Instance, data, i);
                newSkyIsle.SetFocusInfo();
                mLandDic.Add(i, newSkyIsle);

                if (!StringExt.IsNullOrEmtpyOrZero(data.SkyIsle.CamName))
                {
                    var key = new KeyValuePair<WorldMapTargetType, int>(data.SkyIsle.TargetType, i);
                    var data1 = ResourceMgr.LoadWorldMapCamData(data.SkyIsle.CamName);
                    mCamDataDic[key] = data1;
                }
            }
        }

        //Spot
        List<Spot_Data> spotdataList;
        // If no open spot list is returned, no spot or event spot isles are spawned.
        if (GStageHelper.TryGetOpenSpotDataList(out spotdataList))
        {
            for (int i = 0; i < spotdataList.Count; i++)
            {
                Spot_Data spotData = spotdataList[i];
                bool isEvent = spotData.SPOT_TYPE == "EVENT";

                // Abyssal tower spots get no isle here, because the tower is a single isle spawned
                // in the first pass.
                if (spotData.SPOT_TYPE == "ABYSSAL_TOWER")
                    continue;

                SpawnPointData data;
                if (isEvent)
                {
                    // When two spot rows share a SPOT_INDEX, the first one in the list keeps the
                    // slot and later ones are skipped, together with their camera data.
                    if (mEventSpotDic.ContainsKey(spotData.SPOT_INDEX))
                        continue;

                    data = eventSpotSpawnList.Find(x => x.SlotIndex == spotData.SPOT_INDEX);

                    if (data == null)
                        continue;
                    string name = GStageHelper.GetEventIsLandName(spotData);
                    // The name comes from GStageHelper for event spots, while normal spots use the
                    // row's STRING entry.
                    var newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, spotData.SKYISLE_MESH, name) as M2EventSpotSkyIsle;
                    newSkyIsle.Tm.parent = mWorldMapRoot;
                    newSkyIsle.RotateByTarget(GroundPosition);
                    newSkyIsle.EventSpotIndex = spotData.SPOT_INDEX;
                    newSkyIsle.EventSpotId = spotData.ID;
                    newSkyIsle.SetFocusInfo();
                    mEventSpotDic.Add(spotData.SPOT_INDEX, newSkyIsle);
                }
                else
                {
                    if (mSpotDic.ContainsKey(spotData.SPOT_INDEX))
                        continue;

                    data = spotSpawnList.Find(x => x.SlotIndex == spotData.SPOT_INDEX);

                    if (data == null)
                        continue;

                    string name = M2Util.OutputString(spotData.STRING);
                    var newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, spotData.SKYISLE_MESH, name) as M2SpotSkyIsle;
                    newSkyIsle.Tm.parent = mWorldMapRoot;
                    // Spot isles pass an extra 0.1f to RotateByTarget, which the other isle kinds
                    // do not.
                    newSkyIsle.RotateByTarget(GroundPosition, 0.1f);
                    newSkyIsle.SpotIndex = spotData.SPOT_INDEX;
                    newSkyIsle.UpdateSpotId();
                    newSkyIsle.SetFocusInfo();
                    // The auto test name pads the spot index to two digits; for example,
                    // SPOT_INDEX 7 gives WORLDMAP_SPOT_SKYISLE_07.
                    UIAutoTestButton.SetAutoTestButton(newSkyIsle.SkyIsleInfo.NamePanelListener, string.Format("WORLDMAP_SPOT_SKYISLE_{0:00}", newSkyIsle.SpotIndex));
                    mSpotDic.Add(spotData.SPOT_INDEX, newSkyIsle);
                }

                // Both branches continue when no spawn point matches, so data is set here and the
                // key uses the spot's SPOT_INDEX.
                if (!StringExt.IsNullOrEmtpyOrZero(data.SkyIsle.CamName))
                {
                    var key = new KeyValuePair<WorldMapTargetType, int>(data.SkyIsle.TargetType, spotData.SPOT_INDEX);
                    var data1 = ResourceMgr.LoadWorldMapCamData(data.SkyIsle.CamName);
                    mCamDataDic[key] = data1;
                }
            }
        }
    }

    /// <summary>
    /// Visiting view: only the town isle and land slots are spawned, using the host player's data.
    /// No camera data is cached and the cache is not cleared, and isles get no SetFocusInfo.
    /// </summary>
    void SpawnHostWorldMap(SpawnData spawnData)
    {
        List<SpawnPointData> landSpawnList = new List<SpawnPointData>();
        for (int i = 0; i < spawnData.SpawnPoints.Count; i++)
        {
            SpawnPointData data = spawnData.SpawnPoints[i];
            if (data.Kind == SpawnPointKind.SKYISLE)
            {
                M2SkyIsle newSkyIsle = null;

                switch (data.SkyIsle.Type)
                {
                    case M2ObjectType.TownSkyIsle:          // 마을 Sky Isle
                        newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(data, data.ResourceName, HostPlayer.Instance.TownName);
                        newSkyIsle.RotateByTarget(GroundPosition);
                        break;
                    case M2ObjectType.LandSkyIsle:          // 땅 Sky Isle
                        landSpawnList.Add(data);
                        continue;
                    // Any other isle type is skipped entirely in host mode, including the
                    // parenting and registration below.
                    default:
                        continue;
                }

                newSkyIsle.Tm.parent = mWorldMapRoot;
                mSkyIsleDic.Add(data.SkyIsle.Type, newSkyIsle);
            }
            else
            {
                GameObject go = WorldMgr.Instance.SpawnSkyIsleDeco(data);
                go.transform.parent = mWorldMapRoot;
                mSkyIsleDecoList.Add(go);
            }
        }

        //Land
        int maxLandCount = HostPlayer.Instance.GetTotalLandMaxCount();

        for (int i = 0; i < maxLandCount; i++)
        {
            SpawnPointData data = landSpawnList.Find(x => x.SlotIndex == i);

            if (data != null)
            {
                M2LandSkyIsle newSkyIsle = SpawnLand(HostPlayer.Instance, data, i);
                mLandDic.Add(i, newSkyIsle);
            }
        }
    }

    /// <summary>
    /// An owned slot takes its mesh and name from the land table row for its TableId. An empty slot
    /// uses an empty mesh name and a label numbered from 1, so landIndex 2 is shown as slot 3. Both
    /// paths parent, rotate and refresh the isle the same way.
    /// </summary>
    M2LandSkyIsle SpawnLand(BasePlayer playerData, SpawnPointData point, int landIndex)
    {
        if (playerData.HasLand(landIndex))
        {
            LandData landData = playerData.GetLandData(landIndex);

            Land_Data land_Data = M2TableDB.Land.GetDataByID(landData.TableId);

            string mesh = land_Data.SKYISLE_MESH;
            string landName = GLandHelper.GetName(land_Data);

            M2LandSkyIsle newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(point, mesh, landName) as M2LandSkyIsle;
            newSkyIsle.Tm.parent = mWorldMapRoot;
            newSkyIsle.RotateByTarget(GroundPosition);
            newSkyIsle.LandIndex = landIndex;

            newSkyIsle.UpdateSkyIsle();

            return newSkyIsle;
        }
        else
        {
            string landName = M2Util.OutputStringFormat(M2StrID.LAND_TOP_NORMAL, landIndex + 1, M2Util.OutputString(M2StrID.LAND_EMPTY_LABEL, StringType.UI));

            M2LandSkyIsle newSkyIsle = WorldMgr.Instance.SpawnSkyIsle(point, string.Empty, landName) as M2LandSkyIsle;
            newSkyIsle.Tm.parent = mWorldMapRoot;
            newSkyIsle.RotateByTarget(GroundPosition);
            newSkyIsle.LandIndex = landIndex;

            newSkyIsle.UpdateSkyIsle();

            return newSkyIsle;
        }
    }

    /// <summary>
    /// Called after a land building finishes, to add slot isles that became available. currnetCount
    /// is max minus empty; from the land spawn point at that position in the spawn list, each later
    /// point is paired with the next slot and spawned if missing.
    /// </summary>
    void UpdateLandSlot()
    {
        SpawnData spawnData = WorldMgr.Instance.WorldMapSpawnData;
        if (spawnData == null)
            return;

        int maxLandCount = Player.Instance.GetTotalLandMaxCount();
        int spawnCount = Player.Instance.GetTotalEmptyLandCount();

        // Worked example: a max of 5 and 2 empty gives 3. The fourth and fifth land points in list
        // order (curIndex 3 and 4) spawn slots 3 and 4, and the count then reaches 5 and stops the
        // matching.
        int currnetCount = maxLandCount - spawnCount;

        int curIndex = 0;
        for (int i = 0; i < spawnData.SpawnPoints.Count; i++)
        {
            SpawnPointData data = spawnData.SpawnPoints[i];
            if (data.Kind == SpawnPointKind.SKYISLE && data.SkyIsle.Type == M2ObjectType.LandSkyIsle)
            {
                // The pairing uses the order of land points in the spawn list, not their
                // SlotIndex, unlike the spawn passes, which match on SlotIndex.
                if (curIndex == currnetCount && currnetCount < maxLandCount)
                {
                    if (!mLandDic.ContainsKey(currnetCount))
                    {
                        M2LandSkyIsle newSkyIsle = SpawnLand(Player.Instance, data, currnetCount);
                        mLandDic.Add(currnetCount, newSkyIsle);
                    }

                    currnetCount++;
                }

                curIndex++;
            }
        }
    }

    /// <summary>
    /// Returns on the first land with a table id that either has an event (false) or has finished
    /// producing (true), so the result depends on the dictionary's enumeration order. Lands with
    /// TableId 0 are skipped, and no match returns false.
    /// </summary>
    bool CheckHarvest()
    {
        foreach (var land in Player.Instance.LandDic)
        {
            LandData _data = land.Value;

            if (_data.TableId == 0)
                continue;

            if (_data.HasLandEvent())
                return false;

            System.DateTime produceCompleteTime = land.Value.ProduceCompleteTime;
            if (TimeUtil.GetCurrentDateTime() >= produceCompleteTime)
                return true;
        }
        return false;
    }

    #endregion

    #region Visible

    /// <summary>
    /// Hides the mini town and despawns everything, but leaves the camera data cache alone.
    /// </summary>
    public void Reset()
    {
        ShowMiniTown(false);
        DespawnAllSkyIsle();

        WorldMapCameraDofOn = false;
    }

    /// <summary>
    /// Despawns by looping over every enum value from SKYISLE_START up to but not including COUNT,
    /// so isle types must lie in that range of M2ObjectType.
    /// </summary>
    void DespawnAllSkyIsle()
    {
        for (M2ObjectType type = M2ObjectType.SKYISLE_START; type < M2ObjectType.COUNT; type++)
        {
            WorldMgr.Instance.DespawnAllObjectsOfType(type);
        }

        mSkyIsleDic.Clear();
        mLandDic.Clear();
        mSpotDic.Clear();
        mEventSpotDic.Clear();

        // Decorations are returned separately because they were spawned through SpawnSkyIsleDeco
        // and are not tracked by object type.
        for (int i = 0; i < mSkyIsleDecoList.Count; i++)
        {
            ResourceMgr.Instance.DespawnObject(mSkyIsleDecoList[i]);
        }
        mSkyIsleDecoList.Clear();
    }

    /// <summary>
    /// Turns the world and town back on, then hides the world map, which sends the mini town back
    /// to its normal parent before the terrain shadow is rebaked.
    /// </summary>
    public void ShowTown()
    {
        TownController.Instance.SetCharacterLightActive(true);
        TownController.Instance.SetTownAreaType(TownAreaType.Lobby_Init);

        // 3D Object
        WorldMgr.Instance.ShowWorld(true);

        if (mTownRoot)
            mTownRoot.SetActive(true);

        SetWorldMapActive(false);

        // 마을로 갈 때 지형 그림자 다시 굽기
        TownController.Instance.BakeAndSetTerrainShadow(true);

        TownController.Instance.SetTownLobbyNpcActive(true);
        TownController.Instance.SetTownNpcActive(false);
    }

    /// <summary>
    /// The town root is deactivated here, but SetWorldMapActive(true) right after reactivates it as
    /// the mini town under the world map's town root.
    /// </summary>
    public void ShowWorldMap()
    {
        TownController.Instance.SetCharacterLightActive(false);

        WorldMgr.Instance.ShowWorld(false);
        WorldMgr.Instance.ReleaseTerrainShadow();

        if (mTownRoot)
            mTownRoot.SetActive(false);

        DifficultySpotData = Player.Instance.GetProperNormalSpot();
        SetWorldMapActive(true);
    }

    /// <summary>
    /// Camera, root, mini town and effects are switched together; turning on always restarts all
    /// effects through PlayAllEffects.
    /// </summary>
    public void SetWorldMapActive(bool active)
    {
        WorldMapCamera.SafeSetActive(active);
        mWorldMapRoot.SafeSetActive(active);

        ShowMiniTown(active);

        WorldMgr.Instance.ResetLightsInScene();

        if (active)
        {
            PlayAllEffects();
        }
        else
        {
            StopAllEffects();
        }
    }

    /// <summary>
    /// Does nothing if the town root, WorldMgr, TownController or the world map town root is
    /// missing. Turning on moves the town root under the world map town root at its saved local
    /// transform, hides the tiny objects, and places the building and deco roots at zero under the
    /// same parent. Turning off reverses the parenting.
    /// </summary>
    void ShowMiniTown(bool active)
    {
        if (mTownRoot == null || WorldMgr.Instance == null || TownController.Instance == null || WorldMgr.Instance.WorldMapTownRoot == null)
            return;

        if (active)
        {
            mTownRoot.SetActive(true);

            if (mTownTinyObjectRoot != null)
                mTownTinyObjectRoot.SetActive(false);

            // The saved local values from SetRoot are reapplied after reparenting so the town
            // keeps the same local offset, rotation and scale under its new parent.
            mTownRoot.transform.parent = WorldMgr.Instance.WorldMapTownRoot.transform;
            mTownRoot.transform.localPosition = mTownLocalPos;
            mTownRoot.transform.localRotation = mTownLocalRot;
            mTownRoot.transform.localScale = mTownLocalScale;

            WorldMgr.Instance.BuildingRoot.SafeSetActive(true);
            WorldMgr.Instance.BuildingRoot.parent = WorldMgr.Instance.WorldMapTownRoot.transform;
            WorldMgr.Instance.BuildingRoot.localPosition = Vector3.zero;
            WorldMgr.Instance.BuildingRoot.localRotation = Quaternion.identity;
            WorldMgr.Instance.BuildingRoot.localScale = Vector3.one;

            WorldMgr.Instance.TownDecoRoot.SafeSetActive(true);
            WorldMgr.Instance.TownDecoRoot.parent = WorldMgr.Instance.WorldMapTownRoot.transform;
            WorldMgr.Instance.TownDecoRoot.localPosition = Vector3.zero;
            WorldMgr.Instance.TownDecoRoot.localRotation = Quaternion.identity;
            WorldMgr.Instance.TownDecoRoot.localScale = Vector3.one;
        }
        else
        {
            if (mTownTinyObjectRoot != null)
                mTownTinyObjectRoot.SetActive(true);

            // With no parent, the saved local values become world values. Turning off does not
            // deactivate the town root; callers such as ShowWorldMap do that themselves.
            mTownRoot.transform.parent = null;
            mTownRoot.transform.localPosition = mTownLocalPos;
            mTownRoot.transform.localRotation = mTownLocalRot;
            mTownRoot.transform.localScale = mTownLocalScale;

            // The building and deco roots go back under WorldMgr's own transform at its origin,
            // with no rotation and unit scale.
            WorldMgr.Instance.BuildingRoot.parent = WorldMgr.Instance.transform;
            WorldMgr.Instance.BuildingRoot.localPosition = Vector3.zero;
            WorldMgr.Instance.BuildingRoot.localRotation = Quaternion.identity;
            WorldMgr.Instance.BuildingRoot.localScale = Vector3.one;

            WorldMgr.Instance.TownDecoRoot.parent = WorldMgr.Instance.transform;
            WorldMgr.Instance.TownDecoRoot.localPosition = Vector3.zero;
            WorldMgr.Instance.TownDecoRoot.localRotation = Quaternion.identity;
            WorldMgr.Instance.TownDecoRoot.localScale = Vector3.one;
        }
    }

    #endregion

    #region Target Type

    /// <summary>
    /// StopAllCoroutines also stops any running Co_Dof or Co_MoveCamera from an earlier transition
    /// before the new routine is returned.
    /// </summary>
    public System.Collections.IEnumerator UpdateTargetType(bool useCurve)
    {
        StopAllCoroutines();
        return Co_UpdateTargetType(useCurve);
    }

    /// <summary>
    /// Order matters: play the sound, refresh the isles, set floating, start the depth of field
    /// blend without waiting for it, reactivate every isle, then wait for the camera move before
    /// checking tutorials.
    /// </summary>
    System.Collections.IEnumerator Co_UpdateTargetType(bool useCurve)
    {
        var mainEnable = (mTargetType == WorldMapTargetType.Main);
        var landEnable = (mTargetType == WorldMapTargetType.LandRoot);
        var guildWarEnable = (mTargetType == WorldMapTargetType.GuildWarRoot);
        var spotEnable = (mTargetType == WorldMapTargetType.SpotRoot);
        var eventSpotEnable = (mTargetType == WorldMapTargetType.EventSpotRoot);
        var abyssalEnable = (mTargetType == WorldMapTargetType.AbyssalTower);
        var pvpRootEnable = (mTargetType == WorldMapTargetType.PvpRoot);
        var realTimePvpRootEnable = (mTargetType == WorldMapTargetType.RealTimePvpRoot);
        var raidRootEnable = (mTargetType == WorldMapTargetType.RaidRoot);
        // Floating is on only for the Main, LandRoot, SpotRoot, EventSpotRoot and GuildWarRoot
        // views; every other target stops it.
        var floatingEnable = (mainEnable || landEnable || spotEnable || eventSpotEnable || guildWarEnable) ? true : false;

        bool soundPlay = mTargetType != mPrevTargetType;
        // Direction comes from the enum's numeric order: a higher new value plays the map-in
        // sound, a lower one plays map-out, and no sound plays when the target is unchanged.
        bool enterSound = mTargetType > mPrevTargetType;

        if (soundPlay)
        {
            if (enterSound)
            {
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_30_MAP_IN, 1f, 0f);
            }
            else
            {
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_31_MAP_OUT, 1f, 0f);
            }
        }

        // The land event share request goes through TimeChecker, and only for the Main and
        // LandRoot views.
        if (landEnable || mainEnable)
        {
            CGLoadLandEventShareReqPacket packet = new CGLoadLandEventShareReqPacket();
            TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_LAND_HELP_LIST, packet);
        }

        UpdateAllSkyIsles();

        PlayAllSkyIsleFloating(floatingEnable);

        WorldMapCamData data = GetCurrentCamData();

        // Started, not awaited, so the depth of field blend runs beside the camera move over the
        // same speed curve duration.
        StartCoroutine(Co_Dof(data, useCurve));

        CheckSkyIsleActive();
        yield return StartCoroutine(Co_MoveCamera(data, useCurve));

        GameManager.Instance.TutorialSystem.CheckTutorial();

        // For the real time PVP root, the isles are refreshed a second time once the info tables
        // finish updating in the callback.
        if (mTargetType == WorldMapTargetType.RealTimePvpRoot)
        {
            TableDataMgr.Instance.UpdateAllInfoTable(() => {
                UpdateAllSkyIsles();
            });
        }        
    }

    /// <summary>
    /// Builds the cache key from the current target. For example, target Spot with SpotIndex 12
    /// reads key (Spot, 12), and Main reads (Main, 0); a missing entry returns null.
    /// </summary>
    WorldMapCamData GetCurrentCamData()
    {
        int index = 0;

        if (mTargetType == WorldMapTargetType.Land)
        {
            index = LandIndex;
        }
        else if (mTargetType == WorldMapTargetType.Spot)
        {
            index = SpotIndex;
        }

        return GetCamData(mTargetType, index);
    }

    /// <summary>
    /// Restricts input while moving. Position follows the straight line scaled by the speed curve,
    /// plus side and vertical offsets from the horizontal and vertical curves; rotation and FOV
    /// lerp by the speed curve value, while fog lerps by elapsed fraction.
    /// </summary>
    System.Collections.IEnumerator Co_MoveCamera(WorldMapCamData data, bool useCurve = true)
    {
        if (data == null)
            yield break;

        M2.UI.OnRestrictInput();
        IsCameraMoving = true;

        Vector3 oldPos = WorldMapCameraTrans.position;
        Vector3 destPos = CamDataUtil.GetPosition(data);
        float positionDist = Vector3.Distance(destPos, oldPos);
        Vector3 positionNormalized = Vector3.Normalize(destPos - oldPos);

        Quaternion oldRot = WorldMapCameraTrans.rotation;
        Quaternion destRot = CamDataUtil.GetRotation(data);

        float oldFov = WorldMapCamera.fieldOfView;
        float destFov = data.Fov;

        AnimationCurve speed = CamDataUtil.GetSpeed(data);
        AnimationCurve horizontal = CamDataUtil.GetHorizontal(data);
        AnimationCurve vertical = CamDataUtil.GetVertical(data);

        float oldFogStartDistance = RenderSettings.fogStartDistance;
        float oldFogEndDistance = RenderSettings.fogEndDistance;

        if (useCurve)
        {
            float time = 0;
            // Duration is the time of the speed curve's last key; for example, a last key at 2
            // seconds gives a 2 second move.
            float duration = CamDataUtil.GetSpeed(data)[speed.length - 1].time;

            // Town and Outpost targets start a screen-to-black fade and pass 15% and 85% of the
            // move duration; for a 2 second move, that is 0.3 and 1.7.
            if (mTargetType == WorldMapTargetType.Town || mTargetType == WorldMapTargetType.Outpost)
            {
                // FADE
                PageSystem.Instance.StartFade(FadeType.SCREEN_TO_BLACK, true, duration * 0.15f, duration * 0.85f, 0f);
            }

            // Unscaled delta time makes the move run at the same pace whatever Time.timeScale is.
            while (time < duration)
            {
                time += Time.unscaledDeltaTime;

                float t = speed.Evaluate(time);
                float rt = horizontal.Evaluate(time);
                float ut = vertical.Evaluate(time);

                // Example: a distance of 100, speed value 0.5 and horizontal value 3 put the
                // camera halfway along the line, 3 units along its own right axis. The right and
                // up axes are read from the current rotation each frame.
                WorldMapCameraTrans.position = oldPos + (positionNormalized * positionDist * t) + (WorldMapCameraTrans.right * rt) + (WorldMapCameraTrans.up * ut);
                WorldMapCameraTrans.rotation = Quaternion.Lerp(oldRot, destRot, t);
                WorldMapCamera.fieldOfView = Mathf.Lerp(oldFov, destFov, t);

                RenderSettings.fogStartDistance = Mathf.Lerp(oldFogStartDistance, data.FogStartDistance, time / duration);
                RenderSettings.fogEndDistance = Mathf.Lerp(oldFogEndDistance, data.FogEndDistance, time / duration);

                yield return null;
            }
        }

        // The final values are applied after the loop to land exactly on the target despite the
        // last frame's step; with useCurve false, this is the only update.
        WorldMapCameraTrans.position = destPos;
        WorldMapCameraTrans.rotation = destRot;
        WorldMapCamera.fieldOfView = destFov;

        RenderSettings.fogStartDistance = data.FogStartDistance;
        RenderSettings.fogEndDistance = data.FogEndDistance;

        M2.UI.OffRestrictInput();
        IsCameraMoving = false;
    }

    /// <summary>
    /// Blends only when the target state differs from the current one and lerp is true; otherwise
    /// it jumps straight to the final SetDof. During the blend the effect stays enabled, even while
    /// fading out, and the final call sets intensity back to 1.
    /// </summary>
    System.Collections.IEnumerator Co_Dof(WorldMapCamData data, bool lerp = true)
    {
        if (data == null)
            yield break;

        bool dof = data.Dof;

        if (dof != WorldMapCameraDofOn)
        {
            if (lerp)
            {
                var speedCurve = CamDataUtil.GetSpeed(data);
                float duration = speedCurve[speedCurve.length - 1].time;
                float time = 0f;

                while (time < duration)
                {
                    time += Time.unscaledDeltaTime;

                    // Dof On에서 Off로 갈 때는 intensity를 1 ~ 0로 보간  
                    // Dof Off에서 On으로 갈 때는 intensity를 0 ~ 1로 보간
                    float progress = time / duration;
                    // Example: a 2 second blend fading out, at 0.5 seconds, gives progress 0.25
                    // and intensity 0.75.
                    float intensity = dof == false ? (1f - progress) : (progress);

                    SetDof(true, intensity);

                    yield return null;
                }
            }
        }

        SetDof(dof);
    }

    /// <summary>
    /// Records the requested state even when no DepthOfField component exists; the component is
    /// enabled only if the user's Dof option is also on.
    /// </summary>
    void SetDof(bool on, float intensity = 1f)
    { 
        WorldMapCameraDofOn = on;

        if (WorldMapCameraDof != null)
        {
            WorldMapCameraDof.enabled = (on == true && OptionData.Instance.Dof == true);
            WorldMapCameraDof.intensity = intensity;
        }
    }
    /// <summary>
    /// Queues the difficulty camera coroutine as a first-priority cut scene with input restriction
    /// and 3D panel alpha flags, then asks NotifyMgr to process its queue at once.
    /// </summary>
    public void SpotDifficultyCamera()
    {
        CutSceneBaseData data = new CutSceneBaseData(Co_SpotDifficultyCamera(), PriorityType.CUTSCENE_FIRST_PRIORITY);
        data.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.DISABLE_3DPANEL_ALPHA);
        NotifyMgr.Instance.AddNotifyData(data);
        NotifyMgr.Instance.UpdateImmedeately();
    }    

    /// <summary>
    /// Runs only when the world map main page is current and both UI roots are found. It hides the
    /// two roots, fades to black, sets the FOV to 60, then fades back in while the FOV returns to
    /// its old value and the roots fade to full alpha.
    /// </summary>
    public System.Collections.IEnumerator Co_SpotDifficultyCamera()
    {
        var kind = M2.UI.GetCurrentPageKind();
        UIWidget difficultyUI = null;
        UIWidget chapterInfoUI = null;

        if (kind == UIPageKind.Page_WorldMap_Main)
        {
            var page = M2.UI.GetPage(UIPageKind.Page_WorldMap_Main);
            if (page != null)
            {
                var worldMapPage = M2UIDefine.GetPageView<PageWorldMap>(page);
                difficultyUI = worldMapPage.DifficultyRoot;
                chapterInfoUI = worldMapPage.ChapterInfoRoot;
            }
        }

        if (difficultyUI == null || chapterInfoUI == null)
        {
            yield break;
        }

        difficultyUI.alpha = 0f;
        chapterInfoUI.alpha = 0f;

        float oldFov = WorldMapCamera.fieldOfView;
        float newFov = 60f;

        float startAlpha = 0f;
        float endAlpha = 1f;

        PageSystem.Instance.StartFade(FadeType.SCREEN_TO_BLACK, false, mStartLobbyFadeOutDuration, 0f, 0f, true);
        yield return new WaitForSeconds(mStartLobbyFadeOutDuration);

        WorldMapCamera.fieldOfView = newFov;

        float time = 0f;
        float duration = 0.3f;

        PageSystem.Instance.StartFade(FadeType.BLACK_TO_SCREEN, false, duration, 0f, 0f, true);

        // Example: with an old FOV of 40, at 0.15 seconds t is 0.5, giving a FOV of 50 and a UI
        // alpha of 0.5.
        while (time < duration)
        {
            time += Time.unscaledDeltaTime;

            float t = time / duration;

            WorldMapCamera.fieldOfView = Mathf.Lerp(newFov, oldFov, t);
            difficultyUI.alpha = Mathf.Lerp(startAlpha, endAlpha, t);
            chapterInfoUI.alpha = Mathf.Lerp(startAlpha, endAlpha, t);

            yield return null;
        }

        // The end values are applied exactly after the loop, in case the last frame stepped past
        // the duration.
        WorldMapCamera.fieldOfView = oldFov;
        difficultyUI.alpha = endAlpha;
        chapterInfoUI.alpha = endAlpha;
    }

    /// <summary>
    /// Applies a change to the user option: the component can be enabled only while the last SetDof
    /// state is on, and it is otherwise kept off.
    /// </summary>
    public void ApplyDofOption(bool enable)
    {
        if (WorldMapCameraDof != null)
        {
            WorldMapCameraDof.enabled = WorldMapCameraDofOn ? enable : false;
        }
    }

    #region Camera

    /// <summary>
    /// Returns the length of the current target's camera move, using the same last-key rule as
    /// Co_MoveCamera, or 0 when no camera data is cached for it.
    /// </summary>
    public float GetCurrentCameraDuration()
    {
        var data = GetCurrentCamData();

        if (data == null)
            return 0f;

        var speedCurve = CamDataUtil.GetSpeed(data);

        return CamDataUtil.GetSpeed(data)[speedCurve.length - 1].time;
    }

    #endregion

    #endregion

    #region Sky Isle

    /// <summary>
    /// Reactivates every spawned isle and decoration, which undoes isles hidden elsewhere, such as
    /// lands hidden during the land acquire effect.
    /// </summary>
    public void CheckSkyIsleActive()
    {

        foreach (var keyValue in mSkyIsleDic)
        {
            keyValue.Value.gameObject.SetActive(true);
        }

        foreach (var keyValue in mLandDic)
        {
            keyValue.Value.gameObject.SetActive(true);
        }

        foreach (var keyValue in mSpotDic)
        {
            keyValue.Value.gameObject.SetActive(true);
        }

        foreach (var keyValue in mEventSpotDic)
        {
            keyValue.Value.gameObject.SetActive(true);
        }

        for (int i = 0; i < mSkyIsleDecoList.Count; i++)
        {
            mSkyIsleDecoList[i].SetActive(true);
        }
    }

    /// <summary>
    /// Spots are refreshed last through UpdateSpotSkyIsle so their outline state follows the
    /// current target.
    /// </summary>
    public void UpdateAllSkyIsles()
    {
        foreach (var keyValue in mSkyIsleDic)
        {
            keyValue.Value.UpdateSkyIsle();
        }

        foreach (var keyValue in mLandDic)
        {
            keyValue.Value.UpdateSkyIsle();
        }

        foreach (var keyValue in mEventSpotDic)
        {
            keyValue.Value.UpdateSkyIsle();
        }

        UpdateSpotSkyIsle();
    }

    public void UpdateSpotSkyIsle()
    {
        foreach (var keyValue in mSpotDic)
        {
            var skyisle = keyValue.Value;
            skyisle.UpdateSkyIsle();

            // Only the last playable spot gets an outline, and only while the view is SpotRoot;
            // every other spot is cleared each time.
            if (skyisle.IsLastPlayableSpot && TargetType == WorldMapTargetType.SpotRoot)
            {
                skyisle.SetOutline(true);
            }
            else
            {
                skyisle.SetOutline(false);
            }
        }
    }

    /// <summary>
    /// Lands are split by owner: in Player mode only slots the player owns get the handler, in Host
    /// mode only slots the host owns, in None mode every slot, and in Public mode no land listeners
    /// change. Other kinds set the handler on all of their isles, or on the one isle registered for
    /// that type.
    /// </summary>
    public void SetListener(M2ObjectType type, UIEventListener.VoidDelegate onClick)
    {
        if (type == M2ObjectType.LandSkyIsle)
        {
            OnClickLand = onClick;

            foreach (var keyValue in mLandDic)
            {
                if (ShowType == WorldMapController.WorldMapShowType.Player)
                {
                    if (Player.Instance.HasLand(keyValue.Key))
                    {
                        keyValue.Value.SetListener(OnClickLand);
                    }
                    else
                    {
                        keyValue.Value.SetListener(null);
                    }
                }
                else if (ShowType == WorldMapController.WorldMapShowType.Host)
                {
                    if (HostPlayer.Instance.HasLand(keyValue.Key))
                    {
                        keyValue.Value.SetListener(OnClickLand);
                    }
                    else
                    {
                        keyValue.Value.SetListener(null);
                    }
                }
                else if (ShowType == WorldMapShowType.None)
                {
                    keyValue.Value.SetListener(OnClickLand);
                }
            }
        }
        else if (type == M2ObjectType.SpotSkyIsle)
        {
            // The spot handler is stored so it is kept in OnClickSpot; event spot handlers are
            // applied but not stored.
            OnClickSpot = onClick;

            foreach (var keyValue in mSpotDic)
            {
                keyValue.Value.SetListener(OnClickSpot);
            }
        }
        else if (type == M2ObjectType.EventSpotSkyIsle)
        {
            foreach (var keyValue in mEventSpotDic)
            {
                keyValue.Value.SetListener(onClick);
            }
        }
        else
        {
            // Does nothing when no isle of that type was spawned in the current show type.
            M2SkyIsle skyIsle;
            if (mSkyIsleDic.TryGetValue(type, out skyIsle))
            {
                skyIsle.SetListener(onClick);
            }
        }
    }

    #region Effects

    /// <summary>
    /// Stops first so a repeated call does not stack effects. Single isles always play, while
    /// lands, spots and event spots play only in Main or in their own root view.
    /// </summary>
    public void PlayAllEffects()
    {
        StopAllEffects();

        foreach (var keyValue in mSkyIsleDic)
        {
            keyValue.Value.PlayEffect();
        }

        if (mTargetType == WorldMapTargetType.Main || mTargetType == WorldMapTargetType.LandRoot)
        {
            foreach (var keyValue in mLandDic)
            {
                keyValue.Value.PlayEffect();
            }
        }

        if (mTargetType == WorldMapTargetType.Main || mTargetType == WorldMapTargetType.SpotRoot)
        {
            foreach (var keyValue in mSpotDic)
            {
                keyValue.Value.PlayEffect();
            }
        }

        if (mTargetType == WorldMapTargetType.Main || mTargetType == WorldMapTargetType.EventSpotRoot)
        {
            foreach (var keyValue in mEventSpotDic)
            {
                keyValue.Value.PlayEffect();
            }
        }
    }

    public void StopAllEffects()
    {
        foreach (var keyValue in mSkyIsleDic)
        {
            keyValue.Value.StopEffect();
        }

        foreach (var keyValue in mLandDic)
        {
            keyValue.Value.StopEffect();
        }

        foreach (var keyValue in mSpotDic)
        {
            keyValue.Value.StopEffect();
        }

        foreach (var keyValue in mEventSpotDic)
        {
            keyValue.Value.StopEffect();
        }
    }

    /// <summary>
    /// Cut scene for a newly acquired land. If the world map is not the current controller, it is
    /// turned on with its lightmap pushed, and the same condition is checked at the end to undo
    /// this. Indexing mLandDic throws if the slot has no isle.
    /// </summary>
    public System.Collections.IEnumerator Co_PlayLandAcquireEffect(int landIndex)
    {
        if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.WORLDMAP)
        {
            SetWorldMapActive(true);
            WorldMgr.Instance.PushSkyLightmapData(UIPageKind.Page_WorldMap_Main);
        }

        StopAllEffects();

        // UI 끄기
        UIMgr.Instance.SetVisible2DPanel(false);

        M2.UI.OffDisableArea();

        float saveCameraDepth = WorldMapCamera.depth;
        // Raising the camera depth to 50 draws the world map camera above the other cameras during
        // the effect; the saved depth is restored at the end.
        WorldMapCamera.depth = 50;

        // 백업
        Vector3 oriPos = WorldMapCameraTrans.position;
        Quaternion oriRot = WorldMapCameraTrans.rotation;
        float oriFov = WorldMapCamera.fieldOfView;

        // 다른 땅 비활성화
        var landEnumerator = mLandDic.GetEnumerator();
        while (landEnumerator.MoveNext())
        {
            if (landEnumerator.Current.Key != landIndex)
            {
                landEnumerator.Current.Value.gameObject.SetActive(false);
            }
        }

        M2LandSkyIsle landIsle = mLandDic[landIndex];
        Transform landTm = landIsle.transform;

        // 연출.
        WorldMapCamera.fieldOfView = 25f;
        // Example framing: the camera sits 150 units behind the land along its forward axis and 20
        // units up, with a FOV of 25, looking at a point 7 units above the land.
        WorldMapCameraTrans.position = landTm.position - landTm.forward * 150f + landTm.up * 20f;

        Vector3 pos = landTm.position + landTm.up * 7f;
        WorldMapCameraTrans.LookAt(pos, landTm.up);

        GameObject landObj = landIsle.gameObject;

        GraphicUtil.SetMaskShader(landObj, 1f);
        yield return new WaitForSeconds(0.3f);
        Fx.CreateAndPlay("OBJ_EFFECT@SKYISLE_GET_01", landTm, FxUsage.CutScene);

        // Counts down 2 seconds using scaled delta time, so the mask goes from 1 to 0; after 0.5
        // seconds it is 1.5 / 2 = 0.75.
        for (float time = 2f; time > 0f; time -= Time.deltaTime)
        {
            GraphicUtil.SetMaskShader(landObj, time / 2f);
            yield return null;
        }
        GraphicUtil.SetMaskShader(landObj, 0f);
        yield return new WaitForSeconds(1.0f);

        // 카메라 복구
        WorldMapCameraTrans.position = oriPos;
        WorldMapCameraTrans.rotation = oriRot;
        WorldMapCamera.fieldOfView = oriFov;

        // 다른 땅 활성화
        landEnumerator = mLandDic.GetEnumerator();
        while (landEnumerator.MoveNext())
        {
            if (landEnumerator.Current.Key != landIndex)
            {
                landEnumerator.Current.Value.gameObject.SetActive(true);
            }
        }

        WorldMapCamera.depth = saveCameraDepth;

        // UI 복구
        UIMgr.Instance.SetVisible2DPanel(true);

        M2.UI.RestoreDisableArea();

        // The controller type is checked again here so that only the activation done at the start
        // is undone; if the world map is current, effects are restarted instead.
        if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.WORLDMAP)
        {
            SetWorldMapActive(false);
            WorldMgr.Instance.PopSkyLightmapData(UIPageKind.Page_WorldMap_Main);
        }
        else
        {
            PlayAllEffects();
        }
    }

    #endregion

    #region Floating

    /// <summary>
    /// Single, land and event isles follow Move, and spot isles follow Normal_Move, each combined
    /// with play. Decorations follow Move alone, so they keep floating even when play is false.
    /// </summary>
    public void PlayAllSkyIsleFloating(bool play)
    {
        var floatingParams = WorldMgr.Instance.SkyIsleFloatingParams;

        foreach (var keyValue in mSkyIsleDic)
        {
            PlaySkyIsleFloating(keyValue.Value, play && floatingParams.Move);
        }

        foreach (var keyValue in mLandDic)
        {
            PlaySkyIsleFloating(keyValue.Value, play && floatingParams.Move);
        }

        foreach (var keyValue in mSpotDic)
        {
            PlaySkyIsleFloating(keyValue.Value, play && floatingParams.Normal_Move);
        }

        foreach (var keyValue in mEventSpotDic)
        {
            PlaySkyIsleFloating(keyValue.Value, play && floatingParams.Move);
        }

        if (floatingParams.Move)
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

    #endregion

    #region Camera

    /// <summary>
    /// Only Town and Outpost are handled. The target is set and the camera is then snapped to the
    /// cached pose for that type at index 0.
    /// </summary>
    public void UpdateWorldMapCameraTransform(WorldMapTargetType type)
    {
        if (type == WorldMapTargetType.Town || type == WorldMapTargetType.Outpost)
        {
            SetTargetType(type);
            WorldMapCamData data = GetCamData(type);
            WorldMapCameraTrans.position = CamDataUtil.GetPosition(data);
            WorldMapCameraTrans.rotation = CamDataUtil.GetRotation(data);
        }
    }

    /// <summary>
    /// Static isle types are never touched, and land slots the viewer does not own are skipped.
    /// Ownership is read from the host while visiting and from the player otherwise. Floating is
    /// set on each direct child, with spot isles flagged.
    /// </summary>
    void PlaySkyIsleFloating(M2SkyIsle skyIsle, bool play)
    {
        var type = skyIsle.Type;

        if (M2UIDefine.IsStaticSkyIsle(type))
            return;

        if (type == M2ObjectType.LandSkyIsle)
        {
            int landIndex = ((M2LandSkyIsle)skyIsle).LandIndex;
            // The visiting flag decides whose land table answers, matching which player the map
            // was spawned for.
            bool hasLand = (!User.Instance.IsVisit) ? Player.Instance.HasLand(landIndex) : HostPlayer.Instance.HasLand(landIndex);

            if (hasLand == false)
                return;
        }

        bool spot = type == M2ObjectType.SpotSkyIsle;

        if (play)
        {
            for (int i = 0; i < skyIsle.transform.childCount; ++i)
            {
                skyIsle.transform.GetChild(i).gameObject.PlaySkyIsleFloating(spot);
            }
        }
        else
        {
            for (int i = 0; i < skyIsle.transform.childCount; ++i)
            {
                skyIsle.transform.GetChild(i).gameObject.StopSkyIsleFloating(spot);
            }
        }
    }
    #endregion
    #region AbyssalTower

    public Vector3 GetAbyssalTowerDocoPosition(int level)
    {
        Vector3 returnPosition = new Vector3();

        M2Int topFloor = M2SharedConfig.Instance.ABYSSAL_TOWER_MAX_FLOOR;
        if (level < 0)
            level = 0;
        else if (level > topFloor)
            level = topFloor;

        // The ratio maps the clamped floor onto 0..1 between the start and end deco heights. For
        // example, with a top floor of 50, level 25 gives 25 / 50 = 0.5, the midpoint.
        float lerpRatio = level / (float)(int)topFloor;
        float decoPosY = Vector3.Lerp(AbyssalTowerDecoStartPosition, AbyssalTowerDecoEndPosition, lerpRatio).y;

        // Level 0 returns the start point and the top floor returns the end point exactly; levels
        // in between are rebuilt from the tower's x and z with the interpolated height. With a top
        // floor of 0, level clamps to 0 and the start branch is taken, so the ratio of 0/0 is
        // never used.
        if (level == 0)
        {
            returnPosition = AbyssalTowerDecoStartPosition;
        }
        else if (level >= topFloor)
        {
            returnPosition = AbyssalTowerDecoEndPosition;
        }
        else
        {
            returnPosition = new Vector3(AbyssalTowerPosition.x, decoPosY, AbyssalTowerPosition.z);
        }

        return returnPosition;
    }
    #endregion

    /// <summary>
    /// Returns false for the detail and sub-root views listed here and true for all other targets.
    /// </summary>
    public bool IsWorldMapVisibleButton()
    {
        if (TargetType == WorldMapTargetType.Dispatch ||
             TargetType == WorldMapTargetType.Land ||
             TargetType == WorldMapTargetType.Spot ||
             TargetType == WorldMapTargetType.BattleField ||
             TargetType == WorldMapTargetType.AbyssalTower ||
             TargetType == WorldMapTargetType.EventSpotRoot ||
             TargetType == WorldMapTargetType.PvpRoot ||
             TargetType == WorldMapTargetType.RealTimePvpRoot ||
             TargetType == WorldMapTargetType.RaidRoot)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Uses index 0, the same index that single isles and root views are cached under.
    /// </summary>
    public void SetCamDataWorldMapScroll(WorldMapTargetType type, UIWorldMapScroll scrollArea)
    {
        SetCamDataWorldMapScroll(type, 0, scrollArea);
    }

    public void SetCamDataWorldMapScroll(WorldMapTargetType type, int index, UIWorldMapScroll scrollArea)
    {
        KeyValuePair<WorldMapTargetType, int> key = new KeyValuePair<WorldMapTargetType, int>(type, index);

        WorldMapCamData value = null;
        // The scroll area is left unchanged when no camera data is cached for the key.
        if (mCamDataDic.TryGetValue(key, out value))
        {
            CamDataUtil.SetWorldMapScroll(value, scrollArea);
        }
    }

    #endregion

    public WorldMapCamData GetCamData(WorldMapTargetType type)
    {
        return GetCamData(type, 0);
    }

    /// <summary>
    /// TryGetValue leaves value null when the key is missing, so callers get null rather than an
    /// exception.
    /// </summary>
    public WorldMapCamData GetCamData(WorldMapTargetType type, int index)
    {
        KeyValuePair<WorldMapTargetType, int> key = new KeyValuePair<WorldMapTargetType, int>(type, index);
        WorldMapCamData value = null;

        mCamDataDic.TryGetValue(key, out value);

        return value;
    }

    #region packet
    /// <summary>
    /// On success, replaces the slot's isle with one built from the new land data, starts floating
    /// when Move is set, and attaches the stored land click handler. Indexing mLandDic throws if
    /// the slot had no isle.
    /// </summary>
    void CreateLandPacketHandler(PacketBase recvedPacket)
    {
        GCCreateLandPacket packet = recvedPacket as GCCreateLandPacket;

        if (packet.ErrorCode == (short)ContentsErrorCode.SUCCESS)
        {
            int landIndex = packet.NewLandData.LandIndex;

            WorldMgr.Instance.DespawnObject(mLandDic[landIndex]);
            mLandDic.Remove(landIndex);

            SpawnPointData point = SpawnDataUtil.GetLandSkyIsleSpawnPointByIndex(WorldMgr.Instance.WorldMapSpawnData, landIndex);
            M2LandSkyIsle newSkyIsle = SpawnLand(Player.Instance, point, landIndex);
            PlaySkyIsleFloating(newSkyIsle, WorldMgr.Instance.SkyIsleFloatingParams.Move);
            newSkyIsle.SetListener(OnClickLand);
            mLandDic.Add(landIndex, newSkyIsle);
        }
    }

    /// <summary>
    /// Rebuilds the slot's isle without checking an error code; the new isle gets no floating and
    /// no click handler here.
    /// </summary>
    void DeleteLandPacketHandler(PacketBase recvedPacket)
    {
        GCDeleteLandPacket packet = recvedPacket as GCDeleteLandPacket;

        int landIndex = packet.Index;

        WorldMgr.Instance.DespawnObject(mLandDic[landIndex]);
        mLandDic.Remove(landIndex);

        SpawnPointData point = SpawnDataUtil.GetLandSkyIsleSpawnPointByIndex(WorldMgr.Instance.WorldMapSpawnData, landIndex);

        M2LandSkyIsle newSkyIsle = SpawnLand(Player.Instance, point, landIndex);

        mLandDic.Add(landIndex, newSkyIsle);
    }

    /// <summary>
    /// Same rebuild as the delete handler, again with no error check, floating or listener.
    /// </summary>
    void LandDisassembleAnsPacektHandler(PacketBase recvedPacket)
    {
        GCDisassmbleLandAnsPacket packet = recvedPacket as GCDisassmbleLandAnsPacket;

        int landIndex = packet.LandIndex;

        WorldMgr.Instance.DespawnObject(mLandDic[landIndex]);
        mLandDic.Remove(landIndex);

        SpawnPointData point = SpawnDataUtil.GetLandSkyIsleSpawnPointByIndex(WorldMgr.Instance.WorldMapSpawnData, landIndex);

        M2LandSkyIsle newSkyIsle = SpawnLand(Player.Instance, point, landIndex);

        mLandDic.Add(landIndex, newSkyIsle);
    }

    /// <summary>
    /// Refreshes only the land named by the packet, and only on success; the index must already be
    /// in mLandDic.
    /// </summary>
    void TakeLandProductAnsPacketHandler(PacketBase recvedPacket)
    {
        GCTakeLandProductAnsPacket packet = recvedPacket as GCTakeLandProductAnsPacket;

        if (packet.ErrorCode == (short)ContentsErrorCode.SUCCESS)
        {
            M2LandSkyIsle land = mLandDic[packet.Index];
            land.UpdateSkyIsle();
        }
    }

    /// <summary>
    /// Skipped while the world map camera object is missing or inactive, so lands are refreshed
    /// only when the map can be seen.
    /// </summary>
    void LandEventNotifyPacketHandler(PacketBase recvedPacket)
    {
        if (WorldMapCamera == null || WorldMapCamera.gameObject.activeSelf == false)
            return;

        foreach (var keyValue in mLandDic)
        {
            keyValue.Value.UpdateSkyIsle();
        }
    }

    /// <summary>
    /// Refreshes a land only if its slot is spawned, has SkyIsleInfo, the viewer is not visiting,
    /// and the player has data for it; a missing SkyIsleInfo logs an error and stops.
    /// </summary>
    void LandUpdatePacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCLandUpdatePacket;

        if (packet.LandData != null)
        {
            if (mLandDic.ContainsKey(packet.LandData.LandIndex))
            {
                if (mLandDic[packet.LandData.LandIndex].SkyIsleInfo == null)
                {
                    Debug.LogErrorFormat("SkyIsleInfo is null(Land Index = {0})", packet.LandData.LandIndex);
                    return;
                }

                if (!User.Instance.IsVisit)
                {
                    LandData landData = Player.Instance.GetLandData(packet.LandData.LandIndex);

                    if (landData != null)
                    {
                        mLandDic[packet.LandData.LandIndex].UpdateSkyIsle();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only successful answers for LAND category buildings continue, since only those can add land
    /// slots through UpdateLandSlot.
    /// </summary>
    void EndBuildingAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEndBuildingAnsPacket packet = recvedPacket as GCEndBuildingAnsPacket;

        if (packet.ErrorCode == (short)ContentsErrorCode.SUCCESS)
        {
            if (packet.BuildingData.Category != BuildingCategory.LAND)
            {
                return;
            }

            UpdateLandSlot();
        }
    }

    /// <summary>
    /// Refreshes the isle registered under SKYISLE_START, the dispatch board, if it was spawned.
    /// </summary>
    void DispatchStageNotifyPacketHandler(PacketBase recvedPacket)
    {
        M2SkyIsle skyIsle;
        if (mSkyIsleDic.TryGetValue(M2ObjectType.SKYISLE_START, out skyIsle))
        {
            skyIsle.UpdateSkyIsle();
        }
    }

    void DispatchStageAnsPacketPacketHandler(PacketBase recvedPacket)
    {
        M2SkyIsle skyIsle;

        if (mSkyIsleDic.TryGetValue(M2ObjectType.SKYISLE_START, out skyIsle))
        {
            skyIsle.UpdateSkyIsle();
        }
    }

    /// <summary>
    /// Refreshes every land isle, whatever the packet contains.
    /// </summary>
    void NotifyHelpAnsPacketHandler(PacketBase recvedPacket)
    {
        foreach (var keyValue in mLandDic)
        {
            keyValue.Value.UpdateSkyIsle();
        }
    }

    /// <summary>
    /// Restarts effects only when the packet carries town data and the world map is the current
    /// controller.
    /// </summary>
    void SyncTownNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCSyncTownNotifyPacket packet = recvedPacket as GCSyncTownNotifyPacket;

        if (packet.TownData != null)
        {
            if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.WORLDMAP)
            {
                PlayAllEffects();
            }
        }
    }

    /// <summary>
    /// Each successful ATTRIBUTE entry refreshes all event spot indicators, so a list with several
    /// such entries refreshes them several times.
    /// </summary>
    void PlayerAssetNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCPlayerAssetNotifyPacket packet = recvedPacket as GCPlayerAssetNotifyPacket;

        if (packet.List == null)
            return;

        for (int i = 0; i < packet.List.Count; ++i)
        {
            if (packet.List[i].ErrorCode == (short)ContentsErrorCode.SUCCESS
                && packet.List[i].ItemCategory == ItemCategory.ATTRIBUTE)
            {
                foreach (var keyValue in mEventSpotDic)
                {
                    keyValue.Value.UpdateIndicator();
                }
            }
        }
    }

    void LoadBattleFieldSpotGuildCountAnsPacketHandler(PacketBase recvedPacket)
    {

    }

    /// <summary>
    /// An error opens the system error dialog and stops. Success pushes the guild war pick page
    /// with this guild's info and the packet's list.
    /// </summary>
    void GuildWarInfoDataAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCGuildWarInfoDataAnsPacket;

        if (packet.ErrorCode != (short)ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
            return;
        }

        M2.UI.PushAdditivePage(UIPageKind.Page_Guild_War_Pick, 
            new PageGuildWarPick.PageData(packet.MyGuildWarInfoData, packet.GuildWarInfoDataList));
    }

    #endregion
} // class WorldMapController
