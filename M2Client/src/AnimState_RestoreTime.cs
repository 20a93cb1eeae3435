/*
 * Saves the state's normalized time on each move callback while in Normal and, when the state is
 * entered again after an exit, replays it from that saved time instead of the start. The first
 * entry finds Normal and does nothing.
 */
using UnityEngine;

public class AnimState_RestoreTime : StateMachineBehaviour
{
	private float mNormalizedTime;
	private State mState = State.Normal;

	private enum State
	{
		Restoring,
		Normal,
		Exit,
	}

	// 상태 시작
	override public void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex )
	{
		switch ( mState )
		{
		case State.Restoring:
			mState = State.Normal;
			break;

		case State.Exit:
			// The Play call causes another entry, which finds Restoring and switches back to
			// Normal, so the replay is not repeated.
			mState = State.Restoring;
			animator.Play( stateInfo.fullPathHash, layerIndex, mNormalizedTime );
			break;
		}
	}

	// 상태가 유지되는 동안 매 프레임
	override public void OnStateMove( Animator animator, AnimatorStateInfo stateInfo, int layerIndex )
	{
		if ( mState == State.Normal )
		{
			mNormalizedTime = stateInfo.normalizedTime;
		}
	}

	// 상태 종료
	override public void OnStateExit( Animator animator, AnimatorStateInfo stateInfo, int layerIndex )
	{
		mState = State.Exit;
	}
}
