/*
 * Drives the accumulated-reward tab. UpdateUI fills one reward slot per objective, and the same
 * index i is shared by the quest arrays, RewardSlots and the slot Key. It then sizes a gauge from
 * 0 up to the objective of the last slot shown. Update redraws the remaining time every frame from
 * QuestExpireDate, which UpdateUI sets. Clicking a claimable slot sends its index as AccumulateId;
 * a successful answer marks that slot as rewarded, refreshes the tab indicator and pushes the
 * reward page with the slot's cached item id and amount.
 */
using UnityEngine;

using SytaVia;
using M2Share.Packet.CGPacket;
using M2Network;
using CGPacket = M2Share.Packet.CGPacket;

public class UIOutpostReward : MonoBehaviour
{
	public UILabel RemainTime;
	public UILabel TotalAccumulate;

	public UILabel StartPoint;
	public UILabel EndPoint;
	public UILabel CurrentPoint;

	public Transform CurrentPos;

	public UISprite GaugeBar;

	public UIOutpostRewardSlot[] RewardSlots;

	/// <summary>
	/// Full gauge width in UI units; GuageToCurrentPos centres it by subtracting half of this, 260.
	/// </summary>
	private const int MAX_GAUGE_BAR = 520;

	PageOutpostReward mPage;
	Quest_Outpost_Group_Data mQuestData;

	System.DateTime QuestExpireDate;

	void Awake()
	{
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_FactionQuestGetBoardAnsPacketId, FactionQuestGetBoardAnsPacketHandler);

