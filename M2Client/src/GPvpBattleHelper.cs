/*
 * Keeps the client-side state of one PvP battle room in static fields and drives the room's setup,
 * match start and battle-server connection. A SettingPvpStage overload fills the player list and
 * the leftover-object list from server data, applies per-team party buffs, then hands the local
 * player's entry to GBattleZoneHelper.StartGame. Spawned characters are registered by room object
 * id so MatchWait and MatchStart can switch their AI states. ConnectBattleServer stores the
 * address, port and auth key that ReconnectBattleServer and the per-frame
 * UpdateBattleServerConnectCheck reuse for keep-alive and retries. ResetBattleRoom clears the room
 * lists, and nothing else clears them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CGPacket;
using M2;
using M2Security;

public static class GPvpBattleHelper
{
	/// <summary>
	/// Set to -1 by ResetBattleRoom. The value is sent in both the login and the reconnect packet,
	/// so it must be set before ConnectBattleServer is called.
	/// </summary>
	public static M2Int64 BattleRoomId;                 // 대전방 아이디
	public static M2Short BattleRoomSlotId;             // 대전방 Slot
	public static BattleTeamType Team;                  // 배틀 팀 구분 (기본: A, 3:3, 5:5 : A, B)
	/// <summary>
	/// Sent in the reconnect packet. The first login sends User.Instance.Player.GroupName instead.
	/// </summary>
	public static string GroupName;

	public static int StageId;                          // Stage Table Id
	public static float CountDownTimer;
	/// <summary>
	/// Set to true only by MatchStart, and only when GBattleZoneHelper.IsSyncContents() holds.
	/// Nothing here sets it back to false.
	/// </summary>
	public static bool RealtimePVPMatchStart = false;	// 실시간 대전 매칭완료 후 시작여부

	public static bool DisplayPing = false;

	// Client가 BattleData에 접근할 때 사용하는 것.
	private static List<M2Client.BattlePlayerInfo> mClientBattlePlayerList = new List<M2Client.BattlePlayerInfo>();
	/// <summary>
	/// Filled by SetPvPBattleNpcList and cleared by ClearPvPBattleNpcList. ResetBattleRoom leaves
	/// it as it is.
	/// </summary>
	public static List<M2Int64> mPvPBattleNpcList = new List<M2Int64>();
    /// <summary>
    /// Holds battle objects whose owner is not in mClientBattlePlayerList, and objects from entries
    /// that have no player at all.
    /// </summary>
    private static List<BattleObjectInfo> mEtcBattleObjectList = new List<BattleObjectInfo>();

	/// <summary>
	/// Keyed by battle-room slot index. A slot that was never set reads as BattlePlayerState.None
	/// through GetBattleRoomPlayerState.
	/// </summary>
	private static Dictionary<int, BattlePlayerState> mBattleRoomStateList = new Dictionary<int, BattlePlayerState>();
	/// <summary>
	/// Keyed by room object id. MatchWait and MatchStart walk this dictionary to change AI states,
	/// so a character that is not registered here keeps its state.
	/// </summary>
	private static Dictionary<int, M2CombatCharacterBase> mBattleRoomSpawnCharDict = new Dictionary<int, M2CombatCharacterBase>();

	// NOTE: 외부에서 넘어온 요청을 처리하기 위해서만 이렇게 처리했음.
	private static Action<PacketBase> mExternalHandleAction = null;

	// 배틀서버 재연결 관련
	private static float mNextAvailableReconnect = 0.0f;
	/// <summary>
	/// Counts reconnect attempts since the last time the connection was seen as up.
	/// UpdateBattleServerConnectCheck gives up once the count passes
	/// MAX_BATTLE_SERVER_RECONNECT_RETRY_COUNT.
	/// </summary>
	private static int mBattleServerReconnectRetryCount = 0;

	// 배틀서버 연결 유무 체크 관련
	private static float mNextKeepAlivePacketSendTime = 0.0f;
	/// <summary>
	/// Counts keep-alive packets sent since the last reset. It only goes back to zero through
	/// ResetKeepAliveSendCount or InitBattleServerConnect.
	/// </summary>
	private static int mKeepAlivePacketSendCount = 0;

	/// <summary>
	/// While this time, in unscaled seconds, lies in the future, UpdateBattleServerConnectCheck
	/// skips its reconnect logic. The keep-alive logic still runs.
	/// </summary>
	public static float Cheat_NextRetryAvailable = 0.0f;

	private const float BATTLE_SERVER_RECONNECT_RETRY_TIME = 2.0f;	// 배틀서버 연결 시도 간격
	private const int MAX_BATTLE_SERVER_RECONNECT_RETRY_COUNT = 10;	// 최대 재연결 시도 횟수
	private const float BATTLE_SERVER_KEEP_ALIVE_TIME = 7.5f;		// 배틀서버로 keep alive 패킷 보내기 간격

	public static List<M2Client.BattlePlayerInfo> GetClientBattlePlayerList()
	{
		// Returns the live list, not a copy. Callers that change it change the room state
		// directly. The list order is the slot index that GetMyBattleRoomSlotIndex,
		// GetBattleRoomPlayer and GetPetBattleRoomObjectId use.
		return mClientBattlePlayerList;
	}

	public static List<BattleObjectInfo> GetEtcBattleObjectList()
	{
		return mEtcBattleObjectList;
	}

	// 친선전 유무
	public static bool IsFriendlyMatchType( RealtimeMatchType type)
	{
		// These three types count as friendly. The ranked 1v1, ranked 3v3 and battle-field types
		// do not.
		switch ( type )
		{
		case RealtimeMatchType.FRIENDLY_1VS1_PVP:
		case RealtimeMatchType.GUILDWAR_BATTLE:
		case RealtimeMatchType.GUILDWAR_ASSEMBLE:
			return true;

		default:
			return false;
		}
	}

	// 초대가능한 실시간 대전인지 체크
	public static bool IsInvitableRealtimeMatchType( RealtimeMatchType type )
	{
		switch ( type )
		{
		case RealtimeMatchType.REALTIME_3VS3:
		case RealtimeMatchType.FRIENDLY_1VS1_PVP:	// 친선대전경우(1v1->4v4or5v5)
		case RealtimeMatchType.BATTLE_FIELD_PVP:
			return true;

		default:
			return false;
		}
	}

	// StageType으로 RealtimeMatchType 얻기
	public static RealtimeMatchType GetRealtimeMatchTypeByStageType( StageType type )
	{
		// Stage types that are not PvP stages map to RealtimeMatchType.None. Callers below then
		// get -1 for a stage id or 0 for a member count.
		switch ( type )
		{
		case StageType.REALTIME_1VS1_PVP:			return RealtimeMatchType.REALTIME_1VS1;
		case StageType.REALTIME_3VS3_PVP:			return RealtimeMatchType.REALTIME_3VS3;
		case StageType.BATTLE_FIELD_PVP:			return RealtimeMatchType.BATTLE_FIELD_PVP;
		case StageType.FRIENDLY_1VS1_PVP:			return RealtimeMatchType.FRIENDLY_1VS1_PVP;
		case StageType.GUILDWAR_BATTLE:				return RealtimeMatchType.GUILDWAR_BATTLE;
		case StageType.GUILDWAR_ASSEMBLE:			return RealtimeMatchType.GUILDWAR_ASSEMBLE;
		default:
			break;
		}

		return RealtimeMatchType.None;
	}

	// 실시간 대전 stage TableId
	public static int GetRealtimeMatchStageTableId( StageType type )
	{
		return GetRealtimeMatchStageTableId(GetRealtimeMatchTypeByStageType(type));
	}

	/// <summary>
	/// Only the 1v1 and 3v3 match types map to a configured stage name. Any other type looks up an
	/// empty name, finds no stage and gets -1.
	/// </summary>
	public static int GetRealtimeMatchStageTableId( RealtimeMatchType type )
	{
		// Stays empty for every type except REALTIME_1VS1 and REALTIME_3VS3.
		string stageName = string.Empty;

		switch ( type )
		{
		case RealtimeMatchType.REALTIME_1VS1:		stageName = M2SharedConfig.Instance.REALTIME_1VS1_PVP;		break;
		case RealtimeMatchType.REALTIME_3VS3:		stageName = M2SharedConfig.Instance.REALTIME_3VS3_PVP;		break;
		}
		Stage_Data stageTable = M2TableDB.Stage.GetDataByNAME(stageName);
		if ( null == stageTable )
		{
			return -1;
		}

		return ((int)stageTable.ID);
	}

	// 실시간 대전 stage 데이터(Table)
	public static Stage_Data GetRealtimeMatchStageTableData( StageType type )
	{
		return GetRealtimeMatchStageTableData(GetRealtimeMatchTypeByStageType(type));
	}

	public static Stage_Data GetRealtimeMatchStageTableData( RealtimeMatchType type )
	{
		// This can be -1 when the type has no configured stage. In that case -1 is passed straight
		// to GetDataByID.
		int		stageId		= GetRealtimeMatchStageTableId(type);
		return	M2TableDB.Stage.GetDataByID(stageId);
	}

	// 실시간 대전 인원수
	public static int GetRealtimeMatchMemberCount( StageType type )
	{
		return GetRealtimeMatchMemberCount(GetRealtimeMatchTypeByStageType(type));
	}

	public static int GetRealtimeMatchMemberCount( RealtimeMatchType type )
	{
		// Stays 0 for None, for the guild-war types when the spot lookup fails, and for any type
		// not listed.
		int memberCount = 0;
		switch ( type )
		{
		case RealtimeMatchType.REALTIME_1VS1:			memberCount = 1;	break;
		case RealtimeMatchType.REALTIME_3VS3:			memberCount = 3;	break;
		// The friendly type reports 4 members even though its enum name says 1VS1.
		case RealtimeMatchType.FRIENDLY_1VS1_PVP:		memberCount = 4;	break;
		case RealtimeMatchType.BATTLE_FIELD_PVP:		memberCount = (int)M2SharedConfig.Instance.BATTLE_FIELD_PLAYER_NUM;	break;
		case RealtimeMatchType.GUILDWAR_BATTLE:			// 길드전
		case RealtimeMatchType.GUILDWAR_ASSEMBLE:		// 연합전
			// Guild-war team size comes from the Guild_War_Stage row at the player's invited spot
			// index. For example, index 2 with five "GUILDWAR" rows uses row 2's PLAYER_NUM. A
			// negative index, a missing list, an index at or past the row count, or a null row all
			// leave the count at 0.
			if ( Player.Instance.InvitedGuildWarSpotIndex < 0 )
			{
				break;
			}

			List<Guild_War_Stage_Data> stageList = M2TableDB.Guild_War_Stage.SelectByTYPE("GUILDWAR");
			if ( null == stageList )
			{
				break;
			}

			if ( Player.Instance.InvitedGuildWarSpotIndex >= stageList.Count )
			{
				break;
			}

			Guild_War_Stage_Data stageData = stageList[ (int)Player.Instance.InvitedGuildWarSpotIndex ];
			if ( stageData == null )
			{
				break;
			}

			memberCount = (int) stageData.PLAYER_NUM;
			break;
		}

		return memberCount;
	}

	public static void SendCreateRoom(RealtimeMatchType type, int stageTableId)
	{
		CGRealtimeMatchCreatePartyRoomReqPacket packet = new CGRealtimeMatchCreatePartyRoomReqPacket();
		packet.RealtimeMatchType = type;
		packet.StageId = stageTableId;

		// Only sends the request to the game server. The room id and slot are not set here.
		M2Network.GGameServer.Instance.Send(packet);
	}

	public static M2Client.BattlePlayerInfo FindBattlePlayerInfo(long pcId, string GroupName)
	{
		// Returns the first entry matching both the pc id and the group name, so the same pc id in
		// two groups is told apart. Returns null if nothing matches.
		for ( int i=0; i<mClientBattlePlayerList.Count; ++i )
		{
			if ( mClientBattlePlayerList[i].IsEqualPcDbId(pcId, GroupName) )
			{
				return mClientBattlePlayerList[i];
			}
		}

		return null;
	}

	public static void MatchWait()
	{
		// Outside synced battle content the characters' AI is left alone.
		if ( false == GBattleZoneHelper.IsSyncContents() )
		{
			return;
		}

		var enumerator = mBattleRoomSpawnCharDict.GetEnumerator();
		while ( enumerator.MoveNext() )
		{
			M2CombatCharacterBase character = enumerator.Current.Value;

			// Only characters whose AI state is above NONE are frozen into MANUAL. Characters
			// without an active AI state are skipped.
			if ( character.AISystem.GetCurrentState() > (int)CharacterAIState.NONE )
			{
				character.AISystem.ChangeState(CharacterAIState.MANUAL);
			}
		}
	}

	public static void MatchStart()
	{
		// The flag and the AI changes happen only in synced content. The SetEnableAI and wing
		// calls after this block run in every case.
		if (GBattleZoneHelper.IsSyncContents() )
		{
			RealtimePVPMatchStart = true;
			var enumerator = mBattleRoomSpawnCharDict.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				M2CombatCharacterBase character = enumerator.Current.Value;

				if ( character == M2.Player.Instance )
				{
					// The local player is put into IDLE only when auto-play is on. Otherwise it
					// stays under manual control after MatchWait.
					if ( LevelController.Instance.AutoPlayLevel != AutoPlayLevel.NONE )
					{
						character.AISystem.ChangeState(CharacterAIState.IDLE);
					}
				}
				else if ( character.IsM2PlayerNPC() )
				{
					// Other characters that are not player NPCs are not touched here.
					if ( character.AISystem.GetCurrentState() > (int)CharacterAIState.NONE )
					{
						character.AISystem.ChangeState(CharacterAIState.IDLE);
					}
				}
			}
		}

		LevelController.Instance.SetEnableAI(true);
		LevelController.Instance.SetPvpPlayerWingVisible(false);
	}

	public static void ResetBattleRoom()
	{
		// Clears the shared GBattleZoneHelper lists along with this class's room lists. Team,
		// GroupName, StageId, mPvPBattleNpcList and RealtimePVPMatchStart keep their values.
		GBattleZoneHelper.TutorialPcClassNameList.Clear();
		GBattleZoneHelper.TutorialNpcNameList.Clear();
		GBattleZoneHelper.PcClassResultDataList.Clear();
		GBattleZoneHelper.NpcResultDataList.Clear();
		GBattleZoneHelper.ContractorsNPCList.Clear();
		GBattleZoneHelper.GuildShareNpcOwnerPcIdList.Clear();

		// -1 marks that no room is joined.
		BattleRoomId = (M2Int64)(-1);
		BattleRoomSlotId = (M2Short)(-1);
		mClientBattlePlayerList.Clear();
		mEtcBattleObjectList.Clear();
		mBattleRoomStateList.Clear();
		mBattleRoomSpawnCharDict.Clear();
	}

	/// <summary>
	/// Finds the PvP spawn point for a battle-room slot. A New-team slot is matched by its index
	/// against any spawn point not marked Old. An Old-team slot is shifted down by teamACount
	/// first. For example, with teamACount 3, slot 4 maps to Old spawn slot 1. Slot 2 would give -2
	/// and is skipped. Returns null when there is no world, no spawn data or no match.
	/// </summary>
	public static SpawnPointData GetSpawnPointData(BattleTeamType team, int slotIndex, int teamACount)
	{
		if(WorldMgr.Instance == null)
		{
			return null;
		}

		if(WorldMgr.Instance.SpawnData == null)
		{
			return null;
		}

		List<SpawnPointData> spawnPointList = SpawnDataUtil.GetSpawnPointsOfKind(WorldMgr.Instance.SpawnData, SpawnPointKind.PvP);
		for (int i = 0; i < spawnPointList.Count; ++i)
		{
			SpawnPointData spawnData = spawnPointList[i];
			// Teams other than New and Old never match, so they fall through to null.
			if (team == BattleTeamType.New)
			{
				if (spawnData.TeamType != SpawnTeamType.Old && spawnData.SlotIndex == slotIndex)
				{
					return spawnPointList[i];
				}
			}
			else if (team == BattleTeamType.Old)
			{
				if (spawnData.TeamType == SpawnTeamType.Old)
				{
					int newSlotIndex = slotIndex - teamACount;
					if (newSlotIndex < 0)
					{
						continue;
					}

					if (spawnData.SlotIndex == newSlotIndex)
					{
						return spawnPointList[i];
					}
				}
			}
		}

		return null;
	}

	public static BattleTeamType GetMyTeamType()
	{
		// Returns the team of the first entry that IsMine reports. If none is found, it logs and
		// returns None.
		for (int i = 0; i < mClientBattlePlayerList.Count; ++i)
		{
			if (mClientBattlePlayerList[i].IsMine())
			{
				return mClientBattlePlayerList[i].Team;
			}
		}

		Debug.LogErrorFormat("리스트에 내 정보가 없습니다. size : {0}", mClientBattlePlayerList.Count);
		return BattleTeamType.None;
	}

	public static List<M2Client.BattlePlayerInfo> GetMyTeamPlayerInfoList()
	{
		List<M2Client.BattlePlayerInfo> battleRoomInfoList = new List<M2Client.BattlePlayerInfo>();

		// If GetMyTeamType returns None, this keeps only entries whose team is None.
		BattleTeamType myTeamType = GetMyTeamType();
		for (int i = 0; i < mClientBattlePlayerList.Count; ++i)
		{
			if (mClientBattlePlayerList[i].Team == myTeamType)
			{
				battleRoomInfoList.Add(mClientBattlePlayerList[i]);
			}
		}

		return battleRoomInfoList;
	}

	public static List<M2Client.BattlePlayerInfo> GetEnemyPlayerInfoList()
	{
		List<M2Client.BattlePlayerInfo> battleRoomInfoList = new List<M2Client.BattlePlayerInfo>();
		// If GetMyTeamType returns None, every entry with a real team counts as an enemy.
		BattleTeamType myTeamType = GetMyTeamType();
		for (int i = 0; i < mClientBattlePlayerList.Count; ++i)
		{
			if (mClientBattlePlayerList[i].Team != myTeamType)
			{
				battleRoomInfoList.Add(mClientBattlePlayerList[i]);
			}
		}

		return battleRoomInfoList;
	}

	public static string GetPlayerNameByBattlePcDbId(M2Int64 battlePcDbId)
	{
		for (int i = 0; i < mClientBattlePlayerList.Count; ++i)
		{
			// Returns the name of the first entry with this battle pc id, or an empty string if
			// there is none.
			if (mClientBattlePlayerList[i].BattlePcDbId == battlePcDbId)
			{
				return mClientBattlePlayerList[i].SimplePcData.Name;
			}
		}

		return string.Empty;
	}

	public static int GetTeamACount()
	{
		// Counts entries on BattleTeamType.New. GetSpawnPointData uses this count to offset the
		// Old team's slot indexes.
		int teamCount = 0;
		for (int i = 0; i < mClientBattlePlayerList.Count; ++i)
		{
			if (mClientBattlePlayerList[i].Team == BattleTeamType.New)
			{
				teamCount++;
			}
		}

		return teamCount;
	}

	public static M2Client.BattlePlayerInfo CreateClientBattlePlayerInfo(BattlePlayerInfo battlePlayerInfo)
	{
		return new M2Client.BattlePlayerInfo(battlePlayerInfo);
	}
	
	public static M2Client.BattlePlayerInfo CreateClientBattlePlayerInfo()
	{
		return null;
	}

	public static M2Client.SimplePcData GetBattleRoomPlayer(int slotindex)
	{
		// slotindex is a position in mClientBattlePlayerList. Out-of-range values give null
		// instead of throwing.
		if ( slotindex < 0 || slotindex >= mClientBattlePlayerList.Count )
		{
			return null;
		}

		return mClientBattlePlayerList[slotindex].SimplePcData;
	}

	public static void SetBattleBoomPlayerState(int slotindex, BattlePlayerState state)
	{
		// Adds the slot or overwrites its state.
		mBattleRoomStateList[slotindex] = state;
	}

	public static BattlePlayerState GetBattleRoomPlayerState(int slotindex)
	{
		BattlePlayerState state = BattlePlayerState.None;
		mBattleRoomStateList.TryGetValue(slotindex, out state);
		return state;
	}

	public static void AddBattleRoomSpawnSlotChar(int roomObjectID, M2CombatCharacterBase characterData)
	{
		// Registering the same room object id again replaces the earlier character.
		mBattleRoomSpawnCharDict[roomObjectID] = characterData;
	}

	public static M2CombatCharacterBase GetBattleRoomSpawnSlotChar(int roomObjectID)
	{
		M2CombatCharacterBase character = null;
		mBattleRoomSpawnCharDict.TryGetValue(roomObjectID, out character);
		return character;
	}

	public static M2Client.PpcClassData GetPpcClassDataByObjectKey(SytaVia.StageObjectKey key)
	{
		// Only PC_CLASS and PLAYER keys can have class data. key.Id is matched against the
		// player's battle pc id, then key.TableId against each class id. Returns null if either
		// match fails.
		if (key.Kind != StageObjectKind.PC_CLASS && key.Kind != StageObjectKind.PLAYER)
		{
			return null;
		}

		for (int i = 0; i < mClientBattlePlayerList.Count; ++i)
		{
			M2Client.BattlePlayerInfo playerInfo = mClientBattlePlayerList[i];
			if (playerInfo.BattlePcDbId == key.Id)
			{
				M2Client.StagePcData pcData = playerInfo.GetStagePcData();

				for (int j = 0; j < pcData.PpcClassDataList.Count; ++j)
				{
					if (pcData.PpcClassDataList[j].ClassId == key.TableId)
					{
						return pcData.PpcClassDataList[j];
					}
				}
			}
		}

		return null;
	}

	public static M2Client.StageNpcData GetStageNpcData(int index, int npcIndex)
	{
		// Returns null when index or npcIndex is at or past the count of its list.
		if (index < mClientBattlePlayerList.Count)
		{
			List<M2Client.StageNpcData> stageNpcList = mClientBattlePlayerList[index].GetStageNpcDataList();
			if (npcIndex < stageNpcList.Count)
			{
				return stageNpcList[npcIndex];
			}
		}

		return null;
	}

	public static int GetPetBattleRoomObjectId( byte parentRoomObjId )
	{
		// Looks up the pet's parent character and takes its BattleRoomSlotId as an index into
		// mClientBattlePlayerList. That player's entry then resolves the pet's room object id.
		// Returns -1 when the parent is not registered or the slot is beyond the list.
		var charCtr = GPvpBattleHelper.GetBattleRoomSpawnSlotChar( parentRoomObjId );
		if( null != charCtr )
		{
			int battleRoomSlotID = charCtr.CharacterNetwork.BattleRoomSlotId;
			if (battleRoomSlotID < mClientBattlePlayerList.Count )
			{
				return mClientBattlePlayerList[battleRoomSlotID].GetPetRoomObjId(parentRoomObjId);
			}
		}

		return -1;
	}

	// pvp 파티버프 적용
	private static NewPartyBuffData GetPartyBuffData(List<ICharacter> characterList)
	{
		NewPartyBuffData buffData = new NewPartyBuffData();
		// Party skills depend on the characters given and on the stage type the player is in. The
		// count-based stat set depends only on the characters.
		buffData.PartySkillList = SharedStatCalculator.GetPartyBuffSkillList(characterList, Player.Instance.CurrentStageType);
		buffData.CountSet = SharedStatCalculator.GetPartyCountStatSet(characterList);
		return buffData;
	}

	private static void SettingBattlePlayers(List<KeyValuePair<short, BattlePlayerInfo>> pcDataList)
	{
		for (int i = 0; i < pcDataList.Count; ++i)
		{
			KeyValuePair<short, BattlePlayerInfo> kvPair = pcDataList[i];

			// Null values are dropped. The short key is not used, so the list order becomes the
			// slot order.
			if (kvPair.Value != null)
			{
				M2Client.BattlePlayerInfo info = new M2Client.BattlePlayerInfo(pcDataList[i].Value);
				mClientBattlePlayerList.Add(info);
			}
		}
	}

	private static void SettingBattlePlayers(List<M2Client.BattlePlayerInfo> pcDataList)
	{
		for (int i = 0; i < pcDataList.Count; ++i)
		{
			// Entries are appended, not cloned. The caller's objects become the room's entries.
			mClientBattlePlayerList.Add(pcDataList[i]);
		}
	}

	private static void SettingBattleObjects(List<BattleObjectInfo> battleDatas)
	{
		for (int i = 0; i < battleDatas.Count; ++i)
		{
			BattleObjectInfo battleObjectInfo = battleDatas[i];
			// Each object is attached to the player matched by its PcId and GroupName. Objects
			// with no matching player go to mEtcBattleObjectList. Object kinds other than
			// PC_CLASS, NPC and PET are logged and not stored anywhere.
			M2Client.BattlePlayerInfo battlePlayerInfo = FindBattlePlayerInfo(battleObjectInfo.PcId, battleObjectInfo.GroupName);
			if (battlePlayerInfo != null)
			{
				if (battleObjectInfo.ObjectKey.Kind == StageObjectKind.PC_CLASS)
				{
					battlePlayerInfo.AddPcClass(battleObjectInfo);
				}
				else if (battleObjectInfo.ObjectKey.Kind == StageObjectKind.NPC)
				{
					battlePlayerInfo.AddNpc(battleObjectInfo);
				}
				else if (battleObjectInfo.ObjectKey.Kind == StageObjectKind.PET)
				{
					battlePlayerInfo.AddPet(battleObjectInfo);
				}
				else
				{
					Debug.LogErrorFormat("Not Defined BattleObject Kind({0}).", battleObjectInfo.ObjectKey.Kind);
					continue;
				}
			}
            else
            {
                mEtcBattleObjectList.Add(battleObjectInfo);
            }
		}
    }

	/// <summary>
	/// Each entry with a BattlePlayerInfo becomes a client player, and its objects are attached by
	/// kind. An entry without one has every object converted to a BattleObjectInfo and stored in
	/// mEtcBattleObjectList. The owner id is taken from the object key's Id. Entries are appended
	/// to the existing lists.
	/// </summary>
	public static void SettingRealtimeBattlePlayerInfo(List<RealtimeBattlePlayerInfo> realtimeBattlePlayerInfo)
	{
		for (int i = 0; i < realtimeBattlePlayerInfo.Count; ++i)
		{
			BattlePlayerInfo battlePlayerInfo = realtimeBattlePlayerInfo[i].BattlePlayerInfo;

			if (battlePlayerInfo != null)
			{
				M2Client.BattlePlayerInfo info = new M2Client.BattlePlayerInfo(battlePlayerInfo);
				mClientBattlePlayerList.Add(info);

				for (int j = 0; j < realtimeBattlePlayerInfo[i].SimpleBattleObjInfoList.Count; ++j)
				{
					RealtimeSimpleBattleObjInfo	simpleBattleObjInfo	= realtimeBattlePlayerInfo[i].SimpleBattleObjInfoList[j];
					switch (simpleBattleObjInfo.StageObjectKey.Kind)
					{
					case StageObjectKind.PC_CLASS:
						info.AddPcClass(simpleBattleObjInfo);
						break;
					case StageObjectKind.NPC:
						info.AddNpc(simpleBattleObjInfo);
						break;
					case StageObjectKind.PET:
						info.AddPet(simpleBattleObjInfo);
						break;
					default:
						Debug.LogErrorFormat("Not Defined BattleObject Kind({0}).", simpleBattleObjInfo.StageObjectKey.Kind);
						// This continue moves on to the next object, the same as break would here.
						// The unknown object is only logged.
						continue;
					}
				}
			}
			else
			{
				for (int j = 0; j < realtimeBattlePlayerInfo[i].SimpleBattleObjInfoList.Count; ++j)
				{
					RealtimeSimpleBattleObjInfo	simpleBattleObjInfo	= realtimeBattlePlayerInfo[i].SimpleBattleObjInfoList[j];
					BattleObjectInfo			battleObjectInfo	= new BattleObjectInfo();

					battleObjectInfo.BreakLimitCount	= simpleBattleObjInfo.BreakLimitCount;
					battleObjectInfo.DeadSkillId		= simpleBattleObjInfo.DeadSkillId;
					battleObjectInfo.Grade				= simpleBattleObjInfo.Grade;
					battleObjectInfo.GroupName			= simpleBattleObjInfo.GroupName;
					battleObjectInfo.Level				= simpleBattleObjInfo.Level;
					battleObjectInfo.ObjectKey			= simpleBattleObjInfo.StageObjectKey;
					battleObjectInfo.PcId				= simpleBattleObjInfo.StageObjectKey.Id;
					battleObjectInfo.RoomObjId			= simpleBattleObjInfo.RoomObjId;
					battleObjectInfo.SkillList			= simpleBattleObjInfo.BaseSkillDataList;
					
					mEtcBattleObjectList.Add(battleObjectInfo);
				}
			}
		}
	}

	// Pvp용 파티버프 초기화
	private static void SetupPvpPartyBuff()
	{
		// Builds one character list per team and computes party-buff data once per team. Every
		// player on that team then gets the same data. Players on any other team get no buff data.
		// This must run after the player list is filled, or the buffs are computed from an empty
		// or partial list.
		List<ICharacter> teamAList = new List<ICharacter>();
		List<ICharacter> teamBList = new List<ICharacter>();

		for (int i = 0; i < mClientBattlePlayerList.Count; ++i)
		{
			M2Client.BattlePlayerInfo playerInfo = mClientBattlePlayerList[i];
			// Only the local player's entry gets Player.Instance. Other entries are passed null to
			// GetCharacterList.
			var player = playerInfo.IsMine() ? Player.Instance : null;

			switch (playerInfo.Team)
			{
			case BattleTeamType.New:
				teamAList.AddRange(playerInfo.GetCharacterList(player));
				break;
			case BattleTeamType.Old:
				teamBList.AddRange(playerInfo.GetCharacterList(player));
				break;
			}
		}

		NewPartyBuffData dataA = GetPartyBuffData(teamAList);
		NewPartyBuffData dataB = GetPartyBuffData(teamBList);

		for (int i = 0; i < mClientBattlePlayerList.Count; ++i)
		{
			M2Client.BattlePlayerInfo playerInfo = mClientBattlePlayerList[i];
			switch (playerInfo.Team)
			{
			case BattleTeamType.New:
				playerInfo.SetPartyBuffData(dataA);
				break;
			case BattleTeamType.Old:
				playerInfo.SetPartyBuffData(dataB);
				break;
			}
		}
	}

	/// <summary>
	/// Sets up a PvP stage from async battle data. An entry whose PcId is 0 has no player, and its
	/// objects become leftover objects. Every other entry becomes a client player, and every player
	/// that is not the local one gets EnableAI set. After the lists are built, party buffs are
	/// applied and the game is started for the local player's entry. The lists are appended to, so
	/// entries from an earlier room stay unless ResetBattleRoom runs first.
	/// </summary>
	public static void SettingPvpStage(List<AsyncBattlePlayerInfo> playerList)
	{
		for (int i = 0; i < playerList.Count; ++i)
		{
			AsyncBattlePlayerInfo simpleData = playerList[i];

			if (0 == simpleData.BattlePlayerInfo.PcId)
			{
				for (int j = 0; j < simpleData.SimpleBattleObjInfoList.Count; ++j)
				{
					SimpleBattleObjInfo simpleObj = simpleData.SimpleBattleObjInfoList[j];
					BattleObjectInfo battleObjectInfo = new BattleObjectInfo();
					battleObjectInfo.BreakLimitCount = simpleObj.BreakLimitCount;
					battleObjectInfo.Grade = simpleObj.Grade;
					battleObjectInfo.Level = simpleObj.Level;
					battleObjectInfo.ObjectKey = simpleObj.StageObjectKey;
					battleObjectInfo.PcId = simpleObj.StageObjectKey.Id;
					battleObjectInfo.SkillList = simpleObj.BaseSkillDataList;

					mEtcBattleObjectList.Add(battleObjectInfo);
				}
			}
			else
			{
				M2Client.BattlePlayerInfo info = new M2Client.BattlePlayerInfo(simpleData.BattlePlayerInfo);
				mClientBattlePlayerList.Add(info);

				for (int j = 0; j < simpleData.SimpleBattleObjInfoList.Count; ++j)
				{
					info.AddSimpleObj(simpleData.SimpleBattleObjInfoList[j]);
				}

				if (!info.IsMine())
				{
					info.EnableAI = true;
				}
			}
		}

		SetupPvpPartyBuff();

		// The local entry is found by the player's own pc id and group name. If no entry matches,
		// StartGame receives null.
		M2Client.BattlePlayerInfo		myPlayerInfo	= GPvpBattleHelper.FindBattlePlayerInfo(Player.Instance.PcDbId,Player.Instance.GroupName);

		GBattleZoneHelper.StartGame(myPlayerInfo);
		GBattleZoneHelper.InitEnterStageData();
		// Cleared after StartGame and InitEnterStageData, so the stage starts with no NPC results.
		GBattleZoneHelper.NpcResultDataList.Clear();

		WorldMgr.Instance.bDisplayMaxDistance = false;
	}

	public static void SettingPvpStage(List<RealtimeBattlePlayerInfo> realtimeBattleData)
	{
		// Same order as the other overloads: fill the lists, apply buffs, then start the game. The
		// order matters because SetupPvpPartyBuff reads the player list.
		SettingRealtimeBattlePlayerInfo(realtimeBattleData);
		SetupPvpPartyBuff();

		M2Client.BattlePlayerInfo myPlayerInfo	= GPvpBattleHelper.FindBattlePlayerInfo(Player.Instance.PcDbId,Player.Instance.GroupName);

		GBattleZoneHelper.StartGame(myPlayerInfo);
		GBattleZoneHelper.InitEnterStageData();
		GBattleZoneHelper.NpcResultDataList.Clear();

		WorldMgr.Instance.bDisplayMaxDistance = false;
	}

	public static void SettingPvpStage(List<BattleObjectInfo> battleDatas, List<KeyValuePair<short, BattlePlayerInfo>> pcDataList)
	{
		// Players go in before objects, because SettingBattleObjects attaches each object to a
		// player already in the list.
		SettingBattlePlayers(pcDataList);
		SettingBattleObjects(battleDatas);
		SetupPvpPartyBuff();

		M2Client.BattlePlayerInfo		myPlayerInfo	= GPvpBattleHelper.FindBattlePlayerInfo(Player.Instance.PcDbId,Player.Instance.GroupName);
		GBattleZoneHelper.StartGame(myPlayerInfo);
		GBattleZoneHelper.InitEnterStageData();
		GBattleZoneHelper.NpcResultDataList.Clear();

		WorldMgr.Instance.bDisplayMaxDistance = false;
	}

	public static void SettingPvpStage(List<BattleObjectInfo> battleDatas, List<M2Client.BattlePlayerInfo> pcDataList)
	{
		SettingBattlePlayers(pcDataList);
		SettingBattleObjects(battleDatas);
		SetupPvpPartyBuff();

		M2Client.BattlePlayerInfo		myPlayerInfo = GPvpBattleHelper.FindBattlePlayerInfo(Player.Instance.PcDbId, Player.Instance.GroupName);
		GBattleZoneHelper.StartGame(myPlayerInfo);
		GBattleZoneHelper.InitEnterStageData();
		GBattleZoneHelper.NpcResultDataList.Clear();

		WorldMgr.Instance.bDisplayMaxDistance = false;
	}

	public static void SetExternalHandle(Action<PacketBase> action)
	{
		// Only one handler is kept. A new call replaces it, and passing null turns forwarding off.
		mExternalHandleAction = action;
	}

	public static void ExternalHandlePacket(PacketBase recvedPacket)
	{
		// Packets are dropped when no handler is set.
		if (mExternalHandleAction != null)
		{
			mExternalHandleAction(recvedPacket);
		}
	}

	public static int GetMyBattleRoomSlotIndex()
	{
		// The slot index is the local entry's position in the list. It is -1, with an error log,
		// when the local player is missing.
		for (int i = 0; i < mClientBattlePlayerList.Count; ++i)
		{
			if (mClientBattlePlayerList[i].IsMine())
			{
				return i;
			}
		}

		Debug.LogErrorFormat("리스트에 내 정보가 없습니다. size : {0}", mClientBattlePlayerList.Count);
		return -1;
	}

	public static int GetBattleRoomSlotIndex(SytaVia.StageObjectKey objectKey)
	{
		for (int i = 0; i < mClientBattlePlayerList.Count; i++)
		{
			// Matches objectKey.Id against each entry's battle pc id. Only the player's own key,
			// or a key carrying that id, finds a slot.
			if (mClientBattlePlayerList[i].IsEqualBattlePcDbId(objectKey.Id))
			{
				return i;
			}
		}

		return -1;
	}

	public static bool ResurrectCharacter(M2CombatCharacterBase character, int hp)
	{
		// Only a dead character can be resurrected. A null or living character gives false and
		// nothing changes.
		if ( null == character || false == character.IsDead )
		{
			return false;
		}

		character.OnResurrect(hp);

		// Once OnResurrect has run, the method returns true even when no slot or spawn point is
		// found. The character then stays where it died.
		int battleSlotIndex = GetBattleRoomSlotIndex(character.ObjectKey);
		if ( battleSlotIndex < 0 )
		{
			return true;
		}

		SpawnPointData spawnPoint = GetSpawnPointData(character.GetTeamType(), battleSlotIndex, GetTeamACount());
		if ( null == spawnPoint )
		{
			return true;
		}

		WorldMgr.PlaceOnGround(character.gameObject, SpawnDataUtil.GetPosition(spawnPoint, 0.01f), SpawnDataUtil.GetDirection(spawnPoint), 1.0f, true);

		if ( character.Type == M2ObjectType.MyPlayer )
		{
			// Only the local player's camera data is reset after moving to the spawn point.
			OrbitGameObject.Instance.ResetCurrentStageCamData();
		}

		return true;
	}

	public static void RealtimeLoadingDone()
	{
		if (LevelController.Instance.BattleUI != null)
		{
			LevelController.Instance.BattleUI.ShowRealtimePreInfo();
		}

		// Shows the pre-match info and then freezes spawned characters, so nobody moves until
		// MatchStart.
		MatchWait();
	}

	public static void ConnectBattleServer(string domain, string serverIp, int port, string authKey)
	{
		M2Network.GBattleServer.AuthKey = authKey;
		// The domain is used unless StringExt.IsNullOrEmtpyOrZero reports it as empty. Otherwise
		// the raw IP is used. The chosen address and port stay in static fields for
		// ReconnectBattleServer.
		M2Network.GBattleServer.BattleServerAdress = StringExt.IsNullOrEmtpyOrZero(domain) ? serverIp : domain;
		M2Network.GBattleServer.BattleServerPort = port;

		if (M2Network.GBattleServer.Instance.Connected)
		{
			Debug.LogError("아직 게임시작전인데, BattleServer가 연결되어 있음. 확인 필요");
			// A connection left over from before the game start is dropped, so the login below
			// goes over a new one.
			M2Network.GBattleServer.Instance.Disconnect();
		}

		M2Network.GBattleServer.Instance.ClearJob();

		// The login packet is only sent when Connect returns SUCCESS. On any other result nothing
		// is sent and no error is reported here.
		if ( M2Network.TryAsyncConnectResult.SUCCESS == M2Network.GBattleServer.Instance.Connect(
			M2Network.Session.CheckConnectMethod(M2Network.GBattleServer.BattleServerAdress),
			M2Network.GBattleServer.BattleServerAdress,
			M2Network.GBattleServer.BattleServerPort,
			new M2Network.ConnectArg { Sequence = M2Network.ConnectSequence.CONNECT_BY_DETERMINED_ADDRESS }) )
		{
			// Encryption is turned on only when the config value compares equal to "TRUE". The
			// auth key is the one passed in.
			if (M2SharedConfig.Instance.PACKET_ENCRYPT.CompareTo("TRUE") == 0)
			{
				M2Network.GBattleServer.Instance.SetEncryptor(new XOREncrypt(), authKey);
			}

			CBLoginBattleServerReqPacket packet = new CBLoginBattleServerReqPacket();
			packet.AuthKey = M2Network.GBattleServer.AuthKey;
			packet.PcId = User.Instance.Player.PcDbId;
			packet.GroupName = User.Instance.Player.GroupName;
			packet.BattleRoomId = BattleRoomId;
			M2Network.GBattleServer.Instance.Send(packet);
		}
	}

	public static void ReconnectBattleServer()
	{
		// Reuses the address, port and auth key stored by ConnectBattleServer, so that method must
		// have run at least once.
		M2Network.GBattleServer.Instance.ClearJob();

		if ( M2Network.TryAsyncConnectResult.SUCCESS == M2Network.GBattleServer.Instance.Connect(
			M2Network.Session.CheckConnectMethod(M2Network.GBattleServer.BattleServerAdress),
			M2Network.GBattleServer.BattleServerAdress,
			M2Network.GBattleServer.BattleServerPort,
			new M2Network.ConnectArg { Sequence = M2Network.ConnectSequence.CONNECT_BY_DETERMINED_ADDRESS }) )
		{
			CBReconnectBattleServerReqPacket packet = new CBReconnectBattleServerReqPacket();
			packet.AuthKey = M2Network.GBattleServer.AuthKey;
			packet.PcId = User.Instance.Player.PcDbId;
			packet.BattleRoomId = BattleRoomId;
			packet.GroupName = GroupName;
			M2Network.GBattleServer.Instance.Send(packet);
		}
	}

	public static void InitBattleServerConnect()
	{
		// Zeroing both times makes the next UpdateBattleServerConnectCheck send a keep-alive and
		// allow a reconnect at once. The retry budget starts over.
		mBattleServerReconnectRetryCount = 0;
		mNextAvailableReconnect = 0;

		mNextKeepAlivePacketSendTime = 0;
		mKeepAlivePacketSendCount = 0;

		Cheat_NextRetryAvailable = 0.0f;
	}

	// 배틀서버 연결이 끊기는 버그를 잡기 위함.
	public static void UpdateBattleServerConnectCheck()
	{
		// NOTE: 대전중인 상태인지 아닌지 확인. 대전중이 아니면 무엇을 해도 무의미하다.
		if ( false == GBattleZoneHelper.IsSyncContents() )
		{
			return;
		}

		// While connected, a keep-alive is due every BATTLE_SERVER_KEEP_ALIVE_TIME seconds of
		// unscaled time. Two sends are allowed without a reset. At the third due time the count is
		// reset and the connection is dropped. For example, with sends at t and t+7.5, a count
		// still at 2 at t+15 causes a disconnect.
		if ( M2Network.GBattleServer.Instance.Connected )
		{
			if ( mNextKeepAlivePacketSendTime < Time.unscaledTime )
			{
				if ( mKeepAlivePacketSendCount < 2 )
				{
					mKeepAlivePacketSendCount ++;

					CBKeepAliveReqPacket packet = new CBKeepAliveReqPacket();
					M2Network.GBattleServer.Instance.Send( packet );
				}
				else
				{
					ResetKeepAliveSendCount();

					M2Network.GBattleServer.Instance.Disconnect();
				}

				mNextKeepAlivePacketSendTime = Time.unscaledTime + BATTLE_SERVER_KEEP_ALIVE_TIME;
			}
		}

		// The keep-alive step above runs before this check, so this cheat delay only holds back
		// reconnects.
		if ( Cheat_NextRetryAvailable > Time.unscaledTime )
		{
			return;
		}

		// The reconnect step is reached at most once per BATTLE_SERVER_RECONNECT_RETRY_TIME
		// seconds. It reads Connected again, after any disconnect the keep-alive step may have
		// made.
		if ( mNextAvailableReconnect < Time.unscaledTime )
		{
			if ( false == M2Network.GBattleServer.Instance.Connected )
			{
				// The count is checked before it is raised. Counts 0 through 10 each trigger one
				// more attempt, so there are 11 tries about 2 seconds apart. On the next due check
				// the count is 11 and the failure dialog is shown.
				if ( mBattleServerReconnectRetryCount > MAX_BATTLE_SERVER_RECONNECT_RETRY_COUNT )
				{
					// mNextAvailableReconnect is pushed out of reach here, so this branch runs
					// once until InitBattleServerConnect resets the state or the scene changes.
					mNextAvailableReconnect = float.MaxValue;
					// AI is turned off and queued network jobs are cleared before the dialog
					// appears. Confirming the dialog loads the world map at the real-time PvP
					// root.
					LevelController.Instance.SetEnableAI(false);
					M2Network.GBattleServer.Instance.ClearJob();

					SystemDialogData dialogData = SystemDialogData.Create(M2StrID.BATTLE_SERVER_RECONNECT_FAIL, DialogButtonType.ONE_BUTTON);
					dialogData.SetPositiveListener((obj) =>
					{
						PageWorldMap.PageWorldMapPlayerData playerData = new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.RealTimePvpRoot);
						WorldMgr.Instance.LoadWorldMap(playerData);
					}).SetPriority(PriorityType.IGNORE_RESTRICT_PRIORITY).Show();
				}
				else
				{
					mBattleServerReconnectRetryCount ++;
					mNextAvailableReconnect = Time.unscaledTime + BATTLE_SERVER_RECONNECT_RETRY_TIME;

					ReconnectBattleServer();
				}
			}
			else
			{
				// A connection seen while the reconnect timer is due resets the budget, so a later
				// drop again gets the full number of retries.
				mBattleServerReconnectRetryCount = 0;
			}
		}
	}

	/// <summary>
	/// Allows two more keep-alive sends before UpdateBattleServerConnectCheck drops the connection.
	/// </summary>
	public static void ResetKeepAliveSendCount()
	{
		mKeepAlivePacketSendCount = 0;
	}

	public static void SetPvPBattleNpcList(List<long> list)
	{
		// Replaces the whole list with the given ids. It does not add to the old list.
		mPvPBattleNpcList.Clear();

		for (int i = 0; i < list.Count; ++i)
		{
			mPvPBattleNpcList.Add(list[i]);
		}
	}
	
	public static void ClearPvPBattleNpcList()
	{
		mPvPBattleNpcList.Clear();
	}

	public static bool IsPvpBattleNpcList(M2Int64 dbid)
	{
		return (mPvPBattleNpcList.Contains(dbid));
	}

	public static void SyncHp( M2CombatCharacterBase target, int curHp  )
	{
		// A positive value only overwrites the current HP. Zero or a negative value kills the
		// character through ForceKill instead.
		if (curHp > 0)
		{
			target.Stat.CUR_HP = curHp;
		}
		else
		{
			target.ForceKill();
		}
	}
	
	public static void CheckVaildPlayer(M2CombatCharacterBase character)
	{
		if (character == null)
		{			
			return;
		}

		// Acts only on a hidden local or remote player. If a different class of the same player is
		// active, that active character is switched to this character's class. Any other case
		// returns without a change.
		if (character.Type != M2ObjectType.MyPlayer && character.Type != M2ObjectType.RemotePlayer)
		{		
			return;
		}

		if (!character.IsHidden)
		{			
			return;
		}

		M2CombatCharacterBase activeCharacter = LevelController.Instance.PcClassChangeManager.GetActiveCharacter(character);
		if (activeCharacter == null)
		{			
			return;
		}
		if (activeCharacter != character)
		{			 
			LevelController.Instance.PcClassChangeManager.ChangeClass(activeCharacter, character.ObjectKey.TableId, true);			
		}
	}

	public static void SetCharactersDisconnected(string groupName, string name, bool disconnected)
	{
		for (int i = 0; i < mClientBattlePlayerList.Count; ++i)
		{
			M2Client.BattlePlayerInfo playerInfo = mClientBattlePlayerList[i];

			// Entries are matched by group name and character name. Every PC class and stage NPC
			// of each match is marked. Pets are not marked.
			if (playerInfo.GroupName.Equals(groupName) && playerInfo.SimplePcData.Name.Equals(name))
			{
				List<M2Client.PpcClassData> ppcClassList = playerInfo.GetStagePcData().PpcClassDataList;
				for (int j = 0; j < ppcClassList.Count; ++j)
				{
					M2Client.PpcClassData ppcClassData = ppcClassList[j];
					LevelController.Instance.SetBattleCharacterDisconnected(ppcClassData.RoomObjId, disconnected);
				}

				List<M2Client.StageNpcData> npcList = playerInfo.GetStageNpcDataList();
				for (int j = 0; j < npcList.Count; ++j)
				{
					M2Client.StageNpcData npcData = npcList[j];
					LevelController.Instance.SetBattleCharacterDisconnected(npcData.RoomObjId, disconnected);
				}
			}
		}
	}

	public static bool IsPlayerSibling(StageObjectKey key)
	{
		M2Player player = WorldMgr.Instance.PlayerInstance;

		// 자신
		if( key == player.ObjectKey )
		{
			return	true;
		}

		// Walks up the summon leader chain from the key. It returns true as soon as a leader is
		// the player, and false when GetLeaderObject returns null.
		M2CombatCharacterBase	master	= LevelController.Instance.SummonManager.GetLeaderObject(key);

		while (null != master )
		{
			if (master.ObjectKey == player.ObjectKey)
			{
				return	true;
			}

			master	= LevelController.Instance.SummonManager.GetLeaderObject( master.ObjectKey );
		}

		return	false;
	}
}
