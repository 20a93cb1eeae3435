using UnityEngine;

/// <summary>
/// normalized tween 시 object position의 초기 값을 유지하면서
/// tween으로 target position 으로의 이동 값을 계산하는 스크립트.
/// </summary>

public class TweenPositionRelative : UITweener {    
    public Vector3 To;

    Transform mTrans;
    Vector3 mInitPos;

    /// <summary>
    /// The start position is captured on the first update. When the tween finishes, the object
    /// snaps back to that start position, so the motion leaves no lasting offset.
    /// </summary>
    protected override void OnUpdate (float factor, bool isFinished) {
        if (mTrans == null)
        {
            mTrans = transform;
            mInitPos = mTrans.localPosition;
        }

        mTrans.localPosition = mInitPos + (To * factor);

        if (isFinished)
        {
            mTrans.localPosition = mInitPos;
        }
    }

}
