/*
 * Drives the character toward the goal of its current MOVE_POSITION task, bidding a fixed 50
 * whenever it is not a static character and that task is current. While active it re-sends the
 * task's GoalPosition to the nav agent at most every 0.1 s and shows a move balloon every 3 s of
 * accumulated frame time. Avoidance is switched off on enter and on every repath, and switched
 * back on at exit.
 */
using UnityEngine;
using UnityEngine.AI;

using SytaVia;
using M2Client;


public class BehaviorMovePosition : IBehavior
{
	public override BehaviorType Type { get { return BehaviorType.MOVE_POSITION; } }

	/// <summary>
	/// Reset to 0 on enter so the first update paths at once.
	/// </summary>
	private float	mNextRepathTime;
	/// <summary>
	/// Never reset on enter, so balloon time carries over between activations.
	/// </summary>
	private float mBalloonTimer = 0f;
	private float mBalloonDelay = 3f;

	public override int GetBehaviorPoint(M2CombatCharacterBase owner)
	{
		if ( owner.IsStaticCharacter ) // 정지 캐릭터면 행동 점수 0
			return 0;

		var taskType = owner.TaskSystem.GetCurrentTaskType();

		if ( taskType != TaskType.MOVE_POSITION )
			return 0;

		return 50;
	}

	public override void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior)
	{
		mNextRepathTime = 0f;
		owner.MoveSystem.SetEnableAvoidance(false);
	}

	public override void OnUpdateBehavior(M2CombatCharacterBase owner)
	{
		if (mBalloonTimer >= mBalloonDelay)
		{
			UIBalloonDialog.ShowBalloonDialog(owner.BalloonDialog, UIBalloonDialog.EventType.Move);
			mBalloonTimer = 0;
		}
		else
		{
			mBalloonTimer += Time.deltaTime;
		}

		if (mNextRepathTime < Time.timeSinceLevelLoad)
		{
			// The goal is re-read from the task on each repath, so a goal changed on the task is
			// followed within 0.1 s.
			var task = owner.TaskSystem.GetCurrentTask() as ITaskMove;

			// [작업 3302] 천천히 걷기 시간 때문에 AvoidancePriority 변경
			owner.SetDestination(task.GoalPosition);
			owner.MoveSystem.SetEnableAvoidance(false);

			mNextRepathTime = Time.timeSinceLevelLoad + 0.1f;
		}
	}

	public override void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior)
	{
		// Movement stops only when the next behavior is a different instance than this one.
		owner.MoveSystem.SetEnableAvoidance(true);

		// 다음 행동이 이동이 아닌 경우 멈춘다.
		if ( nextBehavior != this )
		{
			owner.StopMove();
		}
	}
}
