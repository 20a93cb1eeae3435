/*
 * Renders one chat message as a cell in a scrolling list and turns taps on it into game actions.
 * SetData picks a layout from the message's type and key. UpdateUI then shows one of four widget
 * groups, fills it, and reads the chosen root's height into mHight, which sizes Widget and is
 * reported back to the list entry through SetViewSize. The avatar slot for user messages is taken
 * from a UI pool when LeftSlot is first read and returned when the object is disabled. Taps on the
 * avatar request the sender's info. Taps on a message label find the link under the touch point
 * and dispatch on its first comma-separated field, sending packets, opening pages or showing
 * dialogs; one branch waits for a server answer that HandlePacket handles.
 */
using SytaVia;
using System;
using M2Client;
using UnityEngine;
using M2Share.Packet.CGPacket;
using System.Collections.Generic;
using LandData = M2Client.LandData;

public class ChatBundleData : ScrollCellView, IUseUIPool
{
	private UISlot mLeftSlot;
	/// <summary>
	/// Takes a slot from the UI pool whenever mLeftSlot is null at read time, so only cells that
	/// draw a user avatar hold a pooled slot.
	/// </summary>
	public UISlot LeftSlot {
		get {
			if (mLeftSlot == null)
			{
				SetPool();
			}

			return mLeftSlot;
		}
	}


	public void SetPool()
	{
		UIMgr.Instance.SetPool(ref mLeftSlot, this, LeftSlotRoot);
		// The click handler is bound each time a slot is taken, so tapping the avatar runs
		// OnClickMessage for this cell's current message.
		mLeftSlot.Listener.onClick = OnClickMessage;
		
		mLeftSlot.SafeGetComponent<UIDragScrollView>();
	}
	
	public void FreePool()
	{
		UIMgr.FreePool(ref mLeftSlot);
	}
	
	public UIWidget Widget;
	public UIWidget LeftChatRoot;
	public GameObject LeftSlotRoot;
	public UIProfile LeftUIProfile;
	public UILabel LeftChatInfoLabel;
	public UILabel LeftTimeLabel;
	public UIEventListener LeftChatAreaTabListener;
	
	public UIWidget RightChatRoot;
	public UILabel RightChatInfoLabel;
	public UILabel RightTimeLabel;
	public UIEventListener RightChatAreaTabListener;

	public UIWidget MessageRoot;
	public UILabel MessageLabel;
	
	/// <summary>
	/// Stays MAX until SetData runs; UpdateUI's final branch lays out any value it does not match,
	/// MAX included, as a centered message.
	/// </summary>
	private UIChatBundleType mUIType = UIChatBundleType.MAX;

	/// <summary>
	/// Height of the visible root, measured after layout. It is reset to 0 for each message and
	/// used both for Widget and for the list entry's view size.
	/// </summary>
	private int mHight = 0;
	/// <summary>
	/// Set when a user sender's admin level is above NONE. It stops the info request on avatar taps
	/// and on UserName links.
	/// </summary>
	private bool mIsGM = false;

	/// <summary>
	/// Shared by every cell and built on the first link tap. It maps a link tag to a switch case,
	/// and ItemInfo, NpcInfo and LandInfo all map to case 3.
	/// </summary>
	private static Dictionary<string, int> _dicUrlKey;
	
	void Awake()
	{
		// Both tap listeners are wired once, and each passes its own label to SetChatUrlAction.
		LeftChatAreaTabListener.onClick = (go) =>
		{
			TryLeftChatArea();
		};
		
		RightChatAreaTabListener.onClick = (go) =>
		{
			TryRightChatArea();
		};
	}
	
	void OnDisable()
	{
		FreePool();
	}
	
	[NonSerialized]
	private BaseChatData ChatData = null;
	
	public void SetData(PageNewChatting.UIChatData chatData)
	{
		// Both flags are reset first because cells are reused for other messages; otherwise a
		// previous GM message would keep blocking taps. SetData must run before UpdateUI, which
		// reads mUIType.
		mHight = 0;
		mIsGM = false;
		ChatData = chatData.ChatData;
		SetData();
		UpdateUI();
		// Must follow UpdateUI, because the layout methods are what set mHight.
		chatData.SetViewSize(mHight);		
	}
	
