/*
 * Shared behaviour for characters in the scene. InitComponent creates the animation, parts, move
 * and action systems on the game object. OnSpawn subscribes to their events, and OnDespawn
 * unsubscribes, resets them and releases shadow and floating UI, so InitComponent must run before
 * OnSpawn. Each LateUpdate recomputes visibility from camera distance, focus-target distance and
 * per-type rules, then applies lightmap tint and shadow alpha. Most other methods turn an
 * equipment source into weapon, armor and wing meshes through PartsSystem, using table-defined
 * default items for empty slots.
 */
using System.Collections.Generic;
using UnityEngine;

using Xft;

/// <summary>
/// Abstract base; subclasses adjust behaviour through the virtual members, such as EnableRotate,
/// mIsTownNpc, IsVisibleFar, SetColliders and UpdateUIVisibility.
/// </summary>
public abstract class M2CharacterBase : M2Object
{
    /// <summary>
    /// Static, so it applies to every character initialised while it is set; when false,
    /// InitComponent skips the default decal shadow even for world characters.
    /// </summary>
    public static bool AttachShadowOnInit = true;
    /// <summary> 네트워크패킷을 수신하여 갱신된 이동방향 </summary>
    [System.NonSerialized] // Inspector에 비쳐지지 않도록 하여 다른 캐릭터가 갖고 있는 방향이 움직이지 않는 착시현상 방지
    public Vector3 NetworkDestDir;

    //--------------------------------------------------------------------------------
    // 필드
    //--------------------------------------------------------------------------------
    /// <summary> Fx의 재생 속도 </summary>
    protected float mFxAnimationSpeed = 1f;

    /// <summary> 캐릭터 높이 </summary>
    protected float mHeight;
    /// <summary> 캐릭터 높이 offset </summary> 
    protected float mHeightOffset;

    /// <summary> 그림자 크기 </summary>
    private float mShadowSize;

    /// <summary>
    /// Exposed through AttackUpdateSpeed; this class only sets it to 1 in InitComponent.
    /// </summary>
    protected float mAttackSpeed;

    // 노점상 애니메이션
    public OutpostMotionType OutpostMotionType;

    /// <summary> 캐릭터 정보 </summary>
    public M2CharacterInfo CharacterInfo;
    /// <summary> 애니메이션 시스템 </summary>
    public CharacterAnimationSystem AnimSystem;
    /// <summary> 부위 시스템 </summary>
    public CharacterPartsSystem PartsSystem;
    /// <summary> 이동 시스템 </summary>
    public CharacterMoveSystem MoveSystem;
    /// <summary> 액션 시스템 </summary>
    public CharacterActionSystem ActionSystem;

    /// <summary> 말풍선 메시지 </summary>
    public UIBalloonDialog BalloonDialog;

    /// <summary> 이름 UI </summary>
    protected UINameLabel mNameLabel;
    /// <summary> 명예의 전당 UI </summary>
    protected UIUserHonorTitle mHonorTitle;
    /// <summary> 이모티콘 UI </summary>
    protected UIEmoticon mEmoticon;

    /// <summary> 콜라이더 배열 </summary>
    protected Collider[] mColliders;
    /// <summary> 리지드 바디 </summary>
    protected Rigidbody mRigidBody;

    /// <summary> 가시화 거리에 따른 캐릭터 활성 또는 비활성 </summary>
    public bool VisibilityByDistance = true;
    /// <summary> 이전단계의 가시화 거리에 따른 캐릭터 표시 속성 </summary>
    private bool OldVisibilityByDistance = true;

    /// <summary> 수집 시 캐릭터에게 채집기가 장착된 아이템의 정보. 서버에서 payload로 받아옴(SetPartsBySimpleBattleObjItemInfo) </summary>
    private Item_Data mGatheringItemData;

    private Vector3 UpdateHiddenMyPos;

    //--------------------------------------------------------------------------------
    // 프로퍼티
    //--------------------------------------------------------------------------------
    public override float Height => mHeight + mHeightOffset;

    /// <summary>
    /// The size is recomputed on every read, so each access repeats the part lookup and bounds
    /// query in UpdateShadowSize.
    /// </summary>
    public override float ShadowSize
    {
        get
        {
            UpdateShadowSize();

            return mShadowSize;
        }
    }

    /// <summary>
    /// LookAt and LookRotation return immediately when this is false, so an override returning
    /// false locks the character's facing.
    /// </summary>
    public virtual bool EnableRotate => true; // 회전 가능 여부

    public virtual bool IsStaticCharacter => false;

    /// <summary>
    /// Backing value is reset to 1 in InitComponent; TimeScale returns this property, so overriding
    /// it also changes TimeScale unless TimeScale is overridden too.
    /// </summary>
    public virtual float FxAnimationSpeed
    {
        get => mFxAnimationSpeed;
        set => mFxAnimationSpeed = value;
    }

    public virtual float TimeScale => FxAnimationSpeed;

    public virtual float AttackUpdateSpeed => mAttackSpeed;

    /// <summary>
    /// Only read by InitMonster, where it selects the TOWN animation controller after the UI, story
    /// and lobby types have been ruled out.
    /// </summary>
    protected virtual bool mIsTownNpc => false;
    /// <summary>
    /// Only the x component is read, so distances derived from it (GetMinimumDistance,
    /// GetPullPosition) ignore non-uniform y or z scale.
    /// </summary>
    public float ScaleFactor => Tm.localScale.x;
    /// <summary>
    /// A distance, not a squared distance; IsVisibleFar squares it. Zero or less disables far
    /// culling, and InitComponent resets it to 0.
    /// </summary>
    public float DisplayMaxDistance;


    /// <summary>
    /// The order matters: CharacterInfo must exist before SetColliders reads its colliders, and the
    /// systems must exist before Rebind and UpdateHeight, which reads
    /// PartsSystem.CombinedPartsEnabled.
    /// </summary>
    public override void InitComponent()
    {
        base.InitComponent();

        mFxAnimationSpeed = 1f;
        mAttackSpeed = 1f;
        mRigidBody = gameObject.SafeGetComponent<Rigidbody>();
        // Kinematic so physics never moves the character; movement comes from root motion, the nav
        // agent or direct transform changes.
        mRigidBody.isKinematic = true;
        CharacterInfo = gameObject.SafeGetComponent<M2CharacterInfo>();
        // Init runs before the systems are created, so they see an initialised CharacterInfo.
        CharacterInfo.Init(); // 캐릭터에 장착된 장비에 Component가 붙어 있을 수 있으므로 초기화 수행

        SetColliders();

        AnimSystem = this.InitCharacterSystemComponent<CharacterAnimationSystem>();
        PartsSystem = this.InitCharacterSystemComponent<CharacterPartsSystem>();
        MoveSystem = this.InitCharacterSystemComponent<CharacterMoveSystem>();
        ActionSystem = this.InitCharacterSystemComponent<CharacterActionSystem>();

        // Clears any scale left on the transform, so ScaleFactor starts at 1 and the bounds-based
        // height measured below is unscaled.
        Tm.localScale = Vector3.one;

        AnimSystem.Rebind();

        UpdateHeight();

        // LOD Display Max Distance Init
        DisplayMaxDistance = 0.0f;

        // Cleared so that a value left over from an earlier use does not keep the character hidden
        // through SetVisible.
        ForceInvisible = false;

        // UI, character-creation, combat town building and story characters get neither lightmap
        // sampling nor the default shadow.
        if (Type != M2ObjectType.UICharacter && Type != M2ObjectType.CreatePcCharacter
            && Type != M2ObjectType.CombatTownBuilding && Type != M2ObjectType.StoryCharacter)
        {
            InitLightmapPicker();

            if (AttachShadowOnInit)
            {
                // The shadow follows CharacterInfo.MainBone rather than the root transform.
                AttachShadow("DECAL@SHADOW_DEFAULT", CharacterInfo.MainBone);
            }
        }
    }

    /// <summary>
    /// Without UseLightmapColorMapping the base picker is never set up here; UpdateLightmapPicker
    /// then returns false, so LateUpdate never reads mLightmapPicker.
    /// </summary>
    protected override void InitLightmapPicker()
    {
        if (CharacterInfo.UseLightmapColorMapping)
        {
            base.InitLightmapPicker();

            // The mapping range comes from per-character data and is applied once, right after the
            // base picker is created.
            var min = CharacterInfo.LightmapColorMappingRangeMin;
            var max = CharacterInfo.LightmapColorMappingRangeMax;
            mLightmapPicker.SetMappingRange(min, max);
        }
    }

    /// <summary>
    /// A false result makes LateUpdate stop before tinting parts and setting shadow alpha.
    /// </summary>
    protected override bool UpdateLightmapPicker()
    {
        if (!CharacterInfo.UseLightmapColorMapping)
        {
            return false;
        }

        return base.UpdateLightmapPicker();
    }

    /// <summary>
    /// Same opt-in gate as the other two picker overrides, so a character without mapping never
    /// samples a colour.
    /// </summary>
    public override void PickLightmapColor()
    {
        if (CharacterInfo.UseLightmapColorMapping)
        {
            base.PickLightmapColor();
        }
    }

    /// <summary>
    /// Only drops references after the base cleanup; UI objects are despawned in OnDespawn, not
    /// here.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        AnimSystem = null;
        PartsSystem = null;
        MoveSystem = null;
        ActionSystem = null;
        BalloonDialog = null;
        mNameLabel = null;
        mHonorTitle = null;
        mRigidBody = null;

