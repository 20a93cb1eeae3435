/*
 * Draws a cooldown overlay: Outline and Dimmed fills add up to 1, and Label shows the remaining
 * time in whole seconds. Each part is optional and is updated only while its object is active.
 * OnEnable clears all parts, so a re-enabled timer starts empty.
 */
using UnityEngine;

public class UICooltimer : MonoBehaviour
{
    public UIRect Root;
    public UIBasicSprite Outline;
    public UIBasicSprite Dimmed;
    public UILabel Label;

    /// <summary>
    /// Last whole-second value written to the label; it is compared on each update to skip writing
    /// the same text again.
    /// </summary>
    private int mLastRemainTime;

    void OnEnable()
    {
        if (Outline != null && Outline.gameObject.activeSelf)
            Outline.fillAmount = 0;

        if (Dimmed != null && Dimmed.gameObject.activeSelf)
            Dimmed.fillAmount = 0;

        if (Label != null && Label.gameObject.activeSelf)
            Label.text = string.Empty;

        mLastRemainTime = 0;
    }

    public void SetAlpha(float amount)
    {
        Root.alpha = amount;
    }

    public void UpdateCooltime(float remainTime, float dimmedFillAmount)
    {
        // Outline fills the complement, so a dimmed fill of 0.3 gives an outline of 0.7.
        if (Outline != null && Outline.gameObject.activeSelf)
            Outline.fillAmount = 1 - dimmedFillAmount;

        if (Dimmed != null && Dimmed.gameObject.activeSelf)
            Dimmed.fillAmount = dimmedFillAmount;

        if (Label != null && Label.gameObject.activeSelf)
        {
            // Rounds up, so 2.1 s remaining shows 3 and 0.01 s still shows 1.
            int newRemainTime = Mathf.CeilToInt(remainTime);

            // Only the label update is skipped here, because the fills were already set above.
            if (newRemainTime == mLastRemainTime)
                return;

            mLastRemainTime = newRemainTime;

            // Zero or negative time clears the label rather than showing 0.
            if (remainTime > 0)
                Label.text = string.Format("[b]{0}[/b]", newRemainTime.ToString("0"));
            else
                Label.text = string.Empty;
        }
    }
}
