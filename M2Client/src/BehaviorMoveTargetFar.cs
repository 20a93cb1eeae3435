/*
 * Backs a ranged attacker away from its target during an ATTACK_TARGET task. GetBehaviorPoint both
 * scores the move and, when the behavior is not yet running, computes mGoalPosition. The update
 * loop then re-sends that stored goal every 0.1 s, and exit stops movement. Once active, it keeps
 * scoring 70 until one of these happens: the goal is reached, the agent stalls, the height check
 * fails, or the target leaves 80% of the skill range.
 */
using SytaVia;
using M2Client;
using UnityEngine;
using UnityEngine.AI;

public class BehaviorMoveTargetFar : IBehavior
{
	public override BehaviorType Type { get { return BehaviorType.MOVE_TARGET_FAR; } }

	private Vector3	mGoalPosition;
	private float	mNextRepathTime;

	public override int GetBehaviorPoint(M2CombatCharacterBase owner)
	{
		if ( owner.IsStaticCharacter ) // 정지 캐릭터면 행동 점수 0
			return 0;

		if ( owner.TaskSystem.GetCurrentTaskType() == TaskType.ATTACK_TARGET )
		{
			// hp 상태가 일정 이상이면 하지 않는다
			if ( owner.Stat != null )
			{
				// Integer HP percent, e.g. 300 of 1000 gives 30; retreat is considered only at or
				// below AI_RETREAT_HP.
				if ( owner.Stat.CUR_HP * 100 / owner.Stat.MAX_HP > M2SharedConfig.Instance.AI_RETREAT_HP )
					return 0;
			}

			var skillFxDesc = owner.ActionSystem.FirstComboAttackSkillFxDesc;
			if ( skillFxDesc == null || skillFxDesc.IsMelee )
				return 0;

			if ( owner.AISystem.IsReservedAnySkill == true ) // AI에 예약 스킬이 있으면 붙어서 사용을 하기 위해 리턴
				return 0;

			var task = owner.TaskSystem.GetCurrentTask() as TaskAttackTarget;
			if ( task.ForcedTask == true )
				return 0;

			// The checks below split on whether this behavior is already the running one.
			var behaviorType = owner.BehaviorSystem.GetCurrentBehaviorType(); // 현재 행동 타입
			if ( behaviorType == BehaviorType.MOVE_TARGET_FAR )
			{
				if ( !GCombatHelper.CheckRangeAttackHeight(owner, task.TargetObject, this.mGoalPosition) )
					return 0;

				// A squared threshold of 0.02², so within 2 cm on the XZ plane the goal counts as
				// reached.
				var sqrDist = VectorUtil.SqrDistanceXZ(owner.Tm.position, this.mGoalPosition);
				// 정점에 다다른 경우? 
				if ( sqrDist < 0.02f * 0.02f )
					return 0;

				// 실제 움직이지 않는 경우
				if ( owner.MoveSystem.Agent.hasPath && owner.MoveSystem.StateDuration > 0.5f )
				{
					// A path held for over 0.5 s with squared speed under 0.05 (about 0.22
					// units/s) counts as stuck.
					var velocity = owner.MoveSystem.Agent.velocity;
					if ( velocity.sqrMagnitude < 0.05f ) // 0.05 이상에서만 최소한의 움직임 확인
						return 0;
				}
			}
			else
			{
				// 원거리 스킬을 시전 중인 경우는 예외 처리한다
				if ( owner.IsAttacking() )
				{
					if ( owner.IsCastingSkill() )
						return 0;
				}

				// 원거리 공격 중에도 사용을 체크하지 않는다
				if ( owner.ActionSystem.IsFirstCombo == true )
					return 0;
			}

			// skillFxDestDesc로 비교
			var ownScale = owner.ScaleFactor;
			// The extra range given to GetRange is 75% of the attack motion's travel distance plus
			// the target's BoundSize.
			var moveRange = owner.AnimSystem.GetAnimationMoveDistance(skillFxDesc.Data.MotionName);
			var range = skillFxDesc.GetRange(ownScale, (moveRange * 0.75f) + task.TargetObject.BoundSize);

			var vDelta = task.TargetObject.Tm.position - owner.transform.position;
			vDelta.y = 0f;
			var sqrDelta = Vector3.SqrMagnitude(vDelta);

			if ( behaviorType == BehaviorType.MOVE_TARGET_FAR ) 
			{
				// 타겟을 약간 벗어나서부터 추적을 한다.
				// 너무 멀리가면 캐릭터가 안보이기도 하겠지.
				range *= 0.8f;

				// While running, keep retreating only while the target is inside 80% of the range.
				if ( sqrDelta < (range * range) )
					return 70;
				else
					return 0;
			}
			else
			{
				// Retreat starts only when the target is within 30% of range. With range 10, it
				// starts inside 3 units; from 2 units away, avoidLen is 8 − 2 = 6, ending about 8
				// units from the target.
				float IN_RANGE = 0.3f;
				float secondTryRange = range * IN_RANGE;

				// 내가 주어진 타겟에서 너무가까우면 뒤쪽으로 돌아가도록 보정
				if ( sqrDelta <= (secondTryRange * secondTryRange) )
				{
					vDelta.Normalize();

					float dist = Mathf.Sqrt( sqrDelta );
					float avoidLen = ( range * 0.8f ) - dist;

					// vDelta points at the target, so subtracting it moves the goal directly away.
					mGoalPosition = owner.Tm.position - vDelta * avoidLen;
					NavMeshHit hit;
					// A navmesh edge on the way clamps the goal to the hit point.
					if ( NavMesh.Raycast( owner.Tm.position, mGoalPosition, out hit, NavMesh.AllAreas ) )
					{
						mGoalPosition = hit.position;
					}

					// Unlimited radius snaps the goal onto the nearest navmesh point.
					if ( NavMesh.SamplePosition(mGoalPosition, out hit, float.MaxValue, NavMesh.AllAreas) )
					{
						mGoalPosition = hit.position;
					}
					// Goals within 1 unit (squared) are not worth retreating to.
					if ( (mGoalPosition - owner.Tm.position).sqrMagnitude > 1.0f )
					{
							if ( !GCombatHelper.CheckRangeAttackHeight(owner, task.TargetObject, this.mGoalPosition) )
								return 0;
		 
							return 70;	// 우선순위 높게 변경
					}
				}
			}
		}

		return 0;
	}

	/// <summary>
	/// The goal computed in GetBehaviorPoint is kept; only the repath timer is reset.
	/// </summary>
	public override void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior)
	{
		mNextRepathTime = 0f;
	}

	public override void OnUpdateBehavior(M2CombatCharacterBase owner)
	{
		if ( mNextRepathTime < Time.timeSinceLevelLoad )
		{
			owner.SetDestination(mGoalPosition);
			mNextRepathTime = Time.timeSinceLevelLoad + 0.1f;
		}
	}

	public override void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior)
	{
		owner.StopMove();
	}
}
