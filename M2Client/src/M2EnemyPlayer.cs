/// <summary>
/// Spawns an opposing player character driven by NPC AI, built from stage player data and class
/// data. Init must run after InitComponent: the class and attribute fields come first, then
/// level-based DEF_REQ and attack speed, before ApplyAllStats combines them. Death despawns every
/// living summon registered under this player's object key.
/// </summary>
public class M2EnemyPlayer : M2CombatCharacterBase
{
	public M2Client.StagePcData		PcData				{ get; private set; }
	public M2Client.PpcClassData	ClassData			{ get; private set; }

	public M2EnemyPlayer()
	{
	}

	public override	M2ObjectType	Type { get { return M2ObjectType.EnemyPlayer; } }

	public override void	InitComponent()
	{
		base.InitComponent();
		AISystem.InitNpcAI();
		Layer = SceneLayer.Enemy;
		DamageLayer = SceneLayer.Friend;
		// Avoidance priority for this character's movement.
		MoveSystem.AvoidancePriority				= 49;
	}

	public bool	Init(M2Client.StagePcData pcData, M2Client.PpcClassData ppcClassData, int spawnPointIndex, SpawnEventData spawnData)
	{
		ObjectName				= pcData.Name;
		Level					= (short)ppcClassData.Level;
		PcData					= pcData;
		ClassData				= ppcClassData;
		SetClassRole(ppcClassData);
		SetClass(ppcClassData);
		SetRace(ppcClassData);
		SetAttribute(ppcClassData);

		DEF_Req_Data def_RefData = M2TableDB.DEF_Req.GetDataByLEVEL(Level);
		DEF_REQ = def_RefData.DEF_REQ ;

		// 플레이어마다 다른 AttackSpeed Rate 계산
		mAdjustAttackSpeed = GStatHelper.GetPcAdjustAttakSpeed(ppcClassData.ClassId, Level, (int)ppcClassData.Grade);
		// Stats are applied only after class, race, attribute, DEF_REQ and the attack speed rate
		// are all set.
		ApplyAllStats();

		SetObjectKey(SytaVia.StageObjectKind.PC, pcData.PcDbId, ppcClassData.ClassId);

		SetPartsByStagePpcClassData(ppcClassData, false, true, true);
		AISystem.SetPpcData(ppcClassData);

		if (spawnData != null)
		{
			AISystem.SetSpawnData(spawnData);
		}

		InitSkill(ppcClassData, true);
		InitActionAnim();
		SetDefaultStiffParams();

		UIMgr.Instance.SpawnBalloonDialog(ref BalloonDialog, this);
		UIMgr.Instance.SpawnHealthBar(ref mHealthBar, this);
		UIMgr.Instance.SpawnNameLabel(ref mNameLabel, this);
		// Always returns true.
		return true;
	}

	protected override void Update()
	{
		base.Update();
		UpdateSummonAllNpc();
	}

	private	void	UpdateSummonAllNpc()
	{
		if(true == IsDead) 
			return;

		// Summons only while the character is alive, its collider is enabled and it is in an
		// attack-target task.
		if(true == IsEnableCollider() && true == TaskHelper.IsAttackTargetTask(this))
		{
			LevelController.Instance.SummonManager.SummonAllCharacters(this); 
		}
	}

	public override void SetDead(int reasonSkillId, ISkillCharacter killer = null)
	{
		base.SetDead(reasonSkillId, killer);

		//  죽은 넘이 님을 소환했던 넘들은 사라져라.
		var doSummoningList = LevelController.Instance.SummonManager.GetSummonCharacterList(ObjectKey);
		// Living summons are told to despawn; dead ones are skipped.
		for (int i = 0; i < doSummoningList.Count; ++i)
		{
			SummonData data = doSummoningList[i];

			if (data.Character.IsAlive == true)
			{
				data.Character.AISystem.ChangeState(CharacterAIState.DESPAWN);
			}
		}

		// 죽었다는 메세지
		if (WorldMgr.Instance.IsTownBattle == true || GBattleZoneHelper.IsSyncContents() == true)
		{
			SystemMessageData.Create(StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.PAGE_BATTLE_KILL_MESSAGE, ObjectName)), SystemMessageType.NORMAL).SetEnableFx(true).Show(false);
		}
	}
}
