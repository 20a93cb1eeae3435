/*
 * Sets up a combat pet built from a Monster_Data row. InitComponent installs pet AI on the friend
 * layer. SetPetTarget aligns the layers with the leader and spawns a hidden health bar. Init
 * copies table values into level, defense requirement, traits, monster stats, AI, skills,
 * movement, size and stiffness. ResetData reapplies the stored row, clears skill effects and
 * effects, and re-enables the collider. TryAttack adds a sync id and an attack request packet for
 * player or NPC pets in synced content.
 */
using M2Client;

public class M2Pet : M2CombatCharacterBase
{
    private float mBoundSize;

    /// <summary>
    /// Stored by Init. ResetData needs it, so Init must run first.
    /// </summary>
    public Monster_Data data;

    public M2Pet()
    {
    }

    public override M2ObjectType Type { get { return M2ObjectType.Pet; } }

    public override int ATK_Rnd { get { return mAtkRnd; } }
    public override float BoundSize { get { return mBoundSize; } }

    public override bool IsPet { get { return true; } }

    public override void InitComponent()
    {
        base.InitComponent();

        AISystem.InitPetAI();

        Layer = SceneLayer.Friend;
        DamageLayer = SceneLayer.Enemy;
    }

    public void SetPetTarget(SceneLayer leaderlayer)
    {
        // Any leader layer other than Friend makes the pet an enemy that damages the friend layer.
        if(leaderlayer == SceneLayer.Friend)
        {
            Layer = SceneLayer.Friend;
            DamageLayer = SceneLayer.Enemy;
        }
        else
        {
            Layer = SceneLayer.Enemy;
            DamageLayer = SceneLayer.Friend;
        }

        UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);
        mHealthBar.SafeSetActive(false);
    }

    public static int TempClientPetId = 9999;

    public bool Init(Monster_Data tableData)
    {
        data = tableData;

		TableId = tableData.ID;
		ObjectName = tableData.STRING.OutputString(StringType.NORMAL);
        Level = (int)tableData.LEVEL;

        DEF_Req_Data DEF_req = M2TableDB.DEF_Req.GetDataByLEVEL(Level);
        DEF_REQ = (int)DEF_req.DEF_REQ;

        SetClassRole(tableData.CLASS_TYPE);
        SetClass(SytaVia.Class.Monster);
        SetRace(tableData.RACE);
        SetAttribute(tableData.ATTRIBUTE);
        SetMonsterStat(tableData, null);

        AISystem.SetPetData(tableData);

        // BOUNDSIZE is in hundredths; for example, 50 gives 0.5.
        mBoundSize = (int)tableData.BOUNDSIZE * 0.01f;

        // The cast to float forces real division; for example, BOUNDSIZE 50 and SCALE 100 give a
        // move radius of 0.5.
        MoveSystem.Radius = ((float)(int)tableData.BOUNDSIZE / (int)tableData.SCALE);

        SkillSystem.InitMonsterSkill(this, tableData);

        mBaseMoveSpeed = (int)tableData.BASE_SPEED;
        mDefaultMoveSpeed = (int)tableData.MV_SPEED;

        mHeightOffset = (int)tableData.GAUGE_UPPER * 0.01f;

        SetStiffParams((int)tableData.STIFF_RESIST, (int)tableData.SKILL_STIFF_RESIST, (int)tableData.BURST_STIFF_RESIST);

        // Only the exact upper-case text "TRUE" lowers the avoidance priority. Any other value
        // leaves it unchanged.
        if (tableData.NO_PUSH == "TRUE")
            MoveSystem.AvoidancePriority = 10;

        InitActionAnim();
        return true;
    }

    /// <summary>
    /// Unlike Init, this does not redo the defense requirement, class traits, skills, stiffness or
    /// animations. It clears active skill effects and effects, spawns a hidden health bar and
    /// re-enables the collider.
    /// </summary>
    public void ResetData()
    {
        TableId = this.data.ID;
        ObjectName = this.data.STRING.OutputString(StringType.NORMAL);
        Level = (int)this.data.LEVEL;

        AISystem.SetPetData(this.data);

        mBoundSize = (int)this.data.BOUNDSIZE * 0.01f;

        MoveSystem.Radius = ((float)(int)this.data.BOUNDSIZE / (int)this.data.SCALE);

        SkillEffectSystem.RemoveAllSkillEffects();
        StopAllSkillFxs(true);

        mBaseMoveSpeed = (int)this.data.BASE_SPEED;
        mDefaultMoveSpeed = (int)this.data.MV_SPEED;

        mHeightOffset = (int)this.data.GAUGE_UPPER * 0.01f;

        SetMonsterStat(this.data, null);

        if (this.data.NO_PUSH == "TRUE")
            MoveSystem.AvoidancePriority = 10;

        UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);
        mHealthBar.SafeSetActive(false);

        SetCollider(true);
    }

    protected override bool TryAttack(int syncId = 0, int comboIdx = 0)
    {
        bool isSync = GBattleZoneHelper.IsSyncContents();
        bool isAttack = false;

        // A caller-supplied nonzero syncId is kept. A new one is generated only for player or NPC
        // pets in synced content.
        if (syncId == 0)
        {
            if (isSync)
            {
                if (IsM2PlayerPet() || IsM2NPCPet())
                {
                    syncId = GenerateSkillFxSyncId();
                }
            }
        }

        isAttack = base.TryAttack(syncId, comboIdx);

        if (isSync)
        {
            if (isAttack)
            {
                if (IsM2PlayerPet() || IsM2NPCPet())
                {
                    // Sent only after the base attack succeeds in synced content. It reports the
                    // owner's combo index.
                    CharacterNetwork.SendTryAttackReqPacket(Owner.ActionSystem.ComboIndex, syncId, GetTargetRoomObjId());
                }
            }
        }
        return isAttack;
    }
}
