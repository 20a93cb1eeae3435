/*
 * Moves the transform in a straight world-space line from StartPos to EndPos, and Vector3.Lerp
 * clamps t to 0..1. Finish sets EndPos again, so the end position holds whatever t the last Update
 * received.
 */
using UnityEngine;

/// <summary>
/// 기본 오브젝트 이동 클래스 
/// </summary>
public class M2DefaultMoveFunction : BaseM2MoveFunction
{
    public M2DefaultMoveFunction(M2TweenMoveData tweenMoveData) : base(tweenMoveData) { }

    public override void Start()
    {
        TargetTm.position = TweenMoveData.StartPos;
    }

    public override void Update(float t)
    {
        TargetTm.position = Vector3.Lerp(TweenMoveData.StartPos, TweenMoveData.EndPos, t);
    }

    public override void Finish()
    {
        TargetTm.position = TweenMoveData.EndPos;
    }
}
