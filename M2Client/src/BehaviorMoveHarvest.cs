using UnityEngine;
using UnityEngine.AI;

using SytaVia;
using M2Client;


/// <summary>
/// Scores a move toward the harvest task's target; the highest-scoring behaviour is expected to
/// run, and zero opts out.
/// </summary>
public class BehaviorMoveHarvest : IBehavior
{
	public override BehaviorType Type { get { return BehaviorType.MOVE_HARVEST; } }

	public Vector3 LastPosition;

	private M2Object mTarget;
	private float mNextRepathTime;
	private Vector3	mGoalPosition;

	private bool isNear;

	public override int GetBehaviorPoint(M2CombatCharacterBase owner)
	{
		if ( owner.IsStaticCharacter ) // 정지 캐릭터면 행동 점수 0
			return 0;

		if ( owner.TaskSystem.GetCurrentTaskType() != TaskType.HARVEST )
			return 0;

		if ( owner.CanMove == false )
			return 0;
		if ( owner.ActionSystem.State == ActionState.Harvest )
			return 0;

		// With no cached target yet, score high so OnEnterBehavior runs and picks a goal.
		if ( mTarget == null ) // Harvest는 타겟이 있어야만 그 근처로 이동한다.
			return 70;
		else
		{
			if ( isNear )
			{
				// Once inside gathering range, keep moving only while more than about 0.22 units
				// (0.05 squared) from the goal and the agent still has distance left.
				if ( Vector3.SqrMagnitude(owner.Tm.position - mGoalPosition) > 0.05f &&
					owner.MoveSystem.Agent.remainingDistance > 0f ) // 목표 지점이 있다면 이동 중이다.
					return 70;
			}
			else
				return 50;
		}

		return 0;
	}

	public override void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior)
	{
		LastPosition = owner.Tm.position;
		owner.MoveSystem.SetEnableAvoidance(false);

		if (owner.TaskSystem.GetCurrentTaskType() == TaskType.HARVEST) 
		{
			TaskHarvest _taskHarvest = owner.TaskSystem.GetCurrentTask<TaskHarvest>();
			mTarget = _taskHarvest.TargetObject;

			// HarvestTask에서는 채집 범위로 이동하는 고로, 채집 범위 끝까지만 가도 된다.
			Vector3	_vecTargtToMe = _taskHarvest.TargetObject.Tm.position - owner.Tm.position;
			_vecTargtToMe.y = 0f;
			float fMagSq = _vecTargtToMe.sqrMagnitude;
			// 0.64 is 0.8 squared: with a gathering range of 5, only a flat distance under 4
			// counts as already inside.
			if ( fMagSq < (float)_taskHarvest.TargetObject.GatheringRangeSq * 0.64f ) // NavMesh가 약간씩 튈 수 있으니 0.8의 제곱으로...
			{ // 만약 이미 채집 영역에 들어와 있다면

				// A target at the owner's own spot has no direction, so a fixed axis stands in to
				// avoid normalizing a zero vector.
				if ( fMagSq <= 0.001f ) // 자기 자신을 채집하는 것이라면
				{
					_vecTargtToMe = Vector3.right;
				}
				else
				{
					_vecTargtToMe.Normalize();
				}

				// DirectionToMe로부터 최대 UsedGatheringRange만큼이 아직 채집 범위 안에 있는 최종 도착 위치를 구해 이동한다.
				// Y 값은 아바타가 튀니 이대로 사용.
				Vector3 _vecFixedPos = _taskHarvest.TargetObject.Tm.position;
				// Aims at 95% of the range so the goal stays inside it; a range of 4 gives 3.8.
				float fDist = (float)(_taskHarvest.TargetObject.GatheringRange) * 0.95f;

				// 반대 방향에서부터 찾는다.
				NavMeshHit		_hit;
				NavMeshHit		_hitDir;
				// NavMesh.Raycast returns false when the straight line is unblocked, so the far
				// point behind the target is reachable.
				if ( NavMesh.Raycast(_vecFixedPos, _vecFixedPos - _vecTargtToMe * fDist, out _hit, NavMesh.AllAreas) == false )
				{
					mGoalPosition = _vecFixedPos - _vecTargtToMe * fDist;
				}
				else if ( NavMesh.Raycast(_vecFixedPos, _vecFixedPos + _vecTargtToMe * fDist, out _hitDir, NavMesh.AllAreas) == false )
				{
					mGoalPosition = _vecFixedPos + _vecTargtToMe * fDist;
				}
				else
				{	// 반대 방향에서 찾았을 땐, 이 방향에 가장 가까운 것으로 체크. 가는 장애물이 있어도 가게 해야겠지.
                    // Both rays were blocked: take whichever hit point lies farther from the
                    // target, so the owner stands as deep into the ring as the mesh allows.
                    Vector3 _hitDirDeltaVec = _vecFixedPos - _hit.position;
                    float _hitDirDeltaMagnitude = _hitDirDeltaVec.sqrMagnitude;
                    float _hitDeltaMagnitude = (_vecFixedPos - _hitDir.position).sqrMagnitude;
					if ( _hitDirDeltaMagnitude > _hitDeltaMagnitude )
						mGoalPosition = _hit.position;
					else
						mGoalPosition = _hitDir.position;
				}
				owner.LookAt(mGoalPosition);
				
				isNear = true;
			}
			else
			{
				isNear = false;
				// Still out of range: head straight for the target and let range checks stop the
				// move.
				mGoalPosition = mTarget.Tm.position;
			}

			owner.SetDestination(mGoalPosition);
		}
		// Zero forces a repath on the first update.
		mNextRepathTime = 0f;
	}

	public override void OnUpdateBehavior(M2CombatCharacterBase owner)
	{
		LastPosition = owner.Tm.position;

		if ( mNextRepathTime < Time.timeSinceLevelLoad )
		{
			owner.SetDestination(mGoalPosition);
			// Repaths at most every 0.1 seconds so the agent is not given a new path every frame.
			mNextRepathTime = Time.timeSinceLevelLoad + 0.1f;
		}
	}

	public override void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior)
	{
		mTarget = null;
		owner.StopMove();
		// Avoidance was switched off on enter and must be restored here, or the owner keeps
		// ignoring others.
		owner.MoveSystem.SetEnableAvoidance(true);
	}
}
