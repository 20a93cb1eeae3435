using M2;
/// <summary>
/// 지정된 타겟에게 지정된 스킬을 발동시키는 Task.
/// </summary>
public class TaskSkillOnce : ITask, ITaskTarget
{
    public ICombatable TargetObject { get; private set; }
    public bool ForcedTask { get { return (false); } }

    private M2Int mSkillSlotIndex;

    public TaskSkillOnce(ICombatable target, int slotIndex)
    {
        TargetObject = target;
        mSkillSlotIndex = slotIndex;
    }

    public override TaskType GetTaskType()
    {
        return (TaskType.SKILL_ONCE);
    }

    /// <summary>
    /// Uses the skill without checking first. Callers must check that it can be used before adding
    /// this task.
    /// </summary>
    public override void OnEnterTask(M2CombatCharacterBase owner)
    {
        // 이 함수의 경우 강제로 수행한다.
        // 일정한 조건이 있기 때문에 호출하기 전 사용여부를 체크.
        owner.BaseTryUseSkill((int)mSkillSlotIndex);
    }

    public override void OnExitTask(M2CombatCharacterBase owner)
    {
        // Do Nothing Anymore.
    }

    /// <summary>
    /// Always finished, so the task lasts one enter/exit cycle.
    /// </summary>
    public override bool IsFinishTask(M2CombatCharacterBase owner)
    {
        // Enter에서 바로 끝내자.
        return (true);
    }
}
