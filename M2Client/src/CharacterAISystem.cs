/*
 * Runs a combat character's AI as a finite-state machine. One of the Init*AI methods clears
 * reserved skills and the taunt target, registers the state objects for a player, NPC, pet or
 * monster, and enters that kind's starting state. A Set*Data method then loads sight, reset and
 * roaming ranges, target-change rules and summon placement from table rows, shared config or spawn
 * data. At run time, hits and other characters' skill use may queue attack tasks on the owner
 * after a random roll, and a taunt target takes priority over both. Reserved skill slots are
 * handed out only while they still match the owner's live slot and are available.
 */
using System;
using UnityEngine;
using M2Client;
using M2Share;
using M2;

public class CharacterAISystem : FSMSystem<CharacterAISystem>
{
    public const float ROAMING_INTERVAL_TIME = 5f;
    /// <summary>
    /// Filled in Awake from the same GameObject; every method that reads mOwner assumes Awake has
    /// already run.
    /// </summary>
    private M2CombatCharacterBase mOwner;
    private SkillSlotInfo mReserveSkillInfo;	// 예약된 노멀스킬 or 버스트 or 시그니처.
    private SkillSlotInfo mReserveBuffSkillInfo;	// 예약된 버프스킬(즉시발동된것들도 포함하여).
    public CharacterAISystem()
    {
    }
    #region PROPERTY

    public M2Bool IsHostile { get; private set; }                // 적대적 여부
    public M2Float RoamingRange { get; private set; }            // 배회 거리
    public M2Bool EnableChasePc { get; private set; }            // 유저를 추적할 수 있는지 여부
    public M2Float SightRange { get; private set; }              // 감지 거리
    public M2Float ResetDistance { get; private set; }              // 복귀 거리
    public AITargetChangeType TargetChangeType { get; private set; } // 타겟 변경 타입
    public AISummonLocation SummonLocation { get; private set; } // 스폰 위치
    public M2Int TargetChangeRate { get; private set; } // 타겟 변경 확률

    public M2CombatCharacterBase TauntTarget { get; private set; }
    public Vector3 StartPosition { get; private set; }
    public Transform Tm { get; private set; }
    /// <summary>
    /// Set to -1 by InitAIParams, otherwise holds the frame number of the last SetNoUpdateOnce
    /// call.
    /// </summary>
    public int LastNoUpdateFrameCount { get; private set; }
    /// <summary>
    /// Set by SetNoUpdateOnce and cleared by the next CanUpdate call, which returns false that one
    /// time.
    /// </summary>
    public bool NoUpdateOnce { get; private set; }
    public bool EnableSkillAI { get; private set; }

    #endregion

    // for SkillSlot and BuffList AND RelatedSkills
    public bool IsReservedAnySkill
    {
        // True while either field holds a slot, even a stale one; stale slots are dropped only
        // when read through GetReservedSkillSlot or GetReservedBuffSkillSlot.
        get {  return mReserveSkillInfo != null || mReserveBuffSkillInfo != null; }
    }
    /// <summary>
    /// Checks a reservation against the owner's live skill system: it looks up the current slot of
    /// the same kind (normal by SlotIndex, burst, signature) and returns it only if it is the same
    /// object and is available. Otherwise the caller's field is cleared through ref. Example: a
    /// normal skill is reserved from slot 2, and slot 2 now holds a different object, so the
    /// references differ, the field becomes null and null is returned.
    /// </summary>
    private SkillSlotInfo GetCheckReservedSkillSlot(ref SkillSlotInfo slotInfo)
    {
        if (slotInfo == null)
        {
            return null;
        }

        SkillSlotInfo cacheSlotInfo = null;

        // A kind other than these three leaves cacheSlotInfo null, so the comparison below fails
        // and the reservation is cleared.
        switch (slotInfo.GetSkillKind())
        {
            case SkillKind.NORMAL:
                {
                    cacheSlotInfo = mOwner.SkillSystem.GetSkillSlot(slotInfo.SlotIndex);
                }
                break;

            case SkillKind.BURST:
                {
                    cacheSlotInfo = mOwner.SkillSystem.GetBurstSkill();
                }
                break;

            case SkillKind.SIGNATURE:
                {
                    cacheSlotInfo = mOwner.SkillSystem.GetSignatureSkill();
                }
                break;
        }

        // 자기 slotinfo를 들고있고.. 쿨타임 체크.
        if (slotInfo == cacheSlotInfo &&
            cacheSlotInfo.IsAvailable())    
        {
            return cacheSlotInfo;
        }

        // 예약했던 skillslot is not validate! cancel reserved cmd.
        slotInfo = null;
        return null;
    }
    /// <summary>
    /// Reading can clear the reservation as a side effect, so null means either nothing was
    /// reserved or the reservation went stale.
    /// </summary>
    public SkillSlotInfo GetReservedBuffSkillSlot()
    {
        return GetCheckReservedSkillSlot(ref mReserveBuffSkillInfo);
    }
    public SkillSlotInfo GetReservedSkillSlot()
    {
        return GetCheckReservedSkillSlot(ref mReserveSkillInfo);
    }
    public void SetReserveBuffSkill(SkillSlotInfo skillInfo)
    {
        this.mReserveBuffSkillInfo = skillInfo;
    }
    public void SetReserveSkill(SkillSlotInfo skillInfo)
    {
        this.mReserveSkillInfo = skillInfo;
    }
    public void ResetAllReservedSkillSlot()
    {
        mReserveSkillInfo = null;
        mReserveBuffSkillInfo = null;
    }
    /// <summary>
    /// Clears a field only when it holds this exact object; a slot reserved in both fields is
    /// cleared from both.
    /// </summary>
    public void ResetReservedSkillSlot(SkillSlotInfo skillInfo)
    {
        if (mReserveSkillInfo == skillInfo)
        {   
            mReserveSkillInfo = null;
        }

        if (mReserveBuffSkillInfo == skillInfo)
        {   
            mReserveBuffSkillInfo = null;
        }	
    }
    //----------------------------------

