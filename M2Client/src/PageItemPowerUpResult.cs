/*
 * Shows a before-and-after comparison of one equipment item after a power-up or a rarity change,
 * and sends the player's accept or reject to the game server. SetPageData stores the target equip
 * id, the result sub-stats, a GUID string and an optional rarity, and Initialize reads those
 * fields when the page is enabled. Initialize looks up the player's current item, clones it,
 * applies the result to the clone, and fills both slots and both stat rows. A rarity of -1 selects
 * the power-up flow, and any other value selects the rarity-change flow; that choice decides both
 * the labels shown and the request packet sent. Confirm, cancel, ESC and window close all send a
 * request carrying the GUID. On a successful answer the page queues a cutscene or calls the shop
 * check, then removes itself.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using UnityEngine;
using M2Share.Packet;
using M2;
using EquipItem = M2Client.EquipItem;

public class PageItemPowerUpResult : PageViewWithPageWindow
{
    /// <summary>
    /// Inputs for the page. The default rarity of -1 marks a power-up result, and any other value
    /// marks a rarity-change result.
    /// </summary>
    public class PageData : PageBaseData
    {
        public List<ItemSubStatInfo> ResultItemSubStatInfoList;
        public string GUIDString;
        public ItemRarity ResultGeneratedRarity;
        public M2Int64 TargetEquipId = (M2Int64)0L;

        public PageData(M2Int64 targetEquipId, List<ItemSubStatInfo> resultItemSubStatInfoList, string guidString, ItemRarity resultGeneratedRarity = (ItemRarity)(-1)) : base(UIPageKind.Page_Item_PowerUp_Result)
        {
            this.TargetEquipId = targetEquipId;
            this.ResultItemSubStatInfoList = resultItemSubStatInfoList;
            this.GUIDString = guidString;
            this.ResultGeneratedRarity = resultGeneratedRarity;
        }
    }

    public UIEventListener Confirm;

    public UIEventListener Cancel;
    /// <summary>
    /// Sent back unchanged in both the accept and the reject packet so the server can match them to
    /// the pending result.
    /// </summary>
    private string mGUIDString;
    private List<ItemSubStatInfo> mResultItemSubStatInfoList;
    private M2Int64 mTargetEquipId = (M2Int64)0L;
    /// <summary>
    /// The player's item as Initialize found it. It serves as the "before" side of the result
    /// cutscene.
    /// </summary>
    private EquipItem mCutsceneEquipData;
    private ItemRarity mResultGeneratedRarity;
    private UISlot mTargetSlot;
    private UISlot mResultSlot;

    public GameObject TargetSlotRoot;
    public GameObject ResultSlotRoot;

    public UILabel PowerUpInfoLabel;
    public UIItemDevelopStatSlot[] TargetStat;
    public UISprite[] TargetSubStatLock;
    public UISprite[] TargetSubStatBG;
    public UIItemDevelopStatSlot[] ResultStat;
    public UISprite[] ResultSubStatLock;
    public UISprite[] ResultSubStatBG;
    public Transform TargetSubStatGradeMarkRoot;
    public UISubStatGradeMark[] TargetSubStatGradeMarks;
    public Transform ResultSubStatGradeMarkRoot;
    public UISubStatGradeMark[] ResultSubStatGradeMarks;

    /// <summary>
    /// Created on first access through SetPool. SetPool creates both slots, so reading either
    /// property also creates the other one.
    /// </summary>
    public UISlot TargetSlot
    {
        get
        {
            if (this.mTargetSlot == null)
            {
                SetPool();
            }
            return this.mTargetSlot;
        }
    }

    public UISlot ResultSlot
    {
        get
        {
            if (this.mResultSlot == null)
            {
                SetPool();
            }
            return this.mResultSlot;
        }
    }

    /// <summary>
    /// Creates the two slot widgets under their root objects. After FreePool releases them, the
    /// next access to TargetSlot or ResultSlot creates them again.
    /// </summary>
    public override void SetPool()
    {
        base.SetPool();

        UIMgr.Instance.SetPool<UISlot, PageItemPowerUpResult>(ref this.mTargetSlot, this, TargetSlotRoot);
        UIMgr.Instance.SetPool<UISlot, PageItemPowerUpResult>(ref this.mResultSlot, this, ResultSlotRoot);
    }

    public override void FreePool()
    {
        base.FreePool();
        UIMgr.FreePool<UISlot>(ref this.mTargetSlot);
        UIMgr.FreePool<UISlot>(ref this.mResultSlot);
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Item_PowerUp_Result;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // Uses an "as" cast, so a data object of any other type gives null and the next line
        // throws.
        PageItemPowerUpResult.PageData pageData2 = pageData as PageItemPowerUpResult.PageData;
        this.mTargetEquipId = pageData2.TargetEquipId;
        this.mResultItemSubStatInfoList = pageData2.ResultItemSubStatInfoList;
        this.mGUIDString = pageData2.GUIDString;
        this.mResultGeneratedRarity = pageData2.ResultGeneratedRarity;
    }

    public override void OnPostEnable()
    {
        Initialize();
    }

    public override void OnPostDisable()
    {
    }

    /// <summary>
    /// Closing the window runs the same reject path as the cancel button, so the server always
    /// receives a reply.
    /// </summary>
    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return new UIEventListener.VoidDelegate(this.OnClickCancel);
        }
    }

    private void Awake()
    {
        UIFocusInfo.SetFocusInfo(this.Confirm, UIFocusKind.ITEM_POWER_UP_CONFIRM_BUTTON);
        this.Confirm.onClick = new UIEventListener.VoidDelegate(this.OnClickConfirm);
        this.Cancel.onClick = new UIEventListener.VoidDelegate(this.OnClickCancel);

        // ESC is treated the same as the cancel button. The handler returns true after sending the
        // reject request.
        ESCHandler.SetESCHandler(this.gameObject, new Func<bool>(this.HandleESC));
    }

    private bool HandleESC()
    {
        this.OnClickCancel(null);
        return true;
    }

    public void Initialize()
    {
        // If the player no longer has this item, the method returns before touching any widget.
        // Slots, labels and mCutsceneEquipData then keep whatever they held before.
        EquipItem equipDataByEquipItemDbId = Player.Instance.GetEquipDataByEquipItemDbId((long)this.mTargetEquipId);

        if (equipDataByEquipItemDbId == null)
        {
            return;
        }

        this.mCutsceneEquipData = equipDataByEquipItemDbId;
        this.TargetSlot.SetItemByEquipDbData(equipDataByEquipItemDbId);
        this.TargetSlot.SetSize(94, 94);
        SetItemSubStatGradeMark(equipDataByEquipItemDbId, TargetSubStatGradeMarks, TargetSubStatGradeMarkRoot);

        // The preview is built on a clone, so the sub-stat list and rarity assigned below land on
        // the copy and not on the player's item object.
        EquipItem equipItem = equipDataByEquipItemDbId.Clone() as EquipItem;
        equipItem.ItemSubStatInfoList = this.mResultItemSubStatInfoList;

        // In power-up mode every lock sprite is first switched on, and the helper then receives
        // the lock arrays to adjust them per stat. In rarity mode all locks are switched off, and
        // that helper takes no lock arrays, so they stay off.
        if (mResultGeneratedRarity == (ItemRarity)(-1))
        {
            PowerUpInfoLabel.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_POWERUP_RESULT_DESC, StringType.UI);
            for (int i = 0; i < TargetSubStatLock.Length; i++)
            {
                TargetSubStatLock[i].SafeSetActive(true);
            }
            for (int i = 0; i < ResultSubStatLock.Length; i++)
            {
                ResultSubStatLock[i].SafeSetActive(true);
            }

            GItemHelper.UpdateSubStatLabelForPowerUpResult(equipDataByEquipItemDbId, TargetSubStatBG, TargetSubStatLock, TargetStat);
            GItemHelper.UpdateSubStatLabelForPowerUpResult(equipItem, ResultSubStatBG, ResultSubStatLock, ResultStat);
        }
        else
        {
            PowerUpInfoLabel.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_CHANGERARITY_RESULT_DESC, StringType.UI);
            for (int i = 0; i < TargetSubStatLock.Length; i++)
            {
                TargetSubStatLock[i].SafeSetActive(false);
            }
            for (int i = 0; i < ResultSubStatLock.Length; i++)
            {
                ResultSubStatLock[i].SafeSetActive(false);
            }

            // Only this branch changes the preview's rarity. In power-up mode the clone keeps the
            // item's current rarity.
            equipItem.Rarity = mResultGeneratedRarity;
            GItemHelper.UpdateSubStatLabelForChangeRarityResult(equipDataByEquipItemDbId, TargetSubStatBG, TargetStat);
            GItemHelper.UpdateSubStatLabelForChangeRarityResult(equipItem, ResultSubStatBG, ResultStat);
        }

        // This runs after the branch so the result slot shows the clone with the new sub-stats,
        // and with the new rarity in rarity mode.
        this.ResultSlot.SetItemByEquipDbData(equipItem);
        this.ResultSlot.SetSize(94, 94);

        SetItemSubStatGradeMark(equipItem, ResultSubStatGradeMarks, ResultSubStatGradeMarkRoot);
    }

    /// <summary>
    /// Updates the grade marks, then refreshes the anchors under the root with the OnEnable update
    /// mode.
    /// </summary>
    private void SetItemSubStatGradeMark(EquipItem equipData, UISubStatGradeMark[] subGradeMark, Transform root)
    {
        GItemHelper.UpdateSubStatGradeMark(equipData, subGradeMark);
        AnchorsController.SetAnchors(root, UIRect.AnchorUpdate.OnEnable);
    }

    /// <summary>
    /// In rarity mode this sends a rarity-change request with IsChange true. Otherwise it sends an
    /// item confirm request of type DEVELOP with Apply true. Both answers go to HandlePacket, and
    /// the page stays open until a successful answer arrives.
    /// </summary>
    public void OnClickConfirm(GameObject obj)
    {
        if (this.mResultGeneratedRarity != (ItemRarity)(-1))
        {
            CGConfirmChangeRarityReqPacket packet = new CGConfirmChangeRarityReqPacket();
            packet.IsChange = true;
            packet.GUIDString = this.mGUIDString;
            GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
        }
        else
        {
            CGConfirmItemReqPacket packet2 = new CGConfirmItemReqPacket();
            packet2.Apply = true;
            packet2.Type = ItemConfirmType.DEVELOP;
            packet2.GUIDString = this.mGUIDString;
            GGameServer.Instance.Send(packet2, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
        }
    }

    /// <summary>
    /// Mirrors OnClickConfirm but sends false, so the server discards the pending result. The page
    /// is not popped here; only a successful answer pops it.
    /// </summary>
    public void OnClickCancel(GameObject obj)
    {
        if (this.mResultGeneratedRarity != (ItemRarity)(-1))
        {
            CGConfirmChangeRarityReqPacket packet = new CGConfirmChangeRarityReqPacket();
            packet.IsChange = false;
            packet.GUIDString = this.mGUIDString;
            GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
        }
        else
        {
            CGConfirmItemReqPacket packet2 = new CGConfirmItemReqPacket();
            packet2.Apply = false;
            packet2.Type = ItemConfirmType.DEVELOP;
            packet2.GUIDString = this.mGUIDString;
            GGameServer.Instance.Send(packet2, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
        }
    }

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // The reply is a batch. Each entry is dispatched by its packet id, and ids other than the
        // two below are ignored.
        GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < packet.ResultList.Count; i++)
        {
            PacketBase base2 = packet.ResultList[i];
            switch (((CGPacketId)((ushort)base2.PacketId)))
            {
                // 아이템 확인 응답
                case CGPacketId.GC_ConfirmItemAnsPacketId:
                    this.ConfirmItemAnsPacketHandler(base2);
                    break;

                // 레어도 변경 확인
                case CGPacketId.GC_ConfirmChangeRarityAnsPacketId:
                    this.ConfirmChangeRarityAnsPacketHandler(base2);
                    break;
            }
        }

    }

    /// <summary>
    /// ErrorCode 0 means success; any other code leaves the page open with no further action. A
    /// positive ItemId queues a develop cutscene comparing the stored item with the player's item
    /// under the returned id. Otherwise OpenShopCondAccumulate is called. Either way, on success
    /// the page is popped.
    /// </summary>
    private void ConfirmItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCConfirmItemAnsPacket packet = recvedPacket as GCConfirmItemAnsPacket;

        if (packet.ErrorCode == (ContentsErrorCode)0)
        {
            if (packet.ItemId > 0L)
            {
                EquipItem beforeEquipItem = this.mCutsceneEquipData;
                EquipItem afterEquipItem = Player.Instance.GetEquipDataByEquipItemDbId(packet.ItemId);
                CutSceneItemDevelopResult.CutSceneData cutSceneData = new CutSceneItemDevelopResult.CutSceneData(beforeEquipItem, afterEquipItem);
                NotifyMgr.Instance.AddNotifyData(cutSceneData);
            }
            else
            {
                Player.Instance.OpenShopCondAccumulate();
            }

            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

    private void ConfirmChangeRarityAnsPacketHandler(PacketBase recvedPacket)
    {
        GCConfirmChangeRarityAnsPacket packet = recvedPacket as GCConfirmChangeRarityAnsPacket;

        if (packet.ErrorCode == (ContentsErrorCode)0)
        {
            if (packet.ItemId > 0L)
            {
                EquipItem beforeEquipItem = this.mCutsceneEquipData;
                EquipItem afterEquipItem = Player.Instance.GetEquipDataByEquipItemDbId(packet.ItemId);
                CutSceneItemDevelopResult.CutSceneData cutSceneData = new CutSceneItemDevelopResult.CutSceneData(beforeEquipItem, afterEquipItem);
                // Same flow as the develop answer, except the cutscene gets an explicit priority
                // before it is queued.
                cutSceneData.SetPriority(PriorityType.CUTSCENE_ITEM_DEVELOP_RESULT);
                NotifyMgr.Instance.AddNotifyData(cutSceneData);
            }
            else
            {
                Player.Instance.OpenShopCondAccumulate();
            }

            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

}
