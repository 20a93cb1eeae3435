/*
 * Moves a transform from start to end along the curve given by
 * VectorUtil.CalculateCubicBezierPoint. Its one control point is drawn in Start at random inside a
 * circle of radius mPower around the start, so each run of the tween bends differently. Update
 * samples the curve at t, and Finish snaps the transform to the end.
 */
using UnityEngine;

public class M2CircleRankdomBezierMove : BaseM2MoveFunction
{
    Vector3 mStartPos;
    Vector3 mEndPos;
    Vector3 mCirclrRanPos;

    float mPower;

    public M2CircleRankdomBezierMove(M2TweenMoveData tweenMoveData, float power) : base(tweenMoveData)
    {
        mPower = power;
    }

    public override void Start()
    {
        mStartPos = VectorUtil.ToVec3XY(TweenMoveData.StartPos);
        mEndPos = VectorUtil.ToVec3XY(TweenMoveData.EndPos);
        mCirclrRanPos = mStartPos + VectorUtil.ToVec3(Random.insideUnitCircle * mPower);

        // 셋팅.
        TargetTm.position = mStartPos;
    }


    public override void Update(float t)
    {
        TargetTm.position = VectorUtil.CalculateCubicBezierPoint(t, mStartPos, mCirclrRanPos, mEndPos);
    }

    public override void Finish()
    {
        TargetTm.position = mEndPos;
    }
}
