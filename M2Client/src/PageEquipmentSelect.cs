/*
 * Lets the user choose which equipment item goes into one slot of a player's PC class or NPC, and
 * shows the item already equipped there. SetPageData reads the opener's PageData and builds two
 * things: EquipList, the DB ids of equipped items in mSlots order, and EquipableList, the player's
 * matching items sorted by power. OnPostEnable then draws everything through UpdateUI. Equip and
 * unequip requests go to the game server, and a success answer pops this page. Sync and delete
 * notifications only set mUIDirty, and the lists are rebuilt in OnChangePage once this page or the
 * item info page is on top again. Every method reads mPageView, so SetPageData must run before any
 * of them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using M2;
using CGPacket = M2Share.Packet.CGPacket;
using EquipItem = M2Client.EquipItem;
using BaseClassData = M2Client.BaseClassData;

/// <summary>
/// 설명 : Equipment Select 페이지
/// </summary>
public class PageEquipmentSelect : PageView
{
    //=============================================================
    // Data 클래스 : Open Page
    //=============================================================
    public class PageData : PageBaseData
    {
        /// <summary>
        /// Slot used for the title, the candidate filter and the drop shortcut when no equipped
        /// item was passed in.
        /// </summary>
        public ClassEquipSlot EquipSlotType;
        /// <summary>
        /// Player whose items are read; IsMine on it decides whether the list, toggle and editing
        /// buttons are shown.
        /// </summary>
        public BasePlayer PlayerData;
        /// <summary>
        /// ClassEnum PCCLASS selects the character path and anything else the NPC path; ClassId
        /// keys PC lookups, while DbId keys NPC lookups and is sent as the packet EquipOwner.
        /// </summary>
        public BaseClassData BaseClassData;
        /// <summary>
        /// Optional equipped item; its DB id picks the item shown first in the swipe viewer.
        /// </summary>
        public EquipItem EquipItem;
        /// <summary>
        /// Called by the opener's callback only after the lock is toggled in the equipped-item
        /// viewer.
        /// </summary>
        public Action UpdateAction;

        /// <summary>
        /// Leaving equipItem null opens the page with no equipped item shown, so the slot comes
        /// from equipSlotType.
        /// </summary>
        public PageData(ClassEquipSlot equipSlotType, BasePlayer mPlayerData, BaseClassData baseClassData, Action updateAction, EquipItem equipItem = null)
            : base(UIPageKind.Page_Equipment_Select)
        {
            this.EquipSlotType = equipSlotType;
            this.PlayerData = mPlayerData;
            this.EquipItem = equipItem;
            this.BaseClassData = baseClassData;
            this.UpdateAction = updateAction;
        }
    }

    //=============================================================
    // UI 컴포넌트
    //=============================================================
    public UILabel TitleLabel;
    public GameObject SelectListRoot;
    /// <summary>
    /// Only SortAlphabetically is called on it here.
    /// </summary>
    public UIRecyclingContent RecyclingContent;
    /// <summary>
    /// Shown when EquipableList has no entries.
    /// </summary>
    public GameObject NoneEquipInfo;
    public UIEventListener CloseListener;
    /// <summary>
    /// Upper viewer for the equipped item; hidden while mCurrentEquipData is null or no longer
    /// owned.
    /// </summary>
    public GameObject EquipItemInfoRoot;
    public UIItemInfoArrow EquipArrowInfo;
    /// <summary>
    /// Overlay for a candidate item; the close button, the dimmed area and ESC hide it.
    /// </summary>
    public GameObject SelectEquipRoot;
    public UIItemInfo SelectEquipInfo;
    public UIEventListener SelectEquipDimmedAreaListener;
    /// <summary>
    /// Its value is saved to the player, and when it is off, items flagged as preset PC class
    /// equipment are left out of the list.
    /// </summary>
    public UIToggle ShowEquipItem;
    public UIEventListener ItemDropListener;
    public UIEventListener InventoryListener;

    //=============================================================
    // 변수 : Data 정보
    //=============================================================
    [NonSerialized]
    public List<M2Int64> EquipList = new List<M2Int64>();
    /// <summary>
    /// Pairs keyed by item power; SortCombatPower orders it from highest to lowest.
    /// </summary>
    [NonSerialized]
    public List<int, EquipItem> EquipableList = new List<int, EquipItem>();

    //=============================================================
    // 변수 : Current Data 정보
    //=============================================================
    private ClassEquipSlot mCurrentClassEquipSlot;
    /// <summary>
    /// Table string naming the acquisition type for the current slot; it stays empty when the class
    /// has no row or the slot is not mapped, and that disables the drop button.
    /// </summary>
    private string mItemEquipDropType;
    /// <summary>
    /// Item in the upper viewer; it is only set when its DB id is in EquipList, otherwise it is
    /// null.
    /// </summary>
    private EquipItem mCurrentEquipData;

    //=============================================================
    //  변수 : Selecting
    //=============================================================
    private EquipItem mEquipableData;

    //=============================================================
    //  변수 : Equip Slot Sorting (Client to pc equip UI)
    //=============================================================
    private ClassEquipSlot[] mSlots = new ClassEquipSlot[10]{ClassEquipSlot.SLOT_MAIN,
        ClassEquipSlot.SLOT_SUB, ClassEquipSlot.SLOT_ARMOR, ClassEquipSlot.SLOT_NECKLACE,
        ClassEquipSlot.SLOT_EARRING, ClassEquipSlot.SLOT_RING, ClassEquipSlot.SLOT_BELT,
        ClassEquipSlot.SLOT_HARVEST, ClassEquipSlot.SLOT_LOOK_WING, ClassEquipSlot.SLOT_LOOK_ARMOR
    };
    /// <summary>
    /// Set in SetPageData and never cleared here.
    /// </summary>
    private PageData mPageView = null;
    //=============================================================
    //  override
    //=============================================================
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Equipment_Select;
    }
    /// <summary>
    /// pageData must be a PageData, because the cast result is dereferenced right away.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        mPageView = pageData as PageData;

        // Without an item, EquipList and the current item are cleared, so the viewer stays hidden.
        if(null == mPageView.EquipItem)
        {
            ResetEquipData();
        }
        else
        {
            // Rebuilds EquipList for the owner and selects the passed item if it is still
            // equipped.
            SetCurrentEquipData(mPageView.EquipItem.EquipItemDbId);
        }

        // Passing 0 clears any candidate left from an earlier opening.
        SetEquipableData(0);

        // Must follow the current-item step, since the slot used for filtering is read from
        // mCurrentEquipData.
        SetEquipableListData();

        // Fresh data already reflects any earlier notification, so a pending rebuild is dropped.
        mUIDirty = false;
    }
    public override void OnPostEnable()
    {
        // The candidate list is shown only for the local player's own data.
        SelectListRoot.SetActive( mPageView.PlayerData.IsMine() );
        // The candidate overlay always starts closed.
        SelectEquipRoot.SetActive(false);

        UpdateUI();
    }
    public override void OnPostDisable()
    {
        // Clears EquipList and the current item; mEquipableData is kept until the next
        // SetPageData.
        ResetEquipData();
    }
    public override void OnChangePage(UIPageKind pageKind)
    {
        // Rebuilds only after a sync or delete notification arrived. If another page is on top,
        // the flag stays set for a later page change.
        if(mUIDirty)
        {
            UIPageKind currentPageKind = M2.UI.GetCurrentAdditivePageKind();

            if(currentPageKind == UIPageKind.Page_Equipment_Select
                || currentPageKind == UIPageKind.Page_Item_Info)
            {
                mUIDirty = false;

                if(mEquipableData != null)
                {
                    // Looks the candidate up again by DB id, so a deleted item becomes null and
                    // UpdateEquipableUI then hides the overlay.
                    SetEquipableData(mEquipableData.EquipItemDbId);
                }

                if(mCurrentEquipData != null)
                {
                    // Recomputes EquipList; an item that was unequipped meanwhile leaves
                    // mCurrentEquipData null.
                    SetCurrentEquipData(mCurrentEquipData.EquipItemDbId);
                }
                else
                {
                    ResetEquipData();
                }

                // Slot, title and candidates may change with the new current item, so the list is
                // refiltered.
                SetEquipableListData();

                UpdateUI();
            }
        }
    }

    //=============================================================
    //  UI EventListener
    //=============================================================
    void Awake()
    {
        // Answers and notifications are registered per instance; the notification handlers only
        // mark the page dirty.
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_EquipItemAnsPacketId, new Action<PacketBase>(this.EquipItemAnsPacketHandler));
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_UnequipItemAnsPacketId, new Action<PacketBase>(this.UnequipItemAnsPacketHandler));
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_SyncEquipItemNotifyPacketId, new Action<PacketBase>(this.SyncEquipItemNotifyHandler));
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_DeleteItemNotifyPacketId, new Action<PacketBase>(this.DeleteItemNotifyPacketHandler));

        //[버튼] 보류아이템 보기
        ShowEquipItem.SetOnChangeAction(OnChangeShowEquipItem);
        //[버튼] 닫기
        CloseListener.onClick = (go) =>
        {
            // Pops this additive page.
            M2.UI.PopAdditivePage(GetPageKind());
        };

        //[버튼] Item Info : 닫기
        EquipArrowInfo.EquipInfo.CloseListener.onClick = (go) =>
        {
            M2.UI.PopAdditivePage(GetPageKind());
        };
        //[버튼] Item Info : 해제하기
        EquipArrowInfo.EquipInfo.UnequipListener.onClick = OnClickUnequip;
        //[버튼] Item Info : 개발
        EquipArrowInfo.EquipInfo.DevelopListener.onClick = OnClickDevelop;
        //[버튼] Item Info : 잠금/해제 하기
        EquipArrowInfo.EquipInfo.LockListener.onClick = OnClickLock;
        // Lock and Unlock share one handler, since UpdateLock flips the current state.
        EquipArrowInfo.EquipInfo.UnlockListener.onClick = OnClickLock;
        //[버튼] Item Info : UI에 공개하기
        EquipArrowInfo.EquipInfo.ShareListener.onClick = OnClickShare;
        //[스와이프] Item Info -> drag
        EquipArrowInfo.EquipItemSlideListener.onDragStart = OnDragStartInventoryItemInfo;
        // Drag start stores the pointer x, and drag end compares against it to choose a direction.
        EquipArrowInfo.EquipItemSlideListener.onDragEnd = OnDragEndInventoryItemInfo;
        //[버튼] Item Info -> left
        EquipArrowInfo.EquipItemLeftArrowListener.onClick = OnClickEquipItemLeft;
        //[버튼] Item Info -> right
        EquipArrowInfo.EquipItemRightArrowListener.onClick = OnClickEquipItemRight;

        //[닫기] select equip info : 닫기
        SelectEquipInfo.CloseListener.onClick = (go) =>
        {
            SelectEquipRoot.SetActive(false);
        };
        //[버튼] select equip info : 장착하기
        SelectEquipInfo.EquipListener.onClick = OnClickSelectInfoEquip;
        //[버튼] select equip info : 개발
        SelectEquipInfo.DevelopListener.onClick = OnClickSelectInfoDevelop;
        //[버튼] select equip info : 잠금/해제 하기
        SelectEquipInfo.LockListener.onClick = OnClickSelectInfoLock;
        SelectEquipInfo.UnlockListener.onClick = OnClickSelectInfoLock;
        //[버튼] select equip info : UI에 공개하기
        SelectEquipInfo.ShareListener.onClick = OnClickSelectInfoShare;

        //[닫기] Dimmde Area
        SelectEquipDimmedAreaListener.onClick = (go) =>
        {
            // The dimmed area reuses the ESC logic, which only closes the candidate overlay.
            HandleEsc();
        };

        //[버튼] 아이템 드랍처
        ItemDropListener.onClick = OnClickItemDrop;
        //[버튼] 아이템 인벤토리 이동
        InventoryListener.onClick = OnclickInventory;

        // Registers HandleEsc for this page's object.
        ESCHandler.SetESCHandler(this.gameObject, HandleEsc);
    }
    private bool HandleEsc()
    {
        // Returns true only when it closed the candidate overlay; when the overlay is already
        // hidden it returns false and does nothing.
        if (SelectEquipRoot.activeSelf)
        {
            SelectEquipRoot.SetActive(false);
            return true;
        }

        return false;
    }

    //=============================================================
    //  변수 설정
    //=============================================================
    void ResetEquipData()
    {
        // Clears the equipped-id list and the current item together, so the viewer and the swipe
        // arrows agree.
        EquipList.Clear();
        mCurrentEquipData = null;
    }
    void SetCurrentEquipSlot()
    {
        // An equipped item's own slot wins over the slot the page was opened with, so swiping to
        // another item also changes the slot used for filtering.
        if(null == mCurrentEquipData)
        {
            mCurrentClassEquipSlot = mPageView.EquipSlotType;
        }
        else
        {
            // EquipSlot is narrowed to byte before the enum cast.
            mCurrentClassEquipSlot = (ClassEquipSlot)(byte)mCurrentEquipData.EquipSlot;
        }
    }
    void SetCurrentEquipData(long equipDbid)
    {
        // Reset comes first, so every early return below leaves an empty list and no current item.
        ResetEquipData();

        // A DB id of zero or below means nothing is selected.
        if(equipDbid <= 0)
        {
            return;
        }

        //=================================================================================
        // 장착 리스트
        //=================================================================================
        EquipOwnerType eOwnerType = (mPageView.BaseClassData.ClassEnum == BaseClassEnum.PCCLASS) ? EquipOwnerType.CHARACTER : EquipOwnerType.NPC;
        //장착중인 클래스카드 가저온다.
        EquipItem[] equipDatas = null;
        // PC data is looked up by ClassId and NPC data by DbId.
        if (eOwnerType == EquipOwnerType.CHARACTER)
        {
            equipDatas = mPageView.PlayerData.GetPcClassEquipDatas(mPageView.BaseClassData.ClassId);
        }
        else if (eOwnerType == EquipOwnerType.NPC)
        {
            equipDatas = mPageView.PlayerData.GetNpcEquipDatas(mPageView.BaseClassData.DbId);
        }

        //장착중인 아템이 없으면 리스트에서 제외시킨다.
        if (equipDatas == null || equipDatas.Length <= 0)
        {
            // When the owner has nothing equipped, the list stays empty and no item is selected.
            return;
        }

        //현재 장착중인 아템 구해서 DBID를 저장한다.
        int i, j;
        // equipDatas is indexed by slot enum value, and EquipList follows the display order of
        // mSlots, skipping empty slots. For example, non-null entries only at the indexes of
        // SLOT_RING and SLOT_MAIN give EquipList = [main id, ring id]. A slot whose value is past
        // the end of the array is skipped.
        for (i = 0; i < mSlots.Length; i++)
        {
            for (j = 0; j < equipDatas.Length; j++)
            {
                if (equipDatas[j] != null && (int)(mSlots[i]) == j)
                {
                    EquipList.Add(equipDatas[j].EquipItemDbId);
                    break;
                }
            }
        }

        //장착중인 아템 유무
        if (EquipList.Count <= 0)
        {
            mCurrentEquipData = null;
            return;
        }

        //장착중인 아템 위치 구함
        int currentIndex = -1;
        // There is no break, so if an id occurs more than once, the last match is used.
        for (i = 0; i < EquipList.Count; i++)
        {
            if ((long)EquipList[i] == equipDbid)
            {
                currentIndex = i;
            }
        }

        //장착중인 아템 데이터 구한다
        if (currentIndex >= 0)
        {
            // If equipDbid is not among the equipped ids, mCurrentEquipData stays null and the
            // viewer is hidden.
            mCurrentEquipData = mPageView.PlayerData.GetEquipDataByEquipItemDbId(EquipList[currentIndex]);
        }
    }
    void SetEquipableListData()
    {
        // The slot must be known before the drop data, the title and the type filter below are
        // computed.
        SetCurrentEquipSlot();
        SetItemEquipDropData();

        TitleLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_EQUIPMENTSELECT_TITLE, GItemHelper.GetEquipSlotDesc(mCurrentClassEquipSlot));

        //Item DB에서 카드리스트 가저온다.
        EquipableList.Clear();
        EquipOwnerType eOwnerType = (mPageView.BaseClassData.ClassEnum == BaseClassEnum.PCCLASS) ? EquipOwnerType.CHARACTER : EquipOwnerType.NPC;
        // The toggle value is passed through to the player's own list query.
        List<EquipItem> equipDatas = mPageView.PlayerData.GetEquipableItemList(ShowEquipItem.value);

        for (int i = 0; i < equipDatas.Count; i++)
        {
            EquipItem data = equipDatas[i];

            //보여지지 않는 설정이면 제외
            if (false == ShowEquipItem.value
                && mPageView.PlayerData.IsPresetEquipmentPcClassData(data.EquipItemDbId))
            {
                continue;
            }

            //이미 소유한 카드는 제외한다.
            if (data.IsMine(eOwnerType, mPageView.BaseClassData.DbId))
            {
                continue;
            }

            //아이템의 장비 부위와 내가 체크했던 장비 부위를 분류해서 맞는 리스트를 만든다.
            if (false == GItemHelper.IsCorrectType(mCurrentClassEquipSlot, data.EquipType))
            {
                continue;
            }

            // Beyond the type check, the owner must accept the item table id in this slot; PCs are
            // checked by ClassId and NPCs by DbId.
            if (mPageView.BaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
            {
                //Check whether the EquipItem can be equipped to PcClass
                if (mPageView.PlayerData.IsPcEquipableSlot(mPageView.BaseClassData.ClassId, data.ItemTableId, mCurrentClassEquipSlot))
                {
                    // The key is the item's power and is used for sorting.
                    EquipableList.Add(GStatHelper.GetItemPower(data), data);
                }
            }
            else //npc
            {
                if (mPageView.PlayerData.IsNpcEquipableSlot(mPageView.BaseClassData.DbId, data.ItemTableId, mCurrentClassEquipSlot))
                {
                    EquipableList.Add(GStatHelper.GetItemPower(data), data);
                }
            }
        }

        //sort card by combat power
        EquipableList.Sort(SortCombatPower);
    }
    /// <summary>
    /// Sorts in descending order: for keys 120 and 80 it returns -1, so 120 comes first. Equal keys
    /// return 0.
    /// </summary>
    int SortCombatPower(KeyValuePair<int, EquipItem> xData, KeyValuePair<int, EquipItem> yData)
    {
        if (xData.Key > yData.Key)
        {
            return -1;
        }
        else if (xData.Key < yData.Key)
        {
            return 1;
        }

        return 0;
    }
    void SetEquipableData(long itemDbId)
    {
        // An id of zero or below clears the candidate; otherwise the lookup result is stored,
        // which may be null if the player no longer has the item.
        if (itemDbId > 0)
        {
            mEquipableData = mPageView.PlayerData.GetEquipDataByEquipItemDbId(itemDbId);
        }
        else
        {
            mEquipableData = null;
        }
    }
    /// <summary>
    /// Maps the current slot to a column of the acquisition table row for the class name, and
    /// stores that column's string.
    /// </summary>
    void SetItemEquipDropData()
    {
        mItemEquipDropType = string.Empty;

        string myClass;

        myClass = mPageView.BaseClassData.Class.ToString();

        Item_Equipment_Acquisition_Define_Data classdata = M2TableDB.Item_Equipment_Acquisition_Define.GetDataByCLASS(myClass);

        // An ID of zero or below means no row for this class, so the drop type stays empty.
        if (classdata.ID <= 0)
            return;

        // Slots without a case leave the drop type empty.
        switch (mCurrentClassEquipSlot)
        {
            case ClassEquipSlot.SLOT_MAIN:
                mItemEquipDropType = classdata.MAIN;
                break;
            case ClassEquipSlot.SLOT_SUB:
                mItemEquipDropType = classdata.SUB;
                break;
            case ClassEquipSlot.SLOT_ARMOR:
                mItemEquipDropType = classdata.ARMOR;
                break;
            case ClassEquipSlot.SLOT_NECKLACE:
                mItemEquipDropType = classdata.NECKLACE;
                break;
            case ClassEquipSlot.SLOT_EARRING:
                mItemEquipDropType = classdata.EARRING;
                break;
            case ClassEquipSlot.SLOT_RING:
                mItemEquipDropType = classdata.RING;
                break;
            case ClassEquipSlot.SLOT_BELT:
                mItemEquipDropType = classdata.BELT;
                break;
            case ClassEquipSlot.SLOT_HARVEST:
                mItemEquipDropType = classdata.HARVEST;
                break;
            case ClassEquipSlot.SLOT_LOOK_ARMOR:
                mItemEquipDropType = classdata.LOOK_ARMOR;
                break;
            case ClassEquipSlot.SLOT_LOOK_WING:
                mItemEquipDropType = classdata.LOOK_WING;
                break;
        }
    }

    //=============================================================
    //  UI 초기화
    //=============================================================
    public void UpdateUI()
    {
        // Draws the viewer first, then the list, the candidate overlay, the toggle and the drop
        // button.
        UpdateEquipItemUI();
        UpdateEquipableListUI();
        UpdateEquipableUI();
        UpdateShowEquipItem();
        UpdateItemEquipDropListener();
    }

    void UpdateEquipItemUI()
    {
        // The current item is checked again against the player, so an item that was deleted hides
        // the viewer.
        if (null == mCurrentEquipData || null == mPageView.PlayerData.GetEquipDataByEquipItemDbId(mCurrentEquipData.EquipItemDbId))
        {
            EquipItemInfoRoot.SetActive(false);
        }
        else
        {
            //Item Info Viewer
            EquipItemInfoRoot.SafeSetActive(true);
            // The info widget is cleared before it is filled, so fields from a previously shown
            // item do not remain.
            EquipArrowInfo.EquipInfo.SetEmpty();
            EquipArrowInfo.EquipInfo.EquipItemDbId = mCurrentEquipData.EquipItemDbId;
            EquipArrowInfo.EquipInfo.SetEquipDescWithEquipSetEffect(mCurrentEquipData, mPageView.PlayerData, mPageView.BaseClassData);
            // Lock, equip/unequip and develop controls are set up only for the local player's own
            // items.
            if(mPageView.PlayerData.IsMine())
            {
                EquipArrowInfo.EquipInfo.SetItemLock(mCurrentEquipData.Lock);
                EquipArrowInfo.EquipInfo.CheckEquipNUnequipListener(true);
                EquipArrowInfo.EquipInfo.CheckDevelopListener();
                EquipArrowInfo.EquipInfo.SetEquipItemOnwer(mCurrentEquipData);
            }
            EquipArrowInfo.EquipInfo.SetItemTitle(M2Util.OutputString(M2StrID.PAGE_EQUIPMENTSELECT_ITEMINFO_EQUIP_TITLE));
            // The viewer's close button is shown only when looking at another player's data.
            GameObjectExt.SafeSetActive(EquipArrowInfo.EquipInfo.CloseListener, !mPageView.PlayerData.IsMine() );

            //Item Swipe Arrow
            EquipArrowInfo.ShowArrow(EquipList.Count);

            EquipArrowInfo.EquipInfo.UpdateDevelopIndicator();
        }
    }

    void OnDragStartInventoryItemInfo(GameObject obj)
    {
        EquipArrowInfo.SetDragX(Input.mousePosition.x);
    }
    void OnDragEndInventoryItemInfo(GameObject obj)
    {
        // Pointer travel since drag start, in screen pixels. For example, going from x=200 to
        // x=150 gives -50, which is below -3 and goes left. Any other result, including a small
        // move of 2, goes the other way.
        var diffDragX = Input.mousePosition.x - EquipArrowInfo.DragX;
        float swipeThreshold = 3f;

        if (diffDragX < -swipeThreshold)
        {
            //left
            EquipArrowInfo.RefreshItemInfo(false, diffDragX, mCurrentEquipData.EquipItemDbId, EquipList, mPageView.PlayerData, UpdateSwipeUI);
        }
        else
        {
            //right
            EquipArrowInfo.RefreshItemInfo(true, diffDragX, mCurrentEquipData.EquipItemDbId, EquipList, mPageView.PlayerData, UpdateSwipeUI);
        }
    }
    public void OnClickEquipItemLeft(GameObject obj)
    {
        // The left arrow passes (true, 100), like a rightward drag, and the right arrow passes
        // (false, -100). Both refresh through UpdateSwipeUI.
        EquipArrowInfo.RefreshItemInfo(true, 100, mCurrentEquipData.EquipItemDbId, EquipList, mPageView.PlayerData, UpdateSwipeUI);
    }
    public void OnClickEquipItemRight(GameObject obj)
    {
        EquipArrowInfo.RefreshItemInfo(false, -100, mCurrentEquipData.EquipItemDbId, EquipList, mPageView.PlayerData, UpdateSwipeUI);
    }
    void UpdateEquipableListUI()
    {
        NoneEquipInfo.SetActive(EquipableList.Count <= 0);
        // RecyclingContent is sorted alphabetically here; EquipableList keeps its power order.
        RecyclingContent.SortAlphabetically();
    }
    void UpdateEquipableUI()
    {
        // The overlay is hidden when there is no candidate or the player no longer has it.
        if (null == mEquipableData || null == mPageView.PlayerData.GetEquipDataByEquipItemDbId(mEquipableData.EquipItemDbId))
        {
            SelectEquipRoot.SetActive(false);
        }
        else
        {
            // Content is only filled while the overlay is visible; OnClickEquipInfo activates it
            // before calling this.
            if (SelectEquipRoot.activeSelf)
            {
                //select equip info
                SelectEquipInfo.SetEmpty();
                SelectEquipInfo.EquipItemDbId = mEquipableData.EquipItemDbId;
                SelectEquipInfo.SetEquipDescWithEquipSetEffect(mEquipableData, mPageView.PlayerData, mPageView.BaseClassData);
                if (mPageView.PlayerData.IsMine())
                {
                    SelectEquipInfo.SetEquipItemOnwer(mEquipableData);
                    SelectEquipInfo.SetItemLock(mEquipableData.Lock);
                    SelectEquipInfo.CheckEquipNUnequipListener(true);
                    SelectEquipInfo.CheckDevelopListener();
                    // A candidate is not on this owner, so Equip is shown and Unequip and Sell are
                    // hidden.
                    GameObjectExt.SafeSetActive(SelectEquipInfo.EquipListener, true);
                    GameObjectExt.SafeSetActive(SelectEquipInfo.UnequipListener, false);
                    GameObjectExt.SafeSetActive(SelectEquipInfo.SellListener, false);
                    SelectEquipInfo.UpdateDevelopIndicator();
                }
            }
        }
    }
    void UpdateShowEquipItem()
    {
        // Other players' pages never show the toggle.
        if (false == mPageView.PlayerData.IsMine()) //이 정보는 내 정보만 본다.
        {
            this.ShowEquipItem.gameObject.SetActive(false);
        }
        else
        {
            this.ShowEquipItem.gameObject.SetActive(true);
            // The toggle is restored from the player's saved setting.
            this.ShowEquipItem.value = mPageView.PlayerData.GetShowEquipItem();
        }
    }
    /// <summary>
    /// Swipe callback. The new current item can belong to another slot, so the list is refiltered
    /// and the candidate is cleared.
    /// </summary>
    public void UpdateSwipeUI(long dbid)
    {
        mCurrentEquipData = mPageView.PlayerData.GetEquipDataByEquipItemDbId(dbid);

        UpdateEquipItemUI();

        SetEquipableListData();

        UpdateEquipableListUI();

        mEquipableData = null;
        SelectEquipRoot.SetActive(false);
    }
    void UpdateItemEquipDropListener()
    {
        // The button is enabled only when the drop type passes the helper's null, empty or zero
        // check.
        GUIHelper.UpdateButtonEnable(ItemDropListener, !StringExt.IsNullOrEmtpyOrZero(mItemEquipDropType));
    }

    //=============================================================
    //  UI 컴포넌트에 연결된 Callback Method
    //=============================================================
    public void OnClickEquip(GameObject obj)
    {
        // The clicked row's data comes from the bundle component on a parent object.
        var item = obj.GetComponentInParent<UIEquipmentSelectBundleData>();

        EquipItem itemData = item.EquipItemData;

        SendEquipPacket(itemData);
    }
    public void OnClickSelectInfoEquip(GameObject obj)
    {
        SendEquipPacket(mEquipableData);
    }

    //장착패킷 전송
    public void SendEquipPacket(EquipItem equipData)
    {   
        // A null item sends nothing.
        if (equipData == null)
        {
            return;
        }

        BasePlayer player = mPageView.PlayerData;

        // The slot stays COUNT if ClassEnum matches neither case.
        ClassEquipSlot slot = ClassEquipSlot.COUNT;

        switch (mPageView.BaseClassData.ClassEnum)
        {
            case BaseClassEnum.PCCLASS:
                // An item that can be dual-wielded may go into main or sub. If the page was opened
                // on SLOT_MAIN or SLOT_SUB, that slot is used. Otherwise the item goes to the
                // first empty hand, and to main when both hands are filled.
                if (player.IsPcDualable(mPageView.BaseClassData.ClassId, equipData.ItemTableId))
                {
                    //장착중인 손에 든아이템
                    EquipItem mainData = player.GetPcClassEquipDataByClassId(mPageView.BaseClassData.ClassId, ClassEquipSlot.SLOT_MAIN);
                    EquipItem subData = player.GetPcClassEquipDataByClassId(mPageView.BaseClassData.ClassId, ClassEquipSlot.SLOT_SUB);

                    //Equipable slot to equip (main, sub 데탈 가능 하므려 체크한다.)
                    if (mCurrentClassEquipSlot == ClassEquipSlot.SLOT_MAIN)
                    {
                        slot = ClassEquipSlot.SLOT_MAIN;
                    }
                    else if (mCurrentClassEquipSlot == ClassEquipSlot.SLOT_SUB)
                    {
                        slot = ClassEquipSlot.SLOT_SUB;
                    }
                    else
                    {
                        if (mainData == null)
                        {
                            slot = ClassEquipSlot.SLOT_MAIN;

                        }
                        else if (subData == null)
                        {
                            slot = ClassEquipSlot.SLOT_SUB;
                        }
                        else
                        {
                            slot = ClassEquipSlot.SLOT_MAIN;
                        }
                    }
                }
                else
                {
                    // Other items use the slot given by the item table.
                    slot = GItemHelper.GetEquipableSlot(equipData.ItemTableId);
                }
                break;
            case BaseClassEnum.NPC:
                // NPCs follow the same hand rule, looked up by DbId.
                if (player.IsNpcDualable(mPageView.BaseClassData.DbId, equipData.ItemTableId))
                {
                    EquipItem mainData = player.GetNpcEquipData(mPageView.BaseClassData.DbId, ClassEquipSlot.SLOT_MAIN);
                    EquipItem subData = player.GetNpcEquipData(mPageView.BaseClassData.DbId, ClassEquipSlot.SLOT_SUB);

                    // Equipable slot to equip(main, sub 데탈 가능 하므려 체크한다.)
                    if (mCurrentClassEquipSlot == ClassEquipSlot.SLOT_MAIN)
                    {
                        slot = ClassEquipSlot.SLOT_MAIN;
                    }
                    else if (mCurrentClassEquipSlot == ClassEquipSlot.SLOT_SUB)
                    {
                        slot = ClassEquipSlot.SLOT_SUB;
                    }
                    else
                    {
                        if (mainData == null)
                        {
                            slot = ClassEquipSlot.SLOT_MAIN;

                        }
                        else if (subData == null)
                        {
                            slot = ClassEquipSlot.SLOT_SUB;
                        }
                        else
                        {
                            slot = ClassEquipSlot.SLOT_MAIN;
                        }
                    }
                }
                else
                {
                    slot = GItemHelper.GetEquipableSlot(equipData.ItemTableId);
                }
                break;
        }
        
        //create equip paket
        CGPacket.CGEquipItemReqPacket pkt = new CGPacket.CGEquipItemReqPacket();
        // DbId is sent as the owner for both PCs and NPCs; Type tells the server which kind it is.
        pkt.EquipOwner = mPageView.BaseClassData.DbId;
        pkt.Type = (mPageView.BaseClassData.ClassEnum == BaseClassEnum.PCCLASS) ? EquipOwnerType.CHARACTER : EquipOwnerType.NPC;
        pkt.ItemId = equipData.EquipItemDbId;
        pkt.EquipSlot = (byte)slot;

        // Local data is not changed here; the page closes only when the success answer arrives.
        GGameServer.Instance.Send(pkt);
    }

    public void OnClickEquipInfo(GameObject obj)
    {
        var item = obj.GetComponentInParent<UIEquipmentSelectBundleData>();

        EquipItem itemData = item.EquipItemData;

        // Rows without item data are ignored.
        if (itemData == null)
            return;

        SetEquipableData(itemData.EquipItemDbId);

        //View EqupDescList
        SelectEquipRoot.SafeSetActive(true);
        // The overlay must be active before this call, or UpdateEquipableUI skips filling it.
        UpdateEquipableUI();
    }

    void OnClickUnequip(GameObject obj)
    {
        // Nothing can be unequipped without an item in the viewer.
        if (mCurrentEquipData == null)
        {
            return;
        }

        // The item is read from the id the viewer shows, and only its slot goes into the request.
        long itemDbId = EquipArrowInfo.EquipInfo.EquipItemDbId;
        EquipItem itemData = mPageView.PlayerData.GetEquipDataByEquipItemDbId(itemDbId);

        //Create ReqPacket
        CGPacket.CGUnequipItemReqPacket pkt = new CGPacket.CGUnequipItemReqPacket();
        pkt.EquipOwner = mPageView.BaseClassData.DbId;
        pkt.Type = (mPageView.BaseClassData.ClassEnum == BaseClassEnum.PCCLASS) ? EquipOwnerType.CHARACTER : EquipOwnerType.NPC;
        pkt.ClassEquipSlot = (byte)itemData.EquipSlot;

        GGameServer.Instance.Send(pkt);
    }

    void OnClickDevelop(GameObject obj)
    {
        if (mCurrentEquipData == null)
            return;

        // The develop indicator is removed before the develop page opens.
        EquipArrowInfo.EquipInfo.RemoveDevelopIndicator();

        var pageData = new PageItemDevelop.PageData(PageItemDevelop.TabType.LEVELUP_TAB, mCurrentEquipData.EquipItemDbId);
        // Returning from the pushed page triggers OnChangePage, which rebuilds only if a
        // notification arrived meanwhile.
        M2.UI.PushAdditivePage(UIPageKind.Page_Item_Develop, pageData);
    }
    void OnClickSelectInfoDevelop(GameObject obj)
    {
        if (mEquipableData == null)
            return;

        SelectEquipInfo.RemoveDevelopIndicator();

        var pageData = new PageItemDevelop.PageData(PageItemDevelop.TabType.LEVELUP_TAB, mEquipableData.EquipItemDbId);
        M2.UI.PushAdditivePage(UIPageKind.Page_Item_Develop, pageData);
    }

    void OnClickLock(GameObject obj)
    {
        // After toggling, the opener's callback is invoked so it can redraw its own lock state.
        this.UpdateLock(mCurrentEquipData, EquipArrowInfo.EquipInfo);

        if (mPageView.UpdateAction != null)
        {
            mPageView.UpdateAction.Invoke();
        }
    }
    void OnClickSelectInfoLock(GameObject obj)
    {
        // The candidate's lock change is also redrawn in the overlay and the list.
        this.UpdateLock(mEquipableData, SelectEquipInfo);
        this.UpdateEquipableUI();
        this.UpdateEquipableListUI();
    }
    void UpdateLock(EquipItem equipData, UIItemInfo itemInfo)
    {
        // Does nothing for a null item or a null widget.
        if(null == equipData || null == itemInfo)
        {
            return;
        }

        bool sw = !equipData.Lock;

        // The lock is flipped on the local item object; no packet is sent for it here.
        equipData.Lock = sw;

        // The sell button depends on the lock only for items in the inventory.
        if (equipData.OwnerType == EquipOwnerType.INVENTORY)
        {
            itemInfo.CheckSellListener();
        }
        // The viewer is redrawn even when the candidate was the one changed.
        this.UpdateEquipItemUI();

        //Update the lock info of cardDatas
        mPageView.PlayerData.SaveItemLocks();
    }

    void OnClickShare(GameObject obj)
    {
        if (mCurrentEquipData == null)
            return;

        // Opens the share page for the equipped item's DB id.
        PageBoastItem.PageData pageData = new PageBoastItem.PageData(mCurrentEquipData.EquipItemDbId);
        M2.UI.PushAdditivePage(UIPageKind.Page_BoastItem, pageData);
    }
    void OnClickSelectInfoShare(GameObject obj)
    {
        if (mEquipableData == null)
            return;

        PageBoastItem.PageData pageData = new PageBoastItem.PageData(mEquipableData.EquipItemDbId);
        M2.UI.PushAdditivePage(UIPageKind.Page_BoastItem, pageData);
    }

    void OnclickInventory(GameObject obj)
    {
        // Closes character select, character info and this page, then opens the inventory on the
        // equipment tab.
        M2.UI.PopAdditivePage(UIPageKind.Page_CharacterSelect);
        M2.UI.PopAdditivePage(UIPageKind.Page_CharacterInfo);
        M2.UI.PopAdditivePage(UIPageKind.Page_Equipment_Select);
        PageItemInventory.PageData pageData = new PageItemInventory.PageData(PageItemInventory.TabType.EQUIP_ITEM);
        M2.UI.PushAdditivePage(UIPageKind.Page_ItemInventory, pageData);
    }

    void OnClickItemDrop(GameObject obj)
    {
        // Mirrors the button's enable check.
        if (StringExt.IsNullOrEmtpyOrZero(mItemEquipDropType))
            return;

        // Rows are visited in table order. A NONE row aborts, a DIALOG row opens at once, and a
        // STAGE row opens its shortcut only if that stage is cleared.
        List<Item_Equipment_Acquisition_Data> datas = M2TableDB.Item_Equipment_Acquisition.SelectByEQUIP_TYPE(mItemEquipDropType);

        if (datas == null || datas.Count <= 0)
            return;

        bool Ischeck = true;
        for (int i = 0; i < datas.Count; ++i)
        {
            // A value that cannot be parsed becomes NONE, which ends the search.
            ItemDropShortcutType type = M2EnumHelper.ToEnumFast(datas[i].ITEM_DROP_SHORTCUT, ItemDropShortcutType.NONE);
            if (type == ItemDropShortcutType.NONE)
            {
                return;
            }

            if (type == ItemDropShortcutType.STAGE)
            {
                Ischeck = Player.Instance.IsClearStage(datas[i].VALUE);

                if (Ischeck)
                {
                    GItemHelper.ItemDropShortcut(type, datas[i].VALUE, datas[i].VALUE_INT);
                    return;
                }

            }
            else if (type == ItemDropShortcutType.DIALOG)
            {
                GItemHelper.ItemDropShortcut(type, datas[i].VALUE, datas[i].VALUE_INT);
                return;
            }
        }

        // Ischeck reflects only the last STAGE row checked. For example, with rows [STAGE a, STAGE
        // b] and neither cleared, the dialog below opens with b's VALUE as its key.
        if (!Ischeck)
        {
            //막연계 + 다이얼로그 순이여야함.
            string dialogKey = datas[datas.Count - 1].VALUE;
            // The last row's VALUE is used as the dialog key.
            Player.Instance.IsClearStageShowDialog(dialogKey);
        }
    }

    /// <summary>
    /// 발견되지 않은 장비 아이템 보이기 Switch
    /// </summary>
    void OnChangeShowEquipItem()
    {
        // The choice is saved on the player so that UpdateShowEquipItem restores it later.
        mPageView.PlayerData.SetShowEquipItem(ShowEquipItem.value);

        // The candidate may be filtered out, so it is dropped and its overlay closed before the
        // rebuild.
        mEquipableData = null;
        SelectEquipRoot.SetActive(false);

        SetEquipableListData();

        UpdateUI();
    }

    //=============================================================
    //  protocol
    //=============================================================
    void EquipItemAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCEquipItemAnsPacket Packet = recvedPacket as CGPacket.GCEquipItemAnsPacket;

        // Only a success answer closes the page; on failure it stays open and is not refreshed
        // here.
        if (Packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }
    void UnequipItemAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCUnequipItemAnsPacket Packet = recvedPacket as CGPacket.GCUnequipItemAnsPacket;

        if (Packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // Same rule as equip: only a success answer pops the page.
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

    /// <summary>
    /// Set by the two notification handlers below, consumed in OnChangePage and reset in
    /// SetPageData.
    /// </summary>
    bool mUIDirty = false;
    private void SyncEquipItemNotifyHandler(PacketBase recvedPacket)
    {
        // Only marks the page dirty; the rebuild waits for OnChangePage.
        mUIDirty = true;
    }
    private void DeleteItemNotifyPacketHandler(PacketBase recvedPacket)
    {
        // A deleted item may be the current one or the candidate, so the next rebuild looks both
        // up again.
        mUIDirty = true;
    }
}
