/// <summary>
/// 지정된 대상을 회복시키기 위한 Task.
/// 회복은 자동/수동이 없고, 스스로 찿아서 부함.
/// </summary>
public class TaskHealTarget : ITask, ITaskTarget
{
    /// <summary>
    /// The ally being healed. The task ends when it dies or leaves the owner's layer.
    /// </summary>
    public ICombatable TargetObject { get; private set; }
    public bool ForcedTask { get; private set; }

    private SkillSlotInfo mSkillSlotInfo;

    public TaskHealTarget(ICombatable target, SkillSlotInfo skillSlot, bool forced = false)
    {
        TargetObject = target;
        mSkillSlotInfo = skillSlot;
        ForcedTask = forced;
    }

    public override TaskType GetTaskType()
    {
        return TaskType.HEAL_TARGET;
    }

    public SkillSlotInfo GetSkillSlotInfo()
    {
        return mSkillSlotInfo;
    }

    public override void OnEnterTask(M2CombatCharacterBase owner)
    {
        // Do Nothing.
    }

    public override void OnExitTask(M2CombatCharacterBase owner)
    {
        // Do Nothing.
    }

    public override bool IsFinishTask(M2CombatCharacterBase owner)
    {
        // Skill이 바뀌었는지 체크
        if (mSkillSlotInfo.GetSkillKind() == SkillKind.NORMAL)
        {
            var slot = owner.SkillSystem.GetSkillSlot(mSkillSlotInfo.SlotIndex);
            if (slot != mSkillSlotInfo)
            {
                return true;
            }
        }

        // 사용이 불가
        if (mSkillSlotInfo.IsAvailable() == false)
        {
            return true;
        }

        // 상대가 죽었으면 끝.
        if (TargetObject.IsAlive == false)
        {
            return true;
        }

        // 레이어가 다를 경우 ( 상대방이 레이어 이동이 있을 수 있는 상황 )
        if (TargetObject.IntLayer != owner.IntLayer)
        {
            return true;
        }

        return false;
    }
}
