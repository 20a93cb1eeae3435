/*
 * NGUI tweener that lerps a UIProgressBar's value from From to To by the tween factor and sets it
 * exactly to To when finished. Begin binds the bar and can start from its current value.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween ProgressBar")]
public class TweenProgressBar : UITweener 
{
    private UIProgressBar mProgressBar;
    public float From = 1f;
    public float To = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (mProgressBar == null)
        {
            // Covers tweens set up without Begin by finding the bar on this object on the first
            // update.
            mProgressBar = GetComponent<UIProgressBar>();
        }

        // Mathf.Lerp clamps the factor to 0..1, so curves that overshoot do not push the value
        // past To.
        mProgressBar.value = Mathf.Lerp(From, To, factor);

        if (isFinished)
        {
            mProgressBar.value = To;
        }
    }

    static public TweenProgressBar Begin(UIProgressBar proegressBar, float duration, float to)
    {
        // From is taken from the bar's value at call time, so the tween continues from where the
        // bar already is.
        return Begin(proegressBar, duration, proegressBar.value, to);
    }

    static public TweenProgressBar Begin(UIProgressBar progressBar, float duration, float from, float to)
    {
        TweenProgressBar comp = UITweener.Begin<TweenProgressBar>(progressBar.gameObject, duration);
        comp.mProgressBar = progressBar;
        comp.From = from;
        comp.To = to;
        
        if (duration <= 0f)
        {
            // A duration of zero or less sets the end value immediately.
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
