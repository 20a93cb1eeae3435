/*
 * Wraps a spawned effect prefab: it gathers the prefab's particle systems, trails, meshes,
 * animations, FxMonoElement components and Xffects into one list of IFxElement and drives them as
 * a unit. The static Create overloads spawn the object through ResourceMgr and run the private
 * Init, which hides the object and resets the targeting state. The CreateAndPlay overloads then
 * call Play, which starts the elements at once or after Delay. While active, Update follows
 * TargetTm or moves by the set speed, and it hands the object back to ResourceMgr as soon as no
 * element is alive. OnDisable and Stop(true) also despawn a played effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 이펙트를 위한 오브젝트입니다. 프리팹의 루트 오브젝트에 붙도록 합니다.
// 전체 이펙트의 재생시간을 결정합니다.
public class Fx : MonoBehaviour
{
    /// <summary>
    /// When true, UpdateTransform copies TargetTm.position every call. When false, the stored
    /// position is advanced by the speed set through SetSpeed. The private Init turns this on only
    /// when a target transform is given, and SetSpeed, SetPosition and InPlace turn it off.
    /// </summary>
    [NonSerialized]
    public bool UseTargetPosition = true;
    /// <summary>
    /// When true, UpdateTransform copies TargetTm.rotation outside UI space. The private Init turns
    /// it on only with a target, and SetRotation and InPlace turn it off.
    /// </summary>
    [NonSerialized]
    public bool UseTargetRotation = true;
    /// <summary>
    /// In UI space this offset is added unrotated, in world space, before the camera projection.
    /// </summary>
    [NonSerialized]
    public Vector3 PositionOffset = Vector3.zero;
    // updateTransform에서 position을 먼저 계산하고, rotation을 그 위에 곱해진다.
    // 따라서 PositionOffset은 Local Space로 동작한다.
    [NonSerialized]
    public Quaternion RotationOffset = Quaternion.identity;

    /// <summary>
    /// Followed by UpdateTransform and passed to every element's Play. It is null when the effect
    /// is placed by position.
    /// </summary>
    [NonSerialized]
    public Transform TargetTm;
    /// <summary>
    /// Owner checked by PcOnly in the private Init. Elements such as FxAnimationSpeed read it in
    /// their Init.
    /// </summary>
    [NonSerialized]
    public M2Object Object;
    [NonSerialized]
    public M2Object Caster;
    /// <summary>
    /// When set, DoPlay freezes the effect where it started: target following stops and the speed
    /// is zeroed.
    /// </summary>
    [NonSerialized]
    public bool InPlace;
    /// <summary>
    /// Read by FxAnimation.Init. A null or empty curve leaves animations at normal speed.
    /// </summary>
    [NonSerialized]
    public AnimationCurve SpeedCurve;
    /// <summary>
    /// Set from the usage by the overloads that take an FxUsage. FxAnimationSpeed tests it for
    /// CommonFx.
    /// </summary>
    [NonSerialized]
    public FxFlag FxFlag;

    /// <summary>
    /// NA for plain creation. Update ends a UI usage effect while the default loading page exists.
    /// </summary>
    FxUsage mFxUsage;
    /// <summary>
    /// When set, Update treats the effect as finished once the widget's finalAlpha reaches zero.
    /// </summary>
    UIWidget mTargetWidget;
    /// <summary>
    /// Moves the hierarchy to the UI layer in Init, and makes UpdateTransform project the world
    /// position through the main camera onto the UI camera.
    /// </summary>
    public bool UiSpace;
    /// <summary>
    /// When an owner is given and it is not MyPlayer, the private Init fails and Create despawns
    /// the object at once. With no owner, the check passes.
    /// </summary>
    public bool PcOnly;
    /// <summary>
    /// Logical position kept apart from transform.position, which also carries the offsets or the
    /// UI projection.
    /// </summary>
    Vector3 mPosition;
    Quaternion mRotation;
    /// <summary>
    /// Velocity per second, added to mPosition while the effect is not following a target.
    /// </summary>
    Vector3 mSpeed;
    /// <summary>
    /// Seconds Play waits before DoPlay. Zero or less plays at once.
    /// </summary>
    [NonSerialized]
    public float Delay;
    /// <summary>
    /// Set by Play and cleared by DespawnFx. Update does nothing while it is false.
    /// </summary>
    bool mActivated;
    /// <summary>
    /// Set by Play and cleared by DespawnFx. OnDisable and Stop(true) despawn only while it is set,
    /// so a disable that follows a despawn does not despawn again.
    /// </summary>
    bool mSpawned;
    M2Client.SkillData mSkillData;
    /// <summary>
    /// Filled by Init. Every loop in this class walks it.
    /// </summary>
    List<IFxElement> mElements;

    /// <summary>
    /// Lets Awake skip Init when Init was already called.
    /// </summary>
    bool mInited;

    // 스킬 정보. 현재 월로프 스킬
    public M2Client.SkillData SkillData
    {
        // An explicitly assigned value wins. Otherwise the value comes from the owning SkillFx,
        // and it is null when neither exists.
        get
        {
            if (mSkillData != null)
                return mSkillData;
            if (SkillFx != null)
                return SkillFx.SkillData;
            return null;
        }
        set
        {
            mSkillData = value;
        }
    }
    // 여러 Xffect가 동시에 돌 경우, 다른 Xffect가 재생 중인데 같은 이름의 Xffect가
    // 재생 안되는 경우가 있어 분리시킴.
    public bool HasXffect { get; private set; }
    // 오직 Xffect만 포함하고 있음.
    public bool HasXffectOnly { get; private set; }

    #region static method

    /// <summary>
    /// Spawns the named prefab, gets or adds the Fx component, and resets it for the target and
    /// owners. A null result means either the spawn failed or the PcOnly check rejected the owner;
    /// in the second case the object goes straight back to the pool. The returned object stays
    /// inactive until Play.
    /// </summary>
    public static Fx Create(string name, Transform target, float delay, M2Object obj = null, M2Object caster = null, bool pooledOnly = false, string dirPath = null, bool forceLocal = false)
    {
        var go = ResourceMgr.Instance.SpawnObject(name, -1, pooledOnly, dirPath, forceLocal);
        if (go == null)
            return null;

        var fx = go.SetComponent<Fx>();
        if (!fx.Init(target, obj, delay, caster))
        {
            fx.DespawnFx();
            return null;
        }

        // Usage defaults to NA. The FxUsage overloads overwrite it after this returns.
        fx.mFxUsage = FxUsage.NA;

        return fx;
    }

    /// <summary>
    /// Creates with no target, so position and rotation following stay off, then places the
    /// transform. Play later captures this pose as its start.
    /// </summary>
    public static Fx Create(string name, Vector3 position, Quaternion rotation, float delay, M2Object obj = null, M2Object caster = null)
    {
        Fx fx = Create(name, null, delay, obj, caster);
        if (fx != null)
        {
            fx.transform.position = position;
            fx.transform.rotation = rotation;
        }
        return fx;
    }

    /// <summary>
    /// Scale is applied after creation. Position and rotation still follow the target.
    /// </summary>
    public static Fx Create(string name, Transform target, Vector3 scale, float delay, M2Object obj = null, M2Object caster = null)
    {
        Fx fx = Create(name, target, delay, obj, caster);
        if (fx != null)
        {
            fx.transform.localScale = scale;
        }
        return fx;
    }

    /// <summary>
    /// Like the position and rotation overload, but keeps the rotation the spawned object already
    /// has.
    /// </summary>
    static Fx Create(string name, Vector3 position, float delay, M2Object obj = null, M2Object caster = null)
    {
        Fx fx = Create(name, null, delay, obj, caster);
        if (fx != null)
        {
            fx.transform.position = position;
        }
        return fx;
    }

    /// <summary>
    /// Every CreateAndPlay overload returns null without playing when creation fails, so callers
    /// must check the result.
    /// </summary>
    public static Fx CreateAndPlay(string name, Transform target, float delay = 0f, M2Object obj = null, M2Object caster = null)
    {
        Fx fx = Create(name, target, delay, obj, caster);
        if (fx != null)
        {
            fx.Play();
        }
        return fx;
    }

    public static Fx CreateAndPlay(string name, Vector3 position, Quaternion rotation, float delay, M2Object obj = null, M2Object caster = null)
    {
        Fx fx = Create(name, position, rotation, delay, obj, caster);
        if (fx != null)
        {
            fx.Play();
        }
        return fx;
    }

    public static Fx CreateAndPlay(string name, Vector3 position, float delay = 0f, M2Object obj = null, M2Object caster = null)
    {
        Fx fx = Create(name, position, delay, obj, caster);
        if (fx != null)
        {
            fx.Play();
        }
        return fx;
    }

    /// <summary>
    /// FxFlag is derived through FxHelper before any Play, so elements can see it in their Init.
    /// </summary>
    public static Fx Create(string name, Transform target, float delay, FxUsage usage)
    {
        Fx fx = Create(name, target, delay);
        if (fx != null)
        {
            fx.FxFlag = FxHelper.GetFxFlag(usage);
            fx.mFxUsage = usage;
        }
        return fx;
    }

    public static Fx CreateAndPlay(string name, Transform target, FxUsage usage)
    {
        return CreateAndPlay(name, target, 0f, usage);
    }

    public static Fx CreateAndPlay(string name, Transform target, float delay, FxUsage usage)
    {
        Fx fx = Create(name, target, delay);
        if (fx != null)
        {
            fx.FxFlag = FxHelper.GetFxFlag(usage);
            fx.mFxUsage = usage;
            fx.Play();
        }
        return fx;
    }

    public static Fx CreateAndPlay(string name, Vector3 position, Quaternion rotation, FxUsage usage)
    {
        Fx fx = Create(name, position, rotation, 0f);
        if (fx != null)
        {
            fx.FxFlag = FxHelper.GetFxFlag(usage);
            fx.mFxUsage = usage;
            fx.Play();
        }
        return fx;
    }

    public static Fx CreateAndPlay(string name, Vector3 position, FxUsage usage)
    {
        Fx fx = Create(name, position, 0f);
        if (fx != null)
        {
            fx.FxFlag = FxHelper.GetFxFlag(usage);
            fx.mFxUsage = usage;
            fx.Play();
        }
        return fx;
    }

    /// <summary>
    /// Passes dirPath and forceLocal through to ResourceMgr.SpawnObject, then places the effect by
    /// position with no target.
    /// </summary>
    public static Fx CreateAndPlay(string name, Vector3 position, float delay, FxUsage usage, string dirPath, bool forceLocal)
    {
        Fx fx = Create(name, null, delay, dirPath: dirPath, forceLocal: forceLocal);
        if (fx != null)
        {
            fx.transform.position = position;
            fx.FxFlag = FxHelper.GetFxFlag(usage);
            fx.mFxUsage = usage;
            fx.Play();
        }
        return fx;
    }

    public static Fx CreateAndPlay(string name, Transform position, float delay, FxUsage usage, string dirPath, bool forceLocal)
    {
        Fx fx = Create(name, position, delay, dirPath: dirPath, forceLocal: forceLocal);
        if (fx != null)
        {
            fx.FxFlag = FxHelper.GetFxFlag(usage);
            fx.mFxUsage = usage;
            fx.Play();
        }
        return fx;
    }

    /// <summary>
    /// Skips the spawn pool: it loads the prefab with LoadData and instantiates a fresh copy under
    /// ResourceMgr's transform, then sets it up and plays it like the pooled path. DestroyLocalFx
    /// destroys such an object outright.
    /// </summary>
    public static Fx CreateAndPlayFromLocal(string name, Transform target, float delay, FxUsage usage, string dirPath)
    {
        var origin = ResourceMgr.Instance.LoadData(dirPath, name, typeof(GameObject), false);
        if (origin == null)
            return null;

        var go = UnityEngine.Object.Instantiate(origin) as GameObject;
        if (go == null)
            return null;

        go.transform.SetParent(ResourceMgr.Instance.transform);
        go.name = name;

        // Activating runs Awake, and with it Init, if the loaded prefab was stored inactive; the
        // private Init below deactivates the object again.
        go.SetActive(true);

        var fx = go.SafeGetComponent<Fx>();
        if (!fx.Init(target, null, delay, null))
        {
            fx.DespawnFx();
            return null;
        }
        fx.FxFlag = FxHelper.GetFxFlag(usage);
        fx.mFxUsage = usage;
        fx.Play();

        return fx;
    }

    /// <summary>
    /// Cancels a pending delayed DoPlay, destroys the object and clears the caller's reference. A
    /// null reference is ignored.
    /// </summary>
    public static void DestroyLocalFx(ref Fx fx)
    {
        if (fx == null)
            return;

        fx.CancelInvoke();
        UnityEngine.Object.Destroy(fx.gameObject);
        fx = null;
    }

    /// <summary>
    /// Despawns at once without stopping the elements first, and clears the caller's reference.
    /// </summary>
    public static void StopImmediately(ref Fx fx)
    {
        if (fx == null)
            return;

        fx.DespawnFx();
        fx = null;
    }
    #endregion

    /// <summary>
    /// Reads only components on the root object, taking Xffect's OptimalLifeTime first and then the
    /// particle system's main duration. Returns 0 when neither exists.
    /// </summary>
    public float Duration
    {
        get
        {
            var xffect = GetComponent<Xft.XffectComponent>();
            if (xffect != null)
                return xffect.OptimalLifeTime;
            var particle = GetComponent<ParticleSystem>();
            if (particle != null)
                return particle.main.duration;
            return 0f;
        }
    }
    /// <summary>
    /// False before Play and after a despawn. It is also false while the object is still hidden
    /// during a delay, because DoPlay has not activated it yet.
    /// </summary>
    public bool IsActive
    {
        get { return mActivated && gameObject.activeInHierarchy; }
    }
    // 이 이펙트를 가지고 있는 스킬
    public SkillFx SkillFx { get; set; }

    void Awake()
    {
        if (!mInited)   // NGUI Animation 같은 케이스에서 Init가 gameObject.SetActive()보다 빨리 호출 되는 경우가 있다.
            Init();
    }

    /// <summary>
    /// Collects every effect component under the object, inactive ones included, and wraps each one
    /// in an IFxElement. The order is fixed: particles, trails, meshes, animations, FxMonoElement
    /// components, then Xffects. Calling it again rebuilds the list from scratch.
    /// </summary>
    public void Init()
    {
        var particleSystems = GetComponentsInChildren<ParticleSystem>(true);
        var trailRenderers = GetComponentsInChildren<TrailRenderer>(true);
        var meshRenderers = GetComponentsInChildren<MeshRenderer>(true);
        var animations = GetComponentsInChildren<Animation>(true);
        var fxMonos = GetComponentsInChildren<FxMonoElement>(true);
        var xffects = GetComponentsInChildren<Xft.XffectComponent>(true);
        var capacity = particleSystems.Length + trailRenderers.Length + meshRenderers.Length + animations.Length + fxMonos.Length + xffects.Length;
        mElements = new List<IFxElement>(capacity);

        foreach (var particleSystem in particleSystems)
        {
            var fxParticle = new FxParticleSystem();
            fxParticle.Set(particleSystem);
            mElements.Add(fxParticle);
        }
        foreach (var trailRenderer in trailRenderers)
        {
            var fxTrail = new FxTrailRenderer();
            fxTrail.Set(trailRenderer);
            mElements.Add(fxTrail);
        }
        foreach (var meshRenderer in meshRenderers)
        {
            if (meshRenderer.name.StartsWith("xftmesh"))
                continue; // Xffect의 MeshRenderer는 Xffect 중단시키지 못함.
            var fxMesh = new FxMeshRenderer();
            fxMesh.Set(meshRenderer);
            mElements.Add(fxMesh);
        }
        foreach (var animation in animations)
        {
            var fxAnimation = gameObject.SafeGetComponent<FxAnimation>();
            fxAnimation.Set(animation);
            mElements.Add(fxAnimation);
        }
        foreach (var fxMono in fxMonos)
        {
            mElements.Add(fxMono);
        }
        foreach (var xffect in xffects)
        {
            var fxXffect = new FxXffect();
            fxXffect.Set(xffect);
            mElements.Add(fxXffect);
        }

        HasXffect = xffects.Length > 0;
        // Example: 2 Xffects and nothing else give 2 against 2, so it is true; one extra particle
        // system makes 3 against 2, so it is false. Meshes named xftmesh are skipped above, so
        // they do not count against it.
        HasXffectOnly = mElements.Count == xffects.Length && GetComponent<ISound>() == null; // ISound가 SoundEffect와 MultiSoundEffect만 사용중인 상태라서 간단한 코드로 처리가 가능함.

        // NGUITools.SetLayer applies the layer to the whole hierarchy, so child renderers draw
        // with the UI camera.
        if (UiSpace)
            NGUITools.SetLayer(gameObject, (int)SceneLayer.UI);

        mInited = true;
    }

    /// <summary>
    /// A played effect that is disabled without going through DespawnFx is handed back through the
    /// delayed despawn path.
    /// </summary>
    void OnDisable()
    {
        if (mSpawned)
            DespawnFx(true);
    }

    // ResourceMgr에서 넘어오는 순서가 Update보다 먼저임.
    void DespawnFx(bool delay = false)
    {
        CancelInvoke();
        mActivated = false;
        mSpawned = false;

        if (TrackTag != null)
        {
            TrackTag.Spawned = false;
            TrackTag = null;
        }

        bool bClosed = ResourceMgr.Instance == null;
        if (delay)
        {
            if(!bClosed)
                ResourceMgr.Instance.DespawnObjectDelay(gameObject);
        }
        else
        {
            if (!bClosed)
                ResourceMgr.Instance.DespawnObject(gameObject);
        }
    }

    /// <summary>
    /// Resets the state that a pooled object carries over from its last use: targets, owners,
    /// widget, speed, delay, flags and SkillFx. A fresh Tag holding only a weak reference is made
    /// for each spawn that has an Xffect. The object is left inactive, so nothing shows before
    /// DoPlay.
    /// </summary>
    bool Init(Transform targetTm, M2Object obj, float delay, M2Object caster)
    {
        if(PcOnly)
        {
            if (obj != null)
            {
                if (obj.Type != M2ObjectType.MyPlayer)
                    return false;
            }
        }
        Caster = caster;
        TargetTm = targetTm;
        Object = obj;
        UseTargetPosition = targetTm != null;
        UseTargetRotation = targetTm != null;
        mTargetWidget = null;
        mSpeed = Vector3.zero;

        Delay = delay;
        mActivated = false;
        mSpawned = false;
        SkillFx = null;

        // HasXffect is computed by the public Init, which Awake runs.
        if (HasXffect)
        {
            Tag tag = new Tag();
            tag.Fx = new WeakReference<Fx>(this);
            tag.Spawned = true;
            TrackTag = tag;
        }

        gameObject.SetActive(false);
        return true;
    }

    public void SetTargetUIWidget(UIWidget targetWidget)
    {
        mTargetWidget = targetWidget;
    }

    /// <summary>
    /// Only Xffect elements are affected. Other kinds are skipped.
    /// </summary>
    public void SetAlwaysVisible(bool visible)
    {
        for (int i = 0; i < mElements.Count; i++)
        {
            var fxXffect = mElements[i] as FxXffect;
            if (fxXffect != null)
            {
                fxXffect.SetAlwaysVisible(visible);
            }
        }
    }

    /// <summary>
    /// Switches from target following to movement by speed in UpdateTransform. Example: speed
    /// (0,0,2) at a frame time of 0.05 s moves mPosition 0.1 along z per frame, which is 2 units
    /// per second.
    /// </summary>
    public void SetSpeed(Vector3 speed)
    {
        UseTargetPosition = false;
        mSpeed = speed;
    }
    /// <summary>
    /// Also stops position following. With updateTransform false, only the logical position
    /// changes; the transform catches up, offsets included, at the next UpdateTransform.
    /// </summary>
    public void SetPosition(Vector3 position, bool updateTransform = true)
    {
        UseTargetPosition = false;
        mPosition = position;
        if (updateTransform)
            transform.position = mPosition;
    }
    public Vector3 GetPosition()
    {
        return mPosition;
    }
    /// <summary>
    /// Also stops rotation following. Without the transform update, the new rotation is applied at
    /// the next UpdateTransform.
    /// </summary>
    public void SetRotation(Quaternion rotation, bool updateTransform = true)
    {
        UseTargetRotation = false;
        mRotation = rotation;
        if (updateTransform)
            transform.rotation = rotation;
    }
    // Xffect 등에서 사용된다.
    public void SetLinkTarget(Transform transform)
    {
        for (int i = 0; i < mElements.Count; i++)
        {
            FxXffect fxXffect = mElements[i] as FxXffect;
            if (fxXffect == null)
                continue;
            Xft.XffectComponent xffect = fxXffect.XffectComponent;
            if (xffect == null)
                continue;
            for (int j = 0; j < xffect.EffectLayerList.Count; j++)
            {
                var effectLayer = xffect.EffectLayerList[j];
                effectLayer.GravityObject = transform;
            }
        }
    }

    /// <summary>
    /// Captures the current transform as the start pose, so speed movement and UpdateTransform
    /// begin from where the object was placed. With no delay, the transform is updated before
    /// activation so the first shown frame is already in place. Otherwise DoPlay is scheduled with
    /// Invoke after Delay seconds.
    /// </summary>
    public void Play()
    {
        mActivated = true;
        mSpawned = true;

        mPosition = transform.position;
        mRotation = transform.rotation;
        if (Delay <= 0f)
        {
            UpdateTransform();
            DoPlay();
        }
        else
        {
            Invoke("DoPlay", Delay);
        }
    }
    /// <summary>
    /// Activates the object, then initializes and plays each element with TargetTm in list order.
    /// After that, InPlace freezes the effect, a MultiSoundEffect on the root is played directly,
    /// and the effect is despawned at once if no element reports Alive.
    /// </summary>
    void DoPlay()
    {
        gameObject.SetActive(true);

        // Init, Play에서 gameObject.SetActive()가 호출된 경우 무한 루프를 막기 위해 gameObject.SetActive() 이후에 돌림.
        // FxMonoElement의 Init에서 발동하는 Effect는 Play에 재생하는 Effect만큼 빠른 호출이 되지 않는다.
        if (mElements != null)
        {
	        for (int i = 0; i < mElements.Count; i++)
	        {
	            var element = mElements[i];
	            element.Init(this);
	            element.Play(TargetTm);
	        }
        }

        if (InPlace)
        {
            UseTargetPosition = false;
            UseTargetRotation = false;
            mSpeed = Vector3.zero;
        }

        var multiSoundEffect = GetComponent<MultiSoundEffect>();
        if (multiSoundEffect != null)
        {
            multiSoundEffect.AutoPlay = false;
            multiSoundEffect.Play();
        }

        if (!IsAnyElementAlive())   // F2P Quality의 경우 회오리는 Active가 1인 상태이고, Play되지 않는 경우로 발생됨.
            DespawnFx();
    }

	/// <summary>
	/// Lets each element fade or finish unless immediately is set. The object itself is despawned
	/// only on an immediate stop after Play; otherwise Update despawns it once no element is alive.
	/// </summary>
	public void Stop(bool immediately = false)
	{
        for (int i = 0; i < mElements.Count; i++)
            mElements[i].Stop(immediately);

        if (immediately && mSpawned)    // 사라질 이펙트 중 Stop(true)로 사라진 이펙트는 버프 스킬 관련 이펙트이므로 Despawn하면 안된다.
            DespawnFx();
    }
    /// <summary>
    /// Stops only elements that report Loop, and gently, so one-shot elements run to their natural
    /// end.
    /// </summary>
    public void StopLooped()
    {
        for (int i = 0; i < mElements.Count; i++)
        {
            var element = mElements[i];
            if (element.Loop)
                element.Stop(false);
        }
    }
    /// <summary>
    /// Forwards the flag to every element. FxAnimation, FxAddColor and FxAnimationSpeed ignore the
    /// value.
    /// </summary>
    public void SetLoop(bool loop)
    {
        for (int i = 0; i < mElements.Count; i++)
            mElements[i].Loop = loop;
    }
    public bool IsAnyElementLoop()
    {
        for (int i = 0; i < mElements.Count; i++)
        {
            if (mElements[i].Loop)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Returns false for an empty list, so an effect without elements is despawned by DoPlay or
    /// Update.
    /// </summary>
    public bool IsAnyElementAlive()
    {
        for (int i = 0; i < mElements.Count; i++)
        {
            if (mElements[i].Alive)
                return true;
        }
        return false;
    }
    /// <summary>
    /// True for an empty list. Unlike HasXffectOnly, it ignores sound components.
    /// </summary>
    public bool AreAllElementsXffect()
    {
        for (int i = 0; i < mElements.Count; i++)
        {
            if (!(mElements[i] is FxXffect))
                return false;
        }
        return true;        
    }

    /// <summary>
    /// Example outside UI space: with mRotation at 90 degrees around y and PositionOffset (0,0,1),
    /// the object lands one unit along world x from mPosition, and its rotation is mRotation
    /// followed by RotationOffset.
    /// </summary>
    public void UpdateTransform()
    {
        if (UseTargetPosition)
        {
            if (TargetTm != null)
                mPosition = TargetTm.position;
        }
        else
        {
            mPosition += mSpeed * Time.deltaTime;
        }

        // Projects the offset position to the screen with the main camera and back to world space
        // with the NGUI camera, then flattens z. Only RotationOffset is used, not mRotation. If
        // either camera is missing, the transform is left where it was.
        if(UiSpace)
        {
            var curCam = Camera.main;
            var uiCam = UICamera.mainCamera;
            if(curCam != null && uiCam != null)
            {
                var spacePos = curCam.WorldToScreenPoint(mPosition + PositionOffset);
                Vector3 pos = uiCam.ScreenToWorldPoint(spacePos);
                pos.z = 0;
                transform.position = pos;
                transform.rotation = RotationOffset;
            }
        }
        else
        {
            if (UseTargetRotation)
            {
                if (TargetTm != null)
                    mRotation = TargetTm.rotation;
            }

            transform.position = mPosition + mRotation * PositionOffset;
            transform.rotation = mRotation * RotationOffset;
        }
    }

    /// <summary>
    /// Ends the effect when every element has finished, when the target widget has faded to zero
    /// alpha, or when a UI usage effect plays during the default loading page. Otherwise it moves
    /// the effect.
    /// </summary>
    void Update()
    {
        if (!mActivated)
            return;

        bool isAnyElementAlive = IsAnyElementAlive();

        // Update return, Despawn할때 update에서 행위를 할 수 없다.
        if (isAnyElementAlive && mTargetWidget != null && mTargetWidget.finalAlpha <= 0)
            isAnyElementAlive = false;
        if(mFxUsage == FxUsage.UI && M2.UI.IsExistsPageKind(UIPageKind.Page_Loading_Default))   // UIFx가 로딩 중에 재생될 경우 로딩이 오래 걸리면 오브젝트 풀에 쌓일 수도 있음.
            isAnyElementAlive = false;
        if (!isAnyElementAlive)
        {
            DespawnFx();
            return;
        }

        UpdateTransform();
    }

    /// <summary>
    /// Tracking handle for Xffect effects. The weak reference does not keep the Fx alive, and
    /// Spawned turns false on despawn, so a stale tag can be recognized after the pooled object is
    /// reused.
    /// </summary>
    public class Tag
    {
        public WeakReference<Fx> Fx;
        public bool Spawned;
    }

    public Tag TrackTag { get; private set; }
}
