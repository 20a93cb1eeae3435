/*
 * Harvest state (ID 4): while the owner holds a harvest task, watches for enemies in its group and
 * switches to combat, idle, death or manual control as its task changes.
 */
using UnityEngine;

public class CharacterAI_Harvest : FSMState<CharacterAISystem>
{
	public override int GetStateID()
	{
		return 4;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		M2CombatCharacterBase owner = fsm.GetOwner();
		// A harvest task with no harvest action running means the character is not harvesting yet,
		// so any target found in its own group gets an attack task queued.
		if (owner.TaskSystem.GetCurrentTaskType() == TaskType.HARVEST && owner.ActionSystem.State != ActionState.Harvest)
		{
			ICombatable target = GCombatHelper.FindTargetMyGroup(owner);
			if (target != null)
			{
				TaskHelper.AddAttackTask(owner, target);
			}
		}
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		if (GBattleZoneHelper.SentResultPacket)
		{
			fsm.ChangeState(CharacterAIState.MANUAL);
		}
		else if (fsm.GetOwner().IsDead)
		{
			fsm.ChangeState(CharacterAIState.DEATH);
		}
		else if (TaskHelper.IsAttackTargetTask(fsm.GetOwner().TaskSystem.GetCurrentTaskType()))
		{
			fsm.ChangeState(CharacterAIState.COMBAT);
		}
		else if (fsm.GetOwner().TaskSystem.GetCurrentTaskType() != TaskType.HARVEST)
		{
			fsm.ChangeState(CharacterAIState.IDLE);
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
	}
}
