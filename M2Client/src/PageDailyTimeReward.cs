/*
 * Shows the connection-time reward popup with a label of total connected minutes and a recycling
 * list of rewards. OnPostEnable draws from cached quest data, then asks the server for fresh
 * connection-reward info. Server replies arrive as GCRequestAnsPacket batches, which HandlePacket
 * dispatches by packet id. Clicking a reward row sends a claim request when the player's minutes
 * meet that row's threshold. A successful claim queues a mail notice listing the rewards, flags
 * the event indicator and reports each item to the SDK binder.
 */
using UnityEngine;
using System.Collections.Generic;

using SytaVia;
using M2Share;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using M2Network;

public class PageDailyTimeReward : PageViewWithPageWindow
{
	public UIRecyclingContent RecyclingContent;
	public UILabel DailyLoginTimeLabel;

	[System.NonSerialized]public int RewardCount;
	[System.NonSerialized]public bool RewardOK;

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_DailyTimeReward;
	}

	public override void OnPostEnable()
	{
		// Cached data is drawn immediately and redrawn when the update answer arrives.
		UpdateUI();
		SendLoginTimePacket();
	}

	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return delegate (GameObject obj) {
				// 팝업 종료.
				M2.UI.PopAdditivePage (UIPageKind.Page_DailyTimeReward);
			};
		}
	}
	public override string TitleLabelInfo
	{
		get
		{
			return M2Util.OutputString (M2StrID.PAGE_QUEST_TIME_TITLE, StringType.UI);
			// 접속시간 보상
		}
	}

	void UpdateUI()
	{
		UpdateRewardUI ();
		UpdateLoginTimeLabel ();
	}

	void UpdateRewardUI()
	{
		RewardCount = 0;


		// 받지 않은 보상 카운트
		SytaVia.ConnectionTimeBonusItem[] rewards = GQuestHelper.GetConnectionTimeBonusRewards ();
		if (rewards != null)
		{
			// Stays 0 when GQuestHelper returns no reward array.
			RewardCount = rewards.Length;
		}
		RecyclingContent.SortAlphabetically ();
	}

	void UpdateLoginTimeLabel()
	{
		string str = M2Util.OutputString (M2StrID.PAGE_QUEST_NOW_CONNECT, StringType.UI);// 현재 {0}있습니다"
		// Appends the minute unit in an NGUI color tag closed by [-]; the {0} in the first string
		// is filled with the minutes below.
		str += " " + "[F9E379FF]" + M2Util.OutputString (M2StrID.TEXT_MINUTE, StringType.UI) + "[-]";
		DailyLoginTimeLabel.text = string.Format (str, Player.Instance.TotalConnectMinute);
	}

	void SendLoginTimePacket()
	{
		// 연결 시간 보상 패킷
		CGUpdateQuestConnectRewardReqPacket packet = new CGUpdateQuestConnectRewardReqPacket ();
		// HandlePacket serves as the callback for both this request and the claim request.
		GGameServer.Instance.Send (packet, new System.Action<RecvedPacketMessage> (HandlePacket));
	}

	public void OnClickReward(GameObject obj)
	{
		// Looks up the parent row, so a click on any child of the row still finds its index.
		UIDailyTimeRewardBundleData bundle = obj.GetComponentInParent<UIDailyTimeRewardBundleData> ();
		if (bundle == null)
			return;

		int index = bundle.Index;
		SytaVia.ConnectionTimeBonusInfo bonusInfo = GQuestHelper.GetConnectionTimeBonusInfo ();
		// Returns silently when no info exists or the index is outside the reward array.
		if (bonusInfo == null || bonusInfo.Reward == null || bonusInfo.Reward.Length <= index)
			return;

		// 접속 시간이 충족되면 보상 요청
		if (bonusInfo.Reward[index].ConnectionTimeMin <= (int)Player.Instance.TotalConnectMinute)
		{
			// The claim packet carries only the bonus Id, not the row index.
			CGQuestConnectTimeRewardReqPacket packet = new CGQuestConnectTimeRewardReqPacket ();
			packet.Id = bonusInfo.Id;
			GGameServer.Instance.Send (packet, new System.Action<RecvedPacketMessage> (HandlePacket));
		}
	}

	void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		GCRequestAnsPacket response = recvedPacket.RecvedPacket as GCRequestAnsPacket;

		// One batch can hold several results, and ids other than these two are ignored.
		for (int i = 0; i < response.ResultList.Count; i++)
		{
			PacketBase packet = response.ResultList [i];
			
			switch (packet.PacketId)
			{
			case (int)CGPacketId.GC_UpdateQuestConnectRewardAnsPacketId:
				// 접속시간 보상, 보상 이력, 현재 접속시간 정보
				UpdateQuestConnectRewardAnsPacketHandler(packet);
				break;
				
			case (int)CGPacketId.GC_QuestConnectTimeRewardAnsPacketId:
				// 접속 시간 보상 패킷
				QuestConnectTimeRewardAnsPacketHandler (packet);
				break;				
			}
		}
	}

	// 접속시간 보상, 보상 이력, 현재 접속시간 정보
	void UpdateQuestConnectRewardAnsPacketHandler(PacketBase recvedPacket)
	{
		// 정보 업데이트
		UpdateUI();	

		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.EVENT);
	}

	// 접속 시간 보상 패킷
	void QuestConnectTimeRewardAnsPacketHandler(PacketBase recvedPacket)
	{
		GCQuestConnectTimeRewardAnsPacket packet = recvedPacket as GCQuestConnectTimeRewardAnsPacket;

		// Other error codes produce no message.
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// Display Message
			string content = M2Util.OutputString (M2StrID.PAGE_QUEST_TIME_REWARD, StringType.UI); // "[접속시간 보상]\n우편으로 발송되었습니다.\n우편함을 확인해 주세요";
			// Title reads the page title string id.
			string title = M2Util.OutputString (M2StrID.PAGE_QUEST_TIME_TITLE, StringType.UI);
			List<IRewardData> rewardList = GetConnectTimeRewardList(packet.StartIndex, packet.EndIndex);

			// The notice includes the mail ids, because the rewards are sent by mail.
			PageRewardList.RewardListWithReceiveMailCutSceneData data = new PageRewardList.RewardListWithReceiveMailCutSceneData(rewardList, title, content, packet.MailIdSet);
			NotifyMgr.Instance.AddNotifyData(data);

			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.EVENT);

			// 소비 되었으니까 SDK보고를 하도록 하자.
			for (int i=0; i<rewardList.Count; ++i) {
				SDKBinderManager.Instance.CurrentBinder.GameRewardsByItemId (
					rewardList[i].GetRewardTableId(), 
					rewardList[i].GetRewardAmount(), 
					MissionType.DAILY_TIME_REWARD.ToString());
			}

		}
	}

	List<IRewardData> GetConnectTimeRewardList(int startIndex, int endIndex)
	{
		List<IRewardData> rewardList = new List<IRewardData>();
		
		SytaVia.ConnectionTimeBonusItem[] rewards = GQuestHelper.GetConnectionTimeBonusRewards ();
		if (rewards == null)
			return rewardList;
		
		// endIndex is exclusive: start 1 and end 3 yield rewards[1] and rewards[2].
		for (int i = 0; i < endIndex; i++)
		{
			if (i < startIndex)
				continue;
			
			int itemAmount = rewards[i].RewardAmount;
			string itemName = rewards [i].Reward;
			// Rewards are stored by item name and resolved here to the item table ID.
			Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemName);
			rewardList.Add(new RewardItemData((int)itemData.ID,itemAmount));
		}

		return rewardList;
	}
}
