/*
 * Shows a banner announcing that combatants have broken into the battle or have been cleared. Time
 * is frozen and input is restricted while the banner plays, except for a town-battle boss join.
 * SetPageData must supply a PageData before the page is enabled, because OnPostEnable and
 * OnPostDisable read it without a null check. A coroutine slides the banner in, holds it, slides
 * it out and then pops the page. OnDisable lifts the time freeze and the input restriction, and
 * OnPostDisable can chain into a story dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PageBattleZoneCombatMessage : PageView
{
    // Constants.
    public float StartDuration = 0.2f;
    /// <summary>
    /// Seconds to hold the banner after the slide-in.
    /// </summary>
    public float CenterDuration = 1.5f;
    public float EndDuration = 0.2f;

    // UI
    public GameObject BreakInRoot;
    public UIWidgetAutoResize       Background;
    public UISprite Gradation;
    public UILabel BreakInLabel;

    private PageData mPageData = null;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BattleZone_CombatMessage;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // The `as` cast leaves mPageData null when the data is not a PageData.
        mPageData = pageData as PageData;
    }

    public override void OnPostEnable()
    {
        // 합류가 아니면
        if (mPageData.BreakInType != BreakInType.TOWNBATTLE_BOSS_JOIN)
        {
            // 시간 정지
            if (TimeMgr.Instance != null)
            {
                // Time scale 0 is registered under this object's hash code, and OnDisable removes
                // it by the same key.
                TimeMgr.Instance.AddTimeScale(GetHashCode(), 0.0f);
            }

            M2.UI.OnRestrictInput();
        }
        
        UpdateBreakInColor();
        UpdateBreakInLabel();
        StartCoroutine(Co_StartBreakInEffect());
    }

    public override void OnPostDisable()
    {
        // Only pages built with the five-argument PageData constructor carry a story file; the
        // shorter constructor passes null.
        if (!StringExt.IsNullOrEmtpyOrZero(mPageData.StoryDialogFileName))
        {
            GBattleZoneHelper.ShowStoryDialog(null, this.mPageData.StoryDialogFileName, this.mPageData.EndAction, this.mPageData.StroyDialogPcData, true);
        }
    }

    private void OnDisable()
    {
        // 시간 정지 해제.
        if (TimeMgr.Instance != null)
        {
            // Runs on every disable, including the boss-join case where no time scale or input
            // restriction was applied.
            TimeMgr.Instance.RemoveTimeScale(GetHashCode());
        }

        M2.UI.OffRestrictInput();
    }

    private void UpdateBreakInColor()
    {
        // Types other than the three handled here keep the current colors; only the italic style
        // is always applied.
        if (mPageData.BreakInType == BreakInType.FRIEND_JOIN)
        {
            Gradation.color = GUIColor.BreakIn_Friend_Gradation;
            BreakInLabel.color = Color.white;
        }
        else if (mPageData.BreakInType == BreakInType.ENEMY_JOIN || mPageData.BreakInType == BreakInType.TOWNBATTLE_BOSS_JOIN)
        {
            Gradation.color = GUIColor.BreakIn_Enemy_Gradation;
            BreakInLabel.color = Color.white;
        }

        BreakInLabel.fontStyle = FontStyle.Italic;
    }

    private void UpdateBreakInLabel()
    {
        string breakInMessage = string.Empty;

        // One is subtracted from the count, e.g. BreakInCount 3 gives 2 and the plural text, while
        // 1 gives 0 and the singular text with just the name.
        int breakInCount = mPageData.BreakInCount - 1;

        if (mPageData.BreakInType == BreakInType.FRIEND_JOIN)
        {
            if (breakInCount > 0)
            {
                breakInMessage = M2Util.OutputStringFormat(M2StrID.SPAWN_BREAK_IN_FRIEND_PLURAL, mPageData.BreakInName, breakInCount);
            }
            else
            {
                breakInMessage = M2Util.OutputStringFormat(M2StrID.SPAWN_BREAK_IN_FRIEND_SINGULAR, mPageData.BreakInName);
            }
        }
        else if (mPageData.BreakInType == BreakInType.ENEMY_JOIN)
        {
            if (breakInCount > 0)
            {
                breakInMessage = M2Util.OutputStringFormat(M2StrID.SPAWN_BREAK_IN_ENEMY_PLURAL, mPageData.BreakInName, breakInCount);
            }
            else
            {
                breakInMessage = M2Util.OutputStringFormat(M2StrID.SPAWN_BREAK_IN_ENEMY_SINGULAR, mPageData.BreakInName);
            }
        }
        else if (mPageData.BreakInType == BreakInType.TOWNBATTLE_BOSS_JOIN)
        {
            // Boss joins ignore the count and always use a single-name message.
            breakInMessage = M2Util.OutputStringFormat(M2StrID.TOWNBATTLE_GUARDIANSPAWN_STRING, mPageData.BreakInName);
        }
        else if (mPageData.BreakInType == BreakInType.ENEMY_CLEAR)
        {
            if (breakInCount > 0)
            {
                breakInMessage = M2Util.OutputStringFormat(M2StrID.SPAWN_BREAK_IN_ENEMY_PLURAL_CLEAR, mPageData.BreakInName, breakInCount);
            }
            else
            {
                breakInMessage = M2Util.OutputStringFormat(M2StrID.SPAWN_BREAK_IN_ENEMY_SINGULAR_CLEAR, mPageData.BreakInName);
            }
        }

        // Any break-in type outside the four handled cases leaves an empty message.
        BreakInLabel.text = breakInMessage;

        // The background is sized to the text, then its anchors are re-applied so the layout
        // follows the new size.
        Background.Resize(breakInMessage);
        AnchorsController.SetAnchors(Background, UIRect.AnchorUpdate.OnEnable);
    }

    private IEnumerator Co_StartBreakInEffect()
    {
        // The banner starts off-screen to the right at x 1200 and keeps y at 70 throughout.
        BreakInRoot.transform.localPosition = new Vector3(1200, 70.0f, 0);

        TweenPosition.Begin(BreakInRoot, StartDuration, new Vector3(0, 70.0f, 0));

        // Realtime waits keep the coroutine running while time scale is 0. The slide-in runs
        // alongside this wait, so with the defaults the banner holds until 0.2 + 1.5 = 1.7 s.
        yield return new WaitForSecondsRealtime(CenterDuration + StartDuration);

        TweenPosition.Begin(BreakInRoot, EndDuration, new Vector3(-1200, 70.0f, 0));

        yield return new WaitForSecondsRealtime(EndDuration);

        // Popping the page disables it, which triggers the unfreeze in OnDisable and the optional
        // story dialog.
        M2.UI.PopAdditivePage(UIPageKind.Page_BattleZone_CombatMessage);
    }

    /// <summary>
    /// Carries the banner type, the name and count for the message, and the optional story dialog
    /// to show after the banner.
    /// </summary>
    public class PageData : PageBaseData
	{
        public BreakInType BreakInType;
        public string BreakInName;
        public int BreakInCount;
        public string StoryDialogFileName;
        public M2Client.StagePcData StroyDialogPcData;
        public System.Action EndAction;

        public PageData(BreakInType breakInType, string breakInName, int breakInCount, string storyDialogFileName, 
            M2Client.StagePcData storyPcData, System.Action endAction = null)
            : base(UIPageKind.Page_BattleZone_CombatMessage)
		{
            BreakInType = breakInType;
            BreakInName = breakInName;
            BreakInCount = breakInCount;
            StoryDialogFileName = storyDialogFileName;
            StroyDialogPcData = storyPcData;
            EndAction = endAction;
        }

        /// <summary>
        /// Chains with null story file and pc data, so no story dialog follows the banner.
        /// </summary>
        public PageData(BreakInType breakInType, string breakInName, int breakInCount, System.Action endAction = null)
            : this(breakInType, breakInName, breakInCount, null, null, endAction)
        {
        }
    };
}
