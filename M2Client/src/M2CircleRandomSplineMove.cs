/*
 * Moves a transform from the tween's start to its end along a cubic Hermite spline. Once per
 * Start, the curve is bent through a random point inside a circle of radius mPower around the
 * start position. Start fixes the curve and places the transform there, Update samples the curve
 * at t, and Finish snaps the transform to the end point.
 */
using UnityEngine;

public class M2CircleRandomSplineMove : BaseM2MoveFunction
{
    Vector3 mStartPos;
    Vector3 mEndPos;

    Vector3 mStartRanpos;

    Vector3 mStartTargetPos;
    Vector3 mEndTargetPos;

    float mPower;

    public M2CircleRandomSplineMove(M2TweenMoveData tweenMoveData, float power) : base(tweenMoveData)
    {
        mPower = power;
    }

    public override void Start()
    {
        mStartPos = VectorUtil.ToVec3XY(TweenMoveData.StartPos);
        mEndPos = VectorUtil.ToVec3XY(TweenMoveData.EndPos);

        mStartRanpos = mStartPos + VectorUtil.ToVec3(Random.insideUnitCircle * mPower);

        // The start tangent points from the start toward the random point, and the end tangent
        // from that point to the end. For example, start (0,0,0), random (1,1,0) and end (4,0,0)
        // give tangents (1,1,0) and (3,-1,0).
        mStartTargetPos = mStartRanpos - mStartPos;
        mEndTargetPos = mEndPos - mStartRanpos;

        // 셋팅.
        TargetTm.position = mStartPos;
    }


    public override void Update(float t)
    {
        TargetTm.position = VectorUtil.CalculateCubitHermiteSpline(t, mStartPos, mEndPos, mStartTargetPos, mEndTargetPos);
    }

    public override void Finish()
    {
        TargetTm.position = mEndPos;
    }
}
