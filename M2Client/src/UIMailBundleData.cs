/*
 * Fills one mail row in a list with a sender profile, a subject line, an optional reward slot and
 * a receive button. A caller picks one of three setters: friend mail, an admin notice, or admin
 * mail with a reward. Each setter first calls SetSubject to choose between the note-style title
 * and the reward subject, then sets Index and the button label. For reward mail, the slot and
 * texts come from the table row the reward type points to. The button then checks storage room,
 * sends a read-and-delete request, and routes the reply through HandlePacket, which can open a
 * reward page for synced equipment.
 */
using UnityEngine;

using SytaVia;
using M2Client;
using M2Network;
using NpcStorageData = M2Client.NpcStorageData;

public class UIMailBundleData : UseUIPool
{
    /// <summary>
    /// Pooled slot under SlotRoot; stays null until the Slot property or SetPool fills it.
    /// </summary>
    UISlot mSlot;

    public GameObject Loading;
    
    public GameObject InfoRoot;
    
    public UIProfile Profile;

    public UISprite ReadMessageSprite;
    public UILabel NoteSubject;
    public UILabel Subject;
    public UILabel Description;
    public UILabel RemainTime;
    public GameObject SlotRoot;

    public UILabel ReceiveLabel;
    public UIEventListener ReceiveListener;

    /// <summary>
    /// Set to -1 by the friend and admin-notice setters, and to the caller's index by
    /// SetAdminItemData; NonSerialized keeps Unity from saving it with the object.
    /// </summary>
    [System.NonSerialized]
    public int Index;

