/*
 * States for the character AI state machine run by CharacterAISystem, in monster, NPC and player
 * variants; several classes report the same ID (IDLE, RETREAT). A state acts in OnUpdate by
 * queuing tasks on the owner's TaskSystem (attack, heal, harvest, move) and forcing a behavior
 * update. In OnLateUpdate it reads the resulting current task type, death and the battle result
 * flag to pick the next state. A change into COMBAT or HARVEST therefore follows a task queued in
 * OnUpdate. Once the battle result has been sent, the states that check it switch to MANUAL ahead
 * of any other transition.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterAI_Monster_Idle : FSMState<CharacterAISystem>
{
	/// <summary>
	/// Absolute level time at which the next roaming move may start.
	/// </summary>
	float mNextRoamingTime;
	float mStateElapsedTime;
	/// <summary>
	/// The last destination handed out, kept so a move task is queued again only after the goal has
	/// moved far enough.
	/// </summary>
	Vector3 mLastFollowPosition;

	public override int GetStateID()
	{
		return (int)CharacterAIState.IDLE;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
		mStateElapsedTime = 0f;
		// Roaming is scheduled 4 to 6 seconds after entry, that is 5 seconds plus a random offset
		// in the range -1 to 1.
		mNextRoamingTime = Time.timeSinceLevelLoad + 5f + UnityEngine.Random.Range(-1f, 1f);
		mLastFollowPosition = fsm.GetOwner().Tm.position;
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		mStateElapsedTime += Time.deltaTime;

		M2CombatCharacterBase owner = fsm.GetOwner();

		// Without player chasing, the state stays idle until some target exists within the sight
		// range; the range is raised to at least the minimum sight distance.
		if (!fsm.EnableChasePc && !GCombatHelper.IsExistTarget(owner, Mathf.Max(fsm.SightRange, M2DefineMisc.MINIMUM_SIGHT_DISTANCE))) {
			return;
		}

		bool isPossibleAttackAI = fsm.IsPossibleAttackAI();
		if (isPossibleAttackAI && fsm.IsHostile)
		{
			// Target priority: a living taunt target, then the nearest target in sight, then one
			// from the owner's group, then the nearest environment object.
			ICombatable target = fsm.TauntTarget;
			if (target == null || target.IsAlive == false)
			{
				target = GCombatHelper.FindNearestTarget(owner, fsm.SightRange, fsm.TargetChangeType);
			}
			if (target == null)
			{
				target = GCombatHelper.FindTargetMyGroup(owner);
			}
			if (target == null)
			{
				target = GCombatHelper.FindNearestEnvironment(owner, fsm.SightRange, fsm.TargetChangeType);
			}
			if (target != null)
			{
				TaskHelper.AddAttackTask(owner, target);
				return;
			}
		}

		// Chases the player only when the player has moved past the minimum distance from the last
		// goal, so the move task is not requeued every frame.
		if (isPossibleAttackAI && fsm.EnableChasePc && owner.Layer == SceneLayer.Enemy)
		{
			Vector3 currentPosition = M2.Player.Instance.Tm.position;
			if ((mLastFollowPosition - currentPosition).sqrMagnitude > M2DefineMisc.MINIMUM_MOVABLE_SQR_DISTANCE)
			{
				mLastFollowPosition = currentPosition;
				owner.TaskSystem.AddTask(new TaskMovePosition(M2.Player.Instance.Tm.position), true);
				owner.BehaviorSystem.ForceUpdateBehavior();
			}
		}
		else if (fsm.RoamingRange > 0 && mNextRoamingTime <= Time.timeSinceLevelLoad)
		{
			// Picks a random point in a circle of RoamingRange around the start position on the XZ
			// plane, then snaps it to the NavMesh within the same range. If sampling fails the
			// timer is left as is, so the attempt repeats next frame.
			Vector3 targetPosition = fsm.StartPosition + UnityEngine.Random.insideUnitCircle.ToVec3XZ() * fsm.RoamingRange;
			UnityEngine.AI.NavMeshHit hitInfo;
			if (UnityEngine.AI.NavMesh.SamplePosition(targetPosition, out hitInfo, fsm.RoamingRange, GNavMesh.DefaultAreaMask))
			{
				mNextRoamingTime = Time.timeSinceLevelLoad + 5f + UnityEngine.Random.Range(-1f, 1f);
				targetPosition = hitInfo.position;
				owner.TaskSystem.AddTask(new TaskMovePosition(targetPosition), true);
				owner.BehaviorSystem.ForceUpdateBehavior();
			}
		}

	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		M2CombatCharacterBase owner = fsm.GetOwner();
		// An ally mob that has been idle for more than 3 seconds despawns once it is over 10 units
		// from the player; the squared distance is compared with 100. In either case it then skips
		// the other transitions.
		if (owner.Type == M2ObjectType.AllyMob && mStateElapsedTime > 3f) {
			if (Vector3.SqrMagnitude(M2.Player.Instance.Tm.position - owner.Tm.position) > 10f * 10f) {
				fsm.ChangeState(CharacterAIState.DESPAWN);
			}
			return;
		}

		if (GBattleZoneHelper.SentResultPacket) {
			fsm.ChangeState(CharacterAIState.MANUAL);
		}
		else if (fsm.GetOwner().IsDead)
		{
			fsm.ChangeState(CharacterAIState.DEATH);
		}
		else if (fsm.IsPossibleAttackAI() && fsm.GetOwner().TaskSystem.GetCurrentTaskType() == TaskType.ATTACK_TARGET)
		{
			fsm.ChangeState(CharacterAIState.COMBAT);
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
	}
}

//-------------------------------------
public class CharacterAI_Npc_Assemble : FSMState<CharacterAISystem>
{
	Vector3 mLastFollowPosition;

	public override int GetStateID()
	{
		return (int)CharacterAIState.ASSEMBLE;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
		mLastFollowPosition = fsm.GetOwner().Tm.position;
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		M2CombatCharacterBase owner = fsm.GetOwner();

		Vector3 followPosition;
		// Follows the owner's follower slot only when the slot has moved past the minimum distance
		// since the last queued move.
		if (LevelController.Instance.SummonManager.GetFollowerPosition(owner, out followPosition))
		{
			if ((mLastFollowPosition - followPosition).sqrMagnitude > M2DefineMisc.MINIMUM_MOVABLE_SQR_DISTANCE)
			{
				mLastFollowPosition = followPosition;
				owner.TaskSystem.AddTask(new TaskMovePosition(followPosition), true);
				owner.BehaviorSystem.ForceUpdateBehavior();
			}
		}
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		if (GBattleZoneHelper.SentResultPacket) {
			fsm.ChangeState(CharacterAIState.MANUAL);
			return;
		}

		if (fsm.GetOwner().IsDead) {
			fsm.ChangeState(CharacterAIState.DEATH);
		}
		else if (fsm.TauntTarget != null || LevelController.Instance.EnableAssembleCommand == false) {
			fsm.ChangeState(CharacterAIState.IDLE);
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
	}
}

//-------------------------------------
public class CharacterAI_Npc_Idle : FSMState<CharacterAISystem>
{
	Vector3 mLastFollowPosition;

	public override int GetStateID()
	{
		return (int)CharacterAIState.IDLE;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
		mLastFollowPosition = fsm.GetOwner().Tm.position;
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		bool isTown = WorldMgr.Instance.IsTownBattle;

		M2CombatCharacterBase owner = fsm.GetOwner();

		// A harvest already in progress is not re-evaluated.
		if (TaskHelper.IsHarvestTask(owner))
		{
			return;
		}

		Vector3 followPos;
		bool isFollow = LevelController.Instance.SummonManager.GetLeaderPosition(owner, out followPos);
		float sqrFollowDist = 0f;

		// A skill usable in any situation (ALWAYS) takes precedence over everything else and is
		// queued on the owner itself as a heal task.
		SkillSlotInfo skillSlotInfo = GCharacterHelper.GetAvailableSkillSlot(owner, SkillAIType.ALWAYS);
		if (skillSlotInfo != null)
		{
			TaskHelper.AddHealTask(owner, owner, skillSlotInfo);
			return;
		}

		ICombatable target = null;

		SkillSlotInfo healSlot;
		// A healer with a self-targeting slot heals itself only when the slot allows it; otherwise
		// it searches for a heal target using the slot.
		if (GCharacterHelper.IsHealCharacter(owner, out healSlot))
		{
			if (healSlot.TargetSearchType == SkillTargetType.Self) 
			{
				if (healSlot.IsAvailableHeal(owner))
				{
					TaskHelper.AddHealTask(owner, owner, healSlot);
					return;
				}
			}
			else 
			{
				target = GCombatHelper.FindHealTarget(owner, healSlot);
				if (target != null)
				{
					TaskHelper.AddHealTask(owner, target, healSlot);
					return;
				}
			}
		}

		// Attack target priority: a living taunt target, then the nearest target, then the nearest
		// environment object. In a town battle the environment search receives the town flag, and
		// the fallback to the owner's group is skipped.
		if (fsm.IsPossibleAttackAI() && fsm.IsHostile && sqrFollowDist < fsm.ResetDistance * fsm.ResetDistance) {
			target = fsm.TauntTarget;
			if (target == null || target.IsAlive == false) {
				target = GCombatHelper.FindNearestTarget(owner, fsm.SightRange, fsm.TargetChangeType);
			}
			if (target == null) {
				target = GCombatHelper.FindNearestEnvironment(owner, fsm.SightRange, fsm.TargetChangeType, isTown);
			}
			if (isTown == false && target == null) {
				target = GCombatHelper.FindTargetMyGroup(owner);
			}	
		}

		// Friends and NPCs may switch to gathering. The gatherings are walked in the order of the
		// sorted list. One wins only if the owner can harvest it and it is closer than the current
		// target, whose distance counts as infinite when there is none. No available expert may be
		// found, or the expert found must be the owner itself.
		if (owner.Type == M2ObjectType.Friend || owner.Type == M2ObjectType.Npc) {
			if (target == null || TaskHelper.IsHarvestTask(M2.Player.Instance)) { // 채집활 중일 때는 쉽게 포기하지 않음.
				if (TaskHelper.IsTargetTask(target) == false) {
					SortedList<float, M2Gathering> gatherings = GCombatHelper.FindNearestGatheringList(owner, false, GatheringSearchType.POSSIBLE_HARVEST, fsm.SightRange);
					for (int i = 0; i < gatherings.Count; ++i) {
						M2Gathering gathering = gatherings.Values[i];
						if (gathering.CanHarvest(owner)) {
							float targetSqrDist = target != null ? Vector3.SqrMagnitude(target.Tm.position - owner.Tm.position) : float.MaxValue;
							float sqrDist = Vector3.SqrMagnitude(gathering.Tm.position - owner.Tm.position);
							if (sqrDist < targetSqrDist) {
								M2CombatCharacterBase expert = GCombatHelper.FindAvailableHarvestExpertCharacter(gathering, fsm.SightRange);
								if (expert == null || expert.ObjectKey == owner.ObjectKey) {
									// Note : 마지막 몹일 경우에만 예약을 취소한다. 
									if (gathering.RemainGatheringCount == 1) {
										gathering.ClearReservedList();
									}
									TaskHelper.AddHarvestTask(owner, gathering);
									return;
								}
							}
						}
					}

					// No gathering was chosen, so the target is dropped and the character falls
					// through to following instead of attacking.
					target = null;
				}
			}
		}

		if (target != null)
		{
			TaskHelper.AddAttackTask(owner, target);
			return;
		}


		// A character with a leader follows its follower slot; otherwise an enemy-layer character
		// with chasing enabled goes after the player.
		if (isFollow)
		{
			Vector3 followPosition;
			if (LevelController.Instance.SummonManager.GetFollowerPosition(owner, out followPosition)) {
				Vector3 diff = mLastFollowPosition - followPosition;
				if (diff.sqrMagnitude > M2DefineMisc.MINIMUM_MOVABLE_SQR_DISTANCE)
				{
					mLastFollowPosition = followPosition;
					owner.TaskSystem.AddTask(new TaskMovePosition(followPosition), true);
					owner.BehaviorSystem.ForceUpdateBehavior();
				}				
			}
		}
		else if (fsm.EnableChasePc && owner.Layer == SceneLayer.Enemy)
		{
			Vector3 currentPosition = M2.Player.Instance.Tm.position;
			if ((mLastFollowPosition - currentPosition).sqrMagnitude > M2DefineMisc.MINIMUM_MOVABLE_SQR_DISTANCE)
			{
				mLastFollowPosition = currentPosition;
				owner.TaskSystem.AddTask(new TaskMovePosition(M2.Player.Instance.Tm.position), true);
				owner.BehaviorSystem.ForceUpdateBehavior();
			}
		}
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		if (GBattleZoneHelper.SentResultPacket) {
			fsm.ChangeState(CharacterAIState.MANUAL);
			return;
		}

		M2CombatCharacterBase owner = fsm.GetOwner();
		// Outside multi-play content, a follower despawns as soon as its leader is dead.
		if (GBattleZoneHelper.IsMultiPlayContents() == false) {
			M2CombatCharacterBase leader = LevelController.Instance.SummonManager.GetLeaderObject(owner);
			if (leader != null && leader.IsAlive == false) {
				fsm.ChangeState(CharacterAIState.DESPAWN);
				return;
			}
		}

		// Transition priority: death, then assembly, then combat, then harvest.
		if (fsm.GetOwner().IsDead) {
			fsm.ChangeState(CharacterAIState.DEATH);
		}
		else if (fsm.IsEnableAssembleCommand()) {
			fsm.ChangeState(CharacterAIState.ASSEMBLE);
		}
		else if (fsm.IsPossibleAttackAI() && fsm.GetOwner().TaskSystem.GetCurrentTaskType() == TaskType.ATTACK_TARGET) {
			fsm.ChangeState(CharacterAIState.COMBAT);
		}
		else if (fsm.GetOwner().TaskSystem.GetCurrentTaskType() == TaskType.HARVEST) {
			fsm.ChangeState(CharacterAIState.HARVEST);
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
	}
}

//-------------------------------------
public class CharacterAI_Npc_Retreat : FSMState<CharacterAISystem>
{
	float mFinishRetreatTime;
	ICombatable mTarget;

	public override int GetStateID()
	{
		return (int)CharacterAIState.RETREAT;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
		mTarget = null;

		M2CombatCharacterBase owner = fsm.GetOwner();
		// Flees from the current attack target when there is one, otherwise from its leader.
		if (TaskHelper.IsAttackTargetTask(owner)) {
			mTarget = TaskHelper.GetTaskTarget(owner);
		}

		if (mTarget == null) {
			mTarget = LevelController.Instance.SummonManager.GetLeaderObject(owner);
		}

		// The retreat lasts 3 seconds of level time. Clearing the tasks stops any earlier attack
		// from resuming during it.
		mFinishRetreatTime = LevelController.Instance.ElapasedTime + 3.0f;

		owner.TaskSystem.ClearAllTask();
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		if (mTarget != null)
		{
			M2CombatCharacterBase owner = fsm.GetOwner();

			Vector3 start = owner.Tm.position;
			// The direction points away from the target. When both positions coincide it is zero
			// and cannot be normalized, so no move is queued.
			Vector3 diff = owner.Tm.position - mTarget.Tm.position;
			if (VectorUtil.IsZero(diff)) {
				return;
			}

			// The goal is 3 units away. NavMesh.Raycast returns true when the path is blocked, and
			// the goal is then pulled back to the hit point so it stays on the mesh.
			Vector3 end = start + diff.normalized * 3.0f;

			UnityEngine.AI.NavMeshHit navHit;
			if (UnityEngine.AI.NavMesh.Raycast(start, end, out navHit, GNavMesh.DefaultAreaMask))
			{
				end = navHit.position;
			}

			// Moves shorter than the minimum movable distance are not queued.
			if ((end - start).sqrMagnitude > M2DefineMisc.MINIMUM_MOVABLE_SQR_DISTANCE)
			{
				owner.TaskSystem.AddTask(new TaskMovePosition(end), true);
				owner.BehaviorSystem.ForceUpdateBehavior();
			}			
		}
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		if (GBattleZoneHelper.SentResultPacket) {
			fsm.ChangeState(CharacterAIState.MANUAL);
		}
		else if (fsm.GetOwner().IsDead) {
			fsm.ChangeState(CharacterAIState.DEATH);
		}
		else if (mFinishRetreatTime < LevelController.Instance.ElapasedTime) {
			fsm.ChangeState(CharacterAIState.IDLE);
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
		mTarget = null;
	}
}

// 자동전투
public class CharacterAI_Player_Idle : FSMState<CharacterAISystem>
{
	public override int GetStateID()
	{
		return (int)CharacterAIState.IDLE;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		// 죽은 상태이면 대기
		if ( fsm.CanUpdate() == false ) {
			return;
		}

		// 자동전투 기능이 Off일 경우 수행하지 않는다.
		if ( LevelController.Instance.EnableAI == false ) {
			return;
		}

		bool isTown = WorldMgr.Instance.IsTownBattle;

		M2CombatCharacterBase owner = fsm.GetOwner();

		TaskType taskType = owner.TaskSystem.GetCurrentTaskType();

		// A live attack target is kept, and harvest, heal and dash tasks are never interrupted. An
		// attack whose target has died falls through so a new target can be chosen.
		if (taskType == TaskType.ATTACK_TARGET)
		{
			TaskAttackTarget task = owner.TaskSystem.GetCurrentTask<TaskAttackTarget>();

			if (task.TargetObject.IsAlive)
			{
				return;
			}
		}
		else if (taskType == TaskType.HARVEST || taskType == TaskType.HEAL_TARGET)
		{
			return;
		}
		else if (TaskHelper.IsDashTask(taskType))
		{
			return;
		}

		ICombatable target = fsm.TauntTarget;
		if (target == null || target.IsAlive == false) {
			target = GCombatHelper.FindNearestTarget(owner, fsm.SightRange, fsm.TargetChangeType, false, true);
		}

		// Tries a dash attack first and queues a plain attack only when UpdateDashAttack returns
		// false.
		if (target != null)
		{
			if (owner.UpdateDashAttack(target) == false)
			{
				TaskHelper.AddAttackTask(owner, target);
			}
			return;
		}

		ICombatable nearestTarget = GCombatHelper.FindNearestTarget(owner, fsm.SightRange, fsm.TargetChangeType, false, false);
		if (isTown == false && nearestTarget == null) {
			// target : mob & hostile player
			nearestTarget = GCombatHelper.FindTargetMyGroup(owner);
		}

		ICombatable nearestEnvironment = GCombatHelper.FindNearestEnvironment(owner, fsm.SightRange, fsm.TargetChangeType);

		M2Gathering nearestGathering = GCombatHelper.FindNearestGathering(owner, false, GatheringSearchType.POSSIBLE_HARVEST, fsm.SightRange);

		// A missing candidate gets an infinite distance so it never wins a comparison. For
		// example, with target 25, environment none and gathering 9, the gathering branch runs if
		// the gathering can be harvested; if not, the final branch still attacks the target. Ties
		// favor the target, then the environment.
		float targetSqrDist = nearestTarget != null ? Vector3.SqrMagnitude(nearestTarget.Tm.position - owner.Tm.position) : float.PositiveInfinity;
		float environmentSqrDist = nearestEnvironment != null ? Vector3.SqrMagnitude(nearestEnvironment.Tm.position - owner.Tm.position) : float.PositiveInfinity;
		float gatheringSqrDist = nearestGathering != null ? Vector3.SqrMagnitude(nearestGathering.Tm.position - owner.Tm.position) : float.PositiveInfinity;

		if (targetSqrDist <= environmentSqrDist && targetSqrDist <= gatheringSqrDist && nearestTarget != null)
		{
			if (owner.UpdateDashAttack(nearestTarget) == false)
			{
				TaskHelper.AddAttackTask(owner, nearestTarget);
			}
			return;
		}
		else if (environmentSqrDist <= targetSqrDist && environmentSqrDist <= gatheringSqrDist && nearestEnvironment != null)
		{
			TaskHelper.AddAttackTask(owner, nearestEnvironment);
			return;
		}
		else if (gatheringSqrDist <= targetSqrDist && gatheringSqrDist <= environmentSqrDist && nearestGathering != null && nearestGathering.CanHarvest(owner))
		{
			// Reservations on the gathering are cleared whatever its remaining count, unlike the
			// NPC path, which clears them only for the last one.
			nearestGathering.ClearReservedList();
			TaskHelper.AddHarvestTask(owner, nearestGathering);
			return;
		}
		else if (nearestTarget != null)
		{
			if (owner.UpdateDashAttack(nearestTarget) == false)
			{
				TaskHelper.AddAttackTask(owner, nearestTarget);
			}
			return;
		}

		// With nothing to fight or gather outside a plain town, the player advances along an AI
		// path. In a town battle it heads for an adjusted position near the nearest town building;
		// otherwise it takes the next path point. No path is queued while a path move is already
		// current, or when the squared distance is already within the point's epsilon.
		if (WorldMgr.Instance.CurrentTownType != TownType.Town)
		{
			if ( owner.TaskSystem.GetCurrentTaskType() != TaskType.MOVE_AI_PATH ) {
				BaseAIPathInfo pathInfo = null;

				if (WorldMgr.Instance.IsTownBattle) {
					M2CombatCharacterBase townBuilding = GCombatHelper.FindNearestTownBuilding(owner, Mathf.Infinity);
					if(townBuilding != null) {
						Vector3 adjustPos = GCombatHelper.GetAdjustMoveablePosition(owner, townBuilding);
						pathInfo = new AIGroundPathInfo(adjustPos);
					}
				}
				else {
					pathInfo = GCombatHelper.GetNextPathPoint(owner);
				}

				if (pathInfo != null && Vector3.SqrMagnitude(owner.Tm.position - pathInfo.GetPosition()) > pathInfo.GetEpsilon()) {				
					owner.TaskSystem.AddTask(new TaskMoveAIPath(pathInfo), true);
					owner.BehaviorSystem.ForceUpdateBehavior();
				}
			}
		}
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		if (GBattleZoneHelper.SentResultPacket) {
			fsm.ChangeState(CharacterAIState.MANUAL);
		}
		else if (fsm.GetOwner().IsDead) {
			fsm.ChangeState(CharacterAIState.DEATH);
		}
		else if (fsm.GetOwner().TaskSystem.GetCurrentTaskType() == TaskType.ATTACK_TARGET) {
			fsm.ChangeState(CharacterAIState.COMBAT);
		}
		else if (fsm.GetOwner().TaskSystem.GetCurrentTaskType() == TaskType.HARVEST) {
			fsm.ChangeState(CharacterAIState.HARVEST);
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
	}
}

//-------------------------------------
public class CharacterAI_Retreat : FSMState<CharacterAISystem>
{
	float mFinishRetreatTime;
	ICombatable mTarget;
	Vector3 mTargetBackward;

	public override int GetStateID()
	{
		return (int)CharacterAIState.RETREAT;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
		mTarget = null;

		M2CombatCharacterBase owner = fsm.GetOwner();
		if (TaskHelper.IsAttackTargetTask(owner)) {
			mTarget = TaskHelper.GetTaskTarget(owner);
		}
		else {
			// Without an attack target, the flight direction is the reverse of the facing captured
			// at entry, and it stays fixed for the whole retreat.
			mTargetBackward = -owner.Tm.forward;
		}
			
		mFinishRetreatTime = LevelController.Instance.ElapasedTime + 3.0f;

		owner.TaskSystem.ClearAllTask();
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		M2CombatCharacterBase owner = fsm.GetOwner();
		Vector3 start = owner.Tm.position;

		Vector3 diff;
		if (mTarget != null) {
			diff = owner.Tm.position - mTarget.Tm.position;
		}
		else {
			diff = mTargetBackward;
		}

		if (VectorUtil.IsZero(diff)) {
			return;
		}

		// Same 3-unit, NavMesh-clamped step as the NPC retreat, queued again on every update while
		// the state lasts.
		Vector3 end = start + diff.normalized * 3.0f;

		UnityEngine.AI.NavMeshHit navHit;
		if (UnityEngine.AI.NavMesh.Raycast(start, end, out navHit, GNavMesh.DefaultAreaMask))
		{
			end = navHit.position;
		}

		if ((end - start).sqrMagnitude > M2DefineMisc.MINIMUM_MOVABLE_SQR_DISTANCE)
		{
			owner.TaskSystem.AddTask(new TaskMovePosition(end), true);
			owner.BehaviorSystem.ForceUpdateBehavior();
		}
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		if (GBattleZoneHelper.SentResultPacket) {
			fsm.ChangeState(CharacterAIState.MANUAL);
			return;
		}

		if (fsm.GetOwner().IsDead) {
			fsm.ChangeState(CharacterAIState.DEATH);
		}
		else if (mFinishRetreatTime < LevelController.Instance.ElapasedTime) {
			// After 3 seconds the retreat ends through CancelRetreatAI instead of switching
			// straight to IDLE.
			fsm.CancelRetreatAI();
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
		mTarget = null;
	}
}

//-------------------------------------
public class CharacterAI_Spawn : FSMState<CharacterAISystem>
{
	/// <summary>
	/// With a spawn time of 0, mTime is already at or below 0, so the first OnLateUpdate restores
	/// full alpha and switches to IDLE.
	/// </summary>
	const float SPAWN_TIME = 0f;
	float mTime;

	public override int GetStateID()
	{
		return (int)CharacterAIState.SPAWN;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
		mTime = SPAWN_TIME;

		M2CombatCharacterBase owner = fsm.GetOwner();
		// On entry the owner is stopped and a spawn effect is played at its position.
		owner.Stop();
		Fx.CreateAndPlay("ETC_FX@JobChange01", owner.Tm.position, FxUsage.StageEtc);
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		mTime -= Time.deltaTime;
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		if (mTime <= 0f)
		{
			fsm.GetOwner().PartsSystem.SetAlpha(1f);
			fsm.ChangeState(CharacterAIState.IDLE);
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
	}
}
