/*
 * Lets the player show off one equipped item in chat with a short message. SetPageData stores the
 * item's database id. OnPostEnable clears the input and draws the item's slot, name, rarity and
 * category, then starts a coroutine that keeps the boast button disabled until the player may
 * boast again. TryToBoast runs a chain of checks before broadcasting. The chat answer handler
 * records the boast time and shows either an error or a completion dialog whose button closes the
 * page.
 */
using M2;
using SytaVia;
using M2Network;
using M2Client;
using UnityEngine;
using System;
using System;
using System.Collections;

using System.Collections.Generic;




using M2Share.Packet;

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CFPacket;

public class PageBoastItem : PageViewWithPageWindow {
	public UIInput BoastInput;
	public UIEventListener BoastListener;
	public UIEventListener CancelListener;
	public UISlot Slot;
	public UILabel ItemName;
	public UILabel BoastLabelCount;
    public UIItemRarityIcon ItemRarityIcon;
    public UIItemRarityIcon ItemEquipableClassIcon;
    public GameObject ItemCategoryInfo;
    public UILabel ItemCategoryLabel;
    /// <summary>
    /// Set by SetPageData and read by UpdateUI, TryToBoast and the slot tooltip, so SetPageData has
    /// to run before the page draws.
    /// </summary>
    private long mItemDbId;

    public class PageData : PageBaseData
    {
        public long ItemDbId;
        public PageData(long itemDbId)
            : base(UIPageKind.Page_BoastItem)
        {
            this.ItemDbId = itemDbId;
        }
    }
    
	public PageBoastItem()
	{
	}

