/*
 * The random quest tab. It keeps the player's random quests sorted by index for the recycling view
 * and shows the no-quest view when the list is empty. It also shows the free refreshes left and
 * offers a refresh paid in magic stones, priced through a VIP power. Both refresh buttons send the
 * same request with a Free flag, and the paid path asks for confirmation first. A VIP level-up
 * packet re-checks whether the paid refresh is affordable.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System.Collections.Generic;
using UnityEngine;

public class UIQuestRandom : MonoBehaviour
{
    public GameObject NoQuest;
    public UIRecyclingContent RecyclingContent;
    public UIAccumulateInfo QuestAccumulateInfo;
    public UIPoint CostRefresh;
    public UILabel FreeRefresh;
    public UIEventListener CostEventListener;
    public UIEventListener FreeEventListener;
    [System.NonSerialized]
    public List<ISortableQuestData> RandomQuestTableIdList = new List<ISortableQuestData>();

    /// <summary>
    /// Recomputed on every read: the VIP power adjusts the configured maximum-rank refresh cost, so
    /// a level-up changes it without cached state.
    /// </summary>
    private int DecreaseRandomQuestResetCost
    {
        get
        {
            return VipSystem.Instance.GetVipPowerAppliedValue(VIPPowerType.DECREASE_RANDOM_QUEST_RESET_COST, (int)M2SharedConfig.Instance.QUEST_RANDOM_MAX_RANK_COST);
        }
    }

    void Awake()
    {
        // Registered in Awake, so level-up updates reach this tab only after it has awoken.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);
        CostEventListener.onClick = OnClickCost;
        FreeEventListener.onClick = OnClickFree;
    }

    public void ResetUI()
    {
        RandomQuestTableIdList.Clear();
        RecyclingContent.SortAlphabetically();
        QuestAccumulateInfo.ResetUI();
        NoQuest.SetActive(false);
    }

    public void InitRandomContentUI(bool resetPosition = true)
    {
        RandomQuestTableIdList.Clear();

        // The list is replaced with the player's list; the earlier Clear only empties the previous
        // list object.
        RandomQuestTableIdList = Player.Instance.GetRandomQuestDataList();
        RandomQuestTableIdList.Sort(Player.Instance.GetQuestComparison(QuestType.RANDOM, QuestSortType.Index));

        UpdateRandomScroll(resetPosition);
        UpdateRefreshCount();
        QuestAccumulateInfo.InitQuestAccumulateInfoUI(QuestType.RANDOM, QuestSubType.NONE);
        UpdateVipPowerState();
    }

    public void UpdateRandomScroll(bool resetPosition = true)
    {
        // An empty list shows the "no quest" view and skips scrolling; otherwise NoQuest is hidden.
        if (RandomQuestTableIdList.Count <= 0)
        {
            RecyclingContent.SortAlphabetically();
            NoQuest.SetActive(true);
            return;
        }

        NoQuest.SetActive(false);

        if (resetPosition)
        {
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            // With the position kept, the scroll view is only adjusted to the current count.
            GUIHelper.AdjustScrollView(RecyclingContent, RandomQuestTableIdList.Count);
        }
    }

    public void UpdateRefreshCount()
    {
        // Shows the free refreshes left against the total: with a limit of 3 and 1 used, it shows
        // "2/3".
        FreeRefresh.text = string.Format("{0}/{1}", M2SharedConfig.Instance.QUEST_RANDOM_RENEW - Player.Instance.RandomQuestRefreshCount, M2SharedConfig.Instance.QUEST_RANDOM_RENEW);
    }

    public void OnClickCost(GameObject obj)
    {
        // Nothing happens here if the player lacks the stones. On confirmation a paid refresh is
        // sent and the confirmation page is popped.
        if (Player.Instance.CheckGoods(ItemCategory.MAGICSTONE, DecreaseRandomQuestResetCost))
        {
            GUIHelper.ShowMagicStoneConfirmPage(() =>
            {
                SendRefreshQuestPacket(false);
                M2.UI.PopAdditivePage();
            }, DecreaseRandomQuestResetCost, M2Util.OutputString(M2StrID.PAGE_BUYCUSTOM_QUEST_DESC, StringType.UI), M2Util.OutputString(M2StrID.PAGE_QUEST_COST_REFRESH, StringType.UI));
        }
    }

    public void OnClickFree(GameObject obj)
    {
        // Once the free limit is reached, a dialog is shown and no request is sent.
        if (Player.Instance.RandomQuestRefreshCount >= M2SharedConfig.Instance.QUEST_RANDOM_RENEW)
        {
            SystemDialogData.Create(M2StrID.PAGE_QUEST_FAILED_FREE_REFRESH_BY_COUNT, DialogButtonType.ONE_BUTTON).Show();
            return;
        }

        SendRefreshQuestPacket(true);
    }

    private void SendRefreshQuestPacket(bool free)
    {
        CGRefreshRandomQuestReqPacket packet = new CGRefreshRandomQuestReqPacket();
        packet.Free = free;
        GGameServer.Instance.Send(packet);
    }

    private void UpdateQuestAccumulateAnsPacketHandler(PacketBase recvedPacket)
    {
        QuestAccumulateInfo.InitQuestAccumulateInfoUI(QuestType.RANDOM, QuestSubType.NONE);
    }

    private void UpdateVipPowerState()
    {
        // The paid button is marked allowed only with the VIP power and enough magic stones for
        // the adjusted cost. The price itself is shown either way.
        bool allowed = VipSystem.Instance.HasVipPower(VIPPowerType.DECREASE_RANDOM_QUEST_RESET_COST);
        if (allowed)
        { 
            allowed = Player.Instance.CheckGoods(ItemCategory.MAGICSTONE, DecreaseRandomQuestResetCost, false);
        }

        CostRefresh.SetValue(ItemCategory.MAGICSTONE, DecreaseRandomQuestResetCost, true, allowed);
    }

    private void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;
        // Only level-ups can change VIP powers here, so other VIP updates are ignored.
        if (packet.IsLevelup == false)
            return;

        UpdateVipPowerState();
    }
}
