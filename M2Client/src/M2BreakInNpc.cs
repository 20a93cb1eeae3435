/*
 * Friendly NPC combat character built from NPC class data, optionally labeled with a guild share
 * owner's name. Init reads the NPC class table row and sets level, defense requirement, parts,
 * stats, AI, skills and the balloon and health bar UI. InitGuildNpc calls Init, adds the owner
 * name and spawns the name label. On death it posts a system message naming the NPC.
 */
using M2;
using UnityEngine;
using M2Client;

public class M2BreakInNpc : M2CombatCharacterBase
{
    /// <summary>
    /// Defaults to true and is reset in InitComponent; Init replaces it with the table's
    /// VISIBLE_GATHERINGTOOL flag.
    /// </summary>
    bool mVisibleGatheringTool = true;

    public override M2ObjectType Type
    {
        get
        {
            return M2ObjectType.BreakInNpc;
        }
    }

    protected override bool VisibleGatheringTool
    {
        get { return mVisibleGatheringTool; }
    }


    public override void InitComponent ()
    {
        base.InitComponent ();

        AISystem.InitNpcAI ();
        Layer = SceneLayer.Friend;
        DamageLayer = SceneLayer.Enemy;

        mVisibleGatheringTool = true;

        MoveSystem.AvoidancePriority = 51;
    }
    
    public void InitGuildNpc (long ownerPcId, StageNpcData data)
    {
        Init (data);

        // 인장 소유주 이름 붙이기
        string guildShareNpcOwnerPcName = Player.Instance.GetGuildShareNpcOwnerPcName (ownerPcId);
        // The owner name goes on a new line in angle brackets, e.g. "Guard" with owner "Owner"
        // becomes "Guard\n<Owner>"; with no owner the name is left unchanged.
        if (guildShareNpcOwnerPcName != null)
        {
            ObjectName = string.Concat (ObjectName, "\n<", guildShareNpcOwnerPcName, ">");
        }

        // 클래스 이름 구해서 표시
        UIMgr.Instance.SpawnNameLabel (ref mNameLabel, this);
    }

    public void Init (NpcClassData npcData)
    {
        NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByID (npcData.ClassId);

        // 오브젝트 이름 설정
        ObjectName = GClassHelper.GetNpcClassName (npcData);

        Level = (short) npcData.Level;
        DEF_Req_Data defTableData = M2TableDB.DEF_Req.GetDataByLEVEL (Level);
        DEF_REQ = defTableData.DEF_REQ;

        SetObjectKey (SytaVia.StageObjectKind.NPC, npcData.DbId, npcData.ClassId);
        GBattleZoneHelper.InitDamageMeter (this);

        SetPartsByNpcData (npcData, null);
        SetClassRole (npcData.Role);
        SetClass (npcData.Class);
        SetRace (npcData.Race);
        SetAttribute(npcData.Attribute);

        mAdjustAttackSpeed = GStatHelper.GetNpcAdjustAttakSpeed(npcData.ClassId, (short)npcData.Level, npcData.BaseGrade);
        ApplyAllStats ();
        AISystem.SetNpcData (classData);

        InitSkill (npcData);
        InitActionAnim ();

        // GAUGE_UPPER is scaled by 0.01, e.g. 250 gives a height offset of 2.5.
        mHeightOffset = classData.GAUGE_UPPER*0.01f;

        mVisibleGatheringTool = classData.VISIBLE_GATHERINGTOOL.ToBool();

        SetDefaultStiffParams ();

        // 머리 위 대화창 생성
        UIMgr.Instance.SpawnBalloonDialog (ref BalloonDialog, this);
        // HealthBar 생성
        UIMgr.Instance.SpawnHealthBar (ref mHealthBar, this);

        SetClassData (npcData);
    }

    public override void SetDead (int reasonSkillId, ISkillCharacter killer = null)
    {
        // Base death handling runs first, and then the notice is queued.
        base.SetDead(reasonSkillId, killer);

        // The message is formatted with ObjectName, which for a guild NPC includes the owner
        // suffix.
        SystemMessageData systemMessageData = new SystemMessageData(StringExt.ReplaceJosa(M2Util.OutputStringFormat(
            M2StrID.DEATH_BREAK_IN_NPC, ObjectName)), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL);
        NotifyMgr.Instance.AddNotifyData(systemMessageData);
    }
}
