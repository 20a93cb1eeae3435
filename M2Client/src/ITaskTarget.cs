/// <summary>
/// Target task contract: target object, forced flag and TaskType.
/// </summary>
public interface ITaskTarget
{
    bool ForcedTask { get; }
    ICombatable TargetObject { get; }
    TaskType GetTaskType();
}
