/*
 * Provides the MonoBehaviour base for stage objects and a static helper for spawning visual parts.
 * Each object gets a StageObjectKey, either from kind, id and index or from a shared static
 * counter that counts down from -1 and is reset at battle start. The base also manages a pooled
 * shadow object, a lazily created lightmap picker, a per-frame cached projection of the head
 * position into UI camera space, a fade-out that despawns the object, and an outline material
 * pushed to every renderer tag. OnDestroy routes into OnDespawn, so subclasses clean up through
 * one path. M2ObjectHelper maps genders to animation form names, spawns mesh parts with optional
 * bone data, and builds name-to-transform bone maps.
 */
using System.Collections.Generic;
using UnityEngine;
using M2Client;
using M2;

public abstract class M2Object : MonoBehaviour
{
    public string ObjectName;
    public M2Int TableId = 0;
    public M2Int SpawnFlagId = 0;
    public M2Int SpawnGroupId = 0;

    /// <summary>
    /// Created on the first InitLightmapPicker call. While it is null, the update and pick methods
    /// do nothing.
    /// </summary>
    protected LightmapPicker mLightmapPicker = null;
    protected ShadowComponent mShadowComponent = null;
    protected Vector3 mPrev2DWorldPos = Vector3.zero;
    /// <summary>
    /// Holds the frame number of the last successful projection. Together with mPrev2DWorldPos it
    /// makes repeated TryGet2DWorldPos calls in one frame reuse the same result.
    /// </summary>
    protected int mCheckFrameCount = -1;

    public float ScreenPosZ = 0.0f;

    private M2Int mNavMeshAreaIndex = 0;
    /// <summary>
    /// Shared by every M2Object. SetObjectKeyAuto pre-decrements it, so auto keys after a reset run
    /// -1, -2, -3 and so on.
    /// </summary>
    private static long mCurrentObjectKeyId = 0;

    protected M2Object()
    {
    }

    public abstract M2ObjectType Type { get; }

    public Transform Tm { get { return this.transform; } }
    public GameObject Go { get { return this.gameObject; } }
    public SytaVia.StageObjectKey ObjectKey { get; private set; }

    public bool Visible { get; protected set; }
    public ShadowComponent ShadowComponent { get { return mShadowComponent; } }
    public virtual float ShadowSize { get { return 1.0f; } }
    public virtual float Height { get { return 0.0f; } }
    public virtual bool HasNameLabel { get { return false; } }
    public bool IsBoss { get; set; }

    public bool ForceColliderHit { get; set; }
    public Collider LastHitCollider { get; set; }

    public virtual void InitComponent()
    {
        Visible = true;
        IsBoss = false;
    }

    protected virtual void OnDestroy()
    {
        OnDespawn();
    }

    public virtual void OnSpawn()
    {
    }

    public virtual void OnDespawn()
    {
    }

    /// <summary>
    /// Reuses the component if the GameObject already has one, otherwise adds it. InitComponent
    /// runs in both cases.
    /// </summary>
    protected T InitCharacterSystemComponent<T>() where T : CharacterSystemBase
    {
        T component = this.gameObject.GetComponent<T>();

        if (component == null)
            component = this.gameObject.AddComponent<T>();

        component.InitComponent();
        return component;
    }

    public virtual void SetVisible(bool visible)
    {
        Visible = visible;
    }

    protected virtual void InitLightmapPicker()
    {
        if (mLightmapPicker != null)
            return;

        mLightmapPicker = new LightmapPicker();
        mLightmapPicker.Init(Tm);
    }

    protected virtual bool UpdateLightmapPicker()
    {
        if (mLightmapPicker == null)
            return false;

        mLightmapPicker.Update(Time.deltaTime);

        return mLightmapPicker.Enabled;
    }

    public virtual void PickLightmapColor()
    {
        if (mLightmapPicker == null)
            return;

        mLightmapPicker.PickColorImmediate();
    }

    /// <summary>
    /// Spawns the shadow prefab only the first time. Later calls re-run Init and SetSize on the
    /// existing component so the target and size are refreshed. If the spawned object lacks a
    /// ShadowComponent, it is returned to the pool and the method fails.
    /// </summary>
    public bool AttachShadow(string shadowName, Transform target)
    {
		if (mShadowComponent == null) {
			GameObject go = ResourceMgr.Instance.SpawnObject (shadowName);
			if (go == null) {
				return false;
			}
			mShadowComponent = go.GetComponent<ShadowComponent> ();
			if (mShadowComponent == null) {
				ResourceMgr.Instance.DespawnObject(go);
				return false;
			}
		}
		mShadowComponent.Init(this.transform, target, this.transform);
		mShadowComponent.SetSize(ShadowSize);
        return true;
    }

    public void DetachShadow()
    {
        if (mShadowComponent == null)
            return;

        // During application shutdown the shadow is not despawned, and mShadowComponent stays set.
        if (AppController.ShuttingDown)
            return;

        ResourceMgr.Instance.DespawnObject(mShadowComponent.gameObject);

        mShadowComponent = null;
    }