	private void SetData()
	{
		// User messages whose key is the local player's id use the right-side MINE layout, and
		// other users use USER with an avatar. For other message types a negative key selects the
		// centered layout and any other key the left layout with the admin profile. For example, a
		// system message with key -1 gives CENTER and one with key 0 gives LEFT_PROFILE.
		long key = ChatData.GetKey();
		if (ChatData.ChatMessageType == ChatMessageType.USER)
		{
			if (key == Player.Instance.PcDbId)
			{
				mUIType = UIChatBundleType.MINE;
			}
			else
			{
				mUIType = UIChatBundleType.USER;
			}
			// USER messages are treated as ChatUserData; an admin level above NONE marks the
			// sender as GM in both the MINE and USER layouts.
			ChatUserData chatUserData = ChatData as ChatUserData;
			if (chatUserData.AdminLevel > AdminLevel.NONE)
			{
				mIsGM = true;
			}
		}
		else
		{
			if (key < 0)
			{
				mUIType = UIChatBundleType.CENTER;			
			}
			else
			{
				mUIType = UIChatBundleType.LEFT_PROFILE;
			}
		}
	}
	
	private void UpdateUI()
	{
		// No branch in SetData assigns LEFT; USER shares that layout with the avatar slot.
		if (mUIType == UIChatBundleType.LEFT || mUIType == UIChatBundleType.USER)
		{
			SetLeftUI();
		}
		else if (mUIType == UIChatBundleType.LEFT_PROFILE)
		{
			SetLeftProfileUI();
		}
		else if (mUIType == UIChatBundleType.MINE)
		{
			SetMineUI();
		}
		else
		{
			SetCenterUI();
		}

		// Width is fixed at 490, while the height comes from whichever layout method just ran.
		Widget.SetDimensions(490, mHight);
	}
	
	private void SetLeftUI()
	{
		// Each layout method sets the same seven widgets so that only its own group shows, since a
		// reused cell may still display the previous layout.
		LeftChatRoot.SafeSetActive(true);
		LeftChatInfoLabel.SafeSetActive(true);
		RightChatRoot.SafeSetActive(false);
		RightChatInfoLabel.SafeSetActive(false);
		MessageRoot.SafeSetActive(false);		
		MessageLabel.SafeSetActive(false);
		LeftUIProfile.SafeSetActive(false);
		
		// If the cast gives null, SetLeftSlot hides the avatar slot instead of filling it.
		ChatUserData chatData = ChatData as ChatUserData;
		SetLeftSlot(chatData);
		LeftChatInfoLabel.text = ChatData.Message;
		ChattingHelper.SetChatDateLabel(LeftTimeLabel, ChatData.GetTimeData());
		
		// Anchors are refreshed before the height is read so the root has resized to the new text,
		// and the collider is refit so taps cover the new label area.
		LeftChatRoot.UpdateAnchors();
		NGUITools.UpdateWidgetCollider(LeftChatInfoLabel.gameObject);
		mHight = LeftChatRoot.height;
	}
	
	private void SetLeftProfileUI()
	{
		LeftChatRoot.SafeSetActive(true);
		LeftChatInfoLabel.SafeSetActive(true);
		RightChatRoot.SafeSetActive(false);			
		RightChatInfoLabel.SafeSetActive(false);	
		MessageRoot.SafeSetActive(false);		
		MessageLabel.SafeSetActive(false);		
		LeftUIProfile.SafeSetActive(true);	

		// The profile layout hides the avatar root directly and does not read LeftSlot, so no
		// pooled slot is taken for it.
		LeftSlotRoot.SetActive(false);	
		
		LeftChatInfoLabel.text = ChatData.Message;
		ChattingHelper.SetChatDateLabel(LeftTimeLabel, ChatData.GetTimeData());
		
		LeftUIProfile.SetProfileAdmin();
		
		LeftChatRoot.UpdateAnchors();
		NGUITools.UpdateWidgetCollider(LeftChatInfoLabel.gameObject);
		mHight = LeftChatRoot.height;
	}
	
	private void SetMineUI()
	{
		LeftChatRoot.SafeSetActive(false);			
		LeftChatInfoLabel.SafeSetActive(false);			
		RightChatRoot.SafeSetActive(true);		
		RightChatInfoLabel.SafeSetActive(true);		
		MessageRoot.SafeSetActive(false);		
		MessageLabel.SafeSetActive(false);		
		LeftUIProfile.SafeSetActive(false);	
		
		// The player's own messages use the right-side labels and have no avatar.
		RightChatInfoLabel.text = ChatData.Message;
		ChattingHelper.SetChatDateLabel(RightTimeLabel, ChatData.GetTimeData());
		
		RightChatRoot.UpdateAnchors();
		NGUITools.UpdateWidgetCollider(RightChatInfoLabel.gameObject);
		mHight = RightChatRoot.height;
	}
	
