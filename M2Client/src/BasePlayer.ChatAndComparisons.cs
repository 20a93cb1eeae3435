/*
 * Keeps the local player's chat state and builds the sort comparisons used by lists of classes,
 * friends, quests, achievements, guild members and items. Whisper send times go to a per-user
 * binary file, written by SaveLastWhisperChatTime and read back by LoadLastWhisperChatTime.
 * SetChatRestrictLevel stores the server's limits, which CheckChatRestrictLevel and
 * IsSendChatRetryTime then apply before a chat is sent. Whisper conversations and the block list
 * live in dictionaries keyed by character DB id, and incoming messages are checked against the
 * block list. Each comparison builder returns a closure over its sort-key array: keys are applied
 * in the order given and the first non-zero result decides, and the builders that look up data by
 * id put ids with no data last.
 */
using System.Collections.Generic;
using System;
using System.IO;
using SytaVia;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CFPacket;
using M2Client;
using ProtoBuf;
using M2Share;
using M2;
using FriendData = M2Client.FriendData;
using GuildInfo = M2Client.GuildInfo;
using SimplePcData = M2Client.SimplePcData;
using PcClassData = M2Client.PcClassData;
using GuildShareNpcData = M2Client.GuildShareNpcData;
using GuildMemberInfo = M2Client.GuildMemberInfo;
using QuestData = M2Client.QuestData;

public partial class BasePlayer
{
	#region 마지막으로 귓속말을 보낸 시간 데이터 Save/Load

	//해당 기기에서 각 pc별 마지막 캐릭터간 대화 시간을 저장함.
	public void LoadLastWhisperChatTime()
	{
		// Uses the same key as SaveLastWhisperChatTime, so both methods work on one file.
		string loadPath = GetSaveUserFilePath("LastChatWhisperDic");
		// With no file, the dictionary is emptied so entries held in memory from before are not
		// kept.
		if(!File.Exists(loadPath))
		{
			//첫 실행시 생성되지 않으니, 파일이 없으면 로드 안함
            mLastWhisperChatDic.Clear();
			return;
		}
		using (FileStream fs = new FileStream(loadPath, FileMode.Open))
		{
			try
			{
				BinaryReader reader = new BinaryReader(fs);
				// The layout is an Int32 count, then that many pairs of an Int64 character id and
				// an Int64 DateTime.ToBinary value. For example, 2 entries take 4 + 2 × 16 = 36
				// bytes.
				int count = reader.ReadInt32();
				// Records are read into a new dictionary and swapped in only after all of them
				// have been read. If the file is cut short, the read throws inside the loop and
				// the old mLastWhisperChatDic stays as it was. When an id appears twice, the later
				// record wins.
				Dictionary<long, DateTime> loadedDic = new Dictionary<long, DateTime>();
				for (int i = 0; i < count; i++)
				{
					long pcDbId = reader.ReadInt64();
					loadedDic[pcDbId] = DateTime.FromBinary(reader.ReadInt64());
				}
                mLastWhisperChatDic = loadedDic;
			}
			catch(Exception e)
			{
				//	세이브 파일이 없을 경우의 예외 처리. 단지 데이터상의 파일이 생성되지 않았을뿐. 정상 케이스임
			}
			finally
			{
				// The using block also disposes the stream, and closing a FileStream twice is
				// allowed.
				fs.Close();
			}
		}
    }

	/// <summary>
	/// FileMode.Create truncates any existing file, so afterwards the file holds exactly the
	/// current dictionary in the layout that LoadLastWhisperChatTime reads.
	/// </summary>
	private void SaveLastWhisperChatTime()
	{
		string savePath = GetSaveUserFilePath("LastChatWhisperDic");
		using (FileStream fs = new FileStream(savePath, FileMode.Create))
		{
			try
			{
				BinaryWriter writer = new BinaryWriter(fs);
				writer.Write(mLastWhisperChatDic.Count);
				foreach (KeyValuePair<long, DateTime> pair in mLastWhisperChatDic)
				{
					writer.Write(pair.Key);
					// ToBinary keeps the DateTime Kind, so FromBinary on load gives back the same
					// local or UTC value.
					writer.Write(pair.Value.ToBinary());
				}
				// The writer is flushed before the stream so its buffered bytes reach the file
				// before it closes.
				writer.Flush();
				fs.Flush();
			}
			catch (Exception e)
			{
			}
			finally
			{
				fs.Close();
			}
		}
	}

	#endregion

	#region 캐릭터 간의 채팅 제한 2지능

	/// <summary>
	/// Town level and class level set the gate used by CheckChatRestrictLevel. Block seconds,
	/// interval and count are the rate-limit values used by IsSendChatRetryTime.
	/// </summary>
	public void SetChatRestrictLevel(GCChatRestrictPlayerLevelAnsPacket recvedPacket)
	{
		ChatRestrictClassLevel = recvedPacket.PlayerLevel;
		ChatRestrictTownLevel = recvedPacket.TownLevel;
		mChatBlockSecond = recvedPacket.BlockSec;
		mChatCheckBlockInterval = recvedPacket.Interval;
		mChatCheckBlockMaxCount = recvedPacket.Count;
	}

