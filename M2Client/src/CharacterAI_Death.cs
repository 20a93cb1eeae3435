/// <summary>
/// Death state (ID 3): on entry clears all tasks and forces a behavior refresh, stops the owner
/// moving on every update, and returns to IDLE once the owner is no longer dead.
/// </summary>
public class CharacterAI_Death : FSMState<CharacterAISystem>
{
	public override int GetStateID()
	{
		return 3;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
		fsm.GetOwner().TaskSystem.ClearAllTask();
		fsm.GetOwner().BehaviorSystem.ForceUpdateBehavior();
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		fsm.GetOwner().StopMove(false);
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		if (!fsm.GetOwner().IsDead)
		{
			fsm.ChangeState(CharacterAIState.IDLE);
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
	}
}
