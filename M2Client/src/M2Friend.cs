/*
 * Sets up a friendly combat character driven by NPC AI. InitComponent wires the AI, the scene
 * layers and the avoidance priority. Init then fills the level, the defense requirement, the
 * appearance, the class data, the skills and the animations from a class record, and spawns the UI
 * only when a GameManager instance exists.
 */
using UnityEngine;
using SytaVia;
using M2Client;
using System;
using BaseClassData = M2Client.BaseClassData;

public class M2Friend : M2CombatCharacterBase
{
	public override M2ObjectType Type
	{
		get { return M2ObjectType.Friend; }
	}

	public override void InitComponent()
	{
		base.InitComponent();

		AISystem.InitNpcAI ();

		Layer		=	SceneLayer.Friend;
		DamageLayer	=	SceneLayer.Enemy;

		// Avoidance
		MoveSystem.AvoidancePriority = (int)AvoidancePriority.BEGIN_NPC;
	}

	public bool Init(long pcDbId, PpcClassData ppcClassData, bool isBattleZone)
	{
		Level	=	(short)ppcClassData.Level;
		// The defense requirement is looked up by level, so Level must be set before this line.
		var DEF_REQ_DATA = M2TableDB.DEF_Req.GetDataByLEVEL(Level);
		DEF_REQ = (int)DEF_REQ_DATA.DEF_REQ;

		SetObjectKey(StageObjectKind.PPC, pcDbId, ppcClassData.ClassId);
		SetPartsByStagePpcClassData(ppcClassData, true, true, true);

		SetClassRole((BaseClassData)ppcClassData);
		SetClass((BaseClassData)ppcClassData);
		SetRace((BaseClassData)ppcClassData);
		SetAttribute((BaseClassData)ppcClassData);

		AISystem.SetPpcData(ppcClassData);

		InitSkill(ppcClassData, true);
		InitActionAnim();
		SetDefaultStiffParams();

		if( GameManager.Instance != null )
		{
			UIMgr.Instance.SpawnBalloonDialog( ref BalloonDialog, this );
			UIMgr.Instance.SpawnHealthBar( ref mHealthBar, this );
		}

		return true;
	}

	public override bool TryUseBurstSkill()
	{
		return ActivateBurstSkill();
	}

}
