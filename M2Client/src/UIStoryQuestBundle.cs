/*
 * Binds one row of a recycled story-quest list to a quest from the page view's StoryQuestList. The
 * row is shown only when the player holds that quest for the page's StoryQuestType.
 */
using M2Client;

public class UIStoryQuestBundle : UIRecyclingUpdater<PageQuestStory>
{
	public UIQuestBundleData BundleData;

	public override void Init()
	{
		BundleData.ProgressListener.onClick = mPageView.OnClickProgress;
		BundleData.ReceiveListener.onClick = mPageView.OnClickReceive;
	}

	public override bool IsExistenceContent(int index)
	{
		int num = mPageView.StoryContent.StoryQuestList.Count;
		if (index < 0 || index >= num)
		{
			return false;
		}
		return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			base.gameObject.SetActive(value: true);
			BundleData.Index = index;
			// Reward focus ids combine the row and the slot, so row 4 gives 41, 42 and 43, while
			// the buttons use the 1-based row, here 5. The row needs at least three reward slots.
			UIFocusInfo.SetFocusInfo(BundleData.Reward.Slots[0].gameObject, UIFocusKind.QUEST_REWARD_TOOLTIP, index * 10 + 1);
			UIFocusInfo.SetFocusInfo(BundleData.Reward.Slots[1].gameObject, UIFocusKind.QUEST_REWARD_TOOLTIP, index * 10 + 2);
			UIFocusInfo.SetFocusInfo(BundleData.Reward.Slots[2].gameObject, UIFocusKind.QUEST_REWARD_TOOLTIP, index * 10 + 3);
			UIFocusInfo.SetFocusInfo(BundleData.ProgressListener, UIFocusKind.QUEST_INFO_SHORTCUT_BUTTON, index + 1);
			UIFocusInfo.SetFocusInfo(BundleData.ReceiveListener, UIFocusKind.QUEST_INFO_GET_REWARD, index + 1);
			ISortableQuestData iSortableQuestData = mPageView.StoryContent.StoryQuestList[index];
			// When the player does not hold the quest, the whole row is hidden, not just
			// BundleData.
			if (Player.Instance.IsStoryQuestData(mPageView.StoryQuestType, iSortableQuestData.Id))
			{
				Quest_Data dataByID = M2TableDB.Quest.GetDataByID(iSortableQuestData.Id);
				BundleData.gameObject.SetActive(value: true);
				BundleData.TableId = iSortableQuestData.Id;
				BundleData.SetData(dataByID, QuestWindowType.PAGE_QUEST);
				BundleData.SetQuestType(mPageView.StoryQuestType);
			}
			else
			{
				base.gameObject.SetActive(value: false);
			}
		}
		else
		{
			base.gameObject.SetActive(value: false);
		}
	}
}
