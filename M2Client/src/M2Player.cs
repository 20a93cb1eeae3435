/*
 * Drives the locally controlled player character on top of the shared combat character. It turns
 * stick input and action taps into movement, dash attacks, harvesting, town interaction, attacks
 * and skills. It keeps a static 0–100 burst gauge that fills by per-class table amounts on hits,
 * skill hits, damage taken, evasion and finished harvests. Both Init overloads load those amounts,
 * apply stats and spawn overhead UI, and several entry points share one display rule: an honor
 * title, when set, replaces the VIP banner. A skill that fails only because the character cannot
 * act is kept as a queued retry that Update runs each frame until it succeeds, while Stop,
 * TryAction or a successful action drops it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using UnityEngine;
using UnityEngine.AI;
using M2Share;
using M2;

public class M2Player : M2CombatCharacterBase
{
    /// <summary>
    /// Victory pose effect, picked at random in InitWinSkillFx for battle zones; it is null when no
    /// matching effect with a motion name exists, and PlayWin then only clears affect skills.
    /// </summary>
    public SkillFxDesc WinSkillFx;
    public SkillFxDesc LoseSkillFx;
    /// <summary>
    /// The gauge is static, so it is shared by every M2Player instance rather than held per
    /// character; writes go through BurstPoint to keep the clamp, except FillBurstPoint, which
    /// writes 100 directly.
    /// </summary>
    static M2Int mBurstPoint;

    /// <summary>
    /// Per-class amounts added to the gauge on a plain hit, on taking damage, on a skill hit, on a
    /// finished harvest and on an evade; they stay 0 when Init finds no PC class row.
    /// </summary>
    M2Int mBurstHitPoint;
    M2Int mBurstDamagedPoint;
    M2Int mBurstSkillCastPoint;
    M2Int mBurstGatherPoint;
    M2Int mBurstEvadePoint;

    /// <summary>
    /// Gate for the harvest and interaction branch of TryAction: OnEnable sets it true, and
    /// TryAction clears it the first time it takes that branch, so later taps skip the branch until
    /// SetEndTryAction(true) is called again.
    /// </summary>
    bool mIsEndTryAction;

    /// <summary>
    /// Seconds accumulated toward the next benched-character HP tick; reset by InitComponent and
    /// OnChangeClass so a new class starts a fresh period.
    /// </summary>
    M2Float mSubPcHpRegenTimer;

    UIUserVipBanner mVipBanner;
    /// <summary>
    /// Frame of the last TryMove that got past the dead and stun checks; UpdateDashAttack will not
    /// dash in that same frame unless the AI is in the emotion state.
    /// </summary>
    int mLastForceMoveFrameCount;
    /// <summary>
    /// Deferred skill retry; it returns true when the retry succeeded, which is how Update and
    /// Attack know to clear it.
    /// </summary>
    System.Func<bool> mQueueFunction;
    /// <summary>
    /// Reused for building the win idle motion name and cleared before each use.
    /// </summary>
    StringBuilder sb = new StringBuilder();

    /// <summary>
    /// True only while the left-hand weapon part is visible inside a battle zone; it blocks normal
    /// attacks, skills and class change.
    /// </summary>
    public bool IsBurstMode
    {
        get
        {
            return PartsSystem.IsVisibleParts(SytaVia.PartsNameDef.EquipWP_LEFT) && WorldMgr.Instance.IsBattleZone;
        }
    }

    /// <summary>
    /// The setter clamps to 0..100, so adding 10 to a gauge at 95 gives 100 and a negative result
    /// becomes 0.
    /// </summary>
    public static M2Int BurstPoint
    {
        get
        {
            return mBurstPoint;
        }
        private set
        {
            mBurstPoint = Mathf.Clamp((int)value, 0, 100);
        }
    }

    /// <summary>
    /// Fills the gauge only in tutorial mode; everywhere else the value is left unchanged.
    /// </summary>
    public static void FillBurstPoint()
    {
        if (LevelController.Instance.IsTutorialMode)
        {
            mBurstPoint = 100;
        }
    }

    public override M2ObjectType Type
    {
        get { return M2ObjectType.Player; }
    }

    /// <summary>
    /// Registers the VIP and honor title answer handlers for this component; each of them reapplies
    /// the title-or-banner rule.
    /// </summary>
    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_SelectHonorTitleAnsPacketId, SelectHonorTitleAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_CheckHonorTitleExpireAnsPacketId, CheckHonorTitleExpireAnsPacketHandler);
    }

    void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;

        // Only a VIP level-up changes the display, and the banner is refreshed only when no honor
        // title is in use, because a title takes the banner's place.
        if (!packet.IsLevelup)
            return;

        if (Player.Instance.UseHonorTitle.IsNullOrEmtpyOrZero())
            SetVipBanner(Player.Instance.VipLevel);
    }

    void SelectHonorTitleAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSelectHonorTitleAnsPacket packet = recvedPacket as GCSelectHonorTitleAnsPacket;

        // Title and banner exclude each other: SetVipBanner(0) despawns the banner, and an empty
        // title clears the title display.
        if (!Player.Instance.UseHonorTitle.IsNullOrEmtpyOrZero())
        {
            SetHonorTitle(Player.Instance.UseHonorTitle);
            SetVipBanner(0);
        }
        else
        {
            SetVipBanner(Player.Instance.VipLevel);
            SetHonorTitle(string.Empty);
        }
    }

    void CheckHonorTitleExpireAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCheckHonorTitleExpireAnsPacket packet = recvedPacket as GCCheckHonorTitleExpireAnsPacket;

        // Only a successful expiry check refreshes the display; any other error code keeps what is
        // shown.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            if (!Player.Instance.UseHonorTitle.IsNullOrEmtpyOrZero())
            {
                SetHonorTitle(Player.Instance.UseHonorTitle);
                SetVipBanner(0);
            }
            else
            {
                SetVipBanner(Player.Instance.VipLevel);
                SetHonorTitle(string.Empty);
            }
        }
    }

    void SetVipBanner(int vipLevel)
    {
        // While the VIP content is locked this returns at once, so an existing banner is neither
        // updated nor removed.
        if (GContentLockHelper.GetContentsLockType(ContentsLock.VIP_SYSTEM) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            return;

        // A level of 0 or less, or being in any battle zone, despawns the banner; otherwise the
        // banner is spawned on first need, reused afterwards, and told whether a name label
        // exists.
        if (vipLevel > 0 && !WorldMgr.Instance.IsBattleZone)
        {
            if (mVipBanner == null)
                UIMgr.Instance.SpawnUserVipBanner(ref mVipBanner, this);

            mVipBanner.SetVipBanner(vipLevel, mNameLabel == null ? false : true);
        }
        else
            UIMgr.DespawnUIObject(ref mVipBanner);
    }

    /// <summary>
    /// Players sit on the friend layer and deal damage to the enemy layer. The landing and flying
    /// effects are cleared here and must be reloaded through InitLandingSkillFx and
    /// InitFlyingSkillFx.
    /// </summary>
    public override void InitComponent()
    {
        base.InitComponent();

        mLandingSkillFx = null;
        mFlyingSkillFx = null;

        Layer = SceneLayer.Friend;
        DamageLayer = SceneLayer.Enemy;

        AISystem.InitPlayerAI();
        mSubPcHpRegenTimer = 0;
        SetOcclusionSilhouette();
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Re-arms the harvest and interaction branch of TryAction each time the object is enabled.
        SetEndTryAction(true);

        if (!Player.Instance.UseHonorTitle.IsNullOrEmtpyOrZero())
        {
            SetHonorTitle(Player.Instance.UseHonorTitle);
            SetVipBanner(0);
        }
        else
        {
            SetVipBanner(Player.Instance.VipLevel);
            SetHonorTitle(string.Empty);
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        // On a battle-zone result page the wings are left as they are, because PlayWin and
        // PlayLose show them; any other page hides them.
        switch (M2.UI.GetCurrentPageKind())
        {
            case UIPageKind.Page_BattleZone_Result:
            case UIPageKind.Page_BattleZone_World_Boss_Result:
            case UIPageKind.Page_BattleZone_TownBattle_Result:
            case UIPageKind.Page_BattleZone_Raid_Result:
            case UIPageKind.Page_BattleZone_RealTime_Result:
            case UIPageKind.Page_BattleZone_Scenario_Result:
                break;
            default:
                PartsSystem.SetWingVisible(false);
                break;
        }
    }

    public override void OnDespawn()
    {
        base.OnDespawn();
        UIMgr.DespawnUIObject(ref mVipBanner);
        UIMgr.DespawnUIObject(ref mHonorTitle);
    }

    /// <summary>
    /// Besides the base stop, ends every running skill effect and drops any queued skill retry, so
    /// a stopped player does not fire a deferred skill on the next Update.
    /// </summary>
    public override void Stop()
    {
        base.Stop();
        StopAllSkillFxs(false);
        ResetInputQueue();
    }

    /// <summary>
    /// Sets the player up from a PC class id: it resets the gauge, reads the defence requirement
    /// for the level, applies role, class, race and the faction attribute, and then loads the
    /// per-class values. Every path returns true.
    /// </summary>
    public bool Init(int pcClassId, int level, int grade)
    {
        ObjectName = Player.Instance.Name;
        Level = (short)level;
        SetDefaultStiffParams();

        // The gauge is static, so initializing any player empties the shared value.
        BurstPoint = 0;
        mBurstHitPoint = mBurstDamagedPoint = mBurstSkillCastPoint = mBurstGatherPoint = mBurstEvadePoint = 0;

        DEF_Req_Data data_def = M2TableDB.DEF_Req.GetDataByLEVEL(this.Level);
        this.DEF_REQ = (int)data_def.DEF_REQ;

        M2Client.PcClassData pcClassData = Player.Instance.GetPcClassDataByClassId(pcClassId);
        SetClassRole(pcClassData);
        SetClass(pcClassData);
        SetRace(pcClassData);
        SetAttribute(Player.Instance.Faction);

        // A class id of 0 or less means no class row is read: no random basic attack and a fixed
        // 0.01 attack speed adjustment.
        if (pcClassId > 0)
        {
            PC_Class_Data pcClassRawData = M2TableDB.PC_Class.GetDataByID(pcClassId);
            if (pcClassRawData != null)
            {
                mBurstHitPoint = pcClassRawData.BURST_HIT;
                mBurstDamagedPoint = pcClassRawData.BURST_DAMAGED;
                mBurstSkillCastPoint = pcClassRawData.BURST_SKILLCASTED;
                mBurstGatherPoint = pcClassRawData.BURST_GATHERED;
                mBurstEvadePoint = pcClassRawData.BURST_EVADE;

                // 무작위 기본공격
                mAtkRnd = (int)pcClassRawData.ATK_RND;
                InitDeadSkillData(pcClassRawData.PVP_KILL_BUFF);

                // 공격 속도
                mAdjustAttackSpeed = GStatHelper.GetPcAdjustAttakSpeed(pcClassId, level, grade);
            }
        }
        else
        {
            mAtkRnd = 0;
            mAdjustAttackSpeed = 0.01f;
        }

        // Stats are applied only after class, race, attribute and attack speed have been set.
        ApplyAllStats();
        MoveSystem.AvoidancePriority = 50;

        if (!Player.Instance.UseHonorTitle.IsNullOrEmtpyOrZero())
        {
            SetHonorTitle(Player.Instance.UseHonorTitle);
            SetVipBanner(0);
        }
        else
        {
            SetVipBanner(Player.Instance.VipLevel);
            SetHonorTitle(string.Empty);
        }

        // Overhead UI is spawned only when a GameManager exists: the health bar only in battle
        // zones or the tutorial, and the speech balloon and emoticon in every case.
        if (GameManager.Instance != null)
        {
            if (WorldMgr.Instance.IsBattleZone || LevelController.Instance.IsTutorialMode)
                UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);

            UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
            UIMgr.Instance.SpawnEmoticon(ref mEmoticon, this);
        }

        return true;
    }

    /// <summary>
    /// Sets up a player body from NPC class data. The object key combines the player's DB id with
    /// the NPC class id, role, class, race, attribute, attack speed and skills come from the NPC
    /// data, and burst amounts come from the PC class that matches the NPC's class condition.
    /// </summary>
    public bool Init(M2Client.NpcClassData npcData, bool isBattleZone)
    {
        ObjectName = GClassHelper.GetNpcClassName(npcData);
        Level = (short)npcData.Level;
        SetObjectKey(StageObjectKind.PC, Player.Instance.PcDbId, npcData.ClassId);
        BurstPoint = 0;
        mBurstHitPoint = mBurstDamagedPoint = mBurstSkillCastPoint = mBurstGatherPoint = mBurstEvadePoint = 0;

        DEF_Req_Data dataDef = M2TableDB.DEF_Req.GetDataByLEVEL(this.Level);
        this.DEF_REQ = (int)dataDef.DEF_REQ;

        NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);
        SetClassRole(npcData);
        SetClass(npcData);
        SetRace(npcData);
        SetAttribute(npcData);

        mAdjustAttackSpeed = GStatHelper.GetNpcAdjustAttakSpeed(npcData.ClassId, this.Level, (int)npcData.BaseGrade);

        ApplyAllStats();
        MoveSystem.AvoidancePriority = 50;
        InitSkill(npcData, true);

        InitActionAnim(isBattleZone);

        // The gauge height table value is in hundredths, so 150 gives an offset of 1.5.
        mHeightOffset = (int)npcClassData.GAUGE_UPPER * 0.01f;

        SetDefaultStiffParams();

        // When no PC class matches, every burst amount stays 0 and this character never fills the
        // gauge.
        PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByCLASS(npcClassData.CLASS_COND);
        if (pcClassData != null)
        {
            mBurstHitPoint = pcClassData.BURST_HIT;
            mBurstDamagedPoint = pcClassData.BURST_DAMAGED;
            mBurstSkillCastPoint = pcClassData.BURST_SKILLCASTED;
            mBurstGatherPoint = pcClassData.BURST_GATHERED;
            mBurstEvadePoint = pcClassData.BURST_EVADE;

            // 무작위 기본공격
            mAtkRnd = (int)pcClassData.ATK_RND;
            InitDeadSkillData(pcClassData.PVP_KILL_BUFF);
        }

        if (!Player.Instance.UseHonorTitle.IsNullOrEmtpyOrZero())
        {
            SetHonorTitle(Player.Instance.UseHonorTitle);
            SetVipBanner(0);
        }
        else
        {
            SetVipBanner(Player.Instance.VipLevel);
            SetHonorTitle(string.Empty);
        }

        if (GameManager.Instance != null)
        {
            if (WorldMgr.Instance.IsBattleZone || LevelController.Instance.IsTutorialMode)
                UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);

            UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
            UIMgr.Instance.SpawnEmoticon(ref mEmoticon, this);
        }

        return true;
    }

    public bool HasVipBanner()
    {
        return mVipBanner != null;
    }

    /// <summary>
    /// Win and lose poses are loaded only for battle zones; elsewhere the current values are left
    /// as they are.
    /// </summary>
    public override void InitActionAnim(bool isBattleZone)
    {
        base.InitActionAnim(isBattleZone);

        if (isBattleZone)
        {
            InitWinSkillFx();
            InitLoseSkillFx();
        }
    }

    /// <summary>
    /// Clears every affect skill even when no pose will play, then returns null if no victory
    /// effect was loaded.
    /// </summary>
    public Coroutine PlayWin()
    {
        LevelController.Instance.RemoveAllAffectSkill();

        if (WinSkillFx != null)
            return StartCoroutine(Co_PlayWin());

        return null;
    }

    /// <summary>
    /// Stops the character and respawns its animation. When an effect exists, the base idle becomes
    /// the effect's motion name plus _IDLE, so a motion named ABC gives ABC_IDLE.
    /// </summary>
    IEnumerator Co_PlayWin()
    {
        Stop();
        AnimSystem.Respawn();
        sb.Clear();

        if (WinSkillFx != null)
        {
            sb.Append(WinSkillFx.Data.MotionName);
            sb.Append("_IDLE");
            AnimSystem.SetCustomBaseMotion(sb.ToString());
        }

        LevelController.Instance.InActiveCharacterList();
        // Waits one frame after deactivating the character list before firing the effect.
        yield return null;

        // The effect is fired with its camera kept, and the character is turned toward the map
        // light before weapons are removed and wings are shown.
        var skillFx = FireSkillFx(WinSkillFx, true, true);
        skillFx.SetKeepCamera(true);
        AdjustSkillFxCameraToLight(skillFx);

        PartsSystem.UnequipPrimaryWeapon();
        PartsSystem.UnequipSecondaryWeapon();
        PartsSystem.SetWingVisible(true);

        // Waits the effect's cancellable time in unscaled real time, so a changed time scale does
        // not stretch or shrink it.
        yield return new WaitForSecondsRealtime(WinSkillFx.ActionCancellableTime);
    }

    void InitWinSkillFx()
    {
        // The int overload of Random.Range excludes the upper bound, so each victory motion index
        // from 0 to Length-1 is equally likely.
        int selectMotionIndex = UnityEngine.Random.Range(0, GM2Enum.PC_CHARCTER_VICTORY_MOTION.Length);
        SkillFxDesc skillFx = SkillFxManager.Instance.QuerySkillFxDesc(this, GM2Enum.PC_CHARCTER_VICTORY_MOTION[selectMotionIndex]);
        // An effect without a motion name counts as missing. The motion is added to the custom
        // action animations so the animation system can play it.
        if (skillFx != null && !skillFx.Data.MotionName.IsNullOrEmtpyOrZero())
        {
            WinSkillFx = skillFx;
            AnimSystem.AddCustomActionAnimList(new List<string> { skillFx.Data.MotionName });
        }
        else
            WinSkillFx = null;
    }

    /// <summary>
    /// Returns null while dead or when no lose effect was loaded; affect skills are cleared in
    /// every case.
    /// </summary>
    public Coroutine PlayLose()
    {
        LevelController.Instance.RemoveAllAffectSkill();

        if (LoseSkillFx != null && !IsDead)
            return StartCoroutine(Co_PlayLose());

        return null;
    }

    IEnumerator Co_PlayLose()
    {
        Stop();
        // Uses a fixed losing idle motion rather than one derived from the effect's motion name.
        AnimSystem.SetCustomBaseMotion("COM_LOSE_IDLE");
        LevelController.Instance.InActiveCharacterList();
        yield return null;

        var skillFx = FireSkillFx(LoseSkillFx, true, true);
        skillFx.SetKeepCamera(true);
        AdjustSkillFxCameraToLight(skillFx);

        PartsSystem.UnequipPrimaryWeapon();
        PartsSystem.UnequipSecondaryWeapon();
        PartsSystem.SetWingVisible(true);

        yield return new WaitForSecondsRealtime(LoseSkillFx.ActionCancellableTime);
    }

    void InitLoseSkillFx()
    {
        // Always takes the first give-up motion, unlike the random victory pick.
        SkillFxDesc skillFx = SkillFxManager.Instance.QuerySkillFxDesc(this, GM2Enum.PC_CHARCTER_GIVEUP_MOTION[0]);
        if (skillFx != null && !skillFx.Data.MotionName.IsNullOrEmtpyOrZero())
        {
            LoseSkillFx = skillFx;
            AnimSystem.AddCustomActionAnimList(new List<string> { skillFx.Data.MotionName });
        }
        else
            LoseSkillFx = null;
    }

    /// <summary>
    /// Sets the character's yaw to the map light's yaw minus the effect camera's last yaw, keeping
    /// pitch and roll; for example, a light at 120 and a camera ending at 30 give a yaw of 90. A
    /// missing effect, camera or camera data leaves the rotation unchanged.
    /// </summary>
    void AdjustSkillFxCameraToLight(SkillFx skillFx)
    {
        if (skillFx == null)
            return;

        if (skillFx.Camera == null)
            return;

        if (!skillFx.Camera.HasCameraData())
            return;

        float camRotY = skillFx.Camera.GetLastRotY();
        float lightRotY = GraphicUtil.MapLightRotY;
        float diffRotY = lightRotY - camRotY;

        Vector3 euler = transform.rotation.eulerAngles;
        euler.y = diffRotY;

        transform.rotation = Quaternion.Euler(euler);
    }

    /// <summary>
    /// Does nothing for a null point; otherwise it always places with the last flag set to true.
    /// </summary>
    public void PlaceOnStartPointRealtimePVP(SpawnPointData spawnPointData)
    {
        if (spawnPointData != null)
            WorldMgr.PlaceOnGround(gameObject, SpawnDataUtil.GetPosition(spawnPointData), SpawnDataUtil.GetDirection(spawnPointData), 1, true);
    }

    /// <summary>
    /// Picks a spawn point by mode: a town battle uses its own PC point, battle zones and the
    /// default case use PC slot 0, and visits use slot 0 of the sub-town kind. Outposts place the
    /// character at the outpost controller's entry transform directly; pointData stays null there,
    /// so the method returns right after.
    /// </summary>
    public void PlaceOnStartPoint()
    {
        SpawnData spawnData = WorldMgr.Instance.SpawnData;
        if (spawnData == null)
            return;

        SpawnPointData pointData = null;
        if (WorldMgr.Instance.IsTownBattle)
        {
            pointData = SpawnDataUtil.GetTownBattlePCSpawnPointOfKind(spawnData, SpawnPointKind.PC);
        }
        else if (WorldMgr.Instance.IsBattleZone)
        {
            pointData = SpawnDataUtil.GetSlotIndexSpawnPointOfKind(spawnData, SpawnPointKind.PC, 0);
        }
        else if (User.Instance.IsVisit)
        {
            pointData = SpawnDataUtil.GetSlotIndexSpawnPointOfKind(spawnData, SpawnPointKind.worlddalaran_sub_town, 0);
        }
        else if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
        {
            // 스폰 포인트가 없으면 순간으로 이동
            WorldMgr.PlaceOnGround(gameObject, OutpostController.Instance.EnterPosition, OutpostController.Instance.EnterRotation, 1, true);
            OrbitGameObject.Instance.SetVerticalAxisAngleImmediately();
        }
        else
        {
            pointData = SpawnDataUtil.GetSlotIndexSpawnPointOfKind(spawnData, SpawnPointKind.PC, 0);
        }

        if (pointData == null)
            return;
        
        // The last placement flag is true only when both the unit root and this object are set
        // active.
        bool useWarp = WorldMgr.Instance.UnitRoot.gameObject.activeSelf && gameObject.activeSelf;
        WorldMgr.PlaceOnGround(gameObject, SpawnDataUtil.GetPosition(pointData), SpawnDataUtil.GetDirection(pointData), 1, useWarp);
        // Snaps the orbit camera's vertical angle after the move, as the outpost branch does.
        OrbitGameObject.Instance.SetVerticalAxisAngleImmediately();
    }

    public override void SetDamaged(ISkillCollider collider, int damage, bool applyStiff)
    {
        base.SetDamaged(collider, damage, applyStiff);
        // Each damage event adds the class's damaged amount after the base damage handling.
        BurstPoint += mBurstDamagedPoint;
    }

    public override void ProcessDamage(ICombatInfo baseAttacker, AttackResultInfo result, int damage, AttackProcessFlags flags)
    {
        base.ProcessDamage(baseAttacker, result, damage, flags);

        // Evades add the evade amount; other results add nothing here.
        if (result.Type == AttackResult.EVADE)
            BurstPoint += mBurstEvadePoint;
    }

    public override void SetDead(int reasonSkillId, ISkillCharacter killer = null)
    {
        base.SetDead(reasonSkillId, killer);

        // The rest runs only once every player is dead, as GBattleZoneHelper reports; then
        // assemble commands are turned off.
        if (!GBattleZoneHelper.PlayerAllDead())
            return;

        LevelController.Instance.SetEnableAssembleCommand(false);

        // In multiplayer content the joystick is hidden and the owner's summons stay, each living
        // one given infinite sight range; single-player content despawns all summons and pets
        // instead.
        if (GBattleZoneHelper.IsMultiPlayContents())
        {
            PageSystem.Instance.Joystick.gameObject.SetActive(false);

            List<SummonData> summonList = LevelController.Instance.SummonManager.GetSummonCharacterList(ObjectKey);
            for (int i = 0; i < summonList.Count; ++i)
            {
                SummonData data = summonList[i];

                if (data.Character.IsAlive)
                    data.Character.AISystem.SetSightRange(float.PositiveInfinity);
            }
        }
        else
        {
            // Under testing, the UI cleanup, defence message and death sequence are skipped, but
            // summons and pets are still despawned.
            if (!TestUtility.Testing)
            {
                UIMgr.Instance.DeactiveUIObjectExceptType(UI3DPanelType.Common, UI3DObjectType.BalloonDialog, UI3DObjectType.DamageEffect);
                LevelController.Instance.OnActiveEnemyDefenceMessage();
                LevelController.Instance.StartPlayerDeath();
            }

            LevelController.Instance.SummonManager.DespawnAllCharacterAndPets(ObjectKey);
        }
    }

    /// <summary>
    /// Handles one frame of stick input. The camera orbit gets the direction first, and the move
    /// direction is rotated by the camera's vertical axis angle so input follows the view; dead or
    /// stunned characters still turn the camera but do not move.
    /// </summary>
    public void TryMove(Vector3 dir)
    {
        // A global effect animation speed of zero or less ignores the input completely, camera
        // included.
        if (GlobalFxAnimationSpeed <= 0.0f)
            return;

        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
            InteractionSystem.Instance.CloseInteractionUI();

        // Only battle zones normalize the direction, dropping the stick's magnitude there; a zero
        // vector is left as is.
        if (WorldMgr.Instance.IsBattleZone)
        {
            if (dir.IsZero() == false)
                dir.Normalize();
        }

        var orbitSys = OrbitGameObject.Instance;
        orbitSys.UpdateVelocityRevolve(dir);
        dir = dir.RotateAroundXZ(orbitSys.Data.VerticalAxisAngle);


        if (IsDead)
            return;

        if (IsCced(CcType.STUN))
            return;

        mLastForceMoveFrameCount = Time.frameCount;

        AISystem.SetNoUpdateOnce();

        TaskType taskType = TaskSystem.GetCurrentTaskType();
        // A harvest younger than 0.5 seconds is not interrupted and dash tasks are never
        // interrupted; past these checks every task is cleared, even when CanMove then stops the
        // move.
        if (taskType == TaskType.HARVEST && TaskSystem.GetTaskExecuteTime() < 0.5f)
            return;

        if (taskType.IsDashTask() == true)
            return;

        TaskSystem.ClearAllTask();

        if (CanMove == false)
            return;

        MoveSystem.Move(dir);

        // In synced content, when IsServer holds, the direction scaled by 1.575 is passed to
        // position sync.
        if (GBattleZoneHelper.IsSyncContents() && IsServer())
            CharacterNetwork.TrySyncPosition(dir * 1.575f, 0.35f, 0.0f);
    }

    public override void Attack(Vector3 target)
    {
        // 큐잉된 커맨드가 있으면 그것을 먼저 처리함
        if (mQueueFunction != null && mQueueFunction())
        {
            ResetInputQueue();
            return;
        }

        base.Attack(target);
    }

    /// <summary>
    /// Starts a dash toward a melee target on the first combo hit. It never dashes in synced
    /// content, in a frame that already had stick movement outside the emotion state, when
    /// attacking is not allowed, or while a dash runs.
    /// </summary>
    public override bool UpdateDashAttack(ICombatable forceTarget = null)
    {
        if (GBattleZoneHelper.IsSyncContents())
            return false;

        if (AISystem.GetCurrentState() != (int)CharacterAIState.EMOTION && Time.frameCount == mLastForceMoveFrameCount)
            return false;

        if (GCharacterHelper.CanAttack(this) == false)
            return false;

        if (TaskHelper.IsDashTask(this) == true)
            return false;

        //Pc일 경우에만.
        if (ActionSystem.IsFirstCombo && ActionSystem.NextAttackIsMelee)
        {
            // Squared range: a forced target counts only within about 2.83 units, the square root
            // of 8.
            float rangeSq = 8.0f;
            SortedList<float, ICombatable> targetList = null;
            if (forceTarget == null)
                targetList = GCombatHelper.FindNearestTargetList(this, rangeSq, AITargetChangeType.LOWEST_DEGREE);
            else if ((Tm.position - forceTarget.Tm.position).sqrMagnitude <= rangeSq)
            {
                targetList = new SortedList<float, ICombatable>();
                // A forced target in range becomes a one-entry list keyed 0.
                targetList.Add(0, forceTarget);
            }

            if (targetList != null)
            {
                // Looks at no more than the first three targets in list order. One within 1.5
                // units stops the whole search with false, so no dash starts.
                for (int i = 0; i < targetList.Count && i < 3; ++i)
                {
                    ICombatable target = targetList.Values[i];

                    var dist = (target.Tm.position - Tm.position).sqrMagnitude;
                    if (dist <= 1.5f * 1.5f)
                        return false;

                    NavMeshHit hit;
                    // NavMesh.Raycast returns true when the straight line hits a navmesh edge, so
                    // a target without a clear path is skipped.
                    if (NavMesh.Raycast(Tm.position, target.Tm.position, out hit, -1))
                        continue;

                    TaskHelper.AddDashAttackTask(this, target);

                    return true;
                }
            }

        }

        return false;
    }

    /// <summary>
    /// Returns the nearest gathering node only when it can be harvested now or still has a member
    /// who has not harvested, and no combat target is within 3 units; otherwise it returns null.
    /// </summary>
    public M2Gathering GetTargetGatheringForAction()
    {
        var gatheringTarget = GCombatHelper.FindNearestGatheringForAction(this, GatheringSearchType.ALL);
        if (gatheringTarget != null)
        {
            if (gatheringTarget.CanHarvest(this) == false)
            {
                var notYetHarvestMember = gatheringTarget.GetNotYetHarvestCharacter();
                if (notYetHarvestMember == null)
                    return null;
            }

            // 몬스터 우선
            var nearestTarget = GCombatHelper.FindNearestTarget(this, 3f, AITargetChangeType.CLOSEST_TARGET);
            if (nearestTarget == null)
                return gatheringTarget;
        }

        return null;
    }

    /// <summary>
    /// Action button handler. Move, attack-target and heal tasks let it go on, a harvest whose
    /// action is running stops it, and dash, single attack and single skill tasks stop it. While
    /// the gate is armed it tries harvesting and then town interaction, and otherwise it falls
    /// through to a dash attack and then a normal attack.
    /// </summary>
    public void TryAction()
    {
        if (IsDead)
            return;

        // Any queued skill retry is dropped on every tap, even when nothing else happens.
        ResetInputQueue();

        TaskType taskType = TaskSystem.GetCurrentTaskType();
        switch (taskType)
        {
            case TaskType.MOVE_POSITION:
            case TaskType.MOVE_AI_PATH:
            case TaskType.ATTACK_TARGET:
            case TaskType.HEAL_TARGET:
                // 이동, 판정공격 시도시 해야함.
                break;
            case TaskType.HARVEST:
                // 채집이 아닌 다른 행동이 할 수 있을 때 해야함.
                if (ActionSystem.State == ActionState.Harvest)
                    return;
                break;
            case TaskType.DASH_TARGET:
            case TaskType.ATTACK_ONCE:
            case TaskType.SKILL_ONCE:
                // 이동 시도시 하지 않음.
                return;
        }

        if (mIsEndTryAction == true)
        {
            // 연타 방지
            SetEndTryAction(false);

            M2Gathering findGathering = GetTargetGatheringForAction();
            if (findGathering != null)
            {
                // 1타로 사냥 완료되지 않을 수 있으니
                if (findGathering.CanHarvest(this) == false)
                {
                    var mReserveGather = findGathering.GetNotYetHarvestCharacter();
                    if (mReserveGather != null)
                    {
                        //이전에 채집을 선옵젝하고 더블터치 했는데 1딜로 사냥 완료된 후 예약자가 바뀌지 않은 경우.
                        findGathering.RemoveReserveHarvest(mReserveGather);
                    }
                }
                // Queues the harvest and forces an immediate behavior update.
                TaskSystem.AddTask(new TaskHarvest(this, findGathering));
                BehaviorSystem.ForceUpdateBehavior();
                return;
            }
            else if (WorldMgr.Instance.CurrentTownType == TownType.Town && TownController.Instance.TryInteraction())
                return;

        }
        else if (taskType == TaskType.HARVEST)
            return;

        //더블터치 , 채집 모두 실행이 되지 않은 상태
        if (WorldMgr.Instance.CurrentTownType == TownType.Town && TownController.Instance.CanInteraction())
            return;


        // Cancels the retreat AI before attacking.
        if (AISystem != null)
            AISystem.CancelRetreatAI();

        // 우선순위 대쉬 공격
        if (UpdateDashAttack())
            return;

        // Only an attack that started clears the tasks; a failed attempt leaves the current task
        // running.
        if (TryAttack())
            TaskSystem.ClearAllTask();
    }

    /// <summary>
    /// Burst mode disables normal attacks. For the local player in synced content, a sync id is
    /// made when none is given, but only when alive, able to act and with a next attack effect.
    /// </summary>
    protected override bool TryAttack(int syncId = 0, int comboIdx = 0)
    {
        if (IsBurstMode)
            return false;

        bool sendPacket = GBattleZoneHelper.IsSyncContents() && M2.Player.Instance == this;
        bool createSyncId = false;
        if (syncId == 0)
        {
            if (sendPacket)
            {
                // 기존 Player::TryAction에서 패킷 전송
                if (IsDead)
                    return false;

                if (!MoveSystem.CanAction)
                    return false;

                if (ActionSystem.NextAttackSkillFxDesc == null)
                    return false;

                syncId = GenerateSkillFxSyncId();
                createSyncId = true;
            }
        }

        // On success the try-attack packet carries the combo index, sync id and target; on failure
        // only an id made here is reverted, never one passed in.
        bool isSuccessAttack = base.TryAttack(syncId, comboIdx);
        if (isSuccessAttack)
        {
            if (sendPacket)
                M2.Player.Instance.CharacterNetwork.SendTryAttackReqPacket(M2.Player.Instance.ActionSystem.ComboIndex, syncId, GetTargetRoomObjId());
        }
        else
        {
            if (createSyncId)
                RevertSkillFxSyncId(syncId);
        }

        return isSuccessAttack;
    }

    /// <summary>
    /// Dashes to the first reachable knocked-down target within about 2.83 units to cast the slot's
    /// skill. A knocked-down target within 1.5 units is only faced and returns false, so the caller
    /// casts in place. Targets that are not knocked down or that the navmesh blocks are skipped,
    /// and unlike UpdateDashAttack there is no three-target limit.
    /// </summary>
    private bool UpdateDashKnockDownSkill(int slotIndex)
    {
        float rangeSq = 8.0f;
        SortedList<float, ICombatable> targetList = GCombatHelper.FindNearestTargetList(this, rangeSq, AITargetChangeType.LOWEST_DEGREE);
        if (targetList != null)
        {
            for (int i = 0; i < targetList.Count; ++i)
            {
                ICombatable target = targetList.Values[i];
                if (!target.IsCced(CcType.KNOCKDOWN))
                    continue;

                var dist = (target.Tm.position - Tm.position).sqrMagnitude;
                if (dist <= 1.5f * 1.5f)
                {
                    LookAt(target.Tm);
                    return false;
                }

                NavMeshHit hit;
                if (NavMesh.Raycast(Tm.position, target.Tm.position, out hit, -1))
                    continue;

                TaskHelper.AddDashSkillTask(this, target, slotIndex);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Skips this class's checks, queueing and facing, and runs the base skill use directly.
    /// </summary>
    public override void BaseTryUseSkill(int slotIndex)
    {
        base.TryUseSkill(slotIndex);
    }

    public override bool TryUseSkill(int slotIndex)
    {
        if (IsBurstMode)
            return false;

        if (TaskHelper.IsDashTask(this) == true)
            return false;

        //Pc일 경우에만.
        if (MoveSystem.CanAction)
        {
            SkillSlotInfo skillSlot = SkillSystem.GetSkillSlot(slotIndex);
            if (skillSlot == null || skillSlot.SkillDesc == null || !skillSlot.IsAvailable())
                return false;

            // CCed된 대상이 있으면 달려간다.
            if (skillSlot.IsKnockDownTargetSkill && UpdateDashKnockDownSkill(slotIndex))
                return true;

            // 사거리 등을 완료를 위해 바라보는 시전이 필요하다.
            float distance = AnimSystem.GetAnimationMoveDistance(skillSlot.SkillDesc.Data.MotionName);
            float attackRange = Mathf.Max(skillSlot.SkillDesc.GetRange(ScaleFactor, distance), 3);

            ICombatable target = GCombatHelper.FindNearestTarget(this, attackRange, AITargetChangeType.LOWEST_DEGREE);
            if (target != null)
                Tm.LookAt(target.Tm);
        }

        bool success = base.TryUseSkill(slotIndex);
        if (success)
        {
            //액션을 실행했으면 이전 커맨드 무시
            ResetInputQueue();
            TaskSystem.ClearAllTask();
        }
        else
        {
            // A failure caused by status queues a retry only for an available slot. The lambda
            // captures slotIndex and calls this method again, so every check runs again on each
            // retry.
            if (!MoveSystem.CanAction)
            {
                //status에 의해 액션을 실행하지 못했다면 다음 프레임에 실행될 수 있도록 큐잉
                SkillSlotInfo skillSlot = SkillSystem.GetSkillSlot(slotIndex);
                if (skillSlot != null && skillSlot.IsAvailable())
                    mQueueFunction = () => { return TryUseSkill(slotIndex); };
            }
        }

        // 임시 조치 - 전투 중 홈키 대응
        if (AISystem != null)
            AISystem.CancelRetreatAI();

        return success;
    }

    public void ResetInputQueue()
    {
        mQueueFunction = null;
    }

    public override void OnChangeClass(M2CombatCharacterBase prevCharacter)
    {
        base.OnChangeClass(prevCharacter);
        mSubPcHpRegenTimer = 0;
    }

    /// <summary>
    /// Every 3 seconds of stage play, each living benched class-change character other than this
    /// one gains MAX_HP times this player's SUB_MAX_HP_REGEN per mille, capped at MAX_HP. Missed
    /// periods are batched: at 7.2 seconds timeMulti is 2 and 1.2 seconds carry over. With MAX_HP
    /// 5000 and a rate of 20, each period gives 5000*20/1000 = 100.
    /// </summary>
    void UpdateSubPcHpRegen()
    {
        if (IsDead || IsHidden)
            return;
        if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.STAGE)
            return;

        const float SUB_PC_REGEN_PERIOD = 3;

        mSubPcHpRegenTimer += LevelController.Instance.GamePlayDeltaTime;
        if ((float)mSubPcHpRegenTimer >= SUB_PC_REGEN_PERIOD)
        {
            int timeMulti = (int)((float)mSubPcHpRegenTimer / SUB_PC_REGEN_PERIOD);
            List<M2CombatCharacterBase> changeableList = LevelController.Instance.PcClassChangeManager.GetChangeableList(this);
            for (int i = 0; i < changeableList.Count; ++i)
            {
                M2CombatCharacterBase chr = changeableList[i];

                // 출전한 PC 제외
                if (chr.ObjectKey == this.ObjectKey)
                    continue;

                if (chr.IsDead)
                    continue;

                // Integer math multiplies before dividing, so a product below 1000 truncates to 0.
                int subHpRegen = (int)chr.Stat.MAX_HP * (int)Stat.SUB_MAX_HP_REGEN / 1000 * timeMulti;
                chr.Stat.CUR_HP = Mathf.Min((int)chr.Stat.MAX_HP, (int)chr.Stat.CUR_HP + subHpRegen);
            }

            mSubPcHpRegenTimer -= SUB_PC_REGEN_PERIOD * timeMulti;
        }
    }

    protected override void Update()
    {
        base.Update();

        UpdateSubPcHpRegen();

        //큐잉된 커맨드 발동 가능하면 발동
        if (mQueueFunction != null && MoveSystem.CanAction && mQueueFunction())
            ResetInputQueue();
    }

    public bool IsFullBurstPoint()
    {
        // The gauge is full at 100, the clamp's maximum.
        return (int)BurstPoint >= 100;
    }

    public override bool TryUseBurstSkill()
    {
        return ActivateBurstSkill();
    }

    public override bool ActivateBurstSkill()
    {
        // The gauge is emptied and tasks are cleared only when the base activation succeeds.
        if (base.ActivateBurstSkill())
        {
            BurstPoint = 0;
            TaskSystem.ClearAllTask();
            return true;
        }

        return false;
    }

    public override void OnHarvestComplete()
    {
        base.OnHarvestComplete();
        BurstPoint += mBurstGatherPoint;
    }

    public override void OnSuccessSkill(ISkillCollider collider, ISkillCharacter target)
    {
        base.OnSuccessSkill(collider, target);

        // A hit whose collider carries skill data adds the cast amount; other hits add the plain
        // hit amount.
        if (collider.SkillData != null)
            BurstPoint += mBurstSkillCastPoint;
        else
            BurstPoint += mBurstHitPoint;
    }

    public void SetEndTryAction(bool isFinishAction)
    {
        mIsEndTryAction = isFinishAction;
    }

    /// <summary>
    /// Each lobby variant hides the weapons before starting its animation.
    /// </summary>
    public void StartLobbyAnimation()
    {
        PartsSystem.HideWeapons();
        AnimSystem.StartLobby();
    }

    public void StartLobbyIdleAnimation()
    {
        PartsSystem.HideWeapons();
        AnimSystem.StartLobbyIdleMotion();
    }

    public void StartHostLobbyAnimation()
    {
        PartsSystem.HideWeapons();
        AnimSystem.StartUIIdle();
    }

    SkillFxDesc mLandingSkillFx;
    public SkillFxDesc GetLandingSkillFx()
    {
        return mLandingSkillFx;
    }

    /// <summary>
    /// Unlike the win and lose loaders, a missing effect leaves the previous landing effect in
    /// place.
    /// </summary>
    public void InitLandingSkillFx()
    {
        SkillFxDesc skillFx = SkillFxManager.Instance.QuerySkillFxDesc(this, "LANDING");
        if (skillFx != null && !skillFx.Data.MotionName.IsNullOrEmtpyOrZero())
        {
            mLandingSkillFx = skillFx;
            AnimSystem.AddCustomActionAnimList(new List<string> { skillFx.Data.MotionName });
        }
    }

    SkillFxDesc mFlyingSkillFx;
    public SkillFxDesc GetFlyingSkillFx()
    {
        return mFlyingSkillFx;
    }

    public void InitFlyingSkillFx(string name)
    {
        // The name is upper-cased before lookup, so abc and ABC find the same effect; a missing
        // effect keeps the previous one.
        SkillFxDesc skillFx = SkillFxManager.Instance.QuerySkillFxDesc(this, name.ToUpper());
        if (skillFx != null && !skillFx.Data.MotionName.IsNullOrEmtpyOrZero())
        {
            mFlyingSkillFx = skillFx;
            AnimSystem.AddCustomActionAnimList(new List<string> { skillFx.Data.MotionName });
        }
    }

    public override bool IsAvailableChangeClass()
    {
        if (IsBurstMode)
            return false;

        return base.IsAvailableChangeClass();
    }

    /// <summary>
    /// Only in outposts: releases the forced wing visibility, then hides the wings while passing
    /// whether this class has a board equipped.
    /// </summary>
    public void SetOutpostWingVisible()
    {
        if (WorldMgr.Instance.CurrentTownType != TownType.Outpost)
            return;

        PartsSystem.FreeWingForceVisible(false);
        bool isShowBoard = Player.Instance.GetCurrentPcClassEquipData(ClassEquipSlot.Board) != null;
        PartsSystem.SetWingVisible(false, 0.0f, isShowBoard);
    }
}
