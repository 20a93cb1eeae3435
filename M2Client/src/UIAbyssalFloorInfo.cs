/*
 * Shows the detail panel for one floor of the abyssal tower. UpdateFloorInfo records the selected
 * floor and fills its title, an optional first-clear reward and the gem and rubit rewards from the
 * clear reward table. UpdateButton then enables the auto-clear and enter buttons and writes the
 * auto-clear count with any VIP bonus. Handlers registered in Awake refresh the buttons when the
 * mop-up count resets or is spent, or when the VIP level rises. The first-reward slot is pooled
 * lazily, and its tooltip uses the item ID kept in the slot's Key.
 */
using UnityEngine;

public class UIAbyssalFloorInfo : UseUIPool
{
    /// <summary>
    /// Zero-based floor index; the floor number shown to the player is this value plus one.
    /// </summary>
    private int mCurrentRealIndex;
    private Stage_Data mCurrentStageData;

    public UILabel FloorInfo;
    public UIPoint GemPoint;
    public UIPoint RubitPoint;

    public GameObject FirstRewardRoot;

    public UnityEngine.Transform FirstRewardSlotRoot;
    private UISlot mFirstRewardSlot;
    /// <summary>
    /// Creates the pooled slot on first access, before any SetPool call or after FreePool.
    /// </summary>
    public UISlot FirstRewardSlot
    {
        get
        {
            if (mFirstRewardSlot == null)
            {
                SetPool();
            }
            return mFirstRewardSlot;
        }
    }

    public UILabel AutoClearLabel;
    public UIEventListener OnClickAutoClearListener;
    public UIEventListener OnClickEnterListener;

    public UIIndicator AutoClearIndicator;

    #region Pool Control
    public override void SetPool()
    {
        UIMgr.Instance.SetPool(ref mFirstRewardSlot, this, FirstRewardSlotRoot, this.SetFirstRewardSlotPostProcess);
    }