        Personality = null;
        mGatheringItemData = null;
    }

    /// <summary>
    /// Every OnSpawn must be matched by an OnDespawn; a second OnSpawn alone would add each handler
    /// again and it would run twice per event.
    /// </summary>
    public override void OnSpawn()
    {
        // 컴포넌트의 이벤트 핸들러 등록
        MoveSystem.OnStateChanged += OnMoveStateChanged;
        ActionSystem.OnStateChanged += OnActionStateChanged;
        PartsSystem.OnPartsChanged += OnPartsChanged;

        // Goes through the one-argument SetVisible, which preserves renderers, so effect objects
        // are not toggled on spawn.
        SetVisible(CheckVisible());
    }

    /// <summary>
    /// Handlers are removed first, so any state or parts change raised by the Reset calls below no
    /// longer reaches this character.
    /// </summary>
    public override void OnDespawn()
    {
        // 이벤트 핸들러 제거
        MoveSystem.OnStateChanged -= OnMoveStateChanged;
        ActionSystem.OnStateChanged -= OnActionStateChanged;
        PartsSystem.OnPartsChanged -= OnPartsChanged;

        // Releases the shadow attached in InitComponent; SetShadowVisible then has no component to
        // act on until a shadow is attached again.
        DetachShadow(); // attach된 그림자 프로젝터 반환

        // 컴포넌트 초기화
        MoveSystem.Reset();
        ActionSystem.Reset();
        AnimSystem.Reset();
        PartsSystem.Reset();
        // Combined parts are switched off, so the next use starts from separate part meshes unless
        // EnableCombinedParts(true) is called.
        PartsSystem.EnableCombinedParts(false);

        // material.color 수정 이후 해제전 원래 머테리얼로 되돌리기
        var meshes = Tm.GetComponentsInChildren<SkinnedMeshRenderer>();
        // Collapses each renderer's material list to a one-element array holding its first
        // material, dropping any extra materials added while the character was in use.
        foreach (var skinnedMeshRenderer in meshes)
        {
            if (skinnedMeshRenderer != null)
            {
                skinnedMeshRenderer.materials = new[] { skinnedMeshRenderer.material };
            }
        }

        // DespawnUIObject takes the field by ref so it can release the UI object and clear the
        // reference in one call.
        UIMgr.DespawnUIObject(ref mNameLabel);
        UIMgr.DespawnUIObject(ref BalloonDialog);
        UIMgr.DespawnUIObject(ref mHonorTitle);
        UIMgr.DespawnUIObject(ref mEmoticon);
    }

    /// <summary>
    /// Defaults preserveRenderer to true, so attached Xffect objects keep their current state.
    /// </summary>
    public override void SetVisible(bool visible)
    {
        SetVisible(visible, true);
    }

    /// <summary>
    /// UpdateVisible calls this with preserveRenderer false, which also switches Xffects; OnSpawn
    /// and other callers of the one-argument overload leave effects alone.
    /// </summary>
    public void SetVisible(bool visible, bool preserveRenderer)
    {
        // ForceInvisible wins over any request to show, including distance-based updates from
        // UpdateVisible.
        if (ForceInvisible)
        {
            visible = false;
        }

        base.SetVisible(visible);

        PartsSystem.SetVisible(visible, preserveRenderer);
        AnimSystem.SetEnable(visible);
        SetShadowVisible(visible);

        if (!preserveRenderer)
        {
            SetXffectVisible(visible);
        }
    }

    /// <summary>
    /// Does nothing without a shadow component; hiding goes through FadeOut with the given time,
    /// and SetVisible passes the default 0.
    /// </summary>
    public void SetShadowVisible(bool visible, float fadeOutTime = 0)
    {
        if (ShadowComponent == null)
        {
            return;
        }

        if (visible)
        {
            ShadowComponent.SetVisible(true);
        }
        else
        {
            ShadowComponent.FadeOut(fadeOutTime);
        }
    }

    /// <summary>
    /// Includes inactive children, so hidden effects can be found and reactivated.
    /// </summary>
    public void SetXffectVisible(bool visible, float fadeOutTime = 0)
    {
        var xffects = GetComponentsInChildren<XffectComponent>(true);
        foreach (var xffect in xffects)
        {
            if (visible)
            {
                // Only effects whose own active flag differs from the request are touched, so
                // running effects are not restarted.
                if (!xffect.gameObject.activeSelf)
                {
                    xffect.Active();
                }
            }
            else
            {
                if (xffect.gameObject.activeSelf)
                {
                    // A positive fade time stops the effect smoothly; zero or a negative time
                    // deactivates it at once.
                    if (fadeOutTime > 0)
                    {
                        xffect.StopSmoothly(fadeOutTime);
                    }
                    else
                    {
                        xffect.DeActive();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Set by InitHuman and InitMonster; SetCombatType passes it to the animation controller setup.
    /// </summary>
    public string BasicForm { get; protected set; }
    public string ModelName { get; protected set; }
    public string InstanceName { get; protected set; }
    public SytaVia.Gender Gender { get; protected set; }
    public SytaVia.CombatType CombatType { get; protected set; }
    public Personality_Data Personality { get; set; }
    /// <summary>
    /// Falls back to the string "NORMAL" when no personality row was found.
    /// </summary>
    public string PersonalityStr => Personality == null ? "NORMAL" : Personality.PERSONALITY;
    public override bool HasNameLabel => mNameLabel != null;

    /// <summary>
    /// Set by OnPartsChanged and consumed by UpdateVisible, which re-applies visibility once and
    /// clears it.
    /// </summary>
    public bool ForceSetVisible { get; set; }
    /// <summary>
    /// Only SetVisible reads this; CheckVisible ignores it.
    /// </summary>
    public bool ForceInvisible { get; set; }

    bool mRootMotionEnabled = true;
    /// <summary>
    /// When false, OnAnimatorMove returns before AnimSystem.UpdateAnimatorMove, so neither the
    /// systems nor the transform receive root motion.
    /// </summary>
    public bool RootMotionEnabled
    {
        get => mRootMotionEnabled;
        set => mRootMotionEnabled = value;
    }

    /// <summary>
    /// Rebuilds the animation controller only when the type actually changes to something other
    /// than NONE. Because UnequipWeaponsAndWing first sets NONE, re-equipping the same weapon type
    /// still triggers a rebuild: for example, a current type X goes X to NONE (no rebuild) and then
    /// NONE to X (rebuild).
    /// </summary>
    public virtual void SetCombatType(SytaVia.CombatType combatType)
    {
        if (combatType == CombatType)
        {
            return;
        }

        CombatType = combatType;
        // NONE is stored but does not rebuild the controller, so the previous controller stays in
        // place until a real type arrives.
        if (combatType != SytaVia.CombatType.NONE)
        {
            AnimSystem.InitAnimationController(BasicForm, combatType, Type);
            // UpdateHeight only measures when the stored height is 0.01 or less, so a height
            // already set survives the controller change.
            UpdateHeight();
        }
    }

    //--------------------------------------------------------------------------------
    // 유니티 함수
    //--------------------------------------------------------------------------------
    protected virtual void OnEnable()
    {
        // Re-evaluates distance and type rules as soon as the object becomes active, which also
        // updates the floating UI through UpdateUIVisibility.
        UpdateVisible();

        // 만약 OnEnable 직전에 Spawn->Setvisible로 UI가 켜진 경우 스킵됨. 이 경우를 추가로 체크
        if (mNameLabel)
        {
            mNameLabel.SafeSetActive(true);
        }
        if (BalloonDialog)
        {
            BalloonDialog.SafeSetActive(true);
        }
        if (mHonorTitle)
        {
            mHonorTitle.SafeSetActive(true);
        }
    }

    /// <summary>
    /// The three floating UI objects are hidden with the character; OnEnable turns them back on,
    /// and UpdateVisible then corrects them to match Visible.
    /// </summary>
    protected virtual void OnDisable()
    {
        // 캐릭터가 비활성 상태가 되면 Nameplate이 같아 비활성화
        if (mNameLabel)
        {
            mNameLabel.SafeSetActive(false);
        }
        if (BalloonDialog)
        {
            BalloonDialog.SafeSetActive(false);
        }
        if (mHonorTitle)
        {
            mHonorTitle.SafeSetActive(false);
        }
    }

    /// <summary> Update보다 나중에 호출됨 </summary>
    protected virtual void LateUpdate()
    {
        // Runs every frame, so distance culling and visibility rules follow the camera
        // continuously.
        UpdateVisible();

        if (Visible == false)
        {
            return;
        }

        // Stops here when lightmap mapping is off or the base picker reports no update.
        if (!UpdateLightmapPicker())
        {
            return;
        }

        // Tints every part with the colour sampled from the lightmap under the character.
        PartsSystem.SetColor(mLightmapPicker.MainColor);
        if (ShadowComponent)
        {
            bool dynamicShadow = ShadowComponent.ShadowmapProjector != null
                                 && ShadowComponent.ShadowmapProjector.gameObject.activeSelf; // 동적 그림자가 있으면 디칼 그림자의 알파를 설정하지 않는다
            // With the dynamic shadowmap projector active, the decal alpha is left untouched.
            if (dynamicShadow == false)
            {
                ShadowComponent.SetAlpha(mLightmapPicker.ShadowAlpha);
            }
        }
    }

    /// <summary>
    /// The checks run in priority order: a boss while the boss camera plays, the owner of a playing
    /// skill camera, then UI, character-creation and story types, which are always visible. Every
    /// other case is left to PartsSystem.CheckVisible. UpdateVisible combines this result with
    /// distance.
    /// </summary>
    protected bool CheckVisible()
    {
        if (IsBoss)
        {
            // Don't update visibilty while cutscene camera is playing for Boss Unit
            if (LevelController.Instance != null && LevelController.Instance.IsPlayingBossCamera == true)
                return true;
        }

        // 스킬 연출 중에는 스킬 사용 캐릭터는 보이기
        if (SkillFxCamera.IsPlayingCameraOwnerCharacter(this) == true)
            return true;

        if (Type == M2ObjectType.UICharacter || Type == M2ObjectType.CreatePcCharacter || Type == M2ObjectType.StoryCharacter)
        {
            return true;
        }

        return PartsSystem.CheckVisible();
    }

    #region Event

    //--------------------------------------------------------------------------------
    // 핸들러
    //--------------------------------------------------------------------------------
    protected virtual void OnActionStateChanged(ActionState prevState, ActionState state)
    {
    }

    /// <summary>
    /// A Unity message; because it is defined, the Animator's root motion is handed to this method
    /// each frame instead of being applied to the transform automatically.
    /// </summary>
    protected virtual void OnAnimatorMove()
    {
        if (RootMotionEnabled == false)
        {
            return;
        }

        // A stopped animator produces no root motion, so nothing is applied.
        if (AnimSystem.Animator.speed == 0f)
        {
            // 루트모션 미적용 상태이면(애니메이터 정지 or 루트모션 미사용)
            return; // ApplyRootMotion() 하지 않음
        }

        var motion = AnimSystem.Animator.deltaPosition;
        // AnimSystem receives the raw delta before the scale correction below.
        AnimSystem.UpdateAnimatorMove(motion);

        // 로컬 운동 벡터가 없으면 리턴(거리 벌어짐 처리는 할 필요 없음)
        if (VectorUtil.IsZero(motion))
        {
            return;
        }

        // Scale 값에 따른 run, walk 스텝 튀는 현상 방지
        // 코드에서 NavAgent.speed을 별도 계산하여 Speed Attributes Changed 패킷을 보냈으므로(수정금지)
        // film 애니메이션이 가진 Root Motion 속도에 따른 스텝이어긋나 보이는 현상은 별도 보정해야 함
        motion *= Mathf.Max(150f - Tm.localScale.x * 50f, 50f) * 0.01f;

        // By this point the motion has been multiplied by max(150 - 50*scaleX, 50)/100: scale 1
        // keeps it unchanged, 0.5 gives 1.25 times, and 2 or more is clamped to 0.5 times. With
        // the nav agent enabled, the delta goes to MoveSystem; otherwise it is applied directly in
        // world space.
        if (MoveSystem.Agent.enabled)
        {
            // 네비게이션을 이용한 이동은 nav system을 통해 이동
            MoveSystem.ApplyRootMotion(motion);
        }
        else
        {
            // 임시로 거리를 벌리는 등의 경우 CharacterController를 이용
            Tm.Translate(motion, Space.World);
        }
    }

    protected virtual void OnMoveStateChanged(MoveState prevState, MoveState state)
    {
        // Any transition out of Move stops movement, whatever the new state is.
        if (prevState == MoveState.Move)
        {
            // Move->Idle 상태일 때 호출시
            MoveSystem.StopMove();
        }
    }

    #endregion Event

    /// <summary> 캐릭터 높이 갱신 </summary>
    public virtual void UpdateHeight()
    {
        // Combat town buildings never have their height measured or changed here.
        if (Type == M2ObjectType.CombatTownBuilding)
        {
            return;
        }

        // 설정된 높이가 최소 높이보다 작은 경우에만 체크한다
        if (mHeight <= 0.01f)
        {
            // Measurement only happens while the height is 0.01 or less; once set, it stays until
            // the field is cleared. A ModelHeight above 0.01 from CharacterInfo takes priority
            // over the bounds measurement.
            if (CharacterInfo != null && CharacterInfo.ModelHeight > 0.01f)
            {
                // 캐릭터에 설정된 높이가 있으면 그것을 우선한다
                mHeight = CharacterInfo.ModelHeight;
            }
            else
            {
                // SkinnedMeshRenderer의 바운드로 높이를 확인한다
                var renderers = GetComponentsInChildren<SkinnedMeshRenderer>(true);
                // The height is the tallest bounds top above the root: a root at y=10 and a
                // renderer whose bounds top is at 11.8 give 1.8. If every renderer is inactive,
                // the height stays unchanged.
                foreach (var renderer in renderers)
                {
                    // Only the renderer's own active flag is checked, not whether a parent is
                    // inactive.
                    if (renderer.gameObject.activeSelf == false)
                    {
                        continue;
                    }

                    var height = renderer.bounds.max.y - Tm.position.y;
                    if (mHeight < height)
                    {
                        mHeight = height;
                    }
                }

                // Combined-part meshes get 0.1 added after the measurement.
                if (PartsSystem.CombinedPartsEnabled)
                {
                    mHeight += 0.1f; // 축약메시에 무기류가 올라가지 않아 생긴 차이 보정
                }
            }
        }
    }

    //--------------------------------------------------------------------------------
    // public 함수
    //--------------------------------------------------------------------------------
    /// <summary> 해당 캐릭터에 감정표현 출력 </summary>
    public void ShowEmoticon(int tableId)
    {
        // Does nothing when no emoticon UI is attached to this character.
        if (mEmoticon != null)
        {
            mEmoticon.ShowEmoticon(tableId);
        }
    }

    /// <summary> 그림자 크기 갱신 </summary>
    private void UpdateShadowSize()
    {
        // Begins with the transform's local scale and replaces it with the body part's renderer
        // bounds, or the first base part's bounds if there is no body part. The result is the
        // smallest axis, capped at 15 and raised to at least 1. For example, bounds (0.8, 2.0,
        // 0.6) give 1, (3, 4, 2.5) give 2.5, and (20, 18, 16) give 15.
        var size = transform.localScale;

        var bodyRenderer = PartsSystem.GetPart(SytaVia.PartsNameDef.PARTS_BODY);
        if (bodyRenderer == null)
        {
            // localScale로 사용시 문제되어 예외처리함
            var parts = PartsSystem.BaseParts;
            if (parts != null && parts.Length > 0)
            {
                bodyRenderer = parts[0];
            }
        }

        if (bodyRenderer != null)
        {
            size = bodyRenderer.Renderer.bounds.size;
        }

        var minSize = Mathf.Min(size.x, size.y, size.z, 15);
        mShadowSize = Mathf.Max(minSize, 1);
    }

    /// <summary> Human류 객체 초기화 </summary>
    public void InitHuman(string basicForm, SytaVia.Gender gender, int personalityId = 0, string personality = null)
    {
        // Personality is cleared first so a re-initialised character does not keep the old row. A
        // nonzero id takes priority over the name, and a row with ID 0 or less counts as not
        // found.
        BasicForm = basicForm;
        // ModelName is everything after the first '@'; "A@B" gives "B", and with no '@' IndexOf
        // returns -1, so the whole string is kept.
        ModelName = basicForm.Substring(basicForm.IndexOf('@') + 1);

        Gender = gender;
        Personality = null;
        if (personalityId != 0)
        {
            var data = M2TableDB.Personality.GetDataByID(personalityId);

            if (data != null && data.ID > 0)
            {
                Personality = data;
            }
        }
        else if (personality.IsNullOrEmtpyOrZero() == false)
        {
            var data = M2TableDB.Personality.GetDataByNAME(personality);

            if (data != null && data.ID > 0)
            {
                Personality = data;
            }
        }
    }

    /// <summary> 몬스터 객체 초기화 </summary>
    public void InitMonster(string basicForm, string personality = null)
    {
        // Gender and CombatType are set directly, bypassing SetCombatType, so the controller is
        // chosen only by the Type checks below. Only a null personality skips the lookup.
        BasicForm = basicForm;
        ModelName = basicForm.Substring(basicForm.IndexOf('@') + 1);

        Gender = SytaVia.Gender.Common;
        CombatType = SytaVia.CombatType.NONE;
        Personality = null;
        if (personality != null)
        {
            var data = M2TableDB.Personality.GetDataByNAME(personality);

            if (data != null && data.ID > 0)
            {
                Personality = data;
            }
        }

        // UI Character (for Character Selection UI)
        if (Type == M2ObjectType.UICharacter)
        {
            // UI, story and lobby types are checked before mIsTownNpc, so a town NPC subclass of
            // one of those types still gets the UI-specific controller.
            AnimSystem.InitAnimationControllerUI(basicForm, SytaVia.CombatType.NONE, CharacterAnimationType.UI);
        }
        // UI Character (for Story Billboard UI)
        else if (Type == M2ObjectType.StoryCharacter)
        {
            AnimSystem.InitAnimationControllerUI(basicForm, SytaVia.CombatType.NONE, CharacterAnimationType.STORY);
        }
        // TownLobby Character
        else if (Type == M2ObjectType.TownLobbyNpc)
        {
            AnimSystem.InitAnimationControllerUI(basicForm, SytaVia.CombatType.NONE, CharacterAnimationType.LOBBY_NPC);
        }
        else if (mIsTownNpc)
        {
            AnimSystem.InitAnimationControllerUI(basicForm, SytaVia.CombatType.NONE, CharacterAnimationType.TOWN);
        }
        else
        {
            // Plain world monsters get the regular controller, keyed by object type with combat
            // type NONE.
            AnimSystem.InitAnimationController(basicForm, SytaVia.CombatType.NONE, Type);
        }
    }

    public void SetCustomizeData(CharacterCustomizeData data)
    {
        PartsSystem.SetCustomizeData(data);
    }

    /// <summary>
    /// A null playerData falls back to Player.Instance; the database id is converted to a class id
    /// and the rest is delegated to SetPartsByPcClassId.
    /// </summary>
    public void SetPartsByPcDbId(
        long dbId,
        BasePlayer playerData = null,
        bool showWing = true, // DirectorCamera 정책에 의한 무기 미착용 용으로 첨가봄
        bool equipWeaponAndGatheringItem = true)
    {
        if (playerData == null)
            playerData = Player.Instance;

        int classId = playerData.ConvertPcClassDbIdToClassId(dbId);

        SetPartsByPcClassId(classId, playerData, showWing, equipWeaponAndGatheringItem);
    }

    /// <summary>
    /// Always starts from an unequipped state, with combat type NONE. An owned class shows its
    /// equipped items, with class-table fallbacks. A class that is not owned, or no player at all,
    /// shows the PC_Class preview items. ResetAlpha runs at the end on every path.
    /// </summary>
    public void SetPartsByPcClassId(
        int classId,
        BasePlayer playerData = null,
        bool showWing = true, // DirectorCamera 정책에 의한 무기 미착용 용으로 첨가봄
        bool equipWeaponAndGatheringItem = true)
    {
        // 이전 무장 해제
        UnequipWeaponsAndWing();

        if (playerData == null)
            playerData = Player.Instance;

        if (playerData != null)
        {
            if (playerData.HasPcClassByClassId(classId) == true)
            {
                // 거점과 연관된 버프 확인
                var visibleLookEquipment = playerData.IsPcClassVisibleLookEquipment(classId);
                // 보유 정보가 있는 경우의 처리

                var equipDbIds = playerData.GetPcClassEquipDbIds(classId);
                // Positions used from the equip id array here: 0 primary weapon, 1 secondary
                // weapon, 2 armor, 6 gathering tool, 8 look armor, 9 wing.
                long primaryWeaponDbId = equipDbIds[0];
                long subWeaponDbId = equipDbIds[1];

                // When weapons are skipped, mGatheringItemData keeps whatever value it had before.
                if (equipWeaponAndGatheringItem)
                {
                    M2Client.EquipItem primaryEquipData = playerData.GetEquipDataByEquipItemDbId(primaryWeaponDbId);
                    M2Client.EquipItem secondaryEquipData = playerData.GetEquipDataByEquipItemDbId(subWeaponDbId);

                    var primaryFallbackItem = GetPrimaryFallbackItemNameByPcClassId(classId, primaryEquipData, secondaryEquipData);
                    var secondaryFallbackItem = GetSecondaryFallbackItemNameByPcClassId(classId, primaryEquipData, secondaryEquipData);

                    EquipWeaponItems(primaryEquipData, secondaryEquipData, primaryFallbackItem, secondaryFallbackItem);

                    // 수집 업적용 도구(낚시/벌목)
                    long gatheringWeaponDbId = equipDbIds[6];
                    // Stores the gathering tool's item row for GetGatheringToolMeshName; with no
                    // tool equipped, the field is cleared.
                    M2Client.EquipItem gatheringEquipData = playerData.GetEquipDataByEquipItemDbId(gatheringWeaponDbId);

                    if (gatheringEquipData != null)
                    {
                        mGatheringItemData = M2TableDB.Item.GetDataByID((int)gatheringEquipData.ItemTableId);
                    }
                    else
                    {
                        mGatheringItemData = null;
                    }
                }

                long armorDbId = equipDbIds[2];
                // The look armor id stays 0 unless the class's look equipment is visible.
                long lookArmorDbId = 0;
                if (visibleLookEquipment)
                {
                    lookArmorDbId = equipDbIds[8];
                }
                M2Client.EquipItem armorEquipData = playerData.GetEquipDataByEquipItemDbId(armorDbId);
                M2Client.EquipItem lookEquipData = playerData.GetEquipDataByEquipItemDbId(lookArmorDbId);
                // EquipArmorByEquipItemData prefers the look item, then the equipped armor, then
                // the shared default armor name.
                EquipArmorByEquipItemData(armorEquipData, lookEquipData, M2SharedConfig.Instance.DefaultArmorItemName);

                if (showWing)
                {
                    long wingDbId = equipDbIds[9];
                    var wingEquipData = playerData.GetEquipDataByEquipItemDbId(wingDbId);

                    // DEMONIC players get the demonic default wing; any other faction gets the
                    // celestial one.
                    var fallbackWingItem = playerData.Faction == SytaVia.Faction.DEMONIC
                        ? M2SharedConfig.Instance.DEFAULT_WING_DEMONIC
                        : M2SharedConfig.Instance.DEFAULT_WING_CELESTIAL;

                    // visibleLookEquipment becomes forceVisibleWing, which only makes the wing
                    // visible for UI and character-creation types.
                    EquipWingItemData(wingEquipData, fallbackWingItem, visibleLookEquipment);
                }
            }
            else
            {
                // 보유 정보가 없는 경우의 처리
                var pcClassData = M2TableDB.PC_Class.GetDataByID(classId);
                //  무기 착용
                if (equipWeaponAndGatheringItem)
                {
                    // Class that is not owned: the preview item names from the PC_Class row are
                    // resolved by name.
                    EquipWeaponItems(pcClassData.MAIN_PREVIEW, pcClassData.SUB_PREVIEW);
                }
                // 방어구 착용
                EquipArmorItem(pcClassData.ARMOR_PREVIEW);
            }
        }
        else
        {
            // No player instance: same preview path as a class that is not owned.
            var pcClassData = M2TableDB.PC_Class.GetDataByID(classId);

            // 무기 착용
            if (equipWeaponAndGatheringItem)
            {
                EquipWeaponItems(pcClassData.MAIN_PREVIEW, pcClassData.SUB_PREVIEW);
            }
            // 방어구 착용
            EquipArmorItem(pcClassData.ARMOR_PREVIEW);
        }

        // 착용한 장비의 잔상으로 인한 알파 초기화(잔상은 유저 기준이지만 더미에 중첩 방지)
        PartsSystem.ResetAlpha();
    }

    /// <summary>
    /// Always returns the class row's MAIN item name; the equip arguments do not change the result.
    /// </summary>
    private string GetPrimaryFallbackItemNameByPcClassId(
        int pcClassTableId,
        M2Client.EquipItem primaryEquipData,
        M2Client.EquipItem secondaryEquipData)
    {
        var pcClassData = M2TableDB.PC_Class.GetDataByID(pcClassTableId);
        return pcClassData.MAIN;
    }

    private string GetSecondaryFallbackItemNameByPcClassId(
        int pcClassTableId,
        M2Client.EquipItem primaryEquipData,
        M2Client.EquipItem secondaryEquipData)
    {
        var pcClassData = M2TableDB.PC_Class.GetDataByID(pcClassTableId);
        // Only when both weapons are equipped and the secondary is a band can the fallback differ
        // from SUB. For a RANGER or ULTIMATE class, the primary item's NAME is returned;
        // EquipWeaponItems then replaces the band with this fallback, so the primary item is drawn
        // in the secondary slot too.
        if (primaryEquipData != null &&
            secondaryEquipData != null &&
            GItemHelper.IsBand(secondaryEquipData.EquipType) == true)
        {
            // 장비를 갖고 있는 보조 무기를 오른손에 그리도록 설계되어 있다고 한다.
            var classType = pcClassData.CLASS.ToEnumFast(SytaVia.Class.WARRIOR);
            if (classType == SytaVia.Class.RANGER
                || classType == SytaVia.Class.ULTIMATE) // Not Enchanter
            {
                var itemData = M2TableDB.Item.GetDataByID((int)primaryEquipData.ItemTableId);
                return itemData.NAME;
            }
        }
        return pcClassData.SUB;
    }

    /// <summary>
    /// NPC counterpart of the PC primary fallback; always the NPC_Class MAIN name.
    /// </summary>
    private string GetPrimaryFallbackItemNameByNpcClassId(
        int npcClassTableId,
        M2Client.EquipItem primaryEquipData,
        M2Client.EquipItem secondaryEquipData,
        bool visibleLookEquipment)
    {
        var npcClassData = M2TableDB.NPC_Class.GetDataByID(npcClassTableId);
        return npcClassData.MAIN;
    }

    private string GetSecondaryFallbackItemNameByNpcClassId(
        int npcClassTableId,
        M2Client.EquipItem primaryEquipData,
        M2Client.EquipItem secondaryEquipData,
        bool visibleLookEquipment)
    {
        var npcClassData = M2TableDB.NPC_Class.GetDataByID(npcClassTableId);
        // Same band rule as the PC version, but it also requires look equipment to be hidden and
        // reads the class from CLASS_COND.
        if (visibleLookEquipment == false
            && primaryEquipData != null
            && secondaryEquipData != null
            && GItemHelper.IsBand(secondaryEquipData.EquipType) == true)
        {
            // 장비를 갖고 있는 보조 무기를 오른손에 그리도록 설계되어 있다고 한다.
            var classType = npcClassData.CLASS_COND.ToEnumFast(SytaVia.Class.WARRIOR);
            if (classType == SytaVia.Class.RANGER
                || classType == SytaVia.Class.ULTIMATE) // Not Enchanter
            {
                var itemData = M2TableDB.Item.GetDataByID((int)primaryEquipData.ItemTableId);
                return itemData.NAME;
            }
        }
        return npcClassData.SUB;
    }

    public void SetPartsBySimpleBattleObjInfo(
        SytaVia.SimpleBattleObjInfo objInfo,
        bool showWing = false,
        bool equipWeaponAndGatheringItem = true,
        bool visibleLookEquipment = true)
    {
    }

    /// <summary>
    /// Keys are cast to ClassEquipSlot; only primary, secondary, armor, look armor and wing are
    /// read, other slots are ignored, and a repeated key keeps its last value. The gathering tool
    /// field is not changed here.
    /// </summary>
    public void SetPartsBySimpleBattleObjItemInfo(int pcClassId, List<KeyValuePair<byte, SytaVia.SimpleBattleObjItemInfo>> list, out bool hasWing)
    {
        // 이전 무장 해제
        UnequipWeaponsAndWing();

        M2Client.EquipItem primaryEquipData = null, secondaryEquipData = null, armorEquipData = null, lookEquipData = null, wingEquipData = null;

        if (list != null)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                var pair = list[i];
                var enumValue = (SytaVia.ClassEquipSlot)pair.Key;
                switch (enumValue)
                {
                    case SytaVia.ClassEquipSlot.PRIMARYWEAPON:
                        primaryEquipData = new M2Client.EquipItem(pair.Value);
                        break;
                    case SytaVia.ClassEquipSlot.SECONDARYWEAPON:
                        secondaryEquipData = new M2Client.EquipItem(pair.Value);
                        break;
                    case SytaVia.ClassEquipSlot.ARMOUR:
                        armorEquipData = new M2Client.EquipItem(pair.Value);
                        break;
                    case SytaVia.ClassEquipSlot.ARMOURLOOK:
                        lookEquipData = new M2Client.EquipItem(pair.Value);
                        break;
                    case SytaVia.ClassEquipSlot.WING:
                        wingEquipData = new M2Client.EquipItem(pair.Value);
                        break;
                }
            }
        }

        // 무기 착용
        var primaryFallbackItem = GetPrimaryFallbackItemNameByPcClassId(pcClassId, primaryEquipData, secondaryEquipData);
        var secondaryFallbackItem = GetSecondaryFallbackItemNameByPcClassId(pcClassId, primaryEquipData, secondaryEquipData);
        EquipWeaponItems(primaryEquipData, secondaryEquipData, primaryFallbackItem, secondaryFallbackItem);

        // 방어구 착용
        EquipArmorByEquipItemData(armorEquipData, lookEquipData, M2SharedConfig.Instance.DefaultArmorItemName);

        // 날개 착용
        hasWing = wingEquipData != null;
        // With a wing entry, the wing part is set but EquipWingItemData hides it, because
        // forceVisibleWing defaults to false.
        if (hasWing)
        {
            EquipWingItemData(wingEquipData, null);
        }
        else
        {
            // Without a wing, the local player's faction default is equipped and then hidden, so a
            // wing part exists even though hasWing is false.
            EquipWing(Player.Instance.Faction, null, false);
            PartsSystem.SetWingVisible(false);
        }
    }

    /// <summary>
    /// EquipDatas is indexed by ClassEquipSlot. Unlike the PC path, ResetAlpha runs before the wing
    /// is equipped, and the wing fallback is chosen by the stage class Attribute rather than the
    /// player's faction.
    /// </summary>
    public void SetPartsByStagePpcClassData(
        M2Client.PpcClassData ppcClassData,
        bool showWing = false,
        bool equipWeaponAndGatheringItem = true,
        bool visibleLookEquipment = true)
    {
        // 이전 무장 해제
        UnequipWeaponsAndWing();

        var pcClassData = M2TableDB.PC_Class.GetDataByID(ppcClassData.ClassId);

        //  무기 착용
        M2Client.EquipItem primaryEquipData = ppcClassData.EquipDatas[(int)SytaVia.ClassEquipSlot.PRIMARYWEAPON];
        M2Client.EquipItem secondaryEquipData = ppcClassData.EquipDatas[(int)SytaVia.ClassEquipSlot.SECONDARYWEAPON];
        // With weapons skipped, the gathering tool field keeps its previous value.
        if (equipWeaponAndGatheringItem)
        {
            var primaryFallbackItem = GetPrimaryFallbackItemNameByPcClassId(ppcClassData.ClassId, primaryEquipData, secondaryEquipData);
            var secondaryFallbackItem = GetSecondaryFallbackItemNameByPcClassId(ppcClassData.ClassId, primaryEquipData, secondaryEquipData);
            EquipWeaponItems(primaryEquipData, secondaryEquipData, primaryFallbackItem, secondaryFallbackItem);

            // 수집 업적용 도구(낚시/벌목)
            M2Client.EquipItem gatheringEquipData = ppcClassData.EquipDatas[(int)SytaVia.ClassEquipSlot.HARVEST_TOOL];
            if (gatheringEquipData != null)
            {
                mGatheringItemData = M2TableDB.Item.GetDataByID((int)gatheringEquipData.ItemTableId);
            }
            else
            {
                mGatheringItemData = null;
            }
        }

        // 방어구 착용
        M2Client.EquipItem equipData = ppcClassData.EquipDatas[(int)SytaVia.ClassEquipSlot.ARMOUR];
        M2Client.EquipItem lookEquipData = null;
        // Look armor is used only when visibleLookEquipment is true.
        if (visibleLookEquipment)
        {
            lookEquipData = ppcClassData.EquipDatas[(int)SytaVia.ClassEquipSlot.ARMOURLOOK];
        }
        EquipArmorByEquipItemData(equipData, lookEquipData, M2SharedConfig.Instance.DefaultArmorItemName);

        // 착용한 장비의 잔상으로 인한 알파 초기화(잔상은 유저 기준이지만 더미에 중첩 방지)
        PartsSystem.ResetAlpha();

        // 날개 착용
        if (showWing)
        {
            var wingDatas = ppcClassData.EquipDatas[(int)SytaVia.ClassEquipSlot.WING];

            var fallbackWingItem = ppcClassData.Attribute == SytaVia.ClassAttribute.DEMONIC
                ? M2SharedConfig.Instance.DEFAULT_WING_DEMONIC
                : M2SharedConfig.Instance.DEFAULT_WING_CELESTIAL;

            EquipWingItemData(wingDatas, fallbackWingItem);
        }
    }

    /// <summary>
    /// Monster NPCs return before anything is unequipped, so their current parts stay as they are.
    /// The equip array is indexed before that check.
    /// </summary>
    public void SetPartsByNpcData(
        M2Client.NpcClassData npcClassData,
        M2Client.EquipItem[] equips,
        bool visibleLookEquipment)
    {
        M2Client.EquipItem primaryEquipData = equips[(int)SytaVia.ClassEquipSlot.PRIMARYWEAPON];
        M2Client.EquipItem secondaryEquipData = equips[(int)SytaVia.ClassEquipSlot.SECONDARYWEAPON];
        var npcClassTableData = M2TableDB.NPC_Class.GetDataByID(npcClassData.ClassId);
        if (npcClassData.IsMonsterNpc())
        {
            return;
        }

        // 이전 무장 해제
        UnequipWeaponsAndWing();

        // 무기 착용
        var primaryFallbackItem = GetPrimaryFallbackItemNameByNpcClassId(npcClassData.ClassId, primaryEquipData, secondaryEquipData, visibleLookEquipment);
        var secondaryFallbackItem = GetSecondaryFallbackItemNameByNpcClassId(npcClassData.ClassId, primaryEquipData, secondaryEquipData, visibleLookEquipment);
        // visibleLookEquipment is passed as forceVisibleFallbackItem, so visible look equipment
        // shows the class weapons instead of the equipped ones when their equip types match.
        EquipWeaponItems(primaryEquipData, secondaryEquipData, primaryFallbackItem, secondaryFallbackItem, visibleLookEquipment);

        // 수집 업적용 도구(낚시/벌목)
        M2Client.EquipItem gatheringEquipData = equips[(int)SytaVia.ClassEquipSlot.HARVEST_TOOL];
        if (gatheringEquipData != null)
        {
            mGatheringItemData = M2TableDB.Item.GetDataByID((int)gatheringEquipData.ItemTableId);
        }
        else
        {
            mGatheringItemData = null;
        }

        // 방어구 착용
        var equipData = equips[(int)SytaVia.ClassEquipSlot.ARMOUR];
        // The NPC's look armor is not taken from its slots: it is built from DefaultArmorItemId,
        // only when look equipment is visible and that id is positive.
        var lookEquipData = (visibleLookEquipment && npcClassData.DefaultArmorItemId > 0)
            ? new M2Client.EquipItem((int)npcClassData.DefaultArmorItemId)
            : null;
        // Armor order: look item, equipped armor, NPC_Class ARMOR, then the shared default armor
        // name.
        EquipArmorByEquipItemData(equipData, lookEquipData, npcClassTableData.ARMOR, M2SharedConfig.Instance.DefaultArmorItemName);

        // 착용한 장비의 잔상으로 인한 알파 초기화(잔상은 유저 기준이지만 더미에 중첩 방지)
        PartsSystem.ResetAlpha();
    }

    /// <summary>
    /// A null player falls back to Player.Instance. An owned NPC goes through the equipment
    /// overload; otherwise non-monster NPCs show their NPC_Class preview items.
    /// </summary>
    public void SetPartsByNpcData(M2Client.NpcClassData npcClassData, BasePlayer pPlayer = null)
    {
        if (pPlayer == null)
            pPlayer = Player.Instance;

        if (pPlayer.HasNpc(npcClassData.DbId))
        {
            bool visibleLookEquipment = pPlayer.IsNpcClassVisibleLookEquipment(npcClassData.DbId);
            M2Client.EquipItem[] equips = pPlayer.GetNpcEquipDatas(npcClassData.DbId);
            SetPartsByNpcData(npcClassData, equips, visibleLookEquipment);
        }
        else
        {
            if (npcClassData.IsMonsterNpc())
            {
                return;
            }

            var npcClassTableData = M2TableDB.NPC_Class.GetDataByID(npcClassData.ClassId);

            // 이전 무장 해제
            UnequipWeaponsAndWing();

            //  무기 착용
            EquipWeaponItems(npcClassTableData.MAIN_PREVIEW, npcClassTableData.SUB_PREVIEW);

            // 방어구 착용
            EquipArmorItem(npcClassTableData.ARMOR_PREVIEW);

            // 착용한 장비의 잔상으로 인한 알파 초기화(잔상은 유저 기준이지만 더미에 중첩 방지)
            PartsSystem.ResetAlpha();
        }
    }

    /// <summary>
    /// Weapons come from the default weapon columns; the body part is set by mesh name only when
    /// UPPERBODY passes CheckTableDataName, with its two tint colours.
    /// </summary>
    public void SetPartsByCharacterData(Character_Data data, bool equipWeapon = true)
    {
        UnequipWeaponsAndWing();

        if (equipWeapon == true)
        {
            EquipWeaponItems(data.DEFAULT_PRIMARYWEAPON, data.DEFAULT_SECONDARYWEAPON);
        }

        if (CheckTableDataName(data.UPPERBODY) == true)
        {
            PartsSystem.SetParts(SytaVia.PartsNameDef.PARTS_BODY, data.UPPERBODY);
            PartsSystem.SetItemColor(SytaVia.PartsNameDef.PARTS_BODY, data.UPPERBODY_COLOR.RgbToColor(),
                data.UPPERBODY_COLOR2.RgbToColor());
        }

        PartsSystem.ResetAlpha();
    }

    /// <summary>
    /// Replaces the wing with the celestial default; for UI and character-creation types no
    /// fallback is loaded, so the wing stays unequipped.
    /// </summary>
    public void SetWingByTutorialPc()
    {
        UnequipWing();
        EquipWingItemData(null, M2SharedConfig.Instance.DEFAULT_WING_CELESTIAL);
    }

    // Monster 객체 Parts 설정 및 Confing 높이 적용
    public void SetPartsByMonsterData(Monster_Data data)
    {
        // Unlike the PC and NPC paths, the wing and combat type are not reset. Each weapon slot is
        // filled from its column with the scale cast to int, or emptied when the column fails
        // IsNullOrEmtpyOrZero.
        if (data.MAIN.IsNullOrEmtpyOrZero() == false)
        {
            PartsSystem.EquipPrimaryWeapon(data.MAIN, null, (int)data.MAIN_SCALE);
        }
        else
        {
            PartsSystem.UnequipPrimaryWeapon();
        }
        if (data.SUB.IsNullOrEmtpyOrZero() == false)
        {
            PartsSystem.EquipSecondaryWeapon(data.SUB, null, (int)data.SUB_SCALE);
        }
        else
        {
            PartsSystem.UnequipSecondaryWeapon();
        }

        // The R, G and B colour columns become the main, sub and tail base-part colours
        // respectively.
        var mainColor = data.MESH_COLORR.RgbToColor();
        var subColor = data.MESH_COLORG.RgbToColor();
        var tailColor = data.MESH_COLORB.RgbToColor();
        PartsSystem.SetBasePartsColor(mainColor, subColor, tailColor);

        PartsSystem.ResetAlpha();
    }

    public void SetPartsByMonsterCharacterData(Character_Data data)
    {
        if (data.DEFAULT_PRIMARYWEAPON.IsNullOrEmtpyOrZero() == false)
        {
            PartsSystem.EquipPrimaryWeapon(data.DEFAULT_PRIMARYWEAPON, null, (int)data.MAIN_SCALE);
        }
        else
        {
            PartsSystem.UnequipPrimaryWeapon();
        }
        if (data.DEFAULT_SECONDARYWEAPON.IsNullOrEmtpyOrZero() == false)
        {
            PartsSystem.EquipSecondaryWeapon(data.DEFAULT_SECONDARYWEAPON, null, (int)data.SUB_SCALE);
        }
        else
        {
            PartsSystem.UnequipSecondaryWeapon();
        }

        var mainColor = data.MESH_COLORR.RgbToColor();
        var subColor = data.MESH_COLORG.RgbToColor();
        var tailColor = data.MESH_COLORB.RgbToColor();
        PartsSystem.SetBasePartsColor(mainColor, subColor, tailColor);

        PartsSystem.ResetAlpha();
    }

    /// <summary>
    /// The MoveSpeed animator parameter is saved before weapons change and written back afterwards.
    /// Only the weapons are unequipped, not the wing, and combat type is not reset first, so
    /// SetCombatType rebuilds the controller only when the new weapons change the type. armor must
    /// not be null, since its GRADE is read.
    /// </summary>
    public void SetPartsByItemData(Item_Data mainWeapon, Item_Data subWeapon, Item_Data armor)
    {
        // 무기탈착시 모션 속도가 초기화되는 문제 수정
        var backupMoveSpeed = AnimSystem.Animator.GetFloat("MoveSpeed");

        PartsSystem.UnequipPrimaryWeapon();
        PartsSystem.UnequipSecondaryWeapon();
        EquipWeaponItems(mainWeapon, subWeapon);
        EquipArmorItem(armor, (int)armor.GRADE);

        // 무기탈착시 모션 속도가 초기화되는 문제 수정
        AnimSystem.Animator.SetFloat("MoveSpeed", backupMoveSpeed);
        // Update(0) applies the restored parameter immediately without advancing animation time.
        AnimSystem.Animator.Update(0);
    }

    /// <summary>
    /// armor must not be null, because GRADE is read before the call.
    /// </summary>
    public void SetArmorByItemData(Item_Data armor)
    {
        EquipArmorItem(armor, (int)armor.GRADE);
    }

    /// <summary> 무장 해제 </summary>
    protected void UnequipWeaponsAndWing()
    {
        // Setting NONE here means the next EquipWeaponItems always rebuilds the animation
        // controller, even for the same weapon type.
        UnequipWing();
        PartsSystem.UnequipPrimaryWeapon();
        PartsSystem.UnequipSecondaryWeapon();

        SetCombatType(SytaVia.CombatType.NONE);
    }

    public void UnequipWing()
    {
        PartsSystem.UnequipWing();
    }

    //////////////////////////////////////////////////////////////////////////////////
    // 실제 무장 처리 수행 함수 모음
    //////////////////////////////////////////////////////////////////////////////////
    protected void EquipWeaponItems(string primaryItem, string secondaryItem)
    {
        // Names that fail CheckTableDataName (null, empty or "0") leave that slot's data null, so
        // the slot is not re-equipped.
        Item_Data primaryItemData = null;
        Item_Data secondaryItemData = null;
        if (CheckTableDataName(primaryItem))
        {
            primaryItemData = M2TableDB.Item.GetDataByNAME(primaryItem);
        }
        if (CheckTableDataName(secondaryItem))
        {
            secondaryItemData = M2TableDB.Item.GetDataByNAME(secondaryItem);
        }

        EquipWeaponItems(primaryItemData, secondaryItemData);
    }

    private void EquipWeaponItems(Item_Data primaryItemData, Item_Data secondaryItemData,
        string primaryFxName = null, string secondaryFxName = null)
    {
        // The combat type is derived from the pair of items. For SINGLE_SWORD, the primary item's
        // mesh goes into the secondary slot only. For TWO_HANDED_SWORD, the primary mesh fills
        // both slots. Any other type equips each slot from its own item. A null item leaves its
        // slot untouched, so callers unequip first.
        SytaVia.CombatType combatType = GItemHelper.GetCombatType(primaryItemData, secondaryItemData);
        if (combatType == SytaVia.CombatType.SINGLE_SWORD)
        {
            if(primaryItemData != null)
            {
                PartsSystem.EquipSecondaryWeapon(primaryItemData.GetMeshName(), primaryFxName);
            }
        }
        else if (combatType == SytaVia.CombatType.TWO_HANDED_SWORD)
        {
            if (primaryItemData != null)
            {
                PartsSystem.EquipPrimaryWeapon(primaryItemData.GetMeshName(), primaryFxName);
                PartsSystem.EquipSecondaryWeapon(primaryItemData.GetMeshName(), primaryFxName);
            }
        }
        else
        {
            if(primaryItemData != null)
            {
                PartsSystem.EquipPrimaryWeapon(primaryItemData.GetMeshName(), primaryFxName);
            }
            if (secondaryItemData != null)
            {
                PartsSystem.EquipSecondaryWeapon(secondaryItemData.GetMeshName(), secondaryFxName);
            }
        }

        // Set last, after the meshes are in place; see SetCombatType for when the controller is
        // rebuilt.
        SetCombatType(combatType);
    }

    /// <summary>
    /// Resolves equipped items and fallback names into the pair actually drawn. Equipped items keep
    /// the FX given by their break count; fallback items never carry FX. forceVisibleFallbackItem
    /// asks for the fallbacks to be drawn instead of the equipment.
    /// </summary>
    private void EquipWeaponItems(
        M2Client.EquipItem primaryEquipData,
        M2Client.EquipItem secondaryEquipData,
        string primaryFallbackItem,
        string secondaryFallbackItem,
        bool forceVisibleFallbackItem = false)
    {
        Item_Data primaryItemData = null;
        Item_Data secondaryItemData = null;
        Item_Data equipPrimaryItemData = null;
        Item_Data equipSecondaryItemData = null;
        Item_Data primaryFallbackItemData = null;
        Item_Data secondaryFallbackItemData = null;
        string primaryFxName = null;
        string secondaryFxName = null;

        // 아이템의 기본 데이터 로딩
        if (primaryEquipData != null)
        {
            // GetWeaponFxName uses the equipped item's BreakLimitCount, so the same item can show
            // different FX at different break counts.
            primaryItemData = M2TableDB.Item.GetDataByID((int)primaryEquipData.ItemTableId);
            primaryFxName = GItemHelper.GetWeaponFxName(primaryItemData, (int)primaryEquipData.BreakLimitCount);
        }
        if (secondaryEquipData != null)
        {
            secondaryItemData = M2TableDB.Item.GetDataByID((int)secondaryEquipData.ItemTableId);
            secondaryFxName = GItemHelper.GetWeaponFxName(secondaryItemData, (int)secondaryEquipData.BreakLimitCount);
        }

        // 대체 아이템의 기본 데이터 로딩
        if (primaryFallbackItem.IsNullOrEmtpyOrZero() == false)
        {
            // Fallback names are looked up by NAME and skipped when they fail IsNullOrEmtpyOrZero.
            primaryFallbackItemData = M2TableDB.Item.GetDataByNAME(primaryFallbackItem);
        }
        if (secondaryFallbackItem.IsNullOrEmtpyOrZero() == false)
        {
            secondaryFallbackItemData = M2TableDB.Item.GetDataByNAME(secondaryFallbackItem);
        }

        // 대체 아이템은 장비와 아이템의 EquipType이 동일한 경우에만 사용
        if (primaryItemData != null
            && GItemHelper.GetEquipType(primaryItemData) != GItemHelper.GetEquipType(primaryFallbackItemData))
        {
            // 장비와 대체 아이템의 무장타입이 다른 경우 >> 대체 아이템 표시하지 않음
            forceVisibleFallbackItem = false;
        }

        // Reached only when the forcing flag survived the check above, which clears it if an
        // equipped primary's equip type differs from the primary fallback's.
        if (forceVisibleFallbackItem)
        {
            // 대체 아이템 무장
            equipPrimaryItemData = primaryFallbackItemData;
            primaryFxName = null;
            // A missing secondary fallback keeps the equipped secondary, but only when the primary
            // fallback is not two-handed; its FX name is kept in that case.
            if (secondaryFallbackItemData != null)
            {
                equipSecondaryItemData = secondaryFallbackItemData;
                secondaryFxName = null;
            }
            else if (secondaryItemData != null)
            {
                // 보조 무기가 착용되어 있다면 2 핸드 아이템은 보조 무기 표시
                SytaVia.ItemEquipType equipType = GItemHelper.GetEquipType(equipPrimaryItemData);
                if (SytaVia.SharedCalculator.IsTwoHandWeapon(equipType) == false)
                {
                    equipSecondaryItemData = secondaryItemData;
                }
            }
            // 보조 무기가 없으면 인식불가에 빠지므로 FX 제거
            if (equipSecondaryItemData == null)
            {
                // Without any secondary to draw, the secondary FX name is dropped as well.
                secondaryFxName = null;
            }
        }
        else
        {
            // 착용한 무기 표시
            equipPrimaryItemData = primaryItemData;
            // Normal path: draw the equipped primary with its FX, or the primary fallback without
            // FX when none is equipped.
            if (equipPrimaryItemData == null)
            {
                // 착용한 무기 표시 없으므로 대체 무기 표시
                equipPrimaryItemData = primaryFallbackItemData;
                // 대체 무기 FX 무시
                primaryFxName = null;
            }

            SytaVia.ItemEquipType equipPrimaryItemType = GItemHelper.GetEquipType(equipPrimaryItemData);
            if (SytaVia.SharedCalculator.IsTwoHandWeapon(equipPrimaryItemType) == false)
            {
                // 2 핸드 아이템이 아니라면 보조 무기 표시
                // 보조 무기 착용 안한 경우 대체할 보조 무기 표시
                equipSecondaryItemData = secondaryItemData;
                // For example, a one-handed primary with a band in the secondary slot keeps the
                // primary and its FX, while the band is replaced by the secondary fallback with no
                // FX. A missing secondary is replaced the same way. A two-handed primary leaves
                // the secondary empty.
                if (equipSecondaryItemData == null
                    || GItemHelper.IsBand(GItemHelper.GetEquipType(equipSecondaryItemData)) == true)
                {
                    // 착용한 보조 무기 표시 없거나 밴드인 경우들에 해당 무기 표시
                    equipSecondaryItemData = secondaryFallbackItemData;
                    // 대체 보조 무기 FX 무시
                    secondaryFxName = null;
                }
            }
        }

        // 아이템 착용
        EquipWeaponItems(equipPrimaryItemData, equipSecondaryItemData, primaryFxName, secondaryFxName);
    }

    /// <summary>
    /// Lookup order: look item, equipped item, fallbackItem, fallbackItem2. The grade always comes
    /// from the equipped item and is 0 without one. If nothing resolves, the body part is left
    /// unchanged.
    /// </summary>
    private void EquipArmorByEquipItemData(M2Client.EquipItem equipItemData, M2Client.EquipItem lookEquipItemData,
        string fallbackItem = null, string fallbackItem2 = null)
    {
        // 착용 아이템 / 외형치장 아이템 / 대체 아이템 순서대로 체크
        // 대체 아이템1에 대체 아이템2 순서대로 체크
        Item_Data itemTableData = null;
        if (lookEquipItemData != null)
        {
            itemTableData = M2TableDB.Item.GetDataByID((int)lookEquipItemData.ItemTableId);
        }
        else if (equipItemData != null)
        {
            itemTableData = M2TableDB.Item.GetDataByID((int)equipItemData.ItemTableId);
        }
        else if (CheckTableDataName(fallbackItem))
        {
            itemTableData = M2TableDB.Item.GetDataByNAME(fallbackItem);
        }
        else if (CheckTableDataName(fallbackItem2))
        {
            itemTableData = M2TableDB.Item.GetDataByNAME(fallbackItem2);
        }

        var grade = equipItemData == null ? 0 : (int)equipItemData.Grade;

        EquipArmorItem(itemTableData, grade);
    }

    /// <summary>
    /// Reads equipment from Player.Instance regardless of which player the character shows. When no
    /// id and no fallback name is usable, the body mesh is set directly from fallbackArmorMesh.
    /// </summary>
    private void EquipArmorByDbId(long equipDbId, string fallbackItem = null, string fallbackItem2 = null, string fallbackArmorMesh = null)
    {
        // DBID를 이용해 착용 아이템을 표시하며, 대체 아이템인 경우는 그래픽 데이터 테이블의 아이템으로 표시
        // 아이템 착용
        M2Client.EquipItem equipItemData = null;
        Item_Data itemTableData = null;
        if (equipDbId > 0)
        {
            equipItemData = Player.Instance.GetEquipDataByEquipItemDbId(equipDbId);
            itemTableData = M2TableDB.Item.GetDataByID((int)equipItemData.ItemTableId);
        }
        else if (CheckTableDataName(fallbackItem))
        {
            itemTableData = M2TableDB.Item.GetDataByNAME(fallbackItem);
        }
        else if (CheckTableDataName(fallbackItem2))
        {
            itemTableData = M2TableDB.Item.GetDataByNAME(fallbackItem2);
        }
        else
        {
            PartsSystem.SetParts(SytaVia.PartsNameDef.PARTS_BODY, fallbackArmorMesh);
        }
        EquipArmorItem(itemTableData, equipItemData == null ? 0 : (int)equipItemData.Grade);
    }

    /// <summary>
    /// Names that fail CheckTableDataName equip nothing.
    /// </summary>
    protected void EquipArmorItem(string item)
    {
        Item_Data itemData = null;
        if (CheckTableDataName(item))
        {
            itemData = M2TableDB.Item.GetDataByNAME(item);
        }

        EquipArmorItem(itemData, 0);
    }

    private void EquipArmorItem(Item_Data itemData, int grade)
    {
        // A null item leaves the current body part in place.
        if (itemData != null)
        {
            PartsSystem.SetParts(SytaVia.PartsNameDef.PARTS_BODY, itemData);
        }
    }

    /// <summary>
    /// UI and character-creation types get no fallback wing. Once a wing item is set, it is visible
    /// only when forced on those two types; every other case hides it. With no item at all, neither
    /// the part nor its visibility changes.
    /// </summary>
    private void EquipWingItemData(M2Client.EquipItem equipItemData,
        string fallbackWingItem, bool forceVisibleWing = false)
    {
        Item_Data itemData = null;

        if (equipItemData != null)
        {
            itemData = M2TableDB.Item.GetDataByID((int)equipItemData.ItemTableId);
        }
        else
        {
            if (Type != M2ObjectType.UICharacter && Type != M2ObjectType.CreatePcCharacter)
            {
                itemData = M2TableDB.Item.GetDataByNAME(fallbackWingItem);
            }
        }

        if (itemData != null)
        {
            PartsSystem.SetParts(SytaVia.PartsNameDef.PARTS_WING, itemData);

            if (forceVisibleWing && (Type == M2ObjectType.UICharacter || Type == M2ObjectType.CreatePcCharacter))
            {
                PartsSystem.SetWingVisible(true, 0);
            }
            else
            {
                PartsSystem.SetWingVisible(false, 0);
            }
        }
    }

    /// <summary>
    /// Unlike EquipWingItemData, the wing is shown, and the faction default is used for any object
    /// type. The CELESTIAL faction plays the first FX and any other faction the second; a null item
    /// hides the wing.
    /// </summary>
    public void EquipWing(SytaVia.Faction faction, M2Client.EquipItem wingItemData, bool showFx)
    {
        Item_Data itemData = null;

        if (wingItemData != null)
        {
            itemData = M2TableDB.Item.GetDataByID((int)wingItemData.ItemTableId);
        }
        else
        {
            if (faction == SytaVia.Faction.DEMONIC)
            {
                itemData = M2TableDB.Item.GetDataByNAME(M2SharedConfig.Instance.DEFAULT_WING_DEMONIC);
            }
            else
            {
                itemData = M2TableDB.Item.GetDataByNAME(M2SharedConfig.Instance.DEFAULT_WING_CELESTIAL);
            }
        }

        if (itemData != null)
        {
            PartsSystem.SetParts(SytaVia.PartsNameDef.PARTS_WING, itemData);
            PartsSystem.SetWingVisible(true, 0);

            if (showFx)
            {
                if (faction == SytaVia.Faction.CELESTIAL)
                {
                    Fx.CreateAndPlay("ETC_FX@Wing_CreatePc_ON", Tm, FxUsage.StageEtc);
                }
                else
                {
                    Fx.CreateAndPlay("ETC_FX@Wing_CreatePc_ON_2", Tm, FxUsage.StageEtc);
                }
            }
        }
        else
        {
            // 장비 Data 속성을 OFF 한다.
            PartsSystem.SetWingVisible(false, 0);
        }
    }

    /// <summary> 날개를 탈착 </summary>
    public void UnEquipWing()
    {
        // Only hides the wing (third argument false); UnequipWing, whose name differs only in
        // letter case, removes the part through PartsSystem.UnequipWing instead.
        PartsSystem.SetWingVisible(false, 0, false);
    }



    /// <summary>
    /// Without a stored gathering item, the gathering's own tool mesh is used. Otherwise the tool
    /// is swapped only when the item's EQUIP_TYPE matches the motion: FISHINGROD for fishing,
    /// HARVEST_AXE for logging, HARVEST_PICK for mining.
    /// </summary>
    public string GetGatheringToolMeshName(M2Gathering gathering)
    {
        if (mGatheringItemData == null)
        {
            return gathering.ToolMeshName;
        }
        else
        {
            var toolMeshName = gathering.ToolMeshName;

            // The string comparisons are case-sensitive, so motion names and equip types must
            // match exactly.
            switch (gathering.MotionName) // DoInstall에서 bEnableFxJoint와 대소문자 일치시킴
            {
                #region 수집 채집기 읽기
                // Digging and hand gathering keep the default tool mesh whatever item is stored;
                // any motion name not listed here does the same.
                case "HARVEST_DIG":
                    {
                        // 일단 손으로 캐는 것은 애니메이션만 바꿈
                        break;
                    }

                case "HARVEST_FISHING":
                    {
                        // 낚시는 낚싯대 동작
                        if (mGatheringItemData.EQUIP_TYPE == "FISHINGROD")
                        {
                            toolMeshName = mGatheringItemData.GetMeshName();
                        }
                        break;
                    }

                case "HARVEST_LOGGING":
                    {
                        // 벌목은 도끼 동작
                        if (mGatheringItemData.EQUIP_TYPE == "HARVEST_AXE")
                        {
                            toolMeshName = mGatheringItemData.GetMeshName();
                        }
                        break;
                    }

                case "HARVEST_GATHERING": // 이 경우는 손으로 채집. 도구가 없으므로...
                    {
                        break;
                    }

                case "HARVEST_MINING":
                    {
                        // 채광은 ?? 동작
                        if (mGatheringItemData.EQUIP_TYPE == "HARVEST_PICK")
                        {
                            toolMeshName = mGatheringItemData.GetMeshName();
                        }
                        break;
                    }

                    #endregion
            }
            return toolMeshName;
        }
    }

    //--------------------------------------------------------------------------------
    // private 함수
    //--------------------------------------------------------------------------------
    private bool CheckTableDataName(string name)
    {
        // null, "" and the literal "0" all mean "no item".
        return string.IsNullOrEmpty(name) == false && name != "0";
    }

    //--------------------------------------------------------------------------------
    // 이벤트 함수
    //--------------------------------------------------------------------------------
    /// <summary> 부위가 변경되었을 때 발생하는 이벤트 </summary>
    private void OnPartsChanged(SytaVia.PartsNameDef type, bool visible)
    {
        // The shadow is re-targeted on every part change, since the set of meshes it covers may
        // differ.
        if (mShadowComponent != null)
        {
            mShadowComponent.RefreshShadowTarget();
        }

        if (type == SytaVia.PartsNameDef.PARTS_WING && mShadowComponent != null)
        {
            // 날개 무기는 그림자가 더 커야 의도대로 보인다
            var scale = (!visible) ? 1.0f : 1.4f;
            // A shown wing enlarges the shadowmap area to 1.4; hiding it restores 1.0.
            mShadowComponent.SetShadowmapAreaScale(scale);
        }

        // Makes the next UpdateVisible re-apply visibility, so new part renderers and effects
        // match the current state even if the distance result did not change.
        ForceSetVisible = true;
    }

    //--------------------------------------------------------------------------------
    // 그 외 public 함수
    //--------------------------------------------------------------------------------

    /// <summary> 특정 콜라이더를 바라본다 </summary>
    public void LookAt(ISkillCollider collider)
    {
        if (collider != null)
        {
            LookAt(collider.Pos);
        }
    }

    /// <summary> 특정 transform을 바라본다 </summary>
    public void LookAt(Transform target)
    {
        // A null target or the character's own transform is ignored.
        if (target == null || target == Tm)
        {
            return;
        }

        LookAt(target.position);
    }

    /// <summary> 특정 위치를 바라본다 </summary>
    public void LookAt(Vector3 position)
    {
        if (EnableRotate == false)
        {
            return;
        }

        // The direction is measured from the root position, and LookRotation removes its height
        // component.
        var dir = position - Tm.position;
        LookRotation(dir);
    }

    /// <summary> 방향을 바라본다 </summary>
    public void LookRotation(Vector3 dir)
    {
        if (EnableRotate == false)
        {
            return;
        }

        // Flattening keeps the character upright: a target at (3,5,4) from the origin gives
        // (3,0,4). A target directly above or below gives a zero vector, and the rotation is left
        // unchanged.
        dir.y = 0;

        // Vector3.zero인 경우 wrong Quaternion 발생
        if (dir == Vector3.zero)
        {
            return;
        }

        Tm.rotation = Quaternion.LookRotation(dir);
    }

    /// <summary>
    /// Reports only the first collider's state; it returns false when there are no colliders.
    /// </summary>
    public bool IsEnableCollider()
    {
        if (mColliders == null || mColliders.Length == 0)
        {
            return false;
        }
        return mColliders[0].enabled;
    }

    public void SetCollider(bool active)
    {
        if (mColliders == null)
        {
            return;
        }

        // Applies the same state to every collider taken from CharacterInfo.
        foreach (var collider in mColliders)
        {
            collider.enabled = active;
        }
    }

    /// <summary>
    /// Overridable so a subclass can supply its own collider set; InitComponent calls it after
    /// CharacterInfo.Init.
    /// </summary>
    protected virtual void SetColliders()
    {
        mColliders = CharacterInfo.Colliders;
    }

    /// <summary> target과 겹치지 않는 최소 거리를 계산한다 </summary>
    public float GetMinimumDistance(M2CharacterBase target)
    {
        // The sum of both scaled move radii: radius 0.5 at scale 2 plus radius 0.4 at scale 1
        // gives 1.4.
        return MoveSystem.Radius * ScaleFactor + target.MoveSystem.Radius * target.ScaleFactor;
    }

    /// <summary> target 겹치지 않는 최소 거리 계산후, position을 계산한다(네비 통과X) </summary>
    public bool GetPullPosition(M2CharacterBase target, out Vector3 pos)
    {
        // The point lies on the line from this character toward the target, at the summed scaled
        // radii. If both positions coincide, the normalized direction is zero and the point is
        // this character's own position.
        var dir = (target.Tm.position - Tm.position).normalized;
        var disance = dir * (MoveSystem.Radius * ScaleFactor + target.MoveSystem.Radius * target.ScaleFactor);
        pos = Tm.position + disance;

        // 이동가능한 Navmesh에 간격을 벌릴때 Nav영역 벗어나지 않게 Nav에서 제일 가까운 곳을 리턴
        var hit = new UnityEngine.AI.NavMeshHit();
        // Searches all areas (-1) within 1.5 units. On success the point snaps to the nearest
        // navmesh position; on failure the raw point is kept and false is returned.
        var result = UnityEngine.AI.NavMesh.SamplePosition(pos, out hit, 1.5f, -1);

        if (result == true)
            pos = hit.position;

        return result;
    }

    /// <summary> 캐릭터 실루엣 이펙트 생성 </summary>
    public void SetOcclusionSilhouette()
    {
        // Without stencil support no silhouette material is assigned.
        if (M2SystemInfo.SupportsStencil == false)
        {
            return;
        }

        var mat = ResourceMgr.LoadMaterial("ETC_MAT@OcclusionSilhouette");
        PartsSystem.SilhouetteMaterial = mat;
    }

    /// <summary> 축약형 메시우선 사용여부 설정 : 메인 UI에서 비활성화 상태로 사용 할수 있다 </summary>
    public void EnableCombinedParts(bool enable)
    {
        // Passes the flag straight to PartsSystem; UpdateHeight adds 0.1 to its measurement while
        // combined parts are enabled.
        PartsSystem.EnableCombinedParts(enable);
    }

    protected virtual void Update()
    {
    }

    //--------------------------------------------------------------------------------
    // filed 중 getter/setter 형태로 다룰 필요가 있으면 아래에 추가
    //--------------------------------------------------------------------------------

    /// <summary> virtual 처리된 visibile 갱신 </summary>
    public void UpdateVisible()
    {
        // 가시화 거리 갱신
        RenewVisibilityByDistance();
        // 가시거리 체크
        VisibilityByDistance = IsVisibleNear() && IsVisibleFar();

        // The distance result is stored first, but before the systems exist (or after OnDestroy)
        // Visible and the floating UI are not updated.
        if (AnimSystem == null || PartsSystem == null)
        {
            return;
        }

        // 값이 변경된 경우에만 처리
        if (OldVisibilityByDistance != VisibilityByDistance || ForceSetVisible)
        {
            ForceSetVisible = false;
            // Re-applies only on a change in the distance result or a forced refresh, and with
            // preserveRenderer false, so Xffects follow too.
            SetVisible(VisibilityByDistance, false);
        }

        // Visible needs both distance and CheckVisible, while the SetVisible call above used
        // distance alone. For example, a character in range whose parts report invisible gets
        // renderers enabled but Visible false, which hides its floating UI.
        Visible = VisibilityByDistance && CheckVisible();

        // Runs every call, after Visible is set.
        UpdateUIVisibility();
    }

    /// <summary>
    /// SetActive is called only when an object's active flag differs from Visible, so unchanged UI
    /// is not toggled every frame.
    /// </summary>
    protected virtual void UpdateUIVisibility()
    {
        // 네임플레이트(3D)
        if (mNameLabel != null && mNameLabel.gameObject.activeSelf != Visible)
        {
            mNameLabel.gameObject.SetActive(Visible);
        }

        // 말풍선(3D)
        if (BalloonDialog != null && BalloonDialog.gameObject.activeSelf != Visible)
        {
            BalloonDialog.gameObject.SetActive(Visible);
        }

        // 명예의 전당(3D)
        if (mHonorTitle != null && mHonorTitle.gameObject.activeSelf != Visible)
        {
            mHonorTitle.gameObject.SetActive(Visible);
        }
    }

    /// <summary> near에 가시화 여부 </summary>
    private bool IsVisibleNear()
    {
        // 가시화 여부 확인
        // 루트 케릭터라면 화면에 보이는 객체이므로 그냥 리턴한다
        if (Type == M2ObjectType.MainCharacter)
        {
            // The main character is never culled by the near check.
            return true;
        }

        // 전장에서만 처리
        WorldControllerType controllerType = WorldMgr.Instance.GetCurrentControllerType();
        // The near cut applies only when the current world controller is not MainCharacter.
        if (controllerType != WorldControllerType.MainCharacter)
        {
            // 최소거리
            const float MIN_DISTANCE = 2.0f;

            // 위치 확인
            var sqrDist = Vector3.SqrMagnitude(WorldMgr.Instance.WorldCamera.transform.position - Tm.position);
            var player = WorldMgr.Instance.PlayerInstance;
            // The squared distance is compared with 4 (2 squared): a camera 1.5 units away gives
            // 2.25, which hides the character unless the player is in burst mode or there is no
            // player instance.
            if (sqrDist < (MIN_DISTANCE * MIN_DISTANCE) && player != null && !player.IsBurstMode)
            {
                return false;
            }
        }

        return true;
    }

    protected virtual bool IsVisibleFar()
    {
        // Bosses have DisplayMaxDistance forced to 0, which disables far culling for them from
        // then on.
        if (IsBoss)
        {
            DisplayMaxDistance = 0.0f;
        }
        // 원거리 가시화 여부 확인
        WorldControllerType controllerType = WorldMgr.Instance.GetCurrentControllerType();
        // Far culling needs a non-MainCharacter controller, the world-level display distance flag,
        // and a positive DisplayMaxDistance.
        if (controllerType != WorldControllerType.MainCharacter
            && WorldMgr.Instance.bDisplayMaxDistance
            && DisplayMaxDistance > 0)
        {
            var targetTm = OrbitGameObject.Instance.TargetTm;
            if (targetTm != null && targetTm.gameObject.activeSelf == true)
            {
                float maxSqrDist = DisplayMaxDistance;
                var sqrDist = Vector3.SqrMagnitude(targetTm.position - Tm.position);
                // The distance is measured from the orbit target, not the camera: with
                // DisplayMaxDistance 30, a target 31 away gives 961, which is at least 900, so the
                // character is hidden. An inactive or missing target never hides it.
                if (sqrDist >= (maxSqrDist * maxSqrDist))
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary> 가시화 거리를 갱신한다 </summary>
    private void RenewVisibilityByDistance()
    {
        // 속성 갱신
        OldVisibilityByDistance = VisibilityByDistance;
    }

    public void ShowBalloonMessage(string message, SytaVia.ChatChannelType type)
    {
        // The dialog is spawned on first use even when the message below is not shown.
        if (BalloonDialog == null)
        {
            UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
        }

        // The message is displayed only in an Outpost town and on the Nearby channel; any other
        // case shows nothing.
        if (WorldMgr.Instance.CurrentTownType == TownType.Outpost
            && type == SytaVia.ChatChannelType.Nearby)
        {
            UIBalloonDialog.ShowCustomBalloonDialog(BalloonDialog, UIBalloonDialog.EventType.Outpost_Chatting, message);
        }
    }

    public void SetHonorTitle(string honorTitle)
    {
        // An empty value despawns the title; otherwise the title UI is spawned on first use.
        if (!honorTitle.IsNullOrEmtpyOrZero())
        {
            if (mHonorTitle == null)
            {
                UIMgr.Instance.SpawnUserHonorTitle(ref mHonorTitle, this);
            }

            // The second argument tells the title whether a name label exists.
            mHonorTitle.SetHonorTitle(honorTitle, mNameLabel != null);
        }
        else
        {
            UIMgr.DespawnUIObject(ref mHonorTitle);
        }
    }
}
