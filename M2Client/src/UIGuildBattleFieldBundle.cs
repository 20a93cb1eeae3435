/*
 * One recycled row of the battlefield ranking. It shows the member at its index in
 * UIGuildBattleField.MemberList with rank index+1, and hides itself past the end of the list.
 */
using UnityEngine;

public class UIGuildBattleFieldBundle : UIRecyclingUpdater
{
    #region 변수

    public UIGuildBattleFieldRankBundleData BundleData;
    public UIGuildBattleField GuildBattleField;

    #endregion

    #region 콜백함수
    public override bool IsExistenceContent(int index)
    {
        var contentCount = GuildBattleField.MemberList.Count;
        if (index < 0 || index >= contentCount)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            // The closure captures this row's index, so a click visits whichever member sits at
            // that index at click time. It must be set before SetData, which hands it to the
            // button.
            BundleData.VisitAction = (go) =>
                {
                    //유저에게 방문메세지 보내기
                    M2Share.Packet.CGPacket.CGVisitReqPacket packet = new M2Share.Packet.CGPacket.CGVisitReqPacket();
                    packet.TargetPcId = GuildBattleField.MemberList[index].Id;
                    M2Network.GGameServer.Instance.Send(packet, null, null, null);
                };
            BundleData.SetData(GuildBattleField.MemberList[index], (index + 1));
        }

        else
        {
            gameObject.SetActive(false);
        }
    }

    #endregion
}
