/*
 * Task that reserves the gathering target for the owner on enter, if the target accepts, and
 * releases that reservation on exit. It counts as finished whenever the owner holds no
 * reservation, so a refused reservation ends the task at once.
 */
using UnityEngine;

/// <summary>
/// 지정된 채집 오브젝트에게 접근하여 필드 액션을 유도하는 Task.
/// </summary>
public class TaskHarvest : ITask
{
    public M2Gathering TargetObject { get; private set; }

    public TaskHarvest(M2CombatCharacterBase owner, M2Gathering target)
    {
        TargetObject = target;
    }

    public override TaskType GetTaskType()
    {
        return TaskType.HARVEST;
    }

    public override void OnEnterTask(M2CombatCharacterBase owner)
    {
        if (TargetObject.CanReserveHarvest(owner))
        {
            TargetObject.AddReserveHarvest(owner);
        }
    }

    public override void OnExitTask(M2CombatCharacterBase owner)
    {
        if (TargetObject.IsAlreadyReserveHarvest(owner))
        {
            TargetObject.RemoveReserveHarvest(owner);
        }
    }

    public override bool IsFinishTask(M2CombatCharacterBase owner)
    {
        // 여기선 한번 예약하면 끝.
        return TargetObject.IsAlreadyReserveHarvest(owner) == false;
    }
}
