/*
 * Implements the shared combat behaviour of every fighting character: stats and team layers,
 * crowd-control and damage-state tables, skills, hits, death and resurrection. A skill request
 * passes through CanAvailableSkill and target selection into a chain of FireSkillFx overloads.
 * These query a SkillFx, make it the current fx when it is the main action, send any reserved cast
 * packet, fire it, and hand its action time to ActionSystem. Sub-skills then fire at once or are
 * queued as timed ticks that Update drives. Incoming hits go through ProcessDamage, which meters
 * damage, applies rune and HP changes, decides stagger and forced moves, and ends in SetDead on
 * the alive-to-dead crossing. Static fields hold a global fx animation speed that every character
 * except its caster multiplies into its time scale. In synchronised play IsServer picks the owning
 * client, which generates sync ids and reserves one per expected sub-skill tick so all clients
 * number ticks the same way.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using M2Client;
using SytaVia;
using M2Share.Packet;
using M2;
using CBPacket = M2Share.Packet.CBPacket;
using EquipItem = M2Client.EquipItem;
using StagePcData = M2Client.StagePcData;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;

/// <summary>
/// InitComponent creates the systems that Update, LateUpdate, OnDisable and the skill path call
/// without null checks, so it must run before those callbacks. OnDespawn tears the same state down
/// when the pooled object is released.
/// </summary>
public abstract class M2CombatCharacterBase : M2CharacterBase, ISkillFxCharacter, ICombatable, ISkillCharacter
{
    /// <summary>
    /// Network mirror of this character. It is created lazily by InitCharacterNetwork or SetTeam.
    /// RoomObjId, GetPet, SendToBattleServerSkillCastReq and the synchronised branch of SetDead
    /// read it without a null check, so they need it to exist first.
    /// </summary>
    [NonSerialized]
    public M2CharacterNetworkInfo CharacterNetwork = null;
    /// <summary>
    /// Handle of the running Co_RemoteSkillCast. DisableCasting stops it and clears it, so an
    /// interrupted remote cast never fires.
    /// </summary>
    private Coroutine mCastingCoroutine = null;
    /// <summary>
    /// Death fx chosen by InitDeathSkillFx. It is null when no matching fx with a motion exists,
    /// and SetDead then falls back to the knockback push.
    /// </summary>
    public SkillFxDesc mDeathSkillFx = null;
    /// <summary>
    /// Spawn fx chosen by InitSpawnSkillFx. PlaySpawnFx fires it only when it is not null.
    /// </summary>
    public SkillFxDesc mSpawnSkillFx = null;

    // Components
    public CharacterSkillSystem SkillSystem;
    /// <summary>
    /// Created fresh in InitComponent. It records damage ids so that ON_ENTER colliders hit this
    /// character only once per id.
    /// </summary>
    public DamageSystem DamageSystem;
    /// <summary>
    /// Fetched from the GameObject rather than created, unlike the task, behaviour and skill
    /// systems.
    /// </summary>
    public CharacterAISystem AISystem;
    public CharacterTaskSystem TaskSystem;
    public CharacterBehaviorSystem BehaviorSystem;

    #region UI Components
    /// <summary>
    /// Spawned by the SetPcClassStat and SetNpcStat paths and released in OnDespawn.
    /// </summary>
    UIBuffAlarm mBuffAlarm = null;
    /// <summary>
    /// Despawned in SetDead and spawned again in OnResurrect and Respawn. Code that touches it has
    /// to allow null.
    /// </summary>
    protected UIHealthBar mHealthBar = null;
    UIStatusIconList mStatusIconList = null;
    /// <summary>
    /// Gathering node reserved by TryHarvest. It is cleared when a harvest ends without an
    /// immediate repeat.
    /// </summary>
    protected M2Gathering mTargetGathering = null;
    protected UIGatheringProgress mGatheringProgress = null;
    /// <summary>
    /// Cast bar spawned in InitComponent when GameManager and UIMgr exist. IsCastingSkill reads its
    /// active state to tell whether a cast is in progress.
    /// </summary>
    UISkillCasting mSkillCasting = null;
    /// <summary>
    /// Effect shown while casting. EnableCasting replaces it, and DisableCasting stops it together
    /// with the indicator.
    /// </summary>
    Fx mSkillCastingEffect = null;
    Fx mSkillIndicatorEffect = null;
    #endregion

    #region Attributes
    /// <summary>
    /// Written only through the private Attribute setter by the SetAttribute overloads.
    /// </summary>
    [SerializeField]
    ClassAttribute mAttribute;

    [SerializeField]
    ClassRole mClassRole;

    [SerializeField]
    Class mClass;

    [SerializeField]
    Race mRace;

    /// <summary>
    /// Read and written through Level, whose setter only subclasses can call.
    /// </summary>
    [SerializeField]
    int mLevel;

    /// <summary>
    /// Backing flag for IsHidden. OnSpawn clears it directly.
    /// </summary>
    bool mHide = false;

    /// <summary>
    /// Marks that LateUpdate has already applied the current hidden state. The IsHidden setter
    /// clears it, so the next LateUpdate applies the move once more.
    /// </summary>
    bool lateHidden = false;
    #endregion

    #region Skill Movement
    /// <summary>
    /// When true, range and warp calculations ignore the height difference between characters.
    /// InitComponent resets it to false.
    /// </summary>
    protected bool IgnoreHeight = false;
    #endregion

    #region Skill FX Speed control by Action
    /// <summary>
    /// Token of whoever last set FxAnimationSpeed through SetFxAnimationSpeed. Only a matching
    /// token can reset the speed.
    /// </summary>
    protected object mFxAnimationSpeedObject;
    /// <summary>
    /// Shared by every character. It only takes effect while a caster is set, because
    /// GlobalFxAnimationSpeed reads 1 otherwise.
    /// </summary>
    protected static float mGlobalFxAnimationSpeed = 1.0f;
    /// <summary>
    /// Character that started the global speed change. TimeScale and AttackUpdateSpeed exempt it
    /// from the change.
    /// </summary>
    protected static M2CombatCharacterBase mGlobalFxAnimationSpeedCaster = null;
    #endregion

    #region Combat Stats
    /// <summary>
    /// Stiff resistance values, all set together by SetDefaultStiffParams or SetStiffParams.
    /// ProcessDamage subtracts the combo value for plain attacks and the skill value for skill
    /// hits.
    /// </summary>
    M2Int mComboStiffResistParam;
    M2Int mSkillStiffResistParam;
    M2Int mBurstStiffResistParam;

    /// <summary>
    /// Level time at which the next HP regeneration step may happen. InitComponent sets it to zero,
    /// so the first step comes on the first live Update with HP_REGEN above zero.
    /// </summary>
    M2Float mNextHPRegenCheckTime;

    /// <summary>
    /// Reuses an existing info object and only reinitialises it, so a second call resets its state
    /// in place instead of replacing it.
    /// </summary>
    public void InitCharacterNetwork()
    {
        if (CharacterNetwork == null)
        {
            CharacterNetwork = new M2CharacterNetworkInfo(this);
        }

        CharacterNetwork.InitCharacterNetworkInfo();
    }

    /// <summary>
    /// Drops the reference only. Members that read CharacterNetwork without a check then need
    /// InitCharacterNetwork again.
    /// </summary>
    public void DestroyCharacterNetwork()
    {
        CharacterNetwork = null;
    }

    /// <summary>
    /// Replays a cast announced by the owning client. An unknown skill id does nothing. Movement,
    /// action and any pending cast are reset first, so a new remote cast replaces the one in
    /// progress. isRemoteCall is passed as true, so the local cooldown check is skipped.
    /// </summary>
    public void RemoteUseSkill(int skillId, int syncId)
    {
        SkillSlotInfo skillInfo = SkillSystem.GetSkillSlotInfo(skillId);

        if (skillInfo != null)
        {
            MoveSystem.Reset();
            ActionSystem.Reset();
            DisableCasting();

            float castingTime = skillInfo.GetCastingTime();

            if (castingTime > 0.0f)
            {
                // A remote cast with casting time shows the cast bar and fires after real time
                // passes, unaffected by time scale. DisableCasting stops this coroutine if the
                // cast is interrupted.
                mCastingCoroutine = StartCoroutine(Co_RemoteSkillCast(skillInfo, castingTime, syncId));
            }
            else
            {
                TryUseSkillSlot(skillInfo, true, syncId);
            }
        }
    }

    private IEnumerator Co_RemoteSkillCast(SkillSlotInfo skillInfo, float castingTime, int syncId)
    {
        // The cast bar shows before the wait and is hidden only after the fire attempt, so the bar
        // covers the whole real-time wait.
        EnableCasting(skillInfo);
        yield return new WaitForSecondsRealtime(castingTime);
        // Fires even if the skill fails to start here, since TryUseSkillSlot reports failure only
        // through its return value, which is ignored.
        TryUseSkillSlot(skillInfo, true, syncId);
        DisableCasting();
    }

    /// <summary>
    /// True only for a pet whose summon leader, as reported by SummonManager, is the local player
    /// instance.
    /// </summary>
    public bool IsM2PlayerPet()
    {
        if (IsPet)
        {
            M2Pet pet = (M2Pet)this;

            if (pet != null)
            {
                M2CombatCharacterBase owner = LevelController.Instance.SummonManager.GetLeaderObject(this);

                if (owner != null && owner == M2.Player.Instance)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Checks only the summon leader, not the character type. Any character led by the local player
    /// counts.
    /// </summary>
    public bool IsM2PlayerNPC()
    {
        M2CombatCharacterBase owner = LevelController.Instance.SummonManager.GetLeaderObject(this);
         
        if (owner != null && owner == M2.Player.Instance)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Goes two levels up: this must be a pet, and its leader must itself be led by the local
    /// player.
    /// </summary>
    public bool IsM2NPCPet()
    {
        if (IsPet)
        {
            M2Pet pet = (M2Pet)this;

            if (pet != null)
            {
                M2CombatCharacterBase owner = LevelController.Instance.SummonManager.GetLeaderObject(this);

                if (owner != null && owner.IsM2PlayerNPC())
                {
                    return true;
                }
            }
        }

        return false;
    }

    #region Team Rule

    /// <summary>
    /// Spawn slot id taken from the network info. It requires CharacterNetwork to be set.
    /// </summary>
    public byte RoomObjId
    {
        get { return CharacterNetwork.RepSpawnSlotId; } 
    }

    public void NetTryAttack(int syncId = 0, int comboIdx = 0)
    {
        // Replicated entry point for a combo attack; it shares TryAttack with local input.
        TryAttack(syncId, comboIdx);
    }

    /// <summary>
    /// Does nothing while AI is disabled in the level. Otherwise it only sends the request with
    /// both spawn slot ids; nothing changes locally here.
    /// </summary>
    public void ChangeClassNetwork(M2CombatCharacterBase target)
    {
        if (!LevelController.Instance.EnableAI)
        {
            return;
        }

        CBPacket.CBChangeClassReqPacket packet = new CBPacket.CBChangeClassReqPacket();
        packet.AttackerKey = this.RoomObjId;
        packet.TargetKey = target.CharacterNetwork.RepSpawnSlotId;
        M2Network.GBattleServer.Instance.Send(packet);
    }

    public bool IsServer()
    {
        // This client is authoritative for the local player, its pet, its NPCs, and their pets.
        return M2.Player.Instance == this || IsM2PlayerPet() || IsM2PlayerNPC() || IsM2NPCPet();
    }

    /// <summary>
    /// Takes the LOOK_WING entry of the class equipment array and equips it for the character's
    /// faction.
    /// </summary>
    public void InitBurstMode(StagePcData pcData, PpcClassData ppcClassData)
    {
        // 날개 장착
        EquipWing(pcData.Faction, ppcClassData.EquipDatas[(int)ClassEquipSlot.LOOK_WING], false);
    }

    /// <summary>
    /// Ignored outside multi-play content. The team is stored first, and the layers are then
    /// derived from it relative to the local player's team.
    /// </summary>
    public void SetTeam(BattleTeamType teamType)
    {
        if (!GBattleZoneHelper.IsMultiPlayContents())
        {
            return;
        }

        if (CharacterNetwork == null) { InitCharacterNetwork(); }
        
        // Character Team
        CharacterNetwork.Team = teamType;

        // Layer
        BattleTeamType myTeamType = GPvpBattleHelper.GetMyTeamType();

        // Layers are seen from the local player's team: allies are Friend and deal damage to
        // Enemy, and the reverse for the other side.
        if (myTeamType == teamType) {
            Layer = SceneLayer.Friend;
            DamageLayer = SceneLayer.Enemy;
        } else {
            Layer = SceneLayer.Enemy;
            DamageLayer = SceneLayer.Friend;
        }

        // Color
        if (mHealthBar != null) {
            // The health bar is re-initialised after the layers change.
            mHealthBar.Init(this);
        }

        // Changing a character's team also moves its pet. Pets hide their own health bar.
        if (!IsPet) 
        {
            // A pet's own call takes the else branch, so the recursion stops after one level:
            // owner, then pet.
            M2CombatCharacterBase pet = LevelController.Instance.SummonManager.GetPet(this);
            if (pet != null)
            {
                pet.SetTeam(teamType);
            }
        }
        else
        {
            if (mHealthBar != null)
            {
                mHealthBar.gameObject.SafeSetActive(false);
            }
        }
        
        // Name Color
        if (mNameLabel != null) {
            // NEUTRAL is tested first. A neutral character gets the neutral colour even when the
            // local player's team is also NEUTRAL.
            if (teamType == BattleTeamType.NEUTRAL) {
                mNameLabel.Label.color = GUIColor.NeutralObjectNameColor; 
            } else if (myTeamType == teamType) {
                mNameLabel.Label.color = GUIColor.TownFriendNameColor;
            } else {
                mNameLabel.Label.color = GUIColor.EnemyPlayerNameColor;
            }
        }
    }

    /// <summary>
    /// Without network info the character is treated as neutral.
    /// </summary>
    public BattleTeamType GetTeamType()
    {
        if (CharacterNetwork == null)
        {
            return BattleTeamType.NEUTRAL;
        }

        return CharacterNetwork.Team;
    }

    #region New Battle
    /// <summary>
    /// Unknown skill ids are ignored. The cooldown starts with a flag telling whether the skill's
    /// SKILL_GROUP equals resetSkillGroup. Example: a skill in group "A" with resetSkillGroup "A"
    /// passes true.
    /// </summary>
    public void StartPvpCooltime(int skillId, string resetSkillGroup)
    {
        SkillSlotInfo skillSlot = SkillSystem.GetSkillSlotInfo(skillId);
        if (skillSlot != null)
        {
            bool isSameGroup = skillSlot.SkillData.SkillTableData.SKILL_GROUP == resetSkillGroup;
            skillSlot.StartCoolTime(isSameGroup, 0.0f);
        }
    }
    #endregion

    public void AddActiveSkill(ISkillInfo skillInfo)
    {
    }

    /// <summary>
    /// Ignored without network info. The GVG knockdown branch in OnActionStateChanged reads this
    /// flag.
    /// </summary>
    public void SetDisconnected(bool disconnected)
    {
        if (CharacterNetwork == null)
        {
            return ;
        }

        CharacterNetwork.Disconnected = disconnected;
    }

    #endregion

    /// <summary>
    /// Only applies in synchronised content with network info present. AddCc sets it for knockdowns
    /// and leaving Knockdown clears it.
    /// </summary>
    public void SetSyncOwnerReplaced(bool replaced)
    {
        if (!GBattleZoneHelper.IsSyncContents())
        {
            return;
        }

        if (CharacterNetwork == null)
        {
            return;
        }

        CharacterNetwork.SetSyncOwnerReplaced(replaced);
    }

    public SkillEffectSystem SkillEffectSystem { get; set; }

    /// <summary>
    /// The character is its own owner. Collider and skill code that asks for Caster.Owner therefore
    /// reaches this object directly.
    /// </summary>
    public M2CombatCharacterBase Owner { get { return this; } }

    /// <summary>
    /// Default reach radius. IsInRange and the warp range add it to the requested distance.
    /// </summary>
    public virtual float BoundSize { get { return 0.5f; } }

    public int IntLayer { get { return (int)Layer; } }
    
    public int IntDamageLayer { get { return (int)DamageLayer; } }

    public virtual bool IsGiantMonster { get { return false; } }

    public ClassAttribute Attribute
    {
        get { return mAttribute; }
        private set { mAttribute = value; }
    }

    public ClassRole ClassRole
    {
        get { return mClassRole; }
        private set { mClassRole = value; }
    }

    public Class Class
    {
        get { return mClass; }
        private set { mClass = value; }
    }

    public Race Race
    {
        get { return mRace; }
        private set { mRace = value; }
    }

    /// <summary>
    /// Kept on CharacterInfo's collider layer rather than in a field here. Setting it changes that
    /// layer directly.
    /// </summary>
    public SceneLayer Layer {
        get { return CharacterInfo.GetColliderLayer(); }
        set { CharacterInfo.SetColliderLayer(value); }
    }

    /// <summary>
    /// Layer this character deals damage to. SetTeam flips it with Layer, so the two always point
    /// at opposite sides.
    /// </summary>
    private SceneLayer mDamageLayer = SceneLayer.Friend;
    public SceneLayer DamageLayer {
        get { return mDamageLayer; }
        set { mDamageLayer = value; }
    }

    public int Level {
        get { return mLevel; }
        protected set { mLevel = value; }
    }

    /// <summary>
    /// One bit for the layer index. Example: layer 9 gives 1 &lt;&lt; 9 = 512.
    /// </summary>
    public int LayerMask
    {
        get { return 1 << (int)Layer; }
    }
    
    public int DamageLayerMask
    {
        get { return 1 << (int)DamageLayer; }
    }

    public virtual bool IsPet { get { return false; } }

    public bool IsHidden
    {
        get { return mHide; }
        // Clearing lateHidden on every assignment lets LateUpdate apply the state once after each
        // change.
        set { mHide = value; lateHidden = false; }
    }
    
    public override bool IsStaticCharacter
    {
        get
        {
            if (Stat == null)
            {
                // A character without stats is never reported as static.
                return false;
            }
            
            // A character whose effective move speed is zero or less counts as static.
            return mDefaultMoveSpeed * Stat.MV_SPEED <= 0;
        }
    }

    public bool IsAttackable { get { return ActionSystem.AvailableComboAttack; } }
    public virtual bool IsHeightIgnored { get { return IgnoreHeight; } }
    protected virtual bool VisibleGatheringTool { get { return true; } }
    /// <summary>
    /// Both the movement and the action systems have to allow movement.
    /// </summary>
    public bool CanMove { get { return MoveSystem.CanMove && ActionSystem.CanMove; } }
    
    protected virtual bool VisibleStatusIconList { get { return true; } }

    /// <summary>
    /// Tag used to build the DEATH_ and BOSSINTRO_ fx keys. Subclasses override it to choose their
    /// own variants.
    /// </summary>
    protected virtual string BossIntroTagName { get { return "NORMAL"; } }

    /// <summary>
    /// Scale that turns the ATK_SPEED stat into a motion speed multiplier in ApplyAllStats.
    /// </summary>
    protected float mAdjustAttackSpeed = 0.01f;

    /// <summary>
    /// Reference speed for the move animation rate. ApplyMoveSpeed divides by it, so it must not be
    /// zero.
    /// </summary>
    protected int mBaseMoveSpeed = 450;
    /// <summary>
    /// Base move speed that MV_SPEED scales. SetBuildingStat overrides both values from the monster
    /// table.
    /// </summary>
    protected int mDefaultMoveSpeed = 450;

    public override float FxAnimationSpeed {
        get { return base.FxAnimationSpeed; }
        set {
            // Re-applies move and attack speeds right away, so running fx and animations follow
            // the new value in the same frame.
            base.FxAnimationSpeed = value;
            OnTimeScaleChanged();
        }
    }

    public void SetFxAnimationSpeed(object fxObject, float speed)
    {
        // Records which object set the speed, so only that object can reset it later.
        mFxAnimationSpeedObject = fxObject;
        FxAnimationSpeed = speed;
    }

    public void ResetFxAnimationSpeed(object fxObject)
    {
        // A reset from any other object is ignored. Example: fx A sets 0.3, then fx B sets 0.5;
        // A's reset does nothing and B's reset returns the speed to 1.
        if (mFxAnimationSpeedObject == fxObject)
        {
            mFxAnimationSpeedObject = null;
            FxAnimationSpeed = 1.0f;
        }
    }

    public static M2CombatCharacterBase GlobalFxAnimationSpeedCaster {
        get { return mGlobalFxAnimationSpeedCaster; }
    }

    public static float GlobalFxAnimationSpeed {
        get
        {
            // Clearing the caster switches the global effect off without touching the stored
            // speed.
            if (mGlobalFxAnimationSpeedCaster == null)
            {
                return 1.0f;
            }

            return mGlobalFxAnimationSpeed;
        }
    }

    public override float TimeScale {
        get {
            // Dead characters ignore every speed change, so death animations and fades run at
            // normal speed.
            if (IsDead)
            {
                return 1.0f;
            }

            // Example: FxAnimationSpeed 0.5 with a global speed of 0.2 gives 0.1 for everyone else
            // and 0.5 for the caster.
            float speed = FxAnimationSpeed;
            
            // The global slow-down applies to everyone except its caster, who keeps its own speed.
            if (mGlobalFxAnimationSpeedCaster != this)
            {
                speed *= mGlobalFxAnimationSpeed;
            }

            return speed;
        }
    }

    public override float AttackUpdateSpeed {
        get {
            // The caster of the global speed change always attacks at normal speed.
            if (mGlobalFxAnimationSpeedCaster == this)
            {
                return 1.0f;
            }

            // mAttackSpeed comes from ApplyAllStats, or from _FireSkillFx for externally fired fx.
            return mAttackSpeed;
        }
    }

    /// <summary>
    /// Subclasses that return true allow the flying death in SetDead.
    /// </summary>
    public virtual bool AvailableDeathLoop {
        get { return false; }
    }

    /// <summary>
    /// When false, a stagger in OnActionStateChanged also forces movement for the whole stiff
    /// duration.
    /// </summary>
    public virtual M2Bool AttackableOnHitMotion {
        get { return false; }
    }

    public virtual bool IgnoreStateSkill {
        get { return false; }
    }

    #region Public Fields

    /// <summary>
    /// Level time at which the character was last enabled. InitComponent sets it to 0 and OnEnable
    /// overwrites it.
    /// </summary>
    public M2Float OnStageTime { get; private set; }

    public ICombatable MainTarget {
        get { return mMainTarget; }
    }

    #endregion

    #region Unitstats

    /// <summary>
    /// Crowd-control flag for one type, with the character that applied it. It lives in an array of
    /// structs, so Set and Unset must be called on the array element itself; calling them on a copy
    /// leaves the stored state unchanged.
    /// </summary>
    public struct CcState
    {
        public bool Valid;
        public ISkillCharacter Caster;

        public void Set(float duration, ISkillCharacter caster)
        {
            Valid = true;
            Caster = caster;
        }

        public void Unset()
        {
            Valid = false;
            Caster = null;
        }
    }

    /// <summary>
    /// Indexed by CcType. AddCc, RemoveCc and IsCced reject indexes outside INVALID..MAX_COUNT
    /// before using it.
    /// </summary>
    protected CcState[] mCcStates = new CcState[(int)CcType.MAX_COUNT];
    public CcState[] CcStates { get { return mCcStates; } }

    /// <summary>
    /// Counters per DamageType rather than flags, read through GetDamageState.
    /// </summary>
    protected int[] mDamageStates = new int[(int)DamageType.MAX_COUNT];
    public int[] DamageStates { get { return mDamageStates; } }

    /// <summary>
    /// Derived from the GameObject name starting with "MON" in InitComponent.
    /// </summary>
    public bool IsMonsterAppearance { get; private set; }

    /// <summary>
    /// Target picked by UpdateMainAttackTarget. GetTargetRoomObjId reports it in cast packets.
    /// Non-owning clients in synchronised play clear it instead of choosing one.
    /// </summary>
    private ICombatable mMainTarget = null;

    /// <summary>
    /// Corpse fade coroutine. OnResurrect stops it so a revived character stays visible.
    /// </summary>
    private Coroutine mCoroutineDisappear = null;

    /// <summary>
    /// Set by AddCc for FORCEDMOVE_KNOCKBACK and consumed, then reset to zero, when the Dizzy state
    /// begins.
    /// </summary>
    protected float mKnockbackDistance = 0;
    protected Vector3 mKnockbackDistanceVector = Vector3.zero;
    protected Vector3 mKnockbackLookDir = Vector3.zero;

    // MEMO : 죽을때 마치 TempleRun 게임에서 캐릭터가 뒤로 가면서 사라지는듯한 Skill
    M2Client.SkillData mDeadSkillData = null;
    /// <summary>
    /// Raised by PreProcessDamage when HP crosses to zero. PostProcessDamage consumes it, so
    /// SetDead runs once per death.
    /// </summary>
    bool mDeadTrigger = false;

    /// <summary>
    /// GetSkillInfo also returns this skill in PvP when its id is requested.
    /// </summary>
    public M2Client.SkillData GetDeadSkillData()
    {
        return mDeadSkillData;
    }

    // MEMO : 몬스터를 생성조차 하지 않는 구조라 예외처리가 필요하다. 소소한 예외처리를 위에 되도록이면 사용하지 않았으면 한다.
    public virtual bool IsOrganism
    {
        get { return true; }
    }

    protected void InitDeadSkillData(string skillName)
    {
        // A row with ID 0 or below counts as not found and clears the dead skill.
        Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(skillName);
        if (skillData.ID > 0)
        {
            mDeadSkillData = new SkillData(skillData, 1, 0);
        }
        else
        {
            mDeadSkillData = null;
        }
    }

    public void InitDeadSkillData(int skillId)
    {
        // Ids of 0 or below clear the dead skill without a table lookup.
        if (skillId <= 0)
        {
            mDeadSkillData = null;
            return;
        }

        Skill_Data skillData = M2TableDB.Skill.GetDataByID(skillId);
        if (skillData.ID > 0)
        {
            mDeadSkillData = new SkillData(skillData, 1, 0);
        }
        else
        {
            mDeadSkillData = null;
        }
    }
    #endregion
    #endregion

    public override void InitComponent()
    {
        // Runs the base setup first, then resets class identity to the same defaults that the
        // null-data Set* overloads use.
        base.InitComponent();

        IsMonsterAppearance = this.name.StartsWith("MON");

        ClassRole = ClassRole.BALANCE;
        Class = Class.FIGHTER;
        Race = Race.NONE;
        mAtkRnd = 0;

        mDeadSkillData = null;
        mDeadTrigger = false;

        // The skill system is created after the task, behaviour and AI systems, and
        // SkillEffectSystem after all of them.
        TaskSystem = InitCharacterSystemComponent<CharacterTaskSystem>();
        BehaviorSystem = InitCharacterSystemComponent<CharacterBehaviorSystem>();
        AISystem = gameObject.SafeGetComponent<CharacterAISystem>();

        AISystem.Reset();
        TaskSystem.ClearAllTask();
        BehaviorSystem.ForceUpdateBehavior();

        SkillSystem = InitCharacterSystemComponent<CharacterSkillSystem>();

        DamageSystem = new DamageSystem();
        DamageSystem.Init(32);

        // Created lazily on the first process-type collider hit.
        mColliderProcessInfoLists = null;

        mNextHPRegenCheckTime = 0.0f;

        IgnoreHeight = false;

        OnStageTime = 0;

        SkillEffectSystem = new SkillEffectSystem(this);

        // SkillFxSync exists only in synchronised content. Elsewhere GenerateSkillFxSyncId returns
        // 0, and FireSkillFx never records recent fx.
        if (GBattleZoneHelper.IsSyncContents())
        {
            InitSync();
        }

        if (GameManager.Instance != null && UIMgr.Instance != null)
        {
            // Spawned here so DisableCasting and EnableCasting have a cast bar to work with.
            UIMgr.Instance.SpawnSkillCasting(ref mSkillCasting, this);
            
            if (VisibleStatusIconList)
            {
                UIMgr.Instance.SpawnStatusIconList(ref mStatusIconList, this);      
            }
        }

        if (LevelController.Instance != null)
        {
            // Registers the character with the level whenever a LevelController exists.
            LevelController.Instance.AddBattleCharacter(this);
        }

        if (M2SharedConfig.Instance != null)
        {
            DisplayMaxDistance = M2SharedConfig.Instance.MAX_DISTANCE_DISPLAY_CHARACTER;
        }
    }

    public void SetClassRole(BaseClassData data)
    {
        if (data == null)
        {
            ClassRole = ClassRole.BALANCE;
            return;
        }

        // A null BaseClassData falls back to BALANCE, the same value InitComponent sets.
        ClassRole = data.Role;
    }

    public void SetClassRole(ClassRole data)
    {
        ClassRole = data;
    }

    public void SetClassRole(string classRole)
    {
        ClassRole = M2Util.GetClassRole(classRole);
    }

    public void SetClass(BaseClassData data)
    {
        if (data == null)
        {
            Class = Class.FIGHTER;
            return;
        }

        // A null BaseClassData falls back to FIGHTER, the InitComponent default.
        Class = data.Class;
    }

    public void SetClass(Class _class)
    {
        Class = _class;
    }

    public void SetClass(string _class)
    {
        Class = M2Util.GetClass(_class);
    }

    public void SetRace(BaseClassData data)
    {
        if (data == null)
        {
            Race = Race.NONE;
            return;
        }

        // A null BaseClassData falls back to Race.NONE.
        Race = data.Race;
    }

    public void SetRace(Race race)
    {
        Race = race;
    }

    public void SetRace(string race)
    {
        Race = M2Util.GetRace(race);
    }

    // faction의 attribute가 정해져있는 경우에만 사용 가능
    public void SetAttribute(Faction faction)
    {
        // Only LIGHT and SHADOW map to an attribute. Any other faction leaves Attribute unchanged,
        // but the health bar is still refreshed.
        if (faction == Faction.LIGHT)
        {
            Attribute = ClassAttribute.LIGHT;
        }
        else if (faction == Faction.SHADOW)
        {
            Attribute = ClassAttribute.SHADOW;
        }

        if (mHealthBar != null)
        {
            mHealthBar.UpdateAttribute();
        }
    }

    public void SetAttribute(BaseClassData data)
    {
        // Unlike the faction overload, this one does not refresh the health bar.
        if (data == null)
        {
            Attribute = ClassAttribute.NONE;
            return;
        }

        Attribute = data.Attribute;
    }

    public void SetAttribute(ClassAttribute data)
    {
        Attribute = data;
    }

    public void SetAttribute(string attributeTableName)
    {
        // An empty or zero name means no attribute. Otherwise the name is looked up in the
        // Attribute table, and an unparsable ATTRIBUTE_TYPE also gives NONE.
        if (attributeTableName.IsNullOrEmtpyOrZero())
        {
            Attribute = ClassAttribute.NONE;
            return;
        }

        Attribute_Data attributeData = M2TableDB.Attribute.GetDataByNAME(attributeTableName);

        Attribute = M2EnumHelper.ToEnumFast<ClassAttribute>(attributeData.ATTRIBUTE_TYPE, ClassAttribute.NONE);
    }

    protected override void OnEnable()
    {
        // Shows the UI that OnDisable hid. LevelController.Instance is read without a null check,
        // so the level has to exist when a character is enabled.
        base.OnEnable();

        if (mHealthBar != null)
        {
            mHealthBar.SafeSetActive(true);
        }

        if (mStatusIconList != null)
        {
            mStatusIconList.SafeSetActive(true);
        }

        if (mBuffAlarm != null)
        {
            mBuffAlarm.SafeSetActive(true);
        }

        // Resets the on-stage time each time the character is enabled.
        OnStageTime = LevelController.Instance.ElapasedTime;
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        // Pending tasks are dropped, so an enabled character starts with an empty task queue.
        TaskSystem.ClearAllTask();
        
        if (LevelController.Instance != null && LevelController.Instance.InactiveSkillFxUpdater != null)
        {
            // Registers this character with the level's InactiveSkillFxUpdater when one exists.
            LevelController.Instance.InactiveSkillFxUpdater.AddCharacter(this);
        }

        // The implicit bool test on a Unity object is also false for destroyed objects, unlike the
        // plain != null checks used for mBuffAlarm.
        if (mHealthBar)
        {
            mHealthBar.SafeSetActive(false);
        }

        if (mStatusIconList)
        {
            mStatusIconList.SafeSetActive(false);
        }

        if (mBuffAlarm != null)
        {
            mBuffAlarm.SafeSetActive(false);
        }

        if (mGatheringProgress)
        {
            mGatheringProgress.SafeSetActive(false);
        }

        if (mSkillCasting)
        {
            mSkillCasting.SafeSetActive(false);
        }

        // Both effects are stopped immediately and the fields cleared through ref.
        Fx.StopImmediately(ref mSkillCastingEffect);
        Fx.StopImmediately(ref mSkillIndicatorEffect);
    }

    protected override void OnDestroy()
    {
        // After the base teardown every system, UI, fx, stat and callback reference is dropped.
        // Code that runs after destruction sees nulls.
        base.OnDestroy();

        SkillSystem = null;
        DamageSystem = null;
        SkillEffectSystem = null;

        AISystem = null;

        TaskSystem = null;
        BehaviorSystem = null;

        mHealthBar = null;
        mStatusIconList = null;
        mTargetGathering = null;
        mGatheringProgress = null;
        mSkillCasting = null;
        mSkillCastingEffect = null;
        mSkillIndicatorEffect = null;

        mMainTarget = null;

        mStatusFxs = null;

        mSubSkillCheckTimes = null;

        mStat = null;
        BaseStat = null;

        mSkillFxs = null;
        mCurSkillFx = null;

        OnResurrectFinished = null;
        OnEffectLabelFinished = null;

        mDeathSkillFx = null;
        mSpawnSkillFx = null;
    }

    protected override void Update()
    {
        base.Update();
        
        // A dead character skips regeneration, sub-skill ticks, effect updates and passive
        // triggers.
        if (IsDead)
        {
            return;
        }

        UpdateHPRegen();
        UpdateSubSkillCheckTimes();
        
        SkillEffectSystem.Update();

        // In synchronised play only the owning client rolls passive advanced skills; other clients
        // receive them as remote casts.
        if (!GBattleZoneHelper.IsSyncContents() || IsServer())
        {
            SkillData triggeredSkillData = SkillSystem.UpdatePassiveAdvancedSkill();
            if (triggeredSkillData != null)
            {
                TryUsePassiveAdvancedSkill(triggeredSkillData);
            }
        }
    }

    protected override void LateUpdate()
    {
        base.LateUpdate();

        // Fx advance in LateUpdate, after this frame's Update logic has fired them.
        UpdateSkillFx();

        // Runs after the fx update, so process-type collider entries refreshed this frame are
        // kept.
        UpdateSkillCollidersOfProcessType();

        if (GBattleZoneHelper.IsSyncContents() && CharacterNetwork != null)
        {
            // Pushes the position after movement has run this frame.
            CharacterNetwork.UpdateNetworkPosition();
        }

        // Hiding is applied once, one LateUpdate after IsHidden is set. Setting IsHidden clears
        // lateHidden so the move happens again next time.
        if (IsHidden && !lateHidden)
        {
            lateHidden = true;

            if (mHide)
            {
                // Deactivating and reactivating around the move runs OnDisable and OnEnable again.
                // That clears tasks, hides and re-shows the UI, and resets OnStageTime.
                this.gameObject.SetActive(false);
                Tm.position = new Vector3(10000f, 10000f, 10000f);
                this.gameObject.SetActive(true);
            }
        }
    }

    private void UpdateHPRegen()
    {
        if (mStat == null)
        {
            return;
        }

        if (Stat.HP_REGEN > 0 && mNextHPRegenCheckTime <= LevelController.Instance.ElapasedTime)
        {
            // Regeneration is applied in steps every 3 seconds of level time, not every frame, and
            // is capped at MAX_HP.
            mNextHPRegenCheckTime = LevelController.Instance.ElapasedTime + 3f;

            if (Stat.CUR_HP < Stat.MAX_HP)
            {
                // Example: CUR_HP 995, MAX_HP 1000 and HP_REGEN 10 give 1000, not 1005.
                Stat.CUR_HP = Mathf.Min(Stat.MAX_HP, Stat.CUR_HP + Stat.HP_REGEN);
            }
        }
    }

    /// <summary>
    /// One timed sub-skill window. Duration and CheckTime are in seconds, and both timers
    /// accumulate LevelController's game-play delta.
    /// </summary>
    public class SubSkillCheckTime
    {
        public float Duration = 0.0f;
        public float DurationTimer = 0.0f;
        public float CheckTime = 0.0f;
        public float CheckTimeTimer = 0.0f;
        public Skill_Data SkillData;
        public SkillData OriginSkillData;
        public int SyncId;
    }

    /// <summary>
    /// Entries are added by AddSubSkillCheckTime and dropped when their window ends, when a tick
    /// fails, or by RemoveAllSubSkillCheckTimes.
    /// </summary>
    protected List<SubSkillCheckTime> mSubSkillCheckTimes = new List<SubSkillCheckTime>();

    private void UpdateSubSkillCheckTimes()
    {
        // Skipped while Unity's time scale is zero, even though the timers themselves run on
        // LevelController's delta.
        if (Time.timeScale == 0)
        {
            return;
        }

        // The index only advances when an entry is kept. After RemoveAt, the same index already
        // holds the next entry.
        int i = 0;
        while (i < mSubSkillCheckTimes.Count)
        {
            SubSkillCheckTime subSkillCheckTime = mSubSkillCheckTimes[i];

            // Fires one tick each time CheckTime elapses, carrying the remainder forward. SyncId
            // rises by one per tick so every tick gets its own sync id.
            subSkillCheckTime.CheckTimeTimer += (float)LevelController.Instance.GamePlayDeltaTime;
            if (subSkillCheckTime.CheckTimeTimer >= subSkillCheckTime.CheckTime)
            {
                // If a tick fails to fire, the whole entry is dropped, not retried.
                if (!FireSkillFx(new SkillData(subSkillCheckTime.SkillData, subSkillCheckTime.OriginSkillData, subSkillCheckTime.OriginSkillData.ClassData), false, false, subSkillCheckTime.SyncId))
                {
                    // The count is checked again because FireSkillFx runs between reading the
                    // entry and removing it and can change the list.
                    if (i < mSubSkillCheckTimes.Count)
                    {
                        mSubSkillCheckTimes.RemoveAt(i); 
                    }

                    continue;
                }

                // Example: with CheckTime 1.0 and a timer of 1.03 the tick fires and 0.03 carries
                // into the next interval.
                subSkillCheckTime.CheckTimeTimer -= subSkillCheckTime.CheckTime;
                ++subSkillCheckTime.SyncId;
            }

            subSkillCheckTime.DurationTimer += (float)LevelController.Instance.GamePlayDeltaTime;
            // Entries whose window has ended are removed in place without advancing the index.
            if (subSkillCheckTime.DurationTimer >= subSkillCheckTime.Duration)
            {
                // The final tick fires only when the check timer is within 0.001s of CheckTime at
                // expiry. This covers the case where duration and the tick interval end on the
                // same frame.
                bool isFinalTick = subSkillCheckTime.CheckTime - subSkillCheckTime.CheckTimeTimer < 0.001f;
                // fire final tick if it didn't happen
                if (isFinalTick)
                {
                    FireSkillFx(new SkillData(subSkillCheckTime.SkillData, subSkillCheckTime.OriginSkillData, subSkillCheckTime.OriginSkillData.ClassData), false, false, subSkillCheckTime.SyncId);
                }

                if (i < mSubSkillCheckTimes.Count)
                {
                    mSubSkillCheckTimes.RemoveAt(i); 
                }
            }
            else
            {
                ++i;
            }
        }
    }

    private void AddSubSkillCheckTime(SkillData skillData, Skill_Data subSkillTableData, int syncId)
    {
        // Both the parent's table row and the sub-skill's row must exist, or nothing is queued.
        Skill_Data skillTableData = skillData.SkillTableData;
        if (skillTableData == null)
        {
            return;
        }

        if (subSkillTableData == null)
        {
            return;
        }

        SubSkillCheckTime subSkillCheckTime = new SubSkillCheckTime();
        // Table values are in milliseconds. Example: DURATION 5000 with CHECKTIME 1000 gives a 5s
        // window that fires about once per second.
        subSkillCheckTime.Duration = skillTableData.DURATION / 1000.0f;
        subSkillCheckTime.DurationTimer = 0.0f;
        subSkillCheckTime.CheckTime = skillTableData.CHECKTIME / 1000.0f;
        subSkillCheckTime.CheckTimeTimer = 0.0f;
        subSkillCheckTime.SkillData = subSkillTableData;
        subSkillCheckTime.OriginSkillData = skillData;
        subSkillCheckTime.SyncId = syncId;
        mSubSkillCheckTimes.Add(subSkillCheckTime);
    }

    /// <summary>
    /// Called by RemoveAllAffectSkills and OnDespawn, so death and release stop pending ticks.
    /// </summary>
    public void RemoveAllSubSkillCheckTimes()
    {
        mSubSkillCheckTimes.Clear();
    }

    #region Getters & Setters
    /// <summary>
    /// Current stats, shown in the inspector. HP and rune live here and change with combat.
    /// </summary>
    [SerializeField]
    protected UnitStat mStat;
    /// <summary>
    /// Snapshot taken each time Stat is assigned. GetBaseStat and ResetToBaseStat read it.
    /// </summary>
    protected UnitStat mBaseStat;

    /// <summary>
    /// 캐럭터의 행동 및 물리적 상호작용을 할 수 없는 상태
    /// </summary>
    /// <value><c>true</c> if this instance is dead; otherwise, <c>false</c>.</value>
    public bool IsDead
    {
        get {
            // A character without stats never counts as dead, so code that checks IsDead treats it
            // as alive.
            if (mStat == null) {
                return false;
            }

            return mStat.CUR_HP <= 0;
        }
    }

    /// <summary>
    /// 캐럭터가 유저에게 활성화되있는 상태
    /// </summary>
    public bool IsAlive
    {
        // Alive means not dead, active in the hierarchy and not hidden.
        get { return !IsDead && gameObject.activeSelf && !IsHidden; }
    }
    
    public UnitStat Stat
    {
        get { return mStat; }
        protected set
        {
            // The value must not be null, since it is cloned right after.
            mStat = value;
            
            // The base snapshot is taken on every assignment, so ResetToBaseStat returns to the
            // last stat set here.
            BaseStat = mStat.Clone() as UnitStat;

            // Re-applies move and attack speeds for the new stats.
            ApplyAllStats();
        }
    }

    public UnitStat BaseStat
    {
        get { return mBaseStat; }
        protected set { mBaseStat = value; }
    }

    /// <summary>
    /// 몬스터 공격을 막기 위한 최소 DEF
    /// </summary>
    public int DEF_REQ { get; protected set; }
    #endregion
    
    public void SetDestination(Vector3 pos)
    {
        // Requests made while movement is blocked are dropped, not queued.
        if (CanMove)
        {
            MoveSystem.SetDestination(pos);
        }
    }

    #region ChangeStat
    public void SetPcClassStat(int pcClassId)
    {
        // The table class id is converted to the player's class database id before stats are
        // built.
        Int64 classDbId = Player.Instance.ConvertPcClassIdToClassDbId(pcClassId);
        PcClassStatCharacter pc = new PcClassStatCharacter(classDbId);
        // Stats include the friendly party passive buffs of the current battle zone.
        Stat = pc.GetCharacterTotalStat(GBattleZoneHelper.FriendPartyPassiveBuffData);
        UpdateShiledEquipped(pc);
        InitPcClassAtkRnd(pcClassId);

        //버프 아이콘 활성화
        if (WorldMgr.Instance.IsBattleZone)
        {
            // The buff alarm collects three lists: passives from equipment, party skills, and
            // buffs that depend on party size.
            UIMgr.Instance.SpawnUIBuffAlarm(ref mBuffAlarm, this);
            //착용장비로 얻어진 버프스킬
            List<ISkillInfo> passiveSkillList = GStatHelper.GetPassiveActiveContentsSkillList(pc.PassiveSkills, GBattleZoneHelper.StageType, true);
            mBuffAlarm.AddPassiveSkillList(passiveSkillList);

            NewPartyBuffData partyBuffData = GBattleZoneHelper.FriendPartyPassiveBuffData;
            //party에 유저를 추가시키고 얻어진 버프스킬
            mBuffAlarm.AddPartyBuffSkillList(partyBuffData.PartySkillList, partyBuffData.CountSet);

            //party에 다른 유저를 추가시키고 얻어진 버프스킬
            List<ISkillInfo> partyCountBuffSkillList
                = SharedStatCalculator.GetPartyCountBuffSkillList(pc, partyBuffData.CountSet, GBattleZoneHelper.StageType);
            mBuffAlarm.AddPartyBuffSkillList(partyCountBuffSkillList, partyBuffData.CountSet);
        }
    }

    public void SetPcClassStat(PcClassBaseData pcClassData, EquipItem[] EquipDatas, List<byte> guildSkillList = null
        , NewPartyBuffData partyBuffData = null, bool createBuffAlarm = false, BasePlayer player = null)
    {
        // Stats come from the given class data and equipment rather than from the player's own
        // records.
        PcClassStatCharacter pc = new PcClassStatCharacter(pcClassData, EquipDatas, guildSkillList, player);
        Stat = pc.GetCharacterTotalStat(partyBuffData);
        UpdateShiledEquipped(pc);
        InitPcClassAtkRnd(pcClassData.ClassId);

        // The buff alarm is built only when requested, party data is given and the world is a
        // battle zone.
        if (createBuffAlarm && partyBuffData != null && WorldMgr.Instance.IsBattleZone)
        {
            UIMgr.Instance.SpawnUIBuffAlarm(ref mBuffAlarm, this);

            List<ISkillInfo> passiveSkillList = GStatHelper.GetPassiveActiveContentsSkillList(pc.PassiveSkills, GBattleZoneHelper.StageType, true);
            mBuffAlarm.AddPassiveSkillList(passiveSkillList);

            mBuffAlarm.AddPartyBuffSkillList(partyBuffData.PartySkillList, partyBuffData.CountSet);
            List<ISkillInfo> partyCountBuffSkillList
                = SharedStatCalculator.GetPartyCountBuffSkillList(pc, partyBuffData.CountSet, GBattleZoneHelper.StageType);
            mBuffAlarm.AddPartyBuffSkillList(partyCountBuffSkillList, partyBuffData.CountSet);
        }
    }

    public void SetPcClassStat(SimpleBattleObjInfo objInfo, NewPartyBuffData partyBuffData = null)
    {
        // Stats come straight from the packet's base stats; no equipment calculation is done here.
        Stat = new UnitStat(objInfo.BaseStat);
        UpdateShiledEquipped(objInfo);
        InitPcClassAtkRnd(objInfo.StageObjectKey.TableId);


        if (partyBuffData != null)
        {
            UIMgr.Instance.SpawnUIBuffAlarm(ref mBuffAlarm, this);

            List<SkillData> passiveSkillList = GStatHelper.GetPassiveActiveContentsSkillList(objInfo.BaseSkillDataList, GBattleZoneHelper.StageType, true);
            mBuffAlarm.AddPassiveSkillList(passiveSkillList);

            mBuffAlarm.AddPartyBuffSkillList(partyBuffData.PartySkillList, partyBuffData.CountSet);

            // Party-size buffs are derived from the passives SkillSystem already holds, so skills
            // initialised later are not counted.
            List<ISkillInfo> passiveSkillInfos = SkillSystem.GetAvailablePassiveSkillList();
            List<ISkillInfo> partyCountBuffSkillList
                = SharedStatCalculator.GetPartyCountBuffSkillList(passiveSkillInfos, partyBuffData.CountSet, GBattleZoneHelper.StageType);
            mBuffAlarm.AddPartyBuffSkillList(partyCountBuffSkillList, partyBuffData.CountSet);
        }
    }

    void InitPcClassAtkRnd(int pcClassId) {
        PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(pcClassId);
        // ATK_RND from the PC class table is what ATK_Rnd reports for combat randomness.
        mAtkRnd = pcClassData.ATK_RND;
    }

    public void SetNpcStat(NpcClassData npcClassData)
    {
        // Owned NPCs use the player's equipment, guild skill levels and party buffs. Unowned ones
        // get none of these.
        if (Player.Instance.HasNpc(npcClassData.DbId)) 
        {
            EquipItem[] equipDatas = Player.Instance.GetNpcEquipDatas(npcClassData.DbId);
            List<byte> guildSkillList = Player.Instance.GuildSkillLv;
            NewPartyBuffData partyBuffData = GBattleZoneHelper.FriendPartyPassiveBuffData;
            SetNpcStat(npcClassData, equipDatas, guildSkillList, partyBuffData);
        }
        else 
        {
            SetNpcStat(npcClassData, null, null, null);
        }
    }

    public void SetNpcStat(NpcClassData npcClassData, EquipItem[] EquipDatas, List<byte> guildSkillList = null, NewPartyBuffData partyBuffData = null)
    {
        // Built from the NPC class data and equipment, with guild skills applied when given.
        NpcStatCharacter npc = new NpcStatCharacter(npcClassData, EquipDatas, guildSkillList);
        Stat = npc.GetCharacterTotalStat(partyBuffData);
        UpdateShiledEquipped(npc);

        if (partyBuffData != null && WorldMgr.Instance.IsBattleZone)
        {
            if (Player.Instance.HasNpc(npcClassData.DbId)) // version 2에서 보유하지 않은 NPC스텟정보를 한번 받아왔을때 값이 지속적으로 패킷에 들어가는 버그가 있음. 해당 버그 수정전까지는 임시로 이런방식으로 해결
            {
                UIMgr.Instance.SpawnUIBuffAlarm(ref mBuffAlarm, this);
                mBuffAlarm.AddPartyBuffSkillList(partyBuffData.PartySkillList, partyBuffData.CountSet);

                List<ISkillInfo> passiveSkillList = GStatHelper.GetPassiveActiveContentsSkillList(npc.PassiveSkills, GBattleZoneHelper.StageType, true);
                mBuffAlarm.AddPassiveSkillList(passiveSkillList);

                List<ISkillInfo> partyCountBuffSkillList
                    = SharedStatCalculator.GetPartyCountBuffSkillList(npc, partyBuffData.CountSet, GBattleZoneHelper.StageType);
                mBuffAlarm.AddPartyBuffSkillList(partyCountBuffSkillList, partyBuffData.CountSet);
            }
        }
        // ATK_RND is set last, after stats and the buff alarm.
        InitNpcAtkRnd(npcClassData.ClassId);
    }

    public void SetNpcStat(SimpleBattleObjInfo objInfo, NewPartyBuffData partyBuffData = null)
    {
        // Packet-based counterpart of the NPC path, mirroring the PC packet overload above.
        Stat = new UnitStat(objInfo.BaseStat);
        UpdateShiledEquipped(objInfo);
        InitNpcAtkRnd(objInfo.StageObjectKey.TableId);

        if (partyBuffData != null)
        {
            UIMgr.Instance.SpawnUIBuffAlarm(ref mBuffAlarm, this);

            List<SkillData> passiveSkillList = GStatHelper.GetPassiveActiveContentsSkillList(objInfo.BaseSkillDataList, GBattleZoneHelper.StageType, true);
            mBuffAlarm.AddPassiveSkillList(passiveSkillList);

            mBuffAlarm.AddPartyBuffSkillList(partyBuffData.PartySkillList, partyBuffData.CountSet);

            List<ISkillInfo> passiveSkillInfos = SkillSystem.GetAvailablePassiveSkillList();
            List<ISkillInfo> partyCountBuffSkillList
                = SharedStatCalculator.GetPartyCountBuffSkillList(passiveSkillInfos, partyBuffData.CountSet, GBattleZoneHelper.StageType);
            mBuffAlarm.AddPartyBuffSkillList(partyCountBuffSkillList, partyBuffData.CountSet);
        }
    }

    void InitNpcAtkRnd(int npcClassId) {
        NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcClassId);
        // The NPC class table supplies ATK_RND the same way the PC table does for players.
        mAtkRnd = npcClassData.ATK_RND;
    }

    public void SetTutorialCharacterStat(Tutorial_Character_Data data)
    {
        Stat = GStatHelper.GetTutorialCharacterStat(data);
        // No equipment is known here, so a positive BLK stat marks the character as
        // shield-equipped.
        mShieldEquipped = Stat.BLK > 0;
    }
    #endregion

    protected void SetMonsterStat(Monster_Data monsterTableData, List<ISkillInfo> additionalSkill = null)
    {
        // Stats come from the monster id. Extra skills, when given, are added into the stats.
        MonsterStatCharacter monster = new MonsterStatCharacter((int)monsterTableData.ID);

        if (additionalSkill == null)
        {
            Stat = monster.GetCharacterBaseStat();
        }
        else
        {
            Stat = monster.GetCharacterAddedStat(additionalSkill);
        }

        mAtkRnd = monsterTableData.ATK_RND;

        // The table's BLOCKABLE string decides shield behaviour for monsters.
        mShieldEquipped = StringExt.ToBool(monsterTableData.BLOCKABLE);      
    }

    public void SetBuildingStat(Building_Level_Data data)
    {
        Monster_Data monsterTableData = M2TableDB.Monster.GetDataByNAME(data.MONSTER_NAME);

        // Speeds are set before SetMonsterStat, because the Stat setter calls ApplyAllStats and
        // must see the building's speeds.
        mBaseMoveSpeed = monsterTableData.BASE_SPEED;
        mDefaultMoveSpeed = monsterTableData.MV_SPEED;

        SetMonsterStat(monsterTableData);
    }

    #region Character Feature
    public void ApplyAllStats()
    {
        // Nothing is applied until stats exist.
        if (Stat == null) {
            return;
        }

        ApplyMoveSpeed();

        // ATK_SPEED is scaled by 0.01. Example: 100 becomes 1.0.
        mAttackSpeed = Stat.ATK_SPEED * mAdjustAttackSpeed;
        // Attack speed is applied after mAttackSpeed changes, so fx and the action animation pick
        // up the new value.
        ApplyAttackSpeed();
    }

    public int GetBaseStat(StatType statType)
    {
        if (BaseStat == null)
        {
            // A missing stat is logged and reported as 0 rather than thrown.
            Debug.LogError("Stat이 존재하지 않습니다.");
            return 0;
        }

        return UnitStatHelper.GetValue(BaseStat, statType);
    }
    
    public int GetCurrentStat(StatType statType)
    {
        if (Stat == null)
        {
            Debug.LogError("Stat이 존재하지 않습니다.");
            return 0;
        }

        return UnitStatHelper.GetValue(Stat, statType);
    }

    public int GetBonusStat(StatType statType, ClassAttribute attribute, ClassRole role, Class _class, Race race)
    {
        if (Stat == null)
        {
            Debug.LogError("Stat이 존재하지 않습니다.");
            return 0;
        }

        // The bonus is the sum of four bonus-stat categories for the given attribute, role, class
        // and race.
        int value =  Stat.BonusStats.GetAttributeStatValue(attribute, statType) +
               Stat.BonusStats.GetRoleStatValue(role, statType) +
               Stat.BonusStats.GetClassStatValue(_class, statType) +
               Stat.BonusStats.GetRaceStatValue(race, statType);

        return value;
    }
    
    void ApplyMoveSpeed()
    {
        // MV_SPEED is in units of 0.01%. Example: 450 * 10000 * 0.0001 = 450 * 1 → 450...
        // MoveSystem receives the result directly.
        float moveSpeed = mDefaultMoveSpeed * Stat.MV_SPEED * 0.0001f;

        // MoveSystem receives the stat-scaled speed. The time scale is not part of this value.
        MoveSystem.Speed = moveSpeed;

        // The animation rate is the speed relative to the base speed scaled by 0.01. Example: with
        // base 450 and speed 4.5 the rate is 1.
        float rate = moveSpeed / (mBaseMoveSpeed * 0.01f);

        // Animation speed follows the real movement speed, so feet stay in step with any speed
        // buff.
        AnimSystem.SetMoveMotionSpeed(rate);        
    }
    
    void ApplyAttackSpeed()
    {
        // Fx speed is updated before the animation speed, both from AttackUpdateSpeed.
        ApplyAttackSpeedToSkillFxs();

        AnimSystem.SetActionMotionSpeed(AttackUpdateSpeed);        
    }

    void ApplyAttackSpeedToSkillFxs()
    {
        // Example: an attack speed of 1.2 with TimeScale 0.5 plays every tracked fx at 0.6.
        float speed = AttackUpdateSpeed * TimeScale;

        if (mCurSkillFx != null)
        {
            mCurSkillFx.Speed = speed;
        }

        if (mSkillFxs != null) {
            for (int i = 0; i < mSkillFxs.Count; ++i) {
                mSkillFxs[i].Speed = speed;
            }
        }
    }

    public void SetSpeed_ByCheat(float speed)
    {
        // The inverse of ApplyMoveSpeed: it turns a wanted speed into MV_SPEED units. It writes
        // both current and base stats so a later reset keeps the value.
        int moveSpeed = (int)(speed / mDefaultMoveSpeed * 10000);

        // Example: speed 900 with a default of 450 stores 20000, which ApplyMoveSpeed turns back
        // into 450 × 20000 × 0.0001 = 900.
        Stat.MV_SPEED = moveSpeed;
        mBaseStat.MV_SPEED = moveSpeed;

        ApplyMoveSpeed();
    }
    #endregion

    #region Move & Action

    public virtual void Stop()
    {
        // Stops movement, resets movement and action state, and then asks the current fx to stop
        // without forcing it.
        StopMove();

        MoveSystem.Reset();
        ActionSystem.Reset();

        StopCurSkillFx();
    }

    public void StopMove(bool immediately = false)
    {
        MoveSystem.Stop(immediately);
    }

    public void StopAction()
    {
        // Only acts when the movement system allows stopping, so an uncancellable action keeps
        // running.
        if (MoveSystem.CanStop)
        {            
            MoveSystem.Reset();
            ActionSystem.Reset();

            StopCurSkillFx();
        }
    }

    public bool IsAttacking()
    {
        // Attacks are tracked as the Action movement state, not as an action-system state.
        return MoveSystem.State == MoveState.Action;
    }

    #endregion

    void OnTimeScaleChanged()
    {
        ApplyMoveSpeed();
        ApplyAttackSpeed();
    }

    /// <summary>
    /// Callback for WorldMgr.ForEachObject. Inactive characters are skipped and keep their old
    /// speeds until something re-applies them.
    /// </summary>
    static void TimeScaleChanged(M2Object obj)
    {
        M2CombatCharacterBase combatCharacter = obj as M2CombatCharacterBase;
        if (combatCharacter != null && combatCharacter.gameObject.activeSelf)
        {
            combatCharacter.OnTimeScaleChanged();
        }
    }

    public static void SetGlobalFxAnimationSpeed(M2CombatCharacterBase caster, float speed)
    {
        // The caster and speed are stored before any character re-applies its speeds, so every
        // refresh below sees the new values.
        mGlobalFxAnimationSpeedCaster = caster;
        mGlobalFxAnimationSpeed = speed;

        OrbitGameObject orbit = OrbitGameObject.Instance;
        if (orbit != null && !orbit.Data.TouchMode)
        {
            // The camera follows only NPC casters, and only outside touch mode. A null caster
            // returns the camera to its normal target.
            if (caster != null)
            {
                if (caster.Type == M2ObjectType.Npc || caster.Type == M2ObjectType.BreakInNpc)
                {
                    OrbitGameObject.Instance.SetTarget(caster, 7, 37.5f);
                }
            }
            else
            {
                OrbitGameObject.Instance.ResetTarget();
            }
        }

        WorldMgr wmgr = WorldMgr.Instance;

        // Every listed object type re-applies its speeds. Types not listed keep their current
        // speeds.
        wmgr.ForEachObject(M2ObjectType.Player, TimeScaleChanged);
        wmgr.ForEachObject(M2ObjectType.Monster, TimeScaleChanged);
        wmgr.ForEachObject(M2ObjectType.Npc, TimeScaleChanged);
        wmgr.ForEachObject(M2ObjectType.BreakInPlayer, TimeScaleChanged);
        wmgr.ForEachObject(M2ObjectType.BreakInNpc, TimeScaleChanged);
        wmgr.ForEachObject(M2ObjectType.Friend, TimeScaleChanged);
        wmgr.ForEachObject(M2ObjectType.Enemy, TimeScaleChanged);
        wmgr.ForEachObject(M2ObjectType.Pet, TimeScaleChanged);
        wmgr.ForEachObject(M2ObjectType.BreakInPet, TimeScaleChanged);
        wmgr.ForEachObject(M2ObjectType.CombatTownBuilding, TimeScaleChanged);
        wmgr.ForEachObject(M2ObjectType.BreakInMonster, TimeScaleChanged);
        wmgr.ForEachObject(M2ObjectType.Summon, TimeScaleChanged);
    }
    
    #region Events
    public virtual void OnHarvestComplete()
    {
    }
    
    public virtual void OnSuccessSkill(ISkillCollider collider, ISkillCharacter target)
    {
        // Each successful hit is reported to the stage action controller with the caster and
        // collider.
        LevelController.Instance.StageActionController.AddAcionSkillCast(collider.Caster, collider);  
    }

    public virtual void SetDamaged(ISkillCollider collider, int damage, bool applyStiff)
    {
        // Forced moves follow only hits that staggered, on characters with avoidance enabled and
        // not flagged as giant.
        if (!applyStiff)
        {
            return;
        }

        if (!MoveSystem.EnableAvoidance)
        {
            return;
        }

        if (IsGiantMonster)
        {
            return;
        }

        ISkillColliderInfo colliderInfo = collider.ColliderInfo;
        if (colliderInfo == null)
        {
            return;
        }

        HitForceType forceType = colliderInfo.HitForceType;

        // A complete pull moves the target to the attacker's pull position, or onto the attacker
        // when none is given.
        if (forceType == HitForceType.PULL_COMPLETE)
        {
            Vector3 pullPos;
            M2CombatCharacterBase attacker = collider.Caster.Owner;
            if (!attacker.GetPullPosition(this, out pullPos))
            {
                pullPos = attacker.Tm.position;
            }

            Vector3 pullDirVector = pullPos - Tm.position;
            float moveDuration = GM2Enum.STIFF_MOVE_DURATION;
            MoveSystem.SetForce(pullDirVector, moveDuration, true);
        }
        else if (forceType == HitForceType.PULL_NORMAL)
        {
            M2CombatCharacterBase attacker = collider.Caster.Owner;
            float minimumDistance = attacker.GetMinimumDistance(this);
            Vector3 pullDirVector = attacker.Tm.position - Tm.position;
            Vector3 pullVector;
            // If a full pull step would bring the target closer than the attacker's minimum
            // distance, it goes to the pull position instead. Example: 3 apart with a 1-unit step
            // and a 2.5 minimum gives 2 < 2.5, so the pull position is used.
            if (pullDirVector.magnitude - GM2Enum.STIFF_DEFAULT_DISTANCE < minimumDistance)
            {
                Vector3 pullPos;
                if (!attacker.GetPullPosition(this, out pullPos))
                {
                    pullPos = attacker.Tm.position;
                }
                pullVector = pullPos - Tm.position;
            }
            else
            {
                pullVector = pullDirVector.normalized * GM2Enum.STIFF_DEFAULT_DISTANCE;
            }
            float moveDuration = GM2Enum.STIFF_MOVE_DURATION;
            MoveSystem.SetForce(pullVector, moveDuration, true);
        }
        else if (forceType == HitForceType.PUSH_LONG && Type == M2ObjectType.Monster)
        {
            if (MoveSystem.AvoidancePriority > 10)
            {
                float pushDistance = GM2Enum.STIFF_PUSH_LONG_DISTANCE;
                float moveDuration = GM2Enum.STIFF_MOVE_DURATION;
                Vector3 pushVector = (Tm.position - collider.Pos).normalized * pushDistance;
                MoveSystem.SetForce(pushVector, moveDuration);
            }
        }
        else if (forceType == HitForceType.PUSH_HARD || Type == M2ObjectType.Monster)
        {
            if (MoveSystem.AvoidancePriority > 10)
            {
                float pushDistance = GM2Enum.STIFF_PUSH_DISTANCE;
                float moveDuration = GM2Enum.STIFF_MOVE_DURATION;
                // The push points from the collider's position through this character.
                Vector3 pushVector = (Tm.position - collider.Pos).normalized * pushDistance;
                MoveSystem.SetForce(pushVector, moveDuration);
            }
        }
    }

    #region EventsDetail
    private IEnumerator Co_DeathLoop()
    {
        // The navigation agent is turned off first, so the coroutine can move the transform
        // freely.
        MoveSystem.Agent.enabled = false;

        if (mShadowComponent != null)
        {
            mShadowComponent.gameObject.SetActive(false);
        }

        float duration = 1f;
        float time = duration;

        // Each fly-away death arcs differently, from a random backward and upward speed over one
        // second.
        float backwardPower = UnityEngine.Random.Range(7f, 10f);
        float upPower = UnityEngine.Random.Range(3f, 10f);

        Vector3 startScale = Tm.localScale;
        // Movement uses scaled Time.deltaTime, so the flight follows the game's time scale.
        while (time > 0)
        {
            Tm.position -= Tm.forward * backwardPower * Time.deltaTime;
            Tm.position += Vector3.up * upPower * Time.deltaTime;

            yield return null;
            time -= Time.deltaTime;
        }

        float alpha = 1.0f;
        while (alpha > 0)
        {
            // Alpha drops by the frame time each frame, so the fade takes about one second.
            alpha -= Time.deltaTime / 1.0f;
            PartsSystem.SetAlpha(alpha);
            yield return null;
        }
        // Alpha is reset before deactivation, so the parts are opaque again when the object is
        // next enabled.
        PartsSystem.ResetAlpha();
        gameObject.SetActive(false);
    }

    // reasonSkillId -1 for unknown reason
    public virtual void SetDead(int reasonSkillId, ISkillCharacter killer = null)
    {
        // Effects and casting are removed first, so no buff or pending cast outlives the
        // character.
        RemoveAllAffectSkills();
        DisableCasting();

        // Movement and action are reset before the death animation, so a stale skill cannot move
        // the corpse.
        MoveSystem.StopMove();
        MoveSystem.Reset();
        ActionSystem.Reset();

        StopAllSkillFxs();

        bool flyDeath = false;
        // A flying death needs both a character that allows it and a killing skill whose FLY_DEATH
        // flag is set.
        if (AvailableDeathLoop)
        {
            if (reasonSkillId > 0)
            {
                Skill_Data skillData = M2TableDB.Skill.GetDataByID(reasonSkillId);

                if (skillData.ID > 0 && StringExt.ToBool(skillData.FLY_DEATH))
                {
                    flyDeath = true;
                }
            }
        }

        if (flyDeath)
        {
            AnimSystem.DeathLoop();
            StartCoroutine(Co_DeathLoop());
        }
        else
        {
            AnimSystem.Death();

            // A configured death fx replaces the knockback push.
            if (mDeathSkillFx != null)
            {
                FireSkillFx(mDeathSkillFx, true, true);
            }
            else
            {
                // do kockback
                if (!IsGiantMonster)
                {
                    Vector3 pushVector = -Tm.forward;

                    const float pushPowerMin = 1.5f;
                    const float pushPowerMax = 2.5f;
                    const float moveDuration = 0.5f;

                    // Only roughly normal-scale characters are pushed randomly; scaled-up ones get
                    // a zero-length force.
                    if (Tm.localScale.x <= 1.1f)
                    {
                        pushVector *= UnityEngine.Random.Range(pushPowerMin, pushPowerMax);
                    }

                    MoveSystem.SetForce(pushVector, moveDuration, true, float.PositiveInfinity);
                }
                else
                {
                    MoveSystem.SetForce(float.PositiveInfinity, true);
                }
            }
        }

        // These three are turned back on by OnResurrect.
        MoveSystem.SetEnableAgent(false);
        MoveSystem.SetEnableAvoidance(false);
        SetCollider(false);

        // Health and status UI are removed. OnResurrect spawns them again.
        UIMgr.DespawnUIObject<UIHealthBar>(ref mHealthBar);
        UIMgr.DespawnUIObject<UIStatusIconList>(ref mStatusIconList);

        // Detaches the listener on the effect list, so later effect changes no longer reach this
        // character's UI.
        SkillEffectSystem.OnChangeSkillEffectList = null;

        // Outside synchronised play the client decides PvP callbacks, corpse removal and class
        // change itself. In synchronised play only neutral characters fade out here.
        if (!GBattleZoneHelper.IsSyncContents())
        {
            if (GBattleZoneHelper.IsPvpContents())
            {
                LevelController.Instance.OnDeadCharacterAsyncPvP(this, killer);
            }
            
            // Friendly corpses stay. Flying and giant deaths handle their own removal.
            if (Layer != SceneLayer.Friend && !flyDeath && !IsGiantMonster)
            {
                mCoroutineDisappear = StartCoroutine(Co_WaitForDisappear());
            }

            // A positive id means this death turns the character into another class.
            int changeablePcClassId = LevelController.Instance.PcClassChangeManager.GetChangeablePcClassId(this);
            if (changeablePcClassId > 0)
            {
                LevelController.Instance.PcClassChangeManager.ChangeClass(this, changeablePcClassId);
            }
        }
        else if (CharacterNetwork.Team == BattleTeamType.NEUTRAL)
        {
            mCoroutineDisappear = StartCoroutine(Co_WaitForDisappear());
        }

        // The level is notified in every mode, after the mode-specific handling.
        LevelController.Instance.OnDeadCharacter(this);

        if (GBattleZoneHelper.IsAsyncDeckBattleContents())
        {
            // In async deck battles the dead character is removed from both the friendly and the
            // enemy deck records.
            LevelController.Instance.SummonManager.RemoveAsyncDeckBattleDeck(ObjectKey);
            LevelController.Instance.RemoveAsyncDeckBattleDeckEnemy(ObjectKey);
        }
    }

    public void DespawnHealthBar()
    {
        UIMgr.DespawnUIObject<UIHealthBar>(ref mHealthBar);
    }

    private IEnumerator Co_WaitForDisappear()
    {
        // The corpse waits for the death motion and then the configured corpse time, both in
        // scaled time.
        yield return new WaitForSeconds(AnimSystem.GetDeathMotionDuration());
        yield return new WaitForSeconds(M2SharedConfig.Instance.CORPSE_DURATION);

        if (mShadowComponent != null)
        {
            mShadowComponent.gameObject.SetActive(false);
        }

        float alpha = 1.0f;
        while (alpha > 0)
        {
            alpha -= Time.deltaTime / 1.0f;
            PartsSystem.SetAlpha(alpha);
            yield return null;
        }
        PartsSystem.ResetAlpha();
        // The handle is cleared only after the fade finishes, so OnResurrect can still stop a fade
        // in progress.
        gameObject.SetActive(false);

        mCoroutineDisappear = null;
    }

    public void Attack(Transform target)
    {
        Attack(target.position);
    }

    public virtual void Attack(Vector3 target)
    {
        // The character turns toward the point before attacking, so the attack fx starts facing
        // it.
        LookAt(target);
        TryAttack();
    }

    public virtual bool UpdateDashAttack(ICombatable forceTarget = null)
    {
        return false;
    }

    public virtual void BaseTryUseSkill(int slotIndex)
    {
        TryUseSkill(slotIndex);
    }
    #endregion
    #endregion

    #region Ownership
    void UpdateSkillMainTarget(SkillSlotInfo skill)
    {
        // While a cast bar is showing, the target picked when the cast began is kept.
        if (IsCastingSkill())
        {
            return;
        }

        if (skill.AIType == SkillAIType.HEAL)
        {
            UpdateHealTarget(skill.SkillDesc);
        }
        else
        {
            UpdateMainAttackTarget(skill.SkillDesc, true);
        }
    }

    void UpdateHealTarget(SkillFxDesc skillFxDesc)
    {
        if (skillFxDesc != null)
        {
            // The search range is never below 1.5. Only the facing changes; mMainTarget is left as
            // it was.
            float range = Mathf.Max(skillFxDesc.GetRange(ScaleFactor, 0), 1.5f);

            ICombatable target = GCombatHelper.FindNearestHealTarget(this, range);

            if (target != null )
            {
                if (target.IsAlive)
                {
                    LookAt(target.Tm);
                }
            }
        }
    }

    void UpdateMainAttackTarget(SkillFxDesc skillFxDesc, bool forceLookAtMainTarget)
    {
        // The target is cleared first, so a failed search leaves none.
        mMainTarget = null;

        if (skillFxDesc != null)
        {
            float animMoveDist = AnimSystem.GetAnimationMoveDistance(skillFxDesc.Data.MotionName);
            // Range includes how far the motion itself moves the character, with a floor of 3.
            float maxRange = Mathf.Max(skillFxDesc.GetRange(ScaleFactor, animMoveDist), 3);

            // A taunting character takes priority over the nearest enemy, which in turn takes
            // priority over the nearest environment object.
            ICombatable target = AISystem.TauntTarget;

            if (target == null)
            {
                target = GCombatHelper.FindNearestTarget(this, maxRange, AITargetChangeType.LOWEST_DEGREE, false);
            }
            
            if (target == null)
            {
                target = GCombatHelper.FindNearestEnvironment(this, maxRange, AITargetChangeType.LOWEST_DEGREE, false);
            }
            
            if (target != null)
            {
                if (target.IsAlive)
                {
                    // Under AI control, an attack task aimed at another object is switched to the
                    // new target so AI and skill agree.
                    if (!AISystem.IsManualMode())
                    {
                        TaskType currentTaskType = TaskSystem.GetCurrentTaskType();
                        if (TaskHelper.IsAttackTargetTask(currentTaskType))
                        {
                            ICombatable currentAttackTarget = TaskHelper.GetTaskTarget(this);
                            if (currentAttackTarget != null && currentAttackTarget.ObjectKey != target.ObjectKey)
                            {
                                TaskHelper.AddAttackTask(this, target);
                            }
                        }
                    }
                    
                    mMainTarget = target;
                    if (forceLookAtMainTarget)
                    {                   
                        LookAt(target.Tm);
                    }
                }
            }
        }
    }

    public void UpdateWarpMainTarget(SkillFxData skillFxData)
    {
        if (mMainTarget != null)
        {
            if (skillFxData.WarpAttack)
            {
                LookAt(mMainTarget.Tm);

                Vector3 position;
                // Warps only when the target is out of reach. The destination is placed on the
                // navmesh and a partial path stops at the nearest reachable point; if nothing is
                // reachable the warp is skipped.
                if (!mMainTarget.IsInRange(this, 1.5f + skillFxData.WarpOffset, out position))
                {
                    // Example: range 2 with the target at the origin and this character at (5,0,0)
                    // puts the destination at (2,0,0).
                    float range = 1.5f + skillFxData.WarpOffset + mMainTarget.BoundSize;
                    position = Tm.position - mMainTarget.Tm.position;
                    if (IgnoreHeight || mMainTarget.IsHeightIgnored)
                    {
                        position.y = 0;
                    }
                    // The destination lies on the line from the target toward this character, at
                    // the computed range.
                    position = position.normalized * range + mMainTarget.Tm.position;

                    int navMeshMask = MoveSystem.Agent.areaMask;

                    NavMeshHit hit;
                    if (NavMesh.SamplePosition(position, out hit, Mathf.Infinity, navMeshMask))
                    {
                        position = hit.position;
                    }

                    NavMeshPath path = new NavMeshPath();
                    if (NavMesh.CalculatePath(Tm.position, position, navMeshMask, path))
                    {
                        // A complete path ends at its last corner, which is the reachable point
                        // nearest the destination.
                        if (path.status != NavMeshPathStatus.PathPartial)
                        {
                            position = path.corners[path.corners.Length - 1];
                        }
                        else
                        {
                            if (!NavMesh.Raycast(Tm.position, position, out hit, navMeshMask))
                            {
                                position = hit.position;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        return;
                    }

                    // The warp is an interpolated move over WarpDuration, not a teleport.
                    MoveSystem.MoveInterpolate(position, skillFxData.WarpDuration);
                }
            }
        }
    }

    #region Server-side
    protected virtual bool TryAttack(int syncId = 0, int comboIdx = 0)
    {
        // A proc check follows only attacks that actually fired.
        bool attacked = FireAttackSkillFx(syncId, comboIdx);

        if (attacked)
        {
            TryProcSkill();
        }

        return attacked;
    }

    protected bool TryProcSkill()
    {
        return true;
    }
    #endregion

    public bool TryHarvest(M2Gathering gathering)
    {
        if (IsDead)
        {
            return false;
        }
        
        // A second harvest while one is running is refused.
        if (ActionSystem.State == ActionState.Harvest)
        {
            return false;
        }

        if (!GCharacterHelper.CanHarvet(this))
        {
            return false;
        }

        // A duration of zero or less means this character cannot harvest the node.
        float harvestDuration = gathering.GetHarvestDuration(this);
        if (harvestDuration <= 0)
        {
            return false;
        }
        
        // Movement stops immediately so the harvest starts in place.
        MoveSystem.Stop(true);

        mTargetGathering = gathering;
        // The node is reserved before the action starts. The Harvest exit in OnActionStateChanged
        // releases the reservation unless it harvests again.
        mTargetGathering.AddReserveHarvest(this);

        LookAt(mTargetGathering.Tm);

        if (VisibleGatheringTool)
        {
            PartsSystem.EquipGatheringTool(GetGatheringToolMeshName(mTargetGathering), 100);
        }
        else
        {
            PartsSystem.EquipGatheringEffect();
        }

        // Harvest completion and repeats are handled when the Harvest action state ends.
        ActionSystem.Harvest(harvestDuration);

        UIMgr.Instance.SpawnGatheringProgress(ref mGatheringProgress, this);
        mGatheringProgress.ShowProgress(harvestDuration);

        return true;
    }
    #endregion

    #region initialization
    public void InitSkill(BaseClassData classData, bool IsBattleZone = true)
    {
        if (!IsBattleZone)
        {
            // Outside battle zones the skill system is initialised with no skills.
            SkillSystem.InitSkill(this, null, null, null, null);
        }
        else
        {
            List<SkillData> activeSkillList = classData.GetActiveSkillList();
            List<SkillData> signatureSkillList = classData.GetSignatureSkillList();
            // The passive list is copied, so AddRange does not change the list classData returned.
            List<SkillData> passiveSkillList = new List<SkillData>(classData.GetPassiveSkillList());
            if (classData.AdditionPassiveSkillList != null)
            {
                passiveSkillList.AddRange(classData.AdditionPassiveSkillList);
            }

            SkillSystem.InitSkill(this, activeSkillList, signatureSkillList, passiveSkillList, classData.GetProcSkill());
        }
    }

    public void InitSkillSet(ClassSkillSet skillSet)
    {
        // No proc skill is passed for skill sets.
        SkillSystem.InitSkill(this, skillSet.ActiveSkillList, skillSet.SignatureOrBustSkillList, skillSet.PassiveSkillList, null);
    }

    public void InitActionAnim()
    {
        // Loads combo and skill motions, then the death and spawn fx that depend on them.
        InitActionAnim(true);
        InitDeathSkillFx();
        InitSpawnSkillFx();
    }

    void InitDeathSkillFx()
    {
        SkillFxDesc skillFxDesc = null;
        StringBuilder fxKey = new StringBuilder();
        fxKey.Append("DEATH_");
        fxKey.Append(BossIntroTagName);
        // The tagged key is tried first. Example: the NORMAL tag looks up "DEATH_NORMAL", then
        // plain "DEATH".
        skillFxDesc = SkillFxManager.Instance.QuerySkillFxDesc(this, fxKey.ToString());
        if (skillFxDesc == null) {
            skillFxDesc = SkillFxManager.Instance.QuerySkillFxDesc(this, "DEATH");
        }
        // A death fx counts only if it has a motion, which becomes the death animation.
        if (skillFxDesc != null && !skillFxDesc.Data.MotionName.IsNullOrEmtpyOrZero())
        {
            mDeathSkillFx = skillFxDesc;
            AnimSystem.SetDeathAnim(skillFxDesc.Data.MotionName);
        }
        else
        {
            mDeathSkillFx = null;
        }
    }

    public SkillFxDesc GetDeathSkillFx()
    {
        return mDeathSkillFx;
    }

    void InitSpawnSkillFx()
    {
        SkillFxDesc skillFxDesc = SkillFxManager.Instance.QuerySkillFxDesc(this, "SPAWN");
        // Only a spawn fx with a motion is kept, and its motion is registered as a custom action
        // animation.
        if (skillFxDesc != null && !skillFxDesc.Data.MotionName.IsNullOrEmtpyOrZero())
        {
            mSpawnSkillFx = skillFxDesc;
            AnimSystem.AddCustomActionAnimList(new List<string>() { skillFxDesc.Data.MotionName });
        }
        else
        {
            mSpawnSkillFx = null;
        }
    }

    public bool PlaySpawnFx()
    {
        // Returns true whenever a spawn fx is configured, whether or not the fire produced an fx.
        if (mSpawnSkillFx != null)
        {
            FireSkillFx(mSpawnSkillFx, true, true);
            return true;
        }
        return false;
    }

    public virtual void InitActionAnim(bool isBattleZone)
    {
        List<string> animNameList = new List<string>();
        List<SkillFxDesc> comboAttackDescs = new List<SkillFxDesc>();

        string[] comboKeys = new string[]{
            "ATK01", "ATK02", "ATK03", "ATK04", "ATK05", "ATK06", "ATK07", "ATK08", "ATK09", "ATK10" };

        // Combo steps are looked up in order and stop at the first missing key, so a gap ends the
        // combo there.
        foreach (string comboKey in comboKeys)
        {
            SkillFxDesc skillFxDesc = SkillFxManager.Instance.QuerySkillFxDesc(this, comboKey);

            if (skillFxDesc == null)
            {
                break;
            }
            comboAttackDescs.Add(skillFxDesc);
            if (!skillFxDesc.Data.MotionName.IsNullOrEmtpyOrZero()
                && !animNameList.Contains(skillFxDesc.Data.MotionName))
            {
                animNameList.Add(skillFxDesc.Data.MotionName);
            }
        }

        // Outside battle zones only combo motions are loaded.
        if (isBattleZone)
        {
            {
                List<SkillSlotInfo> activeSkills = SkillSystem.GetAvailableActiveSkillList();
                for (int i = 0; i < activeSkills.Count; ++i)
                {
                    SkillFxDesc activeSkillDesc = activeSkills[i].SkillDesc;
                    if (activeSkillDesc != null
                        && !activeSkillDesc.Data.MotionName.IsNullOrEmtpyOrZero()
                        && !animNameList.Contains(activeSkillDesc.Data.MotionName))
                    {
                        animNameList.Add(activeSkillDesc.Data.MotionName);
                    }
                }
            }

            SkillSlotInfo signatureSkill = SkillSystem.GetSignatureSkill();
            if (signatureSkill != null && signatureSkill.SkillDesc != null)
            {
                animNameList.Add(signatureSkill.SkillDesc.Data.MotionName);
            }

            SkillSlotInfo burstSkill = SkillSystem.GetBurstSkill();
            if (burstSkill != null && burstSkill.SkillDesc != null)
            {
                animNameList.Add(burstSkill.SkillDesc.Data.MotionName);
            }
        }

        // Combo actions are set whether or not animations are loaded.
        ActionSystem.InitComboAction(comboAttackDescs);

        // Combat town buildings get combo actions but no action animations.
        if (Type != M2ObjectType.CombatTownBuilding)
        {
            AnimSystem.InitActionAnim(animNameList);
        }
    }

    public void InitBossIntroAnim()
    {
        List<string> animNameList = new List<string>();
        List<SkillFxDesc> bossIntroDescs = new List<SkillFxDesc>();

        // In town battles a TOWNINTRO fx replaces the numbered boss intro.
        if (WorldMgr.Instance.IsTownBattle)
        {
            SkillFxDesc desc = SkillFxManager.Instance.QuerySkillFxDesc(this, "TOWNINTRO");
            if (desc != null)
            {
                bossIntroDescs.Add(desc);
                animNameList.Add(desc.Data.MotionName);
            }
        }

        if (bossIntroDescs.Count <= 0)
        {
            StringBuilder strBulder = new StringBuilder();
            // Example: tag BOSS and i = 0 give "BOSSINTRO_BOSS_01"; the {1:00} format pads the
            // step to two digits.
            string format = "BOSSINTRO_{0}_{1:00}";
            string tagName = BossIntroTagName;
            const int MAX_BOSSINTRO_FX = 10;

            for (int i = 0; i < MAX_BOSSINTRO_FX; ++i)
            {
                strBulder.Clear();
                strBulder.AppendFormat(format, tagName, i + 1);

                SkillFxDesc desc = SkillFxManager.Instance.QuerySkillFxDesc(this, strBulder.ToString().ToUpper());
                if (desc == null)
                {
                    // If the tagged intro has no first step, the search restarts once at step 1
                    // with the NORMAL tag. Setting i to -1 before continue makes the next
                    // iteration 0.
                    if (i == 0 && tagName != "NORMAL")
                    {
                        i = i - 1;
                        tagName = "NORMAL";
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }

                bossIntroDescs.Add(desc);
                if (!desc.Data.MotionName.IsNullOrEmtpyOrZero()
                    && !animNameList.Contains(desc.Data.MotionName))
                {
                    animNameList.Add(desc.Data.MotionName);
                }
            }
        }
        // Intro actions and motions are registered even when the lists are empty.
        ActionSystem.InitBossIntroAction(bossIntroDescs);
        AnimSystem.AddCustomActionAnimList(animNameList);
    }
    #endregion

    public virtual bool TryUseSkill(int slotIndex)
    {
        // The skill at the slot index goes through the common checks in TryUseSkillSlot.
        SkillSlotInfo skillSlot = SkillSystem.GetSkillSlot(slotIndex);

        bool used = TryUseSkillSlot(skillSlot);

        return used;
    }

    public bool TryUseSignatureSkill()
    {
        SkillSlotInfo skillSlot = SkillSystem.GetSignatureSkill();

        bool used = TryUseSkillSlot(skillSlot);

        return used;
    }

    public virtual bool TryUseBurstSkill()
    {
        // The base class offers no burst skill. Subclasses override this to provide one.
        return false;
    }

    public virtual bool ActivateBurstSkill()
    {
        SkillSlotInfo skillSlot = SkillSystem.GetBurstSkill();

        if (TryUseSkillSlot(skillSlot))
        {
            return true;
        }

        return false;
    }

    IEnumerator Co_ActivateBurstSkill()
    {
        // The wing appears when the burst starts and stays for as long as the SpecialSkill action
        // state lasts.
        PartsSystem.SetWingVisible(true, 0.2f);

        while (ActionSystem.State == ActionState.SpecialSkill) {
            yield return null;
        }

        PartsSystem.SetWingVisible(false, 0.2f);

        // The wing-off effect depends on the attribute: LIGHT uses one fx, every other attribute
        // the other.
        if (Attribute == ClassAttribute.LIGHT)
        {
            Fx.CreateAndPlay("ETC_FX@Wing_OFF2", Tm, FxUsage.StageEtc);
        }
        else
        {
            Fx.CreateAndPlay("ETC_FX@Wing_OFF3", Tm, FxUsage.StageEtc);
        }
    }

    public bool CanAvailableSkill(SkillSlotInfo slotInfo, bool isRemoteCall = false)
    {
        // Death and a missing slot are checked before the global freeze and crowd control.
        if (IsDead)
        {
            return false;
        }

        if (slotInfo == null)
        {
            return false;
        }

        // While a global freeze of zero speed is active, only its caster may use skills.
        if (GlobalFxAnimationSpeed <= 0.0f && GlobalFxAnimationSpeedCaster != this)
        {
            return false;
        }

        // SILENCE_BURST blocks every skill here, not only burst skills.
        if (IsCced(CcType.SILENCE_BURST))
        {
            return false;
        }

        if (IsDisableCced())
        {
            return false;
        }

        // Remote casts bypass the local cooldown check because the owner already validated them.
        if (!slotInfo.IsAvailable() && !isRemoteCall)
        {
            return false;
        }

        // Burst and signature skills need the special-skill action slot. All other kinds need the
        // normal skill slot.
        switch (slotInfo.GetSkillKind())
        {
            case SkillKind.BURST:
            case SkillKind.SIGNATURE:
                if (!ActionSystem.CanSpecialSkill)
                {
                    return false;
                }
                break;

            case SkillKind.NORMAL:
            default:
                if (!ActionSystem.CanSkill)
                {
                    return false;
                }
                break;
        }

        return true;
    }

    public void SendToBattleServerSkillCastReq(byte roomObjId, int skillID, int seed, int syncId)
    {
        // The packet carries the position and yaw at send time plus the current target's room id.
        CBPacket.CBSkillCastReqPacket sendPacket = new CBPacket.CBSkillCastReqPacket();
        sendPacket.AttackerKey = roomObjId;
        sendPacket.SkillId = skillID;
        sendPacket.RandomSeed = seed;
        sendPacket.Position = this.transform.position.ToSharedVector3();
        sendPacket.Rotation = this.transform.rotation.eulerAngles.y;
        sendPacket.TargetId = GetTargetRoomObjId();
        sendPacket.SyncId = syncId;

        M2Network.GBattleServer.Instance.Send(sendPacket);
        // The last sent position is recorded after the packet goes out.
        CharacterNetwork.NetworkSendPosition = this.transform.position;
    }

    /// <summary>
    /// A skill id of 0 means no request is reserved.
    /// </summary>
    int mSkillCastReqSkillId = 0;
    int mSkillCastReqSyncId = 0;

    private void ReserveSkillCastReq(int skillId, int syncId)
    {
        mSkillCastReqSkillId = skillId;
        mSkillCastReqSyncId = syncId;
    }

    private void ClearSkillCastReq()
    {
        mSkillCastReqSkillId = 0;
        mSkillCastReqSyncId = 0;
    }

    private void SendSkillCastReqIfReserved()
    {
        if (mSkillCastReqSkillId == 0)
        {
            return;
        }

        // The random seed is read when the request is sent, not when it was reserved.
        SendToBattleServerSkillCastReq(RoomObjId, mSkillCastReqSkillId, CombatRandom.GetSeed(), mSkillCastReqSyncId);
        ClearSkillCastReq();
    }

    protected bool TryUseSkillSlot(SkillSlotInfo slotInfo, bool isRemoteCall = false, int syncId = 0)
    {
        // On failure nothing is reserved or fired.
        if (!CanAvailableSkill(slotInfo, isRemoteCall))
        {
            return false;
        }

        bool isSyncMode = GBattleZoneHelper.IsSyncContents();
        bool isServer = IsServer();

        if (isSyncMode)
        {
            if (isServer)
            {
                if (!isRemoteCall)
                {
                    // The local owner generates a fresh sync id. Remote calls keep the id that
                    // came from the server.
                    syncId = GenerateSkillFxSyncId(slotInfo.SkillData);
                }

                // Only the owning client chooses a target in synchronised play.
                UpdateSkillMainTarget(slotInfo);
            }
            else
            {
                // A non-owning client does not choose a target; it follows the owner's cast.
                mMainTarget = null;
            }
        }
        else
        {
            UpdateSkillMainTarget(slotInfo);
        }

        // The cast request is held here and sent by FireSkillFx just before skillFx.Fire(). That
        // way the packet goes out only when the fx is really going to fire.
        if (isSyncMode && isServer)
        {
            // The request is reserved rather than sent, so FireSkillFx sends it only on the path
            // that reaches Fire.
            ReserveSkillCastReq((int)slotInfo.SkillData.SkillId, syncId);
        }

        // Anything that is not a NORMAL skill goes through the special-skill action slot.
        bool special = slotInfo.GetSkillKind() != SkillKind.NORMAL;
        if (!FireSkillFx(slotInfo.SkillData, true, special, syncId))
        {
            //FireSkillFx 함수내에서 실패하는 요소가 존재한다면 Send에 문제가 없도록 reset
            ClearSkillCastReq();
            return false;
        }

        // Also cleared on success, in case the fire path never reached the send.
        ClearSkillCastReq();

        LevelController.Instance.OnActivateSkill(this, slotInfo);
        // The shared calculator records the cast with the battle field type and the current level
        // tick.
        SharedCombatCalculator.CastSkill(this, (int)slotInfo.SkillData.SkillId, GBattleZoneHelper.GetCurrentBattleFieldType(), LevelController.Instance.GetElapasedTick(), null);

        // The cooldown starts here, and its result is stored on the fx that was just made current.
        mCurSkillFx.ResetCool = SkillSystem.ActivateSkill(slotInfo, isSyncMode);

        TryProcSkill();

        // EVENT
        GCombatHelper.NotifyUseSkill(this, slotInfo);

        // Using a skill ends a harvest task in progress.
        if (TaskHelper.IsHarvestTask(this))
        {
            TaskSystem.ClearAllTask();
        }

        if (slotInfo.GetSkillKind() == SkillKind.BURST)
        {
            // Only burst skills start the wing coroutine.
            StartCoroutine(Co_ActivateBurstSkill());
        }

        if (AISystem != null)
        {
            // A used skill cancels AI retreat.
            AISystem.CancelRetreatAI();
        }

        return true;
    }

    public bool TryUsePassiveAdvancedSkill(M2Client.SkillData skillData, bool isRemoteCall = false, int syncId = 0)
    {
        // Passive advanced skills do not go through CanAvailableSkill; FireSkillFx's own checks
        // and rate roll decide.
        if (skillData == null)
        {
            return false;
        }

        bool isServer = IsServer();

        if (GBattleZoneHelper.IsSyncContents())
        {
            if (isServer && !isRemoteCall)
            {
                syncId = GenerateSkillFxSyncId(skillData);
            }
        }

        if (FireSkillFx(skillData, false, false, syncId))
        {
            // The request is sent after firing rather than reserved. Without a sync id, as outside
            // synchronised play, nothing is sent.
            if (isServer && syncId > 0)
            {
                SendToBattleServerSkillCastReq(RoomObjId, skillData.SkillTableId, CombatRandom.GetSeed(), syncId);
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Fx that owns the current action and camera. It is usually also in mSkillFxs.
    /// </summary>
    SkillFx mCurSkillFx = null;
    /// <summary>
    /// Every fired fx until it finishes. UpdateSkillFx advances them and RemoveFinishedSkillFx
    /// releases them.
    /// </summary>
    List<SkillFx> mSkillFxs = new List<SkillFx>();

    public SkillFx CurSkillFx {
        get { return mCurSkillFx; }
        set {
            // The previous fx is asked to stop before the new one becomes current.
            StopCurSkillFx();
            mCurSkillFx = value;
            ApplyAttackSpeedToSkillFxs();
        }
    }

    public bool FireAttackSkillFx(int syncId, int comboIdx)
    {
        if (IsDead)
        {
            return false;
        }

        // A nonzero syncId means a replicated attack, which is allowed even when MoveSystem
        // currently refuses actions.
        if (syncId == 0 && !MoveSystem.CanAction)
        {
            return false;
        }
    
        // A comboIdx of 0 or less means continue the local combo. A positive index is one-based
        // and selects that step directly, as sent by remote attacks.
        SkillFxDesc skillFxDesc = comboIdx <= 0 ? ActionSystem.NextAttackSkillFxDesc : ActionSystem.GetAttackSkillFxDesc(comboIdx - 1);

        if (skillFxDesc == null)
        {
            return false;
        }

        // The attack always picks a target and turns to face it before firing.
        UpdateMainAttackTarget(skillFxDesc, true);

        SkillFx skillFx = FireSkillFx(skillFxDesc, true, false, syncId);
        if (skillFx == null)
        {
            return false;
        }

        return true;
    }

    public bool FireSkillFx(SkillData skillData, bool isMain, bool isSpecial = false, int syncId = 0)
    {
        if (skillData == null)
        {
            return false;
        }

        Skill_Data skillTableData = skillData.SkillTableData;
        // A table row without SKILL_FX is rejected before the dead and action checks.
        if (skillTableData == null || string.IsNullOrEmpty(skillTableData.SKILL_FX))
        {
            return false;
        }

        if (IsDead)
        {
            return false;
        }

        // Only main fires compete for the action slot. Sub-skills and passives fire alongside the
        // current action.
        if (isMain)
        {
            if (isSpecial)
            {
                if (!ActionSystem.CanSpecialSkill)
                {
                    return false;
                }
            }
            else if(skillData != null)
            {
                if (!ActionSystem.CanSkill)
                {
                    return false;
                }
            }
            else
            {
                if (!MoveSystem.CanAction)
                {
                    return false;
                }
            }
        }

        switch (skillData.Type)
        {
            case SkillType.PASSIVE:
            case SkillType.PASSIVE_ADVANCED:
                // Passive skills fire only when a roll of 0–99 falls below the computed rate in
                // percent. Example: a rate of 30 fires on rolls 0–29.
                if (UnityEngine.Random.Range(0, 100) >= SharedCombatCalculator.CalculateSkillRate(skillData))
                {
                    return false;
                }
                break;
        }

        // A skill with no visual fx is applied directly as an effect through a passive collider.
        if (skillTableData.SKILL_FX.IsNullOrEmtpyOrZero())
        {
            PassiveSkillCollider collider = new PassiveSkillCollider(this, skillData);
            SkillEffectSystem.ActivateSkillEffect(collider);
        }
        else
        {
            // The fx named in the table is fired with the skill data attached.
            SkillFx skillFx = FireSkillFx(skillTableData.SKILL_FX, skillData, isMain, isSpecial, syncId);
            if (skillFx == null)
            {
                return false;
            }
        }

        // Sub-skills follow both the fx path and the passive-collider path, but only after the
        // main effect succeeded.
        ActivateSubSkill(skillData, syncId);

        return true;
    }

    public bool ActivateSubSkill(M2Client.SkillData skillData, int syncId = 0)
    {
        Skill_Data skillTableData = skillData.SkillTableData;
        if (skillTableData == null)
        {
            return false;
        }

        bool activated = false;

        SkillEffectSubSkillConditionType subSkillConditionType = SkillEffectHelper.GetSubSkillConditionType(skillData);
        // SUB_SKILL2 is tried only when the first sub-skill activated.
        if (ActivateSubSkillByCondition(skillData, skillTableData.SUB_SKILL, subSkillConditionType, syncId, 1))
        {
            activated = true;
            
            // The second sub-skill's sync ids start after all ids used by the first. This matches
            // the reserve count in GenerateSkillFxSyncId, so both sides number ticks the same way.
            int syncIdInc = 1 + SkillEffectHelper.GetSubSkillActivationCount(skillData, subSkillConditionType);
            ActivateSubSkillByCondition(skillData, skillTableData.SUB_SKILL2, 
                SkillEffectHelper.GetSubSkillCondition2Type(skillData), syncId, syncIdInc);
        }

        return activated;
    }

    private bool ActivateSubSkillByCondition(M2Client.SkillData skillData, string subSkillName, 
        SkillEffectSubSkillConditionType condition, int syncId = 0, int syncIdInc = 0)
    {
        if (subSkillName.IsNullOrEmtpyOrZero())
        {
            return false;
        }

        Skill_Data subSkillTableData = M2TableDB.Skill.GetDataByNAME(subSkillName);
        if (subSkillTableData == null)
        {
            return false;
        }

        // The parent's sync id is offset by syncIdInc through SkillFxSync. Without SkillFxSync the
        // result is 0.
        int nextSkillFxSyncId = IncreaseSkillFxSyncId(syncId, syncIdInc);

        switch (condition)
        {
            case SkillEffectSubSkillConditionType.NONE:
                {
                    // An unconditional sub-skill fires once, right away, as a non-main fx.
                    FireSkillFx(new SkillData(subSkillTableData, skillData, skillData.ClassData), false, false, nextSkillFxSyncId);
                    return true;
                }

            case SkillEffectSubSkillConditionType.EVERY_SECOND:
                {
                    // An EVERY_SECOND sub-skill is queued for UpdateSubSkillCheckTimes instead of
                    // firing now.
                    AddSubSkillCheckTime(skillData, subSkillTableData, nextSkillFxSyncId);
                    return true;
                }
        }

        // Any other condition type activates nothing.
        return false;
    }

    public SkillFx FireSkillFx(SkillFxDesc skillFxDesc, bool isMain = true, bool isSpecial = false, int syncId = 0)
    {
        if (skillFxDesc == null || skillFxDesc.Info == null)
        {
            return null;
        }

        // Fired without SkillData, so the action system treats it as a plain attack.
        SkillFx skillFx = SkillFxManager.Instance.QuerySkillFx(this, skillFxDesc.Info);
        SkillFx skillFxResult =  FireSkillFx(skillFx, null, isMain, isSpecial, syncId);

        return skillFxResult;
    }

    protected SkillFx FireSkillFx(string skillName, SkillData skillData, bool isMain, bool isSpecial = false, int syncId = 0)
    {
        // The fx is queried by name for this character.
        SkillFx skillFx = SkillFxManager.Instance.QuerySkillFx(this, skillName);

        return FireSkillFx(skillFx, skillData, isMain, isSpecial, syncId);
    }

    private SkillFx FireSkillFx(SkillFx skillFx, SkillData skillData, bool isMain, bool isSpecial, int syncId = 0)
    {
        if (skillFx == null)
        {
            return null;
        }

        // Penetration is rolled per fire as a percent. Example: a PENETRATION_RATE of 25 forces
        // penetration on rolls 0–24.
        bool isPenetration = UnityEngine.Random.Range(0, 100) < Stat.PENETRATION_RATE;
        if (isPenetration)
        {
            skillFx.ForcePenetration();
        }

        // SkillData and the sync id are set before Fire, so the fx and the reserved packet both
        // see them.
        skillFx.SkillData = skillData;
        skillFx.SkillFxSyncId = syncId;

        if (skillData != null && skillData.IsSignatureOrBustSkill)
        {
            // Signature and burst fx get a common fx by character type: players and friends get
            // the burst one, NPCs the signature one. Other types get the signature one only in
            // synchronised play.
            if (Type == M2ObjectType.Player || Type == M2ObjectType.Friend)
            {
                skillFx.CommonFx = @"DATA_PREFAB@COMMON_FX_BURST";
            }
            else if (Type == M2ObjectType.Npc)
            {
                skillFx.CommonFx = @"DATA_PREFAB@COMMON_FX_SIGNATURE";
            }
            else if (GBattleZoneHelper.IsSyncContents())
            {
                skillFx.CommonFx = @"DATA_PREFAB@COMMON_FX_SIGNATURE";
            }
        }
        else
        {
            skillFx.CommonFx = null;
        }

        if (isMain)
        {
            // A main fx stops the previous current fx before taking its place.
            StopCurSkillFx();

            mCurSkillFx = skillFx;
            ApplyAttackSpeedToSkillFxs();
        }

        // Must run after the sync id is set and before Fire(), so the server receives the cast
        // with the same id the local fx uses.
        SendSkillCastReqIfReserved();

        skillFx.Fire();

        // Special fires take the special-skill slot. Main skill fires take the skill slot.
        // Non-main skill fires take no slot. Fires without SkillData count as attacks, flagged as
        // replicated when a sync id is present.
        if (isSpecial)
        {
            bool ok = ActionSystem.SpecialSkill(skillFx.ActionTime);
            if (!ok)
            {
                Debug.LogErrorFormat("SpecialSkill 실패 {0}, Move :{1}, Action {2}",
                skillFx.Data.Name, MoveSystem.State, ActionSystem.State);
            }
        }
        else
        {
            if (skillData != null)
            {
                if (isMain)
                {
                    bool ok = ActionSystem.Skill(skillFx.ActionTime);
                    if (!ok)
                    {
                        Debug.LogErrorFormat("Skill 실패 {0}, Move :{1}, Action {2}",
                        skillFx.Data.Name, MoveSystem.State, ActionSystem.State);
                    }
                }
            }
            else
            {
                bool ok = ActionSystem.Attack(skillFx.ActionTime, syncId > 0);
                if (!ok)
                {
                    Debug.LogErrorFormat("Attack 실패 {0}, Move :{1}, Action {2}",
                    skillFx.Data.Name, MoveSystem.State, ActionSystem.State);
                }
            }
        }

        // Every fired fx is tracked until it finishes, whatever its role.
        mSkillFxs.Add(skillFx);

        // Only synchronised fx, those with a nonzero id, are remembered for later lookup by sync
        // id.
        if (syncId != 0)
        {
            AddRecentUsedSkillFx(skillFx);
        }

        return skillFx;
    }

    public SkillFx FirePerformanceSkillFx(string skillName, bool useCamera = true)
    {
        // Performance fx skip all availability checks and go straight to the fx and the action.
        SkillFx skillFx = SkillFxManager.Instance.QuerySkillFx(this, skillName);
        if (skillFx == null)
        {
            return null;
        }

        if (!skillFx.Data.MotionName.IsNullOrEmtpyOrZero())
        {
            AnimSystem.AddCustomActionAnimList(new List<string>() { skillFx.Data.MotionName } );
        }

        // With the camera in use, the fx becomes current. Without it, any camera on the fx is
        // stopped before firing.
        if (useCamera)
        {
            StopCurSkillFx();
            mCurSkillFx = skillFx;
        }

        skillFx.SkillData = null;

        if (!useCamera)
        {
            if (skillFx.Camera != null)
            {
                skillFx.Camera.StopCamera();
            }
        }

        skillFx.Fire();

        if (mSkillFxs == null)
        {
            mSkillFxs = new List<SkillFx>();
        }

        mSkillFxs.Add(skillFx);

        // The action system is reset and the motion is played directly.
        ActionSystem.Reset();
        AnimSystem.SetAction(skillFx.Data.MotionName);

        MoveSystem.SetAction(skillFx.ActionCancellableTime, skillFx.IgnoreNavAgent, true);

        return skillFx;
    }

    #region Statu Fx
    /// <summary>
    /// One status fx per active effect. AddStatusFx fills it and RemoveStatusFx and
    /// ClearAllStatusFxs empty it.
    /// </summary>
    protected Dictionary<ISkillEffect, Fx> mStatusFxs = new Dictionary<ISkillEffect, Fx>();

    void AddStatusFx(ISkillEffect effect)
    {
        var colliderInfo = effect.ColliderInfo;
        if (colliderInfo == null)
        {
            return;
        }

        SkillFxData skillFxData = colliderInfo.Owner.Data;
        // Effects whose fx data names no status fx get no entry.
        if (string.IsNullOrEmpty(skillFxData.StatusFx))
        {
            return;
        }

        Fx fx = SkillFxHelper.SpawnStatusFx(this, skillFxData);

        if (fx != null)
        {
            mStatusFxs[effect] = fx;
        }
    }

    void RemoveStatusFx(ISkillEffect effect)
    {
        Fx fx;
        if (mStatusFxs.TryGetValue(effect, out fx))
        {
            // The fx is stopped without forcing it and then dropped from the map.
            fx.Stop(false);

            mStatusFxs.Remove(effect);
        }
    }

    void ClearAllStatusFxs(bool immediately)
    {
        var itr = mStatusFxs.GetEnumerator();

        // Every fx is stopped before the map is cleared.
        while (itr.MoveNext())
        {
            var item = itr.Current;
            item.Value.Stop(immediately);
        }
        
        mStatusFxs.Clear();
    }
    #endregion

    public void _FireSkillFx(SkillFx skillFx, string commonFx, bool isMain, float speed)
    {
        if (skillFx == null)
        {
            return;
        }

        // Refused while no action is allowed or during a dash task.
        if (!MoveSystem.CanAction)
        {
            return;
        }

        if (TaskHelper.IsDashTask(this))
        {
            return;
        }

        if (!string.IsNullOrEmpty(skillFx.Data.MotionName))
        {
            AnimSystem.AddCustomActionAnimList(new List<string>() { skillFx.Data.MotionName });
        }

        skillFx.CommonFx = commonFx;

        // A main fire retargets without forcing a turn, becomes current and sets the attack speed
        // directly. That value lasts until ApplyAllStats computes it from stats again.
        if (isMain)
        {
            bool healSkillFx = false;
            if (skillFx.SkillData != null)
            {
                healSkillFx = skillFx.SkillData.SkillTableData.AI_TYPE == SkillAIType.HEAL.ToString();
            }

            if (healSkillFx)
            {
                UpdateHealTarget(new SkillFxDesc(skillFx.Info));
            }
            else
            {
                UpdateMainAttackTarget(new SkillFxDesc(skillFx.Info), false);
            }

            StopCurSkillFx();

            mCurSkillFx = skillFx;

            mAttackSpeed = speed;
            ApplyAttackSpeed();
        }

        skillFx.Fire();

        if (skillFx.SkillData != null)
        {
            if (isMain)
            {
                ActionSystem.Skill(skillFx.ActionTime);
            }
        }
        else
        {
            // Fx without SkillData play as attacks, whether or not they are main.
            ActionSystem.Attack(skillFx.ActionTime);
        }

        if (mSkillFxs == null)
        {
            mSkillFxs = new List<SkillFx>();
        }

        mSkillFxs.Add(skillFx);

        if (skillFx.SkillData != null)
        {
            // Sub-skills fire with sync id 0 on this path.
            ActivateSubSkill(skillFx.SkillData);
        }
    }

    public void StopCurSkillFx(bool immediately = false)
    {
        if (mCurSkillFx == null)
        {
            return;
        }

        // Despite the name, this is true when there is no motion. Without an immediate request,
        // only motion-less fx are stopped; animated ones play out.
        bool hasMotion = string.IsNullOrEmpty(mCurSkillFx.Data.MotionName);
        if (!hasMotion || immediately)
        {
            mCurSkillFx.StopFire(immediately);

            // Fx finished by the stop are released right away.
            RemoveFinishedSkillFx();
        }
    }

    public void StopAllSkillFxs(bool immediately = false)
    {
        if (mSkillFxs == null)
        {
            return;
        }

        // An immediate stop during a motion also resets the animation, movement and action, so the
        // character does not stay in a stopped pose.
        if (immediately && mCurSkillFx != null && !mCurSkillFx.Data.MotionName.IsNullOrEmtpyOrZero())
        {
            AnimSystem.ResetAnimation();
            MoveSystem.Reset();
            ActionSystem.Reset();
        }

        for (int i = 0; i < mSkillFxs.Count; ++i)
        {
            mSkillFxs[i].StopFire(immediately);
        }

        RemoveFinishedSkillFx();
    }

    void RemoveFinishedSkillFx()
    {
        // The index advances only when nothing is removed, so removal does not skip entries.
        for (int i = 0; i < mSkillFxs.Count; )
        {
            if (mSkillFxs[i].Finished)
            {
                // Finished fx are returned to SkillFxManager before being dropped from the list.
                SkillFxManager.Instance.ReleaseSkillFx(mSkillFxs[i]);
                mSkillFxs.RemoveAt(i);
            }
            else
            {
                ++i;
            }
        }

        // The current fx is cleared once it finishes, even if it was already removed from the
        // list.
        if (mCurSkillFx != null && mCurSkillFx.Finished)
        {
            mCurSkillFx = null;
        }
    }

    public bool UpdateSkillFx()
    {
        if (mSkillFxs == null || mSkillFxs.Count <= 0) {
            return false;
        }

        for (int i = 0; i < mSkillFxs.Count; ++i)
        {
            // All fx advance before any are released.
            mSkillFxs[i].Advance();
        }

        RemoveFinishedSkillFx();

        return true;
    }

    public bool NeedUpdateSkillFx()
    {
        // True while any fx is tracked.
        if (mSkillFxs != null && mSkillFxs.Count > 0)
        {
            return true;
        }

        return false;
    }
    #region weapon & armor trail
    //xft.xweapontrail
    public Dictionary<string, Transform> BoneMap
    {
        get { return PartsSystem.BoneMap; }
    }

    public Xft.XWeaponTrail PrimaryWeaponTrail
    {
        get { return PartsSystem.PrimaryWeaponTrail; }
    }
    
    public Xft.XWeaponTrail SecondaryWeaponTrail
    {
        get { return PartsSystem.SecondaryWeaponTrail; }
    }

    public void DeactivateTrail()
    {
        // Each trail is reset before it is deactivated.
        if (PrimaryWeaponTrail != null) {
            PrimaryWeaponTrail.Reset();
            PrimaryWeaponTrail.Deactivate();
        }

        if (SecondaryWeaponTrail != null) {
            SecondaryWeaponTrail.Reset();
            SecondaryWeaponTrail.Deactivate();
        }
    }
    #endregion

    public bool CheckSkillFxHit(ISkillCollider collider)
    {
        // Characters without stats, and dead ones, are never hit.
        if (mStat == null)
        {
            return false;
        }

        if (IsDead)
        {
            return false;
        }

        ISkillColliderInfo colliderInfo = collider.ColliderInfo;
        if (colliderInfo == null)
        {
            return false;
        }

        // ON_ENTER colliders damage a character once per damage id. Later overlaps with the same
        // id are ignored.
        if (colliderInfo.HitProcessType == HitProcessType.ON_ENTER)
        {
            if (DamageSystem.WasDamagedFrom(collider.DamageId))
            {
                return false;
            }

            DamageSystem.RegisterDamagedId(collider.DamageId, collider.SkillFxId, collider.ActivateSkillEffect);
            return true;
        }
        else if (GBattleZoneHelper.IsSyncContents())
        {
            return false;
        }
        else
        {
            return RegisterSkillColliderOfProcessType(collider);
        }
    }

    /// <summary>
    /// A process-type collider with the frame it last overlapped this character.
    /// </summary>
    struct ColliderProcessInfo
    {
        public ISkillCollider Collider;
        public int HitFrame;
    }

    private bool RegisterSkillColliderOfProcessType(ISkillCollider collider)
    {
        ISkillColliderInfo colliderInfo = collider.ColliderInfo;
        if (colliderInfo == null)
        {
            return false;
        }

        HitProcessType type = colliderInfo.HitProcessType;
        // Types at or beyond MAX_TRIGGER have no list slot and are rejected.
        if (type >= HitProcessType.MAX_TRIGGER)
        {
            return false;
        }
        
        ColliderProcessInfo colliderProcessInfo = new ColliderProcessInfo();
        colliderProcessInfo.Collider = collider;
        colliderProcessInfo.HitFrame = Time.frameCount;

        // Created with one list slot per process type.
        if (mColliderProcessInfoLists == null)
        {
            mColliderProcessInfoLists = new List<ColliderProcessInfo>[(int)HitProcessType.MAX_TRIGGER];
        }

        {
            List<ColliderProcessInfo> colliderInfoList = mColliderProcessInfoLists[(int)type];
            if (colliderInfoList == null)
            {
                colliderInfoList = new List<ColliderProcessInfo>();
                colliderInfoList.Add(colliderProcessInfo);

                mColliderProcessInfoLists[(int)type] = colliderInfoList;
                
                // The first collider of a type counts as a new hit.
                return true;
            }

            for (int i = 0; i < colliderInfoList.Count; ++i)
            {
                ColliderProcessInfo old = colliderInfoList[i];
                // A collider already registered just refreshes its hit frame and returns false, so
                // its effect is not applied twice.
                if (old.Collider == collider)
                {
                    colliderInfoList[i] = colliderProcessInfo;

                    return false;
                }
            }
            // A collider not yet listed counts as a new hit. Example: a collider overlapping for
            // three frames returns true, then false, false, and is removed in the first LateUpdate
            // after a frame without overlap.
            colliderInfoList.Add(colliderProcessInfo);
        }

        return true;
    }

    /// <summary>
    /// Indexed by HitProcessType and filled lazily by RegisterSkillColliderOfProcessType.
    /// </summary>
    List<ColliderProcessInfo>[] mColliderProcessInfoLists = null;

	private void UpdateSkillCollidersOfProcessType()
	{
		if (mColliderProcessInfoLists == null)
		{
			return;
		}

		// Entries refreshed this frame have HitFrame equal to frameCount, so they survive this
		// LateUpdate.
		int frameCount = Time.frameCount;
        for (HitProcessType type = HitProcessType.ON_ENTER; type < HitProcessType.MAX_TRIGGER; ++type)
		{
            List<ColliderProcessInfo> colliderInfoList = mColliderProcessInfoLists[(int)type];
            if (colliderInfoList == null)
            {
                continue;
            }

            for (int i = colliderInfoList.Count - 1; i >= 0; --i)
            {
                ColliderProcessInfo colliderProcessInfo = colliderInfoList[i];
				// Entries not refreshed on the current frame have stopped overlapping, so their
				// per-process effect is removed. The loop runs backward so RemoveAt is safe.
				if (colliderProcessInfo.HitFrame < frameCount)
				{
					ISkillCollider colliderInfo = colliderProcessInfo.Collider;
                    SkillEffectSystem.RemoveSkillEffectOfProcessType(colliderInfo);

					colliderInfoList.RemoveAt(i);
				}
			}
		}
	}
    
    #region FxQueue
    /// <summary>
    /// Shared by all characters and sized through SetFxQueueSize.
    /// </summary>
    static protected FxQueue mFxQueue = new FxQueue(GM2Enum.MAX_FX_COUNT_HIGH);
    /// <summary>
    /// Shared hit fx queue that every character pushes into through QueueHitFx.
    /// </summary>
    static protected FxQueue mHitFxQueue = new FxQueue(GM2Enum.MAX_HIT_FX_COUNT_HIGH);
    /// <summary>
    /// Per-character hit fx queue. OnDespawn clears it.
    /// </summary>
    protected FxQueue mPrivateHitFxQueue = new FxQueue(GM2Enum.MAX_HIT_FX_COUNT);

    public static void ClearFxQueue()
    {
        // Only the shared hit queue is cleared, not the general fx queue or any per-character
        // queue.
        mHitFxQueue.Clear();
    }

    public static void SetFxQueueSize(int size)
    {
        mFxQueue.SetSize(size);
    }

    public static void SetHitFxQueueSize(int size)
    {
        mHitFxQueue.SetSize(size);
    }

    public void QueueFx(Fx fx)
    {
        mFxQueue.Push(fx);
    }

    /// <summary>
    /// Hit fx go into both the per-character queue and the shared queue, so each queue enforces its
    /// own limit.
    /// </summary>
    public void QueueHitFx(Fx fx)
    {
        mPrivateHitFxQueue.Push(fx);
        mHitFxQueue.Push(fx);
    }
    
    #endregion
    public virtual int CurComboIndex
    {
        get { return ActionSystem.ComboIndex; }
    }
    #region CombatRandom
    /// <summary>
    /// Combat random generator. SetRandomSeed reseeds it, and cast requests read its seed.
    /// </summary>
    LinearRandom mCombatRandom = new LinearRandom();

    public LinearRandom CombatRandom
    {
        get { return mCombatRandom; }
    }

    /// <summary>
    /// ATK_RND loaded from the PC class, NPC class or monster table, depending on the stat path.
    /// </summary>
    protected int mAtkRnd;
    public virtual int ATK_Rnd { get { return mAtkRnd; } }

    /// <summary>
    /// Set from equipment, the monster BLOCKABLE flag, or a positive BLK in tutorials.
    /// </summary>
    bool mShieldEquipped;
    public bool ShieldEquipped { get { return mShieldEquipped; } }

    public int TargetChangeRate
    {
        get
        {
            return (int)AISystem.TargetChangeRate;
        }
    }

    public void SetRandomSeed(int seed)
    {
        // An existing generator is reseeded rather than replaced.
        if (mCombatRandom != null)
        {
            mCombatRandom.SetSeed(seed);
        }
        else
        {
            mCombatRandom = new LinearRandom(seed);
        }
    }

    #endregion

    /// <summary>
    /// Exists only after InitSync, which InitComponent calls in synchronised content.
    /// </summary>
    public SkillFxSync SkillFxSync { get; protected set; }

    public virtual bool IsAffectableFromOthersSkillEffect {
        get { return true; }
    }

    private void InitSync()
    {
        // An existing sync object is reused and initialised again.
        if (SkillFxSync == null)
        {
            SkillFxSync = new SkillFxSync(this);
        }

        SkillFxSync.Init();
    }

    private void UninitSync()
    {
        // Called from OnDespawn. The object is kept so the next InitSync can reuse it.
        if (SkillFxSync != null)
        {
            SkillFxSync.Uninit();
        }
    }

    private void AddRecentUsedSkillFx(SkillFx skillFx)
    {
        // Without SkillFxSync nothing is recorded.
        if (SkillFxSync != null)
        {
            SkillFxSync.AddRecentUsedSkillFx(skillFx);
        }
    }

    private SkillFx GetRecentUsedSkillFx(int syncId)
    {
        // Without SkillFxSync no fx can be found by sync id.
        if (SkillFxSync == null)
        {
            return null;
        }

        return SkillFxSync.GetRecentUsedSkillFx(syncId);
    }

    protected int GenerateSkillFxSyncId(M2Client.SkillData skillData)
    {
        if (skillData == null)
        {
            return 0;
        }

        Skill_Data skillTableData = skillData.SkillTableData;
        if (skillTableData == null)
        {
            return 0;
        }

        // Reserves one sync id per expected sub-skill activation. SUB_SKILL2 is only counted when
        // SUB_SKILL exists, matching ActivateSubSkill, which only tries the second after the first
        // fires.
        int reserveCount = 0;
        if (!skillTableData.SUB_SKILL.IsNullOrEmtpyOrZero())
        {
            reserveCount += SkillEffectHelper.GetSubSkillActivationCount(skillData, SkillEffectHelper.GetSubSkillConditionType(skillData));
            if (!skillTableData.SUB_SKILL2.IsNullOrEmtpyOrZero())
            {
                reserveCount += SkillEffectHelper.GetSubSkillActivationCount(skillData, SkillEffectHelper.GetSubSkillCondition2Type(skillData));
            }
        }

        // Example: an EVERY_SECOND SUB_SKILL with five activations and no SUB_SKILL2 reserves 5
        // ids after the one returned.
        return GenerateSkillFxSyncId(reserveCount);
    }

    protected int GenerateSkillFxSyncId(int reserveCount = 0)
    {
        // Returns 0 without SkillFxSync, which FireSkillFx treats as an unsynchronised fire.
        if (SkillFxSync == null)
        {
            return 0;
        }

        return SkillFxSync.GenerateSkillFxSyncId(reserveCount);
    }

    protected void RevertSkillFxSyncId(int generatedId)
    {
        if (SkillFxSync != null)
        {
            SkillFxSync.RevertSkillFxSyncId(generatedId);
        }
    }

    protected int IncreaseSkillFxSyncId(int syncId, int inc = 1)
    {
        // Returns 0 without SkillFxSync, so sub-skills outside synchronised play get id 0.
        if (SkillFxSync == null)
        {
            return 0;
        }

        return SkillFxSync.IncreaseSkillFxSyncId(syncId, inc);
    }

    #region Damage

    void PreProcessDamage(ISkillCharacter attacker, ref int damage, AttackResult resultType, int defendedRate)
    {
        if (damage < 0)
        {
            // Negative damage is clamped to zero before it is metered or applied.
            damage = 0;
        }

        // Dealt and received damage are metered before any HP change.
        GBattleZoneHelper.AddDamageMeter(attacker, damage);
        GBattleZoneHelper.AddRecvDamageMeter(this, damage);

        int prevDamage;
        // Rates of 0 or 100 and above skip the defence meters.
        if (defendedRate > 0 && defendedRate < 100)
        {
            if (resultType == AttackResult.DEFEND_NORMAL || resultType == AttackResult.DEFEND_SMART)
            {
                // Caps the rate at 100 so the divisor below is never negative. Rates of 100 or
                // more are skipped above, so the divisor is never zero.
                defendedRate = Mathf.Min(defendedRate, 100);

                // Recovers the pre-defence damage from the reduced amount, so the parried or
                // blocked share can be metered. Example: 60 damage at a 40% defended rate gives 60
                // * 100 / 60 = 100, so 40 is recorded. The cast to long keeps damage * 100 from
                // overflowing int.
                prevDamage = (int)((long)damage * 100 / (100 - defendedRate));
                if (resultType == AttackResult.DEFEND_NORMAL)
                {
                    GBattleZoneHelper.AddParryDamageMeter(this, prevDamage - damage);
                }
                else if (resultType == AttackResult.DEFEND_SMART)
                {
                    GBattleZoneHelper.AddBlockDamageMeter(this, prevDamage - damage);
                }
            }
        }

        if (resultType == AttackResult.EVASION)
        {
            // Evade count 기록
            GBattleZoneHelper.AddEvadeCountMeter(this, 1);
        }

        // HP before the hit, compared later to detect the moment of death.
        int prevHP = Stat.CUR_HP;

        bool hasRune = (Stat.CUR_RUNE > 0);

        if (hasRune)
        {
            // A rune shield absorbs damage before HP does. Example: 50 damage against 30 rune
            // gives 30 to the rune and 20 to HP.
            int runeDamage = Mathf.Min(damage, Stat.CUR_RUNE);
            int hpDamage = damage - runeDamage;

            Stat.CUR_RUNE = Stat.CUR_RUNE - runeDamage;
            Stat.CUR_HP = Stat.CUR_HP - hpDamage;

            if (Stat.CUR_RUNE <= 0)
            {
                SkillEffectSystem.RemoveSkillEffect(EffectType.RUNE_SHIELD);
            }
        }
        else
        {
            // Without a rune the full damage goes to HP.
            Stat.CUR_HP = Stat.CUR_HP - damage;
        }

        if (GBattleZoneHelper.IsSyncContents())
        {
            // In synchronised play the client never lets HP reach zero locally. Death in that mode
            // has to come from elsewhere, not from this subtraction.
            Stat.CUR_HP = Mathf.Max(1, Stat.CUR_HP);
        }

        if (Type == M2ObjectType.Player)
        {
            // should be invincible
            if (LevelController.Instance.IsTutorialMode)
            {
                int pcInvincibleHpPercent = LevelController.Instance.PcInvincibleHpPercent;
                // Tutorial floor for the player: if HP falls below the configured percent of
                // MAX_HP, it is raised back to that percent. Example: 20% of 1000 restores HP to
                // 200.
                if (pcInvincibleHpPercent > 0 && Stat.CUR_HP * 100 / Stat.MAX_HP < pcInvincibleHpPercent)
                {
                    Stat.CUR_HP = Stat.MAX_HP * pcInvincibleHpPercent / 100;
                }
            }
        }
        else if (Type == M2ObjectType.Npc)
        {
            // should be invincible
            if (LevelController.Instance.IsTutorialMode)
            {
                int npcInvincibleHpPercent = LevelController.Instance.NpcInvincibleHpPercent;
                // NPCs get the same tutorial HP floor, using their own percent.
                if (npcInvincibleHpPercent > 0 && Stat.CUR_HP * 100 / Stat.MAX_HP < npcInvincibleHpPercent)
                {
                    Stat.CUR_HP = Stat.MAX_HP * npcInvincibleHpPercent / 100;
                }
            }
        }

        // Fires only on the hit that crosses from alive to dead. PostProcessDamage then calls
        // SetDead once and clears the flag.
        if (prevHP > 0 && Stat.CUR_HP <= 0)
        {
            mDeadTrigger = true;
        }

        // A silenced character that is hit loses its APPLY_FIXSTATE_KNOCKDOWN effect.
        if (IsCced(CcType.SILENCE))
        {
            SkillEffectSystem.RemoveSkillEffect(EffectType.APPLY_FIXSTATE_KNOCKDOWN);
        }
    }

    public virtual void ProcessDamage(ICombatInfo baseAttacker, AttackResultInfo result, int damage, AttackProcessFlags flags)
    {
        ISkillCharacter attacker = baseAttacker as ISkillCharacter;

        // Attacker may be null when the combat info is not a skill character.
        PreProcessDamage(attacker, ref damage, result.Type, result.DamageDefendedRate);

        // Damage verification runs only when the flags are exactly Instant. The stagger check
        // below tests the Instant bit instead.
        if (flags == AttackProcessFlags.Instant)
        {
            LevelController.Instance.StageActionController.CheckVerifyDamage(this, attacker, result, damage);
        }

        LevelController.Instance.StageActionController.AddBossRecvedDamage(this, damage);

        // The skill system sees the result type for event-driven skills.
        SkillSystem.OnEventOccur(result.Type, false);

        bool instant = (flags & AttackProcessFlags.Instant) != AttackProcessFlags.None;

        UIDamageEffectMgr.Instance.AddDamage(this, baseAttacker, result, damage);

        // Only results ordered after EVASION flash and can stagger. NONE and EVASION skip this
        // block.
        if (result.Type > AttackResult.EVASION)
        {
            Fx.CreateAndPlay("ETC_FX@HIT_ADD_COLOR", Tm, FxUsage.StageEtc);
            
            if (instant)
            {
                if (result.SkillCollider != null && result.SkillCollider.ColliderInfo != null)
                {
                    bool stiffApplied = false;

                    HitType hitType = result.SkillCollider.ColliderInfo.HitType;
                    if (!TaskHelper.IsDashTask(this) && CanPlayHitAnimation(hitType))
                    {
                        float stiffAdj = 0;

                        if (result.SkillId > 0)
                        {
                            Skill_Data skillData = M2TableDB.Skill.GetDataByID(result.SkillId);

                            // Stiffen chance in percent, clamped at 0. It is 100 minus the skill
                            // resist, plus the attacker's STIFFEN_RATE, plus the skill's
                            // adjustment. Example: resist 70, rate 10, adjustment 5 gives 45, so
                            // StiffRandom must be below 45.
                            stiffAdj = Mathf.Max(0, 100 - mSkillStiffResistParam + attacker.Stat.STIFFEN_RATE + skillData.STIFFEN_RATE_ADJ);
                        }
                        else
                        {
                            stiffAdj = Mathf.Max(0, 100 - mComboStiffResistParam + attacker.Stat.STIFFEN_RATE);
                        }

                        // StiffRandom is compared against the computed chance, so a larger chance
                        // staggers more often.
                        if (result.StiffRandom < stiffAdj)
                        {
                            StopCurSkillFx();

                            LookAt(result.SkillCollider);

                            float hitAniDuration = AnimSystem.GetHitAniDuration(hitType);
                            // The stiff lasts as long as the hit animation for that hit type.
                            ActionSystem.SetStiff(hitAniDuration, hitType);

                            stiffApplied = true;
                        }
                    }

                    // A forced move applies only when the stagger did, since SetDamaged returns
                    // early otherwise.
                    SetDamaged(result.SkillCollider, damage, stiffApplied);
                }
            }
        }

        // Death and hit reactions run after all damage bookkeeping.
        PostProcessDamage(result, attacker);
    }

    void PostProcessDamage(AttackResultInfo result, ISkillCharacter attacker)
    {
        if (mDeadTrigger)
        {
            if (IsOrganism)
            {
                // Non-organisms do not trigger the killer's dialog.
                UIBalloonDialog.ShowBalloonDialog(attacker.Owner.BalloonDialog, UIBalloonDialog.EventType.Enemy_Die);
            }

            if (result.SkillCollider != null)
            {
                LookAt(result.SkillCollider);
            }            

            // Killing the last goal object starts the finish camera, except in async deck battles.
            // Tower defense and PPS war start it when this character's layer is fully defeated.
            if (LevelController.Instance.IsGoalObject(ObjectKey) && LevelController.Instance.IsLastGoalObject() 
                && !GBattleZoneHelper.IsAsyncDeckBattleContents())
            {
                LevelController.Instance.StartFinishCamera(this);
            }
            else if (GBattleZoneHelper.StageType == StageType.TOWER_DEFENSE || GBattleZoneHelper.StageType == StageType.TOWER_DEFENSE_RAID || GBattleZoneHelper.StageType == StageType.PPS_WAR)
            {
                if (LevelController.Instance.IsLayerDefeated(this.IntLayer))
                {
                    LevelController.Instance.StartFinishCamera(this);   
                }
            }
             
            // SetDead runs before the trigger is cleared and gets the killing skill id, which
            // decides a flying death.
            SetDead(result.SkillId, attacker);
            mDeadTrigger = false;
        }
        else
        {
            // Surviving hits play a sound. The killing hit does not.
            PlayHitSound(result.Type);
        }

        if (AISystem != null) 
        {
            AISystem.OnHit(attacker);
        }

        if (ActionSystem.State == ActionState.Harvest)
        {
            // Any hit interrupts a harvest.
            ActionSystem.CancelAction(ActionSystem.State);
        }

        if (WorldMgr.Instance.IsTownBattle)
        {
            LevelController.Instance.ProcessTownBattleSpawnEnemyNpc(this);
        }
    }

    protected virtual void PlayHitSound(AttackResult resultType)
    {
        // Non-organisms make no hit sound.
        if (!IsOrganism)
        {
            return;
        }

        Vector3 hitSoundPos = Tm.position;

        switch (resultType)
        {
            case AttackResult.NONE:
                break;

            case AttackResult.EVASION:
                SoundMgr.Instance.Play3DSound(SoundGroup.SFX, "SE_BA_Attack_Sword02", hitSoundPos);
                break;

            case AttackResult.DEFEND_NORMAL:
                SoundMgr.Instance.Play3DSound(SoundGroup.SFX, "SE_BA_DF_Weapon01", hitSoundPos);
                break;

            case AttackResult.DEFEND_SMART:
                SoundMgr.Instance.Play3DSound(SoundGroup.SFX, "SE_BA_DF_Shield01", hitSoundPos);
                break;

            // CRITICAL is not listed, so it plays the default hit sound and then the critical
            // sound below.
            default:
                if (BasicForm != null)
                {
                    SoundMgr.Instance.PlayHitSound(BasicForm, hitSoundPos);
                }
                break;
        }

        if (resultType == AttackResult.CRITICAL)
        {
            SoundMgr.Instance.Play3DSound(SoundGroup.SFX, "SE_BA_HIT_Critical01", hitSoundPos);
        }
    }

    public void ProcessProtectDamage(ICombatInfo baseAttacker, CombatDamageResultData damageData)
    {
        // Protect damage is ignored on dead characters and skips stagger, forced moves and
        // verification.
        if (IsDead)
        {
            return;
        }

        int damage = damageData.FinalDamage;
        ISkillCharacter attacker = baseAttacker as ISkillCharacter;

        // The result is rebuilt from the damage data with its seed information.
        AttackResultInfo result = new AttackResultInfo(damageData, damageData.AttackStartSeed, damageData.PrevSeedUpdateCount);

        PreProcessDamage(attacker, ref damage, result.Type, damageData.DamageDefendedRate);

        LevelController.Instance.StageActionController.AddBossRecvedDamage(this, damage);

        UIDamageEffectMgr.Instance.AddDamage(this, baseAttacker, result, damage);

        PostProcessDamage(result, attacker);
    }
    #endregion

    public void SetCurrentStat(StatType statType, int amount)
    {
        // Writes into the current stats only, so ResetToBaseStat undoes it.
        UnitStatHelper.SetValue(Stat, statType, amount);
    }

    public BaseApplyEffectSkillInfo FindApplyEffectSkillInfo(Func<BaseApplyEffectSkillInfo, bool> condition)
    {
        return SkillEffectSystem.FindApplyEffectSkillInfo(condition);
    }

    public void RemoveApplyEffects(Func<BaseApplyEffectSkillInfo, bool> condition)
    {
        SkillEffectSystem.RemoveApplyEffects(condition);
    }

    public void ForceKill()
    {
        // Only a living character is killed. The reason -1 rules out a flying death.
        if (Stat.CUR_HP > 0)
        {
            Stat.CUR_HP = 0;
            SetDead(-1);
        }
    }

    public System.Action<int> OnResurrectFinished = null;
    public void ResurrectFinishCallback(Action<int> onResurrectFinished)
    {
        // A null argument is ignored, so passing null does not clear an existing callback.
        if (onResurrectFinished != null)
        {
            OnResurrectFinished = onResurrectFinished;
        }
    }

    public void ProcessSummonPet(int skillId, bool sync)
    {
        // In synchronised play the owner ignores synced summon requests.
        if (GBattleZoneHelper.IsSyncContents() && sync && IsServer())
            return;

        SkillSlotInfo skillSlot = SkillSystem.GetSkillSlotInfo(skillId);
        // The slot's ObjectKey identifies the pet to summon.
        LevelController.Instance.SummonManager.ProcessSummonPet(skillSlot.ObjectKey);
    }

    #region networkSpawn
    public void ProcessSpawnMonster(InstantEffectResult effectResult)
    {
        SkillData skillData = effectResult.Attacker.GetSkillInfo(effectResult.SkillId) as SkillData;
        int spawnRange = effectResult.Amount;
        int monsterIndex = effectResult.EffectIndex;
        
        // A negative effect index spawns nothing.
        if (monsterIndex >= 0)
        {
            // At least one monster is always spawned, even when MAX_COUNT is zero.
            int maxCount = Mathf.Max(1, (int)skillData.SkillTableData.MAX_COUNT);
            // The EFFECT_OBJECT entry at the effect index names the monster to spawn.
            string monsterNpcData = skillData.SkillTableData.EFFECT_OBJECT[monsterIndex];

            for (int i = 0; i < maxCount; ++i)
            {
                // Spawned monsters are scattered on a flat disc of radius Amount around the caster
                // and snapped to the navmesh.
                Vector3 pos = Tm.position + UnityEngine.Random.insideUnitCircle.ToVec3XZ() * spawnRange;

                NavMeshHit hit;
                if (NavMesh.SamplePosition(pos, out hit, Mathf.Infinity, NavMesh.AllAreas))
                {
                    pos = hit.position;
                }

                SpawnEventData eventData = new SpawnEventData();
                eventData.Hostile = true;
                M2Monster monster = WorldMgr.Instance.SpawnMonster(monsterNpcData, pos, Quaternion.identity, eventData);
                if (monster != null)
                {
                    // Each spawned monster is registered with the level.
                    LevelController.Instance.SpawnCharacter(monster);
                }
            }
        }
    }
    #endregion

    public void ProcessResurrect(int amount)
    {
        // A random dead NPC is picked from SummonManager. If none is found nothing happens.
        M2CombatCharacterBase deadNpc = LevelController.Instance.SummonManager.GetDeadRandomNpc(this);

        if (deadNpc != null)
        {
            // The amount is a percent of the revived NPC's MAX_HP. Example: 30 on 2000 MAX_HP
            // revives with 600 HP.
            amount = (int)deadNpc.Stat.MAX_HP * amount / 100;
            deadNpc.OnResurrect(amount);
            // The resurrection is recorded as a stage action.
            LevelController.Instance.StageActionController.AddActionResurrectSkill(deadNpc);
        }
    }

    public void OnResurrect(int amount)
    {
        // Living characters are not resurrected.
        if (!IsDead)
        {
            return;
        }

        // Stops the corpse fade so a revived character is not faded and deactivated afterwards.
        if (mCoroutineDisappear != null)
        {
            StopCoroutine(mCoroutineDisappear);
            mCoroutineDisappear = null;
            PartsSystem.ResetAlpha();
        }

        // HP is set to the given amount, not added to what is there.
        Stat.CUR_HP = amount;

        // Collider, agent and avoidance come back on, undoing SetDead.
        SetCollider(true);

        MoveSystem.SetEnableAgent(true);
        MoveSystem.SetEnableAvoidance(true);
        MoveSystem.Reset();
        AnimSystem.Resurrect();
        // The character is registered with SummonManager again.
        LevelController.Instance.SummonManager.SummonChararacter(ObjectKey);

        if (mShadowComponent != null)
        {
            mShadowComponent.gameObject.SetActive(true);
        }

        UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);
        // The new bars start hidden; UpdateUIVisibility shows them again when the character is
        // visible.
        mHealthBar.SafeSetActive(false);
        if (VisibleStatusIconList)
        {
            UIMgr.Instance.SpawnStatusIconList(ref mStatusIconList, this);
            mStatusIconList.SafeSetActive(false);
        }

        // The callback receives the HP amount after all state is restored.
        if (OnResurrectFinished != null)
        {
            OnResurrectFinished(amount);
        }

        if (GBattleZoneHelper.IsSyncContents())
        {
            // The owner gives a manually played player MANUAL and everything else IDLE. Other
            // clients keep IDLE and force any other state to MANUAL.
            if (IsServer())
            {
                if (Type == M2ObjectType.Player && LevelController.Instance.AutoPlayLevel == 0)
                {
                    AISystem.ChangeState(CharacterAIState.MANUAL);
                }
                else
                {
                    AISystem.ChangeState(CharacterAIState.IDLE);
                }
            }
            else
            {
                int aiState = AISystem.GetCurrentState();
                if ((CharacterAIState)aiState != CharacterAIState.IDLE)
                {
                    AISystem.ChangeState(CharacterAIState.MANUAL);
                }
            }
        }
        else
        {
            if (Type == M2ObjectType.Player && LevelController.Instance.AutoPlayLevel == 0)
            {
                AISystem.ChangeState(CharacterAIState.MANUAL);
            }
            else
            {
                AISystem.ChangeState(CharacterAIState.IDLE);
            }
        }
    }

    public void ResetSkillCoolTime(InstantEffectResult effectResult)
    {
        ISkillInfo skillInfo = effectResult.Attacker.GetSkillInfo(effectResult.SkillId);
        // The effect object at the effect index names the skill whose cooldown resets.
        string skillName = skillInfo.GetEffectObject(effectResult.EffectIndex);
        SkillSystem.ResetCoolTime(skillName);
    }

    public void ProcessTeleport(int amount, int angle)
    {
        // The direction is world forward rotated by angle on the XZ plane, not the character's
        // facing.
        Vector3 dir = VectorUtil.RotateAroundXZ(Vector3.forward, angle);
        Vector3 start = Tm.position;
        Vector3 end = start + dir * amount;

        NavMeshHit hit;
        if (NavMesh.SamplePosition(end, out hit, Mathf.Infinity, NavMesh.AllAreas))
        {
            // Teleports only along a navigable path. If the sample finds no point, the unsampled
            // end is used.
            end = hit.position;

            NavMeshPath path = new NavMeshPath();
            if (NavMesh.CalculatePath(start, end, NavMesh.AllAreas, path))
            {
                // In synchronised play the teleport ends here without warping; the position comes
                // from the network.
                if (GBattleZoneHelper.IsSyncContents())
                {
                    end = path.corners[path.corners.Length - 1];

                    return;
                }
                else
                {
                    Vector3 pos;
                    // Outside synchronised play the end is placed amount units along the path's
                    // corners when possible.
                    if (M2Util.GetPositionInPath(path.corners, amount, out pos))
                    {
                        end = pos;
                    }
                }
            }
            else
            {
                return;
            }
        }

        // Warp moves the agent without path following.
        MoveSystem.Agent.Warp(end);
    }

    public void ProcessHeal(ICombatInfo caster, int amount)
    {
        if (IsDead)
        {
            return;
        }

        if (IsCced(CcType.CANNOT_HEAL))
        {
            return;
        }

        // Zero and negative heals are ignored, so meters only record real heals.
        if (amount <= 0)
        {
            return;
        }

        // HP Count
        GBattleZoneHelper.AddRecvHealMeter(this, amount);
        GBattleZoneHelper.AddHealMeter(caster, amount);

        Stat.CUR_HP = Stat.CUR_HP + amount;

        // HP is clamped to MAX_HP after the heal is metered, so meters count the full amount.
        if (Stat.CUR_HP > Stat.MAX_HP)
        {
            Stat.CUR_HP = Stat.MAX_HP;
        }

        // Inactive characters get no floating label; the label callback receives the amount
        // instead.
        if (gameObject.activeSelf)
        {
            UIDamageEffectMgr.Instance.AddHeal(this, amount);
        }
        else
        {
            if (OnEffectLabelFinished != null)
            {
                OnEffectLabelFinished(amount, EffectLabelType.Heal);
            }
        }
    }

    public void ProcessHealByDamage(int healAmount)
    {
        // No dead or CANNOT_HEAL checks. This character is metered as both healer and receiver.
        Stat.CUR_HP = Mathf.Min((Stat.CUR_HP + healAmount), Stat.MAX_HP);

        // HP Count
        GBattleZoneHelper.AddHealMeter(this, healAmount);
        GBattleZoneHelper.AddRecvHealMeter(this, healAmount);

        UIDamageEffectMgr.Instance.AddHeal(this, healAmount);
    }

    public void ResetToBaseStat()
    {
        // Current HP and rune are carried over, so resetting buffs does not heal or restore
        // shields.
        int curHP = mStat.CUR_HP;
        int curRune = mStat.CUR_RUNE;

        mStat = BaseStat.Clone() as UnitStat;

        mStat.CUR_HP = curHP;
        mStat.CUR_RUNE = curRune;
    }

    public bool WasHitFrom(int skillFxId, bool checkActivateSkillEffect, bool checkHitOnce)
    {
        // Delegates to DamageSystem's record of skill fx ids.
        return DamageSystem.WasDamagedFromSkillFx(skillFxId, checkActivateSkillEffect, checkHitOnce);
    }

    public void DispelBuff(int count)
    {
        // The dispelable buff types come from the shared calculator.
        SkillEffectSystem.Dispel(count, SharedCombatCalculator.GetDispelBuffEffectTypes());
    }

    public void DispelDebuff(int count)
    {
        // The dispelable debuff types come from the shared calculator.
        SkillEffectSystem.Dispel(count, SharedCombatCalculator.GetDispelDebuffEffectTypes());
    }

    #region Event
    public void AddCc(CcType type, BaseApplyEffectSkillInfo applySkillInfo)
    {
        if (IsDead)
        {
            return;
        }
        
        // Out-of-range types are ignored, which protects the mCcStates index.
        if ((int)type <= (int)CcType.INVALID || type >= CcType.MAX_COUNT)
        {
            return;
        }

        ISkillCharacter attacker = applySkillInfo.Caster as ISkillCharacter;

        // The duration arrives in milliseconds. Example: 1500 becomes 1.5s.
        float duration = applySkillInfo.GetDuration() * 0.001f; // ms -> sec
        int typeInt = (int)type;
        // Set is called on the array element in place, so the stored struct changes.
        mCcStates[typeInt].Set(duration, attacker);

        if (applySkillInfo.EffectType == EffectType.FORCEDMOVE_KNOCKBACK)
        {
            mKnockbackDistance = 2.0f;
            Transform origin = attacker.Owner.Tm;
            // Knockback always travels a fixed 2 units straight away from the attacker. Dizzy
            // handling later consumes and resets it.
            mKnockbackDistanceVector = (Tm.position - origin.position).normalized * mKnockbackDistance;
            // The knockback look direction faces back toward the attacker.
            mKnockbackLookDir = origin.position - Tm.position;
        }

        bool attackerLook = false;
        switch (type)
        {
            // Knockdown, stun and silence turn the character toward the attacker and stop its
            // balloon dialog.
            case CcType.KNOCKDOWN:
                attackerLook = true;
                UIBalloonDialog.StopBalloonDialog(BalloonDialog);

            if (GBattleZoneHelper.IsSyncContents() && type == CcType.KNOCKDOWN && IsServer() && attacker != null)
            {
                // 온라인 경우 서버가 이펙트에서 나온 시간 만큼 넉다운을 관리
                LookAt(attacker.Tm);
            }

                // A knockdown from the local player's side can hand the synchronised control of
                // this character to this client until the knockdown ends.
                SetSyncOwnerReplaced(GPvpBattleHelper.IsPlayerSibling(applySkillInfo.Caster.ObjectKey));

                ActionSystem.SetKnockdown(duration);
                break;
            case CcType.STUN:
                attackerLook = true;
                UIBalloonDialog.StopBalloonDialog(BalloonDialog);

                ActionSystem.SetDizzy(duration);
                break;
            case CcType.SILENCE:
                attackerLook = true;
                UIBalloonDialog.StopBalloonDialog(BalloonDialog);

                ActionSystem.SetDizzy(duration);
                break;
            // SILENCE_BURST cancels any cast in progress.
            case CcType.SILENCE_BURST:
                DisableCasting();
                break;
            case CcType.CANNOT_HEAL:
                break;
            case CcType.TAUNT:
                // A taunt makes the attacker's owner the target that UpdateMainAttackTarget
                // prefers.
                AISystem.SetTauntTarget(attacker.Owner);
                break;
            case CcType.INVINCIBLE:
                break;
        }

        // For synchronised knockdown the look-at is handled in the KNOCKDOWN case instead, and
        // only on the owning side.
        if (GBattleZoneHelper.IsSyncContents() && type == CcType.KNOCKDOWN)
        {
        }
        else
        {
            if (attackerLook && attacker != null)
            {
                LookAt(attacker.Tm);
            }
        }

        // Crowd control cancels a dash task.
        if (TaskHelper.IsDashTask(this))
        {
            TaskSystem.ClearAllTask();
        }
    }

    public void RemoveCc(CcType type)
    {
        if ((int)type <= (int)CcType.INVALID || type >= CcType.MAX_COUNT)
        {
            return;
        }

        int typeInt = (int)type;

        // Removing an inactive state does nothing, so its side effects do not repeat.
        if (!mCcStates[typeInt].Valid)
        {
            return;
        }

        mCcStates[typeInt].Unset();

        switch (type)
        {
            case CcType.KNOCKDOWN:
                // Example: a 1.0 s stand-up motion locks movement for 0.8 s.
                MoveSystem.SetForce(AnimSystem.GetKnockdownStandMotionDuration() * 0.8f);
                ActionSystem.Reset();
                break;
            case CcType.STUN:
                MoveSystem.Reset();
                ActionSystem.Reset();
                break;
            case CcType.SILENCE:
                MoveSystem.Reset();
                ActionSystem.Reset();
                break;
            case CcType.SILENCE_BURST:
                break;
            case CcType.CANNOT_HEAL:
                break;
            case CcType.TAUNT:
                // The taunt target is cleared so normal target search resumes.
                AISystem.SetTauntTarget(null);
                break;
        }
    }

    public bool IsCced(CcType type)
    {
        if (type <= CcType.INVALID || type >= CcType.MAX_COUNT)
        {
            return false;
        }

        // Only the Valid flag decides; the stored caster is not checked.
        return mCcStates[(int)type].Valid;
    }

    void ClearAllCcs()
    {
        for (int i = 0; i < mCcStates.Length; ++i)
        {
            // Every state is unset, including the caster reference.
            mCcStates[i].Unset();
        }
    }

    public bool AddDamageState(DamageType type)
    {
        if ((int)type <= (int)DamageType.NONE || type >= DamageType.MAX_COUNT)
        {
            return false;
        }

        // Each add raises the count by one. Out-of-range types return false.
        mDamageStates[(int)type]++;

        return true;
    }

    public void RemoveDamageState(DamageType type)
    {
        if ((int)type <= (int)DamageType.NONE || type >= DamageType.MAX_COUNT)
        {
            return;
        }

        // These are counts, not flags, so overlapping sources stack. The state stays on until
        // every add has a matching remove.
        mDamageStates[(int)type]--;
    }

    public bool GetDamageState(DamageType type)
    {
        if ((int)type <= (int)DamageType.NONE || type >= DamageType.MAX_COUNT)
        {
            return false;
        }

        // True while at least one add has no matching remove.
        return mDamageStates[(int)type] > 0;
    }

    public List<int> GetNotAvailablePassiveSkillSnapshot(CalculateProcess processType)
    {
        return SkillSystem.GetNotAvailablePassiveSkillSnapshot(processType);
    }

    void ClearAllDamageStates()
    {
        for (int i = 0; i < mDamageStates.Length; ++i)
        {
            // All counts return to zero, whatever their previous balance.
            mDamageStates[i] = 0;
        }
    }
    #endregion

    #region Skill Fx
    public void SpawnInstantHitFx(ISkillCollider skillCollider)
    {
        SkillFxCollider fxCollider = skillCollider as SkillFxCollider;

        // SkillFxColliders spawn their own hit fx. Fallback colliders use the collider info. Other
        // collider types spawn nothing.
        if (fxCollider == null)
        {
            FallbackSkillCollider fallbackCollider = skillCollider as FallbackSkillCollider;
            if (fallbackCollider != null)
            {
                SpawnTemporalHitFx(skillCollider.ColliderInfo);
            }
            return;
        }

        fxCollider.SpawnHitFx(this);
    }
    public void SpawnTemporalHitFx(ISkillColliderInfo colliderInfo)
    {
        SkillFxColliderInfo skillColliderInfo = colliderInfo as SkillFxColliderInfo;
        if (skillColliderInfo == null)
        {
            return;
        }

        string hitFx = skillColliderInfo.HitFx;
        SkillFxBone hitFxBone = skillColliderInfo.HitFxBone;
        float hitFxDelay = skillColliderInfo.HitFxDelay;
        FxFlag fxFlag = FxHelper.GetFxFlag(FxUsage.SkillFx);
        bool hitFxInPlace = skillColliderInfo.HitFxInPlace;
        Vector3 hitFxOffset = skillColliderInfo.HitFxOffset;
        Quaternion hitFxRotation = skillColliderInfo.HitFxRotation;
        // A speed curve is passed only when the info enables it.
        AnimationCurve hitFxSpeedCurve = skillColliderInfo.UseHitFxSpeedCurve ? skillColliderInfo.HitFxSpeedCurve : null;

        Fx fx = SkillFxHelper.SpawnFx(hitFx, null, null, this, hitFxBone, null, false, hitFxDelay, fxFlag,
                true, hitFxInPlace, hitFxOffset, hitFxRotation, hitFxSpeedCurve);

        if (fx != null)
        {
            // Hit fx play once and are queued in both hit queues.
            fx.SetLoop(false);
            QueueHitFx(fx);
        }

        // The hit sound plays even if no fx spawned.
        SkillFxHelper.PlaySound(skillColliderInfo.HitSound, this.transform.position, IsBoss);
    }

    #endregion
    #region UIEvent
    public void OnSkillEffectFailed(FailureEffectResult effect)
    {
        if (effect.FailureType == EffectFailureType.NOT_EFFECTED_SKILL)
        {
            string text = null;
            if (M2Util.TryOutputString("STR_BATTLE_EVENT_SKILL_NOT_EFFECT", StringType.SKILL, ref text, true))
            {
            }
        }
        else if (effect.FailureType == EffectFailureType.RESISTANCED)  // 채용 여부
        {
            UIDamageEffectMgr.Instance.AddResistance(Owner, effect.Attacker);
        }
    }
    
    public void OnBeginSkillEffect(ISkillEffect effect)
    {
        // Combat town buildings get neither buff labels nor status fx.
        if (Type != M2ObjectType.CombatTownBuilding)
        {
            UIDamageEffectMgr.Instance.AddBuffType((ICombatable)this, effect, false);
            AddStatusFx(effect);
        }
    }

    public void OnEndSkillEffect(ISkillEffect effect)
    {
        // Removal is safe for effects without a status fx, since the map lookup simply fails.
        RemoveStatusFx(effect);
    }

    public void OnApplySkillEffect(ISkillEffect effect)
    {
        // Only drains that restore CUR_HP show a heal label.
        if (effect.EffectType == EffectType.APPLY_DRAIN && effect.TargetStat == StatType.CUR_HP)
        {
            UIDamageEffectMgr.Instance.AddHeal(this, effect.Amount);
        }
    }

    public void OnDispelEffect(ISkillEffect effect)
    {
        // The true flag marks the buff label as a dispel.
        UIDamageEffectMgr.Instance.AddBuffType(this, effect, true);
    }
    #endregion

    #region Private

    private void UpdateShiledEquipped(BaseStatCharacter character)
    {
        // Reset first, so a character without a left-hand item is not shield-equipped.
        mShieldEquipped = false;

        if (character.EquipItems != null)
        {
            for (int i = 0; i < character.EquipItems.Length; ++i)
            {
                var equipItem = character.EquipItems[i];
                // Only the first left-hand item decides whether a shield is equipped.
                if (equipItem != null && equipItem.EquipSlot == (int)ClassEquipSlot.SUB)
                {
                    mShieldEquipped = GItemHelper.GetEquipType(equipItem.ItemTableId) == ItemEquipType.SHIELD;
                    break;
                }
            }
        }
    }

    private void UpdateShiledEquipped(SimpleBattleObjInfo objInfo)
    {
        // Packet pairs map an equipment slot to an item. The pair with the SUB slot decides.
        mShieldEquipped = false;

        var itemInfoList = objInfo.SimpleBattleObjItemInfoList;

        if (itemInfoList != null)
        {
            for (int i = 0; i < itemInfoList.Count; ++i)
            {
                var pairItem = itemInfoList[i];
                if (pairItem.Key == (int)ClassEquipSlot.SUB)
                {
                    mShieldEquipped = GItemHelper.GetEquipType(pairItem.Value.TableId) == ItemEquipType.SHIELD;
                    break;
                }
            }
        }
    }
    #endregion Private

    #region State, Event
    protected override void OnMoveStateChanged(MoveState prevState, MoveState state)
    {
        // The base reaction runs before this class's handling.
        base.OnMoveStateChanged(prevState, state);

        if (state != MoveState.None)
        {
            // Any movement cancels harvesting and emotes.
            if (ActionSystem.State == ActionState.Harvest || ActionSystem.State == ActionState.Emotion)
            {
                ActionSystem.CancelAction(ActionSystem.State);
            }
        }

        // Leaving the Action state ends interpolated moves and restores avoidance.
        if (prevState == MoveState.Action)
        {
            MoveSystem.StopMoveInterpolate();
            MoveSystem.SetEnableAvoidance(true);

            if (FxAnimationSpeed != 1.0f)
            {
                // Resetting through the property re-applies move and attack speeds.
                FxAnimationSpeed = 1.0f;
            }
        }

        switch (state)
        {
            case MoveState.None:
                break;

            case MoveState.Action:
                break;

            case MoveState.Force:
                // Forced moves stop the current fx only when the move system asks for it.
                if (MoveSystem.ForceStopCurFx)
                {
                    StopCurSkillFx();
                }
                break;
        }
    }

    protected override void OnActionStateChanged(ActionState prevState, ActionState state)
    {
        // The exit handling of the previous state runs before the entry handling of the new one.
        switch (prevState)
        {
            case ActionState.None:
                break;

            case ActionState.Attack:
            case ActionState.Skill:
                break;

            case ActionState.Emotion:
                // Re-entering Emotion hides the emoticon and dialog of the previous emote.
                if (state == ActionState.Emotion)
                {
                    mEmoticon.SafeSetActive(false);

                    UIBalloonDialog.StopBalloonDialog(BalloonDialog);
                }

                if (PartsSystem.OriginWingVisibility)
                {
                    PartsSystem.SetWingVisible(false, 0.2f);

                    if (Attribute == ClassAttribute.LIGHT)
                    {
                        Fx.CreateAndPlay("ETC_FX@Wing_OFF2", Tm, FxUsage.StageEtc);
                    }
                    else
                    {
                        Fx.CreateAndPlay("ETC_FX@Wing_OFF3", Tm, FxUsage.StageEtc);
                    }
                }

                // In the town lobby the player's lobby animation restarts. Elsewhere the animation
                // is reset.
                if (TownController.Instance.GetTownAreaType() == TownAreaType.Lobby)
                {
                    WorldMgr.Instance.PlayerInstance.StartLobbyAnimation();
                }
                else
                {
                    AnimSystem.ResetAnimation();
                }
                break;

            case ActionState.Harvest:
                {
                    // reset combo index
                    ActionSystem.ComboIndex = 0;

                    mGatheringProgress.SafeSetActive(false);
                    AnimSystem.CancelHarvest();
                    SoundMgr.Instance.StopSound3DEffect(AnimSystem.transform);

                    bool harvested = false;
                    // The harvest counts as finished only when the timer passed the duration.
                    // After success the same node is harvested again right away when possible.
                    if (ActionSystem.Timer > ActionSystem.Duration)
                    {
                        mTargetGathering.OnHarvestComplete(this);

                        // When TryHarvest fails, the tool is hidden and the reservation released;
                        // when it succeeds the target is kept.
                        harvested = TryHarvest(mTargetGathering);
                    }

                    if (!harvested)
                    {
                        PartsSystem.HideWeapons();
                        mTargetGathering.RemoveReserveHarvest(this);
                        mTargetGathering = null;
                    }
                }
                break;

            case ActionState.Stiff:
                MoveSystem.SetEnableAvoidance(true);
                // Leaving a stagger restores avoidance and restarts the combo.
                ActionSystem.ComboIndex = 0;

                break;

            case ActionState.Dizzy:
                ActionSystem.ComboIndex = 0;
                AnimSystem.StopDizzy();
                break;

            case ActionState.Knockdown:

                MoveSystem.SetEnableAvoidance(true);
                ActionSystem.ComboIndex = 0;

                // Leaving a knockdown ends the animation and gives synchronised control back.
                AnimSystem.StopKnockdown();

                SetSyncOwnerReplaced(false);
                break;
        }

        switch (state)
        {
            case ActionState.None:
                // A dead character that goes idle stops avoiding others.
                if (IsDead)
                {
                    MoveSystem.SetEnableAvoidance(false);
                }
                break;

            case ActionState.Attack:
                // Attack motions are cancellable after the fx's ActionCancellableTime. Attacks
                // pass false as the last MoveSystem flag where skills pass true.
                if (CurSkillFx != null && !string.IsNullOrEmpty(CurSkillFx.Data.MotionName))
                {
                    AnimSystem.SetAction(CurSkillFx.Data.MotionName);
                    MoveSystem.SetAction(CurSkillFx.ActionCancellableTime, CurSkillFx.IgnoreNavAgent, false);
                }
                
                break;

            case ActionState.Emotion:
                PartsSystem.HideWeapons();

                // Motion types beyond WING show the wing. The others hide it, each with the
                // matching attribute fx.
                if (this.OutpostMotionType > OutpostMotionType.WING)
                {
                    if (!PartsSystem.OriginWingVisibility)
                    {
                        PartsSystem.SetWingVisible(true, 0.2f);

                        if (Attribute == ClassAttribute.LIGHT)
                        {
                            Fx.CreateAndPlay("ETC_FX@Wing_ON", Tm, FxUsage.StageEtc);
                        }
                        else
                        {
                            Fx.CreateAndPlay("ETC_FX@Wing_ON_2", Tm, FxUsage.StageEtc);
                        }
                    }
                }
                else
                {
                    if (PartsSystem.OriginWingVisibility)
                    {
                        PartsSystem.SetWingVisible(false, 0.2f);

                        if (Attribute == ClassAttribute.LIGHT)
                        {
                            Fx.CreateAndPlay("ETC_FX@Wing_OFF2", Tm, FxUsage.StageEtc);
                        }
                        else
                        {
                            Fx.CreateAndPlay("ETC_FX@Wing_OFF3", Tm, FxUsage.StageEtc);
                        }
                    }
                }

                AnimSystem.StartLobbyOutpostMotion(this.OutpostMotionType);

                break;

            case ActionState.Skill:
            case ActionState.SpecialSkill:
                // Skills restart the combo. A skill without a motion still enters the Action
                // movement state with zero cancellable time.
                ActionSystem.ComboIndex = 0;

                if (CurSkillFx != null && !string.IsNullOrEmpty(CurSkillFx.Data.MotionName))
                {
                    AnimSystem.SetAction(CurSkillFx.Data.MotionName);

                    MoveSystem.SetAction(CurSkillFx.ActionCancellableTime, CurSkillFx.IgnoreNavAgent, true);
                }
                else
                {
                    MoveSystem.SetAction(0.0f, false, false);
                }
                break;

            case ActionState.Harvest:
                {
                    float speedMultiplier = 1.0f;
                    if (mTargetGathering.GatheringItemCategory == ItemCategory.FOOD)
                    {
                        // The gathering stat is a percent bonus. Example: 50 makes the harvest
                        // animation run 1.5 times as fast.
                        speedMultiplier = (100 + Stat.FOOD_GATHERING_SPEED) / 100.0f;
                    }
                    else if (mTargetGathering.GatheringItemCategory == ItemCategory.MATERIAL)
                    {
                        speedMultiplier = (100 + Stat.RESOURCE_GATHERING_SPEED) / 100.0f;
                    }

                    AnimSystem.SetHarvest(mTargetGathering.MotionName, speedMultiplier);
                    SoundMgr.Instance.PlaySound3DEffect(mTargetGathering.SEName, AnimSystem.transform, true);
                }
                break;

            case ActionState.Stiff:
                {
                    HitType hitType = ActionSystem.HitType;
                    // A plain HIT plays as HIT01.
                    if (hitType == HitType.HIT)
                    {
                        hitType = HitType.HIT01;
                    }

                    // Characters that cannot attack while hit are locked for the full stiff time.
                    // Air and bound hits are always locked.
                    bool forceDuration = !AttackableOnHitMotion;
                    switch (hitType)
                    {
                        case HitType.HIT_AIR:
                        case HitType.HIT_BOUND:
                            forceDuration = true;
                            MoveSystem.SetDisableAvoidance();
                            break;
                    }
                        
                    if (forceDuration)
                    {
                        MoveSystem.SetForce(ActionSystem.Duration, true);
                    }

                    // A stagger stops the current fx and any cast before the hit animation plays.
                    StopCurSkillFx();
                    DisableCasting();
                    AnimSystem.SetHitAnimation(hitType);
                }
                break;

            case ActionState.Dizzy:
                // Without knockback the character is held in place for the whole dizzy time.
                if (mKnockbackDistance == 0.0f)
                {
                    MoveSystem.SetForce(ActionSystem.Duration, true);
                }
                else
                {
                    // The move time scales with distance against the default stiff step. Example:
                    // a 2-unit knockback takes twice STIFF_MOVE_DURATION if the default distance
                    // is 1.
                    float moveDuration = mKnockbackDistance / GM2Enum.STIFF_DEFAULT_DISTANCE * GM2Enum.STIFF_MOVE_DURATION;
                    
                    MoveSystem.SetForce(mKnockbackDistanceVector, moveDuration, true, ActionSystem.Duration);

                    AnimSystem.Damaged();
                    LookRotation(mKnockbackLookDir);

                    mKnockbackDistance = 0.0f;
                }

                AnimSystem.StartDizzy();
                DisableCasting();
                StopCurSkillFx();
                break;

            case ActionState.Knockdown:
                // In synchronised play the owner plays and announces the knockdown. Other clients
                // animate it only when they have taken ownership; in GVG, only when the owner is
                // disconnected.
                if (GBattleZoneHelper.IsSyncContents())
                {
                    if (IsServer())
                    {
                        CharacterNetwork.SendPlayKnockdownReqPacket();
                        PlayKnockdown(true);
                    }
                    else
                    {
                        // ManualCharacter에서 references 되어야함.
                        if (GBattleZoneHelper.StageType == StageType.GVG)
                        {
                            if (CharacterNetwork.Disconnected)
                            {
                                PlayKnockdown(true);
                            }
                            else
                            {
                                PlayKnockdown(false);
                            }
                        }
                        else if (CharacterNetwork.SyncOwnerReplaced)
                        {
                            CharacterNetwork.SendPlayKnockdownReqPacket();
                            PlayKnockdown(true);
                        }
                        else
                        {
                            PlayKnockdown(false);
                        }
                    }
                }
                else
                {
                    PlayKnockdown(true);
                }
                break;
        }
    }

    public void PlayKnockdown(bool animate = true)
    {
        // Movement is forced for the full action duration, so even without animation the character
        // cannot move.
        MoveSystem.SetDisableAvoidance();
        MoveSystem.SetForce(ActionSystem.Duration, true);

        if (animate)
        {
            AnimSystem.StartKnockdown();
        }

        DisableCasting();
        StopCurSkillFx();
    }

    public void EnableSkillIndicator(SkillFx skillFx = null)
    {
        Fx.StopImmediately(ref mSkillIndicatorEffect);
        if (skillFx == null)
        {
            // Without an argument the indicator is built from the current fx.
            skillFx = mCurSkillFx;
        }

        mSkillIndicatorEffect = SkillFxHelper.SpawnIndicatorFx(this, skillFx);
    }

    public void DisableSkillIndicator()
    {
        Fx.StopImmediately(ref mSkillIndicatorEffect);
    }

    public void EnableCasting(M2Client.SkillData skillData, SkillFxDesc skillDesc)
    {
        Fx.StopImmediately(ref mSkillCastingEffect);
        // Earlier casting and indicator effects are stopped, so only one of each exists.
        Fx.StopImmediately(ref mSkillIndicatorEffect);

        mSkillCastingEffect = Fx.CreateAndPlay("ETC_FX@003_SkillCast", Tm, FxUsage.StageEtc);

        // The ground indicator appears only for casts at least as long as the configured delay.
        // The delay is in milliseconds and CastingTime is in seconds.
        if (M2SharedConfig.Instance.DISPLAY_SKILL_DECAL_DELAY <= skillData.CastingTime * 1000)
        {
            mSkillIndicatorEffect = SkillFxHelper.SpawnIndicatorFx(this, skillDesc.Data, skillData);
        }

        mSkillCasting.ShowSkillCasting(skillData.SkillTableData, skillData.CastingTime);
    }

    public void EnableCasting(SkillSlotInfo skillSlot)
    {
        EnableCasting(skillSlot.SkillData, skillSlot.SkillDesc);
    }

    public void DisableCasting()
    {
        // Stopping the coroutine cancels a remote cast before it fires.
        if (mCastingCoroutine != null)
        {
            StopCoroutine(mCastingCoroutine);
            mCastingCoroutine = null;
        }

        // The indicator is stopped here only when a casting effect exists. EnableSkillIndicator
        // and DisableSkillIndicator manage it separately.
        if (mSkillCastingEffect != null)
        {
            Fx.StopImmediately(ref mSkillCastingEffect);
            Fx.StopImmediately(ref mSkillIndicatorEffect);
        }

        mSkillCasting.SafeSetActive(false);
    }

    public bool IsCastingSkill()
    {
        if (mSkillCasting == null)
        {
            return false;
        }

        // A cast counts as in progress while the cast bar is active.
        return mSkillCasting.gameObject.activeSelf;
    }

    public UISkillCasting GetUISkillCasting()
    {
        return mSkillCasting;
    }

    public float PlaySpawnAnimation()
    {
        float spawnDuration = AnimSystem.GetSpawnMotionDuration();
        // Movement is locked for the spawn motion, and its duration is returned so callers can
        // wait for it.
        MoveSystem.SetForce(spawnDuration, true);
        AnimSystem.Spawn();

        return spawnDuration;
    }

    public void PlayFlyingAnimation()
    {
        AnimSystem.StartFlying();
    }

    public void PlayLandingAnimation()
    {
        float landingDuration = AnimSystem.GetLandingMotionDuration();
        // Movement is locked for the landing motion.
        MoveSystem.SetForce(landingDuration, true);
        AnimSystem.StartLanding();
    }

    private const float SPAWN_ALPHA_BLEND_DURATION = 0.2f;

    public void PlaySpawnAlphaBlend()
    {
        // Movement is locked for the 0.2 s fade-in.
        MoveSystem.SetForce(SPAWN_ALPHA_BLEND_DURATION, true);
        StartCoroutine(Co_SpawnAlphaBlend());
    }

    private IEnumerator Co_SpawnAlphaBlend()
    {
        for (float time = 0f; time < SPAWN_ALPHA_BLEND_DURATION; time += Time.deltaTime)
        {
            // Example: 0.1 s into the fade the alpha is 0.5.
            PartsSystem.SetAlpha(time / SPAWN_ALPHA_BLEND_DURATION);
            yield return null;
        }
        PartsSystem.ResetAlpha();
    }

    protected override void UpdateUIVisibility()
    {
        base.UpdateUIVisibility();

        // The UI is toggled only when its state differs from Visible.
        if (mHealthBar != null && mHealthBar.gameObject.activeSelf != Visible)
        {
            mHealthBar.gameObject.SetActive(Visible);
        }

        if (mStatusIconList != null && mStatusIconList.gameObject.activeSelf != Visible)
        {
            mStatusIconList.gameObject.SetActive(Visible);
        }
    }

    protected override bool IsVisibleFar()
    {
        // Hidden characters never count as visible from far away.
        if (IsHidden)
        {
            return false;
        }

        return base.IsVisibleFar();
    }

    #endregion

    #region HarvestTool

    #endregion

    protected void SetDefaultStiffParams()
    {
        // Default resistances come from the shared config.
        mComboStiffResistParam = M2SharedConfig.Instance.DEFAULT_COMBO_STIFF_RESIST;
        mSkillStiffResistParam = M2SharedConfig.Instance.DEFAULT_SKILL_STIFF_RESIST;
        mBurstStiffResistParam = M2SharedConfig.Instance.DEFAULT_BURST_STIFF_RESIST;
    }

    protected void SetStiffParams(int comboStiffResist, int skillStiffResist, int burstStiffResist)
    {
        mComboStiffResistParam = comboStiffResist;
        mSkillStiffResistParam = skillStiffResist;
        mBurstStiffResistParam = burstStiffResist;
    }

    public void SetStageBuff(List<KeyValuePair<InstageBuffTarget, M2Client.SkillData>> instageSkillList)
    {
        List<ISkillInfo> skillList = new List<ISkillInfo>();
        for (int i = 0; i < instageSkillList.Count; i++)
        {
            KeyValuePair<InstageBuffTarget, M2Client.SkillData> pair = instageSkillList[i];

            // Only entries whose target rule matches this character are applied.
            if (!M2Define.IsValid(pair.Key, this))
                continue;

            skillList.Add(pair.Value);
        }

        SharedStat skillBonusStat = SharedStatCalculator.GetAddedSkillStat(Stat.ToSharedStat(), skillList, Attribute, ClassRole, Class, Race, GBattleZoneHelper.StageType);
        // Assigning through Stat snapshots BaseStat again, so ResetToBaseStat afterwards keeps
        // these buffs.
        Stat = Stat + new UnitStat(skillBonusStat);
    }

    public bool IsDisableCced()
    {
        // Stun, silence, knockdown, or a knockdown animation still playing, all disable the
        // character.
        if (IsCced(CcType.STUN) || IsCced(CcType.SILENCE) || IsCced(CcType.KNOCKDOWN))
        {
            return true;
        }

        if (AnimSystem.IsPlayingKnockdownAnimation())
        {
            return true;
        }

        return false;
    }

    public virtual bool IsAvailableChangeClass()
    {
        // Dead, disabled or taunted characters cannot change class.
        if (IsDead || IsDisableCced() || IsCced(CcType.TAUNT))
        {
            return false;
        }

        return true;
    }

    // Object Pool
    public override void OnSpawn()
    {
        base.OnSpawn();

        // The hidden flag is set directly and the collider that SetDead turned off comes back.
        mHide = false;
        SetCollider(true);
    }

    // Object Pool
    public override void OnDespawn()
    {
        base.OnDespawn();

        // UI is despawned first, then sync, fx, sub-skill timers, effects, crowd control, damage
        // states, status fx and the private hit queue are cleared. That order leaves the pooled
        // object with no combat state.
        UIMgr.DespawnUIObject<UIGatheringProgress>(ref mGatheringProgress);
        UIMgr.DespawnUIObject<UISkillCasting>(ref mSkillCasting);
        UIMgr.DespawnUIObject<UIHealthBar>(ref mHealthBar);
        UIMgr.DespawnUIObject<UIStatusIconList>(ref mStatusIconList);
        UIMgr.DespawnUIObject<UIBuffAlarm>(ref mBuffAlarm);

        UninitSync();

        StopAllSkillFxs(true);
        RemoveAllSubSkillCheckTimes();

        SkillEffectSystem.RemoveAllSkillEffects();
        SkillEffectSystem.OnChangeSkillEffectList = null;

        ClearAllCcs();
        ClearAllDamageStates();
        ClearAllStatusFxs(true);

        mPrivateHitFxQueue.Clear();
    }

    #region UI
    /// <summary>
    /// ProcessHeal calls this instead of showing a label while the character is inactive.
    /// </summary>
    public System.Action<int, EffectLabelType> OnEffectLabelFinished = null;
    public void EffectLabelFinishCallback(Action<int, EffectLabelType> onHealFinished)
    {
        if (onHealFinished != null)
        {
            OnEffectLabelFinished = onHealFinished;
        }
    }

    public bool CanPlayHitAnimation(HitType hitType)
    {
        // During an air or bound stagger, only another air or bound hit restarts it. Other hits do
        // so only if no knockdown animation is playing. Other staggers can always be interrupted.
        if (ActionSystem.State == ActionState.Stiff)
        {
            switch (ActionSystem.HitType)
            {
                case HitType.HIT_AIR:
                case HitType.HIT_BOUND:
                    switch (hitType)
                    {
                        case HitType.HIT_AIR:
                        case HitType.HIT_BOUND:
                            return true;

                        default:
                            return !AnimSystem.IsPlayingKnockdownAnimation();
                    }

                default:
                    return true;
            }
        }

        // Outside a stagger, knockdown and stun block hit animations.
        if (IsCced(CcType.KNOCKDOWN) || IsCced(CcType.STUN))
        {
            return false;
        }

        return true;
    }

    public void DeactiveStatusIconList()
    {
        // The list is despawned and the effect-list listener detached, as in SetDead.
        UIMgr.DespawnUIObject<UIStatusIconList>(ref mStatusIconList);

        SkillEffectSystem.OnChangeSkillEffectList = null;
    }


    public void SetSkillCasting2DParent(Transform parent)
    {
        if (mSkillCasting != null)
        {
            // A regular cast bar is swapped for a boss cast bar before it is parented.
            if (mSkillCasting as UIBossSkillCasting == null)
            {
                UIMgr.DespawnUIObject<UISkillCasting>(ref mSkillCasting);
                UIMgr.Instance.SpawnBossSkillCasting(ref mSkillCasting, this);
            }

            ((UIBossSkillCasting)mSkillCasting).Set2DParent(parent);
        }
    }

    public void Respawn()
    {
        // The character reappears at the player's position with full HP and a new health bar.
        Tm.SetPosition(WorldMgr.Instance.PlayerInstance.Tm);
        Stat.CUR_HP = Stat.MAX_HP;
        UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);

        AnimSystem.Respawn();
        AnimSystem.SetDash();

        // The character is registered with the level again after the respawn animations start.
        LevelController.Instance.SpawnCharacter(this, false, 0);
    }
    #endregion

    #region ICombatInfo

    public virtual bool IsInRange(ICombatable target, float range, out Vector3 position)
    {
        position = Vector3.zero;

        range += BoundSize;
        // BoundSize is added to the range, so reach counts from this character's edge; height is
        // ignored when either side asks.
        float sqrDist = GCombatHelper.SqrDistance(Tm.position, target.Tm.position, IgnoreHeight || target.IsHeightIgnored);
        if (sqrDist <= (range * range))
        {
            // On success the returned position is this character's own position.
            position = Tm.position;
            return true;
        }

        return false;
    }

    public M2CombatCharacterBase GetPet()
    {
        // Requires CharacterNetwork.
        return CharacterNetwork.Pet;
    }

    public ISkillInfo GetSkillInfo(int skillId)
    {
        // Lookup order: slot skills, passive advanced skills, then town-battle cannon skills or,
        // in PvP, the dead skill.
        SkillSlotInfo slotInfo = SkillSystem.GetSkillSlotInfo(skillId);
        if (slotInfo != null)
        {
            return slotInfo.SkillData;
        }

        ISkillInfo passiveSkillInfo = SkillSystem.GetPassiveAdvancedSkillInfo(skillId);
        if (passiveSkillInfo != null)
        {
            return passiveSkillInfo;
        }

        if (WorldMgr.Instance.IsTownBattle)
        {
            SkillData cannonSkillData = LevelController.Instance.GetCannonSkillData(skillId);
            if (cannonSkillData != null)
            {
                return cannonSkillData;
            }
        }
        else if (GBattleZoneHelper.IsPvpContents() && mDeadSkillData != null && skillId == mDeadSkillData.SkillId)
        {
            return mDeadSkillData;
        }

        // An unknown id is logged and returns null.
        Debug.LogErrorFormat("캐럭티가 보유하지 않은 SkillData 입니다. SkillId - {0}", skillId);

        return null;
    }

    public List<ISkillInfo> GetPassiveConditionSkillList(SkillConditionType type)
    {
        return SkillSystem.GetPassiveConditionSkillList(type);
    }

    public void UpdateSkillEffect(IEffectResult result, object userObject)
    {
        SkillEffectSystem.UpdateSkillEffect(result, userObject);
    }

    public void RemoveAllInstantBuff()
    {
        SkillEffectSystem.RemoveAllInstantBuff();
    }

    public int GetPassiveSkillNextAvailableTime(int skillId)
    {
        return SkillSystem.GetPassiveSkillNextAvailableTime(skillId);
    }

    public void SetPasssiveSkillCooltime(int skillId, int nextAvailableTime)
    {
        SkillSystem.SetPasssiveSkillCooltime(skillId, nextAvailableTime);
    }

    #endregion

    public void TakeAffectSkillSnapShot(CalculateProcess processType)
    {
        // Snapshots are taken only outside synchronised play.
        if (GBattleZoneHelper.IsSyncContents())
        {
            return;
        }

        SkillEffectSystem.TakeAffectSkillSnapShot(processType);
        SkillSystem.TakeAffectSkillSnapShot(processType);
    }

    public void RemoveAllAffectSkills()
    {
        // Status fx are cleared before the effects they belong to.
        ClearAllStatusFxs(true);
        SkillEffectSystem.RemoveAllSkillEffects();
        RemoveAllSubSkillCheckTimes();
    }

    public virtual void OnChangeClass(M2CombatCharacterBase prevCharacter)
    {
    }

    public void DespawnCharacter()
    {
        // A despawned pet is recorded as a pet spawn action with false. Other characters despawn
        // along with all their pets.
        if (Type == M2ObjectType.Pet)
        {
            SummonData data = LevelController.Instance.SummonManager.GetSummonData(ObjectKey);
            LevelController.Instance.StageActionController.AddActionSpawnPet(data.LeaderCharacter, data.Character, false);
        }
        else
        {
            LevelController.Instance.SummonManager.DespawnAllCharacterAndPets(ObjectKey);
        }

        // The character stops and its trails are cleared before it is deactivated.
        Stop();

        DeactivateTrail();
        gameObject.SetActive(false);
    }

    protected void SetClassData(BaseClassData classData)
    {
        // Null class data is not registered.
        if (classData != null)
        {
            LevelController.Instance.AddBattleClassData(ObjectKey, classData, ObjectName);
        }
    }

    public byte GetTargetRoomObjId()
    {
        // The main target is preferred. Without one, the current attack task's target is used.
        if(MainTarget != null)
        {
            return MainTarget.RoomObjId;
        }
        else
        {
            if (TaskSystem == null)
            {
                return 0;
            }

            ITask curTask = TaskSystem.GetCurrentTask();

            TaskAttackTarget attackTask = curTask as TaskAttackTarget;
            if (attackTask == null)
            {
                return 0;
            }

            // Without a main target, the id falls back to the current attack task's target. Zero
            // means no target.
            return attackTask.TargetObject.RoomObjId;
        }
    }

    public void TriggerPassiveAdvancedSkill(int skillId)
    {
        // Passes the skill id to SkillSystem. The passive advanced skill it triggers is checked
        // for in Update.
        SkillSystem.TriggerPassiveAdvancedSkill(skillId);
    }
}
