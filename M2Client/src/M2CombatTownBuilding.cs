/*
 * Represents a town building that can be attacked in a town battle as a stationary monster.
 * InitComponent disables cameras, resets destruction, applies the mask shader, turns off movement
 * and puts renderers on a camera-collider layer. SetColliders derives hit and camera colliders
 * from NavMeshObstacles, creating one carving obstacle from the renderer bounds when none exist.
 * InitTownBattle stores plunder info and reward count, loads level stats, tints the meshes and
 * pre-spawns a hidden ruin mesh. Damage raises the destruction rate from lost HP, and death swaps
 * in the ruin and notifies the level and town controllers.
 */
using SytaVia;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class M2CombatTownBuilding : M2Monster
{
    /// <summary>
    /// Values for mHeight: 0 while previewing (set in InitBuildingInfo) and 1 in battle (set in
    /// RenewUIforBattle).
    /// </summary>
    private const float PREVIEW_UI_POSITION = 0.0f;
    private const float BATTLE_UI_POSITION = 1.0f;

    /// <summary>
    /// Optional child component. When it is present, its DestructionRate goes from 0 at full HP to
    /// 1 at zero HP, and its presence decides whether death despawns the building.
    /// </summary>
    private DestructionSystem mDestructionSystem;
    /// <summary>
    /// Collected once in InitComponent, inactive children included, and recolored by SetColor.
    /// </summary>
    private MapMeshInfo[] mMapMeshes;
    private int mBuildingTableId;
    private int mBuildingLevelTableId;
    /// <summary>
    /// Holds an instantiated scene object, not an asset. InitDestroyMesh creates it hidden, SetDead
    /// shows it, and OnDespawn destroys it.
    /// </summary>
    private GameObject DestroyTownBuildMeshPrefab;
    /// <summary>
    /// Cleared in InitComponent and set only by the spawn-data overload of InitTownBattle.
    /// </summary>
    private PlunderInfo mPlunderInfo;

    public int BuildingLevel { get; private set; }
    /// <summary>
    /// Copied from the level row's TOWNBATTLE_REWARD_VALUE.
    /// </summary>
    public int DestroyRewardCount { get; private set; }

    public Action OnClickFunc;
    public Func<UIEventListener.VectorDelegate, bool> IsOnDragFunc;

    public override void OnSpawn()
    {
        base.OnSpawn();
        transform.localScale = Vector3.one;
    }

    public override void OnDespawn()
    {
        base.OnDespawn();
        // The ruin is parented under the world building root rather than this object, so it is
        // destroyed here explicitly.
        if (DestroyTownBuildMeshPrefab != null)
        {
            UnityEngine.Object.Destroy(DestroyTownBuildMeshPrefab);
        }
    }

    public override M2ObjectType Type => M2ObjectType.CombatTownBuilding;

    public override bool IsAffectableFromOthersSkillEffect => false;

    public override bool IsOrganism => false;

    protected override bool VisibleStatusIconList => false;

    public override bool AvailableDeathLoop => false;

    public override void InitComponent()
    {
        base.InitComponent();

        mPlunderInfo = null;
        // GetComponentsInChildren is called without includeInactive here, so only active cameras
        // are found; their game objects are then deactivated.
        RemoveAllCameras();
        InitDestructionSytem();
        InitRenderer();
        mMapMeshes = GetComponentsInChildren<MapMeshInfo>(true);

        var moveSystem = GetComponent<BuildingMoveSystem>();
        if (moveSystem != null)
        {
            moveSystem.IsMove = false;
        }

        // With the NavMesh agent off, the building never paths; its navigation footprint comes
        // from NavMeshObstacles instead.
        MoveSystem.Agent.enabled = false;

        var renderers = GetComponentsInChildren<Renderer>(true);

        // With no renderers, the method logs and returns before the layer step; the earlier steps
        // have already run.
        if (renderers.Length <= 0)
        {
            Debug.LogError("TownBuilding Error - No Renderer");
            return;
        }

        for (int i = 0; i < renderers.Length; ++i)
        {
            // Every renderer's object, inactive ones included, is moved to the
            // InCameraColliderGameObject layer.
            renderers[i].gameObject.layer = (int)(SceneLayer.InCameraColliderGameObject);
        }
    }

    public bool Init(Monster_Data tableData, List<ISkillInfo> additionalSkillList)
    {
        // GetObjectName ignores tableData and builds the name from mBuildingTableId and
        // BuildingLevel. Those fields must be set by InitTownBattle before this call for the name
        // to match the building.
        ObjectName = GetObjectName(tableData);

        InitMonster(tableData, null, additionalSkillList);
        InitUIObject(tableData, false);
        InitActionAnim();

        return true;
    }

    public override void RenewUIforBattle(Monster_Data tableData = null)
    {
        // Switches from the preview height of 0 to the battle height of 1. Unlike the guard tower,
        // it uses this fixed value instead of calling UpdateHeight.
        mHeight = BATTLE_UI_POSITION;
        UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);

        if (mNameLabel != null)
        {
            mNameLabel.LocalOffset = 30f * UnityEngine.Vector3.up;
        }
    }

    protected override string GetObjectName(Monster_Data tableData)
    {
        return GBuildingHelper.GetBuildingFullName(mBuildingTableId, BuildingLevel);
    }

    public PlunderInfo GetPlunderInfo()
    {
        return mPlunderInfo;
    }

    void InitRenderer()
    {
        GraphicUtil.SetMaskShader(gameObject, 0.0f);
    }
	
	private void InitDestructionSytem()
    {
        // Takes the first DestructionSystem found among the children and starts it fully intact.
        mDestructionSystem = gameObject.GetComponentInChildren<DestructionSystem>();
        if (mDestructionSystem != null)
        {
            mDestructionSystem.DestructionRate = 0.0f;
        }
    }
	
    void RemoveAllCameras()
    {
        var cameras = gameObject.GetComponentsInChildren<Camera>();
        if (cameras != null)
        {
            for(int i = 0; i < cameras.Length; ++i)
            {
                cameras[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Builds hit and camera colliders from NavMeshObstacles on this object and its children,
    /// inactive ones included. Each stage runs only when its result is missing. If the prefab
    /// already has a ColliderGameObject child, mColliders is not rebuilt here.
    /// </summary>
    protected override void SetColliders()
    {
        var navMeshObstacles = gameObject.GetComponentsInChildren<NavMeshObstacle>(true);
        if (navMeshObstacles == null || navMeshObstacles.Length <= 0)
        {
            // Fallback when the building has no obstacle: a single obstacle on the root object,
            // sized from the union of all renderer bounds.
            navMeshObstacles = new NavMeshObstacle[1];
            var renderers = GetComponentsInChildren<Renderer>(true);

            if (renderers.Length <= 0)
            {
                Debug.LogError("TownBuilding Error - No Renderer");
                return;
            }

            navMeshObstacles[0] = gameObject.SafeGetComponent<NavMeshObstacle>();
            Bounds b = renderers[0].bounds;
            Vector3 max = new Vector3();
            Vector3 min = new Vector3();

            // Grows the running bounds b one renderer at a time. For example, renderer 0 spanning
            // x 0..2 and renderer 1 spanning x -1..1 give min x -1, max x 2 and size 3. With a
            // single renderer the loop never runs, and b stays that renderer's bounds.
            for (int i = 1; i < renderers.Length; ++i)
            {
                min.x = Mathf.Min(b.min.x, renderers[i].bounds.min.x);
                min.y = Mathf.Min(b.min.y, renderers[i].bounds.min.y);
                min.z = Mathf.Min(b.min.z, renderers[i].bounds.min.z);

                max.x = Mathf.Max(b.max.x, renderers[i].bounds.max.x);
                max.y = Mathf.Max(b.max.y, renderers[i].bounds.max.y);
                max.z = Mathf.Max(b.max.z, renderers[i].bounds.max.z);

                b.SetMinMax(min, max);
            }

            // Only the world-space size of the bounds is copied to the obstacle.
            navMeshObstacles[0].size = b.size;
            // Carving is not limited to a stationary obstacle and both thresholds are zero, so the
            // carved hole applies immediately.
            navMeshObstacles[0].carveOnlyStationary = false;
            navMeshObstacles[0].carvingMoveThreshold = 0.0f;
            navMeshObstacles[0].carvingTimeToStationary = 0.0f;
            navMeshObstacles[0].carving = true;
        }

        var colliderGameObject = gameObject.FindInChildren("ColliderGameObject");
        if (colliderGameObject == null)
        {
            colliderGameObject = new GameObject("ColliderGameObject");
            colliderGameObject.transform.parent = transform;
            // One collider slot per obstacle, with matching indices. The camera-collider loop
            // below relies on this, reading navMeshObstacles[i] for mColliders[i].
            mColliders = new Collider[navMeshObstacles.Length];

            for (int i = 0; i < navMeshObstacles.Length; ++i)
            {
                // NavMeshObstacleShape has only Box and Capsule, so every obstacle produces a
                // collider.
                switch (navMeshObstacles[i].shape)
                {
                    case NavMeshObstacleShape.Box:
                        var box = new GameObject("BoxCollider");

                        BoxCollider boxCollider = box.AddComponent<BoxCollider>();
                        box.transform.parent = colliderGameObject.transform;

                        boxCollider.center = navMeshObstacles[i].center;
                        boxCollider.size = navMeshObstacles[i].size;
                        // The collider object copies the obstacle's world position and rotation,
                        // and takes its lossy scale as local scale. Center and size are copied in
                        // the obstacle's own units.
                        box.transform.position = navMeshObstacles[i].transform.position;
                        box.transform.rotation = navMeshObstacles[i].transform.rotation;
                        box.transform.localScale = navMeshObstacles[i].transform.lossyScale;

                        mColliders[i] = boxCollider;
                        break;
                    case NavMeshObstacleShape.Capsule:
                        var capsule = new GameObject("CapsuleCollider");

                        CapsuleCollider capsuleCollider = capsule.AddComponent<CapsuleCollider>();
                        capsule.transform.parent = colliderGameObject.transform;

                        capsuleCollider.center = navMeshObstacles[i].center;
                        // Direction 1 is the Y axis, so the capsule stands upright like a
                        // NavMeshObstacle capsule.
                        capsuleCollider.direction = 1; ;
                        // NavMeshObstacle height is already the full height. For example, an
                        // obstacle height of 1.5 gives a capsule height of 1.5.
                        capsuleCollider.height = navMeshObstacles[i].height;
                        capsuleCollider.radius = navMeshObstacles[i].radius;
                        capsule.transform.position = navMeshObstacles[i].transform.position;
                        capsule.transform.rotation = navMeshObstacles[i].transform.rotation;
                        capsule.transform.localScale = navMeshObstacles[i].transform.lossyScale;

                        mColliders[i] = capsuleCollider;
                        break;
                }
                // Points the collider's CharacterNodeInfo at this building through
                // SkillFxCharacter.
                var nodeInfo = mColliders[i].gameObject.SafeGetComponent<CharacterNodeInfo>();
                nodeInfo.SkillFxCharacter = this;
            }

            // Publishes the freshly built colliders to CharacterInfo.Colliders.
            CharacterInfo.Colliders = mColliders;
        }

        var cameraColliderGameObject = gameObject.FindInChildren("CameraColliderGameObject");
        if (cameraColliderGameObject == null)
        {
            cameraColliderGameObject = new GameObject("CameraColliderGameObject");
            cameraColliderGameObject.transform.parent = transform;
            // Only this parent is put on the _CameraCollider layer; the child objects created
            // below keep the default layer.
            cameraColliderGameObject.layer = (int)SceneLayer._CameraCollider;

            for (int i = 0; i < mColliders.Length; ++i)
            {
                // Camera colliders follow the hit colliders' types, but their dimensions are read
                // again from the obstacle at the same index. They are not stored anywhere.
                if (mColliders[i] is BoxCollider)
                {
                    var box = new GameObject("BoxCollider");

                    BoxCollider boxCollider = box.AddComponent<BoxCollider>();
                    box.transform.parent = cameraColliderGameObject.transform;

                    boxCollider.center = navMeshObstacles[i].center;
                    boxCollider.size = navMeshObstacles[i].size;
                    box.transform.position = navMeshObstacles[i].transform.position;
                    box.transform.rotation = navMeshObstacles[i].transform.rotation;
                    box.transform.localScale = navMeshObstacles[i].transform.lossyScale;
                }
                else if (mColliders[i] is CapsuleCollider)
                {
                    var capsule = new GameObject("CapsuleCollider");

                    CapsuleCollider capsuleCollider = capsule.AddComponent<CapsuleCollider>();
                    capsule.transform.parent = cameraColliderGameObject.transform;

                    capsuleCollider.center = navMeshObstacles[i].center;
                    capsuleCollider.direction = 1; ;
                    capsuleCollider.height = navMeshObstacles[i].height;
                    capsuleCollider.radius = navMeshObstacles[i].radius;
                    capsule.transform.position = navMeshObstacles[i].transform.position;
                    capsule.transform.rotation = navMeshObstacles[i].transform.rotation;
                    capsule.transform.localScale = navMeshObstacles[i].transform.lossyScale;
                }
            }
        }
    }

    public void InitTownBattle(TownBattleObjectBuilding buildingSpawnData, int slotIndex)
    {
        mPlunderInfo = buildingSpawnData.PlunderInfo;

        var buildingData = buildingSpawnData.BuildingData;
        var dataBuilding = M2TableDB.Building.GetDataByID(buildingData.BuildingTableId);
        // The level row is found by building NAME and level. Its ID becomes buildingLevelTableId,
        // and its reward value becomes DestroyRewardCount.
        var buildMaterialLevelData = GBuildingHelper.GetBuildingLevelTableData(dataBuilding.NAME, (int)buildingData.Level);

        DestroyRewardCount = (int)buildMaterialLevelData.TOWNBATTLE_REWARD_VALUE;
        
        InitTownBattle(buildingData.BuildingTableId, (int)buildMaterialLevelData.ID, (int)buildingData.Level);

        // Part A supplies the roof color and part B the main color, passed to SetColor in that
        // order.
        var defaultColor_RoofColor = GBuildingHelper.GetColor(buildingData, PageBuildingDyeing.BuildingColorPart.A);
        var defaultColor_MainColor = GBuildingHelper.GetColor(buildingData, PageBuildingDyeing.BuildingColorPart.B);

        SetColor(defaultColor_RoofColor, defaultColor_MainColor);
    }

    public void SetColor(Color roofColor, Color mainColor)
    {
        // mMapMeshes is null until InitComponent has run, and in that case recoloring is skipped.
        if (mMapMeshes == null)
        {
            return;
        }

        foreach (var info in mMapMeshes)
        {
            info.SetVarColors(roofColor, mainColor);
        }
    }

    public void InitTownBattle(int buildingTableId, int buildingLevelTableId, int buildingLevel)
    {
        // The IDs are stored before InitBuildingInfo reads mBuildingLevelTableId.
        BuildingLevel = buildingLevel;
        mBuildingTableId = buildingTableId;
        mBuildingLevelTableId = buildingLevelTableId;

        InitBuildingInfo();
        InitDestroyMesh();
    }

    private void InitBuildingInfo()
    {
        Building_Level_Data levelData = M2TableDB.Building_Level.GetDataByID(mBuildingLevelTableId);

        SetBuildingStat(levelData);
        // The UI stays at preview height until RenewUIforBattle switches it.
        mHeight = PREVIEW_UI_POSITION;
    }

    private void InitDestroyMesh()
    {
        // At most one ruin exists per building, and none is made when the configured list is
        // empty.
        if (null == DestroyTownBuildMeshPrefab && M2SharedConfig.Instance.TOWNBATTLE_BUILDING_DESTROY_MESH.Count > 0)
        {
            // The integer Range excludes its maximum, so a list of 3 meshes yields index 0, 1 or
            // 2.
            int nIdx = UnityEngine.Random.Range(0, M2SharedConfig.Instance.TOWNBATTLE_BUILDING_DESTROY_MESH.Count);

            GameObject destroyPrefab = ResourceMgr.Instance.LoadData<GameObject>(M2SharedConfig.Instance.TOWNBATTLE_BUILDING_DESTROY_MESH[nIdx], false, false);
            if (destroyPrefab)
            {
                DestroyTownBuildMeshPrefab = UnityEngine.Object.Instantiate(destroyPrefab) as GameObject;

                if (DestroyTownBuildMeshPrefab)
                {
                    // Being parented under the building root, the ruin outlives this object's
                    // despawn.
                    DestroyTownBuildMeshPrefab.transform.SetParent(WorldMgr.Instance.BuildingRoot.transform);

                    var camObj = DestroyTownBuildMeshPrefab.FindInChildren("BuildingCamera");
                    if (camObj)
                    {
                        // Deactivates the ruin's own BuildingCamera child, as RemoveAllCameras
                        // does for the building.
                        camObj.SetActive(false);
                    }

                    NavMeshObstacle navMeshObstacle = DestroyTownBuildMeshPrefab.GetComponent<NavMeshObstacle>();
                    if (navMeshObstacle)
                    {
                        // Disabled so the ruin does not carve the navmesh over the building's
                        // footprint.
                        navMeshObstacle.enabled = false;
                    }

                    // Placed at the building's position and kept hidden until SetDead.
                    DestroyTownBuildMeshPrefab.transform.SetPosition(gameObject.transform);
                    DestroyTownBuildMeshPrefab.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Does not call base.SetDead; these steps replace it. HP is reported first, collision and UI
    /// are turned off, the level controller is told of the death, the ruin appears, then the
    /// breaking notice, shadow rebake and system message follow.
    /// </summary>
    public override void SetDead(int reasonSkillId, ISkillCharacter killer = null)
    {
        LevelController.Instance.UpdateTownBuildingHP();
        SetCollider(false);
        GameObjectExt.SafeSetActive(mHealthBar, false);
        GameObjectExt.SafeSetActive(mNameLabel, false);
        LevelController.Instance.OnDeadCharacter(this);

        if (DestroyTownBuildMeshPrefab != null)
        {
            DestroyTownBuildMeshPrefab.SetActive(true);
        }

        if (mDestructionSystem != null)
        {
            // The explosion effect is created at this transform before the building is despawned.
            // A building without a DestructionSystem stays in place behind its ruin.
            Fx.CreateAndPlay("OBJ_EFFECT@BUILDING_EXPLOSION_01", this.gameObject.transform, FxUsage.StageEtc);
            DespawnObject();
        }

        LevelController.Instance.OnBreakingCombatTownBuilding(this);

        TownController.Instance.TownBattleBakeAndSetTerrainShadow();

        // The message is built from the building's full name.
        string message = StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.TOWNBATTLE_DESTROY_BUILDING, this.ObjectName));

        SystemMessageData.Create(message, SystemMessageType.NORMAL).
            SetEnableFx(true).
            Show();
    }

    public void DespawnObject()
    {
        ResourceMgr.Instance.DespawnObject(gameObject);
    }

    protected override void PlayHitSound(AttackResult resultType)
    {
        Vector3 pos = Tm.position;
        // Every result except DODGE plays the same knockdown hit sound at the building's position.
        switch (resultType)
        {
            case AttackResult.DODGE:
                break;
            default:
                SoundMgr.Instance.Play3DSound(SoundGroup.SFX, "SE_BA_Hit_Knockdown01", pos);
                break;
        }
    }

    public override void SetDamaged(ISkillCollider collider, int damage, bool applyStiff)
    {
        if (mDestructionSystem != null)
        {
            // Only updates the visual destruction rate from current stats; damage is not applied
            // here. For example, CUR_HP 300 of MAX_HP 1000 gives a rate of 0.7.
            mDestructionSystem.DestructionRate = 1.0f - ((float)(int)Stat.CUR_HP / (int)Stat.MAX_HP);
        }
    }

    public void ShowDamage(AttackResultInfo result, int damage, bool instant, ISkillCollider collider)
    {
    }

    /// <summary>
    /// Range is measured to the nearest point on any collider, not to the center, so a large
    /// building can be reached at its edge. For example, with range 2 and a closest point 1.5 away,
    /// 2.25 &lt;= 4, so the check is true and position is set to that point.
    /// </summary>
    public override bool IsInRange(ICombatable target, float range, out Vector3 position)
    {
        position = Vector3.zero;
        if (mColliders == null || mColliders.Length <= 0)
        {
            return false;
        }

        Vector3 nearestPosition = Vector3.zero;
        float minSqrDistance = float.PositiveInfinity;
        for (int i = 0; i < mColliders.Length; i++)
        {
            Vector3 targetPosition = target.Tm.position;
            Vector3 closestPoint = VectorUtil.GetClosestPoint(mColliders[i], targetPosition);
            // Height is ignored when either this building or the target ignores it.
            float sqrDistance = GCombatHelper.SqrDistance(closestPoint, targetPosition, IgnoreHeight || target.IsHeightIgnored);
            if (sqrDistance < minSqrDistance)
            {
                nearestPosition = closestPoint;
                minSqrDistance = sqrDistance;
            }
        }
        // When no collider gave a finite distance, the minimum stays infinite and the target
        // counts as out of range.
        if (ValueExt.IsNaNOrInfinity(minSqrDistance))
        {
            return false;
        }
        if (minSqrDistance <= range * range)
        {
            position = nearestPosition;
            return true;
        }
        return false;
    }
}
