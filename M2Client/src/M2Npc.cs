/*
 * Sets up a friendly combat NPC that fights on the friend layer against the enemy layer.
 * InitComponent installs the NPC AI, the layers and the avoidance priority first. Then either
 * Init, from battle NPC data, or InitTutorial, from a tutorial table row, fills in level, object
 * key, defense requirement, class traits, stats, skills and animations, and spawns the balloon
 * dialog and health bar. TryAttack wraps the base attack: in synced content a player NPC gets a
 * generated sync id and sends an attack request packet, and no attack happens while burst-mode
 * parts are visible.
 */
using M2Client;
public class M2Npc : M2CombatCharacterBase
{
    /// <summary>
    /// Starts true and is reset to true in InitComponent. Init overwrites it from the NPC table's
    /// VISIBLE_GATHERINGTOOL column, and InitTutorial leaves it unchanged.
    /// </summary>
    private bool mVisibleGatheringTool = true;

    protected override bool VisibleGatheringTool
    {
        get { return mVisibleGatheringTool; }
    }

    public M2Npc()
    {
    }

    public override M2ObjectType Type { get { return M2ObjectType.Npc; } }

    public override void InitComponent()
    {
        base.InitComponent();

        AISystem.InitNpcAI();

        Layer = SceneLayer.Friend;
        DamageLayer = SceneLayer.Enemy;
        mVisibleGatheringTool = true;

        MoveSystem.AvoidancePriority = 51;
        DisplayMaxDistance = 0.0f;
    }

    public bool Init(M2Client.NpcClassData npcData, bool isBattleZone)
    {
        ObjectName = GClassHelper.GetNpcClassName(npcData);
        Level = (short)npcData.Level;

        // The key's index slot carries the class id, so NPCs with the same DbId but different
        // classes get different keys.
        SetObjectKey(SytaVia.StageObjectKind.NPC, npcData.DbId, npcData.ClassId);

        GBattleZoneHelper.InitDamageMeter(this);

        // This lookup has to come after Level is assigned, because the defense requirement row is
        // chosen by that level.
        DEF_Req_Data DEF_req = M2TableDB.DEF_Req.GetDataByLEVEL(Level);
        DEF_REQ = (int)DEF_req.DEF_REQ;

        var data = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);

        AISystem.SetNpcData(data);

        SetClassRole(npcData);
        SetClass(npcData);
        SetRace(npcData);
        SetAttribute(npcData);
        mAdjustAttackSpeed = GStatHelper.GetNpcAdjustAttakSpeed(npcData.ClassId, (short)npcData.Level, (int)npcData.BaseGrade);
        // Stats are applied only after role, class, race, attribute and attack-speed adjustment
        // are all set, so the calculation sees every one of them.
        ApplyAllStats();

        InitSkill(npcData, true);

        InitActionAnim();

        // GAUGE_UPPER is stored in hundredths; for example, 150 gives a gauge offset of 1.5.
        mHeightOffset = (int)data.GAUGE_UPPER * 0.01f;

        mVisibleGatheringTool = StringExt.ToBool(data.VISIBLE_GATHERINGTOOL);

        SetDefaultStiffParams();

        UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
        UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);

        return true;
    }

    public bool InitTutorial(Tutorial_Character_Data data)
    {
        Level = (int)data.LEVEL;

        // Tutorial rows name the NPC class by its CLASS value. The key pairs the tutorial row ID
        // with the resolved class ID.
        NPC_Class_Data npc_class_data = M2TableDB.NPC_Class.GetDataByCLASS(data.NPC_CLASS);
        SetObjectKey(SytaVia.StageObjectKind.NPC, data.ID, npc_class_data.ID);

        GBattleZoneHelper.InitDamageMeter(this);

        DEF_Req_Data DEF_req = M2TableDB.DEF_Req.GetDataByLEVEL(Level);
        DEF_REQ = (int)DEF_req.DEF_REQ;

        AISystem.SetNpcData(npc_class_data);

        SetClassRole(npc_class_data.CLASS_TYPE);
        SetClass(npc_class_data.CLASS_COND);
        SetRace(npc_class_data.RACE);
        SetAttribute(npc_class_data.ATTRIBUTE);

        // Uses a fixed adjustment instead of the level and grade based value that Init gets from
        // GStatHelper.
        mAdjustAttackSpeed = 0.01f;

        ApplyAllStats();

        var npcStorage = new M2Client.NpcStorageData(npc_class_data.ID);
        var specialSkillList = GSkillHelper.GetNpcSpecialSkillList(npcStorage, (int)data.LEVEL, (short)data.SKILL_LEVEL);

        // When no special skill list comes back, no skill set is initialized and the NPC has no
        // skills.
        if (specialSkillList != null)
        {
            M2Client.ClassSkillSet classSkillList = GSkillHelper.GetClassSkillSet(npcStorage, (short)data.LEVEL, ref specialSkillList);
            // Walks backwards so that RemoveAt does not shift entries that have not been checked
            // yet; every Burst-type active skill is removed.
            for (int cnt = classSkillList.ActiveSkillList.Count - 1; cnt >= 0; cnt--)
            {
                if (classSkillList.ActiveSkillList[cnt].Type == SytaVia.SkillType.Burst)
                    classSkillList.ActiveSkillList.RemoveAt(cnt);
            }

            InitSkillSet(classSkillList);
        }

        InitActionAnim();

        SetDefaultStiffParams();

        UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
        UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);

        return true;
    }

    public bool IsBurstMode
    {
        // Burst mode is detected by whether the parts system currently shows the Check part.
        get { return PartsSystem.IsVisibleParts(SytaVia.PartsNameDef.Check); }
    }

    protected override bool TryAttack(int syncId = 0, int comboIdx = 0)
    {
        bool isSync = GBattleZoneHelper.IsSyncContents();
        bool isAttack = false;

        if (IsBurstMode)
            return false;

        // A nonzero syncId passed by the caller is kept. A new one is generated only for player
        // NPCs in synced content.
        if (syncId == 0)
        {
            if (isSync)
            {
                if (IsM2PlayerNPC())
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
                if (IsM2PlayerNPC())
                {
                    // Sent only when synced content is active and the base attack actually
                    // started. It reports the owner's current combo index, not the comboIdx
                    // argument.
                    CharacterNetwork.SendTryAttackReqPacket(Owner.ActionSystem.ComboIndex, syncId, GetTargetRoomObjId());
                }
            }
        }
        return isAttack;
    }
}
