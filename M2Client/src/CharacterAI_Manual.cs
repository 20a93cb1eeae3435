/*
 * Manual state (ID 0): clears AI tasks on entry, and in outpost towns walks the character along an
 * AI path to the NPC picked by the interaction system's current navigation function.
 */
using UnityEngine;

public class CharacterAI_Manual : FSMState<CharacterAISystem>
{
	public override int GetStateID()
	{
		return 0;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
		M2CombatCharacterBase owner = fsm.GetOwner();
		// A dash in progress is left to finish; otherwise tasks are cleared and behavior updated
		// at once.
		if (owner && !TaskHelper.IsDashTask(owner))
		{
			owner.TaskSystem.ClearAllTask();
			owner.BehaviorSystem.ImmedeatelyUpdateBehavior();
		}
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		if (WorldMgr.Instance.CurrentTownType != TownType.Outpost)
		{
			return;
		}
		M2CombatCharacterBase owner = fsm.GetOwner();
		// Nothing new happens while the character is already walking toward the same function or
		// when no function is set; when navigation has just been cancelled, the remembered
		// function is reset and a running path walk is stopped.
		if ((owner.TaskSystem.GetCurrentTaskType() == TaskType.MOVE_AI_PATH && this.currentNpcFunctionType == InteractionSystem.Instance.NowNavigationFunction) || InteractionSystem.Instance.NowNavigationFunction == NpcFunction_Type.None)
		{
			if (InteractionSystem.Instance.NowNavigationFunction == NpcFunction_Type.None && this.currentNpcFunctionType != NpcFunction_Type.None)
			{
				this.currentNpcFunctionType = NpcFunction_Type.None;
				if (owner.TaskSystem.GetCurrentTaskType() == TaskType.MOVE_AI_PATH)
				{
					owner.TaskSystem.StopCurrentTask();
				}
			}
		}
		else
		{
			this.currentNpcFunctionType = InteractionSystem.Instance.NowNavigationFunction;
			BaseAIPathInfo npcPathPoint = InteractionSystem.Instance.GetNpcPathPoint(owner);
			if (npcPathPoint != null)
			{
				// The path task is added only if the squared distance to the point exceeds its
				// epsilon, so a character already standing there is not moved again.
				if (Vector3.SqrMagnitude(owner.Tm.position - npcPathPoint.GetPosition()) > npcPathPoint.GetEpsilon())
				{
					owner.TaskSystem.AddTask(new TaskMoveAIPath(npcPathPoint), true);
					owner.BehaviorSystem.ForceUpdateBehavior();
				}
			}
		}
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
	}

	private NpcFunction_Type currentNpcFunctionType;
}
