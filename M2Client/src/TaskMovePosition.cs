/*
 * Task that moves the owner toward a goal and finishes once the owner's squared XZ distance to it
 * drops below mEpsilon. The goal is snapped to the nearest NavMesh point when one exists. When
 * asked, avoidance is switched off on enter and back on at exit, and IsStoppedAI returns the force
 * flag.
 */
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 지정된 위치로 이동하는 Task
/// </summary>
public class TaskMovePosition : ITask, ITaskMove
{
    public TaskMovePosition(Vector3 dest, bool disableAvoidance = false, float epsilon = 0.02f, bool force = false)
    {
        mEpsilon = epsilon;
        mDisableAvoidance = disableAvoidance;
        mForced = force;

        NavMeshHit hit;
        // Searches with unlimited distance across all areas (mask -1); if no NavMesh point is
        // found, the raw destination is kept.
        if (NavMesh.SamplePosition(dest, out hit, float.PositiveInfinity, -1))
        {
            GoalPosition = hit.position;
        }
        else
        {
            GoalPosition = dest;
        }
    }

    public Vector3 GoalPosition { get; private set; }

    private float mEpsilon = 0.02f;
    private bool mDisableAvoidance = false;
    private bool mForced = false;

    public override TaskType GetTaskType()
    {
        return TaskType.MOVE_POSITION;
    }

    public override void OnEnterTask(M2CombatCharacterBase owner)
    {
        if (mDisableAvoidance)
        {
            owner.MoveSystem.SetEnableAvoidance(false);
        }
    }

    public override void OnExitTask(M2CombatCharacterBase owner)
    {
        if (mDisableAvoidance)
        {
            owner.MoveSystem.SetEnableAvoidance(true);
        }
    }

    public override bool IsFinishTask(M2CombatCharacterBase owner)
    {
        var distSqXZ = VectorUtil.SqrDistanceXZ(owner.Tm.position, GoalPosition);
        var diff = distSqXZ;
        // mEpsilon is compared with a squared distance, so the default 0.02 allows about 0.14
        // units.
        if (diff < mEpsilon)
        {
            // 이동완료.
            return (true);
        }

        return (false);
    }

    public override bool IsStoppedAI()
    {
        return mForced;
    }

}
