/*
 * Describes AI movement targets: each gives a destination, a check for whether pursuing it is
 * finished for a given character, and an arrival tolerance. Gathering and combatable targets
 * follow a live transform and finish once harvesting is no longer possible or the target dies.
 * Ground targets are snapped onto the navmesh when built and never finish by themselves, and warp
 * targets reuse that snap with zero tolerance. The comparers order keys but never report two keys
 * as equal.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIGatheringPathInfo : BaseAIPathInfo
{
    private M2Gathering mTarget;
    public AIGatheringPathInfo(M2Gathering target)
    {
        mTarget = target;
    }

    public AIPathType Type { get { return AIPathType.GATHERING; } }

    public Vector3 GetPosition()
    {
        return mTarget.Tm.position;
    }

    public bool IsDone(M2CombatCharacterBase owner)
    {
        return mTarget.CanHarvest(owner) == false;
    }

    public float GetEpsilon()
    {
        return 2.0f;
    }
};

public class AICombatablePathInfo : BaseAIPathInfo
{
    private ICombatable mTarget;
    public AICombatablePathInfo(ICombatable target)
    {
        mTarget = target;
    }

    public AIPathType Type { get { return AIPathType.COMBATABLE; } }

    public Vector3 GetPosition()
    {
        return mTarget.Tm.position;
    }

    public bool IsDone(M2CombatCharacterBase owner)
    {
        return mTarget.IsAlive == false;
    }

    public float GetEpsilon()
    {
        return 2.0f;
    }
};

public class AIGroundPathInfo : BaseAIPathInfo
{
    private Vector3 mTarget;
    public AIGroundPathInfo(Vector3 target)
    {
        UnityEngine.AI.NavMeshHit hit;
        // An infinite search radius takes the nearest navmesh point however far away it is; if
        // sampling fails, the raw position is kept unsnapped.
        bool result = UnityEngine.AI.NavMesh.SamplePosition(target, out hit, float.PositiveInfinity, UnityEngine.AI.NavMesh.AllAreas);
        if (result)
        {
            mTarget = hit.position;
        }
        else
        {
            mTarget = target;
        }
    }

    public virtual AIPathType Type { get { return AIPathType.GROUND; } }

    public Vector3 GetPosition()
    {
        return mTarget;
    }

    public bool IsDone(M2CombatCharacterBase owner)
    {
        // A ground target has no completion condition of its own.
        return false;
    }

    public virtual float GetEpsilon()
    {
        return 2.0f;
    }
}

public class AIWarpPathInfo : AIGroundPathInfo
{
    public AIWarpPathInfo(Vector3 target) : base(target) {
    }

    public override AIPathType Type { get { return AIPathType.WARP; } }

    public override float GetEpsilon()
    {
        return 0.0f;
    }
};

public class SortedIntComparer : IComparer<int>
{
    private bool mInverse;

    public SortedIntComparer(bool inverse = false)
    {
        mInverse = inverse;
    }

    int IComparer<int>.Compare(int x, int y)
    {
        int result = x.CompareTo(y);

        if (result != 0)
        {
            // With inverse set, the sign flips so larger keys sort first: Compare(3, 5) gives -1
            // normally and 1 inverted.
            return mInverse == false ? result : -result;
        }

        // 이게 없으면 SortedList안에 중복된 value를 넣을 수 없다.
        return 1;
    }
};

public class SortedFloatComparer : IComparer<float>
{
    public SortedFloatComparer()
    {
    }

    int IComparer<float>.Compare(float x, float y)
    {
        int result = x.CompareTo(y);

        if (result != 0)
        {
            return result;
        }

        // Equal floats also return 1, so Compare(x, x) is never 0, matching the int comparer.
        return 1;
    }
};
