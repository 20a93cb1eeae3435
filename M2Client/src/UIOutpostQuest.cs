/*
 * Runs the outpost quest tab: it shows the daily completion count, the reset button with its cost
 * and remaining resets, and a dim overlay once every daily quest is done. A reset click either
 * shows a dialog when GQuestHelper.IsResetOutpostQuest() is true, or opens a magic-stone
 * confirmation that sends the reset request. The reset answer redraws the list with
 * UpdateUI(true), and a successful many-reward answer redraws it with UpdateUI(false). SetPage
 * must run before UpdateUI, because UpdateUI reads the tab indicator from mPage.
 */
using UnityEngine;
using M2Share.Packet.CGPacket;
using SytaVia;
using CGPacket = M2Share.Packet.CGPacket;

public class UIOutpostQuest : MonoBehaviour
{
	public UIRecyclingContent	QuestRecyclingContent;
	public GameObject			Dimmed;
	public UILabel				QuestCountLabel;
	public UIGoodsPointButton	QuestReset;

	PageOutpostReward mPage;

	void Awake()
	{
		// Registered with this component as owner, so every many-reward answer refreshes this tab,
		// whichever screen made the request.
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_ReceiveManyRewardAnsPacketId, ReceiveManyRewardAnsPacketHandler);

		QuestReset.SetOnClickEventListener(OnClickQuestReset);
		QuestReset.SetEventIcon(false);

		UIFocusInfo.SetFocusInfo(QuestReset.gameObject, UIFocusKind.OUTPOSTQUEST_REWARD_RESET_BUTTON);
		UIFocusInfo.SetFocusInfo(QuestCountLabel.gameObject, UIFocusKind.OUTPOSTQUEST_REWARD_QUEST_COUNT);
	}

	public void SetPage(PageOutpostReward page)
	{
		mPage = page;
	}

	public void UpdateUI(bool resetPosition)
	{
		// 인디케이터처리. 퀘스트탭
		UIIndicatorHelper.SafeSetVisible(mPage.QuestTabIndicator, IndicatorMgr.Instance.IsQuestOutPostEnable());

		// The reset answer passes true so the list is sorted again after new quests arrive; the
		// reward answer passes false and only resets the existing children.
		if (resetPosition)
			QuestRecyclingContent.SortAlphabetically();
		else
			QuestRecyclingContent.ResetChild();

		// 일일완료수/일일최대수
		QuestCountLabel.text = M2Util.OutputStringFormat(M2StrID.OUTPOST_QUEST_COUNT, GQuestHelper.OutpostDailyCompleteCount(), M2SharedConfig.Instance.OUTPOST_QUEST_DAILY_MAX_COUNT);

		QuestReset.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
		QuestReset.SetLabel(M2Util.OutputStringFormat(M2StrID.OUTPOST_QUEST_RESTART_COUNT, 
			Player.Instance.GetResetOutpostQuestCount(), M2SharedConfig.Instance.MAX_OUTPOST_QUEST_RESET_COUNT));
		QuestReset.SetValue(ItemCategory.MAGICSTONE, (int)M2SharedConfig.Instance.OUTPOST_QUEST_RESET_VALUE);

		// 일일수행리스트를 모두 완료했을 경우 dimmed를 활성화한다.
		Dimmed.SetActive(GQuestHelper.IsAllClearDailyOutpostQuest());
	}

	void OnClickQuestReset(GameObject obj)
	{
		// When this check is true, only the dialog is shown and no request or confirmation page
		// follows.
		if (GQuestHelper.IsResetOutpostQuest())
		{
			// 일일재설정 횟수가 없습니다.
			SystemDialogData.Create(M2Util.OutputStringFormat(M2StrID.OUTPOST_QUEST_ALL_USE_RESET)).Show();

			return;
		}

		GUIHelper.ShowMagicStoneConfirmPage(
			delegate 
			{
				CGResetOutPostQuestReqPacket packet = new CGResetOutPostQuestReqPacket();
				// Replies come back to HandlePacket, which unpacks the result list.
				M2Network.GGameServer.Instance.Send(packet, HandlePacket);

				// The confirmation page is closed right after sending, without waiting for the
				// server answer.
				M2.UI.PopAdditivePage();
			},
			(int)M2SharedConfig.Instance.OUTPOST_QUEST_RESET_VALUE,
			M2Util.OutputString(M2StrID.OUTPOST_QUEST_RESTART_MESSAGE),
			M2Util.OutputStringFormat(M2StrID.OUTPOST_QUEST_RESTART));
	}

	void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
	{
		GCRequestAnsPacket folder = recvedPacket.RecvedPacket as GCRequestAnsPacket;

		// The answer is a container of result packets; only the reset answer is acted on and any
		// other id in the list is skipped.
		for (int i = 0; i < folder.ResultList.Count; i++)
		{
			PacketBase concretePacket = folder.ResultList[i];

			switch ((CGPacket.CGPacketId)concretePacket.PacketId)
			{
				case CGPacket.CGPacketId.GC_ResetOutPostQuestAnsPacketId:
					ResetOutPostQuestAnsPacketHandler(concretePacket);
					break;
			}
		}
	}

	void ResetOutPostQuestAnsPacketHandler(PacketBase recvedPacket)
	{
		GCResetOutPostQuestAnsPacket packet = recvedPacket as GCResetOutPostQuestAnsPacket;

		// On any error code the tab is left as it was.
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// 퀘스트 내용과 배치를 다시한다.
			UpdateUI(true);
		}
	}

	void ReceiveManyRewardAnsPacketHandler(PacketBase recvedPacket)
	{
		GCReceiveManyRewardAnsPacket res = recvedPacket as GCReceiveManyRewardAnsPacket;

		if (res.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// 퀘스트 내용과 배치를 다시한다.
			UpdateUI(false);
		}
	}
}
