/*
 * NGUI tweener that lerps a UISlider's value from From to To and sets it exactly to To on finish.
 * Begin binds the slider and can start from its current value.
 */
using UnityEngine;


[AddComponentMenu("NGUI/Tween/Tween Slider")]
public class TweenSlider : UITweener 
{
    private UISlider mSlider;
    public float From = 1f;
    public float To = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (mSlider == null)
        {
            // Tweens configured without Begin find the slider on this object here.
            mSlider = GetComponent<UISlider>();
        }

        // Mathf.Lerp clamps the factor, so an overshooting curve stays within From..To.
        mSlider.value = Mathf.Lerp(From, To, factor);

        if (isFinished)
        {
            mSlider.value = To;
        }
    }

    static public TweenSlider Begin(UISlider slider, float duration, float to)
    {
        // Starts from the slider's current value.
        return Begin(slider, duration, slider.value, to);
    }

    static public TweenSlider Begin(UISlider slider, float duration, float from, float to)
    {
        TweenSlider comp = UITweener.Begin<TweenSlider>(slider.gameObject, duration);
        comp.mSlider = slider;
        comp.From = from;
        comp.To = to;
        
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
