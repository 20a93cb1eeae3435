/*
 * Opponent player character built from stage PC data. InitComponent puts it on the enemy layer
 * with NPC AI. Init copies the name, level and class data, loads table values, and applies stats.
 * It then sets parts, AI, skills and UI in turn and always returns true. On each Update, while
 * alive and targeting, it asks the summon manager to summon all characters, except in async deck
 * battles.
 */
using SytaVia;
using M2Client;
using StagePcData = M2Client.StagePcData;

public class M2RemotePlayer : M2CombatCharacterBase
{
    public override M2ObjectType Type
    {
        get
        {
            return M2ObjectType.RemotePlayer;
        }
    }

    public override void InitComponent()
    {
        base.InitComponent();
        AISystem.InitNpcAI();

        // It sits on the enemy layer and deals damage to the friend layer.
        Layer = SceneLayer.Enemy;
        DamageLayer = SceneLayer.Friend;

        MoveSystem.AvoidancePriority = 49;
    }

    public StagePcData PcData { get; private set; }
    public PpcClassData ClassData { get; private set; }

    public bool Init(StagePcData pcData, PpcClassData ppcClassData, int spawnPointIndex, SpawnEventData spawnData)
    {
        ObjectName = pcData.Name;
        Level = (short)ppcClassData.Level;

        PcData = pcData;
        ClassData = ppcClassData;

        // These setters, DEF_REQ and the attack speed adjustment are all assigned before
        // ApplyAllStats runs.
        SetClassRole(ppcClassData);
        SetClass(ppcClassData);
        SetRace(ppcClassData);
        SetAttribute(ppcClassData);

        var pcClass = M2TableDB.PC_Class.GetDataByID(ppcClassData.ClassId);
        InitDeadSkillData(pcClass.PVP_KILL_BUFF);

        // DEF_REQ is looked up by the level cast to short above.
        var defReqData = M2TableDB.DEF_Req.GetDataByLEVEL(Level);
        DEF_REQ = (int)defReqData.DEF_REQ;

        mAdjustAttackSpeed = GStatHelper.GetPcAdjustAttakSpeed(ppcClassData.ClassId, (short)ppcClassData.Level, (int)ppcClassData.Grade);

        ApplyAllStats();
        SetObjectKey(StageObjectKind.PC, (long)pcData.PcDbId, ppcClassData.ClassId);

        // In multi-play contents, the parts are set with the extra flag and the Henir part is
        // hidden.
        if (GBattleZoneHelper.IsMultiPlayContents() == true)
        {
            SetPartsByStagePpcClassData(ppcClassData, true);
            PartsSystem.SetVisibleParts(PartsNameDef.Henir, false);
        }
        else
            SetPartsByStagePpcClassData(ppcClassData);

        AISystem.SetPpcData(ppcClassData);
        // A null spawnData skips only the spawn setup; the rest of Init still runs.
        if (spawnData != null)
            AISystem.SetSpawnData(spawnData);

        InitSkill(ppcClassData);
        InitActionAnim();
        SetDefaultStiffParams();

        UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
        UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);
        UIMgr.Instance.SpawnNameLabel(ref mNameLabel, this);
        UIMgr.Instance.SpawnEmoticon(ref mEmoticon, this);

        SetHonorTitle(pcData.HonorTitle);

        return true;
    }

    protected override void Update()
    {
        base.Update();
        UpdateSummonAllNpc();
    }

    private void UpdateSummonAllNpc()
    {
        if (IsDead)
        {
            return;
        }
       
        // Summoning requires both an enabled collider and an attack-target task, and async deck
        // battles never summon.
        if (IsEnableCollider() && TaskHelper.IsAttackTargetTask(this))
        {
            if (GBattleZoneHelper.IsAsyncDeckBattleContents() == false)
            {
                LevelController.Instance.SummonManager.SummonAllCharacters(this);
            }

        }
    }

    public override bool TryUseBurstSkill()
    {
        return ActivateBurstSkill();
    }
}
