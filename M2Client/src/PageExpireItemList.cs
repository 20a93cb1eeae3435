/*
 * Shows a popup of equipment items or town maps whose period has expired, with a confirm button
 * and a rebuy button. Callers pass a PageData list of ExpireEquipItemData or ExpireTownData
 * wrappers, and the first entry fixes the page's mode. UpdateUI uses a fixed grid when the list
 * fits the four pooled slots or the TownIcons array, and a recycling scroll view when it is
 * longer. In town mode, confirm, rebuy or closing can ask the server to move the player to a
 * faction town set. mBasicTownHandled stops the disable path from repeating that request.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using EquipItem = M2Client.EquipItem;


public class ExpireEquipItemData : IExpireData
{
    public EquipItem EquipItem;

    public ExpireEquipItemData(EquipItem equipItem)
    {
        EquipItem = equipItem;
    }

    public PageExpireListItemType GetExpireType() { return PageExpireListItemType.ITEM; }
    /// <summary>
    /// Equipment entries are identified by their database id, and their table id gives the item
    /// row.
    /// </summary>
    public long GetExpireDbId() { return EquipItem.EquipItemDbId; }
    public int GetExpireTableId() { return (int)EquipItem.ItemTableId; }
    public Item_Data GetItemTableData() { return M2TableDB.Item.GetDataByID((int)EquipItem.ItemTableId); }

}

public class ExpireTownData : IExpireData
{
    public int TownTableIndex;

    public ExpireTownData(int townTableIndex)
    {
        TownTableIndex = townTableIndex;
    }

    public PageExpireListItemType GetExpireType() { return PageExpireListItemType.TOWNMAP; }
    /// <summary>
    /// Towns have no database id, so -1 is returned. ChangeBasicTown and OnPostDisable match towns
    /// by table id instead.
    /// </summary>
    public long GetExpireDbId() { return -1; }
    public int GetExpireTableId() { return TownTableIndex; }
    /// <summary>
    /// Unlike the equipment wrapper, this returns the town set row rather than an Item_Data.
    /// </summary>
    public Town_Set_Data GetItemTableData() { return M2TableDB.Town_Set.GetDataByID(TownTableIndex); }
}

public class PageExpireItemList : PageViewWithPageWindow
{
    /// <summary>
    /// VipIndex picks the one list position whose slot shows a VIP label for VipLevel. The default
    /// of -1 matches no index, so no label is shown.
    /// </summary>
    public class PageData : PageBaseData
    {
        public List<IExpireData> ExpireList { get; protected set; }
        public int VipIndex { get; protected set; }
        public int VipLevel { get; protected set; }

        public PageData(List<IExpireData> list, int vipIndex = -1, int vipLevel = -1)
            : base(UIPageKind.Page_ExpireItemList)
        {
            ExpireList = list;
            VipIndex = vipIndex;
            VipLevel = vipLevel;
        }
    }

    #region UIObject
    private UISlot[] mSlots;										//	슬롯 배열

    public UIEventListener ConfirmListener;
    public UIEventListener ReBuyListener;
    public UILabel ExpireDesLabel;
    public UILabel ExpireListTitleLabel;							//	만료 리스트 테이블

    public UIVipLabel[] VipLabels;
    public UITownIcon[] TownIcons;									// 만료 리스트 무역지
    public UIGrid ItemContainer;									//	슬롯 컨테이너
    public UIRecyclingContent ItemRecyclingContent;
    public UIScrollView ItemScrollView;

    public UIGrid TownContainer;  									//	무역지 컨테이너
    public UIRecyclingContent TownRecyclingContent;
    public UIScrollView TownScrollView;

    public UIScrollBar ScrollBar;
    public GameObject ItemRoot;
    public GameObject TownMapRoot;
    public GameObject ArrowPanelRoot;
    public GameObject LeftArrow;
    public GameObject RightArrow;

    #endregion

    private PageExpireListItemType mThisExpireType;				//	리스트 타입 ( item or townmaps )
    public List<IExpireData> ExpireList = new List<IExpireData>();

    private PageExpireItemList.PageData mPageData;				//	받을 PageData.
    /// <summary>
    /// ChangeBasicTown sets this and each enable resets it. OnPostDisable checks it so that the
    /// town change is not sent a second time.
    /// </summary>
    private bool mBasicTownHandled;

    public override UIPageKind GetPageKind() { return UIPageKind.Page_ExpireItemList; }

    public override void SetPageData(PageBaseData pageData)
    {
        // A null argument keeps the previous page data and mode.
        if (pageData == null) return;

        mPageData = pageData as PageExpireItemList.PageData;

        // Only the first entry decides the mode. A null first entry leaves mThisExpireType as it
        // was.
        if (mPageData.ExpireList[0] != null)
        {
            mThisExpireType = mPageData.ExpireList[0].GetExpireType();

        }
    }

    public override void OnPostEnable()
    {
        mBasicTownHandled = false;
        UpdateUI();
    }

    public override void OnPostDisable()
    {
        FreePool();
        // When the page closes, the player's expire list for the shown mode is cleared.
        if (mThisExpireType == PageExpireListItemType.ITEM)
        {
            Player.Instance.ClearItemExpireList();
        }
        else if (mThisExpireType == PageExpireListItemType.TOWNMAP)
        {
            // If the player's current town set is among the expired towns and no town change has
            // been sent yet, the change is sent now, before the list is cleared.
            bool isExsit = ExpireList.Exists(expire => expire.GetExpireTableId() == (int)Player.Instance.TownSetId);
            if (isExsit && !mBasicTownHandled)
            {
                ChangeBasicTown();
            }
            Player.Instance.ClearTownExpireList();
        }
    }

    public override UIEventListener.VoidDelegate CloseCallback { get { return OnClickClose; } }
    public override string TitleLabelInfo { get { return M2Util.OutputStringFormat(M2StrID.EXPIRE_ITEM_TITLE); } }

    /// <summary>
    /// Slots are taken from the pool on first access, and again after FreePool has emptied them.
    /// </summary>
    public UISlot[] Slots { get { if (UIPoolExt.IsEmpty(mSlots)) SetPool(); return mSlots; } }

    public override void SetPool()
    {
        base.SetPool();
        // Four slots are pooled into ItemContainer. This count is the limit UpdateUI compares
        // against when choosing between the grid and the scroll view.
        UIMgr.Instance.SetPools<UISlot, PageExpireItemList>(ref mSlots, this, ItemContainer, 4, SetSlotsPostProcess);
    }

    void SetSlotsPostProcess(UISlot slot, int index)
    {
        // Each slot borrows the VIP label with the same index and holds it as a child at a fixed
        // offset, so the label moves with the slot. FreeSlotsPostProcess gives it back.
        Transform vip = VipLabels[index].transform;
        vip.parent = slot.transform;
        vip.ResetLocal();
        vip.localPosition = new Vector3(35f, 65f, 0);

        slot.SafeGetComponent<UIDragScrollView>();
        slot.Listener.onPress = OnPressSlot;
    }

    public override void FreePool()
    {
        base.FreePool();
        UIMgr.FreePools(ref mSlots, FreeSlotsPostProcess);
    }

    void FreeSlotsPostProcess(UISlot slot, int index)
    {
        // The VIP label is moved back under ItemContainer before the slot is released, so it stays
        // with the page and SetSlotsPostProcess can lend it again.
        VipLabels[index].transform.parent = ItemContainer.transform;
    }

    void Awake()
    {
        ItemRecyclingContent.SetCalculateBoundByGrid();
        TownRecyclingContent.SetCalculateBoundByGrid();

        ReBuyListener.onClick = OnClickReBuyButton;
        ConfirmListener.onClick = OnClickConfirmButton;

        // Both scroll views share one scroll bar. Only the view for the current mode is active,
        // and OnChangeScrollAction also branches on the mode.
        ItemScrollView.horizontalScrollBar = ScrollBar;
        TownScrollView.horizontalScrollBar = ScrollBar;

        ScrollBar.SetOnChangeAction(OnChangeScrollAction);
    }

    void UpdateUI()
    {
        // mPageData must already be set through SetPageData before the page is enabled, because it
        // is read here without a check.
        ExpireList = mPageData.ExpireList;

        // Both roots are first reset to the item layout, and the mode branch below then sets their
        // final visibility.
        ItemRoot.gameObject.SetActive(true);
        TownMapRoot.gameObject.SetActive(false);

        //item 
        if (mThisExpireType == PageExpireListItemType.ITEM)
        {
            ExpireListTitleLabel.text = M2Util.OutputStringFormat(M2StrID.EXPIRE_ITEM);
            ExpireDesLabel.text = M2Util.OutputStringFormat(M2StrID.EXPIRE_ITEM_DELETE_MESSAGE);
            ItemRoot.SetActive(true);
            TownMapRoot.SetActive(false);

            // More entries than the four pooled slots switch to the recycling scroll view with
            // arrows. For example, 5 expired items use the scroll view, while 3 use the fixed grid
            // with the fourth slot hidden.
            if (ExpireList.Count > Slots.Length)
            {
                ItemContainer.SafeSetActive(false);
                ItemScrollView.gameObject.SetActive(true);
                ArrowPanelRoot.SetActive(true);
                ItemRecyclingContent.SortAlphabetically();
            }
            else
            {
                ItemScrollView.gameObject.SetActive(false);
                ArrowPanelRoot.SetActive(false);
                ItemContainer.SafeSetActive(true);
                
                UpdateContainerList();
                ItemContainer.RepositionImmediately();
            }
        }
        //townmap
        else if (mThisExpireType == PageExpireListItemType.TOWNMAP)
        {
            ExpireListTitleLabel.text = M2Util.OutputStringFormat(M2StrID.EXPIRE_TOWN);
            ExpireDesLabel.text = M2Util.OutputStringFormat(M2StrID.EXPIRE_TOWN_DELETE_MESSAGE);
            ItemRoot.gameObject.SetActive(false);
            TownMapRoot.gameObject.SetActive(true);

            // Towns follow the same rule, with the length of TownIcons as the limit.
            if (ExpireList.Count > TownIcons.Length)
            {
                TownContainer.SafeSetActive(false);
                TownScrollView.gameObject.SetActive(true);
                ArrowPanelRoot.SetActive(true);
                TownRecyclingContent.SortAlphabetically();
            }
            else
            {
                TownScrollView.gameObject.SetActive(false);
                ArrowPanelRoot.SetActive(false);
                TownContainer.SafeSetActive(true);

                UpdateContainerList();
                TownContainer.RepositionImmediately();
            }
        }
    }

    private void UpdateContainerList()
    {
        if (mThisExpireType == PageExpireListItemType.ITEM)
        {
            // Slots beyond the end of the list are hidden. Each shown slot's Key is its list
            // index, which OnPressSlot uses to find the entry.
            for (int i = 0; i < Slots.Length; ++i)
            {
                if (i >= ExpireList.Count)
                {
                    Slots[i].SafeSetActive(false);
                }
                else
                {
                    Slots[i].SafeSetActive(true);

                    IExpireData data = ExpireList[i];
                    Slots[i].Key = i;
                    UpdateItemSlot(Slots[i], VipLabels[i], data, i);
                }
            }
        }
        else if (mThisExpireType == PageExpireListItemType.TOWNMAP)
        {
            for (int i = 0; i < TownIcons.Length; ++i)
            {
                if (i >= ExpireList.Count)
                {
                    TownIcons[i].SafeSetActive(false);
                }
                else
                {
                    TownIcons[i].SafeSetActive(true);

                    IExpireData data = ExpireList[i];
                    UpdateTownIcon(TownIcons[i], data);
                }
            }
        }
    }

    public void UpdateItemSlot(UISlot slot, UIVipLabel vipLabel, IExpireData expireData, int index)
    {
        // Only the slot whose index equals VipIndex shows its VIP label; every other slot hides
        // it.
        bool isVipItem = (index == mPageData.VipIndex);
        if (expireData.GetExpireType() == PageExpireListItemType.ITEM)
        {
            // The cast is reached only for ITEM entries, because of the type check above.
            ExpireEquipItemData expireEquipItem = (ExpireEquipItemData)expireData;
            slot.SetVipItemByEquipDbData(expireEquipItem.EquipItem, isVipItem);
            slot.Key = index;
        }
        if (isVipItem)
        {
            VipSystem.Instance.ApplyVipLabelAttribute(vipLabel, VIPPowerType.ItemExtendTime, false, mPageData.VipLevel);
        }
        else
        {
            vipLabel.gameObject.SetActive(false);
        }
    }

    public void UpdateTownIcon(UITownIcon icon, IExpireData expireData)
    {
        if (expireData.GetExpireType() == PageExpireListItemType.TOWNMAP)
        {
            ExpireTownData expireTown = (ExpireTownData)expireData;
            icon.SetTownIcon(expireTown.GetExpireTableId());
        }
    }

    void OnChangeScrollAction()
    {
        if (mThisExpireType == PageExpireListItemType.ITEM)
        {
            // There is nothing to update until the scroll view has a panel.
            if (ItemScrollView.panel == null) return;
            // The entry count divided by items per line, rounded up, is the number of lines used
            // for the arrows; e.g. 9 entries at 4 per line gives 3.
            float itemCntPerLine = ExpireList.Count / (float)ItemRecyclingContent.ItemCountPerLine;
            GUIHelper.UpdateScrollbarArrow(ItemScrollView, ItemRecyclingContent, LeftArrow, RightArrow, ScrollBar.value, Mathf.CeilToInt(itemCntPerLine));
        }
        else if (mThisExpireType == PageExpireListItemType.TOWNMAP)
        {
            if (TownScrollView.panel == null) return;
            // Uses the same line count rule as the item branch, with the town content's items per
            // line.
            float itemCntPerLine = ExpireList.Count / (float)TownRecyclingContent.ItemCountPerLine;
            GUIHelper.UpdateScrollbarArrow(TownScrollView, TownRecyclingContent, LeftArrow, RightArrow, ScrollBar.value, Mathf.CeilToInt(itemCntPerLine));
        }
    }

    private void OnClickClose(GameObject obj)
    {
        Close();
    }
    void Close()
    {
        M2.UI.PopAdditivePage(GetPageKind());
    }

    void OnClickConfirmButton(GameObject obj)
    {
        // In town mode, confirm also requests the town change, and ChangeBasicTown then closes the
        // page itself.
        if (mThisExpireType == PageExpireListItemType.TOWNMAP)
        {
            ChangeBasicTown();
        }
        else
        {
            Close();
        }
    }
    void OnClickReBuyButton(GameObject obj)
    {
        if (mThisExpireType == PageExpireListItemType.TOWNMAP)
        {
            // The first expired town's name is used for the payment prompt. ChangeBasicTown is the
            // callback handed to GetExpirePaymentString.
            Town_Set_Data data = M2TableDB.Town_Set.GetDataByID(ExpireList[0].GetExpireTableId());
            M2TablesExt.GetExpirePaymentString(ShopCategoryType.TOWN_SHOP_ITEM_BUY, data.NAME, ChangeBasicTown);
        }
        else if (mThisExpireType == PageExpireListItemType.ITEM)
        {
            // Any cash shop page is popped first and then pushed again, opened on the rare item
            // shop category. This popup closes afterward.
            M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);
            PageCoinShop.PageData shopPageData = new PageCoinShop.PageData(ShopCategoryType.RARE_ITEM_SHOP, 0, null);
            M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, shopPageData);
            Close();
        }
    }

    void ChangeBasicTown()
    {
        // The flag is set before anything else, so the check in OnPostDisable, reached when Close
        // below pops the page, skips a second call.
        mBasicTownHandled = true;
        bool isExsit = ExpireList.Exists(expire => expire.GetExpireTableId() == (int)Player.Instance.TownSetId);

        // The change is sent only when the current town set is among the expired ones and
        // IsOverTimePeriodTown is false for it. KARTERANT sends set id 1, MERIDIEN sends set id 2,
        // and any other faction leaves TownSetId unset. The page closes in every case.
        if (isExsit && !Player.Instance.IsOverTimePeriodTown((int)Player.Instance.TownSetId))
        {
            CGChangeTownSetReqPacket packet = new CGChangeTownSetReqPacket();
            if (Player.Instance.Faction == Faction.KARTERANT)
            {
                packet.TownSetId = 1;
            }
            else if (Player.Instance.Faction == Faction.MERIDIEN)
            {
                packet.TownSetId = 2;
            }
            GGameServer.Instance.Send(packet);
        }

        Close();
    }


    /// <summary>
    /// 아이템 슬롯을 눌렀을 때 실행되는 함수.
    /// </summary>
    /// <param name="obj">GameObject</param>
    /// <param name="state">true == down, false == up</param>
    public void OnPressSlot(GameObject obj, bool state)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        // slot.Key holds the list index set in UpdateContainerList and UpdateItemSlot, and the
        // cast assumes item mode. A new EquipItem is built from the stored one for the tooltip.
        ExpireEquipItemData expireEquipItem = (ExpireEquipItemData)ExpireList[(int)slot.Key];

        M2.UI.OnPress(new M2ToolTip.EquipDbIdData(obj, Player.Instance, new EquipItem(expireEquipItem.EquipItem), state));
    }
}
