/*
 * Task that ignores its constructor arguments, does nothing on enter or exit, and reports finished
 * on its first check.
 */
using UnityEngine;

public class TaskBurstSkill : ITask
{
	public TaskBurstSkill( ICombatable target, int slotIndex ) 	{}

	public override TaskType GetTaskType()
	{
		return TaskType.BURST_SKILL;
	}

	public override void OnEnterTask( M2CombatCharacterBase owner ) {}
	public override void OnExitTask( M2CombatCharacterBase owner ) {}

	public override bool IsFinishTask( M2CombatCharacterBase owner )
	{
		return true;
	}
}
