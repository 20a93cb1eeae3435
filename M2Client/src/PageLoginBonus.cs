/*
 * Shows the daily login bonus page, using the pending login bonus data or, when none is pending,
 * the last one. OnPostEnable fills TableId, LastRewardIndex and ShowStampEffect and resets
 * RecyclingContent. With pending data it resets the content again after 0.2 seconds with
 * ShowStampEffect on. Closing pops the additive page, and OnPostDisable clears the player's login
 * bonus data before running the optional post-process callback.
 */
using UnityEngine;
using System.Collections;
using M2;

public class PageLoginBonus : PageViewWithPageWindow
{
    public UIRecyclingContent RecyclingContent;

    [System.NonSerialized]
    public M2Int TableId = -1;

    [System.NonSerialized]
    public M2Int LastRewardIndex = -1;

    [System.NonSerialized]
    public bool ShowStampEffect;

    private System.Action mPostProcess;

    public class PageData : PageBaseData
    {
        public System.Action PostProcess;

        public PageData(System.Action postProcess = null) : base(UIPageKind.Page_LoginBonus)
        {
            PostProcess = postProcess;
        }
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_LoginBonus;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        if (pageData != null)
        {
            PageData data = pageData as PageData;
            mPostProcess = data.PostProcess;
        }
        else
        {
            mPostProcess = null;
        }
    }

    public override void OnPostEnable()
    {
        SytaVia.LoginBonusData data = Player.Instance.LoginBonusData;
        if (data == null)
        {
            data = Player.Instance.LastLoginBonusData;
        }

        TableId = data.Id;
        // RewardId is 1-based, so RewardId 3 gives index 2.
        LastRewardIndex = data.RewardId - 1;
        ShowStampEffect = false;

        // 리셋
        RecyclingContent.SortAlphabetically();

        if(Player.Instance.LoginBonusData != null)
        {
            StartCoroutine(Co_ShowStamp());
        }
    }

    public override void OnPostDisable()
    {
        // Cleared before the callback, so the callback already sees no pending bonus.
        Player.Instance.ClearLoginBonusData();
        if (mPostProcess != null)
        {
            mPostProcess();
        }
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return new UIEventListener.VoidDelegate(OnClickClose); }
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.TOWN_TOWN_DAILYBONUS_TITLELABEL, StringType.UI); }
    }
    
    private void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_LoginBonus);
    }

    private IEnumerator Co_ShowStamp()
    {
        yield return new WaitForSeconds(0.2f);
        ShowStampEffect = true;
        RecyclingContent.SortAlphabetically();
    }
}