    protected void InitRendererTag()
    {
        // The true argument includes renderers on inactive children.
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);

        foreach (Renderer renderer in renderers)
        {
            var tag = renderer.gameObject.SafeGetComponent<RendererTag>();
            tag.Init();
        }
    }

    protected void InitRendererLayerForLighting(SceneLayer layer = SceneLayer._3DCharacter)
    {
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);

        foreach (Renderer renderer in renderers)
        {
            GameObject go = renderer.gameObject;
            go.layer = (int)layer;
        }
    }

    public void Disappear(float duration)
    {
        // Unity cannot start a coroutine on an inactive object, so an inactive object neither
        // fades nor despawns.
        if (gameObject.activeSelf == false)
            return;

        StartCoroutine(Co_Disappear(duration));
    }

    private IEnumerator<YieldInstruction> Co_Disappear(float duration)
    {
        Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>(true);

        while (GBattleZoneHelper.SentResultPacket)
        {
            // 결과 팩킷 보낸 이후 페이지 변경 시 무한 루프 방지
            if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle)
                break;

            yield return null;
        }

        // The alpha goes from 1 down toward 0 as time/duration. With duration 0.5 and a 0.1 s
        // frame, the values are 1.0, 0.8, 0.6 and so on. A duration of 0 or less skips the fade
        // and despawns at once.
        for (float time = duration; time > 0; time -= Time.deltaTime)
        {
            GraphicUtil.SetTransparentShader(renderers, time / duration);
            yield return null;
        }
        GraphicUtil.ResetShader(gameObject);
        ResourceMgr.Instance.DespawnObject(gameObject);
    }

    public virtual bool TryGet2DWorldPos(out Vector3 result)
    {
        // A second call in the same frame returns the cached position without touching either
        // camera.
        if (Time.frameCount == mCheckFrameCount)
        {
            result = mPrev2DWorldPos;
            return true;
        }

        result = Vector3.zero;

        // When a camera is missing, the frame count is not stored, so the next call in the same
        // frame tries again.
        if (Camera.main == null || UICamera.mainCamera == null)
            return false;

        mCheckFrameCount = Time.frameCount;

        Vector3 up = Vector3.up;
        float height = Height;
        // The anchor sits Height times the vertical scale above the pivot; for example, Height 2
        // and scale y 1.5 put it 3 units up.
        Vector3 heightVec = up * (height * Tm.localScale.y);
        
        Vector3 screenPos = Camera.main.WorldToScreenPoint(Tm.position + heightVec);

        // The depth is kept in ScreenPosZ before z is cleared, so the UI camera conversion uses a
        // depth of 0.
        ScreenPosZ = screenPos.z;
        screenPos.z = 0.0f;

        result = mPrev2DWorldPos = UICamera.mainCamera.ScreenToWorldPoint(screenPos);
        return true;
    }

	public void SetNavMeshAreaIndex(int index)
	{
        mNavMeshAreaIndex = index;
    }

    public int GetNavMeshAreaIndex()
    {
        // Listed character types always work out the nearest path index from their current
        // position. Every other type returns the value stored by SetNavMeshAreaIndex.
        switch (this.Type)
        {
            case M2ObjectType.Player:
            case M2ObjectType.EnemyPlayer:

            case M2ObjectType.Npc:
            case M2ObjectType.EnemyNpc:

            case M2ObjectType.Friend:
            case M2ObjectType.BreakInFriend:

            case M2ObjectType.BreakInNpc:

            case M2ObjectType.Pet:
                return GCombatHelper.GetNearestPathIndex(this.Tm.position);
        }

        return mNavMeshAreaIndex;
    }

    /// <summary>
    /// 전투 시작 시점에 한 번씩 ObjectKey 카운트 리셋
    /// </summary>
    public static void ResetObjectKeyId()
    {
        mCurrentObjectKeyId = 0;
    }

    /// <summary>
    /// ObjectKey에서 인덱스를 제외한 ObjectKey를 반환합니다.
    /// </summary>
    /// <param name="key"> 정보를 알고싶은 ObjectKey </param>
    /// <returns> 인덱스가 제외된 NPC, Monster, Landmark 의 ObjectKey </returns>
    public static SytaVia.StageObjectKey GetObjectKeyByKindAndId(SytaVia.StageObjectKey key)
    {
        // Index 0 replaces the original index, so keys that differ only in index give the same
        // kind and id result.
        return new SytaVia.StageObjectKey(key.Kind, key.Id, 0);
    }

    public void SetObjectKey(SytaVia.StageObjectKind kind, long id, int index = 0)
    {
        ObjectKey = new SytaVia.StageObjectKey(kind, id, index);
    }

    public void SetObjectKey(SytaVia.StageObjectKey key, SytaVia.StageObjectKind kind = SytaVia.StageObjectKind.INVALID)
    {
        // A null key falls back to an auto-numbered key of the given kind.
        if (key != null)
            ObjectKey = key;
        else
            SetObjectKeyAuto(kind);
    }

    public void SetObjectKeyAuto(SytaVia.StageObjectKind kind = SytaVia.StageObjectKind.INVALID)
    {
        ObjectKey = new SytaVia.StageObjectKey(kind, --mCurrentObjectKeyId);
    }

    public SytaVia.StageObjectKey GetObjectKeyByKindAndId()
    {
        return GetObjectKeyByKindAndId(ObjectKey);
    }

    #region Outline

    private Material preFxMaterial;

    public void SetFxMaterial(Material material)
    {
        // Skips the child renderer search when the material is unchanged; passing null clears the
        // effect material on every tag.
        if (preFxMaterial == material)
            return;

        preFxMaterial = material;

        BaseRendererTag[] tags = GetComponentsInChildren<BaseRendererTag>(true);
        foreach (BaseRendererTag tag in tags)
        {
            tag.FxMaterial = material;
        }
    }

    public void SetOutline(bool outline)
    {
        if (outline)
        {
            Material material = ResourceMgr.LoadMaterial("ETC_MAT@Outline", true);
            SetFxMaterial(material);
        }
        else
        {
            SetFxMaterial(null);
        }
    }
    #endregion
}

