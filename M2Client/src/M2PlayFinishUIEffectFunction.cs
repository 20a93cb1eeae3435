/*
 * Tween function that does nothing while the tween runs and reports a Duration of zero. On Finish
 * it spawns the named effect at the target transform and sets its scale. If a panel was given, it
 * also ties the effect into that panel's render queue, in front of the panel when mIsForward is
 * set and behind it otherwise.
 */
using UnityEngine;

public class M2PlayFinishUIEffectFunction : IM2TweenFunction
{
    private UIPanel mPanel;
    private string mFxName;
    public Transform TargetTm { get; private set; }
    public float Duration
    {
        get
        {
            return (0.0f);
        }
    }

    private float mFxMultiplyScale;
    private bool mIsForward = false;

    public M2PlayFinishUIEffectFunction(Transform targetTm, UIPanel targetPanel, string fxName, float multiplyScale, bool isForward)
    {
        TargetTm = targetTm;
        mPanel = targetPanel;
        mFxName = fxName;
        mFxMultiplyScale = multiplyScale;
        mIsForward = isForward;
    }

    public void Start()
    {
        // 체크하는 함수는 없음.
    }

    public void Update(float t)
    {
        // 체크하는 함수는 없음.
    }

    public void Finish()
    {
        var fx = Fx.CreateAndPlay(mFxName, TargetTm, FxUsage.StageEtc);
        // Set, not multiplied: a pooled fx keeps the scale of its last spawn.
        fx.transform.localScale = Vector3.one * mFxMultiplyScale;
        // With no panel, the effect plays without any render queue adjustment.
        if (mPanel != null)
        {
            if (mIsForward)
            {
                UIAutoRenderQueue.SetAutoRenderQueuePanelForward(mPanel, fx.gameObject, true);
            }
            else
            {
                UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(mPanel, fx.gameObject, true);
            }
        }
    }
}
