/*
 * Fills one battlefield ranking row with a member's rank, points, profile and a visit button, or
 * with an empty placeholder when no member is given. The player's own row gets a highlighted
 * background, a separate rank label and a disabled visit button. VisitAction must be assigned
 * before SetData, because SetData copies it onto the button.
 */
using UnityEngine;
using M2;
using SytaVia;
using M2Client;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class UIGuildBattleFieldRankBundleData : MonoBehaviour
{
    #region 변수

    public GameObject EmptyRankInfo;
    public GameObject RankInfo;
    public GameObject BackgroundMine;
    public GameObject MyRankRoot;
    public UILabel MyRankCount;
    public UILabel RankCount;
    public UIUserInfo UserInfo;
    public UIEventListener ButtonListener;
    public UILabel BattleFieldPoint;
    public UILabel ButtonLabel;
    [System.NonSerialized]
    public UIEventListener.VoidDelegate VisitAction;
    private bool mMyRank = false;

    #endregion

    #region 콜백함수

    public void SetData(GuildMemberInfo data, int rank)
    {
        // Null comes in for the own row when the player isn't in the member list. The rank is
        // ignored then, and the previous button and labels stay hidden under the empty view.
        if (data == null)
        {
            EmptyRankInfo.SafeSetActive(true);
            RankInfo.SafeSetActive(false);
            return;
        }

        EmptyRankInfo.SafeSetActive(false);
        RankInfo.SafeSetActive(true);
        mMyRank = (data.Id == Player.Instance.PcDbId);
        SetBackground(mMyRank);
        SetRank(rank, mMyRank);
        // The own row disables its visit button, so players can't visit themselves.
        GUIHelper.UpdateButtonEnable(ButtonListener, !mMyRank);
        ButtonListener.onClick = VisitAction;
        ButtonLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_USERINFO_VISIT);
        BattleFieldPoint.text = GUIHelper.GetLabelByNumberFormat(data.GainBattleFieldPoint);        
        UserInfo.SetSimpleGuildData(data);
    }

    private void SetBackground(bool myRank)
    {
        BackgroundMine.SetActive(myRank);
    }

    public void SetRank(int rank, bool myRank)
    {
        // Exactly one of the two rank labels is visible, chosen by myRank, and only that label
        // gets the rank.
        MyRankRoot.SafeSetActive(myRank);
        RankCount.SafeSetActive(!myRank);
        if (myRank)
            GUIHelper.UpdateLabelByRank(MyRankCount, rank);
        else
            GUIHelper.UpdateLabelByRank(RankCount, rank);
    }
    #endregion
}
