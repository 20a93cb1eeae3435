/*
 * Recycled row in the quest page's achievement list. Init wires the receive and shortcut buttons
 * to the content's handlers, and UpdateWrapContent fills the bundle for the list entry at that
 * index, or hides the row when the index is out of range.
 */
using UnityEngine;
using M2Client;
using SytaVia;
using M2Share;

public class UIAchieveDetailBundle : UIRecyclingUpdater<PageQuestMain>
{
    public UIAchieveDetailBundleData BundleData;

	public override void Init()
    {
        BundleData.ReceiveListener.onClick = mPageView.AchievementContent.OnClickAchievementReward;
        BundleData.ShortListener.onClick = mPageView.AchievementContent.OnClickShort;
    }
    public override bool IsExistenceContent(int index)
    {
        if (index >= 0 && index < mPageView.AchievementContent.AchievementList.Count)
            return true;

        return false;
    }
    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            AchievementDataInfo data = mPageView.AchievementContent.AchievementList[index];

            BundleData.SetAchieveDetailData(data);

            // The stored index is zero-based, while both focus registrations use index + 1.
            BundleData.AchievementIndex = index;

            // UI 포커싱 정보
            UIFocusInfo.SetFocusInfo(BundleData.Slot[0].Listener, UIFocusKind.ACHIEVEMENT_REWARD_TOOLTIP, index + 1);
            UIFocusInfo.SetFocusInfo(BundleData.ReceiveListener.gameObject, UIFocusKind.ACHIEVEMENT_REWARD_RECEIVE_BUTTON, index + 1);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
