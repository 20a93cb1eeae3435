/*
 * Fills the guild part of the battle result with the player's guild name and the guild reward.
 * Nothing changes when there is no result data. When the result has a REALTIME_MATCHING_GUILD
 * entry, the empty marker is hidden and the entry's first reward is copied into a
 * RewardSlotSimpleData for the bundle. Otherwise the empty marker is shown.
 */
using UnityEngine;

using SytaVia;
using M2Client;

public class UIBattleZoneResultGuildRewardSlot : UIBattleZoneResultBaseSlot
{
    public UILabel GuildName;
    public GameObject GuildRewardEmpty;
    public GameObject GuildRewardRoot;
    public UIBattleZoneResultRewardSlotBundleData GuildRewardBundleData;

    public override void Initialize()
    {
        if (GBattleZoneHelper.BattleResultData == null)
            return;

        // guild name
        if (!StringExt.IsNullOrEmtpyOrZero(Player.Instance.GuildName))
        {
            // The name is placed into the REALTIME_MATCHING_GUILD_NAME format string. A name that
            // fails the check leaves the label empty.
            GuildName.text = M2Util.OutputStringFormat(M2StrID.REALTIME_MATCHING_GUILD_NAME, Player.Instance.GuildName);
        }
        else
        {
            GuildName.text = string.Empty;
        }

        // guild reward
        if (GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.REALTIME_MATCHING_GUILD))
        {
            GameObjectExt.SafeSetActive(GuildRewardEmpty, false);

            // Only the first reward in the entry's list is shown.
            StageRewardItem stageReward = GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.REALTIME_MATCHING_GUILD][0];
            RewardSlotSimpleData slotData = new RewardSlotSimpleData();

            slotData.ItemCategory = stageReward.ItemCategory;
            slotData.RewardAmount = stageReward.RewardAmount;
            slotData.RewardId = stageReward.RewardId;
            // The reward type is set to REALTIME_MATCHING_GUILD, and Empty is false so the bundle
            // draws the reward.
            slotData.RewardType = StageFinishRewardType.REALTIME_MATCHING_GUILD;
            slotData.Empty = false;

            GuildRewardBundleData.SetData(slotData);
        }
        else
        {
            GameObjectExt.SafeSetActive(GuildRewardEmpty, true);
        }
    }
}
