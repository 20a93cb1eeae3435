/*
 * A recycled row in the quest main page's scroll list that binds one entry of the active tab's
 * list to a UIQuestBundleData. IsExistenceContent checks the index against the list for the
 * current page type. UpdateWrapContent hides out-of-range rows, and otherwise assigns focus ids
 * and fills the bundle from the quest table. For random quests the row also hides when the player
 * no longer has valid data for that quest.
 */
using SytaVia;
using UnityEngine;

public class UIQuestBundle : UIRecyclingUpdater<PageQuestMain>
{
    public UIQuestBundleData BundleData;

    /// <summary>
    /// Every row forwards its confirm, progress and receive clicks to the same page handlers; the
    /// row is told apart through BundleData.Index and TableId.
    /// </summary>
    public override void Init()
    {
        BundleData.ConfirmListener.onClick = mPageView.OnClickConfirm;
        BundleData.ProgressListener.onClick = mPageView.OnClickProgress;
        BundleData.ReceiveListener.onClick = mPageView.OnClickReceive;
    }

    /// <summary>
    /// For any page type other than the random and daily tabs, dataCount stays 0, so every index
    /// reports no content and the row hides.
    /// </summary>
    public override bool IsExistenceContent(int index)
    {
        int dataCount = 0;
        switch (mPageView.Type)
        {
            case QuestPageType.RANDOM_TAB:
                dataCount = mPageView.RandomContent.RandomQuestTableIdList.Count;
                break;
            case QuestPageType.DAILYPC_TAB:
            case QuestPageType.DAILYTOWN_TAB:
                dataCount = mPageView.DailyContent.DailyQuestList.Count;
                break;
        }

        if (index < 0 || index >= dataCount)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            BundleData.Index = index;

            // Each row gets three reward-tooltip focus ids of index*10 plus 1 to 3. Row 2 gets 21,
            // 22 and 23. Reward.Slots must hold at least three slots.
            UIFocusInfo.SetFocusInfo(BundleData.Reward.Slots[0].gameObject, UIFocusKind.QUEST_REWARD_TOOLTIP, index * 10 + 1);
            UIFocusInfo.SetFocusInfo(BundleData.Reward.Slots[1].gameObject, UIFocusKind.QUEST_REWARD_TOOLTIP, index * 10 + 2);
            UIFocusInfo.SetFocusInfo(BundleData.Reward.Slots[2].gameObject, UIFocusKind.QUEST_REWARD_TOOLTIP, index * 10 + 3);

            // Button focus ids are one-based per row, so row 0 uses 1.
            UIFocusInfo.SetFocusInfo(BundleData.ProgressListener, UIFocusKind.QUEST_INFO_SHORTCUT_BUTTON, index + 1);
            UIFocusInfo.SetFocusInfo(BundleData.ReceiveListener, UIFocusKind.QUEST_INFO_GET_REWARD, index + 1);

            switch (mPageView.Type)
            {
                case QuestPageType.RANDOM_TAB:
                    {
                        M2Client.ISortableQuestData random = mPageView.RandomContent.RandomQuestTableIdList[index];
                        // A random quest id the player can no longer verify hides the whole row
                        // instead of showing stale table data.
                        if (Player.Instance.VerifyRandomQuestData(random.Id))
                        {
                            BundleData.gameObject.SetActive(true);
                            BundleData.TableId = random.Id;
                            BundleData.SetData(M2TableDB.Quest.GetDataByID(random.Id), QuestWindowType.PAGE_QUEST);
                            BundleData.SetQuestType(QuestType.RANDOM);
                        }
                        else
                        {
                            gameObject.SetActive(false);
                        }
                    }
                    break;
                case QuestPageType.DAILYPC_TAB:
                case QuestPageType.DAILYTOWN_TAB:
                    {
                        int dailyData = mPageView.DailyContent.DailyQuestList[index].Id;
                        BundleData.gameObject.SetActive(true);
                        BundleData.TableId = dailyData;
                        BundleData.SetData(M2TableDB.Quest.GetDataByID(dailyData), QuestWindowType.PAGE_QUEST);
                        // Daily rows take their quest type from the page's current type, because
                        // the same list serves both daily tabs.
                        BundleData.SetQuestType(mPageView.CurrentQuestType);
                    }
                    break;
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
