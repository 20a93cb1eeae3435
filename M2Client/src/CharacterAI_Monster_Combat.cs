/*
 * Monster combat state (ID 2): picks a skill by the monster's own skill AI whenever the FSM
 * enables it, and decides each late update whether to stay in combat or return to idle, death or
 * manual control.
 */
using UnityEngine;

public class CharacterAI_Monster_Combat : FSMState<CharacterAISystem>
{
	public override int GetStateID()
	{
		return 2;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		if (fsm.EnableSkillAI)
		{
			// The flag is cleared first, so only one skill is picked per enable, even when none is
			// available.
			fsm.SetEnableMonsterSkillAI(false);
			SkillSlotInfo availableSkillSlotByMonsterAI = fsm.GetOwner().SkillSystem.GetAvailableSkillSlotByMonsterAI();
			if (availableSkillSlotByMonsterAI != null)
			{
				fsm.SetReserveSkill(availableSkillSlotByMonsterAI);
			}
		}
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		M2CombatCharacterBase owner = fsm.GetOwner();
		bool isOutOfSight = false;
		// Static characters cannot chase, so a target that leaves sight range drops all tasks and
		// sends them back to IDLE.
		if (owner.IsStaticCharacter && owner.TaskSystem.GetCurrentTaskType() == TaskType.ATTACK_TARGET)
		{
			ICombatable taskTarget = TaskHelper.GetTaskTarget(owner);
			Vector3 rangePosition;
			// The range position is required by the call's signature and not used here.
			if (!taskTarget.IsInRange(owner, (float)fsm.SightRange, out rangePosition))
			{
				isOutOfSight = true;
				owner.TaskSystem.ClearAllTask();
			}
		}
		if (GBattleZoneHelper.SentResultPacket)
		{
			fsm.ChangeState(CharacterAIState.MANUAL);
		}
		else if (owner.IsDead)
		{
			fsm.ChangeState(CharacterAIState.DEATH);
		}
		else if (isOutOfSight || owner.TaskSystem.GetCurrentTaskType() != TaskType.ATTACK_TARGET)
		{
			fsm.ChangeState(CharacterAIState.IDLE);
		}
		else if (owner.IsStaticCharacter)
		{
			BehaviorType currentBehaviorType = owner.BehaviorSystem.GetCurrentBehaviorType();
			if (currentBehaviorType != BehaviorType.ATTACK_TARGET && currentBehaviorType != BehaviorType.HEAL_TARGET)
			{
				fsm.ChangeState(CharacterAIState.IDLE);
			}
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
	}
}
