/*
 * Builds a bulk-sell selection screen where grade, rarity and gathering-gear toggle tabs filter
 * the player's inventory equipment. Every toggle click reruns UpdateUI, which rebuilds the
 * matching item IDs, the total sell price and the count shown on screen. Tab states are restored
 * from Player.Instance on enable and saved back when selling. Pressing sell first goes through a
 * condition-check page when the selection holds high-grade, levelled, powered-up or gathering
 * items; it then opens the reward-list dialog with the collected IDs. A successful sell answer
 * packet closes this page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;

using M2Client;


using M2Network;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CFPacket;


using M2Share.Packet.CLPacket;

using M2;
using CGPacket = M2Share.Packet.CGPacket;
using EquipItem = M2Client.EquipItem;


public class PageItemSelectSell : PageViewWithPageWindow
{
    [SerializeField]
    public List<UISimpleTab> GradeTabList;
    [SerializeField]
    public List<UISimpleTab> RairityTabList;
    [SerializeField]
    public UISimpleTab HarvestTab;
    [SerializeField]
    public UIPoint      SellPrice;
    [SerializeField]
    public UILabel      SellCount;
    [SerializeField]
    public UIEventListener SellListener;
    [SerializeField]
    public UIEventListener CancelListener;

    /// <summary>
    /// Player whose Equips are scanned; it is set only through SetPageData, so the page needs its
    /// PageData before it is enabled.
    /// </summary>
    BasePlayer mPlayerData = null;

    /// <summary>
    /// Results of the last UpdateSellPriceNCount pass; all six are cleared and refilled on every
    /// recompute, so they describe the current tab selection.
    /// </summary>
    List<M2Int64> mSellItemDbId = new List<M2Int64>();
    /// <summary>
    /// Distinct grades among selected items that reach CHECK_SELL_EQUIPMENT_MIN_GRADE; lower grades
    /// are left out and so never trigger the confirmation page.
    /// </summary>
    List<int> mSellGradeList = new List<int>();
    /// <summary>
    /// Distinct rarities among selected items; passed to the confirmation page but not used to
    /// decide whether it appears.
    /// </summary>
    List<ItemRarity> mSellRarityList = new List<ItemRarity>();
    /// <summary>
    /// This flag and the next two are set once any selected item reaches the minimum level, has a
    /// powered-up sub stat, or is gathering equipment, respectively.
    /// </summary>
    bool mSellLevelUp = false;
    bool mSellPowerUp = false;
    bool mSellHarvest = false;

    public class PageData : PageBaseData
    {
        public BasePlayer PlayerData = null;

        public PageData(BasePlayer playerData) : base(UIPageKind.Page_Item_Select_Sell)
        {
            PlayerData = playerData;
        }
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (go) =>
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        get
        {
            return new UIWebHelpKind[] { UIWebHelpKind.NOT_EXIST };
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.CHARACTER_ITEM_SELECT_SELL_TITLE, StringType.UI);
        }
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Item_Select_Sell;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // The data must be a PageItemSelectSell.PageData; its player becomes the source that
        // UpdateSellPriceNCount scans.
        PageItemSelectSell.PageData data = pageData as PageItemSelectSell.PageData;

        mPlayerData = data.PlayerData;
    }

    public override void OnPostEnable()
    {
        // Shows zero until the recompute at the end of this method fills in real values.
        SellPrice.SetValue(SytaVia.ItemCategory.RUBIT, 0);
        SellCount.text = M2Util.OutputStringFormat(M2StrID.CHARACTER_ITEM_SELECT_SELL_COUNT, 0);

        // Saved tab states are applied only when their count matches the tabs on the page; a
        // mismatch, such as nothing saved yet, leaves every grade tab off.
        if (GradeTabList.Count != Player.Instance.ToogleStateList[BasePlayer.ToogleState.Item_Sell_Grade].Count)
        {
            for (int i = 0; i < GradeTabList.Count; i++)
            {
                GradeTabList[i].Value = false;
            }
        }
        else
        {
            for (int i = 0; i < GradeTabList.Count; i++)
            {
                GradeTabList[i].Value = Player.Instance.ToogleStateList[BasePlayer.ToogleState.Item_Sell_Grade][i];
            }
        }

        // Same restore rule for the rarity tabs.
        if (RairityTabList.Count != Player.Instance.ToogleStateList[BasePlayer.ToogleState.Item_Sell_Rarity].Count)
        {
            for (int i = 0; i < RairityTabList.Count; i++)
            {
                RairityTabList[i].Value = false;
            }
        }
        else
        {
            for (int i = 0; i < RairityTabList.Count; i++)
            {
                RairityTabList[i].Value = Player.Instance.ToogleStateList[BasePlayer.ToogleState.Item_Sell_Rarity][i];
            }
        }

        // The harvest toggle is saved as a one-element list, so only its first entry is read; with
        // nothing saved the tab starts off.
        if (Player.Instance.ToogleStateList[BasePlayer.ToogleState.Item_Sell_Harvest].Count != 0)
        {
            HarvestTab.Value = Player.Instance.ToogleStateList[BasePlayer.ToogleState.Item_Sell_Harvest][0];
        }
        else
        {
            HarvestTab.Value = false;
        }

        // Recomputes from the restored tabs so price, count and the sell button match them.
        UpdateUI();
    }

    public override void OnPostDisable()
    {
    }

    void Awake()
    {
        // The sell answer arrives through this registered handler, which closes the page on
        // success.
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_SellItemListAnsPacketId, SellItemListAnsPacketHandler);

        SellListener.onClick = OnClickSellCheck;
        CancelListener.onClick = (go) =>
        {
            M2.UI.PopAdditivePage(GetPageKind());
        };

        // All grade tabs share one handler, and all rarity tabs another; the clicked GameObject
        // tells which tab to flip.
        for (int i = 0; i < GradeTabList.Count; ++i)
        {
            GradeTabList[i].EventListener.onClick = OnClickGrade;
        }
        for (int i = 0; i < RairityTabList.Count; ++i)
        {
            RairityTabList[i].EventListener.onClick = OnClickRairity;
        }
        HarvestTab.EventListener.onClick = OnClickHarvest;
    }

    private void OnClickGrade(GameObject obj)
    {
        UISimpleTab userData = obj.GetComponent<UISimpleTab>();

        // Flips the clicked tab and recomputes at once, so price and count follow each click.
        userData.Value = !userData.Value;
        UpdateUI();
    }
    private void OnClickRairity(GameObject obj)
    {
        UISimpleTab userData = obj.GetComponent<UISimpleTab>();

        userData.Value = !userData.Value;
        UpdateUI();
    }
    private void OnClickHarvest(GameObject obj)
    {
        UISimpleTab userData = obj.GetComponent<UISimpleTab>();
        userData.Value = !userData.Value;
        UpdateUI();
    }

    private void OnClickSellCheck(GameObject obj)
    {
        // If the last recompute flagged any selected item as high grade, levelled, powered up or
        // gathering gear, a confirmation page opens with OnClickSell as its callback; rarity alone
        // never triggers it.
        if (mSellLevelUp == true ||
            mSellPowerUp == true ||
            mSellHarvest == true ||
            mSellGradeList.Count > 0)
        {
            PageItemCheckCondition.PageData pageData = new PageItemCheckCondition.PageData(mSellGradeList, mSellRarityList,
                mSellLevelUp, mSellPowerUp, mSellHarvest, OnClickSell, PageItemCheckCondition.CONDITION_TYPE.SELL);
            M2.UI.PushAdditivePage(UIPageKind.Page_Item_CheckCondition, pageData);
            return;
        }
        OnClickSell();
    }

    private void OnClickSell()
    {
        // Converts the collected IDs into the plain Int64 array the reward-list dialog takes,
        // looking each one up in the player's equipment.
        Int64[] iteminfolist = new Int64[mSellItemDbId.Count];

        for (int i = 0; i < mSellItemDbId.Count; ++i)
        {
            Int64 equipItemDbId = mSellItemDbId[i];

            EquipItem equipItem = mPlayerData.GetEquipDataByEquipItemDbId(equipItemDbId);
            iteminfolist[i] = equipItem.EquipItemDbId;
        }

        // Tab states are saved at sell time, and OnPostEnable restores them on the next visit.
        Player.Instance.SaveToggleState(BasePlayer.ToogleState.Item_Sell_Grade, GradeTabList.ToArray());
        Player.Instance.SaveToggleState(BasePlayer.ToogleState.Item_Sell_Rarity, RairityTabList.ToArray());
        Player.Instance.SaveToggleState(BasePlayer.ToogleState.Item_Sell_Harvest, new UISimpleTab[1] { HarvestTab });

        PageRewardList.ItemSellDialogData dialogData = new PageRewardList.ItemSellDialogData(
                        M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI),
                        M2Util.OutputString(M2StrID.CHARACTER_CONTENT_TEXT, StringType.UI),
                        iteminfolist
                    );

        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, dialogData);
    }

    // 선택된 아이템 개수에 대한 판매금액 계산
    private int UpdateSellPriceNCount()
    {
        // Clears the shared results first, since each call rebuilds them from scratch.
        mSellGradeList.Clear();
        mSellRarityList.Clear();
        mSellItemDbId.Clear();
        mSellLevelUp = false;
        mSellPowerUp = false;
        mSellHarvest = false;

        int count = 0;
        int totalPrice = 0;

        foreach (var item in mPlayerData.Equips)
        {
            M2Client.EquipItem equipItem = item.Value;
            // Only inventory items are considered; preset equipment and items excluded by the
            // harvest tab are skipped before the grade and rarity checks.
            if(equipItem.InvenType == ItemInventoryType.INVENTORY)
            {
                if(mPlayerData.IsPresetEquipmentPcClassData(equipItem.EquipItemDbId))
                {
                    continue;
                }
                if(IsSelectHarvestItem(equipItem.EquipType)==false)
                {
                    continue;
                }
                // An item qualifies only when it is not a look item, its grade and rarity tabs are
                // both on, it is unlocked and it has no period. Example: a grade 3, rarity 0 item
                // needs GradeTabList[2] and RairityTabList[0] on.
                if (GItemHelper.IsLookEquip(equipItem.EquipType) == false && IsSelectGrade((int)equipItem.Grade) == true && IsSelectRairity(equipItem.Rarity)
                    && equipItem.Lock == false && equipItem.PeriodType == ItemPeriodType.NONE
                )
                {
                    count++;
                    EquipItem data = mPlayerData.Equips[equipItem.EquipItemDbId];
                    totalPrice += GItemHelper.GetEquipSellPrice(data);
                    mSellItemDbId.Add(equipItem.EquipItemDbId);

                    if (mSellGradeList.Contains((int)equipItem.Grade) == false &&
                        (int)equipItem.Grade >= M2SharedConfig.Instance.CHECK_SELL_EQUIPMENT_MIN_GRADE)
                    {//강화 등급 최소 장비 이상인 경우에만 등록해준다.
                        mSellGradeList.Add((int)equipItem.Grade);
                    }

                    if (mSellRarityList.Contains(equipItem.Rarity) == false)
                    {
                        mSellRarityList.Add(equipItem.Rarity);
                    }

                    if (mSellLevelUp == false && (int)equipItem.Level >= M2SharedConfig.Instance.CHECK_SELL_EQUIPMENT_MIN_LEVEL)
                    {// 최소 레벨 이상이면
                        mSellLevelUp = true;
                    }

                    if (mSellPowerUp == false)
                    {
                        // Any sub stat with a PowerUpSubStatTableId above zero marks the item as
                        // powered up.
                        if (equipItem.ItemSubStatInfoList.Exists(x => x.PowerUpSubStatTableId > 0))
                        {
                            mSellPowerUp = true;
                        }
                    }

                    if (mSellHarvest == false)
                    {
                        if(SytaVia.Util.CheckGatheringEquipment(equipItem.EquipType))
                        {
                            mSellHarvest = true;
                        }
                    }
                }
            }

            // Stops scanning once 300 items are collected, so one sale holds at most 300 IDs;
            // matching items past that point are not counted or priced.
            if (mSellItemDbId.Count >= 300)
            {
                break;
            }
        }

        SellPrice.SetValue(SytaVia.ItemCategory.RUBIT, totalPrice);
        SellCount.text = M2Util.OutputStringFormat(M2StrID.CHARACTER_ITEM_SELECT_SELL_COUNT, GUIHelper.GetLabelByNumberFormat(count));

        return count;
    }

    private bool IsSelectGrade(int grade)
    {
        int index = grade - 1;    // 0 부터 시작임을 유의

        // Grade 1 maps to tab 0; a grade past the tab count, e.g. grade 6 with five tabs, counts
        // as unselected.
        if (GradeTabList.Count <= index)
        {
            return false;
        }

        return GradeTabList[index].Value;
    }

    private bool IsSelectRairity(ItemRarity rairity)
    {
        // The rarity value is used directly as the tab index; any value outside the tab list
        // counts as unselected.
        int index = (int)rairity;

        if (index < 0 || index >= RairityTabList.Count)
        {
            return false;
        }

        return RairityTabList[index].Value;
    }
    private bool IsSelectHarvestItem(ItemEquipType equipType)
    {
        // Gathering equipment passes only when the harvest tab is on; all other equipment always
        // passes this filter.
        if(SytaVia.Util.CheckGatheringEquipment(equipType) == true)
        {
            return HarvestTab.Value;
        }
        return true;
    }
    private void UpdateUI()
    {
        int count = UpdateSellPriceNCount();

        // The sell button is enabled only when at least one item matches.
        GUIHelper.UpdateButtonEnable(SellListener, count <= 0 ? false : true, true);
    }

    private void SellItemListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSellItemListAnsPacket packet = recvedPacket as GCSellItemListAnsPacket;

        // Only a successful answer closes the page; an error code leaves it open with the current
        // selection.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }
}
