/*
 * Friendly combat character built from another player's PPC class data. InitComponent sets NPC AI,
 * the friendly layers and the avoidance priority. Init then fills name, level, defense
 * requirement, object key, parts, class, AI data, skills and animations. It then spawns the
 * balloon, health bar and name label and sets up the damage meter.
 */
using System;
using UnityEngine;
using SytaVia;
using M2;
using M2Client;
using StagePcData = M2Client.StagePcData;

public class M2BreakInFriend : M2CombatCharacterBase
{
    public override M2ObjectType Type
    {
        get
        {
            return M2ObjectType.BreakInFriend;
        }
    }

    public override void InitComponent ()
    {
        base.InitComponent ();

        AISystem.InitNpcAI ();
        Layer = SceneLayer.Friend;
        DamageLayer = SceneLayer.Enemy;

        MoveSystem.AvoidancePriority = 51;
    }
    
    public bool Init (StagePcData data, PpcClassData ppcClassData, int index)
    {
        // 오브젝트 이름 설정
        ObjectName = data.Name;

        Level = (short) ppcClassData.Level;
        // DEF_REQ comes from the table row for this level, so Level must be assigned first.
        DEF_Req_Data defTableData = M2TableDB.DEF_Req.GetDataByLEVEL (Level);
        DEF_REQ = defTableData.DEF_REQ;

        // Keyed as a PPC by the player's database id and the class id.
        SetObjectKey (SytaVia.StageObjectKind.PPC, data.PcDbId, ppcClassData.ClassId);
        SetPartsByStagePpcClassData (ppcClassData);
        SetClassRole (ppcClassData);
        SetClass (ppcClassData);
        SetRace (ppcClassData);
        SetAttribute (ppcClassData);
        AISystem.SetPpcData (ppcClassData);
        InitSkill (ppcClassData);
        InitActionAnim ();
        SetDefaultStiffParams ();

        // 머리 위 대화창 생성
        UIMgr.Instance.SpawnBalloonDialog (ref BalloonDialog, this);
        // HealthBar 생성
        UIMgr.Instance.SpawnHealthBar (ref mHealthBar, this);
        UIMgr.Instance.SpawnNameLabel (ref mNameLabel, this);

        GBattleZoneHelper.InitDamageMeter (this);

        SetClassData (ppcClassData);

        return true;
    }
}
