/*
 * Tweens the transform's localScale linearly, reading the move data's StartPos and EndPos as
 * scales. Finish leaves the scale at whatever the last Update set instead of snapping it to
 * EndPos.
 */
using UnityEngine;

public class M2DefaultChangeScale : BaseM2MoveFunction
{
    public M2DefaultChangeScale(M2TweenMoveData tweenMoveData) : base(tweenMoveData) { }

    public override void Start()
    {
        TargetTm.localScale = TweenMoveData.StartPos;
    }

    public override void Update(float t)
    {
        TargetTm.localScale = Vector3.Lerp(TweenMoveData.StartPos, TweenMoveData.EndPos, t);
    }

    public override void Finish()
    {
    }
}
