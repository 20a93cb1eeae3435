/*
 * Makes a destructible map object that takes skill hits and damage like a combat character, but
 * has no class, skills, crowd control or buffs. InitComponent builds the subsystems and the
 * collider. Init then fills the stats, scale, height, colors and UI from the object table row.
 * Damage goes through ProcessDamage or ProcessProtectDamage, then PreProcessDamage, then
 * PostProcessDamage. PostProcessDamage either plays a hit and updates the destruction rate, or
 * breaks the object and despawns it. Stat is the single source of life: IsDead, IsAlive,
 * CheckSkillFxHit and the destruction rate all read CUR_HP from it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class M2Environment : M2Object, ISkillFxCharacter, ISkillCharacter, ICombatable, SytaVia.ICombatInfo
{
	// Hide Variable
	private		bool				mHide;
	/// <summary>
	/// Marks that LateUpdate has already handled the current hide request; the IsHidden setter
	/// clears it so the next request is processed again.
	/// </summary>
	private		bool				lateHidden;

	// Table Variable
	private float					mBoundSize;

	// Destruction
	public	float							EnvironmentScale;
	/// <summary>
	/// Optional child component. Its presence decides whether damage drives a destruction rate and
	/// whether death plays the explosion and despawns.
	/// </summary>
	private DestructionSystem				mDestructionSystem;
	/// <summary>
	/// Collected including inactive children, so recoloring also reaches meshes that are switched
	/// off.
	/// </summary>
	private			MapMeshInfo[]			mMapMeshes;

	// Collider
	public  UnityEngine.Collider			mCollider;
	public  UnityEngine.Rigidbody			mRigidBody;
	private float							mHeight;
	private float							mHeightOffset;

	// UI
	public	UIHealthBar						mHealthBar;
	public	UINameLabel						mNameLabel;

	// HitFx
	protected	FxQueue						mHitFxQueue;

	// Attack
	public		DamageSystem				DamageSystem;

	// Random
	private		SceneLayer					mDamageLayer = SceneLayer.Friend;
	/// <summary>
	/// Per-object combat random, reseeded through SetRandomSeed so its rolls follow the seed given
	/// for the object.
	/// </summary>
	private		SytaVia.LinearRandom			mCombatRandom = new SytaVia.LinearRandom();


	// Reward System
	public		SytaVia.RewardObject			RewardObject;

	// Animation System
	public		EnvironmentAnimationSystem		EnvAnimationSystem;

	const float	DISAPPEAR_TIME				= 0.3f;

	public M2Environment()
	{
		// The hit fx queue is bounded by the shared maximum hit fx count.
		mHitFxQueue = new FxQueue(GM2Enum.MAX_HIT_FX_COUNT);
		ForceColliderHit = true;
	}

	/// <summary>
	/// Setting either value resets lateHidden, so LateUpdate acts once per assignment even if the
	/// value did not change.
	/// </summary>
	public	bool						IsHidden { get { return mHide; }
		set 
		{
			mHide = value;
			lateHidden = false;
		}
	}
	public	byte						RoomObjId { get; protected set; }
	public	int							IntLayer					{ get {	return (int)Layer; } }
	public	int							IntDamageLayer				{ get	{ return (int)DamageLayer; } }
	/// <summary>
	/// Single-bit mask of the object's own layer; for example, layer 9 gives 1 &lt;&lt; 9 = 512.
	/// </summary>
	public	int							LayerMask					{ get {	return 1 << (int)Layer; } }
	public	int							DamageLayerMask				{ get	{ return 1 << (int)DamageLayer; } }
	public	bool						IsPet						{ get	{ return false; } }
	public	int							Level						{ get { return 1; } }

	/// <summary>
	/// Height reaches up to the top of the mesh plus the table's gauge offset, so the health bar
	/// sits above the model.
	/// </summary>
	public	override float				Height						{ get { return mHeight + mHeightOffset; } }
	public	virtual float				BoundSize					{ get { return mBoundSize; } }

	/// <summary>
	/// The layer is stored on the collider's game object, so mCollider must exist before this is
	/// read or written; InitComponent runs InitCollider before it assigns Layer.
	/// </summary>
	public	SceneLayer					Layer						{ get { return (SceneLayer)mCollider.gameObject.layer; } set { mCollider.gameObject.layer = (int)value; } }
	public	SceneLayer					DamageLayer					{ get { return mDamageLayer; } set { mDamageLayer = value; } }
	public	bool						IsStaticCharacter			{ get { return false; } }
	public	bool						IsAttackable				{ get { return false; } }
	public	bool						IsHeightIgnored				{ get { return false; } }
	public	override M2ObjectType	Type						{ get { return M2ObjectType.Environment; } }

	public	override void	InitComponent()
	{
		base.InitComponent();
		EnvAnimationSystem = InitCharacterSystemComponent<EnvironmentAnimationSystem>();
		DamageSystem = new DamageSystem();
		DamageSystem.Init(32);
		SkillEffectSystem = new SkillEffectSystem(this);
		// Cameras in the prefab are switched off before the collider and renderer setup.
		RemoveAllCameras();
		InitDestructionSytem();
		InitCollider();
		InitRenderer();
		// InitCollider must run before the Layer assignment below, because Layer writes through
		// mCollider.
		mMapMeshes = GetComponentsInChildren<MapMeshInfo>(true);
		Layer = SceneLayer.Enemy;
		DamageLayer = SceneLayer.Friend;

	}

	public	void	SetColor(UnityEngine.Color roofColor, UnityEngine.Color mainColor)
	{
		if (mMapMeshes == null)
			return;

		// Each map mesh gets the same pair of colors; the three-color overload below is the one
		// Init uses.
		foreach(var e in mMapMeshes)
		{
			e.SetVarColors(roofColor, mainColor);
		}
	}

	public	void	SetColor(UnityEngine.Color color1, UnityEngine.Color color2, UnityEngine.Color color3)
	{
		if (mMapMeshes == null)
			return;

		foreach (var e in mMapMeshes)
		{
			e.SetVarColors(color1, color2, color3);
		}
	}

	/// <summary>
	/// The damage layer is always the opposite side: Friend objects damage Enemy, and any other
	/// layer damages Friend.
	/// </summary>
	public void SetSceneLayer(SceneLayer layer)
	{
		Layer = layer;
		if (layer == SceneLayer.Friend)
			DamageLayer = SceneLayer.Enemy;
		else
			DamageLayer = SceneLayer.Friend;
	}

	/// <summary>
	/// Pooled objects are reused, so the hide flag is reset and the collider that
	/// OnBreakenEnvironment disabled is turned back on.
	/// </summary>
	public override void OnSpawn()
	{
		base.OnSpawn();
		mHide = false;
		SetCollider(true);
	}

	public override void OnDespawn()
	{
		base.OnDespawn();
		// UI is released on despawn, because Init spawns it again for the next use.
		UIMgr.DespawnUIObject(ref mNameLabel);
		UIMgr.DespawnUIObject(ref mHealthBar);
		mHitFxQueue.Clear();
	}


	// ************************************************
	// ISkillFxCharacter
	public	System.Collections.Generic.Dictionary<string, UnityEngine.Transform>	BoneMap { get { return null; } }
	public	string						ModelName { get; set; }
	public	SytaVia.Gender				Gender { get { return SytaVia.Gender.PLAYER_FEMALE; } } 
	public	SytaVia.CombatType			CombatType { get { return SytaVia.CombatType.NUMBER_OF_COMBAT_TYPE; } }
	public	UnitStat							Stat { get; set; }
	public	Xft.XWeaponTrail			PrimaryWeaponTrail { get { return null; } }
	public	Xft.XWeaponTrail			SecondaryWeaponTrail { get { return null; } }
	public	void						UpdateWarpMainTarget(SkillFxData skillFxData){}

	/// <summary>
	/// Accepts a hit only when stats exist, the object is still alive, and this DamageId has not
	/// hit before. The id is registered here, so later colliders with the same DamageId are
	/// rejected.
	/// </summary>
	public	bool		CheckSkillFxHit(ISkillCollider collider)
	{
		if (Stat == null)
			return false;

		if (Stat.CUR_HP <= 0)
			return false;

		if (DamageSystem.WasDamagedFrom(collider.DamageId))
			return false;

		DamageSystem.RegisterDamagedId(collider.DamageId, collider.SkillFxId, collider.ActivateSkillEffect);

		return true;
	}

	public	void		QueueFx(Fx fx)
	{

	}

	public	void		QueueHitFx(Fx fx)
	{
		mHitFxQueue.Push(fx);
	}

	#region ICombatInfo
	public	M2CombatCharacterBase	Owner { get; set; }
	public	UnitStat				BaseStat{ get { return Stat; } }
	public	string					InstanceName { get; set; }
	public	SytaVia.ClassAttribute	Attribute { get { return SytaVia.ClassAttribute.NUMBER_OF_ATTRIBUTE; } }
	public	SytaVia.ClassRole		ClassRole { get { return SytaVia.ClassRole.NUMBER_OF_CLASS_ROLE; } }
	public	SytaVia.Class			Class { get { return SytaVia.Class.NUMBER_OF_CLASS; } }
	public	SytaVia.Race				Race { get { return SytaVia.Race.FENRIS; } }
	public	int						CurComboIndex { get { return 0; } }
	public	SytaVia.LinearRandom		CombatRandom
	{
		get { return mCombatRandom; }
	}
	public	int						ATK_Rnd { get { return 0; } }
	public	int						DEF_REQ { get { return 0; } }
	public	bool					ShieldEquipped { get { return false; } }
	public	int						TargetChangeRate{ get { return 0; } }
	#endregion

	public	float		ScaleFactor { get { return 1f; } }
	
	/// <summary>
	/// Reseeds the existing generator, or creates one with the seed if the field is null.
	/// </summary>
	public	void			SetRandomSeed(int seed)
	{
		if (mCombatRandom != null)
		{
			mCombatRandom.SetSeed(seed);
		}
		else
		{
			mCombatRandom = new SytaVia.LinearRandom(seed);
		}
	}

	/// <summary>
	/// Negative damage is clamped to 0 before it is metered and subtracted. HP may drop below zero,
	/// which IsDead treats as dead.
	/// </summary>
	private void	PreProcessDamage(ISkillCharacter attacker, ref int damage, SytaVia.AttackResult resultType)
	{
		if (damage < 0)
			damage = 0;

		GBattleZoneHelper.AddDamageMeter(attacker, damage);	// 대상물 타격시 데미지 미터 기록
		Stat.CUR_HP -= damage;
	}
	
	/// <summary>
	/// Takes the final damage straight from the result data and builds the AttackResultInfo from
	/// its seeds. Unlike ProcessDamage, it skips the stage damage verification and the hit color
	/// fx.
	/// </summary>
	public	void	ProcessProtectDamage(SytaVia.ICombatInfo baseAttacker, SytaVia.CombatDamageResultData damageData)
	{
		if (IsDead == true)
			return;

		// Attack Type
		int damage = damageData.FinalDamage;
		ISkillCharacter attacker = baseAttacker as ISkillCharacter;
		AttackResultInfo result = new AttackResultInfo(damageData, damageData.AttackStartSeed, damageData.PrevSeedUpdateCount);

		// Damage must be applied before the UI damage number and PostProcessDamage, because
		// PostProcessDamage decides death from the reduced HP.
		PreProcessDamage(attacker, ref damage, result.Type);
		UIDamageEffectMgr.Instance.AddDamage(this, baseAttacker, result, damage);

		PostProcessDamage();
	}
	/// <summary>
	/// Returns at once when already dead, so a broken object never runs the break sequence twice.
	/// </summary>
	public void ProcessDamage(SytaVia.ICombatInfo baseAttacker, AttackResultInfo result, int damage, AttackProcessFlags flags)
	{
		if (IsDead == true)
			return;

		// Attack Type
		ISkillCharacter attacker = baseAttacker as ISkillCharacter;
		PreProcessDamage(attacker, ref damage, result.Type);
		LevelController.Instance.StageActionController.CheckVerifyDamage(this, attacker, result, damage);
		UIDamageEffectMgr.Instance.AddDamage(this, baseAttacker, result, damage);

		// HitFx
		Fx.CreateAndPlay("ETC_FX@HIT_ADD_COLOR", Tm, FxUsage.StageEtc);
		PostProcessDamage();
	}

	/// <summary>
	/// Called after HP has been reduced. At zero or below, the object breaks and then dies;
	/// otherwise it plays the hit animation (if animated) and refreshes the destruction rate.
	/// </summary>
	void PostProcessDamage()
	{
		if (IsDead == true)
		{
			OnBreakenEnvironment();
			this.SetDead();
		}
		else
		{
			if (EnvAnimationSystem.enabled == true)
				EnvAnimationSystem.Hit();
			SetDamaged(null);
		}
	}

	/// <summary>
	/// Only objects with a DestructionSystem explode and are returned to the pool here; the others
	/// stay in place after OnBreakenEnvironment.
	/// </summary>
	public	virtual	void	SetDead()
	{
		if(mDestructionSystem != null)
		{
			Fx.CreateAndPlay("OBJ_EFFECT@BUILDING_EXPLOSION_01", this.gameObject.transform, FxUsage.StageEtc);
			DespawnObject();
		}
	}

	/// <summary>
	/// The destruction rate is the fraction of HP lost; for example, CUR_HP 300 of MAX_HP 1000
	/// gives 1 - 0.3 = 0.7.
	/// </summary>
	public	void					SetDamaged(ISkillCollider collider)
	{
		if(mDestructionSystem != null)
		{
			mDestructionSystem.DestructionRate = 1.0f - (float)Stat.CUR_HP / (float)Stat.MAX_HP;
		}
	}

	public	void				ProcessSummonPet(int skillId, bool sync){}
	public void					ProcessSpawnMonster(SytaVia.InstantEffectResult effectResult){}
	public	void				ProcessResurrect(int amount){}
	public	void				ResetSkillCoolTime(SytaVia.InstantEffectResult effectResult) {}
	public	void				ProcessTeleport(int amount, int angle){}
	public	void				ProcessHeal(SytaVia.ICombatInfo caster, int amount){}

	/// <summary>
	/// Heal is capped at MAX_HP; for example, 900 + 200 with a max of 1000 gives 1000.
	/// </summary>
	public	void				ProcessHealByDamage(int healAmount)
	{
		Stat.CUR_HP = UnityEngine.Mathf.Min(Stat.CUR_HP + healAmount, Stat.MAX_HP);
	}

	public void ResetToBaseStat()
	{
	}

	public	bool				WasHitFrom(int skillFxId, bool checkActivateSkillEffect, bool checkHitOnce)
	{
		return false;
	}


	public	void				DispelBuff(int count) {}
	public	void				DispelDebuff(int count) {}

	public	void				AddCc(SytaVia.CcType type, SytaVia.BaseApplyEffectSkillInfo applySkillInfo){}
	public	void				RemoveCc(SytaVia.CcType type){}
	public	bool				IsCced(SytaVia.CcType type)
	{
		return false;
	}

	public	bool				IsDisableCced()
	{
		return true;
	}


	public	bool				AddDamageState(SytaVia.DamageType type) { return false; }
	public	void				RemoveDamageState(SytaVia.DamageType type){}
	public	bool				GetDamageState(SytaVia.DamageType type) { return false; }

	public	List<int>			GetNotAvailablePassiveSkillSnapshot(SytaVia.CalculateProcess processType) { return null; }
	public	void				SpawnInstantHitFx(ISkillCollider collider){}
	public	void				SpawnTemporalHitFx(ISkillColliderInfo colliderInfo){}

	public	void				OnSkillEffectFailed(SytaVia.FailureEffectResult effect){}
	public	void				OnBeginSkillEffect(ISkillEffect effect){}
	public	void				OnEndSkillEffect(ISkillEffect effect){}
	public	void				OnApplySkillEffect(ISkillEffect effect){}
	public	void				OnDispelEffect(ISkillEffect effect){}
	public	void				OnSuccessSkill(ISkillCollider collider, ISkillCharacter target) {}

	public	void				ApplyAllStats(){}
	/// <summary>
	/// Logs an error and returns 0 when no stat exists, instead of reading through a null stat.
	/// </summary>
	public	int					GetBaseStat(SytaVia.StatType statType)
	{
		if(BaseStat == null)
		{
			UnityEngine.Debug.LogError("Stat이 존재하지 않습니다.");
			return 0;
		}

		return UnitStatHelper.GetValue(BaseStat, statType);
	}
	public	int					GetCurrentStat(SytaVia.StatType statType)
	{
		if (Stat == null)
		{
			UnityEngine.Debug.LogError("Stat이 존재하지 않습니다.");
			return 0;
		}

		return UnitStatHelper.GetValue(Stat, statType);
	}



	public	int					GetBonusStat(SytaVia.StatType statType, SytaVia.ClassAttribute attribute, SytaVia.ClassRole role, SytaVia.Class _class, SytaVia.Race race)
	{
		return 0;
	}

	public	void				RemoveAllInstantBuff()
	{
		this.SkillEffectSystem.RemoveAllInstantBuff();
	}


	// ************************************************
	#region ISkillCharacter
	public	SkillEffectSystem					SkillEffectSystem { get; set; }
	/// <summary>
	/// With no Stat the object counts as not dead. Otherwise it is dead at CUR_HP of 0 or below.
	/// </summary>
	public	bool								IsDead
	{
		get
		{
			if (Stat == null)
				return false;
			return Stat.CUR_HP <= 0;
		}
	}
	/// <summary>
	/// Alive also requires an active game object, so a despawned object is neither dead nor alive.
	/// </summary>
	public	bool								IsAlive { get { return IsDead == false && gameObject.activeSelf == true; } }

	public	SytaVia.StageObjectKey				SourceObjectKey { get; protected set; }
	public	bool								IsAffectableFromOthersSkillEffect { get { return true; } }
	#endregion

	/// <summary>
	/// Must follow InitComponent, because it uses EnvAnimationSystem and the collider-based setup.
	/// When the spawn data is a SpawnEnvObjectInstance, its source key and reward are taken; any
	/// other spawn kind leaves both null.
	/// </summary>
	public	void Init(SytaVia.SpawnInstance instanceData, Env_Object_Data tableData, string objectName)
	{
		// SourceObjectKey
		SytaVia.SpawnEnvObjectInstance spawnDataInstance = instanceData as SytaVia.SpawnEnvObjectInstance;
		if (spawnDataInstance != null)
		{
			SourceObjectKey = spawnDataInstance.SourceObjectKey;
			RewardObject = spawnDataInstance.Reward;
		}
		else
		{
			SourceObjectKey = null;
			RewardObject = null;
		}

		SetObjectKey(instanceData.ObjectKey, SytaVia.StageObjectKind.ETC);
		InstanceName = instanceData.InstanceName;
		// Takes the name after the first '@'. If there is no '@', IndexOf gives -1, the start
		// becomes 0, and the whole name is kept.
		ModelName = Tm.name.Substring(Tm.name.IndexOf('@') + 1);
		ObjectName = M2Util.OutputString(tableData.STRING);
		// Table sizes are in hundredths; for example, BOUNDSIZE 150 gives 1.5.
		mBoundSize = tableData.BOUNDSIZE * 0.01f;
		Stat = GStatHelper.GetEnvironmentStat(tableData);
		InitEnvironmentScale(tableData.SCALE);
		// GAUGE_UPPER is in hundredths as well; for example, 50 adds 0.5 to Height.
		mHeightOffset = tableData.GAUGE_UPPER / 100.0f;
		EnvAnimationSystem.enabled = StringExt.ToBool(tableData.ANIMATION);
		if(EnvAnimationSystem.enabled == true)
		{
			EnvAnimationSystem.InitAnimationController(objectName, "ANIMATOR_CONTROLLER@ENV");
		}

		// SceneLayer 는 출생 위치에 따라 적/아군으로 바뀔 수 있으니 여기서 세팅하면 안된다.
		// ObjectInfo에 의해 정의되어있는 게 Layer 정보다.

		if (tableData.NAME_TAG.Equals("TRUE"))
		{
			UIMgr.Instance.SpawnNameLabel(ref mNameLabel, this);
		}

		if (tableData.GAUGE_TAG.Equals("TRUE"))
		{
			UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);
		}

		// The R, G and B columns carry three separate colors, passed to SetColor in that order.
		UnityEngine.Color roofColor = StringExt.RgbToColor(tableData.MESH_COLORR);
		UnityEngine.Color mainColor = StringExt.RgbToColor(tableData.MESH_COLORG);
		UnityEngine.Color etcColor  = StringExt.RgbToColor(tableData.MESH_COLORB);
		SetColor(roofColor, mainColor, etcColor);

	}


	#region Init Function

	void	RemoveAllCameras()
	{
		var array = gameObject.GetComponentsInChildren<UnityEngine.Camera>();
		if (array != null)
		{
			for (int i = 0; i < array.Length; i++)
				array[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A found destruction system starts with no visible damage.
	/// </summary>
	void	InitDestructionSytem()
	{
		mDestructionSystem = gameObject.GetComponentInChildren<DestructionSystem>();
		if(mDestructionSystem != null)
			mDestructionSystem.DestructionRate = 0f;
	}

	protected	virtual void InitCollider()
	{
		// @ 주의
		// IsIsland 의 충돌체 생성, 변경될 수 있다.

		// Root-001이 있으면 Root-001에서 가져오게 바뀜
		UnityEngine.Transform colliderRoot = Tm.Find("Root001");
		// Colliders under a child named Root001 win; without that child, the whole object is
		// searched.
		UnityEngine.GameObject colliderSrcObj = null == colliderRoot ? gameObject : colliderRoot.gameObject;

		mCollider = colliderSrcObj.GetComponentInChildren<UnityEngine.Collider>();
		if (mCollider == null)
		{
			// With no collider, a NavMeshObstacle found anywhere under the object (inactive
			// included) is copied into a new child BoxCollider with the same center and size.
			var navObstacle = gameObject.GetComponentInChildren<UnityEngine.AI.NavMeshObstacle>(true);
			if (navObstacle != null) // NavMeshObstacle 을 인식한다.
			{
				var obj					= new UnityEngine.GameObject("ColliderGameObject");
				obj.transform.parent	= transform;
				var col					= obj.SafeGetComponent<UnityEngine.BoxCollider>();
				col.center				= navObstacle.center;
				col.size				= navObstacle.size;
				mCollider				= col;
			}
			else
			{
				// Last resort: a small capsule, 1.5 high with radius 0.25, lying along Z.
				var col					= colliderSrcObj.AddComponent<UnityEngine.CapsuleCollider>();
				col.height				= 1.5f;
				col.radius				= 0.25f;
				col.direction			= 2; // 2 는 Z축

				mCollider = col;
			}
			// Only colliders created here are made triggers; a collider already in the prefab
			// keeps its setting.
			mCollider.isTrigger			= true;
		}

		// The node info links the collider back to this object, so hits on the collider resolve to
		// it.
		var nodeInfo = mCollider.gameObject.SafeGetComponent<CharacterNodeInfo>();			// 충돌체를 타격하는 공격에 대처하기 위함
		nodeInfo.SkillFxCharacter = this;

		mRigidBody = mCollider.gameObject.SafeGetComponent<UnityEngine.Rigidbody>();
		// The rigidbody is kinematic so physics never moves the object.
		mRigidBody.isKinematic = true;

		UpdateHeight();
	}


	void	InitRenderer()
	{
		GraphicUtil.SetMaskShader(gameObject, 0f);
	}

	#endregion


	// Environment Object Function
	public	void	InitEnvironmentScale(float scalePercent = 100.0f)
	{
		// The table scale is a percent; for example, 100 gives a uniform scale of 1.0.
		EnvironmentScale = scalePercent * 0.01f;
		transform.localScale = UnityEngine.Vector3.one * EnvironmentScale;
	}

	/// <summary>
	/// Runs only while the height is still about zero, so it is measured once. It takes the highest
	/// top of any active skinned mesh above the root's y.
	/// </summary>
	public	virtual void UpdateHeight()
	{
		if (mHeight <= 0.01f)
		{
			var renderers = GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>(true);
			for (int i = 0; i < renderers.Length; ++i)
			{
				if (renderers[i].gameObject.activeSelf == false)
					continue;

				// 대표 하이트
				float height = renderers[i].bounds.max.y - Tm.position.y;
				if (mHeight < height)
					mHeight = height;
			}
		}
	}

	public	void	PlaySpawnAnimation()
	{
		if (EnvAnimationSystem.enabled == true)
			EnvAnimationSystem.Spawn();
	}

	/// <summary>
	/// Grows the object from 0.1 to full size over the given duration. Lerp clamps t at 1, so the
	/// last frame lands on one.
	/// </summary>
	System.Collections.IEnumerator	AppearEnvironment(float duration)
	{
		float	time = 0f;
		while (time < duration)
		{
			time += UnityEngine.Time.deltaTime;
			transform.localScale = UnityEngine.Vector3.Lerp(UnityEngine.Vector3.one * 0.1f, UnityEngine.Vector3.one, time / duration);
			yield return null;
		}
	}

	/// <summary>
	/// The collider is disabled first so that no further hits land on a broken object; OnSpawn
	/// re-enables it.
	/// </summary>
	public	void	OnBreakenEnvironment()
	{
		SetCollider(false);
		mHealthBar.SafeSetActive(false);
		mNameLabel.SafeSetActive(false);

		if(EnvAnimationSystem.enabled == true)
			EnvAnimationSystem.Death();

		LevelController.Instance.OnBreakingEnvironment(this);
	}

	public	void	DespawnObject()
	{
		ResourceMgr.Instance.DespawnObject(this.gameObject);
	}

	private void	ChangeEnvironmentScale(float environmentScale)
	{
		EnvironmentScale = environmentScale;
		transform.localScale = Vector3.one * EnvironmentScale;
	}
	
	public void	SetCollider(bool active)
	{
		if (mCollider != null)
		{
			mCollider.enabled = active;
		}
	}

	/// <summary>
	/// Measures from the closest point on the collider, not the object's center, and compares
	/// squared distances; for example, range 2 accepts a squared distance of 4 or less. Returns
	/// false with a zero position when there is no collider.
	/// </summary>
	public bool	IsInRange(ICombatable target, float range, out UnityEngine.Vector3 position)
	{
		position = UnityEngine.Vector3.zero;
		if (mCollider == null)
			return false;

		Vector3 targetPosition	= target.Tm.position;
		Vector3 position2		= VectorUtil.GetClosestPoint(mCollider, targetPosition);
		float dist2				= GCombatHelper.SqrDistance(position2, targetPosition, target.IsHeightIgnored);
		if (dist2 <= (range * range))
		{
			position = position2;
			return true;
		}
		return false;

	}

	#region Skill/Buff
	public SytaVia.ISkillInfo	GetSkillInfo(int skillId)
	{
		return null;
	}

	public	List<SytaVia.ISkillInfo>	GetPassiveConditionSkillList(SytaVia.SkillConditionType type)
	{
		return null;
	}

	public void UpdateSkillEffect(SytaVia.IEffectResult result, object userObject)
	{
		SkillEffectSystem.UpdateSkillEffect(result, userObject);
	}
	#endregion

	/// <summary>
	/// Acts once per hide request. It sends the object far away at 10000 on each axis, with the
	/// object switched off during the move.
	/// </summary>
	protected virtual void LateUpdate()
	{
		if (IsHidden == true && lateHidden == false)
		{
			lateHidden = true;
			if (mHide == true)
			{
				gameObject.SetActive(false);
				Tm.position = new UnityEngine.Vector3(10000f, 10000f, 10000f);
				gameObject.SetActive(true);
			}
		}
	}

	public void AddActiveSkill(SytaVia.ISkillInfo skillInfo)
	{

	}

	#region M2.ICombatInfo abstract member implementetion
	public void SetCurrentStat(SytaVia.StatType statType, int amount)
	{
		UnitStatHelper.SetValue(Stat, statType, amount);
	}

	public SytaVia.BaseApplyEffectSkillInfo FindApplyEffectSkillInfo(Func<SytaVia.BaseApplyEffectSkillInfo, bool> condition)
	{
		return SkillEffectSystem.FindApplyEffectSkillInfo(condition);
	}

	public void RemoveApplyEffects(Func<SytaVia.BaseApplyEffectSkillInfo, bool> condition)
	{
		SkillEffectSystem.RemoveApplyEffects(condition);
	}

	public int GetPassiveSkillNextAvailableTime(int skillId)
	{
		return 0;
	}

	public void SetPasssiveSkillCooltime(int skillId, int nextAvailableTime)
	{
	}

	public void TakeAffectSkillSnapShot(SytaVia.CalculateProcess processType)
	{
	}

	public void TriggerPassiveAdvancedSkill(int skillId)
	{

	}
	#endregion
}