	/// <summary>
	/// Starts a new rate-limit window at the current time, with the send just made already counted
	/// as 1.
	/// </summary>
	public void UpdateLastSendChatTime()
	{
		mLastSendChatTime = TimeUtil.GetCurrentDateTime();
		mCurrentChatBlockCount = 1;
	}

	/// <summary>
	/// Setting the available time to now ends any active block, because IsSendChatRetryTime blocks
	/// only while mChatAvailableTime is in the future.
	/// </summary>
	public void UpdateLastChatBenTime()
	{
		mChatAvailableTime = TimeUtil.GetCurrentDateTime();
	}

	/// <summary>
	/// Returns true when the chat is restricted. Only SERVER and NOTICE chat is gated, and every
	/// other type returns false. The player passes if either the town level or the highest class
	/// level reaches its threshold. Example: with thresholds town 5 and class 30, a player at town
	/// 3 and class 40 returns false at the class check.
	/// </summary>
	public bool CheckChatRestrictLevel(ChattingType type, bool showMessage, bool isDialog = false)
	{
		if(type == ChattingType.SERVER || type == ChattingType.NOTICE)
		{
			int townLevel = (int)Player.Instance.TownLevel;
			if(townLevel >= ChatRestrictTownLevel)
			{
				return false;

			}

			int level = Player.Instance.GetHighestPcClassLevel();
			if(level >= ChatRestrictClassLevel)
			{
				return false;
			}

			if(showMessage)
			{
				string message = M2Util.OutputStringFormat(M2StrID.FAILED_SEND_CHAT_BY_LIMIT_LEVEL, ChatRestrictClassLevel, ChatRestrictTownLevel);
				ChattingMgr.Instance.AddSystemMessage(message);

				// The dialog is shown in addition to the system message, not in its place.
				if (isDialog)
				{
					var dialog = SystemDialogData.Create(message,DialogButtonType.ONE_BUTTON);
					dialog.Show(false);
				}

				// Refreshes an open chatting page so the new system message appears on it.
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_NewChatting)
				{
					PageNewChatting widget = M2.UI.GetCurrentAdditivePage<PageNewChatting>();
					if (widget != null)
						widget.UpdateUI();
				}
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns true when sending is allowed. Each call counts as an attempt, so it should be called
	/// once per send. If any of the three limits is zero or less, rate limiting is turned off.
	/// </summary>
	public bool IsSendChatRetryTime(bool showMessage,bool isDialog = false)
	{
		if(mChatBlockSecond<=0 || mChatCheckBlockInterval<=0 || mChatCheckBlockMaxCount <=0)
		{
			return true;
        }
		bool ret = true;
		// A positive delta means a block set earlier has not yet run out.
		TimeSpan dateDelta = mChatAvailableTime - TimeUtil.GetCurrentDateTime();
		if (dateDelta.TotalSeconds > 0)
		{
			ret = false;
		}
		else
		{
			// Once the interval has passed since the window began, the count resets and a new
			// window starts now. With the default mLastSendChatTime, the first call always starts
			// a new window.
			int checkInterval = mChatCheckBlockInterval;
			DateTime checkDate = mLastSendChatTime.AddSeconds(checkInterval);
			TimeSpan dateDelta2 = checkDate - TimeUtil.GetCurrentDateTime();
			if (dateDelta2.TotalSeconds <= 0)
			{
				mCurrentChatBlockCount = 0;
				mLastSendChatTime = TimeUtil.GetCurrentDateTime();
			}

			mCurrentChatBlockCount++;

			// The limit and the block length are read from Player.Instance. Example with a maximum
			// of 3 and an interval of 10 s: sends at 0, 2 and 4 s reach counts 1, 2 and 3 and
			// pass, because each is below 4. A send at 6 s reaches 4, is refused and starts the
			// block.
			if (mCurrentChatBlockCount < Player.Instance.mChatCheckBlockMaxCount + 1)
			{
				ret = true;
			}
			else
			{
				ret = false;
				// The block ends this many seconds from now, and the count resets so a new window
				// starts after the block.
				mChatAvailableTime = TimeUtil.GetCurrentDateTime().AddSeconds(Player.Instance.mChatBlockSecond);
				mCurrentChatBlockCount = 0;
			}
		}
		if(!ret)
		{
			if(showMessage)
			{
				// The remaining time is rounded up, so 2.3 s left is shown as 3. The same message
				// appears whether the block began on this call or earlier.
				string message = M2Util.OutputStringFormat(M2StrID.FAILED_SEND_CHAT_BY_REMAIN_TIME, Math.Ceiling((mChatAvailableTime - TimeUtil.GetCurrentDateTime()).TotalSeconds));
				if (isDialog)
				{
					var dialog = SystemDialogData.Create(message, DialogButtonType.ONE_BUTTON);
					dialog.Show(false);
				}

				if (M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_NewChatting)
				{
					ChattingMgr.Instance.AddSystemMessage(message);
				}
				else
				{
					PageNewChatting widget = M2.UI.GetCurrentAdditivePage<PageNewChatting>();
					ChattingMgr.Instance.AddSystemMessage(message);
				}

			}
		}
		return ret;
	}
	#endregion

	#region ChatWhisperData Method
	/// <summary>
	/// Conversations are keyed by the partner's character DB id and stored in mPcData.
	/// </summary>
	public ListableDictionary<M2Int64, ChatWhisperData> ChatWhisperDic 
	{ 
		get { return mPcData.ChatWhisperDic; } 
	}

	/// <summary>
	/// Replaces the conversation for the sender. If the sender is blocked, only the messages whose
	/// PcId is the local player's own are kept, so the partner's lines are dropped.
	/// </summary>
	public void SetChatWhisperData(WhisperChatUserData whisperData)
	{
		if (whisperData == null || whisperData.WhisperChatUserInfo == null)
		{
			Debug.LogErrorFormat("WhisperChatUserData나 WhisperChatUserInfo가 Null입니다.");
			return;
		}

		//info가 온시점에 차단돤목록인 지는 체크하므로, 여기서는 data에 대한 차단체크만 한다.
		if (IsBlockUser(whisperData.WhisperChatUserInfo.SenderPcId))
		{
			List<WhisperChatData> noBlockList = new List<WhisperChatData>();
			for (int i = 0; i < whisperData.WhisperChatDataList.Count; i++)
			{
				if (PcDbId == whisperData.WhisperChatDataList[i].PcId)
				{
					noBlockList.Add(whisperData.WhisperChatDataList[i]);
				}
			}
			whisperData.WhisperChatDataList = noBlockList;

		}                             
		// Overwrites any existing entry for this sender, including its message list.
		mPcData.ChatWhisperDic[whisperData.WhisperChatUserInfo.SenderPcId] = new ChatWhisperData(whisperData);
	}

	/// <summary>
	/// Removes conversations that have no messages before the null check, so this pruning happens
	/// on every call. The new entry is added only when ChattingHelper.CheckMaxWhisperCount returns
	/// false for the number of conversations that have messages. An existing entry for the same
	/// sender is replaced.
	/// </summary>
	public void AddChatWhisperData(WhisperChatUserInfo whisperData)
	{
		ClearChatWhisperData(true);

		if (whisperData == null)
		{
			Debug.LogErrorFormat("WhisperChatUserInfo가 Null입니다.");
			return;
		}

		if (!ChattingHelper.CheckMaxWhisperCount(GetCurrentChatWhisperCount()))
		{
			mPcData.ChatWhisperDic[whisperData.SenderPcId] = new ChatWhisperData(whisperData);
		}
	}

	public ChatWhisperData GetChatWhisperData(long pcDbId)
	{ 
		if (ChatWhisperDic.ContainsKey(pcDbId))
		{
			return ChatWhisperDic[pcDbId];
		}
		return null;
	}

	public bool IsChatWhisperData(long pcDbId)
	{
		return ChatWhisperDic.ContainsKey(pcDbId);
	}

	/// <summary>
	/// Linear scan using exact, case-sensitive string equality on each stored Name.
	/// </summary>
	public bool IsChatWhisperDataByPcName(string pcName)
	{
		List<ChatWhisperData> tempList = ChatWhisperDic.List;

		for (int i = 0; i < tempList.Count; i++)
		{ 
			if (pcName.Equals(tempList[i].Name))
			{
				return true;
			}
		}

		return false;
	}

	public List<ChatMessageData> GetChatMessageData(long pcDbId)
	{ 
		if (ChatWhisperDic.ContainsKey(pcDbId))
		{
			return ChatWhisperDic[pcDbId].MessageList;
		}

		return null;
	}

	public ChatMessageData GetLastChatMessageData(long pcDbId)
	{
		ChatWhisperData data = GetChatWhisperData(pcDbId);
		if (data != null)
		{
			return data.GetLastMessageData();
		}

		return null;
	}

	/// <summary>
	/// Only conversations with at least one message are counted, so empty placeholder entries do
	/// not use up the whisper limit.
	/// </summary>
	public int GetCurrentChatWhisperCount()
	{
		List<ChatWhisperData> temp = ChatWhisperDic.List;
		int count = 0;
		for (int i = 0; i < temp.Count; i++)
		{
			if (temp[i].MessageList.Count > 0)
				count++;
		}
		return count;
	}

    /// <summary>
    /// 아무대화 내용이 없는 리스트 제외
    /// </summary>
    /// <returns>메세지가 있는 목록</returns>
    public List<ChatWhisperData> GetAllChatWhisperList()
	{ 
		// Results go into a new list in the order of ChatWhisperDic.List, so callers can change it
		// without changing the dictionary.
		List<ChatWhisperData> temp = ChatWhisperDic.List;
        List<ChatWhisperData> resultList = new List<ChatWhisperData>();
        for (int i = 0; i < temp.Count; i++)
		{ 
			if (temp[i].MessageList.Count > 0)
			{ 
				resultList.Add(temp[i]);
			}
		}
		return resultList;
	}

	/// <summary>
	/// Handles both directions of a whisper. When the local player sent it, the conversation is
	/// keyed by the target and the name is the player's own. Otherwise it is keyed by the sender,
	/// and the name comes from the stored entry, or is empty if there is none. A message for a
	/// partner with no entry in ChatWhisperDic is dropped, and only the player's own sends update
	/// the last whisper time.
	/// </summary>
	public void AddChatMessageData(FCSendMessageToUserNotifyPacket packet)
	{
		if (IsBlockUser(packet.SenderPcId))
		{
			return;
		}

		long pcDbId;
		string name = string.Empty;
		bool isSelf = PcDbId == packet.SenderPcId;
		if (isSelf)
		{
			pcDbId = packet.TargetPcId;
			name = Name;
		}
		else
		{
			pcDbId = packet.SenderPcId;
			ChatWhisperData whisperData = GetChatWhisperData(pcDbId);
			if (whisperData != null)
			{
				name = whisperData.Name;
			}
		}

		if (ChatWhisperDic.ContainsKey(pcDbId))
		{
			ChatWhisperDic[pcDbId].AddMessage(new ChatMessageData(packet.SenderPcId, name, packet.Message, packet.LastChatUtcTime));
			if (isSelf)
			{
				SetLastWhisperChatTime(pcDbId, packet.LastChatUtcTime);
			}
		}
	}

	/// <summary>
	/// Also clears the saved last whisper time and the ChattingMgr history for this partner. An
	/// unknown id does nothing.
	/// </summary>
	public void RemoveChatWhisperData(long pcDbId)
	{
		if (ChatWhisperDic.ContainsKey(pcDbId))
		{
			ChatWhisperDic.Remove(pcDbId);
			RemoveLastWisperChatTime(pcDbId);
			ChattingMgr.Instance.ClearWhisperChatHistory(pcDbId);
		}
	}

	/// <summary>
	/// 메세지 내역이 없는 데이터 삭제
	/// </summary>
	public void ClearChatWhisperData(bool clearNoMessageData)
	{
		// With true, ids of entries with null or empty message lists are collected first and
		// removed after the scan, so the list being walked does not change during the loop. With
		// false, every entry is removed and ChattingMgr's whisper history is cleared as well.
		if (clearNoMessageData)
		{
			List<ChatWhisperData> temp = ChatWhisperDic.List;
			List<long> removeList = new List<long>();

			for (int i = 0; i < temp.Count; i++)
			{ 
				if (temp[i].MessageList == null || temp[i].MessageList.Count <= 0)
				{ 
					removeList.Add(temp[i].PcDbId);
				}
			}

			for (int i = 0; i < removeList.Count; i++)
			{ 
				ChatWhisperDic.Remove(removeList[i]);
			}
		}
		else
		{
			ChatWhisperDic.Clear();
			ChattingMgr.Instance.ClearAllWhisperChatHistory();
		}
	}
	#endregion

	#region Chat BlockData Method

	public ListableDictionary<M2Int64, SimplePcData> ChatBlockDic
	{ 
		get { return mPcData.ChatBlockDic; } 
	}

	public void ClearChatBlockUser()
	{
		ChatBlockDic.Clear();
	}

	/// <summary>
	/// A duplicate id is ignored, and the whisper indicator is refreshed only when the list
	/// actually changes.
	/// </summary>
	public void AddBlockUser(SimplePcData pcData)
	{
		if (!ChatBlockDic.ContainsKey(pcData.Id))
		{
			ChatBlockDic[pcData.Id] = pcData;
			IndicatorMgr.Instance.RefreshNewWhisperChat();
		}
	}

	public void RemoveBlockUser(SimplePcData pcData)
	{
		RemoveBlockUser(pcData.Id);
	}

	/// <summary>
	/// Removing an id that is not blocked does nothing and does not refresh the indicator.
	/// </summary>
	public void RemoveBlockUser(long pcdbId)
	{
		if (ChatBlockDic.ContainsKey(pcdbId))
		{
			ChatBlockDic.Remove(pcdbId);
			IndicatorMgr.Instance.RefreshNewWhisperChat();
		}
	}

	public List<SimplePcData> GetBlockUserList()
	{
		return ChatBlockDic.List;
	}

	public bool IsBlockUser(M2Int64 pcOwnerid)
	{
		return ChatBlockDic.ContainsKey(pcOwnerid);
	}

	public SimplePcData GetBlockUserData(M2Int64 pcDbId)
	{
		if (IsBlockUser(pcDbId))
		{
			return ChatBlockDic[pcDbId];
		}
		return null;
	}
	#endregion

	#region ClientMarkData Method

	/// <summary>
	/// Marking adds the state to mClientMarkList and unmarking removes it. IsMarkState then checks
	/// whether the list contains it.
	/// </summary>
	public void SetMarkState(ClientMarkState state, bool isMark)
	{
		if (isMark)
		{
			mClientMarkList.Add(state);
		}
		else
		{
			mClientMarkList.Remove(state);
		}
	}
	
	public bool IsMarkState(ClientMarkState state)
	{ 
		return mClientMarkList.Contains(state);
	}

	#endregion

	#region PcClassData

	/// <summary>
	/// Looks up both entries again in the Cube table by NAME and orders them by table INDEX, lowest
	/// first. Names not found in the table sort after those that are found.
	/// </summary>
	public int GetTicketComparison(Cube_Data x, Cube_Data y)
	{
		Cube_Data cubeDataX = M2TableDB.Cube.GetDataByNAME(x.NAME);
		Cube_Data cubeDataY = M2TableDB.Cube.GetDataByNAME(y.NAME);
		if(cubeDataX == null && cubeDataY == null)
		{
			return 0;
		}
		else if(cubeDataX == null)
		{
			return 1;
		}
		else if(cubeDataY == null)
		{
			return -1;
		}

		int xIndex = cubeDataX.INDEX;
		int yIndex = cubeDataY.INDEX;

		if (xIndex > yIndex)
		{
			return 1;
		}
		else if (xIndex == yIndex)
		{
			return 0;
		}
		else
		{
			return -1;
		}
	}

	/// <summary>
	/// The values are class ids, cast to int for the lookup. Ids with no class data sort last, and
	/// when every key is equal the result is 0.
	/// </summary>
	public Comparison<long> GetPcClassComparison(params PcClassSortType[] sortOrder)
	{
		return delegate (long x, long y)
		{
			PcClassData xData = GetPcClassDataByClassId((int)x); 
			PcClassData yData = GetPcClassDataByClassId((int)y);
			if (xData == null && yData == null)
			{
				return 0;
			}
			else if (xData == null)
			{
				return 1;
			}
			else if (yData == null)
			{ 
				return -1;
			}

			for (int i = 0; i < sortOrder.Length; i++)
			{
				int result = GetDefaultPcSortResult(xData, yData, sortOrder[i]);
				if (result != 0)
				{
					return result;
				}
			}
			return 0;
		};
	}


	/// <summary>
	/// Same rules as GetPcClassComparison, but the values are character DB ids looked up with
	/// GetPcClassDataByDbId.
	/// </summary>
	public Comparison<long> GetPcClassDbIdComparison(params PcClassSortType[] sortOrder)
	{
		return delegate (long x, long y)
		{
			PcClassData xData = GetPcClassDataByDbId(x);
			PcClassData yData = GetPcClassDataByDbId(y);
			if (xData == null && yData == null)
			{
				return 0;
			}
			else if (xData == null)
			{
				return 1;
			}
			else if (yData == null)
			{
				return -1;
			}

			for (int i = 0; i < sortOrder.Length; i++)
			{
				int result = GetDefaultPcSortResult(xData, yData, sortOrder[i]);
				if (result != 0)
				{
					return result;
				}
			}
			return 0;
		};
	}

	/// <summary>
	/// Grade, Level and CombatPower sort highest first, while Grade_R, Level_R and PcClassTableId
	/// sort lowest first. Example with Grade then Level: grades 3 and 3 tie, so levels 50 and 40
	/// decide and 50 comes first (-1).
	/// </summary>
	int GetDefaultPcSortResult(PcClassData xData, PcClassData yData, PcClassSortType sortOrder)
	{
		switch (sortOrder)
		{
			case PcClassSortType.Grade:
				{ 
					if (xData.Grade > yData.Grade)
					{
						return -1;
					}
					else if (xData.Grade < yData.Grade)
					{
						return 1;
					}
				}
				break;

			case PcClassSortType.Level:
				{ 
					if (xData.Level > yData.Level)
					{
						return -1;
					}
					else if (xData.Level < yData.Level)
					{
						return 1;
					}
				}
				break;

			case PcClassSortType.Grade_R:
				{ 
					if (xData.Grade > yData.Grade)
					{
						return 1;
					}
					else if (xData.Grade < yData.Grade)
					{
						return -1;
					}
				}
				break;

			case PcClassSortType.Level_R:
				{
					if (xData.Level > yData.Level)
					{
						return 1;
					}
					else if (xData.Level < yData.Level)
					{
						return -1;
					}
				}
				break;
			case PcClassSortType.PcClassTableId:
				{
					if (xData.ClassId > yData.ClassId)
					{
						return 1;
					}
					else if (xData.ClassId < yData.ClassId)
					{
						return -1;
					}
				}
				break;

			case PcClassSortType.CombatPower:
				{
					if (xData.CombatPower > yData.CombatPower)
					{
						return -1;
					}
					else if (xData.CombatPower < yData.CombatPower)
					{
						return 1;
					}
				}
				break;

			}
		return 0;
	}
	#endregion

	#region Friends_Data

	/// <summary>
	/// Sorts FriendData objects directly, with no null handling. Name uses string.CompareTo and
	/// sorts A to Z. LastLogin, CombatPower, RepresentLevel, RepresentGrade, RepresentClassId and
	/// PcDbId sort highest first, while the _R variants sort lowest first. The final result is 0,
	/// because any non-zero key returns earlier.
	/// </summary>
	public Comparison<FriendData> GetFriendComparison(params FriendSortType[] sortOrder)
	{
		return delegate (FriendData xData, FriendData yData)
		{
			int result = 0;
			for (int i = 0; i < sortOrder.Length; i++)
			{
				switch (sortOrder[i])
				{
					case FriendSortType.Name:
						{
							result = xData.Name.CompareTo(yData.Name);
							if (result != 0)
							{
								return result;
							}
						}
						break;
					case FriendSortType.LastLogin:
						{
							if (xData.LastLoginTime > yData.LastLoginTime)
							{
								return -1;
							}
							else if (xData.LastLoginTime < yData.LastLoginTime)
							{
								return 1;
							}
						}
						break;
					case FriendSortType.CombatPower:
						{
							if (xData.RepresentClassCombatPower > yData.RepresentClassCombatPower)
							{
								return -1;
							}
							else if (xData.RepresentClassCombatPower < yData.RepresentClassCombatPower)
							{
								return 1;
							}
						}
						break;
					case FriendSortType.RepresentLevel:
						{
							if (xData.RepresentClassLevel > yData.RepresentClassLevel)
							{
								return -1;
							}
							else if (xData.RepresentClassLevel < yData.RepresentClassLevel)
							{
								return 1;
							}
						}
						break;
					case FriendSortType.RepresentGrade:
						{
							if (xData.RepresentClassGrade > yData.RepresentClassGrade)
							{
								return -1;
							}
							else if (xData.RepresentClassGrade < yData.RepresentClassGrade)
							{
								return 1;
							}
						}
						break;
					case FriendSortType.RepresentLevel_R:
						{
							if (xData.RepresentClassLevel > yData.RepresentClassLevel)
							{
								return 1;
							}
							else if (xData.RepresentClassLevel < yData.RepresentClassLevel)
							{
								return -1;
							}
						}
						break;
					case FriendSortType.RepresentGrade_R:
						{
							if (xData.RepresentClassGrade > yData.RepresentClassGrade)
							{
								return 1;
							}
							else if (xData.RepresentClassGrade < yData.RepresentClassGrade)
							{
								return -1;
							}
						}
						break;
					case FriendSortType.RepresentClassId:
						{
							if (xData.RepresentClassId > yData.RepresentClassId)
							{
								return -1;
							}
							else if (xData.RepresentClassId < yData.RepresentClassId)
							{
								return 1;
							}
						}
						break;
					case FriendSortType.PcDbId:
						{
							if (xData.Id > yData.Id)
							{
								return -1;
							}
							else if (xData.Id < yData.Id)
							{
								return 1;
							}
						}
						break;
					case FriendSortType.Newer:
						{
							// Negating the bool comparison puts new friends first. If x is new and
							// y is not, true.CompareTo(false) is 1, which negates to -1.
							result = -xData.IsNewFriend.CompareTo(yData.IsNewFriend);
							if (result != 0)
							{
								return result;
							}
						}
						break;
				}
			}
			return result;
		};
	}
	#endregion

	#region Friend

	/// <summary>
	/// Uses the same key rules as GetFriendComparison, but works on friend DB ids looked up through
	/// Player.Instance. Ids with no friend data sort last.
	/// </summary>
	public Comparison<long> GetFriendIdComparison(params FriendSortType[] sortOrder)
	{
		return delegate (long x, long y)
		{
			FriendData xData = Player.Instance.GetFriendDataByDbId(x);
			FriendData yData = Player.Instance.GetFriendDataByDbId(y);

			if (xData == null && yData == null)
			{
				return 0;
			}
			else if (xData == null)
			{
				return 1;
			}
			else if (yData == null)
			{
				return -1;
			}

			int result = 0;
			for (int i = 0; i < sortOrder.Length; i++)
			{ 
				switch (sortOrder[i])
				{ 
					case FriendSortType.Name:
						{ 
							result = xData.Name.CompareTo(yData.Name);
							if (result != 0)
							{ 
								return result;
							}
						}
						break;
					case FriendSortType.LastLogin:
						{ 
							if (xData.LastLoginTime > yData.LastLoginTime)
							{ 
								return -1;
							}
							else if (xData.LastLoginTime < yData.LastLoginTime)
							{ 
								return 1;
							}
						}
						break;
					case FriendSortType.CombatPower:
						{ 
							if (xData.RepresentClassCombatPower > yData.RepresentClassCombatPower)
							{ 
								return -1;
							}
							else if (xData.RepresentClassCombatPower < yData.RepresentClassCombatPower)
							{ 
								return 1;
							}
						}
						break;
					case FriendSortType.RepresentLevel:
						{ 
							if (xData.RepresentClassLevel > yData.RepresentClassLevel)
							{ 
								return -1;
							}
							else if (xData.RepresentClassLevel < yData.RepresentClassLevel)
							{ 
								return 1;
							}
						}
						break;
					case FriendSortType.RepresentGrade:
						{ 
							if (xData.RepresentClassGrade > yData.RepresentClassGrade)
							{ 
								return -1;
							}
							else if (xData.RepresentClassGrade < yData.RepresentClassGrade)
							{ 
								return 1;
							}
						}
						break;
					case FriendSortType.RepresentLevel_R:
						{
							if (xData.RepresentClassLevel > yData.RepresentClassLevel)
							{
								return 1;
							}
							else if (xData.RepresentClassLevel < yData.RepresentClassLevel)
							{
								return -1;
							}
						}
						break;
					case FriendSortType.RepresentGrade_R:
						{
							if (xData.RepresentClassGrade > yData.RepresentClassGrade)
							{
								return 1;
							}
							else if (xData.RepresentClassGrade < yData.RepresentClassGrade)
							{
								return -1;
							}
						}
						break;
					case FriendSortType.RepresentClassId:
						{
							if (xData.RepresentClassId > yData.RepresentClassId)
							{
								return -1;
							}
							else if (xData.RepresentClassId < yData.RepresentClassId)
							{
								return 1;
							}
						}
						break;
					case FriendSortType.PcDbId:
						{ 
							if (xData.Id > yData.Id)
							{ 
								return -1;
							}
							else if (xData.Id < yData.Id)
							{ 
								return 1;
							}
						}
						break;
					case FriendSortType.Newer:
						{
							result = -xData.IsNewFriend.CompareTo(yData.IsNewFriend);
							if (result != 0)
							{
								return result;
							}
						}
						break;
				}
			}
			return result;
		};
	}	
	#endregion

	#region Quest

	/// <summary>
	/// The current story quest for the given type comes first. Complete quests come before
	/// incomplete ones, and quests whose reward was already received go last. TableIndex and Index
	/// sort lowest first.
	/// </summary>
	int GetDefaultQuestSortResult(QuestType type, ISortableQuestData x, ISortableQuestData y, QuestSortType sortOrder)
	{
		switch (sortOrder)
		{
			case QuestSortType.CurrentStoryQuest:
				{
					//	현재 진행중인 스토리 퀘스트는 최우선 순위.
					QuestData storyQuest = GetCurrentStoryQuest(type);
					if (x.Id == storyQuest.Id) { return -1; }
					if (y.Id == storyQuest.Id) { return 1; }
				}
				break;

			case QuestSortType.Complete:
				{
					//	루틴 [완료] 
					if (x.Complete && !y.Complete) { return -1; }
					if (!x.Complete && y.Complete) { return 1; }
				}
				break;

			case QuestSortType.ReceivedReward:
				{
					//	이미 보상수령한 퀘스트는 가장 하단으로
					if (x.ReceiveReward != y.ReceiveReward)
					{
						if (x.ReceiveReward) return 1;
						else return -1;
					}
				}
				break;
			case QuestSortType.TableIndex:
				{
					if (x.TableIndex < y.TableIndex) return -1;
					if (x.TableIndex > y.TableIndex) return 1;
				}
				break;
			case QuestSortType.Index:
				{
					if (x.Index < y.Index) return -1;
					if (x.Index > y.Index) return 1;
				}
				break;
		}

		return 0;
	}

	/// <summary>
	/// Identical references return 0 straight away. All three quest builders share
	/// GetDefaultQuestSortResult, so they differ only in the element type they sort.
	/// </summary>
	public Comparison<QuestData> GetQuestComparisonByQuestData(QuestType type, params QuestSortType[] sortOrder)
	{
		return delegate (QuestData x, QuestData y)
		{
			if (x == y) { return 0; }

			for (int i = 0; i < sortOrder.Length; i++)
			{
				int result = GetDefaultQuestSortResult(type, x, y, sortOrder[i]);
				if (result != 0)
				{
					return result;
				}
			}
			return 0;
		};
	}


	public Comparison<Quest7DayData> GetQuestComparisonByQuest7DayData(QuestType type, params QuestSortType[] sortOrder)
	{
		return delegate (Quest7DayData x, Quest7DayData y)
		{
			if (x == y) { return 0; }

			for (int i = 0; i < sortOrder.Length; i++)
			{
				int result = GetDefaultQuestSortResult(type, x, y, sortOrder[i]);
				if (result != 0)
				{
					return result;
				}
			}
			return 0;
		};
	}

	public Comparison<ISortableQuestData> GetQuestComparison(QuestType type, params QuestSortType[] sortOrder)
	{
		return delegate (ISortableQuestData x, ISortableQuestData y)
		{
			if (x == y) { return 0; }

			for (int i = 0; i < sortOrder.Length; i++)
			{
				int result = GetDefaultQuestSortResult(type, x, y, sortOrder[i]);
				if (result != 0)
				{
					return result;
				}
			}
			return 0;
		};
	}

	#endregion

	#region Achievement

	public Comparison<AchievementGroupInfo> GetAchievementGroupComparison(params QuestSortType[] sortOrder)
	{
		return AchvlistCompareTo;
	}

	//	업적 항목 리스트 정렬
	public Comparison<AchievementDataInfo> GetAchievementDataComparison(params AchievementSortType[] sortOrder)
	{
		// AllComplete puts fully completed achievements last, ReceiveReward puts achievements
		// whose reward was received first, and TableIndex sorts by Index, lowest first. There is
		// no final tie-break, so entries equal on every key compare as 0.
		return delegate (AchievementDataInfo x, AchievementDataInfo y)
		{
			for (int i = 0; i < sortOrder.Length; i++)
			{
				switch (sortOrder[i])
				{
					case AchievementSortType.AllComplete:
						if (x.IsAllComplete && !y.IsAllComplete) return 1;
						if (!x.IsAllComplete && y.IsAllComplete) return -1;
						break;
					case AchievementSortType.ReceiveReward:
						if (x.IsReceiveReward && !y.IsReceiveReward) return -1;
						if (!x.IsReceiveReward && y.IsReceiveReward) return 1;
						break;
					case AchievementSortType.TableIndex:
						if (x.Index > y.Index) return 1;
						if (x.Index < y.Index) return -1;
						break;
				}
			}

			return 0;
		};
	}
#endregion

	#region guild

	/// <summary>
	/// Static, so the delegate is created once and then shared by every BasePlayer instance.
	/// </summary>
	private static Comparison<GuildInfo> guildTotalCombatPowerComparison;
	public void SortGuildListByGuildTotalCombatPower(List<GuildInfo> list)
	{
		// tempList refers to the caller's list, so the sort happens in place and puts the highest
		// GuildTotalCombatPower first.
		List<GuildInfo> tempList = list;
		if (guildTotalCombatPowerComparison == null)
			guildTotalCombatPowerComparison = delegate (GuildInfo x, GuildInfo y)
			{
				long _x = x.GuildTotalCombatPower;
				long _y = y.GuildTotalCombatPower;

				// 전투력 순으로 내림차순 정렬한다.
				return -_x.CompareTo(_y);
			};


		tempList.Sort(guildTotalCombatPowerComparison);
	}

	//	길드 멤버 리스팅 정렬
	public Comparison<GuildMemberInfo> GetGuildMemberListComparison(params GuildMemberSortType[] sortOrder)
	{ 
		// Keys are applied in the order given, and the member name is the final tie-break.
		// Contribution, combat power and battlefield points sort highest first.
		return delegate (GuildMemberInfo x, GuildMemberInfo y)
		{
			for (int i = 0; i < sortOrder.Length; i++)
			{
				GuildMemberSortType type = sortOrder[i];
				switch (type)
				{
					case GuildMemberSortType.CONTRIBUTION_POINT:
						//	기여도 > 전투력 > 전주 수호전 포인트 > 최종접속시간 > 닉네임(ㄱ-ㅎ)
						if (x.ContributionPoint > y.ContributionPoint) return -1;
						else if (x.ContributionPoint < y.ContributionPoint) return 1;

						break;
					case GuildMemberSortType.COMBAT_POINT:
						if (x.CombatPower > y.CombatPower) return -1;
						else if (x.CombatPower < y.CombatPower) return 1;

						break;
					case GuildMemberSortType.BATTLEFIELD_POINT:
						if (x.GainBattleFieldPoint > y.GainBattleFieldPoint) return -1;
						else if (x.GainBattleFieldPoint < y.GainBattleFieldPoint) return 1;

						break;
					case GuildMemberSortType.LAST_CONNECT:
						{
							// The current time is read again on each comparison, so during one
							// sort a member close to the cutoff could be judged online in some
							// comparisons and offline in others.
							DateTime currentTime = TimeUtil.GetCurrentDateTime();
							// Online or offline is decided from each member's LastUpdateTime
							// against the current time. Online members come first, and within the
							// same state the most recent LastLoginTime comes first.
							bool xLogon = SytaVia.Util.CheckLogonByUpdateTime(currentTime, x.LastUpdateTime);
							bool yLogon = SytaVia.Util.CheckLogonByUpdateTime(currentTime, y.LastUpdateTime);

							if (xLogon && !yLogon)
							{	//	x 로그온 상태, y 로그오프 상태
								return -1;
							}
							else if (!xLogon)
							{
								if (yLogon)
								{   //	x 로그오프 상태, y 로그온 상태
									return 1;
								}
							}

							//	두캐릭다 둘다 로그온인지, 로그오프인지 확인하고, 동일하다면 마지막 접속시간을 비교한다
							if (x.LastLoginTime > y.LastLoginTime) return -1;
							else if (x.LastLoginTime < y.LastLoginTime) return 1;

						}

						break;
				}
			}

			//	동일한 케릭이거나, 모든 조건이 같다면, 단순히 캐릭터 이름으로 소팅된 결과가 된다.
			if (String.Compare(x.Name, y.Name) < 0) return -1;
			else if (String.Compare(x.Name, y.Name) > 0) return 1;

			return 0;
		};
	}

	public Comparison<GuildShareNpcData> GetGuildShareNpcComparison(GuildMemberSortType type = GuildMemberSortType.COMBAT_POINT)
	{
		return SharenListCompareTo;
	}
#endregion

/// <summary>
/// Keys are item table ids and values are amounts. Both ids must exist in the item table. Grade
/// and Amount_R sort high to low, while Grade_R, ItemTableId and Amount sort low to high.
/// </summary>
public Comparison<KeyValuePair<M2Int,M2Int>> GetItemComparison(params ItemSortType[] sortOrder)
	{
		// Both item rows are looked up once per comparison, before any key is checked.
		return delegate (KeyValuePair<M2Int, M2Int> x, KeyValuePair<M2Int, M2Int> y)
		{
			Item_Data xData = M2TableDB.Item.GetDataByID(x.Key);
			Item_Data yData = M2TableDB.Item.GetDataByID(y.Key);
			for (int i = 0; i < sortOrder.Length; i++)
			{
				switch (sortOrder[i])
				{
					case ItemSortType.Grade:
						{
							if (xData.GRADE > yData.GRADE)
							{
								return -1;
							}
							else if (xData.GRADE < yData.GRADE)
							{
								return 1;
							}

							break;
						}
					case ItemSortType.Grade_R:
						{
							if(xData.GRADE < yData.GRADE)
							{
								return -1;
							}
							else if(xData.GRADE > yData.GRADE)
							{
								return 1;
							}
							break; 
						}

					case ItemSortType.ItemTableId:
						{
							if (xData.ID > yData.ID)
							{
								return 1;
							}
							else if (xData.ID < yData.ID)
							{
								return -1;
							}

							break;
						}

					// Example with Amount: pairs (101, 5) and (102, 2) return 1, so the pair with
					// amount 2 comes first.
					case ItemSortType.Amount:
						{
							if (x.Value > y.Value)
							{
								return 1;
							}
							else if (x.Value < y.Value)
							{
								return -1;
							}

							break;
						}

					case ItemSortType.Amount_R:
						{
							if (x.Value > y.Value)
							{
								return -1;
							}
							else if (x.Value < y.Value)
							{
								return 1;
							}

							break;
						}
				}
			}

			return 0;
		};
	}
}
