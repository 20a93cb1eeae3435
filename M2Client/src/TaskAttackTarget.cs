/*
 * Task that keeps attacking a target until it dies, shares the owner's IntLayer, or is outside the
 * owner's nav-mesh area. It may hold a reserved skill slot, which makes the task forced while
 * held. Each finish check first drops the reservation once it is no longer valid.
 */
using UnityEngine;

//===========================================================
// <T>Target을 계속 추적하는 Task.</T>
//
//	|+전투/스킬 공용
//===========================================================
public class TaskAttackTarget : ITask, ITaskTarget
{
	SkillSlotInfo mReservedSkillSlotInfo;

	public TaskAttackTarget( ICombatable target, SkillSlotInfo reservedSkill = null )
	{
		TargetObject = target;
		mReservedSkillSlotInfo = reservedSkill;
	}

	//=========================================================
	// ITaskTarget
	//=========================================================
	public bool ForcedTask { get { return mReservedSkillSlotInfo != null; } }
	public ICombatable TargetObject { get; private set; }

	//=========================================================
	// ITask
	//=========================================================
	public override TaskType GetTaskType() { return TaskType.ATTACK_TARGET; }

	public SkillSlotInfo GetReserverdSkillSlot() { return mReservedSkillSlotInfo; }

	public override void OnEnterTask( M2CombatCharacterBase owner ) {}
	public override void OnExitTask( M2CombatCharacterBase owner ) {}

	/// <summary>
	/// A reserved normal skill is dropped when the owner's slot at that index now holds a different
	/// slot object. Other kinds are dropped when IsAvailable is false. Dropping the reservation
	/// also turns ForcedTask off.
	/// </summary>
	public override bool IsFinishTask( M2CombatCharacterBase owner )
	{
		if( mReservedSkillSlotInfo != null )
		{
			bool isClearReservedSkill = false;
			if( mReservedSkillSlotInfo.GetSkillKind() == SkillKind.NORMAL )
			{
				var currSkill = owner.SkillSystem.GetSkillSlot( mReservedSkillSlotInfo.SlotIndex );
				if( currSkill != mReservedSkillSlotInfo )
					isClearReservedSkill = true;
			}
			else
			{
				if( !mReservedSkillSlotInfo.IsAvailable() )
					isClearReservedSkill = true;
			}

			if( isClearReservedSkill )
				mReservedSkillSlotInfo = null;
		}

		// TargetObject is dereferenced here without a null check, so this task requires a non-null
		// target.
		if( !TargetObject.IsAlive )
			return true;

		if( TargetObject.IntLayer == owner.IntLayer )
			return true;

		if( !GCombatHelper.IsSameArea( owner.GetNavMeshAreaIndex(), TargetObject ) )
			return true;

		return false;
	}
}
