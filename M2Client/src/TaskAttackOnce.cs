/*
 * Task that orders a single attack. On entering, the owner attacks the target's transform, and the
 * task reports finished on its first check. It is never forced, and exiting does nothing.
 */
using UnityEngine;

//===========================================================
// <T>한번 공격하는 Task.</T>
//
//	|+전투/스킬 공용
//===========================================================
public class TaskAttackOnce : ITask, ITaskTarget
{
	public TaskAttackOnce( ICombatable target )
	{
		TargetObject = target;
	}

	//=========================================================
	// ITaskTarget
	//=========================================================
	public bool ForcedTask { get { return false; } }
	public ICombatable TargetObject { get; private set; }

	//=========================================================
	// ITask
	//=========================================================
	public override TaskType GetTaskType() { return TaskType.ATTACK_ONCE; }
	public override void OnEnterTask( M2CombatCharacterBase owner )
	{
		// When TargetObject is null, a null transform goes to Attack.
		Transform targetTransform = null;
		if( TargetObject != null )
			targetTransform = TargetObject.Tm;
		
		owner.Attack( targetTransform );
	}

	public override void OnExitTask( M2CombatCharacterBase owner ) {}

	public override bool IsFinishTask( M2CombatCharacterBase owner )
	{
		return true;
	}
}
