/*
 * Binds one recycled row of the daily connection-time reward list to the reward at its index, and
 * hides rows at or past the page's RewardCount. Each refresh rereads the bonus table and the
 * player's connection progress.
 */
using System;

public class UIDailyTimeRewardBundle : UIRecyclingUpdater<PageDailyTimeReward>
{
    public UIDailyTimeRewardBundleData RewardBundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.RewardCount)
        {
            return false;
        }
        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if( IsExistenceContent(index) )
        {
            gameObject.SetActive(true);

            // The array is indexed with an index checked only against mPageView.RewardCount, so it
            // needs at least that many entries.
            SytaVia.ConnectionTimeBonusItem[] ConnectionTimeRewardData = GQuestHelper.GetConnectionTimeBonusRewards();

            RewardBundleData.SetClickReward(mPageView.OnClickReward);

            // Rows below the last claimed index show as complete; for example, a last index of 3
            // marks rows 0 to 2.
            RewardBundleData.SetRewardComplete(Player.Instance.TotalConnectLastRewardIndex > index);

            int minute = ConnectionTimeRewardData[index].ConnectionTimeMin;
            // A row counts as reached once the player's total connected minutes meet its
            // threshold; for example, a 30-minute row needs at least 30.
            RewardBundleData.SetRewardInfo(minute <= Player.Instance.TotalConnectMinute);
            RewardBundleData.SetTimeText(minute);  

            RewardBundleData.SetIndicator(IndicatorMgr.Instance.IsDailyTimeRewardEnable(index));

            Item_Data itemData = M2TableDB.Item.GetDataByNAME(ConnectionTimeRewardData[index].Reward);
            int amount = ConnectionTimeRewardData[index].RewardAmount;
            RewardBundleData.SetSlotInfo(itemData, amount);

            RewardBundleData.Index =  index;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }   
}