    private void Awake()
    {
        // Caches the transform and owner component that the rest of the class reads.
        Tm = transform;
        mOwner = gameObject.SafeGetComponent<M2CombatCharacterBase>();
    }
    public void ChangeState(CharacterAIState state)
    {
        ChangeState((int)state);
    }
    public void SetStartPosition(Vector3 pos)
    {
        StartPosition = pos;
    }
    private void InitAIParams()
    {
        mReserveBuffSkillInfo = null;
        mReserveSkillInfo = null;

        TauntTarget = null;
        LastNoUpdateFrameCount = -1;
    }

    /// <summary>
    /// Reset and InitAIParams run before any state is added, so re-initialising drops reserved
    /// skills and the taunt target. Players start in MANUAL and get the shared Retreat state.
    /// </summary>
    public void InitPlayerAI()
    {
		Reset();

		// start params.
		InitAIParams();
		
		AddState(new CharacterAI_Manual());
        AddState(new CharacterAI_Player_Idle());
        AddState(new CharacterAI_Combat());
        AddState(new CharacterAI_Death());
        AddState(new CharacterAI_Harvest());
		AddState(new CharacterAI_Spawn());
		AddState(new CharacterAI_Despawn());
        AddState(new CharacterAI_Retreat());
		ChangeState(CharacterAIState.MANUAL);
    }
    /// <summary>
    /// Unlike players, NPCs use the NPC idle state, gain Assemble and an NPC-specific retreat, and
    /// start in IDLE.
    /// </summary>
    public void InitNpcAI()
    {
		Reset();

		// start params.
		InitAIParams();
		
		AddState(new CharacterAI_Manual());
        AddState(new CharacterAI_Npc_Idle());
        AddState(new CharacterAI_Combat());
        AddState(new CharacterAI_Death());
        AddState(new CharacterAI_Harvest());
		AddState(new CharacterAI_Spawn());
		AddState(new CharacterAI_Despawn());
        AddState(new CharacterAI_Npc_Assemble());
        AddState(new CharacterAI_Npc_Retreat());
		ChangeState(CharacterAIState.IDLE);	
	}
    /// <summary>
    /// Pets use the NPC idle state with monster combat, and have no harvest or retreat states.
    /// </summary>
    public void InitPetAI()
    {
		Reset();

		// start params.
		InitAIParams();

		AddState(new CharacterAI_Manual());
        AddState(new CharacterAI_Npc_Idle());
        AddState(new CharacterAI_Monster_Combat());
        AddState(new CharacterAI_Death());
        AddState(new CharacterAI_Spawn());
		AddState(new CharacterAI_Despawn());
		ChangeState(CharacterAIState.IDLE);
    }
    /// <summary>
    /// Monsters get Disappear instead of Despawn and have no harvest state.
    /// </summary>
    public void InitMonsterAI ()
    {
		Reset();

		// start params.
		InitAIParams();

		AddState(new CharacterAI_Manual());
        AddState(new CharacterAI_Monster_Idle());
        AddState(new CharacterAI_Monster_Combat());
        AddState(new CharacterAI_Death());
		AddState(new CharacterAI_Disappear());
        AddState(new CharacterAI_Spawn());
		ChangeState(CharacterAIState.IDLE);
	}

