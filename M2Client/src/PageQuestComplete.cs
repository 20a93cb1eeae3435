/*
 * Shows a list of finished quests and, when Receive is clicked, asks the server for all their
 * rewards in one request. Init rebuilds QuestClassIdList from the page data, turning achievement
 * ids into their current quest table id and caching each random quest's level and rank. Those two
 * caches let the reward answer be mapped back to rewards. On success, the rewards of every cleared
 * quest are merged into one cutscene notice, and the page closes whatever the result. SetPageData
 * must run before the page is enabled, since Init reads mPageData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;

public class PageQuestComplete : PageViewWithPageWindow
{
	public UIRecyclingContent RecyclingContent;
	public UIEventListener ReceiveListener;

	public class PageData : PageBaseData
	{
		public PageData(List<QuestType, int> questClassIdList) : base(UIPageKind.Page_Quest_Complete)
		{
			QuestClassIdList = questClassIdList;
		}

		public List<QuestType, int> QuestClassIdList { get; private set; }
	}

	private PageData mPageData;
	[NonSerialized]
	public List<QuestType, int> QuestClassIdList = new List<QuestType, int>();
    /// <summary>
    /// Random quest id → (level, rank), captured at Init and used to compute rewards after the
    /// claim.
    /// </summary>
    Dictionary<int, KeyValuePair<int, RandomQuestRankType>> mRandomQuestDic = new Dictionary<int, KeyValuePair<int, RandomQuestRankType>>();
    /// <summary>
    /// Achievement id from the request → quest table id resolved at Init; the reward step looks it
    /// up again using the id in the answer.
    /// </summary>
    Dictionary<int, int> mAchievementDic = new Dictionary<int, int>();

	#region unity callbacks

	public override void SetPageData(PageBaseData pageData)
	{
		PageData cardData = pageData as PageData;
		mPageData = cardData;
	}

	public override void OnPostEnable()
	{
		Init();
	}

	#endregion

	#region properties

	public override string TitleLabelInfo
	{
		get { return M2Util.OutputString(M2StrID.PAGE_QUEST_COMPLETE_TITLE, StringType.UI, true); }
	}

	#endregion

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_Quest_Complete;
	}

	#region init

	private void Awake()
	{
		ReceiveListener.onClick = OnClickReceive;
	}

	public void Init()
	{
        // Cleared on each Init, so entries from an earlier opening of the page are not mixed in.
        QuestClassIdList.Clear();
        mRandomQuestDic.Clear();
        mAchievementDic.Clear();

        int realId = 0;

		// 랜덤퀘스트에 대한 id 변환
		for(int i = 0; i < mPageData.QuestClassIdList.Count; ++i)
		{
			if (mPageData.QuestClassIdList[i].Key == QuestType.RandomQuest)
			{
				int id = mPageData.QuestClassIdList[i].Value;
				realId = id;

				// 등급
				int level = Player.Instance.GetRandomQuestLevel(id);
				RandomQuestRankType rankType = Player.Instance.GetRandomQuestRankType(id);

                mRandomQuestDic[id] = new KeyValuePair<int, RandomQuestRankType>(level, rankType);

                QuestClassIdList.Add(QuestType.RandomQuest, id);
			}
			else if (mPageData.QuestClassIdList[i].Key == QuestType.ACHIEVEMENT)
			{
				// The achievement's current quest id is resolved now and cached, so the rewards
				// shown later use this id.
				realId = (int)Player.Instance.GetAchievementDataInfo(mPageData.QuestClassIdList[i].Value).CurrentAchieveQuestTableId;

                mAchievementDic[mPageData.QuestClassIdList[i].Value] = realId;
                QuestClassIdList.Add(QuestType.ACHIEVEMENT, realId);
            }
            else
            {
                realId = mPageData.QuestClassIdList[i].Value;
                QuestClassIdList.Add(mPageData.QuestClassIdList[i].Key, realId);
            }
		}

		UpdateUI();
	}

	#endregion

	#region update

	private void UpdateUI()
	{
		RecyclingContent.SortAlphabetically();
	}

	#endregion

	#region on clicks

	public void OnClickReceive(GameObject obj)
	{
		CGReceiveManyRewardReqPacket sendPacket = new CGReceiveManyRewardReqPacket();
		// Sends the original page data list, not the converted one, so achievement and random
		// entries keep the ids they were keyed under.
		sendPacket.QuestInfoList = mPageData.QuestClassIdList;
		sendPacket.SequenceId = (int)Player.Instance.QuestSequenceId;
		GGameServer.Instance.Send(sendPacket, HandlePacket);
	}

	#endregion

	#region packets

	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		M2Share.Packet.CGPacket.GCRequestAnsPacket compoundPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
		for (int i = 0; i < compoundPacket.ResultList.Count; ++i)
		{
			var taggedPacket = compoundPacket.ResultList[i];
			switch (taggedPacket.PacketId)
			{
			case (short)CGPacketId.GC_ReceiveManyRewardAnsPacketId:
				ReceiveManyRewardAnsPacketHandler(taggedPacket);
				break;
			}
		}
	}

	private void ReceiveManyRewardAnsPacketHandler(PacketBase recvedPacket)
	{
		GCReceiveManyRewardAnsPacket receivePacket = recvedPacket as GCReceiveManyRewardAnsPacket;
		if ((int)receivePacket.ErrorCode == 0)
		{
			ShowCompleteQuestRewardList(receivePacket.QuestInfoList, receivePacket.MailIdSet);
		}

		// Closes the page whether or not the claim succeeded.
		M2.UI.PopAdditivePage(UIPageKind.Page_Quest_Complete);
	}

	private void ShowCompleteQuestRewardList(List<KeyValuePair<QuestType, int>> clearlist, HashSet<long> mailIdSet)
	{
		// A null or empty answer list shows nothing and plays no sound.
		if (clearlist == null || clearlist.Count <= 0)
		{
			return;
		}

		var rewardDataList = new List<IRewardData>();

		SoundMgr.Instance.PlaySoundEffect(SoundGroup.UI, GM2Enum.SE_UI_17_GIFTBOX);

		for (int i = 0; i < clearlist.Count; ++i)
		{
			List<IRewardData> questRewardList;

			if (clearlist[i].Key == QuestType.RandomQuest)
			{
				// Random quest rewards come from the level and rank cached at Init, not from the
				// quest id.
				var randomQuestData = mRandomQuestDic[clearlist[i].Value];
				VipSystem.Instance.ShowTownExpSystemMessageByQuest(0, randomQuestData.Key, randomQuestData.Value);
				questRewardList = GQuestHelper.GetQuestCompleteRewardList(randomQuestData.Key, randomQuestData.Value);
			}
			else
			{
				int questId = 0;
				if (clearlist[i].Key == QuestType.ACHIEVEMENT)
				{
                    questId = mAchievementDic[clearlist[i].Value];
                }
				else
				{
                    questId = clearlist[i].Value;
                }
                VipSystem.Instance.ShowTownExpSystemMessageByQuest(questId, 0, RandomQuestRankType.BEGINNER);
                questRewardList = GQuestHelper.GetQuestCompleteRewardList(questId, Player.Instance.GetDeckMainPcClassData().ClassId);
			}

			// Each reward is flattened into a table id and amount, so rewards from several quests
			// join one list; two quests with two rewards each give four entries.
			for (int j = 0; j < questRewardList.Count; ++j)
			{
				int itemId = questRewardList[j].GetRewardTableId();
				int itemCount = questRewardList[j].GetRewardAmount();

				rewardDataList.Add(new RewardItemData(itemId, itemCount));
			}
		}

		if (rewardDataList.Count > 0)
		{
			var title = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_QUEST_INFO_LABEL, StringType.UI, true);
			var data = new PageRewardList.QuestCompleteRewardCutSceneData(rewardDataList, title, string.Empty, mailIdSet);
            data.SetContinuousCutSceneImmedeately(true);
			NotifyMgr.Instance.AddNotifyData(data);

            // After the notice is queued, a cutscene wait is registered with the notice's
            // priority.
            GUIHelper.AddWaitSendPacketCutscene(data.MajorPriorityType);
        }
	}

	#endregion
}
