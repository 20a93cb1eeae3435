/*
 * Shows a weekly login bonus page for either the default or the additional weekly event, selected
 * by the page data's Type. UpdateUI takes the pending week data for that type, or falls back to
 * the last one, and looks its Id up in LoginBonusWeekTable. Rewards are shown only when that entry
 * is enabled and the current time lies within its start and end; otherwise NoEvent is shown.
 * OnPostDisable clears the pending week data that matches the type and then runs the optional
 * post-process callback.
 */
using UnityEngine;
using System;

public class PageLoginWeekBonus : PageViewWithPageWindow
{
    public UnityEngine.GameObject RewardRoot;

    public UILabel SubTitle;
    public UILabel Date;

    public UIWeeklyLoginBonusBundleData[] BonusBundles;

    public UnityEngine.GameObject NoEvent;

    private LoginBonusType mType;

    private Action mPostProcess;

    public class PageData : PageBaseData
    {
        public LoginBonusType Type;
        public Action PostProcess;

        public PageData(LoginBonusType type, Action postProcess = null) : base(UIPageKind.Page_LoginBonus)
        {
            Type = type;
            PostProcess = postProcess;
        }
    }
    
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_LoginWeekBonus;
    }

    /// <summary>
    /// Null data sets type NONE. UpdateUI then finds no week data and shows NoEvent.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        if (pageData != null)
        {
            PageData data = pageData as PageData;
            mType = data.Type;
            mPostProcess = data.PostProcess;
        }
        else
        {
            mType = LoginBonusType.NONE;
            mPostProcess = null;
        }
    }

    public override void OnPostEnable()
    {
        UpdateUI();
    }

    public override void OnPostDisable()
    {
        if (mType == LoginBonusType.WEEKLY_DEFAULT)
        {
            Player.Instance.ClearLoginWeekBonusData();
        }
        else if(mType == LoginBonusType.WEEKLY_ADDITIONAL)
        {
            Player.Instance.ClearAdditionalLoginWeekBonusData();
        }
        
        if (mPostProcess != null)
        {
            mPostProcess();
        }
    }
    
    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return
                delegate (GameObject obj)
                {
                    M2.UI.PopAdditivePage(UIPageKind.Page_LoginWeekBonus);
                };
        }
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.TOWN_TOWN_DAILYBONUS_TITLELABEL, StringType.UI); }
    }

    // UI 업데이트
    void UpdateUI()
    {
        bool enableEvent = false;

        SytaVia.LoginBonusWeekData weekBonusData = null;
        SytaVia.LoginBonusWeekInfo weekBonusInfo = null;
        if (mType == LoginBonusType.WEEKLY_DEFAULT)
        {
            weekBonusData = Player.Instance.LoginBonusWeekData;

            if (weekBonusData == null)
            {
                weekBonusData = Player.Instance.LastLoginBonusWeekData;
            }
        }
        else if(mType == LoginBonusType.WEEKLY_ADDITIONAL)
        {
            weekBonusData = Player.Instance.AdditionalLoginBonusWeekData;

            if (weekBonusData == null)
            {
                weekBonusData = Player.Instance.LastAdditionalLoginBonusWeekData;
            }
        }

        if (weekBonusData != null)
        {
            int weekBonusId = weekBonusData.Id;

            if (TableDataMgr.Instance.LoginBonusWeekTable.ContainsKey(weekBonusId))
            {
                weekBonusInfo = TableDataMgr.Instance.LoginBonusWeekTable[weekBonusId];

                if (weekBonusInfo != null)
                {
                    DateTime now = TimeUtil.GetCurrentDateTime();

                    // Both bounds are inclusive: a time exactly at StartTime or EndTime still
                    // counts as inside the event.
                    if (now < weekBonusInfo.StartTime || now > weekBonusInfo.EndTime)
                    {
                        enableEvent = false;
                    }
                    else
                    {
                        enableEvent = weekBonusInfo.Enabled;
                    }
                }
            }
        }

        if (enableEvent)
        {
            RewardRoot.SetActive(true);
            NoEvent.SetActive(false);

            SubTitle.text = weekBonusInfo.Title;
            // Both dates are converted to local time and formatted as year.month.day before being
            // inserted into the text.
            Date.text = M2Util.OutputStringFormat(
                        M2StrID.PACKAGE_SHOP_DAY,
                        weekBonusInfo.StartTime.ToLocalTime().ToString("yyyy.MM.dd"),
                        weekBonusInfo.EndTime.ToLocalTime().ToString("yyyy.MM.dd"));

            // RewardId is 1-based. RewardId 3 gives 2, which marks bundles 0 to 2 as rewarded and
            // bundle 2 as the current one.
            int rewardId = weekBonusData.RewardId - 1;

            for (int i = 0; i < BonusBundles.Length; ++i)
            {
                bool rewarded = (i <= rewardId);
                bool showReward = (i == rewardId);

                // Even the current bundle gets showReward only when pending data for the type
                // exists, not when the fallback last data is being displayed.
                if (showReward)
                {
                    if (mType == LoginBonusType.WEEKLY_DEFAULT)
                    {
                        showReward = (Player.Instance.LoginBonusWeekData != null);
                    }
                    else if (mType == LoginBonusType.WEEKLY_ADDITIONAL)
                    {
                        showReward = (Player.Instance.AdditionalLoginBonusWeekData != null);
                    }
                }
                
                BonusBundles[i].SetData(weekBonusData.Id, i, rewarded, showReward, mType);
            }
        }
        else
        {
            RewardRoot.SetActive(false);
            NoEvent.SetActive(true);
        }
    }
}
