/*
 * A recycled row on the mission page. It looks up the mission table row for its list entry and
 * hides the row when the index is out of range or the row's ID is zero or below. Otherwise it
 * passes the data and the page's lowIndex to the bundle and tags the receive button for focus.
 */
using System;
using SytaVia;
using M2Share.Packet.CGPacket;

public class UIQuestMissionBundle : UIRecyclingUpdater<PageQuestMission>
{
    public UIQuestMissionBundleData BundleData;

    public override void Init()
    {
        BundleData.ConfirmListener.onClick = mPageView.OnClickConfirm;
        BundleData.ProgressListener.onClick = mPageView.OnClickProgress;
        BundleData.ReceiveListener.onClick = mPageView.OnClickReceive;
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.List.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if ( IsExistenceContent( index ) )
        {
            Quest_Mission_Data questMissionData = M2TableDB.Quest_Mission.GetDataByID(mPageView.List[index].Id);
            // Empty 데이터
            if (questMissionData.ID <= 0)
            {
                gameObject.SetActive(false);
                return;
            }

            gameObject.SetActive(true);
            BundleData.gameObject.SetActive(true);
            // The page's lowIndex decides in the bundle whether this mission is open: it is open
            // when lowIndex is at least the mission's table index.
            BundleData.SetData(questMissionData, mPageView.lowIndex);

            // Receive-button focus ids are one-based per row.
            UIFocusInfo.SetFocusInfo(BundleData.ReceiveListener, UIFocusKind.MISSION_REWARD_RECEIVE_BUTTON, index + 1);
        }
        else
        {
            gameObject.SetActive( false );
        }
    }
}
