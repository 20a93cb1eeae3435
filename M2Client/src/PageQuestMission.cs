/*
 * Shows mission quests for one difficulty at a time, with previous and next buttons to step
 * between difficulties. On enable, the difficulty is chosen from the player's mission state.
 * InitData then loads that difficulty's first table row, updates the three subtitles and rebuilds
 * the sorted mission list. The progress button either quick-moves at once or first asks the server
 * to start the mission's scenario, moving only after a successful answer. Reward claims and server
 * updates come back through packet handlers, which rebuild the page either at a recomputed
 * difficulty or at the current one.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;
using QuestMissionData = M2Client.QuestMissionData;

public class PageQuestMission : PageViewWithPageWindow
{
    public UILabel PreSubTitleInfo;
    public UIEventListener PreSubTitleButton;
    public GameObject PreSubTitleIndicatorRoot;
    public UIIndicator PreSubTitleIndicator;

    public UILabel CurrentSubTitleInfo;
    public UIIndicator CurrentSubTitleIndicator;

    public UILabel NextSubTitleInfo;
    public UIEventListener NextSubTitleButton;
    public GameObject NextSubTitleIndicatorRoot;
    public UIIndicator NextSubTitleIndicator;

    public UIRecyclingContent RecyclingContent;

    [NonSerialized]
    public List<ISortableQuestData> List = new List<ISortableQuestData>();
    [NonSerialized]
    public Quest_Mission_Data QuestMissionData;
    [NonSerialized]
    private string mDifficultyName;
    [NonSerialized]
    public int mReceiveId;
    /// <summary>
    /// Refreshed from the player on every InitData call.
    /// </summary>
    [NonSerialized]
    public int lowIndex;
    /// <summary>
    /// Remembered so the scenario start answer knows which mission to quick-move to.
    /// </summary>
    private UIQuestMissionBundleData mProgressMissionData;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Quest_Mission;
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return delegate(GameObject go) { M2.UI.PopAdditivePage(UIPageKind.Page_Quest_Mission); };
        }
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        get { return new UIWebHelpKind[1] { UIWebHelpKind.GUIDE_MISSION_QUEST_01 }; }
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.PAGE_QUESTMISSION_TITLE); }
    }

    void Awake()
    {
        PreSubTitleButton.onClick = OnClickPreSubTitle;
        NextSubTitleButton.onClick = OnClickNextSubTitle;

        PacketHandler.SetPacketHandler(this,
            CGPacket.CGPacketId.GC_UpdateQuestMissionPacketId,
            UpdateQuestMissionPacketHandler);
        PacketHandler.SetPacketHandler(this,
            CGPacket.CGPacketId.GC_ClearedScenarioStageListAnsPacketId,
            ClearedScenarioStageListAnsPacket);

        // The previous and next indicators sit on the edge of their roots; the current one sits
        // inside its label.
        PreSubTitleIndicator.UpdateIndicatorPos(PreSubTitleIndicatorRoot.transform,
            UIIndicator.INDICATOR_POS_TYPE.ETC_EDGE);
        NextSubTitleIndicator.UpdateIndicatorPos(NextSubTitleIndicatorRoot.transform,
            UIIndicator.INDICATOR_POS_TYPE.ETC_EDGE);

        CurrentSubTitleIndicator.UpdateIndicatorPos(CurrentSubTitleInfo.transform,
            UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    void OnEnable()
    {
        // Each time the page becomes active, the difficulty is recomputed and the scroll position
        // is reset.
        InitData(true, GetCurrentDifficultyName());
    }

    private string GetCurrentDifficultyName()
    {
        // Priority is a completed mission, then an unrewarded progress mission, then an impossible
        // mission; for example, if nothing is complete and the progress lookup returns 12, row
        // 12's SUB_TYPE is used, and an ID of 0 or less falls back to the last stage difficulty.
        int currentIndex = 0;
        if (Player.Instance.HasCompleteMission())
        {
            currentIndex = Player.Instance.GetCompleteMissionId();
        }
        else if (Player.Instance.HasProgressMission())
        {
            currentIndex = Player.Instance.IsNotRewardMissionId();
        }
        else
        {
            currentIndex = Player.Instance.GetImpossibleMissionId();
        }

        if (currentIndex > 0)
        {
            Quest_Mission_Data data = M2TableDB.Quest_Mission.GetDataByID(currentIndex);
            return data.SUB_TYPE;
        }

        return GQuestHelper.GetLastMissionStageDifficultyName();
    }

    public void InitData(bool resetPosition, string difficultyName)
    {
        mDifficultyName = difficultyName;
        lowIndex = Player.Instance.GetPossibleMissionLowIndex();
        // Assumes the table has at least one row for this difficulty name, since only element 0 is
        // taken.
        QuestMissionData = M2TableDB.Quest_Mission.SelectBySUB_TYPE(mDifficultyName)[0];
        // Order matters: QuestMissionData must be set before the subtitles are computed from it,
        // and mDifficultyName before UpdateScroll maps it to an ID.
        UpdateSubTitleUI();
        UpdateScroll(resetPosition);
    }

    public void InitDataByCurrentSubtype(bool resetPosition)
    {
        InitData(resetPosition, mDifficultyName);
    }

    public void UpdateSubTitleUI()
    {
        // Neighbors are looked up from the player's mission dictionary relative to the current
        // row; a null neighbor hides that button.
        Quest_Mission_Data preData = GQuestHelper.GetPreMissionQuestSubTypeData(Player.Instance.QuestMissionDic, QuestMissionData);
        Quest_Mission_Data nextData = GQuestHelper.GetNextMissionQuestSubTypeData(Player.Instance.QuestMissionDic, QuestMissionData);

        UpdateQuestSubTitleInfo(PreSubTitleButton, PreSubTitleInfo, PreSubTitleIndicator, preData);
        UpdateQuestSubTitleInfo(NextSubTitleButton, NextSubTitleInfo, NextSubTitleIndicator, nextData);

        CurrentSubTitleInfo.text = GQuestHelper.GetMissionQuestSubTypeInfo(QuestMissionData.SUB_TYPE);
        CurrentSubTitleIndicator.SetVisible(IndicatorMgr.Instance.IsQuestMissionSubTitle(QuestMissionData.SUB_TYPE));
    }

    public void UpdateQuestSubTitleInfo(UIEventListener listener, UILabel label, UIIndicator indicator, Quest_Mission_Data data)
    {
        if (data == null)
        {
            listener.gameObject.SetActive(false);
        }
        else
        {
            listener.gameObject.SetActive(true);
            label.text = GQuestHelper.GetMissionQuestSubTypeInfo(data.SUB_TYPE);
            indicator.SafeSetActive(IndicatorMgr.Instance.IsQuestMissionSubTitle(data.SUB_TYPE));
        }
    }

    public void UpdateScroll(bool resetPosition)
    {
        // The difficulty name is turned into a Stage_Difficulty ID to fetch the player's missions
        // for it.
        int difficultyId = (int)M2TableDB.Stage_Difficulty.GetDataByNAME(mDifficultyName).ID;
        List = Player.Instance.GetQuestMissionIdList(difficultyId);
        // Sort keys are applied in this order: received reward, then complete, then table index.
        List.Sort(Player.Instance.GetQuestComparison(QuestType.QUEST_MISSION,
            QuestSortType.ReceivedReward,
            QuestSortType.Complete,
            QuestSortType.TableIndex));
        // True on enable and on subtitle switches; packet-driven rebuilds pass false and take the
        // ResetChild branch.
        if (resetPosition)
        {
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            RecyclingContent.ResetChild();
        }
    }

    private void OnClickPreSubTitle(GameObject obj)
    {
        // The neighbor is recomputed at click time, so a click with no previous difficulty does
        // nothing.
        Quest_Mission_Data preData = GQuestHelper.GetPreMissionQuestSubTypeData(Player.Instance.QuestMissionDic, QuestMissionData);
        if (preData == null)
        {
            return;
        }

        InitData(true, preData.SUB_TYPE);
    }

    private void OnClickNextSubTitle(GameObject obj)
    {
        // The neighbor is recomputed at click time, so a click with no next difficulty does
        // nothing.
        Quest_Mission_Data nextData = GQuestHelper.GetNextMissionQuestSubTypeData(Player.Instance.QuestMissionDic, QuestMissionData);
        if (nextData == null)
        {
            return;
        }

        InitData(true, nextData.SUB_TYPE);
    }

    public void OnClickConfirm(GameObject obj)
    {
    }

    public void OnClickProgress(GameObject obj)
    {
        mProgressMissionData = obj.GetComponentInParent<UIQuestMissionBundleData>();
        if (mProgressMissionData == null)
        {
            return;
        }

        QuestMissionData questMissionData = Player.Instance.GetQuestMissionData(mProgressMissionData.TableId);
        // A non-stage mission first has its scenario, found by the row's OBJECTIVE_SCENARIO name,
        // started on the server; the quick move then happens in
        // StartScenarioQuestAnsPacketHandler.
        if (questMissionData.IsStageMission == false)
        {
            Quest_Mission_Data scenarioData = M2TableDB.Quest_Mission.GetDataByID(mProgressMissionData.TableId);
            Quest_Scenario_Data mainScenario = M2TableDB.Quest_Scenario.GetDataByNAME(scenarioData.OBJECTIVE_SCENARIO);

            CGPacket.CGStartScenarioQuestReqPacket sendPacket = new CGPacket.CGStartScenarioQuestReqPacket();
            sendPacket.ScenarioId = (int)mainScenario.ID;

            GGameServer.Instance.Send(sendPacket, HandlePacket, null, null);
        }
        else
        {
            GQuestHelper.MissionQuestQuickMove(mProgressMissionData);
        }
    }

    public void OnClickReceive(GameObject obj)
    {
        UIQuestMissionBundleData bundleData = obj.GetComponentInParent<UIQuestMissionBundleData>();
        CGPacket.CGReceiveQuestMissionRewardReqPacket sendPacket = new CGPacket.CGReceiveQuestMissionRewardReqPacket();
        sendPacket.QuestMissionId = bundleData.TableId;
        // Saved for ReceiveQuestMissionRewardAnsPacketHandler, which looks up the reward by this
        // ID.
        mReceiveId = bundleData.TableId;
        
        GGameServer.Instance.Send(sendPacket, HandlePacket, null, null);
    }

    //====================================================================
    // 패킷 핸들러
    //====================================================================

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // One answer can bundle several results; each is dispatched by packet ID and others are
        // ignored.
        CGPacket.GCRequestAnsPacket res = recvedPacket.RecvedPacket as CGPacket.GCRequestAnsPacket;
        for (int i = 0; i < res.ResultList.Count; i++)
        {
            PacketBase p = res.ResultList[i];
            switch ((CGPacket.CGPacketId)p.PacketId)
            {
                case CGPacket.CGPacketId.GC_ReceiveQuestMissionRewardAnsPacketId:
                    ReceiveQuestMissionRewardAnsPacketHandler(p);
                    break;

                case CGPacket.CGPacketId.GC_StartScenarioQuestAnsPacketId:
                    StartScenarioQuestAnsPacketHandler(p);
                    break;
            }
        }
    }

    private void StartScenarioQuestAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCStartScenarioQuestAnsPacket test = recvedPacket as CGPacket.GCStartScenarioQuestAnsPacket;
        if (test.ErrorCode == ContentsErrorCode.NONE)
        {
            // On success, moves to the mission remembered in OnClickProgress; nothing happens if
            // none was stored.
            if (mProgressMissionData == null)
            {
                return;
            }

            GQuestHelper.MissionQuestQuickMove(mProgressMissionData);
        }
        else if (test.ErrorCode == ContentsErrorCode.ALREADY_ACTIVATE_SCENARIO_ERROR)
        {
            if (mProgressMissionData == null)
            {
                return;
            }

            // If the scenario is already active, the mission is marked complete locally before the
            // page is rebuilt.
            Player.Instance.UpdateQuestMissionComplete(mProgressMissionData.TableId, true);

            InitData(false, GetCurrentDifficultyName());
        }
        else
        {
            // Any other error only rebuilds the page from current player state.
            InitData(false, GetCurrentDifficultyName());
        }
    }

    private void ReceiveQuestMissionRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCReceiveQuestMissionRewardAnsPacket test = recvedPacket as CGPacket.GCReceiveQuestMissionRewardAnsPacket;
        if (test.ErrorCode == ContentsErrorCode.NONE)
        {
			SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_05_REWARDGET);

			Quest_Mission_Data data = M2TableDB.Quest_Mission.GetDataByID(mReceiveId);

            // The label defaults to the by-mail text and switches to the item text only when
            // REWARD_TYPE parses to ITEM; a type that does not parse becomes NONE and keeps the
            // mail label.
            var labelId = M2StrID.POPUP_REWARDLIST_QUEST_LABEL_BY_MAIL;
            if ( M2EnumHelper.ToEnumFast(data.REWARD_TYPE, ItemProvideMethod.NONE) == ItemProvideMethod.ITEM )
            {
                labelId = M2StrID.POPUP_REWARDLIST_ITEM_LABEL;
            }

            string reward_title = M2Util.OutputString(M2StrID.PAGE_QUESTMISSION_REWARD_TITLE);
            string reward_label = M2Util.OutputString(labelId);
            string reward_description = M2Util.OutputString(data.STRING_TITLE, StringType.NORMAL);

            List<IRewardData> rewardList = new List<IRewardData>();
	        Item_Data receiveItemData = M2TableDB.Item.GetDataByNAME(data.REWARD);

			// A single reward entry: the item named by REWARD with REWARD_VALUE as its amount.
			rewardList.Add(new RewardItemData((int)receiveItemData.ID, (int)data.REWARD_VALUE));
			PageRewardList.PageData rewardData = new PageRewardList.PageData(rewardList, reward_label, reward_title
                , reward_description, true, null
                , -1, -1, true);

			M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, rewardData);

			for (int i = 0; i < rewardList.Count; i++)
			{
				// Each reward shown is also reported to the current SDK binder, tagged with the
				// quest mission type name.
				SDKBinderManager.Instance.CurrentBinder.GameRewardsByItemId(rewardList[i].GetRewardTableId(), rewardList[i].GetRewardAmount(), MissionType.QUEST_MISSION.ToString());
			}

			InitData(false, GetCurrentDifficultyName());
        }
        else if (test.ErrorCode == ContentsErrorCode.CANNOT_RECEIVE_REWARD_ERROR)
        {
			// If the reward was already received, a one-button dialog is shown; confirming marks
			// it received locally and rebuilds the current difficulty. Other error codes do
			// nothing.
			SystemDialogData.Create(M2StrID.PAGE_QUESTMISSION_FAILED_REWARD_BY_ALREADY_REWARD, DialogButtonType.ONE_BUTTON).
				SetPositiveListener(
					delegate(GameObject obj)
					{
						Player.Instance.UpdateQuestMissionRecveidReward(mReceiveId, true);
						InitDataByCurrentSubtype(false);
					}).
				Show(false);
        }
    }

    // 미션 데이터 갱신
    public void UpdateQuestMissionPacketHandler(PacketBase recvedPacket)
    {
        // Recomputes the difficulty from player state, so the view can jump to a different
        // difficulty after a mission update.
        InitData(false, GetCurrentDifficultyName());
    }

    public void ClearedScenarioStageListAnsPacket(PacketBase recvedPacket)
    {
        // Keeps the current difficulty and rebuilds only its list and subtitles.
        InitDataByCurrentSubtype(false);
    }
}
