/*
 * Fills one row of the chat user list for a player id, using whisper data on the whisper tab or
 * block data on the block tab. Both tabs fill the name, guild and pooled avatar slot the same way.
 * The whisper tab also shows the last message, its time and a new-whisper indicator, while the
 * block tab clears them. The avatar slot is taken from the UI pool on first read and returned when
 * the row is disabled.
 */
using M2Client;
using SytaVia;
using UnityEngine;
using System;
using SimplePcData = M2Client.SimplePcData;

public class ChatUserInfoBundleData : MonoBehaviour, IUseUIPool
{
	private UISlot mSlot;
	public UISlot Slot
	{
		get
		{
			if (mSlot == null)
			{
				SetPool();
			}
			return mSlot;
		}
	}
	
	public void SetPool()
	{
		UIMgr.Instance.SetPool(ref mSlot, this, SlotRoot);
		mSlot.SafeGetComponent<UIDragScrollView>();
	}
	
	public void FreePool()
	{
		UIMgr.FreePool(ref mSlot);
	}
	
	public GameObject SlotRoot;

	public UILabel UserName;
	public UILabel GuildName;
	public UILabel LastMessage;
	public UILabel Time;
	
	public UIEventListener WhisperListener;
	public UIEventListener DeleteListener;
	
	public UIIndicator ChatUserIndicator;
	
	/// <summary>
	/// PcDbId is set on every SetData call, but PcName only when data for that id exists, so PcName
	/// can keep the name from a previous use of the row.
	/// </summary>
	[NonSerialized]
	public long PcDbId = -1;
	[NonSerialized]
	public string PcName = null;

	private UIChattingTabType mChatTabType = UIChattingTabType.WHISPER_TAB;
	
	void Awake () 
	{
		ChatUserIndicator.UpdateIndicatorPos(transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
	}
	
	void OnDisable()
	{
		FreePool();
	}
	
	public void SetData(long pcDbId, UIChattingTabType tabType, UIChatInfoType type)
	{
		PcDbId = pcDbId;
		mChatTabType = tabType;
		if (mChatTabType == UIChattingTabType.WHISPER_TAB)
		{
			ChatWhisperData chatWhisper = Player.Instance.GetChatWhisperData(pcDbId);
			if (chatWhisper != null)
			{
				PcName = chatWhisper.Name;
				GUIHelper.SetChatUserName(UserName, PcName, chatWhisper.Faction, ChattingType.USER, chatWhisper.VipLevel, chatWhisper.AdminInfo);
				GUIHelper.SetChatGuildName(GuildName, chatWhisper.GuildName);
				int classId = chatWhisper.ClassId;
				int classLevel = chatWhisper.Level;		
				byte grade = GM2DefineValue.GetGradeByLevel(classLevel);
				ClassAttribute classAttr = GClassHelper.GetPcClassAttributeByFaction(chatWhisper.Faction);
				ChattingHelper.SetChatSlot(Slot, classId, classLevel, grade, classAttr);
				
				ChatMessageData msgData = chatWhisper.GetLastMessageData();
				if (msgData != null)
				{
					// A blocked user's row keeps the message time but shows no text.
					if (Player.Instance.IsBlockUser(PcDbId))
					{
						LastMessage.text = string.Empty;
					}
					else
					{
						LastMessage.text = msgData.Message;
					}
					
					ChattingHelper.SetChatDateLabel(Time, msgData.MessageTime);
				}
				else
				{
					LastMessage.text = string.Empty;
					Time.text = string.Empty;
				}
			}
			
			// The indicator is set even when no whisper data was found for the id.
			if(Player.Instance.CheckNewWhisperChatTime(PcDbId))
			{
				ChatUserIndicator.SetVisible(true);
			}
			else
			{
				ChatUserIndicator.SetVisible(false);
			}
		}
		else if (mChatTabType == UIChattingTabType.BEN_TAB)
		{
			SimplePcData userData = Player.Instance.GetBlockUserData(PcDbId);
			if (userData != null)
			{
				PcName = userData.Name;
				GUIHelper.SetChatUserName(UserName, userData.Name, userData.Faction, ChattingType.USER, (short)userData.VipLevel, AdminLevel.NONE);
				GUIHelper.SetChatGuildName(GuildName, userData.GuildName);
				int classId = (int)userData.RepresentClassId;
				int classLevel = (short)userData.RepresentClassLevel;

				byte grade = GM2DefineValue.GetGradeByLevel(classLevel);
				ClassAttribute classAttr = GClassHelper.GetPcClassAttributeByFaction(userData.Faction);
				ChattingHelper.SetChatSlot(Slot, classId, classLevel, grade, classAttr);

				LastMessage.text = string.Empty;
			}
			ChatUserIndicator.SetVisible(false);
			Time.text = string.Empty;
		}

		// The delete button shows only in DELETE info mode, on either tab.
		DeleteListener.SafeSetActive(type == UIChatInfoType.DELETE);
	}
		
	private void OnClickSlot(GameObject obj)
	{
	}
}