		UIFocusInfo.SetFocusInfo(TotalAccumulate.gameObject, UIFocusKind.OUTPOSTQUEST_REWARD_TOTAL_LABEL);
		UIFocusInfo.SetFocusInfo(RemainTime.gameObject, UIFocusKind.OUTPOSTQUEST_REWARD_REMAIN_TIME);
		UIFocusInfo.SetFocusInfo(RewardSlots[0].Slot.gameObject, UIFocusKind.OUTPOSTQUEST_REWARD_ICON);
	}

	void Update()
	{
		// remain
		System.TimeSpan span = QuestExpireDate.Subtract (TimeUtil.GetCurrentDateTime ());
		// Only days, hours and minutes are passed to the label, so seconds are dropped from the
		// display.
		RemainTime.text = M2Util.OutputStringFormat(M2StrID.PAGE_OUTPOST_REWARD_REMAIN_TIME, span.Days, span.Hours, span.Minutes);
	}

	public void SetPage(PageOutpostReward page)
	{
		mPage = page;
	}

	public void UpdateUI(Quest_Outpost_Group_Data questData, long currentPoint)
	{
		mQuestData = questData;

		// 인디케이터처리. 축적보상 탭
		UIIndicatorHelper.SafeSetVisible(mPage.RewardTabIndicator, IndicatorMgr.Instance.IsQuestOutPostAccumulateRewardEnable());

		// 달성구간 초기화
		int currNormIndex = -1;

		// 축적보상 아이템
		for (int i = 0; i < mQuestData.OBJECTIVE_COUNT_.Length; i++)
		{
			// 기준점이 0이거나 보상아이템 이름이 없으면 숨겨둔다.
			if (mQuestData.OBJECTIVE_COUNT_[i] <= 0 || mQuestData.ACCUMULATE_REWARD_[i].IsNullOrEmtpyOrZero())
			{
				if (RewardSlots[i].gameObject.activeSelf == true)
					RewardSlots[i].gameObject.SetActive (false);
				
				continue;
			}

			// item name --> item table data
			Item_Data itemTableData = M2TableDB.Item.GetDataByNAME(mQuestData.ACCUMULATE_REWARD_[i]);
			if (itemTableData == null)
			{
				if (RewardSlots[i].gameObject.activeSelf == true)
					RewardSlots[i].gameObject.SetActive (false);
				
				continue;
			}

			if (RewardSlots[i].gameObject.activeSelf == false)
				RewardSlots[i].gameObject.SetActive (true);

			RewardSlots[i].SetRewardData (i, itemTableData, (int)mQuestData.ACCUMULATE_REWARD_VALUE_ [i], currentPoint, (int)mQuestData.OBJECTIVE_COUNT_ [i], Player.Instance.IsAlreadyRewardOutpostQuest(i));
			RewardSlots[i].Slot.Listener.onClick = OnClickSlot;
			RewardSlots[i].RewardListener.onClick = OnClickReward;

			// 달성구간
			currNormIndex = i;
		}

		// 달성구간
		if (currNormIndex < 0)
			return;

		// 보상기간 리셋시간
		QuestExpireDate = Player.Instance.GetResetTimeCount(ResetTimeCountType.OUTPOST_ACCUMULATE_REWARD_RESET);

		System.TimeSpan span = QuestExpireDate.Subtract(TimeUtil.GetCurrentDateTime());
		RemainTime.text = M2Util.OutputStringFormat(M2StrID.PAGE_OUTPOST_REWARD_REMAIN_TIME, span.Days, span.Hours, span.Minutes);

		// A faction other than these two leaves TotalAccumulate unchanged.
		if(Player.Instance.Faction == Faction.CELESTIAL)
			TotalAccumulate.text = M2Util.OutputStringFormat(M2StrID.PAGE_OUTPOST_REWARD_TOTAL_ACCUMULATE_CELETIAL, currentPoint);
		else if(Player.Instance.Faction == Faction.DEMONIC)
			TotalAccumulate.text = M2Util.OutputStringFormat(M2StrID.PAGE_OUTPOST_REWARD_TOTAL_ACCUMULATE_DEMONIC, currentPoint);

		// Example: visible objectives 300 and 1000 with currentPoint 250 give a gauge running from
		// 0 to 1000.
		SetGaugeBar(currentPoint, 0, (int)mQuestData.OBJECTIVE_COUNT_[currNormIndex]);
	}

	// 현재 축적보상에 대해 게이지바 이동
	public void SetGaugeBar(long current, long start, long end)
	{
		CurrentPoint.text = string.Format ("{0:n0}", current);
		StartPoint.text = string.Format ("{0:n0}", start);
		EndPoint.text = string.Format ("{0:n0}", end);

		// 작거나 같으면 현재 값표시는 이동하지 않으며 최소값을 표시해준다.
		// 현재 값이 최소값이다.
		if (current <= start)
		{
			CurrentPos.localPosition = new Vector3 (GuageToCurrentPos (0), CurrentPos.localPosition.y);
			GaugeBar.gameObject.SetActive (false);

			return;
		}

		// 크거나 같으면 최대값으로 채운다.
		if (current >= end)
		{
			CurrentPos.localPosition = new Vector3 (GuageToCurrentPos (MAX_GAUGE_BAR), CurrentPos.localPosition.y);
			GaugeBar.gameObject.SetActive (true);

			GaugeBar.width = MAX_GAUGE_BAR;

			return;
		}

		GaugeBar.gameObject.SetActive (true);

		// The product is taken in long before dividing. Example: start 0, end 1000, current 250
		// gives 520*250/1000 = 130 width, and the marker is placed at 130-260 = -130.
		int newBarPos = (int)(MAX_GAUGE_BAR * (current - start) / (end - start));   

		GaugeBar.width = newBarPos;
		CurrentPos.localPosition = new Vector3(GuageToCurrentPos(newBarPos), CurrentPos.localPosition.y);		//  중앙점이 0이다.
	}

	// 게이지바 길이를 이동시키는 중앙점 위치값으로 변경
	float GuageToCurrentPos(int guage)
	{
		// Maps 0..520 to -260..260, so 0 is the left edge and 520 is the right edge around a
		// centred origin.
		return guage - 260;
	}

	public void OnClickSlot(GameObject obj)
	{
		// Key was set to the slot index in SetRewardData, so it indexes RewardSlots directly.
		int key = (int)obj.GetComponent<UISlot>().Key;

		// Only a slot in CanGetReward state sends a claim; other states ignore the click.
		if (RewardSlots[key].State != UIOutpostRewardSlot.RewardState.CanGetReward)
			return;

		M2Network.GameServerSessionController gameServer = M2Network.GGameServer.Instance;

		CGFactionQuestGetRewardReqPacket packet = new CGFactionQuestGetRewardReqPacket();
		packet.AccumulateId = key;
		
		gameServer.Send(packet, HandlePacket);
	}

	public void OnClickReward(GameObject obj)
	{
		// The reward button sits under the slot object, so the owning slot is found by walking up
		// the parents.
		int key = (int)obj.FindInParent<UIOutpostRewardSlot>().Slot.Key;

		if (RewardSlots[key].State != UIOutpostRewardSlot.RewardState.CanGetReward)
			return;

		M2Network.GameServerSessionController gameServer = M2Network.GGameServer.Instance;

		CGFactionQuestGetRewardReqPacket packet = new CGFactionQuestGetRewardReqPacket();
		packet.AccumulateId = key;
		
		gameServer.Send(packet, HandlePacket);
	}

	void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
	{
		GCRequestAnsPacket folder = recvedPacket.RecvedPacket as GCRequestAnsPacket;

		for (int i = 0; i < folder.ResultList.Count; i++)
		{
			PacketBase concretePacket = folder.ResultList[i];

			switch ((CGPacket.CGPacketId)concretePacket.PacketId)
			{
				case CGPacket.CGPacketId.GC_FactionQuestGetRewardAnsPacketId:
					FactionQuestGetRewardAnsPacketHandler(concretePacket);
					break;
			}
		}
	}

	void FactionQuestGetRewardAnsPacketHandler(PacketBase recvedPacket)
	{
		GCFactionQuestGetRewardAnsPacket packet = recvedPacket as GCFactionQuestGetRewardAnsPacket;

		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// The server's AccumulateId is used as the RewardSlots index, matching the key sent in
			// the request.
			RewardSlots[packet.AccumulateId].AchieveReward();

			// 인디케이터처리. 축적보상 탭
			UIIndicatorHelper.SafeSetVisible(mPage.RewardTabIndicator, IndicatorMgr.Instance.IsQuestOutPostAccumulateRewardEnable());

			// 보상 연출
			PageReward.ArtifactItemPageData data = new PageReward.ArtifactItemPageData(RewardSlots[packet.AccumulateId].ItemTableId, RewardSlots[packet.AccumulateId].Amount);
			M2.UI.PushAdditivePage(UIPageKind.Page_Reward, data);
		}
	}

	void FactionQuestGetBoardAnsPacketHandler(PacketBase recvedPacket)
	{
		// A board answer only refreshes the tab indicator; the slots are redrawn only through
		// UpdateUI.
		GCFactionQuestGetBoardAnsPacket packet = recvedPacket as GCFactionQuestGetBoardAnsPacket;

		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// 인디케이터처리. 축적보상 탭
			UIIndicatorHelper.SafeSetVisible(mPage.RewardTabIndicator, IndicatorMgr.Instance.IsQuestOutPostAccumulateRewardEnable());
		}
	}
}
