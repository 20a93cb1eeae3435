/*
 * Shows one outpost quest row: its description, current and goal counts, a pooled reward slot, and
 * a button area picked by quest state. SetData works out the state from Player's quest record and
 * counts, and SetQuestState then shows only the widgets for that state. The reward button sends a
 * reward request for the stored quest id. A successful answer asks the server for the faction
 * quest board again and queues a reward cut scene notification. The single slot is pooled on first
 * use through Slot and freed on disable.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Network;

public class OutpostQuestBundleData : MonoBehaviour,
                                     IUseUIPool
{
    public enum QuestState
    {
        START,          // 수락 대기
        PERFORM,        // 퀘스트 수행
        RECEIVE,        // 퀘스트 보상 받기
        COMPLETE,       // 퀘스트 완료 된 상태

    }

    /// <summary>
    /// Pooled reward slot; null until Slot or SetPool fills it.
    /// </summary>
    private UISlot mSlot;

    public GameObject SlotRoot;
    public UILabel TitleLabel = null;
    public UILabel CountLabel = null;

    public UIEventListener QuestQuickMove = null;
    public UIEventListener QuestReward = null;
    public UIIndicator QuestRewardIndicator = null;
    public GameObject QuestComplete = null;
    public GameObject DimmedBG = null;

    // Temp Data
    [System.NonSerialized]
    private QuestState mNowQuestState;
    /// <summary>
    /// Id from the last SetData call; both click handlers act on this quest.
    /// </summary>
    private int mQuestId;

    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
                SetPool();

            return mSlot;
        }
    }

    public void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, OutpostQuestBundleData>(ref mSlot, this, SlotRoot, SetSlotPostProcess);
    }

    public void SetSlotPostProcess(UISlot slot)
    {
        slot.Listener.onPress = OnPressItemSlot;
        slot.gameObject.SafeGetComponent<UIDragScrollView>();
    }

    public void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    /// <summary>
    /// 초기화 메소드
    /// 버튼에 대한 리스너 설정
    /// </summary>
    void Awake()
    {
        QuestQuickMove.onClick = OnClickQuestMove;
        QuestReward.onClick = OnClickQuestReceive;

        QuestRewardIndicator.UpdateIndicatorPos(QuestReward.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
    }

    void OnDisable()
    {
        FreePool();
    }

    /// <summary>
    /// 진영 전투의 개별 퀘스트 데이터를 설정합니다.
    /// </summary>
    public void SetData(Quest_Data questData)
    {
        // The row keeps only the id, so a recycled row's buttons follow whichever quest was set
        // last.
        mQuestId = (int)questData.ID;

        TitleLabel.text = GQuestHelper.GetQuestDesc(questData);
        int nowQuestCount = Player.Instance.GetQuestCurrentCount(mQuestId);
        int goalQuestCount = GQuestHelper.GetObjectiveCount(mQuestId);
        CountLabel.text = M2Util.OutputStringFormat(M2StrID.OUTPOST_QUEST_BUNDLE_COUNT, nowQuestCount, goalQuestCount);

        // Only the first reward entry, index 0, is shown in the slot, with the item chosen for the
        // main deck character's class.
        int rewardPoint = (int)questData.REWARD_VALUE_[0];
        string rewardItemName = GQuestHelper.GetQuestRewardItemName(questData.REWARD_TYPE_[0], questData.REWARD_[0], Player.Instance.GetDeckMainPcClassData().ClassId);

        GUIHelper.SetQuestRewardPoint(Slot, rewardPoint, rewardItemName);

        M2Client.QuestData playerQuestData = Player.Instance.GetQuestDataByQuestType(QuestType.OUTPOST, mQuestId);
        // No quest record means START. A count below the goal or an unfinished record means
        // PERFORM, and otherwise ReceiveReward chooses COMPLETE or RECEIVE. Example: 3/5 gives
        // PERFORM, while 5/5 complete and unclaimed gives RECEIVE.
        if (playerQuestData != null)
        {
            if (nowQuestCount < goalQuestCount || !playerQuestData.Complete)
            {
                mNowQuestState = QuestState.PERFORM;
            }
            else
            {
                if (playerQuestData.ReceiveReward)
                {
                    mNowQuestState = QuestState.COMPLETE;
                }
                else
                {
                    mNowQuestState = QuestState.RECEIVE;
                }
            }
        }
        else
        {
            mNowQuestState = QuestState.START;
        }

        SetQuestState();
    }

    /// <summary>
    /// 퀘스트 상태에 따른 초기화 함수
    /// </summary>
    private void SetQuestState()
    {
        // Everything is hidden first so a recycled row drops the old state; START leaves all of it
        // hidden.
        QuestQuickMove.SafeSetActive(false);
        QuestReward.SafeSetActive(false);
        QuestComplete.SafeSetActive(false);
        DimmedBG.SetActive(false);

        switch (mNowQuestState)
        {
            case QuestState.PERFORM:
                QuestQuickMove.SafeSetActive(true);
                break;

            case QuestState.RECEIVE:
                QuestReward.SafeSetActive(true);
                UIIndicatorHelper.SafeSetVisible(QuestRewardIndicator, true);
                break;
            case QuestState.COMPLETE:
                QuestComplete.SafeSetActive(true);
                DimmedBG.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 슬롯을 누르면 툴팁을 출력하는 함수.
    /// </summary>
    private void OnPressItemSlot(GameObject obj, bool state)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        int slotInfoKey = (int)slot.Key;
        // The slot's Key is passed straight through as the item table id for the tooltip.
        M2ToolTip.ItemTableIdData tip = new M2ToolTip.ItemTableIdData(obj, Player.Instance, slotInfoKey, state);
        M2.UI.OnPress(tip);
    }

	#region EventHandler
	/// <summary>
    /// 각각의 퀘스트에 등록된 이벤트 핸들러를 처리
    /// </summary>
    private void OnClickQuestMove(GameObject obj)
    {
        GQuestHelper.QuestShortcut(mQuestId);
    }

    /// <summary>
    /// 각각의 퀘스트에 등록된 이벤트 핸들러를 처리
    /// </summary>
    private void OnClickQuestReceive(GameObject obj)
    {
        // Nothing is sent when the id is not in the quest table. A TYPE that cannot be converted
        // falls back to NORMAL.
        Quest_Data questData = M2TableDB.Quest.GetDataByID(mQuestId);
        if(questData != null)
        {
            var type = M2EnumHelper.ToEnumFast<QuestType>(questData.TYPE, QuestType.NORMAL);
            var questInfoList = new List<QuestType, int>();
            // The request carries a single type and id pair, so only this quest's reward is
            // claimed.
            questInfoList.Add(type, mQuestId);

            var sendPacket = new CGReceiveManyRewardReqPacket
                {
                    QuestInfoList = questInfoList,
                    SequenceId = (int)Player.Instance.QuestSequenceId
                };

            // The server's answer is routed to HandlePacket.
            GGameServer.Instance.Send(sendPacket, HandlePacket);
        }
    }

    /// <summary>
    /// The answer bundles several results; only receive-many-reward results are handled, and any
    /// other packet id is ignored.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        var answerPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < answerPacket.ResultList.Count; i++)
        {
            PacketBase packetBase = answerPacket.ResultList[i];
            switch ((CGPacketId)packetBase.PacketId)
            {
                case CGPacketId.GC_ReceiveManyRewardAnsPacketId:
                    ReceiveManyRewardAnsPacketHandler(packetBase);
                    break;
            }
        }
    }

    private void ReceiveManyRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        var answerPacket = recvedPacket as GCReceiveManyRewardAnsPacket;

        // On any error code nothing is refreshed and no reward screen is shown.
        if (answerPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // @공중 퀘스트 보드 정보를 재요청 합니다,
            GGameServer.Instance.Send(new CGFactionQuestGetBoardReqPacket());

            // Only the first returned quest pair is used for the reward screen.
            ShowCompleteQuestRewardList(answerPacket.QuestInfoList[0].Key, answerPacket.QuestInfoList[0].Value, answerPacket.MailIdSet);
        }
    }

    /// <summary>
    /// 모든 퀘스트 해당 타입의 퀘스트를 완료한 후 보상 창을 출력하는 함수.
    /// </summary>
    private void ShowCompleteQuestRewardList(QuestType type, int id, HashSet<long> mailIdSet)
    {

        // Builds the ribbon, title and reward list for the main deck class, then plays the gift
        // box sound, shows the town exp message and queues the cut scene through NotifyMgr.
        string ribbonType = GQuestHelper.GetRewardListRibbonInfo(type);
        string questTitle = GQuestHelper.GetQuestName(id);

		List<IRewardData> rewardList = GQuestHelper.GetQuestCompleteRewardList(id, Player.Instance.GetDeckMainPcClassData().ClassId);

        SoundMgr.Instance.PlaySoundEffect(SoundGroup.UI, GM2Enum.SE_UI_17_GIFTBOX, 1f, 0f);

        VipSystem.Instance.ShowTownExpSystemMessageByQuest(id);

        PageRewardList.QuestCompleteRewardCutSceneData cutSceneData = new PageRewardList.QuestCompleteRewardCutSceneData(rewardList, ribbonType, questTitle, mailIdSet);
        NotifyMgr.Instance.AddNotifyData(cutSceneData);
    }

	#endregion
}