    /// <summary>
    /// Leaves ResetDistance and SummonLocation unchanged.
    /// </summary>
    public void SetTestData()
    {
        SightRange          = 1000f;
        TargetChangeType    = AITargetChangeType.LOWEST_HP;
        TargetChangeRate    = 15;
        RoamingRange        = 0f;

        IsHostile           = true;
        EnableChasePc       = false;
    }

	public void SettingForRankRobMonster()
	{
		// An infinite range makes the squared-distance check in OnNotifyUseSkill always pass.
		SightRange = float.PositiveInfinity;
		IsHostile = true;
	}

    /// <summary>
    /// Sight is unlimited in multiplayer content and the config default otherwise. ResetDistance is
    /// not set here, unlike in the NPC and PPC setters.
    /// </summary>
    public void SetPcData(PC_Class_Data tableData)
    {
        if (GBattleZoneHelper.IsMultiPlayContents())
        {
            SightRange = float.PositiveInfinity;
        }
        else
        {
            SightRange = M2SharedConfig.Instance.DEFAULT_SIGHT_RANGE;
        }

        TargetChangeRate    = tableData.TARGET_CHANGE_RATE;
        TargetChangeType  = AITargetChangeType.CLOSEST_TARGET;

        // The AI_TYPE name is looked up and the result used directly, so it must match a row; a
        // SUMMON_LOCATION that is not parsed falls back to REAR.
        Class_AI_Type_Data aiTypeData   = M2TableDB.Class_AI_Type.GetDataByNAME(tableData.AI_TYPE);
        SummonLocation      = aiTypeData.SUMMON_LOCATION.ToEnumFast(AISummonLocation.REAR);
        RoamingRange        = 0f;

        IsHostile           = true;
        EnableChasePc       = false;
    }
    /// <summary>
    /// Resolves the PC class row from ClassId and then fills the same fields as SetNpcData.
    /// EnableChasePc is left unchanged.
    /// </summary>
    public void SetPpcData(PpcClassData ppcClassData)
    {
        SightRange = M2SharedConfig.Instance.DEFAULT_SIGHT_RANGE;
        ResetDistance = M2SharedConfig.Instance.NPC_AI_RESET_DISTANCE;
        TargetChangeType  = AITargetChangeType.CLOSEST_TARGET;

        PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(ppcClassData.ClassId);

        TargetChangeRate    = classData.TARGET_CHANGE_RATE;

        Class_AI_Type_Data aiTypeData   = M2TableDB.Class_AI_Type.GetDataByNAME(classData.AI_TYPE);
        SummonLocation      = aiTypeData.SUMMON_LOCATION.ToEnumFast(AISummonLocation.REAR);
        RoamingRange        = 0f;
        IsHostile           = true;
    }

    public void SetNpcData(NPC_Class_Data tableData)
    {
        SightRange          = M2SharedConfig.Instance.DEFAULT_SIGHT_RANGE;
        ResetDistance       = M2SharedConfig.Instance.NPC_AI_RESET_DISTANCE;
        TargetChangeRate    = tableData.TARGET_CHANGE_RATE;
        TargetChangeType    = AITargetChangeType.CLOSEST_TARGET;
        
        Class_AI_Type_Data aiTypeData   = M2TableDB.Class_AI_Type.GetDataByNAME(tableData.AI_TYPE);
        SummonLocation      = aiTypeData.SUMMON_LOCATION.ToEnumFast(AISummonLocation.REAR);
        RoamingRange        = 0f;
        IsHostile           = true;
    }

    /// <summary>
    /// Order matters: SetMonsterTableData sets REAR, which FRONT then overrides, and ResetDistance
    /// is added on top.
    /// </summary>
    public void SetPetData(Monster_Data tableData)
    {
        SetMonsterTableData(tableData);
        ResetDistance = M2SharedConfig.Instance.NPC_AI_RESET_DISTANCE;
        SummonLocation = AISummonLocation.FRONT;
    }

