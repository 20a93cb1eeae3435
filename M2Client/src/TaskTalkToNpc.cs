/// <summary>
/// 이미 범위내에서 NPC와 상호작용을 하기 위해 한 번에 끝나는 TASK
/// </summary>
public class TaskTalkToNpc : ITask
{
    public TaskTalkToNpc(M2TownCharacterBase target)
    {
        mTarget = target;
    }

    public override TaskType GetTaskType()
    {
        return (TaskType.TALK_TO_NPC);
    }

    /// <summary>
    /// Interacts at once on enter, with no approach. The owner must already be in range.
    /// </summary>
    public override void OnEnterTask(M2CombatCharacterBase owner)
    {
        mTarget.TryInteraction(owner);
    }

    public override void OnExitTask(M2CombatCharacterBase owner)
    {
        // Do Nothing.
    }

    /// <summary>
    /// Always finished after the single attempt, whether or not the interaction succeeded.
    /// </summary>
    public override bool IsFinishTask(M2CombatCharacterBase owner)
    {
        // 한 번 시도하면 끝.
        return (true);
    }

    private M2TownCharacterBase mTarget;
}
