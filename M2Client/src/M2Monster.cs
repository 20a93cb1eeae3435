/*
 * Builds a monster character from one Monster_Data row. Init sets the display name, copies the
 * row's stats and flags into fields that the overridden properties return, spawns the UI pieces
 * the row asks for, then sets up the action animations. InitComponent sets defaults (enemy layer,
 * normal boss intro tag, avoidance priority) that InitMonster may later override. TryAttack adds
 * network sync to the base attack: when this client acts as server in synced contents, it creates
 * a sync id and reports each successful attack.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using M2;

public class M2Monster : M2CombatCharacterBase
{
    /// <summary>
    /// BOUNDSIZE × 0.01, e.g. 150 gives 1.5.
    /// </summary>
    float mBoundSize = 0;
    bool mIsGiantMonster = false;
    bool mEnableRotation = false;
    string mBossIntroTagName = "";

    protected M2Bool mAttackableOnHitMotion;
    protected bool mIgnoreStateSkill = false;
    public string DialogDataName = string.Empty;

    public override M2ObjectType Type
    {
        get
        {
            return M2ObjectType.Monster;
        }
    }

    public override int ATK_Rnd
    {
        get
        {
            return mAtkRnd;
        }
    }

    public override float BoundSize
    {
        get
        {
            return mBoundSize;
        }
    }

    public override bool IsGiantMonster
    {
        get
        {
            return mIsGiantMonster;
        }
    }
    public override bool EnableRotate
    {
        get
        {
            return mEnableRotation;
        }
    }

    public string TableName { get; private set; }

    protected override string BossIntroTagName
    {
        get
        {
            return mBossIntroTagName;
        }
    }
    
    public override M2Bool AttackableOnHitMotion
    {
        get
        {
            return mAttackableOnHitMotion;
        }
    }

    /// <summary>
    /// Bosses never use the death loop; every other monster does.
    /// </summary>
    public override bool AvailableDeathLoop
    {
        get
        {
            if (IsBoss)
                return false;
            else
                return true;
        }
    }

    public override bool IgnoreStateSkill
    {
        get
        {
            return mIgnoreStateSkill;
        }
    }

    public override void InitComponent()
    {
        base.InitComponent();

        // Default until InitMonster copies BOSS_INTRO_TAG_NAME from the table row.
        mBossIntroTagName = "NORMAL";

        AISystem.InitMonsterAI();

        Layer = SceneLayer.Enemy;
        DamageLayer = SceneLayer.Friend;
        MoveSystem.AvoidancePriority = 49; // High Priority(fastest avoidance)
    }

    protected virtual string GetObjectName(Monster_Data tableData)
    {
        return M2Util.OutputString(tableData.STRING);
    }

    /// <summary>
    /// Name, then stats, then UI, then animations; always returns true.
    /// </summary>
    public virtual bool Init(Monster_Data tableData, SpawnEventData spawnData)
    {
        ObjectName = GetObjectName(tableData);

        InitMonster(tableData, spawnData);
        InitUIObject(tableData);
        InitActionAnim();

        return true;
    }

    protected void InitMonster(Monster_Data tableData, SpawnEventData spawnData, List<ISkillInfo> additionalSkillList = null)
    {
        TableId = tableData.ID;
        TableName = tableData.NAME;

        Level = (int)tableData.LEVEL;
        // Defence requirement comes from the level table row matching this monster's level.
        DEF_Req_Data defReqData = M2TableDB.DEF_Req.GetDataByLEVEL(Level);
        DEF_REQ = (int)defReqData.DEF_REQ;

        DialogDataName = tableData.BALLOON_DIALOG;

        SetClassRole(tableData.CLASS_TYPE);
        SetClass(Class.Monster);
        SetRace(tableData.RACE);
        SetAttribute(tableData.ATTRIBUTE);
        AISystem.SetMonsterTableData(tableData);
        AISystem.SetSpawnData(spawnData);

        mBoundSize = (int)tableData.BOUNDSIZE * 0.01f;
        // Real division thanks to the float cast: BOUNDSIZE 150 with SCALE 100 gives radius 1.5.
        MoveSystem.Radius = (((int)tableData.BOUNDSIZE) / (float)(int)tableData.SCALE);

        SkillSystem.InitMonsterSkill(this, tableData);
        mBaseMoveSpeed = (int)tableData.BASE_SPEED;
        mDefaultMoveSpeed = (int)tableData.MV_SPEED;
        // GAUGE_UPPER × 0.01, e.g. 250 gives 2.5.
        mHeightOffset = (int)tableData.GAUGE_UPPER * 0.01f;

        SetMonsterStat(tableData, additionalSkillList);

        IgnoreHeight = tableData.IGNORE_HEIGHT.ToBool();
        mIgnoreStateSkill = tableData.IGNORE_STATE_SKILL.ToBool();
        // These two flags match only the exact text "TRUE", unlike the other flags, which go
        // through ToBool.
        mIsGiantMonster = tableData.GIANT_MONSTER.Equals("TRUE");
        mEnableRotation = ! tableData.NO_ROTATE.Equals("TRUE");
        mBossIntroTagName = tableData.BOSS_INTRO_TAG_NAME;

        SetStiffParams((int)tableData.STIFF_RESIST, (int)tableData.SKILL_STIFF_RESIST, (int)tableData.BURST_STIFF_RESIST);
        mAttackableOnHitMotion = (M2Bool)tableData.ATTACKABLE_ON_HIT_MOTION.ToBool();

        // NO_PUSH lowers avoidance priority from 49 to 10; static characters also lose avoidance
        // entirely.
        if (tableData.NO_PUSH.ToBool())
        {
            MoveSystem.AvoidancePriority = 10; // Can't push anotehr character
            if (IsStaticCharacter)
                MoveSystem.SetDisableAvoidance();
        }
    }

    /// <summary>
    /// Nothing is spawned without both GameManager and UIMgr. The health bar is optional, the name
    /// label follows NAME_TAG, and the balloon appears only when DialogDataName is not null, empty
    /// or zero.
    /// </summary>
    protected void InitUIObject(Monster_Data tableData, bool initHealthBar = true)
    {
        if ((GameManager.Instance != null) && (UIMgr.Instance != null))
        {
            if (initHealthBar)
                UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);

            if (tableData.NAME_TAG.ToBool())
                UIMgr.Instance.SpawnNameLabel(ref mNameLabel, this);
            
            if (DialogDataName.IsNullOrEmtpyOrZero() == false)
                UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
        }
    }

    /// <summary>
    /// Spawns only the pieces still missing; the name label also needs a table row with NAME_TAG
    /// set.
    /// </summary>
    public virtual void RenewUIforBattle(Monster_Data tableData = null)
    {
        if ((GameManager.Instance != null) && (UIMgr.Instance != null))
        {
            if (mHealthBar == null)
                UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);

            if (mNameLabel == null && tableData != null && tableData.NAME_TAG.ToBool())
                UIMgr.Instance.SpawnNameLabel(ref mNameLabel, this);

            if (BalloonDialog == null && DialogDataName.IsNullOrEmtpyOrZero() == false)
                UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
        }
    }

    public override void InitActionAnim(bool isBattleZone)
    {
        base.InitActionAnim(isBattleZone);
    }

    protected override bool TryAttack(int syncId = 0, int comboIdx = 0)
    {
        bool syncContents = GBattleZoneHelper.IsSyncContents();
        bool attackCalled = false;

        // A sync id is generated only when none was passed, contents are synced and this client is
        // the server.
        if (syncId == 0)
        {
            if (syncContents && IsServer())
            {
                syncId = GenerateSkillFxSyncId();
            }
        }

        attackCalled = base.TryAttack(syncId, comboIdx);

        if (syncContents)
        {
            // The request sends the owner's current combo index, not the comboIdx argument; the
            // base result is returned whether or not a request is sent.
            if (attackCalled && IsServer())
            {
                CharacterNetwork.SendTryAttackReqPacket(
                    comboIdx: Owner.ActionSystem.ComboIndex,
                    syncId: syncId,
                    targetId: GetTargetRoomObjId()
                );
            }
        }

        return attackCalled;
    }
}