    public void SetMonsterTableData(Monster_Data tableData)
    {
        // The table value is scaled by 0.001, so 15000 becomes 15; roaming range then copies that
        // sight range.
        SightRange          = tableData.SIGHT_RANGE * 0.001f;
        TargetChangeType    = tableData.TARGET_CHANGE_TYPE.ToEnumFast(AITargetChangeType.LOWEST_HP);
        TargetChangeRate    = tableData.TARGET_CHANGE_RATE;
        RoamingRange        = SightRange;
        SummonLocation = AISummonLocation.REAR;

        IsHostile = true;
    }

    /// <summary>
    /// Meant to follow the table setters as an override; null changes nothing. Roaming can only be
    /// forced off here, never turned on, and sight is replaced only when positive, so 0 keeps the
    /// table value.
    /// </summary>
    public void SetSpawnData(SpawnEventData spawnData)
    {
        if (spawnData == null)
        {
            return;
        }

        IsHostile = spawnData.Hostile;
        
        if (spawnData.Roaming == false)
        {
            RoamingRange    = 0f;
        }

        if (spawnData.SightRange > 0f)
        {
            SightRange  = spawnData.SightRange;
        }

        EnableChasePc   = spawnData.EnableChasePc;
    }

    public void SetSightRange(float range)
    {
        this.SightRange = range;
    }

    public M2CombatCharacterBase GetOwner()
    {
        return mOwner;
    }

