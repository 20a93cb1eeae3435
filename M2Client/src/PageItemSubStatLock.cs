/*
 * Lets the player choose sub stats of one equipment item to lock or unlock, paying one lock item
 * per changed sub stat. Initialize loads the target item and lock item, fills the slots and wires
 * their clicks. Each click toggles a slot, records its index in mLockSelectIndex and reruns
 * UpdateUI. UpdateUI counts slots whose state differs from the item's stored IsLock flag and
 * checks that count against the owned amount. Confirm sends the selected indexes to the game
 * server; on a successful answer the page reports which stats were locked and unlocked, then
 * closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using M2Network;
using M2Share.Packet.CGPacket;
using SytaVia;
using M2Client;
using M2;
using CGPacket = M2Share.Packet.CGPacket;
using EquipItem = M2Client.EquipItem;

public class PageItemSubStatLock : PageViewWithPageWindow
{
    public class PageData : PageBaseData
    {
        public M2Int64 TargetEquipId = 0L;
        public M2Int LockItemTableId = 0;

        public PageData(M2Int64 targetEquipId, M2Int lockItemTableId)
            : base(UIPageKind.Page_Item_Sub_Stat_Lock)
        {
            TargetEquipId = targetEquipId;
            LockItemTableId = lockItemTableId;
        }
    }


    public UISlot LockSubStatItemSlot;
    public UIPropertyGoodsLabel LockSubStatItemCount;
    public UISlot TagetEquipItemSlot;
    public UISubStatLockSlot[] SubStatLockSlot;
    public UIEventListener[] SubStatLockSlotListener;
    public UILabel Desc;

    public UIEventListener Confrim;
    public UIEventListener Cancel;

    /// <summary>
    /// Filled from PageData before enable; Initialize reads it together with mFeedItemTableId.
    /// </summary>
    private M2Int64 mTargetEquipItemDbId;
    private EquipItem mTargetItem;
    /// <summary>
    /// One flag per sub stat slot, true when that slot's lock state differs from the stored one;
    /// sized for four slots and refreshed by UpdateUI.
    /// </summary>
    private bool[] mChangeLockState = new bool[4];
    /// <summary>
    /// Indexes of slots clicked an odd number of times; these are what the request sends.
    /// </summary>
    private List<M2Int> mLockSelectIndex = new List<M2Int>();
    private M2Int mFeedItemTableId;
    /// <summary>
    /// Number of lock items the current selection costs; mSubStatLock is true when the player owns
    /// at least that many.
    /// </summary>
    private int mStoneUseCount;
    private bool mSubStatLock;

    /// <summary>
    /// Stat names gathered on a successful answer, used for the locked and unlocked messages.
    /// </summary>
    private List<string> mChangeLockStateList = new List<string>();
    private List<string> mChangeUnlockStateList = new List<string>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Item_Sub_Stat_Lock;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        PageItemSubStatLock.PageData data = pageData as PageItemSubStatLock.PageData;
        mTargetEquipItemDbId = data.TargetEquipId;
        mFeedItemTableId = data.LockItemTableId;
    }

    public override void OnPostEnable()
    {
        Initialize();
    }

    public override void OnPostDisable()
    {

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
    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.ITEM_DEVELOP_POWER_UP_SUB_STAT_LOCK_BUTTON, StringType.UI);
        }
    }

    private void Awake()
    {
        Confrim.onClick = OnClickConfrim;

        Cancel.onClick = (go) =>
        {
            M2.UI.PopAdditivePage(GetPageKind());
        };

        LockSubStatItemCount.ValueLabel.alignment = NGUIText.Alignment.Automatic;
    }

    public void Initialize()
    {
        // Resets per-visit state so selections and messages from an earlier opening do not carry
        // over.
        mChangeLockStateList.Clear();
        mChangeUnlockStateList.Clear();
        mLockSelectIndex.Clear();
        Array.Clear(mChangeLockState, 0, mChangeLockState.Length);



        mTargetItem = Player.Instance.GetEquipDataByEquipItemDbId(mTargetEquipItemDbId);
        // If the target item or lock item is not found, setup stops before the slots are filled
        // and the cost is computed.
        if (mTargetItem == null)
        {
            return;
        }

        TagetEquipItemSlot.SetItemByEquipDbData(mTargetItem);

        Item_Data itemData = M2TableDB.Item.GetDataByID(mFeedItemTableId);
        if (itemData == null)
        {
            return;
        }

        LockSubStatItemSlot.SetItemByItemTableData(itemData);
        GItemHelper.UpdateSubStatLabelForSubStatLock(mTargetItem, SubStatLockSlot);

        for (int i = 0; i < SubStatLockSlotListener.Length; ++i)
        {
            SubStatLockSlotListener[i].onClick = OnClickLock;
        }
        UpdateUI();
    }

    public void UpdateUI()
    {
        mStoneUseCount = 0;

        // Recounts from scratch on each call. Example: three sub stats all stored as unlocked,
        // with slots 0 and 2 toggled to locked, set two flags and make mStoneUseCount 2.
        for (int i = 0; i < SubStatLockSlot.Length; ++i)
        {
            // Slots beyond the item's sub stat count are not compared.
            if (mTargetItem.ItemSubStatInfoList.Count > i)
            {
                if (SubStatLockSlot[i].Lock != (mTargetItem.ItemSubStatInfoList[i].IsLock == 1))
                {
                    mChangeLockState[i] = true;
                    ++mStoneUseCount;
                }
                else
                {
                    mChangeLockState[i] = false;
                }
            }
        }

        int useCount = mStoneUseCount;
        int asset = Player.Instance.GetAsset(mFeedItemTableId);
        string ownCount = GUIHelper.GetLabelByNumberFormat(asset);

        // Example: a cost of 2 with 1 owned sets mSubStatLock false, so confirm shows the shortage
        // dialog instead of sending.
        mSubStatLock = useCount <= asset;
        LockSubStatItemCount.SetValue(SytaVia.ItemCategory.LOCKSTAT, mFeedItemTableId, useCount, true, true);
    }

    public void OnClickLock(GameObject obj)
    {
        UISubStatLockSlot slot = obj.GetComponent<UISubStatLockSlot>();

        // Finds the clicked slot by reference, then flips its lock state, check mark and icon
        // together.
        for (int i = 0; i < SubStatLockSlot.Length; ++i)
        {
            if (SubStatLockSlot[i] == slot)
            {
                // Clicking a slot twice removes its index again, so the list holds only slots
                // toggled an odd number of times.
                if (mLockSelectIndex.Contains(i))
                {
                    mLockSelectIndex.Remove(i);
                }
                else
                {
                    mLockSelectIndex.Add(i);
                }

                SubStatLockSlot[i].Lock = !SubStatLockSlot[i].Lock;

                SubStatLockSlot[i].Check.SafeSetActive(!SubStatLockSlot[i].Check.gameObject.activeSelf);

                if (SubStatLockSlot[i].Lock == false)
                {
                    SubStatLockSlot[i].BackGround.spriteName = "BG_LIST_001";
                    SubStatLockSlot[i].LockIcon.spriteName = "ICON_LOCK_03";
                }
                else
                {
                    SubStatLockSlot[i].BackGround.spriteName = "BG_LIST_001";
                    SubStatLockSlot[i].LockIcon.spriteName = "ICON_LOCK_04";
                }
            }
        }

        UpdateUI();
    }

    public void OnClickConfrim(GameObject obj)
    {
        // Confirm needs at least one toggled slot.
        if (mLockSelectIndex.Count == 0)
        {
            NotifyMgr.Instance.AddNotifyData(
                    new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_LOCKSUBSTAT_RESTRICTION_2, StringType.UI), DialogButtonType.ONE_BUTTON));
            return;
        }

        // When the owned count is below the cost, a two-button dialog explains the restriction,
        // and its positive button jumps through the quest shortcut instead of sending the request.
        if (mSubStatLock == false)
        {
            SystemDialogData systemDialogData = new SystemDialogData(
                M2Util.OutputString(M2StrID.ITEM_DEVELOP_LOCKSUBSTAT_RESTRICTION_1, StringType.UI),
                DialogButtonType.TWO_BUTTON,
                DialogType.NORMAL,
                PriorityType.DIALOG_PRIORITY,
                (go) =>
                {
                    GQuestHelper.QuestShortcut(QuestShortcutType.WORLDMAP_TOWNPVP_ROOT);
                }
            );
            systemDialogData.PositiveLabel = M2Util.OutputString(M2StrID.DEFEATGUIDE_SHORTCUT, StringType.UI);

            NotifyMgr.Instance.AddNotifyData(systemDialogData);

            return;
        }

        CGUseLockSubStatItemReqPacket packet = new CGUseLockSubStatItemReqPacket();
        packet.TargetItemId = mTargetEquipItemDbId;
        packet.UseTableId = mFeedItemTableId;
        packet.SelectIndex = new List<Int32>();
        for (int i = 0; i < mLockSelectIndex.Count; ++i)
        {
            packet.SelectIndex.Add(mLockSelectIndex[i]);
        }
        // The reply is routed to HandlePacket.
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket totalPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        // The reply bundles several results; only the sub stat lock answer is acted on and the
        // rest are passed over.
        for (int i = 0; i < totalPacket.ResultList.Count; ++i)
        {
            PacketBase packet = totalPacket.ResultList[i];

            switch (packet.PacketId)
            {
                case (int)CGPacket.CGPacketId.GC_UseLockSubStatItemAnsPacketId:
                    UseLockSubStatItemAnsPacketHandler(packet);
                    break;
            }
        }
    }

    private void UseLockSubStatItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUseLockSubStatItemAnsPacket packet = recvedPacket as GCUseLockSubStatItemAnsPacket;

        // On success, each changed slot's current lock state decides whether its stat name goes
        // into the locked or unlocked message; any other code leaves the page open with nothing
        // shown.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            for (int i = 0; i < mChangeLockState.Length; ++i)
            {
                if (mChangeLockState[i] == true)
                {
                    if (SubStatLockSlot[i].Lock)
                    {
                        mChangeLockStateList.Add(
                            GStatHelper.GetStatTypeString(mTargetItem.ItemSubStatInfoList[i].SubStatTableId));
                    }
                    else
                    {
                        mChangeUnlockStateList.Add(
                            GStatHelper.GetStatTypeString(mTargetItem.ItemSubStatInfoList[i].SubStatTableId));
                    }
                }
            }

            String ChangeStr = GetChangeString(M2Util.OutputString(M2StrID.ITEM_CHANGE_LOCK, StringType.UI), mChangeLockStateList);
            String ChangeFailStr = GetChangeString(M2Util.OutputString(M2StrID.ITEM_CHANGE_UNLOCK, StringType.UI), mChangeUnlockStateList);

            // Each message appears only if its list has entries.
            if (mChangeLockStateList.Count != 0)
            {
                SystemMessageData.Create(ChangeStr, SystemMessageType.NORMAL).Show(false);
            }
            if (mChangeUnlockStateList.Count != 0)
            {
                SystemMessageData.Create(ChangeFailStr, SystemMessageType.NORMAL).Show(false);
            }

            M2.UI.PopAdditivePage(GetPageKind());
        }

    }
    /// <summary>
    /// Puts each name in parentheses inside angle brackets after the base text. Example: base "X"
    /// with ["A", "B"] gives "X&lt;(A), (B)&gt;"; an empty list gives "X&lt;&gt;".
    /// </summary>
    public String GetChangeString(String basicString, List<String> stateList)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder(basicString);
        sb.Append("<");
        for (int i = 0; i < stateList.Count; i++)
        {
            sb.Append("(");
            sb.Append(stateList[i]);
            sb.Append(")");
            if (i + 1 != stateList.Count)
                sb.Append(", ");
        }
        sb.Append(">");

        return sb.ToString();
    }
}
