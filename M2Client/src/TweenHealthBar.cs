/*
 * Animates a health bar built from a UISlider plus child sprites named Midground and Foreground,
 * which Start finds. When the value rises, the slider follows the tween and the midground jumps to
 * the target. When it falls, the slider jumps and the midground trails behind. Begin sets only the
 * slider and the target; from keeps the end of the previous tween.
 */
using UnityEngine;

/// <summary>
/// Tween the health bar's value.
/// </summary>

public class TweenHealthBar : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private UISlider slider;
    private UISprite mid;
    private UISprite fore;

    protected override void Start()
    {
        mid = M2Util.FindChild<UISprite>(gameObject, "Midground");
        fore = M2Util.FindChild<UISprite>(gameObject, "Foreground");
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        float value = Mathf.Lerp(from, to, factor);
        // For example, from 0.8 to 0.5 takes the else branch: the slider drops to 0.5 at once
        // while the midground fill shrinks from 0.8 to 0.5 over the duration.
        if (from < to)
        {
            slider.value = value;
            mid.fillAmount = to;
            if (mid.type != UIBasicSprite.Type.Filled)
            {
                // Sprites that are not of the Filled type ignore fillAmount, so the same amount is
                // applied as a horizontal draw region instead.
                mid.drawRegion = new Vector4(0f, 0f, to, 1f);
            }
        }
        else
        {
            slider.value = to;
            mid.fillAmount = value;
            if (mid.type != UIBasicSprite.Type.Filled)
            {
                mid.drawRegion = new Vector4(0f, 0f, value, 1f);
            }
        }

        if (isFinished)
        {
            // Keeping the finished value as from makes the next Begin animate from where this bar
            // last ended.
            from = to;
        }


        if (slider.value == 0f)
        {
            fore.gameObject.SetActive(false);
        }
        else
        {
            fore.gameObject.SetActive(true);
        }

        if (mid.fillAmount == 0f)
        {
            mid.gameObject.SetActive(false);
        }
        else
        {
            mid.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Start the tweening operation.
    /// </summary>

    static public TweenHealthBar Begin(UISlider _slider, float duration, float _to)
    {
        TweenHealthBar comp = UITweener.Begin<TweenHealthBar>(_slider.gameObject, duration);
        comp.slider = _slider;
        comp.to = _to;
        if (comp.duration <= 0.0f)
        {
            // With no duration, Sample runs immediately, possibly before Start has found the
            // sprites, so Start is called here first.
            if (comp.mid == null || comp.fore == null)
            {
                comp.Start();
            }
            comp.Sample(1, true);
            comp.enabled = false;
        }
        return comp;
    }
}