    /// <summary>
    /// Does nothing while a taunt target is set. In IDLE or HARVEST every hit retargets the owner
    /// unless a forced-target or dash task is running. In COMBAT the switch chance in percent is
    /// HATE_RATE - IGNORE_HATE + the attacker's TargetChangeRate: 20 - 5 + 15 gives 30, so a roll
    /// of 0 to 29 switches. Other states ignore hits.
    /// </summary>
    public void OnHit(ISkillCharacter attacker)
    {
        if (TauntTarget == null)
        {
            CharacterAIState state = (CharacterAIState)GetCurrentState();
            // Calling CanUpdate uses up a pending NoUpdateOnce skip.
            if (!CanUpdate())
            {
                return;
            }
            switch (state)
            {
                case CharacterAIState.IDLE:
                case CharacterAIState.HARVEST:
                    {
                        // 강제타겟이면 무시.
                        if (TaskHelper.IsForcedTargetTask(mOwner) == false &&
                            TaskHelper.IsDashTask(mOwner) == false)
                        {
                            TaskHelper.AddAttackTask(mOwner, attacker.Owner);
                        }
                    }
                    break;
                case CharacterAIState.COMBAT:
                    {
                        // 강제타겟이면 무시.
                        if (TaskHelper.IsForcedTargetTask(mOwner) == false &&
                            TaskHelper.IsDashTask(mOwner) == false &&
                            UnityEngine.Random.Range(0, 100) < mOwner.Stat.HATE_RATE - mOwner.Stat.IGNORE_HATE + attacker.TargetChangeRate)
                        {
                            TaskHelper.AddAttackTask(mOwner, attacker.Owner);
                        }
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Ends any retreat first, then arms the skip for the next CanUpdate call.
    /// </summary>
    public void SetNoUpdateOnce()
    {
        CancelRetreatAI();
        NoUpdateOnce = true;
        LastNoUpdateFrameCount = Time.frameCount;
    }
    /// <summary>
    /// The first call after SetNoUpdateOnce returns false and clears the flag; after that the
    /// result depends only on whether the task system has stopped AI tasks.
    /// </summary>
    public bool CanUpdate()
    {
        if (NoUpdateOnce)
        {
            NoUpdateOnce = false;
            return false;
        }

        if (mOwner.TaskSystem.IsStoppedAITask())
        {
            return false;
        }

        return true;
    }
    public void SetEnableMonsterSkillAI(bool enable)
    {
        EnableSkillAI = enable;
    }

    /// <summary>
    /// Ignored when the type is NO_ATTACK. In sync contents, taunts are also ignored locally for
    /// remote players, enemy NPCs, pets with no leader or led by either of those, and monsters.
    /// </summary>
    public void SetTauntTarget(M2CombatCharacterBase target)
    {
        if ( !IsPossibleAttackAI() ){
            return;
        }

        if (GBattleZoneHelper.IsSyncContents())
        {
            if (mOwner.Type == M2ObjectType.RemotePlayer ||
                mOwner.Type == M2ObjectType.EnemyNpc)
            {
                return;
            }

            if (mOwner.Type == M2ObjectType.Pet)
            {
                M2CombatCharacterBase leader = LevelController.Instance.SummonManager.GetLeaderObject(mOwner);
                if ( leader == null ){
                    return;
                }

                if (leader.Type == M2ObjectType.RemotePlayer ||
                    leader.Type == M2ObjectType.EnemyNpc)
                {
                    return;
                }
            }

            // 서버에서 플레이어에 의한 헤이트 어그로를 제어하기 때문에
            // 동기화된 몬스터는 헤이트에 의해 어그로를 풀리지 않는다.
            if (mOwner.Type == M2ObjectType.Monster)
            {
                return;
            }
        }

        TauntTarget = target;
        if (target != null)
        {
            // The owner's tasks are cleared so the taunt target can be picked up.
            mOwner.TaskSystem.ClearAllTask();
            // COMBAT, HARVEST and MANUAL drop back to IDLE; other states are left as they are.
            switch ((CharacterAIState)GetCurrentState())
            {
				case CharacterAIState.COMBAT:
				case CharacterAIState.HARVEST:
				case CharacterAIState.MANUAL:
					ChangeState(CharacterAIState.IDLE);
					break;
			}
        }
        else
        {
            // 서버에 의한 몬스터의 강제 어그로가 풀리면
            if (mOwner.Type == M2ObjectType.Monster &&
                LevelController.Instance.AutoPlayLevel == AutoPlayLevel.MANUAL)
            {
                ChangeState(CharacterAIState.MANUAL);
            }
        }
    }

    /// <summary>
    /// Reacts to another character's skill that is not of the ATK type. The manual-mode check comes
    /// before CanUpdate, so manual mode leaves a pending skip unused. The chance is
    /// TargetChangeRate + the skill's SKILL_HATE + the caster's HATE_RATE - IGNORE_HATE, rolled
    /// like OnHit.
    /// </summary>
    public void OnNotifyUseSkill(M2CombatCharacterBase caster, SkillSlotInfo skillSlotInfo)
    {
        if (IsManualMode()){
            return;
        }

        if (!CanUpdate()){
            return;
        }

        if (skillSlotInfo.AIType == SkillAIType.ATK)
        {
            return;
        }

        if ( !IsPossibleAttackAI() )
        {
            return;
        }

        // if taunt.
        if (TauntTarget != null && TauntTarget.IsAlive)
        {
            return;
        }

        if (TaskHelper.IsForcedTargetTask(mOwner) == false &&
            TaskHelper.IsDashTask(mOwner) == false)
        {
            // Squared distances are compared so no square root is taken; a sight range of 10 is
            // checked against 100.
            float distance = (mOwner.Tm.position - caster.Tm.position).sqrMagnitude;

            if (distance > SightRange * SightRange)
            {
                return;
            }

            if (UnityEngine.Random.Range(0, 100) < TargetChangeRate + skillSlotInfo.SkillData.SkillTableData.SKILL_HATE + caster.Stat.HATE_RATE - caster.Stat.IGNORE_HATE)
            {
                TaskHelper.AddAttackTask(mOwner, caster);
            }
        }
    }

    public bool IsManualMode()
    {
        return (CharacterAIState)GetCurrentState() == CharacterAIState.MANUAL;
    }

    public bool IsPossibleAttackAI()
    {
        return (TargetChangeType != AITargetChangeType.NO_ATTACK);
    }

    /// <summary>
    /// True only for an NPC with no taunt target, and then only if the level allows assembly.
    /// </summary>
    public bool IsEnableAssembleCommand()
    {
        if (mOwner.Type != M2ObjectType.Npc)
        {
            return false;
        }

        if (TauntTarget != null)
        {
            return false;
        }

        return LevelController.Instance.EnableAssembleCommand;
    }

    /// <summary>
    /// Does nothing outside RETREAT. Otherwise it clears the owner's tasks and goes to MANUAL or
    /// IDLE depending on the auto-play level. SetNoUpdateOnce calls this.
    /// </summary>
    public void CancelRetreatAI()
    {
        if(GetCurrentState() != (int)CharacterAIState.RETREAT)
        {
            return;
		}

        GetOwner().TaskSystem.ClearAllTask();

        if (LevelController.Instance.AutoPlayLevel == AutoPlayLevel.MANUAL)
        {
			ChangeState(CharacterAIState.MANUAL);
		}
		else
		{
			ChangeState(CharacterAIState.IDLE);
		}
	}
}
