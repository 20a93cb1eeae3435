/*
 * Moves the transform from StartPos to EndPos, passing t raised to mSpeed to Lerp, so an mSpeed
 * above 1 starts slow and speeds up; for example, mSpeed 2 at t 0.5 covers 0.25 of the way. Start
 * does not place the transform, so it stays where it was until the first Update.
 */
using UnityEngine;

/// <summary>
/// 점점 빠르게 속도 증가.
/// </summary>
public class M2MoveConstantFunction : BaseM2MoveFunction
{
    public M2MoveConstantFunction(M2TweenMoveData tweenMoveData, float speed) : base(tweenMoveData)
    {
        mSpeed = speed;
    }

    public override void Start()
    {
    }

    public override void Update(float t)
    {
        TargetTm.position = Vector3.Lerp(TweenMoveData.StartPos, TweenMoveData.EndPos, Mathf.Pow(t, mSpeed));
    }

    public override void Finish()
    {
        TargetTm.position = TweenMoveData.EndPos;
    }

    private float mSpeed;
}