    public override void SetPageData(PageBaseData pageData)
    {
        var page = pageData as PageBoastItem.PageData;
        this.mItemDbId = page.ItemDbId;
    }
    
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BoastItem;
    }

	/// <summary>
	/// The literal 50 drives both the placeholder text and the counter, which starts at 0 of 50
	/// because the value was just cleared.
	/// </summary>
	public override void OnPostEnable()
	{
		M2Util.SetInput(BoastInput, InputType.BOAST);
		BoastInput.defaultText = M2Util.OutputStringFormat(M2StrID.INPUT_TEXT_MAIL, 50);
		BoastInput.value = String.Empty;
		BoastInput.AddOnChangeAction(OnChangeSendMail);
		BoastLabelCount.text = M2Util.OutputStringFormat(M2StrID.GUILD_MEMBER_COUNT, BoastInput.value.Length, 50);
        UpdateUI();
	}

	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return OnClickCancel;
		}
	}

	public override string TitleLabelInfo
	{
		get
		{
            return M2Util.OutputString(M2StrID.PAGE_BOASTITEM_BOAST_TITLE, StringType.UI);
		}
	}

    /// <summary>
    /// Stops the RefreshBoastButton polling loop, so a hidden page does not keep checking every
    /// frame.
    /// </summary>
    public override void OnDisable()
    {
        base.OnDisable();
        StopAllCoroutines();
    }

	void Awake()
	{
		PacketHandler.SetPacketHandler(this, CFPacketId.FC_SendMessageAnsPacketId, FC_SendMessageAnsPacketHandler);
		this.BoastListener.onClick = OnClickBoast;
		this.CancelListener.onClick = OnClickCancel;
        Slot.Listener.onPress = OnPressEquipItemSlot;
	}

	void UpdateUI()
	{
		M2Client.EquipItem itemData = Player.Instance.GetEquipDataByEquipItemDbId(mItemDbId);
		Slot.SetItemByEquipDbData(itemData);
        ItemName.text = GItemHelper.GetName(itemData);
        GUIHelper.UpdateLabelColorByRarity(ItemName, itemData.Rarity);
        GUIHelper.UpdateRarityIcon(itemData.Rarity, ItemRarityIcon);

        // Items with no positive table id skip the class icon, the category line and the button
        // coroutine, so the boast button keeps whatever state it had.
        if (itemData.ItemTableId <= 0)
            return;

        // 착용가능한 직업 아이콘 갱신
        GUIHelper.UpdateEquipableItemByEquipLimitType((int)itemData.ItemTableId, ItemEquipableClassIcon);
        
        var itemTableData = M2TableDB.Item.GetDataByID((int)itemData.ItemTableId);
        if (itemTableData.UI_CATEGORY_DESC.IsNullOrEmtpyOrZero() == true)
        {
            ItemCategoryInfo.SetActive(false);
        }
        else
        {
            ItemCategoryInfo.SetActive(true);
            ItemCategoryLabel.text = M2Util.OutputString(itemTableData.UI_CATEGORY_DESC, StringType.ITEM);
        }

        StartCoroutine(RefreshBoastButton());
	}

	/// <summary>
	/// Disables the button at once, then checks CanBoastItem once per frame and enables the button
	/// when it returns true.
	/// </summary>
	IEnumerator RefreshBoastButton()
	{
		var playerData = Player.Instance;
		GUIHelper.UpdateButtonEnable(this.BoastListener, false);
		while (playerData.CanBoastItem() == false)
		{
			yield return null;
		}
		
		GUIHelper.UpdateButtonEnable(this.BoastListener, true);
	}
    
	void OnChangeSendMail()
	{
		BoastLabelCount.text = M2Util.OutputStringFormat(M2StrID.GUILD_MEMBER_COUNT, BoastInput.value.Length, 50);
	}

	public void OnClickCancel(GameObject obj)
	{
		M2.UI.PopAdditivePage(UIPageKind.Page_BoastItem);
	}

	public void OnClickBoast(GameObject obj)
	{
		TryToBoast();
	}

	/// <summary>
	/// Each check returns early in this order: chat reconnect needed (a message and reconnect
	/// prompt), empty text, invalid text, chat restriction level, and send retry time. Only after
	/// all of them pass is the item broadcast.
	/// </summary>
	public void TryToBoast()
	{
        if (ChattingHelper.UseReconnectPacket())
        {
            SystemMessageData.Create(M2StrID.COMMON_TEXT_CHAT_RECONNECT, SystemMessageType.NORMAL).Show();
            GFrontServer.Instance.ShowReconnect();
            return;
        }
		if (BoastInput.value.Length == 0)
		{
			SystemDialogData.Create(M2Util.OutputStringFormat(M2StrID.INPUT_TEXT_MAIL, 50)
				, DialogButtonType.ONE_BUTTON).Show();
			return;
		}

		// The version with converted line endings is both checked and sent.
		string convertedString = M2Util.ReplaceLineEnding(BoastInput.value);
		ContentsErrorCode errorCode = M2Util.CheckInputString(convertedString, InputType.BOAST);
		if (errorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(errorCode);
			return;
		}

		if (Player.Instance.CheckChatRestrictLevel(ChattingType.BOAST_ITEM, true, true) == true)
        {
            return;
        }

        if (Player.Instance.IsSendChatRetryTime(true, true) == false)
        {
            return;
        }

        // 자랑하기.
        M2Client.EquipItem itemData = Player.Instance.GetEquipDataByEquipItemDbId(mItemDbId);

        ChattingHelper.SendBroadCastBoastItemData(itemData, convertedString);
	}

    void OnPressEquipItemSlot(GameObject obj, bool state)
    {
        M2.UI.OnPress(new M2ToolTip.EquipDbIdData(obj, Player.Instance
                                                            , Player.Instance.GetEquipDataByEquipItemDbId(mItemDbId), state));
    }

	/// <summary>
	/// The last boast time is recorded for every answer, success or failure. CHAT_RESTRICT_LEVEL
	/// gets a message with the class and town level limits, other errors get the generic error
	/// dialog, and success shows a dialog whose confirm button pops this page.
	/// </summary>
	void FC_SendMessageAnsPacketHandler(PacketBase packetBase)
	{
		FCSendMessageAnsPacket chattingData = packetBase as FCSendMessageAnsPacket;
        Player.Instance.UpdateLastBoastItemTime();
        if (chattingData.ErrorCode != ContentsErrorCode.SUCCESS)
		{
            if (chattingData.ErrorCode == ContentsErrorCode.CHAT_RESTRICT_LEVEL)
            {
                string msg = M2Util.OutputStringFormat(M2StrID.FAILED_SEND_CHAT_BY_LIMIT_LEVEL, Player.Instance.ChatRestrictClassLevel, Player.Instance.ChatRestrictTownLevel);
                SystemDialogData.Create(msg, DialogButtonType.ONE_BUTTON).Show();
			}
			else
			{
                NotifyMgr.Instance.AddSystemErrorDialog(chattingData.ErrorCode);
			}
		}
		else
		{
            SystemDialogData.Create(M2StrID.PAGE_BOASTITEM_COMPLETE_MESSAGE, DialogButtonType.ONE_BUTTON).SetPositiveListener(
				delegate(GameObject obj)
				{
					M2.UI.PopAdditivePage(UIPageKind.Page_BoastItem);
				}).Show();
		}
	}
}
