using UnityEngine;
using SytaVia;

/// <summary>
/// Shows weapons on entry to the sub-state machine, and on each state entry except the first one
/// after that machine entry.
/// </summary>
public class AnimState_ShowWeapon : StateMachineBehaviour
{
	private bool mProcessedStateMachine;

	// 상태 머신 시작
	override public void OnStateMachineEnter( Animator animator, int stateMachinePathHash )
	{
		mProcessedStateMachine = true;

		CharacterPartsSystem parts = animator.GetComponent<CharacterPartsSystem>();
		if ( parts != null )
		{
			parts.ShowWeapons();
		}
	}

	// 상태 시작
	override public void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex )
	{
		// Skips the call that entering the sub-state machine already made, so weapons are not
		// shown twice; only that first state entry is skipped.
		if ( mProcessedStateMachine )
		{
			mProcessedStateMachine = false;
			return;
		}

		CharacterPartsSystem parts = animator.GetComponent<CharacterPartsSystem>();
		if ( parts != null )
		{
			parts.ShowWeapons();
		}
	}

	// 상태 머신 종료
	override public void OnStateMachineExit( Animator animator, int stateMachinePathHash )
	{
		// Cleared on sub-machine exit so a later direct state entry shows weapons again.
		mProcessedStateMachine = false;
	}
}
