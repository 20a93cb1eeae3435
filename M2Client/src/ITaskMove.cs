/*
 * Move task contract exposing a goal position and its TaskType.
 */
using UnityEngine;

public interface ITaskMove
{
    Vector3 GoalPosition { get; }
    TaskType GetTaskType();
}