    /// <summary>
    /// Lazily pools the slot on first access, so the setters below can use Slot without calling
    /// SetPool beforehand.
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
        UIMgr.Instance.SetPool<UISlot, UIMailBundleData>(ref mSlot, this, SlotRoot);
    }

    public override void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    /// <summary>
    /// Returns the row to a blank state for reuse. Dropping onClick keeps a recycled row from
    /// sending a request for the mail it showed before, and Loading is hidden.
    /// </summary>
    public void ResetData()
    {
        InfoRoot.SetActive(true);

        Subject.text = string.Empty;
        Description.text = string.Empty;
        RemainTime.text = string.Empty;

        Slot.ResetSlot();

        ReceiveLabel.text = string.Empty;
        ReceiveListener.gameObject.SetActive(true);
        ReceiveListener.onClick = null;
        Loading.SetActive(false);
    }

    /// <summary>
    /// Friend mail has no reward slot, shows the sender's own profile and frame, and gets the
    /// confirm label; no click handler is set here.
    /// </summary>
    public void SetFriendData(SytaVia.MailData mailData)
    {
        SetSubject(mailData);
        Index = -1;
        Slot.gameObject.SetActive(false);

        Profile.SetProfile(mailData.SenderProfileId, mailData.SenderFrameId, mailData.SenderVipLevel);

        ReceiveLabel.text = M2Util.OutputString(M2StrID.MAIL_TEXT_CONFIRM,
                                              StringType.UI, true);
    }

    /// <summary>
    /// Admin notice without a reward: Index stays -1 whatever index is passed, the admin profile is
    /// shown and the slot is hidden.
    /// </summary>
    public void SetAdminDate(SytaVia.MailData mailData, int index)
    {
        SetSubject(mailData);
        Index = -1;

        Profile.SetProfileAdmin();
        Slot.gameObject.SetActive(false);

        ReceiveLabel.text = M2Util.OutputString(M2StrID.MAIL_TEXT_CONFIRM,
                                              StringType.UI, true);
    }

    /// <summary>
    /// Admin mail with a reward. It stores the index, shows the slot, fills it according to the
    /// reward type, and wires the receive button.
    /// </summary>
    public void SetAdminItemData(SytaVia.MailData mailData, int index)
    {
        SetSubject(mailData);
        Index = index;
        Profile.SetProfileAdmin();
        Slot.gameObject.SetActive(true);

        ReceiveLabel.text = M2Util.OutputString(M2StrID.MAIL_TEXT_RECEIVE,
                                              StringType.UI, true);

        // In each branch, a table row whose ID is 0 counts as a missing entry. The slot and both
        // texts are cleared and an error is logged; the break inside the braces leaves the switch,
        // but the click handler below is still assigned.
        switch (mailData.RewardObj.Type)
        {
            case RewardType.Item:
            // StyleGacha shares the Item path and is read as a RewardItem.
            case RewardType.StyleGacha:
                {
                    var rewardObj = mailData.RewardObj as RewardItem;
                    var itemData = M2TableDB.Item.GetDataByID(rewardObj.ItemTableId);
                    if (itemData.ID == 0)
                    {
                        Slot.ResetSlot();
                        Description.text = string.Empty;
                        Subject.text = string.Empty;

                        Debug.LogErrorFormat("잘못된 메일 보상 : {0}, Id : {1}", RewardType.Item, rewardObj.ItemTableId);
                        break;
                    }   

                    // Item rewards show their amount in the slot; the subject is the server
                    // content with item placeholders replaced by this item and amount, then passed
                    // through ReplaceJosa.
                    Slot.SetItemByItemTableData(itemData, rewardObj.ItemAmount);
                    GUIHelper.UpdateItemStringLabel(Description, itemData);

                    string strContent = M2Util.GetServerString(mailData.Content);
                    strContent = M2Util.ReplaceItemString(strContent, rewardObj.ItemTableId, rewardObj.ItemAmount);

                    Subject.text = strContent.ReplaceJosa();
                }
                break;
            case RewardType.Equipment:
                {
                    var rewardObj = mailData.RewardObj as RewardEquipment;
                    var itemData = M2TableDB.Item.GetDataByID(rewardObj.ItemTableId);
                    if (itemData.ID == 0)
                    {
                        Slot.ResetSlot();
                        Description.text = string.Empty;
                        Subject.text = string.Empty;

                        Debug.LogErrorFormat("잘못된 메일 보상 : {0}, Id : {1}", RewardType.Equipment, rewardObj.ItemTableId);
                        break;
                    }

                    // Equipment shows amount 0; the subject is the server content without any
                    // placeholder replacement.
                    Slot.SetItemByItemTableData(itemData, 0);
                    Description.text = M2Util.OutputString(itemData.STRING, StringType.ITEM, true);
                    Subject.text = M2Util.GetServerString(mailData.Content);
                }
                break;
            case RewardType.Npc:
                {
                    var rewardObj = mailData.RewardObj as RewardNpc;
                    var npcClassData = M2TableDB.NPC_Class.GetDataByID(rewardObj.NpcClassId);
                    if (npcClassData.ID == 0)
                    {
                        Slot.ResetSlot();
                        Description.text = string.Empty;
                        Subject.text = string.Empty;

                        Debug.LogErrorFormat("잘못된 메일 보상 : {0}, Id : {1}", RewardType.Npc, rewardObj.NpcClassId);
                        break;
                    }

                    // NPC rewards are shown in the slot as a class built from the reward, not as
                    // an item.
                    var classData = new NpcStorageData(rewardObj);
                    Slot.SetClassByClassData(classData);
                    Description.text = GClassHelper.GetNpcClassName(rewardObj.NpcClassId);

                    string strContent = M2Util.GetServerString(mailData.Content);
                    strContent = M2Util.ReplaceNpcString(strContent, rewardObj.NpcClassId, 1);

                    Subject.text = strContent.ReplaceJosa();
                }
                break;
            case RewardType.Land:
                {
                    var rewardObj = mailData.RewardObj as RewardLand;
                    var landData = M2TableDB.Land.GetDataByID(rewardObj.LandTableId);

                    if (landData.ID == 0)
                    {
                        Slot.ResetSlot();
                        Description.text = string.Empty;
                        Subject.text = string.Empty;

                        Debug.LogErrorFormat("잘못된 메일 보상 : {0}, Id : {1}", RewardType.Land, rewardObj.LandTableId);
                        break;
                    }

                    // The land slot shows the item whose NAME equals the land's NAME.
                    var itemData = M2TableDB.Item.GetDataByNAME(landData.NAME);
                    Slot.ResetSlot();
                    Slot.SetItemByItemTableData(itemData, 0);
                    Description.text = landData.GetName();

                    string strContent = M2Util.GetServerString(mailData.Content);
                    strContent = M2Util.ReplaceLandString(strContent, rewardObj.LandTableId, 1);

                    Subject.text = strContent.ReplaceJosa();
                }
                break;
            case RewardType.HONOR_TITLE:
                {
                    var rewardObj = mailData.RewardObj as RewardHonorTitle;
                    var itemData = M2TableDB.Item.GetDataByID(rewardObj.ItemTableId);
                    if (itemData.ID == 0)
                    {
                        Slot.ResetSlot();
                        Description.text = string.Empty;
                        Subject.text = string.Empty;

                        Debug.LogErrorFormat("잘못된 메일 보상 : {0}, Id : {1}", RewardType.Item, rewardObj.ItemTableId);
                        break;
                    }
                    
                    // Honor titles show amount 0 in the slot but pass 1 to the subject's
                    // placeholder replacement.
                    Slot.SetItemByItemTableData(itemData, 0);
                    GUIHelper.UpdateItemStringLabel(Description, itemData);

                    string strContent = M2Util.GetServerString(mailData.Content);
                    strContent = M2Util.ReplaceItemString(strContent, rewardObj.ItemTableId, 1);

                    Subject.text = strContent.ReplaceJosa();
                }
                break;

        }

        // The handler captures mailData. Item and StyleGacha rewards need a storage check only
        // when CARRYABLE is "TRUE" and the category is not "CUBE". Equipment always needs one, and
        // other types go straight to the request. A false CheckStorageCost returns without sending
        // anything.
        ReceiveListener.onClick = (obj) =>
        {
            if (mailData.RewardObj.Type == RewardType.Item ||
                mailData.RewardObj.Type == RewardType.StyleGacha)
            {
                var rewardObj = mailData.RewardObj as RewardItem;
                var itemData = M2TableDB.Item.GetDataByID(rewardObj.ItemTableId);
                
                if (itemData.CARRYABLE == "TRUE" &&
                    itemData.CATEGORY != "CUBE")
                {
                    if (Player.Instance.CheckStorageCost(StorageType.Item, true) == false)
                        return;
                }

                // AP item
                var eItemCategory = itemData.CATEGORY.ToEnumFast(ItemCategory.NONE);
                if (eItemCategory == ItemCategory.AP)
                    M2.UI.ReserveTopBarApEffect(rewardObj.ItemAmount);
            }
            else if(mailData.RewardObj.Type == RewardType.Equipment)
            {
                if (Player.Instance.CheckStorageCost(SytaVia.StorageType.Item, true) == false)
                    return;
            }

            // Delete = true asks the server to read and remove the mail in one request; the reply
            // goes to HandlePacket.
            var packet = new M2Share.Packet.CGPacket.CGReadMailReqPacket();
            packet.MailId = mailData.MailId;
            packet.Delete = true;
            M2Network.GGameServer.Instance.Send(packet, HandlePacket);
        };
    }

    /// <summary>
    /// Mail with no reward, or reward type NONE, uses the note title and read/unread icon. Friend
    /// mail names the sender; other mail names the admin sender. Reward mail shows Subject instead,
    /// whose text the caller fills.
    /// </summary>
    public void SetSubject(SytaVia.MailData mailData)
    {
        if (mailData.RewardObj == null || mailData.RewardObj.Type == RewardType.NONE)
        {
            ReadMessageSprite.gameObject.SetActive(true);
            NoteSubject.gameObject.SetActive(true);
            Subject.gameObject.SetActive(false);

            if (Player.Instance.CheckFriendMail(mailData))
                NoteSubject.text = M2Util.OutputStringFormat(M2StrID.MAIL_TEXT_FRIEND_MAIL_TITLE, mailData.SenderName);
            else
                NoteSubject.text = M2Util.OutputStringFormat(M2StrID.MAIL_TEXT_FRIEND_MAIL_TITLE, M2Util.OutputString(M2StrID.MAIL_ADMIN_SENDER_NAME, StringType.UI, true));

            if (mailData.MailRead == true)
                ReadMessageSprite.spriteName = "ICON_MONO_MAIL_READ";
            else
                ReadMessageSprite.spriteName = "ICON_MONO_MAIL_UNREAD";
        }
        else
        {
            ReadMessageSprite.gameObject.SetActive(false);
            NoteSubject.gameObject.SetActive(false);
            Subject.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Uses the same icon choice as SetSubject, so the read state can change without rebuilding the
    /// row.
    /// </summary>
    public void ChangeMailSprite(bool readMail)
    {
        if (readMail == true)
            ReadMessageSprite.spriteName = "ICON_MONO_MAIL_READ";
        else
            ReadMessageSprite.spriteName = "ICON_MONO_MAIL_UNREAD";
    }

    /// <summary>
    /// The reply bundles several results. Only sync-equip-item notices are handled; every other
    /// packet id is ignored.
    /// </summary>
    public void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        var recvedPacket2 = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
        var pkList = recvedPacket2.ResultList;
        for (int i = 0; i < pkList.Count; i++)
        {
            var pkBase = pkList[i];
            var packetType = (M2Share.Packet.CGPacket.CGPacketId)pkBase.PacketId;

            switch (packetType)
            {
                case M2Share.Packet.CGPacket.CGPacketId.GC_SyncEquipItemNotifyPacketId:
                    SyncEquipItemNotifyPacketHandler(pkBase);
                    break;
            }
        }
    }

    /// <summary>
    /// A reward page is pushed over the current page only when the notice carries item data and the
    /// player already holds equipment with that DB id; otherwise nothing is shown.
    /// </summary>
    void SyncEquipItemNotifyPacketHandler(PacketBase recvedPacket)
    {
        var recvedPacket2 = recvedPacket as M2Share.Packet.CGPacket.GCSyncEquipItemNotifyPacket;
        if (recvedPacket2.ItemData != null)
        {
            var equipItem = Player.Instance.GetEquipDataByEquipItemDbId(recvedPacket2.ItemData.ItemId);
            if (equipItem != null)
            {
                var pageData = new PageReward.MailEquipPageData(equipItem);
                M2.UI.PushAdditivePage(UIPageKind.Page_Reward, pageData);
            }
        }
    }
}
