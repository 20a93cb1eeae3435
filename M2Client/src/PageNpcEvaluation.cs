/*
 * Lets the player give an illustrated NPC a one-to-five star score and send it to the game server.
 * The caller passes the NPC table id through PageData, and every OnPreEnable resets the choice to
 * five stars. Each of the five tab handlers sets CurrentScoreTabType and calls OnChangeTab.
 * OnChangeTab turns on only the matching tab, copies the enum value into Score and moves the
 * slider to Score/5. Confirm refuses when the player has no illustrate data for the id or has
 * already voted; otherwise it sends the vote.
 */
using UnityEngine;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using M2Network;

public class PageNpcEvaluation : PageViewWithPageWindow
{
    /// <summary>
    /// The enum starts at 1, so each value equals its star count, and OnChangeTab copies it
    /// straight into Score.
    /// </summary>
    public enum ScoreTabType : int
    {
        SCORE_ONE = 1,
        SCORE_TWO,
        SCORE_THREE,
        SCORE_FOUR,
        SCORE_FIVE,
    }

    public class PageData : PageBaseData
    {
        public PageData(int npcTableId)
            : base(UIPageKind.Page_Npc_Evaluation)
        {
            NpcTableId = npcTableId;
        }

        public int NpcTableId { get; private set; }
    }
    #region View
    public int Score;
    public ScoreTabType CurrentScoreTabType;

    public UITab ScoreOneTab;
    public UITab ScoreTwoTab;
    public UITab ScoreThreeTab;
    public UITab ScoreFourTab;
    public UITab ScoreFiveTab;

    public UISlider ScoreSlider;
    public UIEventListener ConfirmListener;
    public UIEventListener CancelListener;
    #endregion

    private int mCurrentNpcTableId;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Npc_Evaluation;
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.PAGE_CHARACTER_NPC_EVALUATION_EVALUATE, StringType.UI, true); }
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return (obj) => { M2.UI.PopAdditivePage(UIPageKind.Page_Npc_Evaluation); }; }
    }

    public override void SetPageData(PageBaseData pageData)
    {
        PageData data = pageData as PageData;

        // There is no null check, so SetPageData must receive this page's own PageData.
        mCurrentNpcTableId = data.NpcTableId;
    }

    public override void OnPreEnable()
    {
        base.OnPreEnable();

        InitEvaluationPage();
    }

    private void Awake()
    {
        ScoreOneTab.EventListener.onClick = OnClickScoreOne;
        ScoreTwoTab.EventListener.onClick = OnClickScoreTwo;
        ScoreThreeTab.EventListener.onClick = OnClickScoreThree;
        ScoreFourTab.EventListener.onClick = OnClickScoreFour;
        ScoreFiveTab.EventListener.onClick = OnClickScoreFive;

        ConfirmListener.onClick = OnClickConfirm;
        CancelListener.onClick = OnClickCancel;

        // This runs before the first enable, showing whatever Score holds then; InitEvaluationPage
        // sets the slider again on each enable.
        RenewScoreSlide();
    }

    public void OnClickScoreOne(GameObject obj) {
        CurrentScoreTabType = ScoreTabType.SCORE_ONE;
        OnChangeTab();
    }

    public void OnClickScoreTwo(GameObject obj)
    {
        CurrentScoreTabType = ScoreTabType.SCORE_TWO;
        OnChangeTab();
    }

    public void OnClickScoreThree(GameObject obj)
    {
        CurrentScoreTabType = ScoreTabType.SCORE_THREE;
        OnChangeTab();
    }

    public void OnClickScoreFour(GameObject obj) 
    {
        CurrentScoreTabType = ScoreTabType.SCORE_FOUR;
        OnChangeTab();
    }

    public void OnClickScoreFive(GameObject obj) {
        CurrentScoreTabType = ScoreTabType.SCORE_FIVE;
        OnChangeTab();
    }

    public void OnChangeTab() 
    {
        bool isScoreOne = CurrentScoreTabType == ScoreTabType.SCORE_ONE;
        bool isScoreTwo = CurrentScoreTabType == ScoreTabType.SCORE_TWO;
        bool isScoreThree = CurrentScoreTabType == ScoreTabType.SCORE_THREE;
        bool isScoreFour = CurrentScoreTabType == ScoreTabType.SCORE_FOUR;
        bool isScoreFive = CurrentScoreTabType == ScoreTabType.SCORE_FIVE;

        ScoreOneTab.Value = isScoreOne;
        ScoreTwoTab.Value = isScoreTwo;
        ScoreThreeTab.Value = isScoreThree;
        ScoreFourTab.Value = isScoreFour;
        ScoreFiveTab.Value = isScoreFive;

        // The enum value becomes the score directly; for example, SCORE_THREE gives 3.
        Score = (int)CurrentScoreTabType;

        RenewScoreSlide();
    }

    private void InitEvaluationPage() 
    {
        // OnChangeTab, called below, sets Score to 5 again from SCORE_FIVE.
        Score = 5;
        CurrentScoreTabType = ScoreTabType.SCORE_FIVE;
        OnChangeTab();
    }

    private void RenewScoreSlide() {
        // Float division maps 1..5 to 0.2..1.0; for example, three stars gives 0.6.
        ScoreSlider.value = Score / 5f;
    }

    public void OnClickConfirm(GameObject obj) {
        NpcIllustrateData data = Player.Instance.GetNpcIllustrateData(mCurrentNpcTableId);
        // A missing illustrate record is handled the same way as a vote already cast.
        if (data == null || data.IsAccessed(IllustratedNpcAccessMask.VOTE)) {
            SystemDialogData.Create(M2StrID.PAGE_CHARACTER_NPC_ERROR_ALREADY_EVALUATION_SCORE).Show();
            return;
        }

        CGVoteIllustratedNpcReqPacket packet = new CGVoteIllustratedNpcReqPacket();
        packet.NpcTableId = mCurrentNpcTableId;
        // Scores set through the tabs run from 1 to 5, so the byte cast keeps them unchanged.
        packet.StarScore = (byte)Score;

        // The vote is sent without a reply handler, and this method does not close the page.
        GGameServer.Instance.Send(packet);
    }

    public void OnClickCancel(GameObject obj) {
        M2.UI.PopAdditivePage(UIPageKind.Page_Npc_Evaluation);
    }
}
