/*
 * One reward box on the accumulate bar: a pooled item slot showing the reward and amount, a
 * threshold label, an arrow and state visuals. SetData takes any IAccumulateData, moves the box to
 * its position, fills the slot, and picks the closed, claimable or claimed look. A click on the
 * slot sends a claim that depends on the data's Type: a quest accumulate reward request, a confirm
 * dialog followed by a shop bonus exchange for gacha, or a spot star reward request for everything
 * else. Quest and stage answers go through HandlePacket, which turns a successful result into a
 * reward-list notification.
 */
using UnityEngine;
using M2Client;
using M2Share.Packet.CGPacket;
using SytaVia;
using System.Collections.Generic;


public class UIAccumulateReward : UseUIPool
{
    /// <summary>
    /// Created lazily through the Slot property.
    /// </summary>
    private UISlot mSlot;
    public UIPanel SlotPanel;
    public UILabel RewardStarInfo;

    public GameObject CanGet;
    public GameObject Complete;

    public Transform    Arrow;

    public GameObject IndicatorRoot;
    public UIIndicator Indicator;

    private int mLastIndex;

    private Fx mFx;

    private IAccumulateData mAccumulateData;

    /// <summary>
    /// Reading Slot builds the pooled slot on first use, so code should go through it rather than
    /// mSlot.
    /// </summary>
    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
                SetPool();
            