public static class M2ObjectHelper
{
    public static T Spawn<T>(string basicForm) where T : MonoBehaviour
    {
		GameObject go = ResourceMgr.Instance.SpawnObject(basicForm);
        return go.SafeGetComponent<T>();
    }

    public static string GetHumanBasicForm(CharacterCustomizeData data)
    {
        // Same mapping as GetPcBasicForm. A gender other than MALE or FEMALE gives an empty
        // string.
        switch (data.Gender)
        {
            case SytaVia.Gender.MALE:
                return "PCM_ANIM@PC_M";

            case SytaVia.Gender.FEMALE:
                return "PCF_ANIM@PC_F";
        }

        return string.Empty;
    }

    public static string GetPcBasicForm(SytaVia.Gender gender)
    {
        switch (gender)
        {
            case SytaVia.Gender.MALE:
                return "PCM_ANIM@PC_M";

            case SytaVia.Gender.FEMALE:
                return "PCF_ANIM@PC_F";
        }

        return string.Empty;
    }

    public static SytaVia.Gender StringToGender(string genderStr)
    {
        // C# string switches match exactly and case-sensitively, so "male" maps to UNKNOWN.
        switch (genderStr)
        {
            case "MALE":
                return SytaVia.Gender.MALE;

            case "FEMALE":
                return SytaVia.Gender.FEMALE;
        }

        return SytaVia.Gender.UNKNOWN;
    }

    public static GameObject GetPartsGameObject(string meshName)
    {
        // The mesh name "0" is treated as no part, and nothing is spawned.
        if (meshName == "0")
            return null;

        GameObject gameObject = ResourceMgr.Instance.SpawnObject(meshName);

        if (gameObject == null)
            return null;

        gameObject.name = meshName;
        gameObject.layer = 12;

        // Bone data is loaded only for skinned meshes that do not already carry CharacterPartData.
        // It comes from an asset named after the mesh with "_PARTBONE" appended, and if that asset
        // is missing, no part data is added.
        if (gameObject.GetComponent<SkinnedMeshRenderer>() != null)
        {
            if (gameObject.GetComponent<CharacterPartData>() == null)
            {
                TextAsset boneData = ResourceMgr.Instance.LoadData<TextAsset>(gameObject.name + "_PARTBONE");

                if (boneData != null)
                {
                    CharacterPartData data = gameObject.AddComponent<CharacterPartData>();
                    data.BoneData = PartBoneData.LoadPartData(GFileUtility.ReadSecurityString(boneData.text));
                }
            }
        }

        RendererTag tag = gameObject.SafeGetComponent<RendererTag>();
        tag.Init();

        return gameObject;
    }

    public static Dictionary<string, Transform> GetBoneMap(Transform tm)
    {
        // A null root gives null rather than an empty map.
        if (tm == null)
            return null;

        Dictionary<string, Transform> boneMap = new Dictionary<string, Transform>();

        for (int i = 0; i < tm.childCount; ++i)
        {
            Transform boneTm = tm.GetChild(i);

            Renderer renderer = boneTm.GetComponent<Renderer>();
            ShadowComponent shadowCom = boneTm.GetComponent<ShadowComponent>();

            // The flag is true only when the child has neither a Renderer nor a ShadowComponent;
            // only such children are walked.
            bool isRendererOrShadow = (renderer == null) && (shadowCom == null);

            if (isRendererOrShadow == false)
                continue;

            AddToBoneMapRecursively(boneTm, boneMap);
        }

        return boneMap;
    }

    private static void AddToBoneMapRecursively(Transform tm, Dictionary<string, Transform> boneMap)
    {
        // Indexer assignment means a later transform with a duplicate name replaces the earlier
        // one instead of throwing.
        boneMap[tm.name] = tm;

        for (int i = 0; i < tm.childCount; ++i)
        {
            Transform bone = tm.GetChild(i);
            AddToBoneMapRecursively(bone, boneMap);
        }
    }
}