	private void SetCenterUI()
	{
		LeftChatRoot.SafeSetActive(false);			
		LeftChatInfoLabel.SafeSetActive(false);			
		RightChatRoot.SafeSetActive(false);		
		RightChatInfoLabel.SafeSetActive(false);		
		MessageRoot.SafeSetActive(true);		
		MessageLabel.SafeSetActive(true);	
		LeftUIProfile.SafeSetActive(false);	
		
		
		// Centered messages show only the text; no time label is set.
		MessageLabel.text = ChatData.Message;
		
		MessageRoot.UpdateAnchors();
		NGUITools.UpdateWidgetCollider(MessageLabel.gameObject);
		mHight = MessageRoot.height;
	}
	
	private void SetLeftSlot(ChatUserData userData)
	{
		if (userData == null)
		{
			LeftSlot.SafeSetActive(false);
			return;
		}
		
		LeftSlot.SafeSetActive(true);
		
		
		// The grade is derived from the class level and the class attribute from the faction, and
		// then ChattingHelper fills the slot.
		int classId = userData.ClassId;
		int classLevel = userData.ClassLevel;		
		byte grade = GM2DefineValue.GetGradeByLevel(classLevel);
		ClassAttribute classAttr = GClassHelper.GetPcClassAttributeByFaction(userData.Faction);
		
		ChattingHelper.SetChatSlot(LeftSlot, classId, classLevel, grade, classAttr);
	}
	
	#region action
	private void OnClickMessage(GameObject obj)
	{
		// An avatar tap on a GM sender never sends an info request.
		if (mIsGM)
		{
			return;
		}

		if (ChatData.ChatMessageType == ChatMessageType.USER)
		{
			CGPcInfoReqPacket packet = new CGPcInfoReqPacket();
			packet.PcId = ChatData.GetKey();
			
			// If ChattingMgr reports the id as a self message, UserMessage is raised before the
			// request is sent.
			if(ChattingMgr.Instance.CheckSelfMessage(packet.PcId))
			{
				ChattingMgr.Instance.UserMessage = true;
			}
			M2Network.GGameServer.Instance.Send(packet);
		}
	}
	
	private void TryLeftChatArea()
	{
		if (LeftChatInfoLabel != null)
		{
			SetChatUrlAction(LeftChatInfoLabel);
		}
	}
	
	private void TryRightChatArea()
	{
		if (RightChatInfoLabel != null)
		{
			SetChatUrlAction(RightChatInfoLabel);
		}
	}
	#endregion
	
	/// <summary>
	/// Returns the widget's current height, which UpdateUI last set from mHight.
	/// </summary>
	public int GetHeight()
	{
		return Widget.height;
	}
	
