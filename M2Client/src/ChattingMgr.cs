/*
 * Keeps the client's chat state in one lazily created manager. It holds per-channel message lists
 * capped at MaxHistory, per-partner whisper lists, the current public and guild channel ids, and a
 * numbered store of broadcast objects. Incoming chat, whispers, announcements and broadcasts are
 * formatted with localized templates in one shared StringBuilder and stored in mChatHistoryDic.
 * Plain messages go to their own channel and to ALL, while broadcast entries go only to the
 * channels they were sent for. Each broadcast object gets a rising index that is written into its
 * message text, so it can be fetched later with GetBroadCastRewardObject. InitChat must run before
 * any message is added, because the add paths index channel lists that only InitChat creates.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SytaVia;
using M2Client;
using UnityEngine;
using EquipItem = M2Client.EquipItem;
using PcClassData = M2Client.PcClassData;

public class ChattingMgr
{
	static ChattingMgr mInstance;
	
	/// <summary>
	/// Creates the manager on the first read and returns that same object afterwards, so all
	/// callers share one history, one set of channel ids and one broadcast store.
	/// </summary>
	public static ChattingMgr Instance
	{
		get
		{
			if (mInstance == null) {
				mInstance = new ChattingMgr();
			}
			return mInstance;
		}
	}
	
	bool mPlayerMessage = false;	// 주변 유저 메시지!
	/// <summary>
	/// Only stores the flag; nothing in this class reads it, so any effect comes from callers.
	/// </summary>
	public bool UserMessage
	{
		get{ return mPlayerMessage; }
		set{ mPlayerMessage=value; }
	}

	/// <summary>
	/// Last broadcast index handed out. AddBroadCastRewardObjectList pre-increments it, so after
	/// InitBroadCast resets it to 0 the first index issued is 1. It rises across all channels
	/// rather than per channel.
	/// </summary>
	int mBroadCastIndex = 0;
	/// <summary>
	/// Caps both the per-channel chat lists (CheckChatHistory) and the per-channel broadcast index
	/// queues (RemoveFirstBroadCastObject). Each add removes at most one old item, so lowering this
	/// value later does not shrink lists that are already longer.
	/// </summary>
	public int MaxHistory = 50;

	/// <summary>
	/// Shared by every formatting method; each one clears it first. Its result is turned into a
	/// string before being passed on, because the next formatting call overwrites it.
	/// </summary>
	StringBuilder mStringBuilder = new StringBuilder(150);

	#region History
	/// <summary> 채팅 메시지 </summary>
	public Dictionary<ChatChannelType, List<BaseChatData>> mChatHistoryDic = new Dictionary< ChatChannelType, List<BaseChatData>>(new ChatChannelTypeComparer());

	/// <summary>
	/// Returns the stored list itself, so later adds show up in it. A missing channel yields a
	/// fresh empty list that is not stored, so adding to that list changes nothing here.
	/// </summary>
	public List<BaseChatData> GetChatHistory( ChatChannelType type)
	{
		List<BaseChatData> list;
		mChatHistoryDic.TryGetValue(type, out list);
		if( list == null)
			return new List<BaseChatData>();
		return list;
	}

	/// <summary>
	/// Walks the channel's list from newest to oldest and collects up to count message strings,
	/// skipping user messages the player's mini-chat options hide. The result is newest-first.
	/// Example: with five entries, count 2 and nothing filtered, it returns list[4] then list[3].
	/// </summary>
	public List<string> GetChatMessage( ChatChannelType type, int count)
	{
		// An unknown channel gives null, while a known but empty channel gives an empty list, so
		// callers must handle both.
		if (!mChatHistoryDic.ContainsKey(type) || mChatHistoryDic.Count <= 0)
			return null;
		
		List<BaseChatData> list = mChatHistoryDic[type];
		
		List<string> messageList = new List<string>();
		
		//최신 count개 출력
		if( list.Count > 0)
		{
			int index = 0;

			int messageCount = 0;
			for( int i = 0; i < list.Count; i++ )
			{
				if (messageCount >= count)
					break;

				// index runs 1..Count, so list.Count-index reads the list backwards starting from
				// the last (newest) entry.
				index = i + 1;
				BaseChatData baseChatData = list[list.Count-index];

				// Only USER messages are filtered; announcements and other message types always
				// count toward the limit.
				if (baseChatData.ChatMessageType == ChatMessageType.USER) {
					OptionData optionData = OptionData.Instance;
					// With the broadcast option off, user entries carrying a REWARD broadcast
					// object are dropped. Other user entries fall through to the per-channel
					// checks below.
					if (!optionData.MiniChatBroadCast) {
						ChatUserData chatUserData = baseChatData as ChatUserData;
						if (chatUserData.BroadCastObjectData != null
						    && chatUserData.BroadCastObjectData.Type == BroadCastObjectType.REWARD) {
							continue;
						}
					}

					if (!optionData.MiniChatNormal && baseChatData.ChannelType == ChatChannelType.NORMAL)
						continue;

					if (!optionData.MiniChatOutpost && baseChatData.ChannelType == ChatChannelType.OUTPOST)
						continue;

					if (!optionData.MiniChatGuild && baseChatData.ChannelType == ChatChannelType.GUILD)
						continue;
				}

				// Skipped entries do not raise messageCount, so the loop keeps going back until
				// count visible messages are found or the list runs out.
				messageList.Add(baseChatData.Message);
				messageCount++;
			}
		}
		
		return messageList;
	}

	// 채팅 - 채팅내역이 하나라도 있는 지에 대해
	public bool IsChatMessage(ChatChannelType type)
	{
		if( !mChatHistoryDic.ContainsKey( type))
			return false;
		else
			return mChatHistoryDic[type].Count > 0;
	}

	#endregion	// History

	#region Whisper

	/// <summary> 귓속말 채팅 메시지</summary>
	public Dictionary<Int64, List<BaseChatData>> mWhisperChatHistoryDic = new Dictionary<Int64, List<BaseChatData>>();

	public void ClearAllWhisperChatHistory()
	{
		mWhisperChatHistoryDic.Clear();
	}
	
	/// <summary>
	/// Empties the partner's list but keeps its key, so GetWhisperChatUserCount still counts that
	/// partner.
	/// </summary>
	public void ClearWhisperChatHistory(Int64 pcDbId)
	{
		if( mWhisperChatHistoryDic.ContainsKey(pcDbId))
			mWhisperChatHistoryDic[pcDbId].Clear();
	}

	/// <summary>
	/// Counts partner keys, including partners whose lists were cleared.
	/// </summary>
	public int GetWhisperChatUserCount()
	{
		return mWhisperChatHistoryDic.Count;
	}

    /// <summary>
    /// Replaces the whole whisper history with the given partners. A null list leaves it empty.
    /// </summary>
    public void SetWhisperChat(List<ChatWhisperData> list)
	{
		ClearAllWhisperChatHistory();

		if( list == null)
			return;

		for( int i = 0; i < list.Count; i ++)
		{
			SetWhisperChat(list[i]);
		}
	}

	/// <summary>
	/// Creates or empties this partner's list, then replays each stored message through
	/// AddWhisperMessage. Calling it twice for the same partner therefore does not duplicate
	/// entries in the whisper list.
	/// </summary>
	public void SetWhisperChat(ChatWhisperData clientWhisperData)
	{
		// 채팅내용 할당
		if( mWhisperChatHistoryDic.ContainsKey(clientWhisperData.PcDbId) == false)
			mWhisperChatHistoryDic[clientWhisperData.PcDbId] = new List<BaseChatData>();
		mWhisperChatHistoryDic[clientWhisperData.PcDbId].Clear();

        List<ChatMessageData> messageList = clientWhisperData.MessageList;
		// 채팅 내역
		if( messageList != null)
		{
            for (int j = 0; j < messageList.Count; j++)
			{
                ChatMessageData message = messageList[j];
				// Resolves to the private overload taking ChatWhisperData. That path builds the
				// sender label and, through AddUserMessage, also appends each replayed message to
				// the ALL channel.
				AddWhisperMessage(message.PcDbId, clientWhisperData, message.Message, message.MessageTime);
			}
		}
	}

	public List<BaseChatData> GetWhisperChatHistory(Int64 pcDbId)
	{
		List<BaseChatData> list;
		mWhisperChatHistoryDic.TryGetValue( pcDbId, out list);
		if( list == null)
			return new List<BaseChatData>();
		return list;
	}

	#endregion	// Whisper

	#region Chat Channel

	// 채팅 - 일반 채팅 채널정보
	long mNormalChannel = -1; //일반 채팅 채널
	public long NormalChannel
	{
		get{ return mNormalChannel; }
	}

	//공개채널id가 변경되면서 공지 메시지를 출력할지 여부로 추가!
	public void SetNormalChannel(Int64 publicChannel, bool updateConnectMessage)
	{
		// Channel ids start at -1. The connect notice is shown only when the caller asks for it,
		// and UpdatePublicChannelConnectMessage also requires a positive id.
		mNormalChannel = publicChannel;

		if (updateConnectMessage)
			UpdatePublicChannelConnectMessage();
	}

	// 채팅 - 길드채팅 채널정보
	long mGuildChannel = -1;	//길드 채팅 채널
	public long GuildChannelId { get { return mGuildChannel; } }

	//길드채널id가 변경되면서 공지 메시지를 출력할지 여부로 추가!
	public void SetGuildChannel(Int64 guildChannel, bool updateConnectMessage)
	{
		// Same pattern as SetNormalChannel; the notice appears only for a positive guild channel
		// id.
		mGuildChannel = guildChannel;

		if (updateConnectMessage)
			UpdateGuildChannelMessage();
	}

	#endregion	// Chat Channel
	

	#region Init
	//전투진입시에만 초기화 한다. 다른 컨텐츠에서는 기존 채팅 내용이 있어야 한다.
	public void InitChat()
    {
		// Resets the broadcast queues and index first, then the whisper lists, then gives every
		// channel a new empty list.
		InitBroadCast();

		mWhisperChatHistoryDic.Clear();
        // The lists are replaced, not cleared, so a list obtained earlier through GetChatHistory
        // stops receiving messages. These five keys are the ones AddMessage and
        // AddBroadCastMessage index directly; the indexer throws KeyNotFoundException for a
        // channel that is not present.
        mChatHistoryDic[ChatChannelType.ALL] = new List<BaseChatData>();
        mChatHistoryDic[ChatChannelType.NORMAL] = new List<BaseChatData>();
        mChatHistoryDic[ChatChannelType.OUTPOST] = new List<BaseChatData>();
        mChatHistoryDic[ChatChannelType.GUILD] = new List<BaseChatData>();
        mChatHistoryDic[ChatChannelType.WHISPER] = new List<BaseChatData>();

		// Lets the mini chat reset its view after the data is cleared; skipped when the page
		// system or mini chat does not exist.
		if (PageSystem.Instance != null && PageSystem.Instance.MiniChat != null)
        {
			PageSystem.Instance.MiniChat.Init();
    	}
    }
	
	public void UpdateAllChatConnectMessage()
	{
		UpdatePublicChannelConnectMessage();
		UpdateGuildChannelMessage();
	}

	public void UpdatePublicChannelConnectMessage() 
	{
		// Skips the notice while no channel has been assigned (-1) or the id is not positive.
		if (mNormalChannel > 0)
		{
			mStringBuilder.Clear();
			// The channel number fills the localized template. The text is converted with ToString
			// before AddAnnouncementMessage so that the shared builder can be reused.
			mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_CHANGE_CHANNEL, StringType.UI),mNormalChannel);
			AddAnnouncementMessage(mStringBuilder.ToString());
		}
	}

	public void UpdateGuildChannelMessage()
	{
		// Posts a system line built from the guild-channel template; the channel id itself is not
		// part of the text.
		if (mGuildChannel > 0)
			Instance.AddSystemMessage(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_CHANGE_GUILD_CHANNEL, StringType.UI));
	}

    /// <summary>
    /// Clears the channel's messages and its queue of broadcast indices. Channels that were never
    /// created are ignored.
    /// </summary>
    public void ClearChatData(ChatChannelType channelType)
    {
        if (mChatHistoryDic.ContainsKey(channelType))
        {
                mChatHistoryDic[channelType].Clear();
        }

        if (mBroadCastIndexQueueDic.ContainsKey(channelType))
        {
                mBroadCastIndexQueueDic[channelType].Clear();
        }
    }
	#endregion		// Init
    
	#region BroadCast
	/// <summary>
	/// Per channel, the broadcast indices in arrival order. It is used to evict the oldest
	/// broadcast object once a channel holds more than MaxHistory.
	/// </summary>
	Dictionary<ChatChannelType, Queue<int>> mBroadCastIndexQueueDic = new Dictionary<ChatChannelType, Queue<int>>(new ChatChannelTypeComparer());
	/// <summary>
	/// Maps each broadcast index to its object, so a UI element carrying the index can recover the
	/// object.
	/// </summary>
	ListableDictionary<int, BroadCastObject> mBroadCastRewardObjectList = new ListableDictionary<int, BroadCastObject>();

	/// <summary>
	/// Makes sure a queue exists for each of the five channels and empties it, drops every stored
	/// broadcast object and restarts numbering so the next index is 1.
	/// </summary>
	public void InitBroadCast()
	{
		// initialize broadcast queue
        if (!mBroadCastIndexQueueDic.ContainsKey(ChatChannelType.ALL))
            mBroadCastIndexQueueDic.Add(ChatChannelType.ALL, new Queue<int>());

		mBroadCastIndexQueueDic[ChatChannelType.ALL].Clear();

		if (!mBroadCastIndexQueueDic.ContainsKey(ChatChannelType.NORMAL))
			mBroadCastIndexQueueDic.Add(ChatChannelType.NORMAL, new Queue<int>());

		mBroadCastIndexQueueDic[ChatChannelType.NORMAL].Clear();

        if (!mBroadCastIndexQueueDic.ContainsKey(ChatChannelType.OUTPOST))
            mBroadCastIndexQueueDic.Add(ChatChannelType.OUTPOST, new Queue<int>());

		mBroadCastIndexQueueDic[ChatChannelType.OUTPOST].Clear();

        if (!mBroadCastIndexQueueDic.ContainsKey(ChatChannelType.GUILD))
            mBroadCastIndexQueueDic.Add(ChatChannelType.GUILD, new Queue<int>());

		mBroadCastIndexQueueDic[ChatChannelType.GUILD].Clear();

        if (!mBroadCastIndexQueueDic.ContainsKey(ChatChannelType.WHISPER))
            mBroadCastIndexQueueDic.Add(ChatChannelType.WHISPER, new Queue<int>());

		mBroadCastIndexQueueDic[ChatChannelType.WHISPER].Clear();

		mBroadCastRewardObjectList.Clear();
		mBroadCastIndex = 0;
	}

	/// <summary>
	/// Issues the next index, records it in the channel's queue and the object store, then evicts
	/// the channel's oldest entry if needed. Example: the first broadcast after InitBroadCast sent
	/// to ALL and NORMAL gets index 1 for ALL and 2 for NORMAL, both pointing to the same object.
	/// </summary>
	void AddBroadCastRewardObjectList(BroadCastObject rewardObject, ChatChannelType type, out int acquireIndex)
	{
		acquireIndex = ++mBroadCastIndex;

		if (!mBroadCastIndexQueueDic.ContainsKey(type))
			mBroadCastIndexQueueDic.Add(type, new Queue<int>());

		// If the slot holds null, the index is still consumed and returned through acquireIndex,
		// but nothing is stored under it.
		if (mBroadCastIndexQueueDic[type] == null)
			return;

		mBroadCastIndexQueueDic[type].Enqueue(mBroadCastIndex);
		mBroadCastRewardObjectList.Add(mBroadCastIndex, rewardObject);
		RemoveFirstBroadCastObject(type);
	}

	void RemoveFirstBroadCastObject(ChatChannelType type)
	{
		if (!mBroadCastIndexQueueDic.ContainsKey(type))
			mBroadCastIndexQueueDic.Add(type, new Queue<int>());

		// Removes one entry only when the queue is longer than MaxHistory. Example: with
		// MaxHistory 50, the 51st enqueue on a channel dequeues that channel's oldest index and
		// drops its object.
		if (mBroadCastIndexQueueDic[type] != null && mBroadCastIndexQueueDic[type].Count > MaxHistory)
		{
			int index = mBroadCastIndexQueueDic[type].Dequeue();
			if (mBroadCastRewardObjectList.ContainsKey(index))
				mBroadCastRewardObjectList.Remove(index);
		}
	}

	/// <summary>
	/// Returns null both when the index is gone (evicted or reset) and when the stored object is
	/// not of type T.
	/// </summary>
	public T GetBroadCastRewardObject<T>(int index) where T : BroadCastObject
	{
		BroadCastObject broadcastRewardObject;
		if (mBroadCastRewardObjectList.TryGetValue(index, out broadcastRewardObject))
		{
			T returnObject = broadcastRewardObject as T;
			if (returnObject != null)
				return returnObject;
		}

		return null;
	}
	#endregion

	#region Add Message Func

	/// <summary>
	/// Posts a notice to the chat tab that is open, or to ALL when the chatting page is closed.
	/// While the whisper tab is open, the notice is also added to the current partner's whisper
	/// list.
	/// </summary>
	public void AddAnnouncementMessage(string message)
	{
		if (string.IsNullOrEmpty(message))
			return;

		System.Action action = null;
		ChatChannelType type = ChatChannelType.ALL;
		if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_NewChatting))
        {
            PageNewChatting page = M2.UI.GetAdditivePage(UIPageKind.Page_NewChatting) as PageNewChatting;
            type = ChattingHelper.ConvertChatChannelType(page.TabType);
			action = page.UpdateUI;

			if (page.TabType == UIChattingTabType.WHISPER_TAB)
            {
                AddWhisperAnnouncementMessage(page.CurrentPcDbId, message);
            }
        }

		// Key -1 marks a notice that has no removal key.
		ChatAnnouncementData announcement = new ChatAnnouncementData(ChatMessageType.ANNOUNCEMENT, message, type, -1);
		AddMessage(announcement, type);

		// The open chatting page is refreshed only after the message is stored, so it sees the new
		// entry.
		if (action != null)
			action();
	}

    /// <summary>
    /// Same routing as the one-argument overload, but wraps the text with an administrator sender
    /// name and stores the given key with it.
    /// </summary>
    public void AddAnnouncementMessage(string message, Int64 key)
	{
        if (string.IsNullOrEmpty(message))
			return;

		System.Action action = null;
        ChatChannelType type = ChatChannelType.ALL;
        if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_NewChatting))
		{
            PageNewChatting page = M2.UI.GetAdditivePage(UIPageKind.Page_NewChatting) as PageNewChatting;
			type = ChattingHelper.ConvertChatChannelType(page.TabType);
			action = page.UpdateUI;

			if (page.TabType == UIChattingTabType.WHISPER_TAB)
			{
				AddWhisperAnnouncementMessage(page.CurrentPcDbId, message);
			}
        }

		// The sender is always labelled as an admin in the neutral faction, with VIP level 0, in
		// the world chat style.
		string sender = GUIHelper.GetChatSenderName(AdminLevel.ADMIN, Faction.NEUTRAL, ChattingType.WORLD,
            type, M2Util.OutputString(M2StrID.MAIL_ADMIN_SENDER_NAME, StringType.UI), 0);
		mStringBuilder.Clear();
		mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_ANNOUNCEMENT, StringType.UI), sender, message);
        ChatAnnouncementData chatAnnouncemetData = new ChatAnnouncementData(ChatMessageType.ANNOUNCEMENT, mStringBuilder.ToString(), type, key);
        AddMessage(chatAnnouncemetData, type);

        if (action != null)
            action();
	}

	/// <summary>
	/// Wraps a formatted line in ChatUserData with its sender details and stores it. Empty text is
	/// dropped.
	/// </summary>
	private void AddUserMessage(string message, BroadCastObject broadCastObject, ChatChannelType chatType, long pcDbId, 
		Faction faction, DateTime time, int classId, int classLevel, AdminLevel adminLevel)
	{
		if (string.IsNullOrEmpty(message))
			return;

		ChatUserData chatData = new ChatUserData(broadCastObject, message, time, pcDbId, faction, classId, classLevel, chatType, adminLevel);

		AddMessage(chatData, chatType);
	}

	/// <summary>
	/// Non-ALL messages are stored twice: in ALL and in their own channel. Example: a GUILD message
	/// lands in the ALL and GUILD lists, and each list is trimmed separately. An ALL message is
	/// stored once.
	/// </summary>
	private void AddMessage(BaseChatData data, ChatChannelType chatType)
	{
		if (data == null)
			return;

		if (chatType != ChatChannelType.ALL)
		{
			mChatHistoryDic[ChatChannelType.ALL].Add(data);
			CheckChatHistory(ChatChannelType.ALL);
		}

		mChatHistoryDic[chatType].Add(data);
		CheckChatHistory(chatType);
	}

	/// <summary>
	/// Formats one broadcast per target channel and stores each only in that channel. Any failed
	/// cast, empty reward text or other-faction guild promotion returns from the whole method, so
	/// later channels in channelList get nothing.
	/// </summary>
	public void AddBroadCastMessage(ChatUser chatUser, BroadCastObject broadCastObj, ChattingType chatType,
		DateTime time, params ChatChannelType[] channelList)
	{
		if( broadCastObj == null || chatUser == null)
			return;

		string sender = string.Empty;
		string message = string.Empty;
		BroadCastObjectType broadCastType = broadCastObj.Type;
		BroadCastObject broadCastObject = null;

		int acquirementIndex = 0;

		if (channelList != null)
		{
			for (int i = 0; i < channelList.Length; ++i)
			{
				broadCastObject = null;
				// The sender label depends on the channel, so it is rebuilt on each pass.
				sender = GUIHelper.GetChatSenderName(chatUser.AdminInfo, chatUser.Faction, chatType, channelList[i], chatUser.Sender, chatUser.VipLevel);

				// Reward broadcasts are registered before formatting so that the new index can be
				// written into the message text.
				if( broadCastType == BroadCastObjectType.REWARD) {
                    BroadCastRewardObject rewardObject = broadCastObj as BroadCastRewardObject;
					if( rewardObject == null)
						return;

					AddBroadCastRewardObjectList(rewardObject, channelList[i], out acquirementIndex);

					RewardObject getObject = rewardObject.RewardObject;
					// 장비뽑기
					if( getObject.Type == RewardType.EQUIP_DETAIL) {
						message = AddEquipmentDetailItemInfoMessage(sender, chatUser.SenderPcId, rewardObject, acquirementIndex, chatUser.Faction);
					}
					// 사령술
					else if (getObject.Type == RewardType.NPC)
					{
						message = AddNpcInfoMessage(sender, chatUser.SenderPcId, rewardObject, acquirementIndex, chatUser.Faction);
					}
					// 땅뺐기
					else if( getObject.Type == RewardType.LAND)
					{
						message = AddLandInfoMessage(sender, chatUser.SenderPcId, rewardObject, acquirementIndex, chatUser.Faction);
					}

					// An unmatched reward type leaves message empty, and a grade-up equipment
					// reward returns an empty string; both end the method here.
					if (StringExt.IsNullOrEmtpyOrZero(message))
						return;
					broadCastObject = rewardObject;
				}
				// 컬렉션
				else if( broadCastType == BroadCastObjectType.COLLECTION)
				{
					BroadCastShareItem broadCastShareItem = broadCastObj as BroadCastShareItem;
					if( broadCastShareItem == null)
						return;

					AddBroadCastRewardObjectList(broadCastShareItem, channelList[i], out acquirementIndex);
					message = AddEquipmentDetailItemShareInfoMessage(sender, chatUser.SenderPcId, broadCastShareItem, acquirementIndex, broadCastShareItem.Message, chatUser.Faction);
					broadCastObject = broadCastShareItem;
				}
				// 음원 정보 출력
				else if( broadCastType == BroadCastObjectType.VOICE)
				{
					BroadCastVoice broadCastVoice = broadCastObj as BroadCastVoice;
					if( broadCastVoice == null)
						return;

					AddBroadCastRewardObjectList(broadCastVoice, channelList[i], out acquirementIndex);
					message = AddVoiceInfoMessage(sender, chatUser.SenderPcId, broadCastVoice, acquirementIndex, chatUser.Faction);
					broadCastObject = broadCastVoice;
				}
				// 길드 홍보 정보 출력
				else if( broadCastType == BroadCastObjectType.GUILD_PROMOTION)
				{
					var guildPromoteInfo = broadCastObj as BroadCastGuildPromotion;
					if( guildPromoteInfo == null)
						return;

					// 길드 홍보메시지는 각 진영별로 나뉘어져 있는 공개 채팅에만 표시되어야 한다.
					// 따라서 다른 진영에서 보낸 길드 홍보 메시지는 출력문에서 제외 시킨다.
					if( chatUser.Faction != Player.Instance.Faction)
						return;

					AddBroadCastRewardObjectList(guildPromoteInfo, channelList[i], out acquirementIndex);
					message = AddGuildPromotionMessage(sender, chatUser.SenderPcId, guildPromoteInfo, acquirementIndex, chatUser.Faction);
					broadCastObject = guildPromoteInfo;
				}
				// 스테이지초대 정보 출력
				else if (broadCastType == BroadCastObjectType.MATCH_INVITE)
				{
					var matchInviteInfo = broadCastObj as BroadCastMatchInvite;
					if (matchInviteInfo == null)
						return;

					AddBroadCastRewardObjectList(matchInviteInfo, channelList[i], out acquirementIndex);
					message = AddMatchInviteMessage(sender, chatUser.SenderPcId, matchInviteInfo, acquirementIndex);
					broadCastObject = matchInviteInfo;
				}
				// 랭크순위 출력
				else if (broadCastType == BroadCastObjectType.RANK_PROUD)
				{
					// Rank broadcasts are not put in the object store and leave broadCastObject
					// null, so the stored chat entry has no attached object.
					var proudRankInfo = broadCastObj as BroadCastProudRank;
					if (proudRankInfo == null)
						return;

					message = AddProudRankMessage(sender, proudRankInfo, chatUser.Sender, chatUser.Faction);
				}

				// Every branch's text passes through the server-string lookup and
				// StringExt.ReplaceJosa before storage.
				message = StringExt.ReplaceJosa( M2Util.GetServerString(message));
				AddBroadCastMessage(message, broadCastObject, chatUser, channelList[i], time, chatUser.AdminInfo);
			}
		}
	}

	/// <summary>
	/// Builds the chat entry from the sender's id, faction, class and level for one channel. Empty
	/// text is dropped.
	/// </summary>
	private void AddBroadCastMessage(string message, BroadCastObject broadCastObject, ChatUser chatUser, ChatChannelType type, DateTime time, AdminLevel adminLevel)
	{
		if (string.IsNullOrEmpty(message))
			return;
		
		ChatUserData chatData = new ChatUserData(broadCastObject, message, time, chatUser.SenderPcId, chatUser.Faction, chatUser.ClassId, chatUser.Level, type, adminLevel);

		AddBroadCastMessage(chatData, type);
	}

	/// <summary>
	/// Unlike AddMessage, this does not copy the entry into ALL; the caller picks every channel
	/// explicitly.
	/// </summary>
	public void AddBroadCastMessage(BaseChatData data, ChatChannelType chatType)
	{
		if (data == null)
			return;
		
		mChatHistoryDic[chatType].Add(data);
		CheckChatHistory(chatType);
	}
	
	/// <summary>
	/// Removes the oldest entry when the list goes over MaxHistory. This keeps the size at
	/// MaxHistory as long as every add calls it.
	/// </summary>
	private void CheckChatHistory(ChatChannelType chatType)
	{
		if (mChatHistoryDic[chatType].Count > MaxHistory)
		{
			mChatHistoryDic[chatType].RemoveAt(0);
		}
	}
	
	private string AddVoiceInfoMessage(string sender, long senderPcId, BroadCastVoice broadCastInfo, int acquirementIndex, Faction faction)
	{
		// RecordTime is in milliseconds and split with unsigned integer division. Example: 125000
		// gives 125 seconds, so lastMin 2 and lastSec 5.
		uint lastMin = broadCastInfo.RecordTime / 1000 / 60;
		uint lastSec = (broadCastInfo.RecordTime / 1000) % 60;

		mStringBuilder.Clear();
		string voiceMessage = string.Empty;
		Color32 nameColor = GUIHelper.GetUserNameColor(faction);
        if (!StringExt.IsNullOrEmtpyOrZero(broadCastInfo.message))
			voiceMessage = broadCastInfo.message;

		// The template receives the user-name link data, the voice link with its broadcast index,
		// the optional text, the duration and the faction color as hex.
		mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_VOICE_INFO, StringType.UI), "UserName", senderPcId, sender, "Voice", acquirementIndex, voiceMessage, lastMin, lastSec, nameColor.Color32ToHex());
		return StringExt.ReplaceJosa(mStringBuilder.ToString());
	}
	
	private string AddGuildPromotionMessage(string sender, long senderPcId, BroadCastGuildPromotion broadCastInfo, int acquirementIndex, Faction faction)
	{
		//setup msg
		mStringBuilder.Clear();
		// Fills the template with a sender link, a promotion link carrying the broadcast index and
		// guild name, and a join link carrying the guild id, each with its own color.
		mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_GUILD_PROMOTION_INFO, StringType.UI),
            "UserName", senderPcId, sender,
            "GuildPromotion", acquirementIndex, broadCastInfo.GuildName,GUIHelper.GetUserNameColor(faction).Color32ToHex(),
			"GuildJoin", broadCastInfo.GuildId, GUIColor.BroadCast_GuildPromotion.Color32ToHex());
		return StringExt.ReplaceJosa(mStringBuilder.ToString());
    }

	private string AddMatchInviteMessage(string sender, long senderPcId, BroadCastMatchInvite broadCastInfo, int acquirementIndex)
	{
		//stringBuilder
		mStringBuilder.Clear();

		// The stage row supplies the power requirement; the stage name comes from a separate
		// helper.
		Stage_Data stageData = M2TableDB.Stage.GetDataByID(broadCastInfo.StageId);

		String stageName = GStageHelper.GetStageName(broadCastInfo.StageId);

		String title = String.Empty;

		String minimumString = String.Empty;
		// POWER[0] is the stage's minimum power. Zero means no requirement, so the hint text stays
		// empty and the color stays white.
		int minimumPower = (int)stageData.POWER[0];
		String minimumColor = Color.white.ColorToHex();

		if(minimumPower != 0)
		{
			minimumString = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CHAT_BROADCAST_MATCH_INVITE_MINIMUMPOWER,minimumPower);
			int matchCount = GPvpBattleHelper.GetRealtimeMatchMemberCount(broadCastInfo.RealtimeMatchType);
			
            // Compares the per-member share of the requirement with the player's main deck class
            // power, using integer division. Example: 30000 over 3 members is 10000; a power of
            // 12000 gives yellow, and 10000 or less gives red.
            if ((minimumPower / matchCount) < (int)Player.Instance.GetDeckMainPcClassData().CombatPower)
            {
                minimumColor = Color.yellow.ColorToHex();
            }
            else
            {
                minimumColor = Color.red.ColorToHex();
            }
		}

		// Match types other than these three leave the title empty.
		if (broadCastInfo.RealtimeMatchType == RealtimeMatchType.ARENA)
		{
			title = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_3VS3PVP, StringType.UI);
		}
		else if (broadCastInfo.RealtimeMatchType == RealtimeMatchType.RAID)
		{
			title = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_RAID, StringType.UI);
		}
		else if (broadCastInfo.RealtimeMatchType == RealtimeMatchType.BATTLE_FIELD)
		{
			title = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_BATTLEFIELD, StringType.UI);
		}
		
		//format
		mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_BROADCAST_MATCH_INVITE, StringType.UI), 
		                     "UserName", senderPcId, sender,
		                     "MatchInvite", acquirementIndex, stageName, title, minimumString, minimumColor);
		
		//complete string
		return StringExt.ReplaceJosa(mStringBuilder.ToString());
	}

	private string AddProudRankMessage(string sender, BroadCastProudRank broadCastInfo, string setderName, Faction faction)
	{
		mStringBuilder.Clear();
		
		Color32 factionColor = GUIHelper.GetUserNameColor(faction);

        UserRankType type = broadCastInfo.Rank.Type;
		string rankType = string.Empty;

		// Groups rank types into one localized label per contest; any type not listed leaves
		// rankType empty.
		switch (type)
		{
            case UserRankType.ABYSS_2x2:
            case UserRankType.ABYSS_3x3:
            case UserRankType.ABYSS_4x4:
				rankType = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_ABYSSAL, StringType.UI);
				break;
            case UserRankType.COMBAT1:
            case UserRankType.COMBAT3:
            case UserRankType.COMBAT4:
				rankType = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_COMBATPOWER, StringType.UI);
				break;
            case UserRankType.PVP_1x1:
            case UserRankType.PVP_1x1_WINSTREAK:
            case UserRankType.PVP_1x1_TOTALWINCOUNT:
				rankType = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_1VS1PVP, StringType.UI);
				break;
            case UserRankType.PVP_3x3:
            case UserRankType.PVP_3x3_WINSTREAK:
            case UserRankType.PVP_3x3_TOTALWINCOUNT:
				rankType = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_3VS3PVP, StringType.UI);
				break;
            case UserRankType.RANK_ROB:
				rankType = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_RANK_ROB, StringType.UI);
				break;
            case UserRankType.TOWN_BATTLE2:
            case UserRankType.TOWN_BATTLE3:
            case UserRankType.TOWN_BATTLE4:
				rankType = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_TOWNBATTLE, StringType.UI);
				break;
            case UserRankType.WORLD_BOSS:
            case UserRankType.WORLD_BOSS_COOP:
            case UserRankType.WORLD_BOSS_SUPRESS:
            case UserRankType.WORLD_BOSS_TIME_ATTECK:
				rankType = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_WORLDBOSS, StringType.UI);
				break;
		}
		
		//format
		mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_BROADCAST_PROUD_RANK, StringType.UI), 
		                            "UserName", broadCastInfo.RequestorPcId, sender,
		                            rankType, broadCastInfo.Rank.Rank);
		
		//complete string
		return StringExt.ReplaceJosa(mStringBuilder.ToString());
	}

	/// <summary>
	/// Formats and stores a public-channel line. Messages from users the player has blocked are
	/// dropped before formatting.
	/// </summary>
	public void AddUserNormalMessage(ChatInfo chatInfo)
	{
		string sender = GUIHelper.GetChatSenderName(chatInfo.AdminInfo, chatInfo.Faction, chatInfo.Type,
            ChatChannelType.NORMAL, chatInfo.Sender, chatInfo.VipLevel);
		if(Player.Instance.IsBlockUser(chatInfo.SenderPcId))
			return;

		mStringBuilder.Clear();
        mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_MESSAGE, StringType.UI), 
			"UserName", chatInfo.SenderPcId, sender, chatInfo.Message);
        AddUserMessage(mStringBuilder.ToString(), chatInfo.BroadCastObject, ChatChannelType.NORMAL, chatInfo.SenderPcId, chatInfo.Faction,
			chatInfo.LastChatUtcTime, chatInfo.ClassId, chatInfo.Level, chatInfo.AdminInfo);
	}

	/// <summary>
	/// Dropped when the player has no guild (GuildId not positive) or when the integer value of
	/// GuildPosition is below 4. Otherwise it is stored like other user lines and the
	/// new-guild-chat indicator is refreshed.
	/// </summary>
	public void AddGuildMessage(ChatUser chatUser, string message, BroadCastObject obj, ChattingType chatType, DateTime time)
	{
		if (Player.Instance.GuildId <= 0 || (int)Player.Instance.GuildPosition < 4)
			return;

        string sender = GUIHelper.GetChatSenderName(chatUser.AdminInfo, chatUser.Faction, chatType, ChatChannelType.GUILD, chatUser.Sender, chatUser.VipLevel);
		if(Player.Instance.IsBlockUser(chatUser.SenderPcId))
			return;

		mStringBuilder.Clear();
        mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_MESSAGE, StringType.UI), 
			"UserName", chatUser.SenderPcId, sender, message);
        AddUserMessage(mStringBuilder.ToString(), obj, ChatChannelType.GUILD, chatUser.SenderPcId, chatUser.Faction, time, chatUser.ClassId, chatUser.Level, chatUser.AdminInfo);

		IndicatorMgr.Instance.RefreshNewGuildChat();
	}

	/// <summary>
	/// Stores an outpost line and also shows the raw message, without the template, as a balloon
	/// over the sender.
	/// </summary>
	public void AddOutpostMessage(ChatInfo chatInfo)
	{
		string sender = GUIHelper.GetChatSenderName(chatInfo.AdminInfo, chatInfo.Faction, chatInfo.Type,
            ChatChannelType.OUTPOST, chatInfo.Sender, chatInfo.VipLevel);
		if(Player.Instance.IsBlockUser(chatInfo.SenderPcId))
			return;

		mStringBuilder.Clear();
        mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_MESSAGE, StringType.UI), 
			"UserName", chatInfo.SenderPcId, sender, chatInfo.Message);
        AddUserMessage(mStringBuilder.ToString(), chatInfo.BroadCastObject, ChatChannelType.OUTPOST, chatInfo.SenderPcId, chatInfo.Faction,
			chatInfo.LastChatUtcTime, chatInfo.ClassId, chatInfo.Level, chatInfo.AdminInfo);

		OutpostController.Instance.ShowBalloonMessage(chatInfo.SenderPcId, chatInfo.Message);
	}	

	/// <summary>
	/// Whisper history is keyed by the other party. Example: when the player is the sender, the
	/// partner is targetPcId; otherwise it is senderPcId.
	/// </summary>
	public void AddWhisperMessage(Int64 senderPcId, Int64 targetPcId, string message, DateTime time)
    {
		Int64 whisperAgentPcDbId = 0;
		
		if( Player.Instance.PcDbId == senderPcId)
			whisperAgentPcDbId = targetPcId;
		else
			whisperAgentPcDbId = senderPcId;
		
		ChatWhisperData agentInfo = Player.Instance.GetChatWhisperData(whisperAgentPcDbId);

		// If the player holds no whisper data for that partner, the message is dropped.
		if( agentInfo != null)
		{
			AddWhisperMessage(senderPcId, agentInfo, message, time);
		}
    }

	/// <summary>
	/// Builds the sender label from the player's own data when the player sent it, and from the
	/// partner's data otherwise, then hands off with the partner id as the history key.
	/// </summary>
	private void AddWhisperMessage(Int64 senderPcId, ChatWhisperData whisperData, string message, DateTime time)
    {
		if(Player.Instance.IsBlockUser(senderPcId)) {
			return;
		}

		string sender = string.Empty;

		Int64 targetPcDbId = whisperData.PcDbId;
		Faction faction = Faction.NEUTRAL;
		AdminLevel adminInfo = AdminLevel.NORMAL;

		mStringBuilder.Clear();
		if (Player.Instance.PcDbId == senderPcId)
		{
			faction = Player.Instance.Faction;
			adminInfo = Player.Instance.AdminInfo;
			sender = GUIHelper.GetChatSenderName(adminInfo, faction, ChattingType.WHISPER, ChatChannelType.ALL, Player.Instance.Name, (short)Player.Instance.VipLevel);
		}
		else
		{
			if (whisperData != null)
			{
				faction = whisperData.Faction;
				adminInfo = whisperData.AdminInfo;
				sender = GUIHelper.GetChatSenderName(adminInfo, faction, ChattingType.WHISPER, ChatChannelType.ALL, whisperData.Name, whisperData.VipLevel);
			}
		}

		mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_MESSAGE, StringType.UI),
									"UserName", senderPcId, sender, message);
		// Class and level always come from the partner's data, even when the player is the sender.
		AddWhisperMessage(targetPcDbId, senderPcId, mStringBuilder.ToString(), time, faction, whisperData.ClassId, whisperData.Level, adminInfo);                                                              
    }

	/// <summary>
	/// Appends the line to the partner's whisper list and also posts it to the ALL channel. The
	/// partner's list is created before the block check, so a blocked sender can still leave an
	/// empty entry.
	/// </summary>
	private void AddWhisperMessage(Int64 targetPcDbId, Int64 senderPcDbId, string message, DateTime dateTime, Faction faction, int classId, int classLevel, AdminLevel adminLevel)
	{
		if( mWhisperChatHistoryDic.ContainsKey(targetPcDbId) == false)
				mWhisperChatHistoryDic[targetPcDbId] = new List<BaseChatData>();

		if (Player.Instance.IsBlockUser(senderPcDbId))
			return;

		// ChatChannelType.MAX marks entries stored in the whisper lists rather than in a chat
		// channel.
		ChatUserData userData = new ChatUserData(null, message, dateTime, senderPcDbId, faction, classId, classLevel, ChatChannelType.MAX, adminLevel);
		mWhisperChatHistoryDic[targetPcDbId].Add(userData);

		AddUserMessage(message, null, ChatChannelType.ALL, senderPcDbId, faction, dateTime, classId, classLevel, adminLevel);
	}

	/// <summary>
	/// Adds a notice only to the partner's whisper list, not to any channel list.
	/// </summary>
	private void AddWhisperAnnouncementMessage(Int64 pcDbId, string message, Int64 key = -1)
	{
		if (mWhisperChatHistoryDic.ContainsKey(pcDbId) == false)
			mWhisperChatHistoryDic[pcDbId] = new List<BaseChatData>();

		ChatAnnouncementData announcement = new ChatAnnouncementData(ChatMessageType.ANNOUNCEMENT, message, ChatChannelType.MAX, key);
		mWhisperChatHistoryDic[pcDbId].Add(announcement);
	}

	/// <summary>
	/// Wraps the shared error text in the system template and posts it as an announcement; the
	/// chatType argument is not read.
	/// </summary>
	public void AddErrorMessage(ContentsErrorCode errorCode, ChattingTabType chatType = ChattingTabType.PUBLIC_TAB)
	{
		mStringBuilder.Clear();
		mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_SYSTEM, StringType.UI), M2Util.OuputShareErrorString(errorCode));
		
		AddAnnouncementMessage(mStringBuilder.ToString());
	}
	
	/// <summary>
	/// Wraps text in the system template, then routes it like any announcement.
	/// </summary>
	public void AddSystemMessage(string Message)
	{
		mStringBuilder.Clear();
		mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_SYSTEM, StringType.UI), Message);
		
		AddAnnouncementMessage(mStringBuilder.ToString());
	}

	/// <summary>
	/// Builds the collection share line. Grade-up equipment returns an empty string instead.
	/// </summary>
	private string AddEquipmentDetailItemShareInfoMessage(string sender, long senderPcId, BroadCastShareItem broadCastShareItem, int acquirementIndex, string message, Faction faction)
	{
		mStringBuilder.Clear();
		EquipItem equipItem = new EquipItem(broadCastShareItem.ItemData);
		if (GItemHelper.IsGradeUpEquip(equipItem.EquipType))
			return string.Empty;

        // The first sub-stat table id (or 0 when there is none) is passed to GItemHelper.GetName
        // together with the item and set ids.
        int tempDummyItemId = 0;
        if (equipItem.ItemSubStatInfoList.Count > 0) {
            tempDummyItemId = equipItem.ItemSubStatInfoList[0].SubStatTableId;
        }

        Color32 itemColor = GUIHelper.GetRarityColor(broadCastShareItem.ItemData.Rarity);
        Color32 nameColor = GUIHelper.GetUserNameColor(faction);

		mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_BOAST_ITEM_CHAT, StringType.UI, false), 
		                            "ShareItemInfo", acquirementIndex, senderPcId, sender,
		                            broadCastShareItem.ItemData.Grade, GItemHelper.GetName(broadCastShareItem.ItemData.ItemTableId,
		                             broadCastShareItem.ItemData.ItemSetTableId,tempDummyItemId),
                             		"UserName", senderPcId, itemColor.Color32ToHex(), nameColor.Color32ToHex(),
		                            message);
		return Korean.ReplaceJosa(mStringBuilder.ToString());
	}
	
	/// <summary>
	/// Same steps as the share message, but uses the reward's equipment data and reason text in the
	/// broadcast template.
	/// </summary>
	private string AddEquipmentDetailItemInfoMessage(string sender, long senderPcId, BroadCastRewardObject broadCastObject, int acquirementIndex, Faction faction)
	{
		mStringBuilder.Clear();

		// Only reached when the reward type is EQUIP_DETAIL, so the cast is expected to succeed.
		RewardEquipmentDetail equipmentDetail = broadCastObject.RewardObject as RewardEquipmentDetail;
		EquipItem equipItem = new EquipItem(equipmentDetail.EquipItemBaseData);
		if (GItemHelper.IsGradeUpEquip(equipItem.EquipType))
			return string.Empty;

        int tempDummyItemId = 0;
        if (equipItem.ItemSubStatInfoList.Count > 0) {
            tempDummyItemId = equipItem.ItemSubStatInfoList[0].SubStatTableId;
        }

		Color32 itemColor = GUIHelper.GetRarityColor(equipmentDetail.EquipItemBaseData.Rarity);
		Color32 nameColor = GUIHelper.GetUserNameColor(faction);

		string itemName = GItemHelper.GetName(equipmentDetail.EquipItemBaseData.ItemTableId,
            equipmentDetail.EquipItemBaseData.ItemSetTableId, tempDummyItemId);

		mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_BROADCAST, StringType.UI, false), 
		                            "ItemInfo", acquirementIndex, senderPcId, sender,
                                    equipmentDetail.EquipItemBaseData.Grade, itemName,
									M2Util.BroadcastOutputString(equipmentDetail.Reason),
		                            "UserName", senderPcId, itemColor.Color32ToHex(), nameColor.Color32ToHex());
		return Korean.ReplaceJosa(mStringBuilder.ToString());
	}

	/// <summary>
	/// Looks up the NPC class row for the rewarded class and formats it with the fixed NPC color.
	/// </summary>
	private string AddNpcInfoMessage(string sender, long senderPcId, BroadCastRewardObject broadCastObject, int acquirementIndex, Faction faction)
	{
		mStringBuilder.Clear();
		RewardNpc npc = broadCastObject.RewardObject as RewardNpc;
		NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByID(npc.NpcClassId);
        string name = GClassHelper.GetNpcClassName(classData);

        Color32 nameColor = GUIHelper.GetUserNameColor(faction);

        // Falls back to the table row's string id when the class-name helper returns nothing
        // usable.
        if (StringExt.IsNullOrEmtpyOrZero(name))
        {
            name = M2Util.OutputString(classData.STRING);
        }

		mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_BROADCAST, StringType.UI, false),
		                            "NpcInfo", acquirementIndex, senderPcId, sender,
		                            npc.Grade, name, 
									M2Util.BroadcastOutputString(npc.Reason),
		                            "UserName", senderPcId, GUIColor.BroadCast_Npc.Color32ToHex(), nameColor.Color32ToHex());

		return Korean.ReplaceJosa(mStringBuilder.ToString());
	}

	/// <summary>
	/// Formats a land reward from the land table row, using its grade, broadcast name and the fixed
	/// land color.
	/// </summary>
	private string AddLandInfoMessage(string sender, long senderPcId, BroadCastRewardObject broadCastObject, int acquirementIndex, Faction faction)
	{
		mStringBuilder.Clear();
		RewardLand land = broadCastObject.RewardObject as RewardLand;
		Land_Data landData = M2TableDB.Land.GetDataByID(land.LandTableId);
		
		Color32 nameColor = GUIHelper.GetUserNameColor(faction);

		mStringBuilder.AppendFormat(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_BROADCAST, StringType.UI, false),
		                            "LandInfo", acquirementIndex, senderPcId, sender,
		                            landData.GRADE, GLandHelper.GetBroadCastLandName(landData), 
									M2Util.BroadcastOutputString(land.Reason),
		                            "UserName", senderPcId, GUIColor.BroadCast_Land.Color32ToHex(), nameColor.Color32ToHex());
		
		return Korean.ReplaceJosa(mStringBuilder.ToString());
	}

	public void RemoveAnnouncementMessage(long removeKey)
	{
	}
	#endregion
	
	#region Annotation
	public void AddAnotation(StringType type, object value, ref StringBuilder sb)
	{
		if(type == StringType.NORMAL)
		{
			AddAnotation("@string_common:"+value, ref sb);
		}		
		else if(type == StringType.ITEM)
		{
			AddAnotation("@string_item:"+value, ref sb);
		}
		else if(type == StringType.UI)
		{
			AddAnotation("@string_ui:"+value, ref sb);
		}
		else if(type == StringType.NPC_NAME)
		{
			AddAnotation("@npc:"+value, ref sb);
		}
	}
		
	/// <summary>
	/// Creates the builder when null, and the caller sees it through ref. A comma goes before every
	/// entry except the first.
	/// </summary>
	public void AddAnotation(object value, ref StringBuilder sb)
	{
		if(sb == null)
		{
			sb = new StringBuilder();
		}

		if(sb.Length > 0)
		{
			sb.Append(",");
		}	
		
		sb.Append(value);
	}
	#endregion

	#region Event Message

	//오직자신이올리는메시지
	public bool CheckSelfMessage(long ownPcId)
	{
		return Player.Instance.PcDbId == ownPcId;
	}

	/// <summary>
	/// Announces a land event the player started: registers one broadcast object per target
	/// channel, stores the formatted line in each channel, marks the mini chat dirty and queues an
	/// invite.
	/// </summary>
	public void UpdateMyLandEventMessage(LandEventStageCln landEventStage)
	{
		string sender = GUIHelper.GetChatSenderName(AdminLevel.NORMAL, Player.Instance.Faction, ChattingType.WORLD, ChatChannelType.ALL, Player.Instance.Name, (short)Player.Instance.VipLevel);
		
		// The helper decides which channels carry LAND_EVENT broadcasts; null means nothing is
		// posted, but the invite is still queued.
		ChatChannelType[] channelList = ChattingHelper.GetChatChannelType(BroadCastObjectType.LAND_EVENT, ChatChannelType.ALL);
		
		PcClassData pcClassData = Player.Instance.GetDeckMainPcClassData();

		BroadCastLandEvent broadCastLandEvent = new BroadCastLandEvent();
		broadCastLandEvent.LandTableId = landEventStage.TableId;
		broadCastLandEvent.LandEventLevel = landEventStage.LandEventLevel;
		broadCastLandEvent.OwnerId = Player.Instance.PcDbId;
		broadCastLandEvent.Sequence = landEventStage.Sequence;
		broadCastLandEvent.SpawnEventType = GStageHelper.GetSpawnEventType(landEventStage.Type);
		
		int acquirementIndex = 0;
		string message = String.Empty;
		if (channelList != null)
		{
			for (int i = 0; i < channelList.Length; ++i)
			{
				// The same object is registered once per channel, and each registration gets its
				// own index for that channel's message link.
				AddBroadCastRewardObjectList(broadCastLandEvent, channelList[i], out acquirementIndex);
				
				message = StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CHAT_FRIEND_LAND_SHOW_OBJECT,
	                   sender, GLandHelper.GetLandName(landEventStage.TableId), GStageHelper.GetLandEventBossMonsterName(landEventStage.Type, landEventStage.TableId, landEventStage.LandEventLevel),
	                   "UserName", Player.Instance.PcDbId, "LandEvent", acquirementIndex));

				ChatUserData chatUserData = new ChatUserData(broadCastLandEvent, message, landEventStage.CreateTime, Player.Instance.PcDbId, 
					Player.Instance.Faction, pcClassData.ClassId, (Int16)pcClassData.Level, ChatChannelType.ALL, AdminLevel.NORMAL);
				// Stored through AddBroadCastMessage, so each line goes only to its listed channel
				// and is not mirrored into ALL.
				AddBroadCastMessage(chatUserData, channelList[i]);
			}
		}

		// Lets the mini chat redraw after the history changes.
		PageSystem.Instance.MiniChat.SetDirty();
	
		// The invite carries the same land, level, spawn type and sequence as the broadcast
		// object.
		EventInviteLandEventData command = new EventInviteLandEventData(Player.Instance.PcDbId, landEventStage.TableId, landEventStage.LandEventLevel,
			GStageHelper.GetSpawnEventType(landEventStage.Type), landEventStage.Sequence);
		EventInviteMgr.Instance.AddInviteData(command);
	}

	/// <summary>
	/// Same flow as UpdateMyLandEventMessage, but the owner, name, VIP level and main class come
	/// from the event info. The stored entries still use the player's own faction.
	/// </summary>
	public void UpdateLandEventOccurMessage(LandEventOccurInfo landEventOccurInfo)
	{
		ChatChannelType[] channelList = ChattingHelper.GetChatChannelType(BroadCastObjectType.LAND_EVENT, ChatChannelType.ALL);

		string sender = GUIHelper.GetChatSenderName(AdminLevel.NORMAL, Player.Instance.Faction, ChattingType.WORLD, ChatChannelType.ALL, landEventOccurInfo.Name, landEventOccurInfo.VipLevel);

		BroadCastLandEvent broadCastLandEvent = new BroadCastLandEvent();
		broadCastLandEvent.LandTableId = landEventOccurInfo.LandTableId;
		broadCastLandEvent.LandEventLevel = landEventOccurInfo.LandEventLevel;
		broadCastLandEvent.OwnerId = landEventOccurInfo.OwnerId;
		broadCastLandEvent.Sequence = landEventOccurInfo.LandEventSequence;
		broadCastLandEvent.SpawnEventType = GStageHelper.GetSpawnEventType(landEventOccurInfo.Type);
		
		int acquirementIndex = 0;
		string message = string.Empty;
		if (channelList != null)
		{
			for (int i = 0; i < channelList.Length; ++i)
			{
				AddBroadCastRewardObjectList(broadCastLandEvent, channelList[i], out acquirementIndex);

                message = StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CHAT_FRIEND_LAND_SHOW_OBJECT,
                sender, GLandHelper.GetLandName(landEventOccurInfo.LandTableId), GStageHelper.GetLandEventBossMonsterName(landEventOccurInfo.Type, landEventOccurInfo.LandTableId, landEventOccurInfo.LandEventLevel),
                "UserName", landEventOccurInfo.OwnerId, "LandEvent", acquirementIndex));

				ChatUserData chatUserData = new ChatUserData(broadCastLandEvent, message, landEventOccurInfo.CreateTime, landEventOccurInfo.OwnerId,
					Player.Instance.Faction, landEventOccurInfo.MainClassId, landEventOccurInfo.MainClassLv, ChatChannelType.ALL, AdminLevel.NORMAL);
				AddBroadCastMessage(chatUserData, channelList[i]);
			}
		}

		PageSystem.Instance.MiniChat.SetDirty();
	
		EventInviteLandEventData command = new EventInviteLandEventData(landEventOccurInfo.OwnerId, landEventOccurInfo.LandTableId, landEventOccurInfo.LandEventLevel, 
			                                   GStageHelper.GetSpawnEventType(landEventOccurInfo.Type), landEventOccurInfo.LandEventSequence);
		// Adds the owner's name and the event info's BctType to the invite before queuing it.
		command.SetPlusData(landEventOccurInfo.Name, landEventOccurInfo.BctType);
		EventInviteMgr.Instance.AddInviteData(command);
	}
	#endregion
}
