/// <summary>
/// 서버로부터 지정된 AIPath로 이동을 처리하는 Task.
/// </summary>
public class TaskMoveAIPath : ITask
{
    public TaskMoveAIPath(BaseAIPathInfo dest)
    {
        PathInfo = dest;
    }

    public BaseAIPathInfo PathInfo { get; private set; }

    public override TaskType GetTaskType()
    {
        return (TaskType.MOVE_AI_PATH);
    }

    public override void OnEnterTask(M2CombatCharacterBase owner)
    {
        // Do Nothing
    }

    public override void OnExitTask(M2CombatCharacterBase owner)
    {
        // Do Nothing
    }

    /// <summary>
    /// Finishes when the path reports done, or when within about 0.14 units on XZ, to avoid
    /// repeated path searches near the goal.
    /// </summary>
    public override bool IsFinishTask(M2CombatCharacterBase owner)
    {
        if (PathInfo.IsDone(owner))
        {
            return true;
        }

        // 너무 자주 길 찾기를 쓰기 때문에, 거리가 가까우면 끝난 것으로 체크한다.
        var sqrDistance = VectorUtil.SqrDistanceXZ(owner.Tm.position, PathInfo.GetPosition());
        if (sqrDistance < 0.02f) // 0.14 * 0.14
        {
            return (true);
        }

        return (false);
    }
}