            return mSlot;
        }
    }

    public override void SetPool()
    {
        // The post-process step wires the slot's click and press to this box.
        UIMgr.Instance.SetPool<UISlot, UIAccumulateReward>(ref mSlot, this, SlotPanel.transform, SetSlotPostProcess);
        mSlot.SetSize(68, 68);
    }

    void SetSlotPostProcess(UISlot slot)
    {
        slot.Listener.onClick = OnClickReward;
        slot.Listener.onPress = OnPressSlot;
    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    void Awake()
    {
        Indicator.UpdateIndicatorPos(IndicatorRoot.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    /// <summary>
    /// Any running claimable effect is stopped on disable so it doesn't outlive the hidden box.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();

        if (mFx != null)
            Fx.StopImmediately(ref mFx);
    }

    public void SetData(IAccumulateData Data)
    {
        mAccumulateData = Data;

        gameObject.SetActive(true);

        // A previous effect is stopped before rebinding, because SetCanGet creates a new one each
        // time.
        if (mFx != null)
            Fx.StopImmediately(ref mFx);

        transform.localPosition = mAccumulateData.Position;

        // The threshold is wrapped in label bold markup.
        RewardStarInfo.text = string.Format("[b]{0}[/b]", mAccumulateData.GetStarCount());

        Item_Data itemData = mAccumulateData.GetItemData();
        Slot.SetItemByItemTableData(itemData, mAccumulateData.GetAmount());

        // The key is the reward's item table id, which OnPressSlot uses to open the tooltip.
        Slot.Key = itemData.ID;

        REWARD_BOX_STATE state = mAccumulateData.GetRewardState();

        // The indicator is cleared first, and only the claimable state turns it back on.
        UpdateIndicator(false);
        switch (state)
        {            
            case REWARD_BOX_STATE.OPEN:
                SetOpened();
            break;
            case REWARD_BOX_STATE.OPEN_READY:
                SetCanGet();
            break;
            case REWARD_BOX_STATE.CLOSE:
                SetClose();
            break;
        }
    }

    public void UpdateIndicator(bool enable)
    {
        Indicator.SafeSetActive(enable);
    }

    public void SetClose()
    {
        CanGet.SetActive(false);
        Complete.SetActive(false);
    }

    public void SetCanGet()
    {
        // Focus info uses a one-based step number, so index 0 registers as 1.
        UIFocusInfo.SetFocusInfo(Slot.Listener, UIFocusKind.SPOT_STAR_REWARD_BOX, mAccumulateData.Index + 1);

        // The effect is kept in mFx so SetData and OnDisable can stop it.
        mFx = Fx.CreateAndPlay("UI_EFFECT@STAR_BOX_BG_01", this.transform, FxUsage.UI);
        UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(SlotPanel, mFx.gameObject);

        CanGet.SetActive(true);
        Complete.SetActive(false);

        UpdateIndicator(true);
    }

    public void SetOpened()
    {
        CanGet.SetActive(false);
        Complete.SetActive(true);
    }

    /// <summary>
    /// The state is checked again at click time, since progress may have changed after SetData.
    /// </summary>
    public void OnClickReward(GameObject obj)
    {
        if (mAccumulateData.GetRewardState() != REWARD_BOX_STATE.OPEN_READY)
            return;
        
        if (mAccumulateData.Type == AccumulateType.QUEST)
        {
            QuestAccumulateData accumulateData = mAccumulateData as QuestAccumulateData;
            // Fresh player data is fetched by type and subtype, so the received index is current
            // rather than the one captured in SetData.
            M2Client.QuestAccumulateData accDara = Player.Instance.GetQuestAccumulateData(accumulateData.AccumulateData.Type, accumulateData.AccumulateData.SubType);
            if (accDara == null)
                return;
            
            // Remembered so the answer handler can build the reward list from the step that was
            // being claimed.
            mLastIndex = accDara.LastReceivedIndex;

            CGReceiveQuestAccumulateRewardReqPacket packet = new CGReceiveQuestAccumulateRewardReqPacket();
            packet.QuestAccumulateId = (int)accDara.Id;
            M2Network.GGameServer.Instance.Send(packet, HandlePacket);
        }
        else if (mAccumulateData.Type == AccumulateType.GACHA)
        {
            GachaAccumulateData accumulateData = mAccumulateData as GachaAccumulateData;

            int itemTableId = accumulateData.GetItemData().ID;
            RewardItemData reward = new RewardItemData(itemTableId, 1);
            var list = new System.Collections.Generic.List<IRewardData>();
            list.Add(reward);
            string title = M2Util.OutputStringFormat(M2StrID.SHOP_BONUS_POINT_TITLE_DESC, accumulateData.GetStarCount());
            string itemName = GItemHelper.GetName(accumulateData.GetItemData());
            // The exchange request is sent only from the dialog's confirm callback and has no
            // answer handler attached.
            PageRewardList.ItemConfirmDialogData data = new PageRewardList.ItemConfirmDialogData(list, title, itemName, () =>
            {
                CGExchangeShopBonusPointReqPacket packet = new CGExchangeShopBonusPointReqPacket();
                packet.Id = accumulateData.GetItemId();
                packet.Step = accumulateData.Index;

                M2Network.GGameServer.Instance.Send(packet);
            });

            M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, data);
        }
        else
        {
            // Any type other than QUEST or GACHA is treated as a stage reward.
            StageAccumulateData accumulateData = mAccumulateData as StageAccumulateData;

            CGGetSpotStarRewardReqPacket packet = new CGGetSpotStarRewardReqPacket();
            packet.SpotId = accumulateData.SpotData.ID;
            packet.SpotRewardMaskType = (byte)accumulateData.RewardMaskType;
            M2Network.GGameServer.Instance.Send(packet, HandlePacket);
        }
    }

    public void OnPressSlot(GameObject obj, bool state)
    {
        UISlot slot = obj.GetComponent<UISlot>();

        // The tooltip only opens for a slot that has an item key.
        if (slot.Key > 0)
            M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, (int)slot.Key, state, false, mAccumulateData.GetAmount()));
    }

    #region 패킷 핸들러
    /// <summary>
    /// One answer can carry several results; each is dispatched by packet id, and ids other than
    /// the two below are ignored.
    /// </summary>
    private void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket result = (GCRequestAnsPacket)(recvedPacket.RecvedPacket);

        for (int i = 0; i < result.ResultList.Count; ++i)
        {
            PacketBase packet = result.ResultList[i];

            switch ((CGPacketId)packet.PacketId)
            {
                // 퀘스트 축적 보상 겟
                case CGPacketId.GC_ReceiveQuestAccumulateRewardAnsPacketId:
                    {
                        ReceiveQuestAccumulateRewardAnsPacketHandler(packet);
                    }
                    break;

                // 스테이지 스타 보상 겟
                case CGPacketId.GC_GetSpotStarRewardAnsPacketId:
                    {
                        GetSpotStarRewardAnsPacketHandler(packet);
                    }
                    break;
            }
        }
    }

    private void ReceiveQuestAccumulateRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCReceiveQuestAccumulateRewardAnsPacket recvPacket = (GCReceiveQuestAccumulateRewardAnsPacket)recvedPacket;

        // Only a zero error code produces a notification; failures are dropped silently.
        if (recvPacket.ErrorCode == 0)
        {
            string title = M2Util.OutputString(M2StrID.PAGE_QUEST_ACCUMULATE_INFO, StringType.UI);
            string desc = M2Util.OutputString(M2StrID.PAGE_QUEST_ACCUMULATE_INFO, StringType.UI);

            // Uses the received index saved at click time to pick which rewards to list.
            List<IRewardData> rewardList = GQuestHelper.GetQuestAccumulateRewardList(recvPacket.QuestAccumulateId, mLastIndex);

            PageRewardList.RewardListWithReceiveMailCutSceneData result = new PageRewardList.RewardListWithReceiveMailCutSceneData(rewardList, title, desc, recvPacket.MailIdSet);
            NotifyMgr.Instance.AddNotifyData(result);
        }
    }

    private void GetSpotStarRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGetSpotStarRewardAnsPacket recvPacket = (GCGetSpotStarRewardAnsPacket)recvedPacket;

        if (recvPacket.ErrorCode != 0)
            return;

        // The reply is ignored unless its mask type matches this box's step, so only the box that
        // was claimed shows the reward.
        SpotRewardMaskType rewardMaskType = GStageHelper.IndexToSpotRewardMaskType(mAccumulateData.Index);

        if ((byte)rewardMaskType != recvPacket.SpotRewardMaskType)
            return;

        string title = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_STAGE_TITLE, StringType.UI);
        string desc = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_STAGE_INFO, StringType.UI);

        var rewardList = new List<IRewardData>();
        // The list has this box's own item and amount, taken from the bound data rather than from
        // the packet.
        rewardList.Add(new RewardItemData((int)mAccumulateData.GetItemData().ID, mAccumulateData.GetAmount()));

        PageRewardList.RewardListWithReceiveMailCutSceneData result = new PageRewardList.RewardListWithReceiveMailCutSceneData(rewardList, title, desc, recvPacket.MailIdSet);
        NotifyMgr.Instance.AddNotifyData(result);
    }
    #endregion
}
