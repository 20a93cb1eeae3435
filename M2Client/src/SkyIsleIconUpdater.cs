/*
 * Base for the per-type drawers of a sky isle icon: subclasses call ResetIcon, then use the Set
 * helpers to switch on only the widgets they need. SetCooltime and SetRemainTime store a time
 * window in shared fields and hand a tick method to the icon as its per-frame timer. Only one
 * countdown runs per icon, and a later call replaces the earlier one. When a countdown ends, the
 * tick clears the timer and asks the info panel to refresh its icons.
 */
using UnityEngine;

using System;

public abstract class SkyIsleIconUpdater
{
    protected SkyIsleIconType   mIconType;
    protected UISkyIsleInfo     mUISkyIsleInfo;
    protected SkyIsleIcon       mSkyIsleIcon;

    private DateTime            mStartTime;
    private DateTime            mEndTime;
    private int                 mTimeDiffTotalSeconds;

    internal SkyIsleIconUpdater(UISkyIsleInfo uiSkyIsleInfo, SkyIsleIcon skyIsleIcon)
    {
        mUISkyIsleInfo = uiSkyIsleInfo;
        mSkyIsleIcon = skyIsleIcon;
    }

    public virtual void AddIndex(int index = 1)
    {
    }

    public virtual void UpdateIcon()
    {
    }

    /// <summary>
    /// Hides every widget, so a reused icon shows nothing left over from its previous type.
    /// </summary>
    protected void ResetIcon()
    {
        mSkyIsleIcon.Background.gameObject.SetActive(false);
        mSkyIsleIcon.CoolTime.gameObject.SetActive(false);
        mSkyIsleIcon.Icon.gameObject.SetActive(false);
        mSkyIsleIcon.Texture.gameObject.SetActive(false);
        mSkyIsleIcon.CenterLabel.gameObject.SetActive(false);
        mSkyIsleIcon.BottomLabel.gameObject.SetActive(false);
        mSkyIsleIcon.TimeRoot.SetActive(false);
    }

    protected void SetBackground(string spriteName)
    {
        mSkyIsleIcon.Background.gameObject.SetActive(true);
        mSkyIsleIcon.Background.spriteName = spriteName;
    }

    protected void SetCooltime(DateTime startTime, DateTime endTime)
    {
        mSkyIsleIcon.CoolTime.gameObject.SetActive(true);

        mEndTime = endTime;
        mStartTime = startTime;
        mTimeDiffTotalSeconds = 0;
        mSkyIsleIcon.SetUpdateTimer(UpdateCoolTime);
    }

    public void SetRemainTime(DateTime time)
    {
        mSkyIsleIcon.TimeRoot.SetActive(true);

        mEndTime = time;
        // Remaining time needs no start point, and UpdateRemainTime never reads mStartTime.
        mStartTime = DateTime.MinValue;
        mTimeDiffTotalSeconds = 0;
        mSkyIsleIcon.SetUpdateTimer(UpdateRemainTime);
    }

    private void UpdateCoolTime()
    {
        TimeSpan diff = TimeUtil.GetCurrentDateTime() - mEndTime;
        // Work happens only when the whole-second difference changes, not on every frame.
        if(mTimeDiffTotalSeconds == (int)diff.TotalSeconds) {
            return;
        }
        mTimeDiffTotalSeconds = (int)diff.TotalSeconds;

        // Past the end time, the fill is set full, the timer stops and the panel refreshes.
        if(diff > TimeSpan.Zero) {
            mSkyIsleIcon.CoolTime.fillAmount = 1.0f;
            mSkyIsleIcon.SetUpdateTimer(null);
            mUISkyIsleInfo.UpdateIcon();
            return;
        }

        // The fill is the elapsed share of the window: with a 100 s window and 75 s left, 1 -
        // 75/100 gives 0.25.
        TimeSpan time = mEndTime - mStartTime;
        float totalTime = (float)(time.TotalMilliseconds);

        TimeSpan elapsed = mEndTime - TimeUtil.GetCurrentDateTime();
        float fillAmount = (float)(elapsed.TotalMilliseconds);
        mSkyIsleIcon.CoolTime.fillAmount = 1.0f - (fillAmount / totalTime);
    }

    /// <summary>
    /// Shows hh:mm:ss left; hours include whole days, so 25 h shows as 25.
    /// </summary>
    private void UpdateRemainTime()
    {
        TimeSpan span = mEndTime - TimeUtil.GetCurrentDateTime();
        if(mTimeDiffTotalSeconds == (int)span.TotalSeconds) {
            return;
        }
        mTimeDiffTotalSeconds = (int)span.TotalSeconds;

        // Once the span is negative, the label shows zeros, the timer stops and the panel
        // refreshes.
        if (span < TimeSpan.Zero) {
            mSkyIsleIcon.TimeLabel.text = "00:00:00";
            mSkyIsleIcon.SetUpdateTimer(null);
            mUISkyIsleInfo.UpdateIcon();
            return;
        }
        mSkyIsleIcon.TimeLabel.text = string.Format("{0:00}:{1:00}:{2:00}",
                (int)span.TotalHours,
                span.Minutes,
                span.Seconds);
    }

    /// <summary>
    /// Icon and Texture are exclusive, so showing one hides the other.
    /// </summary>
    protected void SetIcon(string spriteName)
    {
        mSkyIsleIcon.Icon.gameObject.SetActive(true);
        mSkyIsleIcon.Texture.gameObject.SetActive(false);
        mSkyIsleIcon.Icon.spriteName = spriteName;
    }

    protected void SetTexture(string textureName)
    {
        mSkyIsleIcon.Icon.gameObject.SetActive(false);
        mSkyIsleIcon.Texture.gameObject.SetActive(true);
        mSkyIsleIcon.Texture.mainTexture = ResourceMgr.LoadTexture(textureName, false, false, false);
    }

    protected void SetCenterLabel(string text)
    {
        mSkyIsleIcon.CenterLabel.gameObject.SetActive(true);
        mSkyIsleIcon.CenterLabel.text = text;
    }

    protected void SetBottomLabel(string text)
    {
        mSkyIsleIcon.BottomLabel.gameObject.SetActive(true);
        mSkyIsleIcon.BottomLabel.text = text;
    }
}