	public void SetChatUrlAction(UILabel label)
	{
		// Reads the link at the last touch world position, so this must run inside the tap
		// handler. Link text is comma-separated: field 0 is the tag looked up in _dicUrlKey and
		// field 1 is an id or an index. Unknown tags do nothing. For example, "GuildJoin,1234"
		// maps to case 4 and sends a join request for guild 1234.
		string url = label.GetUrlAtPosition(UICamera.lastWorldPosition);
		
		if (!string.IsNullOrEmpty(url))
		{
			string[] urls = url.Split(',');
			if (urls != null)
			{
				string keyUrl = urls[0];
				
				if (keyUrl != null)
				{
					if (_dicUrlKey == null)
					{
						_dicUrlKey = new Dictionary<string, int>(10)
						{
							{"UserName", 0},
							{"Voice", 1},
							{"ShareItemInfo", 2},
							{"ItemInfo", 3},
							{"NpcInfo", 3},
							{"LandInfo", 3},
							{"GuildJoin", 4},
							{"GuildPromotion", 5},
							{"MatchInvite", 6},
							{"LandEvent", 7},
						};
					}
					
					int key;
					if (_dicUrlKey.TryGetValue(keyUrl, out key))
					{
						switch (key)
						{
						case 0:  // "UserName":
							{
								if (mIsGM)
								{
									break;
								}
								// Field 1 must hold the player id as a decimal number, because
								// long.Parse throws otherwise.
								CGPcInfoReqPacket packet = new CGPcInfoReqPacket();
								packet.PcId = long.Parse(urls[1]);
								
								if(ChattingMgr.Instance.CheckSelfMessage(packet.PcId))
								{
									ChattingMgr.Instance.UserMessage = true;
								}
								M2Network.GGameServer.Instance.Send(packet);
							}
							break;

						case 1:  // "Voice":
							{
								// Field 1 is an index into ChattingMgr's broadcast objects; if the
								// lookup returns null, the case ends without any action.
								BroadCastVoice voiceData = ChattingMgr.Instance.GetBroadCastRewardObject<BroadCastVoice >(int.Parse(urls[1]));
								if (voiceData == null)
								{
									break;
								}
								string downloadUrl = voiceData.url;
								VoiceMgr.Instance.DownloadRecord(downloadUrl);
							}
							break;

						case 2:  // "ShareItemInfo":
							{
								BroadCastShareItem areaData = ChattingMgr.Instance.GetBroadCastRewardObject<BroadCastShareItem>(int.Parse(urls[1]));
								if (areaData == null)
								{
									break;
								}

								// UserMessage is cleared before the shared-item reward page opens.
								ChattingMgr.Instance.UserMessage = false;
								PageReward.ChatShareEquipPageData data = new PageReward.ChatShareEquipPageData(areaData);
								M2.UI.PushAdditivePage(UIPageKind.Page_Reward, data);
							}
							break;
							
						case 3:  // "ItemInfo":
							{
								// One case serves three tags. Equipment, NPC and land rewards each
								// open their own detail page, chosen by the reward's type.
								BroadCastRewardObject rewardObject = ChattingMgr.Instance.GetBroadCastRewardObject<BroadCastRewardObject >(int.Parse(urls[1]));
								if (rewardObject == null)
								{
									break;
								}
								
								RewardObject reward = rewardObject.RewardObject;
								if (reward.Type == (RewardType.GOLD))
								{
								}
								else if (reward.Type == (RewardType.MONEY))
								{
								}
								else if (reward.Type == (RewardType.EQUIPMENT))
								{
									ChattingMgr.Instance.UserMessage = false;
									RewardEquipmentDetail equipmentTable = reward as RewardEquipmentDetail;
									
									PageReward.ChatEquipPageData data = new PageReward.ChatEquipPageData(equipmentTable);
									M2.UI.PushAdditivePage(UIPageKind.Page_Reward, data);
								}
								else if (reward.Type == (RewardType.NPC))
								{
									ChattingMgr.Instance.UserMessage = false;
									RewardNpc npc =  reward as RewardNpc;
									
									PageClassInfo.ChatNpcPageData npcData = new PageClassInfo.ChatNpcPageData(npc, rewardObject.BaseGrade, null);
									M2.UI.PushAdditivePage(UIPageKind.Page_ClassInfo, npcData);
								}
								else if (reward.Type == (RewardType.LAND))
								{
									RewardLand land = reward as RewardLand;
									
									PageLandInfo.PopupLandInfoViewerData data = new PageLandInfo.PopupLandInfoViewerData(null, new LandData(land));
									M2.UI.PushAdditivePage(UIPageKind.Page_LandInfo, data);
								}
								
								// Field 2 holds a player id, so links reaching this case need
								// three fields. After the type branches, UserMessage is raised
								// when that id counts as a self message.
								if (ChattingMgr.Instance.CheckSelfMessage(long.Parse(urls[2])))
								{
									ChattingMgr.Instance.UserMessage = true;
								}
							}
							break;
						case 4:  // "GuildJoin":
							{
								// Guild content must be unlocked; when it is not, the helper's
								// check ends the tap without sending a join.
								if(GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.GUILD) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
									return;
								
								CGGuildJoinReqPacket packet = new CGGuildJoinReqPacket();
								packet.GuildId = long.Parse(urls[1]);
								M2Network.GGameServer.Instance.Send(packet);
							}
							break;
	
						case 5:  // "GuildPromotion":
							{
								// The guild page cannot be opened in a battle zone, so a notice is
								// queued instead.
								if(WorldMgr.Instance.IsBattleZone)
								{
									SystemDialogData systemDialogData = new SystemDialogData(M2Util.OutputString(M2StrID.COMMON_TEXT_IMPOSSIBLE_IN_BATTLE), DialogButtonType.ONE_BUTTON);
									NotifyMgr.Instance.AddNotifyData(systemDialogData);
									return;
								}

								
								BroadCastGuildPromotion promotionData = ChattingMgr.Instance.GetBroadCastRewardObject<BroadCastGuildPromotion>(int.Parse(urls[1]));
								if (promotionData == null)
								{
									break;
								}

								ChattingMgr.Instance.UserMessage = false;
								if(GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.GUILD, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
									return ;

								// A promotion for the player's own guild opens that guild with the
								// player's name and position; any other guild opens by id.
								if(promotionData.GuildId == Player.Instance.GuildId)
								{
									M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(Player.Instance.GuildId, 
																											   Player.Instance.GuildName,
		                                                                                                       Player.Instance.GuildPosition));
								}
								else
								{
									M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(true, promotionData.GuildId));
								}
							}
							break;
						case 6:  // "MatchInvite":
							{	
								// The packet is built first so the low-combat-power confirmation
								// below can capture it. Checks run in order: guild membership,
								// invite lookup, sync-content state, then the checks for the match
								// type. Any failure returns without sending.
								CGRealtimeMatchAcceptPartyRoomReqPacket packet = new CGRealtimeMatchAcceptPartyRoomReqPacket();
								
								if(Player.Instance.GuildId <=0 || Player.Instance.GuildPosition < GuildPosition.MEMBER)
								{
									SystemDialogData.Create(M2StrID.GUILD_WAR_IS_NOT_GUILDMEMBER, DialogButtonType.ONE_BUTTON).Show();
									return;
								}

								BroadCastMatchInvite inviteData = ChattingMgr.Instance.GetBroadCastRewardObject<BroadCastMatchInvite>(int.Parse(urls[1]));
								if (inviteData == null)
								{
									break;
								}
								
								if(GBattleZoneHelper.IsSyncContents() && !GBattleZoneHelper.IsResultPageOpen())
								{
									SystemMessageData.Create(M2StrID.PLAYING_SYNCCONTENTS_NO_MATCH_INVITE).Show();
									return;
								}
									
								Stage_Data stageData = M2TableDB.Stage.GetDataByID(inviteData.StageId);								
								// The first POWER entry is treated as a team total and divided by
								// the member count below.
								int requireCombatPower = (int)stageData.POWER[0];
								
								if(inviteData.RealtimeMatchType == RealtimeMatchType.FIX_CHALLENGE)
								{
									if(Player.Instance.IsClearStageShowDialog(stageData.REQUIRE_STAGE) == false)
									{
										return;
									}
									
									if(Player.Instance.IsCalculateRankTime(true, StageType.PVP) == true)
									{
										return;
									}

									if (Player.Instance.CheckPvpEventTimeDataAndOpenTime(StageType.PVP) == false)
									{
										return;
									}

									if(Player.Instance.CanRegisterMatching() == false)
									{
										return;
									}
								}
								else if (inviteData.RealtimeMatchType == RealtimeMatchType.RAID_CHALLENGE)
								{
									if(GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.RAID, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
									{
										return;
									}
									
									if(Player.Instance.IsCalculateRankTime(true, StageType.RAID) == true)
									{
										return;
									}

									Spot_Data targetSpotData;
									if(GStageHelper.TryGetOpenSpotData(stageData.SPOT, out targetSpotData) == false)
									{
										return;
									}
									
									if(Player.Instance.CheckRaidTimeDataAndOpenTime(targetSpotData.ID) == false)
									{
										return;
									}

									if(Player.Instance.CanRegisterMatching() == false)
									{
										return;
									}

								}
								else if (inviteData.RealtimeMatchType == RealtimeMatchType.GUILD_WAR)
								{
									if(Player.Instance.IsClearStageShowDialog(stageData.REQUIRE_STAGE) == false)
									{
										return;
									}

									if(Player.Instance.GuildId <=0)
									{
										return;
									}

									if(Player.Instance.IsCalculateRankTime(true, StageType.GUILD_BATTLE) == true)
									{
										return;
									}

									if(M2TablesExt.IsBattleFieldPlayTime() == false)
									{
										NotifyMgr.Instance.AddSystemErrorDialog(ContentsErrorCode.NOT_GUILD_RAID_BATTLE_TIME);
										return;
									}

									if(Player.Instance.CanRegisterMatching() == false)
									{
										return;
									}
								}

								packet.StageId = inviteData.StageId;
								packet.RealtimeMatchType = inviteData.RealtimeMatchType;
								packet.RequestorPcId = inviteData.RequestorPcId;


								// For example, a requirement of 30000 with 3 members gives 10000
								// per member by integer division. A main deck power of 9000 shows
								// a two-button dialog whose confirm callback sends the packet,
								// while 10000 or more sends at once. A requirement of zero skips
								// the check.
								if(requireCombatPower != 0)
								{
									int memberCount = GPvpBattleHelper.GetRealtimeMatchMemberCount(inviteData.RealtimeMatchType);
									if( (requireCombatPower/memberCount) > Player.Instance.GetDeckMainPcClassData().CombatPower)
									{
										SystemDialogData dialogData = new SystemDialogData(
											M2Util.OutputString(M2StrID.LOW_COMBAT_POWER_INVITE_POPUP), 
											DialogButtonType.TWO_BUTTON, 
											DialogType.NORMAL, 
											PriorityType.DIALOG_PRIORITY,
											(go)=>
											{

												M2Network.GGameServer.Instance.Send(packet);
											});
										dialogData.Show();
										return;
									}
								}

								M2Network.GGameServer.Instance.Send(packet);

							}							
							break;
						case 7:  // "LandEvent" 
							{
								// Land event links are blocked during sync content unless the
								// result page is open.
								if(GBattleZoneHelper.IsSyncContents() && !GBattleZoneHelper.IsResultPageOpen())
								{
									SystemMessageData.Create(M2StrID.PLAYING_SYNCCONTENTS_NO_MATCH_INVITE).Show();
									return;
								}
								
								BroadCastLandEvent landEventData = ChattingMgr.Instance.GetBroadCastRewardObject<BroadCastLandEvent>(int.Parse(urls[1]));
								if (landEventData == null)
								{
									break;
								}
															
								LandEventData data = null;
															
								// For the player's own event, the local data must still match the
								// sequence and hold an active event to move straight in; otherwise
								// an ended-event dialog is shown. Another owner's event is first
								// fetched from the server.
								if(landEventData.OwnerId == Player.Instance.PcDbId)
								{
									data = Player.Instance.GetLandEventData();
									
									if(data != null && (data.GetLandEventSequence() == landEventData.Sequence) && data.HasEvent())
									{
										GStageHelper.QuickMoveLandEventStage(landEventData.OwnerId,
										                                     landEventData.LandTableId,
										                                     landEventData.LandEventLevel,
										                                     landEventData.SpawnEventType,
										                                     landEventData.Sequence);
									}
									else
									{
										NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ERROR_ENTER_LANDEVENT_END), DialogButtonType.ONE_BUTTON)); 
									}
								}
								else
								{
									CGLoadLandEventShareOneReqPacket packet = new CGLoadLandEventShareOneReqPacket();
									packet.OwnerId = landEventData.OwnerId;
									packet.LandEventSequence = landEventData.Sequence;
									// The answer to this request is routed to HandlePacket.
									M2Network.GGameServer.Instance.Send(packet, HandlePacket);
								}					
							}
							break;
						}
					}
				}
			}
		}
	}

	private void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
	{
		// The answer wraps a list of result packets; only land event share answers are handled,
		// and others are ignored.
		var rPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		for(int i=0;i<rPacket.ResultList.Count;++i)
		{
			var packet = rPacket.ResultList[i];
			switch (packet.PacketId)
			{
			case (int)CGPacketId.GC_LoadLandEventShareOneAnsPacketId:
				LoadLandEventShareOneAnsPacketHandler(packet);
				break;
			}
		}
	}

	private void LoadLandEventShareOneAnsPacketHandler(PacketBase recvPacket)
	{
		GCLoadLandEventShareOneAnsPacket packet = recvPacket as GCLoadLandEventShareOneAnsPacket;
		// On success the stage is checked again for availability before moving; a server error
		// code is shown as a system error dialog.
		if(packet.ErrorCode == ContentsErrorCode.NONE)
		{
			if(!GLandHelper.IsAvailableLandEvent(packet.LandEventStage) )
			{
				NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ERROR_ENTER_LANDEVENT_END), DialogButtonType.ONE_BUTTON));
				return;
			}
			
			// The move takes the owner id, land, level, spawn type (derived from the event type)
			// and sequence from the returned stage, the same arguments used for the player's own
			// events.
			LandEventData data = new LandEventData(packet.LandEventStage);
			GStageHelper.QuickMoveLandEventStage(data.SimplePcData.Id,
			                                     data.LandTableId,
			                                     data.EventLevel,
			                                     GStageHelper.GetSpawnEventType(data.EventType),
			                                     data.LandEventSequence);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
	}
}

/// <summary>
/// Base for list cells. Its indices and Enable flag are runtime-only and not serialized by Unity.
/// </summary>
public class ScrollCellView : MonoBehaviour
{
	[NonSerialized]
	public int CellIndex;
	[NonSerialized]
	public int DataIndex;
	[NonSerialized]
	public bool Enable = false;

}
