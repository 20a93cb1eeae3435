/*
 * Represents an enemy NPC in a stage: on the Enemy layer, dealing damage to the Friend layer, run
 * by NPC AI with an NPC avoidance priority. Init builds it from stage NPC data in a fixed order.
 * Identity, level and class traits come first, then stats, then keys, equipment, AI, skills and
 * animations, and the UI and class data last.
 */
using SytaVia;
using M2Client;

public class M2EnemyNpc : M2CombatCharacterBase
{
    public M2EnemyNpc() { }

    public override M2ObjectType Type => M2ObjectType.EnemyNpc;

    public override void InitComponent()
    {
        base.InitComponent();

        AISystem.InitNpcAI();
        Layer = SceneLayer.Enemy;
        DamageLayer = SceneLayer.Friend;
        MoveSystem.AvoidancePriority = (int)AvoidancePriority.BEGIN_NPC;
    }

    public string OwnerPcName { get; private set; }

    public bool Init(M2Client.StageNpcData data)
    {
        var npcClassData = M2TableDB.NPC_Class.GetDataByID(data.NpcClassData.ClassId);

        ObjectName = GClassHelper.GetNpcClassName(data.NpcClassData);
        Level = (short)data.Level;
        // GAUGE_UPPER is in hundredths, so 150 gives a height offset of 1.5.
        mHeightOffset = npcClassData.GAUGE_UPPER * 0.01f;

        // Looked up by the level assigned just above, so Level must be set first.
        var reqData = M2TableDB.DEF_Req.GetDataByLEVEL(Level);
        DEF_REQ = reqData.DEF_REQ;

        SetClassRole(data);
        SetClass(data);
        SetRace(data);
        SetAttribute(data);

        // The attack-speed adjustment is set before ApplyAllStats runs.
        mAdjustAttackSpeed = GStatHelper.GetNpcAdjustAttakSpeed(data.ClassId, (short)data.Level, data.BaseGrade);
        ApplyAllStats();
        OwnerPcName = data.OwnerPcName;
        // In multiplayer contents the NPC is keyed as FIELD_NPC, otherwise as NPC, with the same
        // database and class IDs either way.
        if (GBattleZoneHelper.IsMultiPlayContents())
        {
            SetObjectKey(StageObjectKind.FIELD_NPC, data.NpcClassData.DbId, data.NpcClassData.ClassId);
        }
        else
        {
            SetObjectKey(StageObjectKind.NPC, data.NpcClassData.DbId, data.NpcClassData.ClassId);
        }
        // Whether look equipment is shown depends on the player's setting for this NPC's database
        // ID.
        SetPartsByNpcData(data.NpcClassData, data.EquipDatas, Player.Instance.IsNpcClassVisibleLookEquipment(data.NpcClassData.DbId));
        AISystem.SetNpcData(npcClassData);
        InitSkill(data.NpcClassData, true);
        InitActionAnim();
        SetDefaultStiffParams();

        UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
        UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);

        SetClassData(data);

        return true;
    }
}