    void SetFirstRewardSlotPostProcess(UISlot slot)
    {
        // The press on a pooled first-reward slot is bound to OnPressFirstRewardSlot.
        slot.Listener.onPress = this.OnPressFirstRewardSlot;
    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mFirstRewardSlot);
    }
    #endregion

    private void Awake()
    {
        // Handlers are registered with this component as owner, so the reset, mop-up and VIP
        // answers reach this panel.
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_AbyssalResetMopUpCountAnsPacketId, AbyssalResetMopUpCountAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_AbyssalMopUpAnsPacketId, AbyssalMopUpAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);

        OnClickAutoClearListener.onClick = OnClickAutoClear;
        OnClickEnterListener.onClick = OnClickEnter;

        AutoClearIndicator.UpdateIndicatorPos(OnClickAutoClearListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
    }

    public void UpdateFloorInfo(int realIndex, Stage_Data stageData)
    {
        // A null stage leaves the previous floor's state and display untouched.
        if (stageData == null)
        {
            return;
        }

        mCurrentRealIndex = realIndex;
        mCurrentStageData = stageData;

        int stage = mCurrentRealIndex + 1;

        bool isCurrentClearStage = Player.Instance.AbyssalTowerData.CurClearLevel == mCurrentRealIndex;
        // CurClearLevel counts cleared floors: with CurClearLevel 4, floors 1 to 4 count as
        // cleared and floor 5 (realIndex 4) is the current one.
        bool isClearStage        = Player.Instance.AbyssalTowerData.CurClearLevel >= stage;

        FloorInfo.text = M2Util.OutputStringFormat(M2StrID.PAGE_ABYSSALTOWER_FLOORINFO, stage);

        #region 첫 보상 전체 다 줍겠다고 아이템을 하나하나 나눈 유저 수정
        Abyssal_Clear_Reward_Data abyssalClearReward = M2TableDB.Abyssal_Clear_Reward.GetDataBySTAGE(stage);

        // 해당 층 보상이 있고, 이미 클리어하지 않은 층...?
        if (!abyssalClearReward.FIRST_CLEAR_REWARD.IsNullOrEmtpyOrZero() && (int)Player.Instance.AbyssalTowerData.MaxClearLevel < stage)
        {
            // 현재는 클리어되지 않았다면..?
            if (!isClearStage)
            {
                // The first-clear reward shows only when the table gives one, the floor is above
                // the best record MaxClearLevel, and it is not cleared in the current run. Its
                // item ID goes into Key for the tooltip.
                FirstRewardRoot.SetActive(true);
                Item_Data itemData = M2TableDB.Item.GetDataByNAME(abyssalClearReward.FIRST_CLEAR_REWARD);
                FirstRewardSlot.SetItemByItemTableData(itemData, (int)abyssalClearReward.FIRST_CLEAR_REWARD_COUNT);
                FirstRewardSlot.Key = (int)itemData.ID;
            }
            else
            {
                FirstRewardRoot.SetActive(false);
            }
        }
        else
        {
            FirstRewardRoot.SetActive(false);
        }
        #endregion

        // Each non-empty reward is routed by item category: TOWER amounts go to the gem point,
        // RUBIT amounts to the rubit point, and any other category is only logged as an error.
        for (int i = 0; i < abyssalClearReward.REWARD.Length; i++)
        {
            if (!abyssalClearReward.REWARD[i].IsNullOrEmtpyOrZero())
            {
                Item_Data rewardItemData = M2TableDB.Item.GetDataByNAME(abyssalClearReward.REWARD[i]);
                SytaVia.ItemCategory itemCategory = M2Util.GetItemCategory(rewardItemData.CATEGORY);
                if (itemCategory == SytaVia.ItemCategory.TOWER)
                {
                    GemPoint.SetValue(itemCategory, (int)abyssalClearReward.REWARD_COUNT[i]);
                }
                else if (itemCategory == SytaVia.ItemCategory.RUBIT)
                {
                    RubitPoint.SetValue(itemCategory, (int)abyssalClearReward.REWARD_COUNT[i]);
                }
                else
                {
                    Debug.LogErrorFormat("무한의탑 아이템보상 카테고리가 TOWER, RUBIT이 아닙니다. ITEMCATEGORY - {0}", itemCategory);
                }
            }
        }
        // Button state depends on mCurrentRealIndex, so the buttons are refreshed after it is set.
        UpdateButton();
    }

    void UpdateButton()
    {
        // Auto-clear needs at least one mop-up left. Entering is allowed only on the first
        // uncleared floor, where CurClearLevel equals the zero-based index.
        bool isOverZero = Player.Instance.AbyssalTowerData.CurrentMopUpCount > 0;
        bool isCurrentClearStage = Player.Instance.AbyssalTowerData.CurClearLevel == mCurrentRealIndex;

        GUIHelper.UpdateButtonEnable(OnClickAutoClearListener, isOverZero, true);
        GUIHelper.UpdateButtonEnable(OnClickEnterListener, isCurrentClearStage, true);

        AutoClearIndicator.SafeSetActive(IndicatorMgr.Instance.IsAbyssalTowerAutoClear());

        UpdateVipPowerState();
    }

    void OnClickAutoClear(GameObject obj)
    {
        // The checks are repeated at click time: no remaining count, or a refusal from
        // UseAbyssalTowerAutoClear, shows a one-button dialog instead of opening the auto-clear
        // page.
        if (Player.Instance.AbyssalTowerData.CurrentMopUpCount <= 0)
        {
            SystemDialogData.Create(M2StrID.PAGE_ABYSSALAUTOCLEAR_FAILED_BY_COUNT, DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        if (!Player.Instance.UseAbyssalTowerAutoClear())
        {
            SystemDialogData.Create(M2StrID.PAGE_ABYSSALTOWER_FAILED_AUTOCLEAR, DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        M2.UI.PushAdditivePage(UIPageKind.Page_AbyssalAutoClear, null);
    }

    void OnClickEnter(GameObject obj)
    {
        // Entering is silently blocked while rank calculation time is running, unless the SDK
        // property that enables abyssal rank is set.
        if(SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_ABYSSAL_RANK) == false &&
           Player.Instance.IsCalculateRankTime(true, SytaVia.StageType.ABYSSAL_TOWER))
        {
            return;
        }

        // The party setting page opens for this floor's stage ID with spot 0.
        var pageData = new PagePartySetting.PageData(spotId: 0, stageId: (int)mCurrentStageData.ID);

        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
    }

    void OnPressFirstRewardSlot(GameObject obj, bool state)
    {
        UISlot slot = obj.GetComponent<UISlot>();

        // Key holds the item table ID written in UpdateFloorInfo.
        int itemTableId = (int)slot.Key;
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, itemTableId, state, true, 0, M2ToolTip.ToolTipType.ITEM_TABLEID_FIRSTREWARD));
    }

    void AbyssalResetMopUpCountAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCAbyssalResetMopUpCountAnsPacket RecvedPacket = recvedPacket as M2Share.Packet.CGPacket.GCAbyssalResetMopUpCountAnsPacket;

        // Only successful answers refresh the buttons and the count label.
        if (RecvedPacket.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            UpdateButton();
        }
    }

    void AbyssalMopUpAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCAbyssalMopUpAnsPacket RecvedPacket = recvedPacket as M2Share.Packet.CGPacket.GCAbyssalMopUpAnsPacket;

        if (RecvedPacket.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            UpdateButton();
        }
    }

    void UpdateVipPowerState()
    {
        // The VIP power raises the base auto-clear count from the shared config; a result above
        // that base means a bonus applies.
        int repeatCountVipApplyValue = VipSystem.Instance.GetVipPowerAppliedValue(SytaVia.VIPPowerType.ABYSSAL_TOWER_AUTOCLEAR_COUNT_PLUS, (int)(M2SharedConfig.Instance.ABYSSAL_TOWER_AUTOCLEAR_COUNT));

        bool isOverZero = Player.Instance.AbyssalTowerData.CurrentMopUpCount > 0;
        bool isApplyVipPower = repeatCountVipApplyValue > (int)(M2SharedConfig.Instance.ABYSSAL_TOWER_AUTOCLEAR_COUNT);

        // With a bonus and at least one mop-up left, the total is wrapped in an NGUI colour tag
        // built from GUIColor.BuffText as RRGGBBAA; a base of 3 raised to 5 gives [RRGGBBAA]5[-].
        if (isOverZero && isApplyVipPower == true)
        {
            string vipApplyColor = UnityEngine.ColorUtility.ToHtmlStringRGBA(GUIColor.BuffText);
            string vipApplyValue = string.Format("[{0}]{1}[-]", vipApplyColor, repeatCountVipApplyValue);

            AutoClearLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_ABYSSALTOWER_BUTTON_AUTOCLEAR, Player.Instance.AbyssalTowerData.CurrentMopUpCount, vipApplyValue);
        }
        else
        {
            AutoClearLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_ABYSSALTOWER_BUTTON_AUTOCLEAR, Player.Instance.AbyssalTowerData.CurrentMopUpCount, repeatCountVipApplyValue);
        }
    }

    void UpdateVIPLevelAndExpAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket RecvedPacket = recvedPacket as M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket;

        // Only a VIP level up can change the bonus, so other VIP updates are ignored.
        if (RecvedPacket.IsLevelup == false)
        {
            return;
        }

        UpdateButton();
    }
}
