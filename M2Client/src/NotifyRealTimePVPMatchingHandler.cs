/*
 * Carries realtime PVP matching events through the notify queue and shows them as the
 * match-confirm page. The handler holds an event back while any of these is active: restricted
 * input, a system dialog, a restricted page, a web view or artifact-summon page, a start-point
 * action, or a tutorial. When it shows an event, it first pops any existing confirm page, then
 * pushes either a confirm view or a cancel view.
 */
using System;

public class SystemRealTimePVPMatchingData : PriorityNotifyData
{
    public MatchingBattleType BattleType;
    /// <summary>
    /// DateTime.MinValue marks a cancellation; Show picks the cancel view for it.
    /// </summary>
    public DateTime MatchingTime = DateTime.MinValue;

    public SystemRealTimePVPMatchingData(DateTime matchingTime, MatchingBattleType battleType) 
                    : base(NotifyType.REALTIME_PVP_MATCHING, PriorityType.REALTIME_PVP_MATCHING_PRIORITY, 0, false)
    {
        MatchingTime = matchingTime;
        BattleType = battleType;
    }
}

public class NotifyRealTimePVPMatchingHandler : INotifyHandler
{
    /// <summary>
    /// Shown entries are kept in NotifyMgr's playing list for as long as the confirm page exists.
    /// </summary>
    public bool UseCurrentNotifyType { get { return true; } }

    public bool IsReset { get { return false; } }

    public bool IsRestrict()
    {
        if (M2.UI.IsRestrictInput())
        {
            return true;
        }

        if (PageSystem.Instance.SystemDialog.IsShowSystemDialog())
        {
            return true;
        }

        var kind = M2.UI.GetCurrentPageKind();
        if (M2UIDefine.IsRestrictNotifyPage(kind) || M2UIDefine.IsRestrictSystemMessageNotifyPage(kind))
        {
            return true;
        }

        if (M2.UI.IsExistsAdditivePageKinds(
            UIPageKind.Main_WebView,
            UIPageKind.CutScene_ArtifactSummon))
        {
            return true;
        }

        if (NotifyMgr.Instance.IsShowStartPointAction())
        {
            return true;
        }

        // excute a tutorial
        if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
        {
            return true;
        }

        return false;
    }

    public void Show(PriorityNotifyData data)
    {
        var notifyData = data as SystemRealTimePVPMatchingData;
        if (notifyData == null)
        {
            return;
        }

        // 전 페이지가 있다면 팝업처리.
        M2.UI.PopAdditivePage(UIPageKind.Page_RealTimePvpMatchConfirm);

        // Any matching time later than MinValue opens the confirm view with that time.
        if (notifyData.MatchingTime > DateTime.MinValue)
        {
            M2.UI.PushAdditivePage(UIPageKind.Page_RealTimePvpMatchConfirm,
                                   new PageRealtimePvpMatchConfirm.ConfirmPageData(notifyData.MatchingTime, notifyData.BattleType));
        }
        else
        {
            M2.UI.PushAdditivePage(UIPageKind.Page_RealTimePvpMatchConfirm,
                                   new PageRealtimePvpMatchConfirm.CancelPageData(notifyData.BattleType));
        }
    }

    public bool IsShow()
    {
        return M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_RealTimePvpMatchConfirm);
    }
}
