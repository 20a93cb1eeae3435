using SytaVia;
using UnityEngine;
using UnityEngine.AI;

public class BehaviorMoveTarget : IBehavior
{
	public override BehaviorType Type { get { return BehaviorType.MOVE_TARGET; } }

	private	float	mNextRepathTime;

	/// <summary>
	/// Scores 50 for attack or heal tasks while not already attacking, so movement stops once an
	/// attack starts.
	/// </summary>
	public override int GetBehaviorPoint(M2CombatCharacterBase owner)
	{
		if ( owner.IsStaticCharacter ) // 정지 캐릭터면 행동 점수 0
			return 0;

		if ( owner.TaskSystem.GetCurrentTaskType() == TaskType.ATTACK_TARGET || owner.TaskSystem.GetCurrentTaskType() == TaskType.HEAL_TARGET )
		{
			if ( !owner.IsAttacking() )
				return 50;
		}

		return 0;
	}

	public override void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior)
	{
		this.mNextRepathTime = 0f;

		// [작업 3302] 아군과 겹쳐서 뭉치지 않게 처리
		// [문제] 기존의 경우 아군끼리 겹쳐서 뭉치거나 멈춰있던 문제가 발생
		if ( owner.Layer == SceneLayer.Friend )
			owner.MoveSystem.SetEnableAvoidance(false);
	}

	public override void OnUpdateBehavior( M2CombatCharacterBase owner )
	{
		if ( this.mNextRepathTime < Time.timeSinceLevelLoad )
		{
			var task = owner.TaskSystem.GetCurrentTask() as ITaskTarget;

			// 대쉬 타입일 경우 한 번만 갱신
			if ( task.GetTaskType() == TaskType.ATTACK_TARGET && task.ForcedTask == false )
			{
				// Dash attacks set their own movement; while one runs or starts, skip repathing so
				// its path is not overwritten.
				if ( TaskHelper.IsDashTask( owner ) || owner.UpdateDashAttack( task.TargetObject ) )
					return;
			}

			// Asks the combat helper for a reachable spot near the target rather than its exact
			// position.
			var destPosition = GCombatHelper.GetAdjustMoveablePosition( owner, task.TargetObject );
			owner.SetDestination( destPosition );

			this.mNextRepathTime = Time.timeSinceLevelLoad + 0.1f;
		}
	}

	public override void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior)
	{
		// [작업 3302] 아군과 겹쳐서 뭉치지 않게 처리
		if ( owner.Layer == SceneLayer.Friend )
			owner.MoveSystem.SetEnableAvoidance(true);

		owner.StopMove();
	}
}
