/*
 * Task that moves a hero toward its attack target. On entering, it sets a one-second deadline and
 * a squared stop distance built from 1.5 plus the target's bound size. The finish check ends at
 * once for non-heroes or when the target is the owner itself. It clears all tasks on timeout and
 * ends once the hero is within range.
 */
using UnityEngine;
using M2;

//================================================================
// <T>공격타겟을 향해서 대시 해서 도달하는 Task</T>
//	|+전투/스킬 공용
//================================================================
public class TaskDashTarget : ITask, ITaskTarget
{
	M2Bool mComboAttackDash;
	float mCheckDisatnceSq;
	float mEndTime;

	public TaskDashTarget( ICombatable target, bool comboAttack )
	{
		TargetObject = target;
		mComboAttackDash = comboAttack;
	}

	public bool ForcedTask { get { return false; } }
	public ICombatable TargetObject { get; private set; }

	//================================================================
	// ITask
	//================================================================
	public override TaskType GetTaskType() { return TaskType.DASH_TARGET; }

	public override void OnEnterTask( M2CombatCharacterBase owner )
	{
		// The deadline uses Unity's Time.time.
		mEndTime = Time.time + 1F;
		var distance = 1.5F + TargetObject.BoundSize;
		// Comparing squared distances avoids a square root on each check; a bound size of 0.5
		// gives a distance of 2.0 and a threshold of 4.0.
		mCheckDisatnceSq = distance * distance;
	}

	public override void OnExitTask( M2CombatCharacterBase owner ) {}

	public override bool IsFinishTask( M2CombatCharacterBase owner )
	{
		if( owner.Type != M2ObjectType.Hero )
			return true;

		//================================================================
		// 이미 목표가 캐릭터와 같으면 대쉬가 필요없게 느껴질 수도 있지만
		// 적으로부터 공격을 당할 수도 있으니 일단 반드시 Dash 셋업을 해둔다.
		//================================================================
		if( owner.ObjectKey == TargetObject.ObjectKey )
			return true;

		// On timeout the whole task system is cleared and false is returned, so this task never
		// reports itself finished.
		if( mEndTime < Time.time )
		{
			owner.TaskSystem.ClearAllTask();
			return false;
		}

		float distanceSq = Vector3.SqrMagnitude( owner.Tm.position - TargetObject.Tm.position );
		if( distanceSq <= mCheckDisatnceSq )
			return true;

		return false;
	}
}
