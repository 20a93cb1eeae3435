/*
 * Holds the client's state for one battle zone session in static fields and drives that session
 * from start to finish. Entry methods reset and fill the party, enemy and buff data. During play,
 * the meter methods add up damage, healing and defence totals per character. The three end senders
 * (SendClearStage, SendDefeatStage and SendGiveUp) send the end request that fits mStageType. The
 * SetResultData overloads then turn the server's answer into BattleResultData, and
 * ExitBattleZoneResult picks the scene to load afterwards. SentResultPacket makes sure only the
 * first end request of a battle goes out. The continuous battle helpers decide whether the saved
 * entry packet may be sent again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share.Packet;
using UnityEngine;
using M2Network;
using M2;
using CBPacket = M2Share.Packet.CBPacket;
using CGPacket = M2Share.Packet.CGPacket;
using EquipItem = M2Client.EquipItem;
using StageNpcData = M2Client.StageNpcData;
using StagePcData = M2Client.StagePcData;
using BattlePlayerInfo = M2Client.BattlePlayerInfo;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;


/// <summary>
/// Every member is static, so this state lasts across battles until InitEnterStageData, StartGame
/// or one of the SetResultData overloads overwrites it.
/// </summary>
public static class GBattleZoneHelper
{
	/// <summary>
	/// Each world boss value in this group is written only by
	/// SetResultData(GCFinishWorldBossAnsPacket), which clamps any zero or negative server value to
	/// 0.
	/// </summary>
	public static long WorldBossCelDamage;

	public static long WorldBossDemDamage;

	public static int WorldBossGuildRank;

	public static int WorldBossIndivisualRank;

	public static long WorldBossIndivisualTotalDamage;

	public static long WorldBossTotalDamage;

	public static int TownBattleId;

	/// <summary>
	/// Remembers the last positive target id, so SendPracticePvPReqPacket called with no argument
	/// challenges the same target again.
	/// </summary>
	private static M2Int64 mLastPracticePvPTargetPcDbId;

	public static float FinalRewardPCExpPercentValue;

	public static float FinalRewardPCRubitPercentValue;

	/// <summary>
	/// Set by PrepareTownBattleData. It chooses between the PRACTICE, TUTORIAL and normal paths in
	/// the start, end and give-up methods.
	/// </summary>
	public static TownBattleType CurrentTownBattleType;

	/// <summary>
	/// This field and the next two are copied straight from the PrepareTownBattleData arguments and
	/// are not otherwise touched here.
	/// </summary>
	public static int TownBattleRewardTierTableId;

	public static int TownBattleTargetTownLevel;

	public static int TownBattleTargetAverageCombatPower;

	/// <summary>
	/// Built in PrepareTownBattleData and cleared by InitEnterStageData. StartTownBattle uses its
	/// Id as the EnemyDataDict key and as the enemy spawn's PcId.
	/// </summary>
	public static M2Client.SimplePcData TownBattleTarget;

	/// <summary>
	/// After PrepareTownBattleData exactly one of this list and TownBattleCombatEnemies is
	/// non-null: this one in tutorial mode, the other otherwise.
	/// </summary>
	public static List<TownBattleObjectBase> TownBattleTutorialCombatEnemies;

	/// <summary>
	/// Filled by StartTownBattle with the TOWN_BATTLE_NPC entries from the server list; the PC
	/// entry goes to EnemyDataDict instead.
	/// </summary>
	public static List<SimpleBattleObjInfo> TownBattleCombatEnemies;

	/// <summary>
	/// Building spawn data whose site index maps to MAIN goes here and SUB goes to the next list;
	/// buildings on any other spot type are dropped.
	/// </summary>
	public static List<TownBattleObjectBuilding> TownBattleMainBuildings;

	public static List<TownBattleObjectBuilding> TownBattleSubBuildings;

	/// <summary>
	/// Null when the server sent no skill list, so readers must check for null.
	/// </summary>
	public static List<ISkillInfo> TownBattleBuildingsBuffList;

    /// <summary>
    /// Read-only view of mStageType. It changes only through SetStageType, ResetStageType or
    /// InitEnterStageData, which sets it to NONE.
    /// </summary>
    public static StageType StageType
	{
		get
		{
            return mStageType;
        }
	}
	/// <summary>
	/// Replaced by a new object in every SetResultData overload and in
	/// SetTownBattleDefaultResultData. It is null until the first result arrives.
	/// </summary>
	public static BattleZoneResultData BattleResultData { get; private set; }
	public static bool DroppedStarByNpcDead { get; private set; }
	/// <summary>
	/// Can only become true while AutoBattleSavedPacket is non-null; SetContinuousBattle turns a
	/// request to enable it into false otherwise.
	/// </summary>
	public static bool IsContinuousBattle { get; private set; }
	/// <summary>
	/// Set by the first end sender that runs in a battle so later calls return at once; StartGame,
	/// ReadyToTutorial and InitEnterStageData clear it.
	/// </summary>
	public static bool SentResultPacket { get; private set; }
	public static int RankRobPresetId { get; private set; }

	/// <summary>
	/// The stop conditions IsCheckEndAutoBattle can test. NONE has no case there, so a NONE entry
	/// in AutoBattleEndTypeList is simply ignored.
	/// </summary>
	public enum AUTO_BATTLE_END_TYPE
	{
		NONE,
		COST_ENOUGH,
		BUFF_BUY_COST_ENOUGH,
		BATTLE_DEFEAT,
		CHARACTER_MAX_LEVEL,
		ASSET_FULL,
		INVENTORY_FULL,
		DEAD_NPC
	}

	/// <summary>
	/// Returns the first value the dictionary enumerates, with no key chosen, so it assumes one
	/// enemy player. It gives null for any other play type, or when EnemyDataDict is null or empty.
	/// </summary>
	public static StagePcData GetEnemyMain(ClientStagePlayType type)
	{
		if (type == ClientStagePlayType.PVP_BATTLE && EnemyDataDict != null)
		{
			foreach (KeyValuePair<M2Int64, StagePcData> keyValuePair in EnemyDataDict)
			{
				return keyValuePair.Value;
			}
		}
		return null;
	}

	public static void ReadyToTutorial()
	{
		SentResultPacket = false;
		AutoPlay = false;
	}

	/// <summary>
	/// Enabling needs a saved entry packet to replay. Disabling drops that packet, refreshes the
	/// stop state in the UI and can vibrate; enabling changes no UI.
	/// </summary>
	public static void SetContinuousBattle(bool enable, bool vibrate = false)
	{
		if (enable && AutoBattleSavedPacket == null)
		{
			enable = false;
		}
		IsContinuousBattle = enable;
		if (!enable)
		{
			AutoBattleSavedPacket = null;
            PageSystem.Instance.UpdateStopContinuousBattle(false);

			if (vibrate)
			{
				OptionData.Instance.Vibrate(VibrateNotify.CONTINUOUS_BATTLE, false);
			}
		}
	}

	/// <summary>
	/// Returns true when continuous battle should stop. A missing stage row stops it without a
	/// dialog, and a full abyssal tower stops it with one. After that the conditions in
	/// AutoBattleEndTypeList are checked in list order, and the first one that holds shows its own
	/// dialog and ends the loop. An empty list returns false.
	/// </summary>
	public static bool IsCheckEndAutoBattle()
	{
		bool isEnd = false;
		Stage_Data stageData = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
		if (stageData == null)
		{
			return true;
		}
		if (mStageType == StageType.ABYSSAL_TOWER && Player.Instance.AbyssalTowerData.CurClearLevel >= M2SharedConfig.Instance.ABYSSAL_TOWER_MAX_FLOOR)
		{
			SystemDialogData.Create(M2StrID.STOP_CONTINUOUS_BATTLE_STOP_MAX_ABYSSAL_TOWER, DialogButtonType.ONE_BUTTON).Show(false);
			return true;
		}
		for (int i = 0; i < AutoBattleEndTypeList.Count; i++)
		{
			AUTO_BATTLE_END_TYPE endType = AutoBattleEndTypeList[i];
			switch (endType)
			{
			case AUTO_BATTLE_END_TYPE.COST_ENOUGH:
				// Checks the entry cost for one more run of the same stage.
				if (!Player.Instance.CheckCost(stageData, 1, true))
				{
					isEnd = true;
					SystemDialogData.Create(M2StrID.STOP_CONTINUOUS_BATTLE_STOP_COST_ENOUGH, DialogButtonType.ONE_BUTTON).Show(false);
				}
				break;
			case AUTO_BATTLE_END_TYPE.BUFF_BUY_COST_ENOUGH:
				// Builds the total cost per currency of the next entry in mCostList, which is
				// shared scratch space and so is cleared first. For example, auto play with
				// AUTO_COST_RUBIT_01 = 50 sets CASH to 50. A buff costing 10 whose cost type maps
				// to CASH then raises CASH to 60.
				mCostList.Clear();
				if (BattleEnterAutoPlay)
				{
					ItemCategory itemCategory = ItemCategory.CASH;
					mCostList[itemCategory] = (int)stageData.AUTO_COST_RUBIT_01;
				}
				if (BattleEnterBuffIndex > 0)
				{
					for (int j = 0; j < stageData.BUFF_SKILL.Length; j++)
					{
						// The shift binds tighter than the AND, so each bit j of the index selects
						// buff slot j. With BattleEnterBuffIndex = 5 (binary 101), slots 0 and 2
						// are charged and slot 1 is not.
						if (0 < (BattleEnterBuffIndex & 1 << j))
						{
							ItemCategory itemCategory2;
							// A buff cost type name that maps to no item category is left out of
							// the total and is not checked.
							if (GItemHelper.TryGetItemTableCategoryByItemTableName(stageData.BUFF_COST_TYPE[j], out itemCategory2))
							{
								if (!mCostList.ContainsKey(itemCategory2))
								{
									mCostList[itemCategory2] = (int)stageData.BUFF_COST_AMOUNT[j];
								}
								else
								{
									mCostList[itemCategory2] += (int)stageData.BUFF_COST_AMOUNT[j];
								}
							}
						}
					}
				}
				// Stops at the first currency the player cannot pay; the generic stop dialog below
				// then follows the check's own customized message.
				Dictionary<ItemCategory, int>.Enumerator enumerator = mCostList.GetEnumerator();
				while (enumerator.MoveNext())
                {
					KeyValuePair<ItemCategory, int> pair = enumerator.Current;
					if (!Player.Instance.CheckGoodsWithDialogCustomize(pair.Key, pair.Value, M2StrID.MESSAGE_NOT_ENOUGH_GOODS_BUY_BUFF, false))
					{
						isEnd = true;
						break;
					}
				}
				if (isEnd)
				{
					SystemDialogData.Create(M2StrID.STOP_CONTINUOUS_BATTLE_STOP_BUFF_BUY_COST_ENOUGH, DialogButtonType.ONE_BUTTON).Show(false);
				}
				break;
			case AUTO_BATTLE_END_TYPE.ASSET_FULL:
				// Either a full food store or a full resource store is enough to stop.
				if (Player.Instance.IsMaxAsset(ItemCategory.FOOD) || Player.Instance.IsMaxAsset(ItemCategory.RESOURCES))
				{
					isEnd = true;
					SystemDialogData.Create(M2StrID.STOP_CONTINUOUS_BATTLE_STOP_ASSET_FULL, DialogButtonType.ONE_BUTTON).Show(false);
				}
				break;
			case AUTO_BATTLE_END_TYPE.BATTLE_DEFEAT:
				// Without result data the run is not counted as a defeat; any finish reason other
				// than VICTORY, including GIVEUP, counts.
				if (BattleResultData != null && BattleResultData.FinishReason != StageFinishReason.VICTORY)
				{
					isEnd = true;
					SystemDialogData.Create(M2StrID.STOP_CONTINUOUS_BATTLE_STOP_BATTLE_DEFEAT, DialogButtonType.ONE_BUTTON).Show(false);
				}
				break;
			case AUTO_BATTLE_END_TYPE.CHARACTER_MAX_LEVEL:
				// Stops as soon as any PC class or NPC that entered the last battle is at its max
				// level, since more runs would give it no level gain.
				for (int k = 0; k < BattleEnterPcClassIdList.Count; k++)
				{
					if (Player.Instance.IsMaxLevelPcClassByClassId(BattleEnterPcClassIdList[k]))
					{
						isEnd = true;
						break;
					}
				}
				if (!isEnd)
				{
					for (int l = 0; l < BattleEnterNpcIdList.Count; l++)
					{
						if (Player.Instance.IsMaxLevelNpcClass(BattleEnterNpcIdList[l]))
						{
							isEnd = true;
							break;
						}
					}
				}
				if (isEnd)
				{
					SystemDialogData.Create(M2StrID.STOP_CONTINUOUS_BATTLE_STOP_CHARACTER_MAX_LEVEL, DialogButtonType.ONE_BUTTON).Show(false);
				}
				break;
			case AUTO_BATTLE_END_TYPE.INVENTORY_FULL:
				if (Player.Instance.IsInventoryFull() || Player.Instance.IsNpcStorageFull())
				{
					isEnd = true;
					SystemDialogData.Create(M2StrID.STOP_CONTINUOUS_BATTLE_STOP_INVENTORY_FULL, DialogButtonType.ONE_BUTTON).Show(false);
				}
				break;
			case AUTO_BATTLE_END_TYPE.DEAD_NPC:
				// Only checked in the abyssal tower, where an NPC that died stays dead for later
				// floors.
				if (mStageType == StageType.ABYSSAL_TOWER)
				{
					for (int m = 0; m < BattleEnterNpcIdList.Count; m++)
					{
						bool isDead = Player.Instance.AbyssalTowerData.IsDeadNpc(BattleEnterNpcIdList[m]);
						if (isDead)
						{
							isEnd = true;
							SystemDialogData.Create(M2StrID.STOP_CONTINUOUS_BATTLE_STOP_DEAD_NPC, DialogButtonType.ONE_BUTTON).Show(false);
							break;
						}
					}
				}
				break;
			}
			if (isEnd)
			{
				break;
			}
		}
		return isEnd;
	}

	/// <summary>
	/// Returns the packet to resend for the next continuous run. For the abyssal tower the saved
	/// packet must be a CGAbyssalEnterStageReqPacket; its ChallengeLevel is overwritten on the
	/// saved object itself, so each resend targets the player's current level.
	/// </summary>
	public static PacketBase GetAutoBattlePacket()
	{
		if (mStageType == StageType.ABYSSAL_TOWER)
		{
			CGPacket.CGAbyssalEnterStageReqPacket packet = AutoBattleSavedPacket as CGPacket.CGAbyssalEnterStageReqPacket;
			packet.ChallengeLevel = Player.Instance.AbyssalTowerData.GetChallengeLevel();
			return packet;
		}
		return AutoBattleSavedPacket;
	}

	/// <summary>
	/// Records the party of a normal entry. The result lists feed SetupPartyPassive, and the entry
	/// lists feed IsCheckEndAutoBattle and SetLevelUpData. In a town battle the NPCs go to
	/// TownBattleNpcList instead of NpcResultDataList, but they are still added to
	/// BattleEnterNpcIdList.
	/// </summary>
	public static void StartGame(PartySettingInfoData partySettingInfoData, bool isTownBattle = false)
	{
		SentResultPacket = false;
		PcClassResultDataList.Clear();
		// The loop below reads this copy but takes its bound from the original list, so both must
		// have the same count.
		List<int> pcClassIdList = new List<int>(partySettingInfoData.PcClassIdList);
		for (int j = 0; j < partySettingInfoData.PcClassIdList.Count; j++)
		{
			PcClassResultDataList.Add(pcClassIdList[j]);
		}
		GuildShareNpcOwnerPcIdList.Clear();
		List<long> guildMemberList = new List<long>(partySettingInfoData.GuildMemberList);
		for (int k = 0; k < guildMemberList.Count; k++)
		{
			GuildShareNpcOwnerPcIdList.Add(guildMemberList[k]);
		}
		NpcResultDataList.Clear();
		TownBattleNpcList.Clear();
		if (isTownBattle)
		{
			TownBattleNpcList.AddRange(partySettingInfoData.NpcDbIdList);
		}
		else
		{
			for (int l = 0; l < partySettingInfoData.NpcDbIdList.Count; l++)
			{
				NpcResultDataList.Add(partySettingInfoData.NpcDbIdList[l]);
			}
		}
		BattleEnterPcClassIdList.Clear();
		for (int m = 0; m < partySettingInfoData.PcClassIdList.Count; m++)
		{
			BattleEnterPcClassIdList.Add(partySettingInfoData.PcClassIdList[m]);
		}
		BattleEnterNpcIdList.Clear();
		for (int n = 0; n < partySettingInfoData.NpcDbIdList.Count; n++)
		{
			BattleEnterNpcIdList.Add(partySettingInfoData.NpcDbIdList[n]);
		}
		BattleEnterAutoPlay = partySettingInfoData.AutoPlay;
		BattleEnterBuffIndex = partySettingInfoData.BuffIndex;
	}

	/// <summary>
	/// Records the party of a player-info based entry. Everything is cleared first, so a null
	/// player info or a missing PC data leaves all lists empty. Only the entry lists are filled
	/// here; the result lists stay empty.
	/// </summary>
	public static void StartGame(BattlePlayerInfo playerInfo)
	{
		SentResultPacket = false;
		PcClassResultDataList.Clear();
		NpcResultDataList.Clear();
		GuildShareNpcOwnerPcIdList.Clear();
		TownBattleNpcList.Clear();
		BattleEnterPcClassIdList.Clear();
		BattleEnterNpcIdList.Clear();
		BattleEnterAutoPlay = false;
		BattleEnterBuffIndex = 0;
		if (playerInfo == null)
		{
			return;
		}
		if (playerInfo.GetStagePcData() == null)
		{
			return;
		}
		StagePcData stagePcData = playerInfo.GetStagePcData();
		for (int i = 0; i < stagePcData.PpcClassDataList.Count; i++)
		{
			BattleEnterPcClassIdList.Add(stagePcData.PpcClassDataList[i].ClassId);
		}
		List<StageNpcData> stageNpcDataList = playerInfo.GetStageNpcDataList();
		for (int j = 0; j < stageNpcDataList.Count; j++)
		{
			// The NPC's stage DbId is cast to long so it matches the long NPC ids used by the
			// other entry path.
			BattleEnterNpcIdList.Add((long)stageNpcDataList[j].DbId);
		}
	}

	/// <summary>
	/// Resets the per-stage data before a new entry. The break-in and guild NPC lists are set to
	/// null rather than cleared, so readers must check for null until they are filled again. The
	/// stage type is reset to NONE, so the caller must call SetStageType afterwards.
	/// </summary>
	public static void InitEnterStageData()
	{
		DroppedStarByNpcDead = false;
		SentResultPacket = false;
		IsContinuousBattle = false;
		TownBattleTarget = null;
		FriendData = null;
		EnemyDataDict = null;
		BreakInFriendList = null;
		BreakInFriendPcDataList = null;
		BreakInEnemyList = null;
		GuildNpcList = null;
		BreakInMyNpcList = null;
		FriendStageSkillList.Clear();
		EnemyStageSkillList.Clear();
		// The party buff object is kept if one exists, including one placed by
		// SetupPvpPartyPassive; only its fields are cleared.
		if (FriendPartyPassiveBuffData == null)
		{
			FriendPartyPassiveBuffData = new NewPartyBuffData();
		}
		FriendPartyPassiveBuffData.PartySkillList = null;
		FriendPartyPassiveBuffData.CountSet = null;
		EnemyNpcList.Clear();
		mStageDamageInfoList.Clear();
		AutoPlay = false;
        SetStageType(StageType.NONE);
		AdditionalNPCExpBonusDataList.Clear();
		AdditionalPCExpBonusDataList.Clear();
		// Must be cleared here because SetBonusData appends without clearing.
		AdditionalBonusDataList.Clear();
	}

	public static void ResetStageType()
	{
        mStageType = StageType.NONE;
	}

	public static void SetStageType(StageType type)
	{
		mStageType = type;
	}

	public static void SetRankRobPreset(int rankRobPresetId)
	{
		RankRobPresetId = rankRobPresetId;
	}

	/// <summary>
	/// Replaces the result lists with the dispatched NPCs and no PC classes, so a later
	/// SetupPartyPassive sees only those NPCs.
	/// </summary>
	public static void FinishDispatch(List<long> dispatchNpcDbIdList)
	{
		PcClassResultDataList.Clear();
		NpcResultDataList.Clear();
		for (int i = 0; i < dispatchNpcDbIdList.Count; i++)
		{
			NpcResultDataList.Add(dispatchNpcDbIdList[i]);
		}
	}

	/// <summary>
	/// Finds or creates the meter entry for a combat object. A summon is credited to its leader's
	/// key, so its numbers merge into the leader's entry. A summon with no leader found returns
	/// null.
	/// </summary>
	private static ResultStageDamageInfo GetDamageMeterInfo(ICombatInfo combatInfo)
	{
		ResultStageDamageInfo resultStageDamageInfo = null;
		StageObjectKey stageObjectKey = combatInfo.ObjectKey;
		if (stageObjectKey.Kind == StageObjectKind.SUMMON)
		{
			M2CombatCharacterBase leaderObject = LevelController.Instance.SummonManager.GetLeaderObject(stageObjectKey);
			if (leaderObject == null)
			{
				return null;
			}
			stageObjectKey = leaderObject.ObjectKey;
		}
		if (!mStageDamageInfoList.TryGetValue(stageObjectKey, out resultStageDamageInfo))
		{
			resultStageDamageInfo = new ResultStageDamageInfo(stageObjectKey);
			mStageDamageInfoList[stageObjectKey] = resultStageDamageInfo;
		}
		return resultStageDamageInfo;
	}

	/// <summary>
	/// Decides which objects are metered. In raid or PvP stage types, PCs and NPCs count only when
	/// they are on the friend layer; elsewhere they always count. Monsters always count, and a
	/// summon counts when its leader would. Any kind not listed returns false.
	/// </summary>
	private static bool CanRegisterDamageMeter(ICombatInfo combatInfo)
	{
		if (combatInfo == null)
		{
			return false;
		}
		switch (combatInfo.ObjectKey.Kind)
		{
		case StageObjectKind.PC:
		case StageObjectKind.NPC:
			if (IsMultiPlayContents())
			{
				M2CombatCharacterBase m2CombatCharacterBase = combatInfo as M2CombatCharacterBase;
				if (m2CombatCharacterBase != null && m2CombatCharacterBase.Layer == SceneLayer.Friend)
				{
					return true;
				}
			}
			else
			{
				return true;
			}
			break;
		case StageObjectKind.MONSTER:
			return true;
		case StageObjectKind.SUMMON:
		{
			M2CombatCharacterBase leaderObject = LevelController.Instance.SummonManager.GetLeaderObject(combatInfo.ObjectKey);
			// A missing leader arrives as null and gets false from the check at the top.
			return CanRegisterDamageMeter(leaderObject);
		}
		// There is no branch for non-multiplayer play, so outside raid and PvP stage types this
		// kind is not metered.
		case StageObjectKind.TOWN_BATTLE_PC:
			if (IsMultiPlayContents())
			{
				M2CombatCharacterBase m2CombatCharacterBase2 = combatInfo as M2CombatCharacterBase;
				if (m2CombatCharacterBase2 != null && m2CombatCharacterBase2.Layer == SceneLayer.Friend)
				{
					return true;
				}
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// Creates an empty entry up front, so a character with no recorded action still shows in the
	/// result list.
	/// </summary>
	public static void InitDamageMeter(M2CombatCharacterBase character)
	{
		if (!CanRegisterDamageMeter(character))
		{
			return;
		}
		GetDamageMeterInfo(character);
	}

	/// <summary>
	/// This and the Add methods below share one pattern: the same registration filter, then the
	/// leader-resolved entry, then one total is increased by the amount given.
	/// </summary>
	public static void AddDamageMeter(ICombatInfo combatInfo, int damage)
	{
		if (!CanRegisterDamageMeter(combatInfo))
		{
			return;
		}
		ResultStageDamageInfo damageMeterInfo = GetDamageMeterInfo(combatInfo);
		if (damageMeterInfo == null)
		{
			return;
		}
		damageMeterInfo.TotalDamage += damage;
	}

	public static void AddHealMeter(ICombatInfo combatInfo, int heal)
	{
		if (!CanRegisterDamageMeter(combatInfo))
		{
			return;
		}
		ResultStageDamageInfo damageMeterInfo = GetDamageMeterInfo(combatInfo);
		if (damageMeterInfo == null)
		{
			return;
		}
		damageMeterInfo.TotalHeal += heal;
	}

	/// <summary>
	/// Counts damage taken by the object, as opposed to AddDamageMeter, which counts damage dealt.
	/// </summary>
	public static void AddRecvDamageMeter(ICombatInfo combatInfo, int damage)
	{
		if (!CanRegisterDamageMeter(combatInfo))
		{
			return;
		}
		ResultStageDamageInfo damageMeterInfo = GetDamageMeterInfo(combatInfo);
		if (damageMeterInfo == null)
		{
			return;
		}
		damageMeterInfo.TotalRecvDamage += damage;
	}

	public static void AddRecvHealMeter(ICombatInfo combatInfo, int heal)
	{
		if (!CanRegisterDamageMeter(combatInfo))
		{
			return;
		}
		ResultStageDamageInfo damageMeterInfo = GetDamageMeterInfo(combatInfo);
		if (damageMeterInfo == null)
		{
			return;
		}
		damageMeterInfo.TotalRecvHeal += heal;
	}

	public static void AddEvadeCountMeter(ICombatInfo combatInfo, int count)
	{
		if (!CanRegisterDamageMeter(combatInfo))
		{
			return;
		}
		ResultStageDamageInfo damageMeterInfo = GetDamageMeterInfo(combatInfo);
		if (damageMeterInfo == null)
		{
			return;
		}
		damageMeterInfo.TotalEvadeCount += count;
	}

	public static void AddParryDamageMeter(ICombatInfo combatInfo, int amount)
	{
		if (!CanRegisterDamageMeter(combatInfo))
		{
			return;
		}
		ResultStageDamageInfo damageMeterInfo = GetDamageMeterInfo(combatInfo);
		if (damageMeterInfo == null)
		{
			return;
		}
		damageMeterInfo.TotalParryDamage += amount;
	}

	public static void AddBlockDamageMeter(ICombatInfo combatInfo, int amount)
	{
		if (!CanRegisterDamageMeter(combatInfo))
		{
			return;
		}
		ResultStageDamageInfo damageMeterInfo = GetDamageMeterInfo(combatInfo);
		if (damageMeterInfo == null)
		{
			return;
		}
		damageMeterInfo.TotalBlockDamage += amount;
	}

	/// <summary>
	/// The cast drops the fraction, so 12.9 seconds of play reports 12.
	/// </summary>
	public static int GetBattleZoneStagePlayTimeSeconds()
	{
		return (int)LevelController.Instance.ElapasedTime;
	}

	public static int GetBattleZoneStagePlayTimeMilliseconds()
	{
		return LevelController.Instance.GetElapasedTick();
	}

	/// <summary>
	/// Sends the victory request that fits the current content, then freezes the battle. The flag
	/// is set before the tutorial check, so a tutorial clear also counts as sent but sends nothing.
	/// Town battle is tested first, then battle-server content, then the other stage types.
	/// Practice PvP and practice town battle send no request and show a locally built result.
	/// </summary>
	public static void SendClearStage(int clearLevel = 0, bool isCheat = false)
	{
		if (SentResultPacket)
		{
			return;
		}
		SoundMgr.Instance.StopAllEffectSound();
		SentResultPacket = true;
		if ((bool)LevelController.Instance.IsTutorialMode)
		{
			return;
		}
		// The time sync goes out before any end request in the victory path.
		TimeUtil.SendTimeSyncPacket();
		if (WorldMgr.Instance.IsTownBattle)
		{
			if (CurrentTownBattleType == TownBattleType.PRACTICE)
            {
                ShowTownBattlePracticeResult(StageFinishReason.VICTORY);
			}
			else
            {
				// Only the tutorial request carries the dead enemy keys.
				List<StageObjectKey> deadEnemyList = LevelController.Instance.GetDeadEnemyList();
				if (CurrentTownBattleType == TownBattleType.TUTORIAL)
				{
					CGPacket.CGEndTownBattleTutorialReqPacket packet = new CGPacket.CGEndTownBattleTutorialReqPacket();
					packet.FinishReason = StageFinishReason.VICTORY;
					packet.DeadObjectKey = deadEnemyList;
					GGameServer.Instance.Send(packet, null, null, null, -1, true);
				}
				else
				{
					CGPacket.CGEndTownBattleReqPacket packet2 = new CGPacket.CGEndTownBattleReqPacket();
					packet2.FinishReason = StageFinishReason.VICTORY;
					packet2.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
					packet2.IsCheat = isCheat;
					GGameServer.Instance.Send(packet2, null, null, null, -1, true);
				}
			}
		}
		else if (IsSyncContents())
		{
			CBPacket.CBEndBattleReqPacket packet3 = new CBPacket.CBEndBattleReqPacket();
			// Battle-server content identifies the battle by room id rather than by verify info.
			packet3.BattleRoomId = GPvpBattleHelper.BattleRoomId;
			GBattleServer.Instance.Send(packet3, null, null, null, -1, true);
		}
		else if (StageType == StageType.PRACTICE_PVP)
        {
            ShowPracticePvpResult();
        }
		else if (StageType == StageType.REALTIME_ASYNC_PVP_1 || StageType == StageType.REALTIME_ASYNC_PVP_5)
		{
			CGPacket.CGEndAsyncPvpReqPacket packet4 = new CGPacket.CGEndAsyncPvpReqPacket();
			packet4.BattleResult = GetCurrentBattleResult();
			packet4.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
			GGameServer.Instance.Send(packet4, null, null, null, -1, true);
		}
		else if (StageType == StageType.ABYSSAL_TOWER)
		{
			CGPacket.CGAbyssalFinishStageReqPacket packet5 = new CGPacket.CGAbyssalFinishStageReqPacket();
			packet5.BreakInEnemyIdList = LevelController.Instance.BreakInEnemyIdList;
			packet5.IsCheat = isCheat;
			packet5.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
			packet5.StageFinishReason = StageFinishReason.VICTORY;
			GGameServer.Instance.Send(packet5, null, null, null, -1, true);
		}
		else if (StageType == StageType.WORLD_BOSS_REBORN)
		{
			CGPacket.CGFinishWorldBossReqPacket packet6 = new CGPacket.CGFinishWorldBossReqPacket();
			packet6.SpotId = Player.Instance.WorldBossOpenSpotIndex;
			packet6.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
			packet6.TotalDamage = LevelController.Instance.StageActionController.GetTotalBossRecvedDamage();
			packet6.Reason = StageFinishReason.VICTORY;
			GGameServer.Instance.Send(packet6, null, null, null, -1, true);
		}
		else if (StageType == StageType.RANK_ROB)
        {
			CGPacket.CGEndRankRobReqPacket endRankRobPacket = new CGPacket.CGEndRankRobReqPacket();
			endRankRobPacket.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
			endRankRobPacket.BattleResult = GetCurrentBattleResult();
			GGameServer.Instance.Send(endRankRobPacket, null, null, null, -1, true);
		}
		else
		{
			CGPacket.CGFinishStageReqPacket packet7 = new CGPacket.CGFinishStageReqPacket();
			packet7.BreakInEnemyIdList = LevelController.Instance.BreakInEnemyIdList;
			packet7.FinishReason = StageFinishReason.VICTORY;
			packet7.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
			GGameServer.Instance.Send(packet7, null, null, null, -1, true);
		}
		// Stops the AI and makes every character invincible, so nothing changes between the
		// request and the server's answer.
		LevelController.Instance.SetEnableAI(false);
		LevelController.Instance.SetInvincibleAllCharacter();
		// Records whether food and resources were already full right after the victory.
		mIsFullFood = Player.Instance.IsMaxAsset(ItemCategory.FOOD);
		mIsFullResources = Player.Instance.IsMaxAsset(ItemCategory.RESOURCES);
	}

	/// <summary>
	/// Same guard and branch order as SendClearStage, but with defeat reasons. The time sync is
	/// sent only in the abyssal tower, world boss and plain stage branches, and no asset snapshot
	/// is taken.
	/// </summary>
	public static void SendDefeatStage(bool isCheat = false)
	{
		if (SentResultPacket)
		{
			return;
		}
		SoundMgr.Instance.StopAllEffectSound();
		SentResultPacket = true;
		if ((bool)LevelController.Instance.IsTutorialMode)
		{
			return;
		}
		if (WorldMgr.Instance.IsTownBattle)
		{
			if (CurrentTownBattleType == TownBattleType.PRACTICE)
            {
                ShowTownBattlePracticeResult(StageFinishReason.DEFEAT);
			}
			else if (CurrentTownBattleType == TownBattleType.TUTORIAL)
			{
				CGPacket.CGEndTownBattleTutorialReqPacket packet = new CGPacket.CGEndTownBattleTutorialReqPacket();
				packet.FinishReason = StageFinishReason.DEFEAT;
				packet.DeadObjectKey = LevelController.Instance.GetDeadEnemyList();
				GGameServer.Instance.Send(packet, null, null, null, -1, true);
			}
			else
			{
				CGPacket.CGEndTownBattleReqPacket packet2 = new CGPacket.CGEndTownBattleReqPacket();
				packet2.FinishReason = StageFinishReason.DEFEAT;
				packet2.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
				GGameServer.Instance.Send(packet2, null, null, null, -1, true);
			}
		}
		else if (IsSyncContents())
		{
			CBPacket.CBEndBattleReqPacket packet3 = new CBPacket.CBEndBattleReqPacket();
			packet3.BattleRoomId = GPvpBattleHelper.BattleRoomId;
			GBattleServer.Instance.Send(packet3, null, null, null, -1, true);
		}
		else if (StageType == StageType.PRACTICE_PVP)
        {
            ShowPracticePvpResult();
        }
		else if (StageType == StageType.REALTIME_ASYNC_PVP_1 || StageType == StageType.REALTIME_ASYNC_PVP_5)
		{
			CGPacket.CGEndAsyncPvpReqPacket packet4 = new CGPacket.CGEndAsyncPvpReqPacket();
			packet4.BattleResult = GetCurrentBattleResult();
			packet4.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
			GGameServer.Instance.Send(packet4, null, null, null, -1, true);
		}
		else if (StageType == StageType.RANK_ROB)
        {
			CGPacket.CGEndRankRobReqPacket endRankRobPacket = new CGPacket.CGEndRankRobReqPacket();
			endRankRobPacket.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
			endRankRobPacket.BattleResult = GetCurrentBattleResult();
			GGameServer.Instance.Send(endRankRobPacket, null, null, null, -1, true);
		}
		else
		{
			TimeUtil.SendTimeSyncPacket();
			if (StageType == StageType.ABYSSAL_TOWER)
			{
				CGPacket.CGAbyssalFinishStageReqPacket packet5 = new CGPacket.CGAbyssalFinishStageReqPacket();
				packet5.BreakInEnemyIdList = LevelController.Instance.BreakInEnemyIdList;
				packet5.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
				packet5.StageFinishReason = StageFinishReason.DEFEAT;
				GGameServer.Instance.Send(packet5, null, null, null, -1, true);
			}
			else if (StageType == StageType.WORLD_BOSS_REBORN)
			{
				CGPacket.CGFinishWorldBossReqPacket packet6 = new CGPacket.CGFinishWorldBossReqPacket();
				packet6.SpotId = Player.Instance.WorldBossOpenSpotIndex;
				packet6.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
				packet6.TotalDamage = LevelController.Instance.StageActionController.GetTotalBossRecvedDamage();
				packet6.Reason = StageFinishReason.VICTORY;
				GGameServer.Instance.Send(packet6, null, null, null, -1, true);
				// After the world boss request, the boss is killed on the client.
				LevelController.Instance.ForceBossKill();
			}
			else
			{
				CGPacket.CGFinishStageReqPacket packet7 = new CGPacket.CGFinishStageReqPacket();
				packet7.BreakInEnemyIdList = LevelController.Instance.BreakInEnemyIdList;
				packet7.FinishReason = StageFinishReason.DEFEAT;
				packet7.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
				GGameServer.Instance.Send(packet7, null, null, null, -1, true);
			}
		}
		LevelController.Instance.SetEnableAI(false);
		LevelController.Instance.SetInvincibleAllCharacter();
	}

	/// <summary>
	/// Opens the story dialog page only when the file yields at least one dialog entry. Otherwise
	/// the end callback runs at once through the page data, and with no callback nothing happens.
	/// </summary>
	public static void ShowStoryDialog(Stage_Data stageData, string fileName, Action onEndDialog, StagePcData stagePcData = null, bool showSkip = true)
	{
		PageStoryDialog.PageData pageData = new PageStoryDialog.PageData(stageData, fileName, onEndDialog, stagePcData, showSkip);
		if (pageData.StoryDialogDataQueue.Count > 0)
		{
			M2.UI.PushAdditivePage(UIPageKind.Page_StoryDialog, pageData);
		}
		else if (onEndDialog != null)
		{
			pageData.OnEndDialog();
		}
	}

	/// <summary>
	/// Returns without playing when there is no sound manager or when the stage row's ID is 0. Wave
	/// battles use the fixed wave BGM for every stage. Any other event type with no stage row
	/// leaves the current BGM playing.
	/// </summary>
	public static void PlayStageBGM(SpawnEventType eventType, int stageId)
	{
		if (SoundMgr.Instance == null)
		{
			return;
		}
		Stage_Data dataByID = M2TableDB.Stage.GetDataByID(stageId);
		if (dataByID != null && (int)dataByID.ID == 0)
		{
			return;
		}
		if (eventType == SpawnEventType.WAVE_BATTLE)
		{
			SoundMgr.Instance.PlayBGM(GM2Enum.BGM_WAR_01, false, false);
		}
		else if (dataByID != null)
		{
			SoundMgr.Instance.PlayBGM(dataByID.BGM, false, false);
		}
	}


	/// <summary>
	/// Sets up town battle data before StartTownBattle. It calls InitEnterStageData first, which
	/// also resets the stage type to NONE and clears earlier buff lists. Anything set before this
	/// call is lost, and the stage type must be set again afterwards.
	/// </summary>
	public static void PrepareTownBattleData(SytaVia.SimplePcData target, List<TownBattleObjectBase> spawnDatas, List<BaseSkillData> skillList, int rewardTierTableId, int targetTownLevel, int targetAverageCombatPower, TownBattleType townBattleType)
	{
		InitEnterStageData();
		CurrentTownBattleType = townBattleType;
		TownBattleRewardTierTableId = rewardTierTableId;
		TownBattleTargetTownLevel = targetTownLevel;
		TownBattleTargetAverageCombatPower = targetAverageCombatPower;
        if (CurrentTownBattleType == TownBattleType.TUTORIAL)
        {
            // In tutorial mode the target comes from the tutorial table's boss monster and class;
            // the target argument is not used.
            TownBattle_NPC_Data townBattle_NPC_Data = GTownBattleHelper.GetTownBattleTutorialTableData();
            Monster_Data dataByNAME = M2TableDB.Monster.GetDataByNAME(townBattle_NPC_Data.BOSS_MONSTER);
            TownBattleTarget = new M2Client.SimplePcData(dataByNAME, townBattle_NPC_Data.CLASS);
            TownBattleTutorialCombatEnemies = new List<TownBattleObjectBase>();
            TownBattleCombatEnemies = null;
        }
        else
        {
            TownBattleTarget = new M2Client.SimplePcData(target);
            TownBattleTutorialCombatEnemies = null;
            TownBattleCombatEnemies = new List<SimpleBattleObjInfo>();
        }
        TownBattleMainBuildings = new List<TownBattleObjectBuilding>();
        TownBattleSubBuildings = new List<TownBattleObjectBuilding>();
        if (spawnDatas != null)
        {
            for (int i = 0; i < spawnDatas.Count; i++)
            {
                TownBattleObjectBase townBattleObjectBase = spawnDatas[i];
                // Only building objects are sorted here; other spawn object types are ignored.
                if (townBattleObjectBase.ObjectType == TownBattleObjectType.Building)
                {
                    TownBattleObjectBuilding townBattleObjectBuilding = townBattleObjectBase as TownBattleObjectBuilding;
                    int siteIndex = townBattleObjectBuilding.BuildingData.SiteIndex;
                    if (GBuildingHelper.GetBuildSpotTypeByServerIndex(siteIndex) == BuildSpotType.MAIN)
                    {
                        TownBattleMainBuildings.Add(townBattleObjectBuilding);
                    }
                    else if (GBuildingHelper.GetBuildSpotTypeByServerIndex(siteIndex) == BuildSpotType.SUB)
                    {
                        TownBattleSubBuildings.Add(townBattleObjectBuilding);
                    }
                }
            }
        }
        if (skillList != null)
        {
            TownBattleBuildingsBuffList = new List<ISkillInfo>();
            for (int j = 0; j < skillList.Count; j++)
            {
                // Skills whose id is not in the skill table are dropped without notice.
                Skill_Data dataByID = M2TableDB.Skill.GetDataByID(skillList[j].SkillId);
                if (dataByID != null)
                {
                    TownBattleBuildingsBuffList.Add(new SkillData(dataByID, (int)skillList[j].SkillLevel, 0f));
                }
            }
        }
        else
        {
            TownBattleBuildingsBuffList = null;
        }
    }

	/// <summary>
	/// Appends every skill tagged IT_FRIEND and never clears; InitEnterStageData clears the list. A
	/// null list does nothing.
	/// </summary>
	public static void SetFriendStageBuffSkillList(List<BaseSkillData> friendSkillList)
	{
		if (friendSkillList != null)
		{
			for (int i = 0; i < friendSkillList.Count; i++)
			{
				KeyValuePair<InstageBuffTarget, SkillData> item = new KeyValuePair<InstageBuffTarget, SkillData>(InstageBuffTarget.IT_FRIEND, new SkillData(friendSkillList[i], null, false));
				FriendStageSkillList.Add(item);
			}
		}
	}

	/// <summary>
	/// Like the friend version, but each skill keeps the target tag the server gave it.
	/// </summary>
	public static void SetEnemyStageBuffSkillList(List<KeyValuePair<InstageBuffTarget, BaseSkillData>> enemySkillList)
	{
		if (enemySkillList != null)
		{
			for (int i = 0; i < enemySkillList.Count; i++)
			{
				KeyValuePair<InstageBuffTarget, SkillData> item = new KeyValuePair<InstageBuffTarget, SkillData>(enemySkillList[i].Key, new SkillData(enemySkillList[i].Value, null, false));
				EnemyStageSkillList.Add(item);
			}
		}
	}

	/// <summary>
	/// The practice and normal start answers carry the same fields, so both add friend buffs first
	/// and then share one builder.
	/// </summary>
	public static List<SytaVia.SpawnPoint> StartTownBattle(CGPacket.GCStartTownBattlePracticeAnsPacket packet)
	{
		SetFriendStageBuffSkillList(packet.FriendSkillList);
		return StartTownBattle(packet.SimpleBattleObjInfoList, packet.CustomizeData);
	}

	public static List<SytaVia.SpawnPoint> StartTownBattle(CGPacket.GCStartTownBattleAnsPacket packet)
	{
		SetFriendStageBuffSkillList(packet.FriendSkillList);
		return StartTownBattle(packet.SimpleBattleObjInfoList, packet.CustomizeData);
	}

	/// <summary>
	/// Builds the spawn points for a town battle and fills the enemy data. The tutorial spawns one
	/// table boss with StageGoal false and queues the defence monsters. Otherwise the PC entry
	/// becomes a StagePcData keyed by TownBattleTarget.Id, plus a goal spawn; NPC entries are only
	/// collected. Both use the first ALLDEAD_GOAL point of the BUILDING_BATTLE spawn data, so at
	/// least one such point must exist.
	/// </summary>
	public static List<SytaVia.SpawnPoint> StartTownBattle(List<SimpleBattleObjInfo> simpleBattleObjInfoList, BaseCustomizeData customizeData)
	{
		Dictionary<M2Int64, StagePcData> dictionary = new Dictionary<M2Int64, StagePcData>();
		List<SytaVia.SpawnPoint> list = new List<SytaVia.SpawnPoint>();
		if (CurrentTownBattleType == TownBattleType.TUTORIAL)
		{
			SytaVia.SpawnPoint spawnPoint = new SytaVia.SpawnPoint();
			TownBattle_NPC_Data townBattleTutorialTableData = GTownBattleHelper.GetTownBattleTutorialTableData();
			List<SpawnPointData> spawnPointsOfKind = SpawnDataUtil.GetSpawnPointsOfKind(WorldMgr.Instance.SpawnData, SpawnEventType.BUILDING_BATTLE, SpawnEventKind.ALLDEAD_GOAL);
			spawnPoint.PointIndex = spawnPointsOfKind[0].Index;
			spawnPoint.SpawnInstance = new SpawnMonsterInstance
			{
				ObjectKey = new StageObjectKey(StageObjectKind.BOSS_MONSTER, (long)spawnPoint.PointIndex, 0),
				StageGoal = false,
				SpawnEventKind = SpawnEventKind.ALLDEAD_GOAL,
				InstanceName = townBattleTutorialTableData.BOSS_MONSTER
			};
			list.Add(spawnPoint);
			for (int i = 0; i < townBattleTutorialTableData.DEFENSE_NPC_NAME.Length; i++)
			{
				string text = townBattleTutorialTableData.DEFENSE_NPC_NAME[i];
				// Table entries are read in order up to the first null, empty or zero name; later
				// entries are not read.
				if (StringExt.IsNullOrEmtpyOrZero(text))
				{
					break;
				}
				TownBattleObjectTutorialMonster item = new TownBattleObjectTutorialMonster(TownBattleObjectType.TutorialMonster, default(StageObjectKey))
				{
					InstanceName = text,
					Grade = (int)townBattleTutorialTableData.DEFENSE_NPC_GRADE[i]
				};
				TownBattleTutorialCombatEnemies.Add(item);
			}
		}
		else
		{
			for (int j = 0; j < simpleBattleObjInfoList.Count; j++)
			{
				SimpleBattleObjInfo simpleBattleObjInfo = simpleBattleObjInfoList[j];
				if (simpleBattleObjInfo.StageObjectKey.Kind == StageObjectKind.TOWN_BATTLE_PC)
				{
					// Every PC entry uses the same key, so a second TOWN_BATTLE_PC entry would
					// make Dictionary.Add throw.
					dictionary.Add(TownBattleTarget.Id, new StagePcData(TownBattleTarget, customizeData, new SimpleBattleObjInfo[]
					{
						simpleBattleObjInfo
					}));
					SytaVia.SpawnPoint spawnPoint2 = new SytaVia.SpawnPoint();
					List<SpawnPointData> spawnPointsOfKind2 = SpawnDataUtil.GetSpawnPointsOfKind(WorldMgr.Instance.SpawnData, SpawnEventType.BUILDING_BATTLE, SpawnEventKind.ALLDEAD_GOAL);
					spawnPoint2.SpawnInstance = new SpawnEnemyInstance
					{
						PcId = (long)TownBattleTarget.Id,
						ObjectKey = simpleBattleObjInfo.StageObjectKey,
						StageGoal = true,
						SpawnEventKind = SpawnEventKind.ALLDEAD_GOAL
					};
					spawnPoint2.PointIndex = spawnPointsOfKind2[0].Index;
					list.Add(spawnPoint2);
				}
				else if (simpleBattleObjInfo.StageObjectKey.Kind == StageObjectKind.TOWN_BATTLE_NPC)
				{
					TownBattleCombatEnemies.Add(simpleBattleObjInfo);
				}
			}
		}
		// Replaced even in tutorial mode, where the dictionary stays empty, so GetEnemyMain finds
		// no enemy.
		EnemyDataDict = dictionary;
		// Clears the party passive buffs for town battles.
		RemovePartyPassive();
		return list;
	}

	/// <summary>
	/// Ignored unless the battle page is current, so an answer that arrives after leaving the
	/// battle is dropped.
	/// </summary>
	public static void ShowTownBattleResult(CGPacket.GCEndTownBattleAnsPacket packet)
	{
		if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle)
		{
			return;
		}
		SetResultData(packet);
		ShowTownBattleResult(packet.FinishReason);
	}

	/// <summary>
	/// Practice town battles get no server result; the clear level is worked out locally from the
	/// current destroy rate.
	/// </summary>
	public static void ShowTownBattlePracticeResult(StageFinishReason reason)
	{
		if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle)
		{
			return;
		}
		SetTownBattleDefaultResultData(reason);
        int currentDestroyRate = GTownBattleHelper.GetCurrentDestroyRate();
        BattleResultData.ClearLevel = GTownBattleHelper.GetClearLevel(currentDestroyRate);
		ShowTownBattleResult(reason);
    }

	private static void ShowTownBattleResult(StageFinishReason reason)
	{
        PageSystem.Instance.SystemDialog.HideSystemDialog();

		if (!OptionData.Instance.AlwaysScreen)
		{
			// When the always-on option is off, -2 (SleepTimeout.SystemSetting) gives screen sleep
			// back to the device setting.
			Screen.sleepTimeout = -2;
		}
		// The result is shown through a cutscene with RESULT_INIT priority that runs the coroutine
		// below.
		CutSceneBaseData cutSceneBaseData = new CutSceneBaseData(Co_ShowTownBattleResult(reason), PriorityType.RESULT_INIT);
		cutSceneBaseData.Show(true);
	}

	private static IEnumerator Co_ShowTownBattleResult(StageFinishReason reason)
	{
		PageSystem.Instance.MiniChat.SetDisableDisappearTimer();
		UIMgr.Instance.SetVisible2DPanel(true);
        // Victory and defeat open the same result page; any other reason, such as GIVEUP, leaves
        // the battle zone straight away.
        if (reason == StageFinishReason.VICTORY)
        {
			M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_TownBattle_Result);
        }
		else if (reason == StageFinishReason.DEFEAT)
        {
			M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_TownBattle_Result);
        }
		else
        {
			ExitBattleZoneResult(StageType, CurrentTownBattleType);
		}
		yield break;
	}

	/// <summary>
	/// A zero or negative argument, including the default -1, resends to the last remembered
	/// target. If the practice stage is missing from the table, nothing is sent.
	/// </summary>
	public static void SendPracticePvPReqPacket(long targetPcDbId = -1L)
	{
		if (targetPcDbId > 0L)
		{
			mLastPracticePvPTargetPcDbId = targetPcDbId;
		}
		Stage_Data dataByNAME = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.PRACTICE_PVP_STAGE);
		if (dataByNAME == null)
		{
			return;
		}
		CGPacket.CGPracticePvPReqPacket cgpracticePvPReqPacket = new CGPacket.CGPracticePvPReqPacket();
		cgpracticePvPReqPacket.StageId = (int)dataByNAME.ID;
		cgpracticePvPReqPacket.TargetPcId = mLastPracticePvPTargetPcDbId;
		GGameServer.Instance.Send(cgpracticePvPReqPacket, null, null, null, -1, true);
	}

	/// <summary>
	/// Shows the result of a realtime PvP battle. If the last character to die is found, the finish
	/// camera follows it; otherwise every character is deactivated. The result data is then built
	/// and the page stack is replaced by the result page.
	/// </summary>
	public static void ShowRealtimePvpResult(CBPacket.BCEndBattleNotiPacket packet)
	{
		if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle)
		{
			return;
		}
		M2CombatCharacterBase battleRoomSpawnSlotChar = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.LastDeadPcRoomObjId);
		if (battleRoomSpawnSlotChar != null)
		{
			LevelController.Instance.StartFinishCamera(battleRoomSpawnSlotChar);
		}
		else
		{
			LevelController.Instance.InActiveCharacterList();
		}
		SetResultData(packet);
        M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_RealTime_Result);
    }

	/// <summary>
	/// Same flow as ShowRealtimePvpResult, using the battle field result parsing.
	/// </summary>
	public static void ShowRealtimeBattleFieldResult(CBPacket.BCEndBattleFieldNotiPacket packet)
	{
		if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle)
		{
			return;
		}
		M2CombatCharacterBase battleRoomSpawnSlotChar = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.LastDeadPcRoomObjId);
		if (battleRoomSpawnSlotChar != null)
		{
			LevelController.Instance.StartFinishCamera(battleRoomSpawnSlotChar);
		}
		else
		{
			LevelController.Instance.InActiveCharacterList();
		}
		SetResultData(packet);
		M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_RealTime_Result);
    }

	/// <summary>
	/// Same flow as ShowRealtimePvpResult, using the guild war result parsing.
	/// </summary>
	public static void ShowGuildWarResult(CBPacket.BCEndGuildWarNotiPacket packet)
	{
		if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle)
		{
			return;
		}
		M2CombatCharacterBase battleRoomSpawnSlotChar = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.LastDeadPcRoomObjId);
		if (battleRoomSpawnSlotChar != null)
		{
			LevelController.Instance.StartFinishCamera(battleRoomSpawnSlotChar);
		}
		else
		{
			LevelController.Instance.InActiveCharacterList();
		}
		SetResultData(packet);
		M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_RealTime_Result);
    }

	/// <summary>
	/// Same flow as the PvP result, but it opens the raid result page.
	/// </summary>
	public static void ShowRealtimePveResult(CBPacket.BCEndPveBattleNotiPacket packet)
	{
		if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle)
		{
			return;
		}
		M2CombatCharacterBase battleRoomSpawnSlotChar = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(packet.LastDeadPcRoomObjId);
		if (battleRoomSpawnSlotChar != null)
		{
			LevelController.Instance.StartFinishCamera(battleRoomSpawnSlotChar);
		}
		else
		{
			LevelController.Instance.InActiveCharacterList();
		}
		SetResultData(packet);
		M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_Raid_Result);
	}

	/// <summary>
	/// Decides the winner from the characters still standing, ignoring pets. Normally the side with
	/// more living characters wins: 3 friends against 2 enemies is WIN, and 2 against 2 is
	/// TEAM_DRAW. In async deck battles the two main characters decide first. Only if both are
	/// alive or both are dead does it compare a deck-aware count.
	/// </summary>
	public static BattleTeamType GetCurrentBattleWinTeam()
	{
		int aliveFriendCount = 0;
		int aliveEnemyCount = 0;
		List<M2CombatCharacterBase> activeFriendList = LevelController.Instance.GetActiveFriendList();
		for (int i = 0; i < activeFriendList.Count; i++)
		{
			if (activeFriendList[i].Type != M2ObjectType.Pet)
			{
				if (activeFriendList[i].IsAlive)
				{
					aliveFriendCount++;
				}
			}
		}
		List<M2CombatCharacterBase> activeEnemyList = LevelController.Instance.GetActiveEnemyList();
		for (int j = 0; j < activeEnemyList.Count; j++)
		{
			if (activeEnemyList[j].Type != M2ObjectType.Pet)
			{
				if (activeEnemyList[j].IsAlive)
				{
					aliveEnemyCount++;
				}
			}
		}
		if (IsAsyncDeckBattleContents())
		{
			// Exactly one main character dead decides the match; both alive or both dead falls
			// through to the count below.
			bool isPcMainCharDead = LevelController.Instance.IsAsyncDeckBattlePcMainCharDead();
			bool isEnemyMainCharDead = LevelController.Instance.IsAsyncDeckBattleEnemyMainCharDead();
			if (!isPcMainCharDead)
			{
				if (isEnemyMainCharDead)
				{
					return BattleTeamType.WIN;
				}
			}
			if (isPcMainCharDead && !isEnemyMainCharDead)
			{
				return BattleTeamType.LOSE;
			}
			int friendCount = 0;
			int enemyCount = 0;
			BattleTeamType myTeamType = GPvpBattleHelper.GetMyTeamType();
			List<M2CombatCharacterBase> allBattleCharacterList = LevelController.Instance.GetAllBattleCharacterList();
			for (int k = 0; k < allBattleCharacterList.Count; k++)
			{
				M2CombatCharacterBase m2CombatCharacterBase = allBattleCharacterList[k];
				if (m2CombatCharacterBase.Type != M2ObjectType.Pet)
				{
					// A dead character still counts when IsCharacterInAsyncBattleDeck reports it
					// in the deck.
					if (!m2CombatCharacterBase.IsDead || LevelController.Instance.IsCharacterInAsyncBattleDeck(m2CombatCharacterBase))
					{
						// This count uses only my team's Npc objects and the enemy's Monster and
						// EnemyNpc objects, so PC objects are left out. Monsters whose key is an
						// async deck goal are also excluded.
						if (m2CombatCharacterBase.Type == M2ObjectType.Npc && m2CombatCharacterBase.GetTeamType() == myTeamType)
						{
							friendCount++;
						}
						else if (m2CombatCharacterBase.Type == M2ObjectType.Monster && m2CombatCharacterBase.GetTeamType() != myTeamType && !LevelController.Instance.IsAsyncDeckBattleGoalClientIdContain(m2CombatCharacterBase.ObjectKey))
						{
							enemyCount++;
						}
						else if (m2CombatCharacterBase.Type == M2ObjectType.EnemyNpc && m2CombatCharacterBase.GetTeamType() != myTeamType)
						{
							enemyCount++;
						}
					}
				}
			}
			if (friendCount > enemyCount)
			{
				return BattleTeamType.WIN;
			}
			if (friendCount < enemyCount)
			{
				return BattleTeamType.LOSE;
			}
		}
		else
		{
			if (aliveFriendCount > aliveEnemyCount)
			{
				return BattleTeamType.WIN;
			}
			if (aliveFriendCount < aliveEnemyCount)
			{
				return BattleTeamType.LOSE;
			}
		}
		return BattleTeamType.TEAM_DRAW;
	}

	/// <summary>
	/// Any team value other than WIN or LOSE becomes DRAW.
	/// </summary>
	public static BattleResult GetCurrentBattleResult()
	{
		switch (GetCurrentBattleWinTeam())
		{
		case BattleTeamType.WIN:
			return BattleResult.WIN;
		case BattleTeamType.LOSE:
			return BattleResult.LOSE;
		default:
			return BattleResult.DRAW;
		}
	}

	/// <summary>
	/// Practice PvP has no server result, so the winner is worked out on the client from the
	/// current field.
	/// </summary>
	public static void ShowPracticePvpResult()
	{
		if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle)
		{
			return;
		}
		BattleTeamType currentBattleWinTeam = GetCurrentBattleWinTeam();
        SetPracticePvPResultData(currentBattleWinTeam);
        M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_RealTime_Result);
    }

	public static void GiveUp()
	{
		SendGiveUp(false);
	}

	/// <summary>
	/// Rebuilds the friendly party passive buffs from the result lists filled by StartGame or
	/// FinishDispatch. It uses PC classes, own NPCs and guild share NPCs looked up by owner id, and
	/// skips any that cannot be found. The buff list also depends on the player's current stage
	/// type.
	/// </summary>
	public static void SetupPartyPassive()
	{
		Player instance = Player.Instance;
		if (instance == null)
		{
			return;
		}
		List<ICharacter> list = new List<ICharacter>();
		for (int i = 0; i < PcClassResultDataList.Count; i++)
		{
			PcClassData pcClassDataByClassId = instance.GetPcClassDataByClassId(PcClassResultDataList[i]);
			if (pcClassDataByClassId != null)
			{
				list.Add(new PcClassStatCharacter(pcClassDataByClassId, null, null, instance));
			}
		}
		for (int j = 0; j < NpcResultDataList.Count; j++)
		{
			BaseClassData npcClassData = instance.GetNpcClassData(NpcResultDataList[j]);
			if (npcClassData != null)
			{
				list.Add(new NpcStatCharacter(npcClassData, null, null));
			}
		}
		for (int k = 0; k < GuildShareNpcOwnerPcIdList.Count; k++)
		{
			BaseClassData guildShareNpcClassData = instance.GetGuildShareNpcClassData(GuildShareNpcOwnerPcIdList[k]);
			if (guildShareNpcClassData != null)
			{
				list.Add(new NpcStatCharacter(guildShareNpcClassData, null, null));
			}
		}
		FriendPartyPassiveBuffData.PartySkillList = SharedStatCalculator.GetPartyBuffSkillList(list, Player.Instance.CurrentStageType);
		FriendPartyPassiveBuffData.CountSet = SharedStatCalculator.GetPartyCountStatSet(list);
	}

	public static void RemovePartyPassive()
	{
		FriendPartyPassiveBuffData.PartySkillList = null;
		FriendPartyPassiveBuffData.CountSet = null;
	}

	/// <summary>
	/// Replaces the whole buff object with the one from the player info; InitEnterStageData later
	/// clears the fields of that same object.
	/// </summary>
	public static void SetupPvpPartyPassive(BattlePlayerInfo playerInfo)
	{
		FriendPartyPassiveBuffData = playerInfo.GetPartyBuffData();
	}

	/// <summary>
	/// Returns true when the changeable PC list is empty.
	/// </summary>
	public static bool PlayerAllDead()
	{
		List<M2CombatCharacterBase> myPcChangeableList = LevelController.Instance.PcClassChangeManager.GetMyPcChangeableList();
		for (int i = 0; i < myPcChangeableList.Count; i++)
		{
			M2CombatCharacterBase m2CombatCharacterBase = myPcChangeableList[i];
			if (!m2CombatCharacterBase.IsDead)
			{
				return false;
			}
		}
		return true;
	}

	public static BattleFieldType GetCurrentBattleFieldType()
	{
		// Town battle is checked before the PvP stage types.
		if (WorldMgr.Instance.IsTownBattle)
		{
			return BattleFieldType.TOWN_BATTLE;
		}
		if (IsPvpContents())
		{
			return BattleFieldType.PVP;
		}
		return BattleFieldType.COMMON;
	}

	/// <summary>
	/// Replaces the list with only the EXP_RATE entries; a null list leaves it empty.
	/// </summary>
	public static void SetPCExpBonusData(List<AdditionalBonusData> bonusList)
	{
		AdditionalPCExpBonusDataList.Clear();
		if (bonusList != null)
		{
			for (int i = 0; i < bonusList.Count; i++)
			{
				if (bonusList[i].Type == AdditionalBonusType.EXP_RATE)
				{
					AdditionalPCExpBonusDataList.Add(bonusList[i]);
				}
			}
		}
	}

	/// <summary>
	/// Adds up every PC experience bonus, so 10 and 5 give 15.
	/// </summary>
	public static int GetPCBonusRewardExp()
	{
		int num = 0;
		for (int i = 0; i < AdditionalPCExpBonusDataList.Count; i++)
		{
			num += AdditionalPCExpBonusDataList[i].Value;
		}
		return num;
	}

	public static void SetNPCBonusData(List<AdditionalBonusData> bonusList)
	{
		AdditionalNPCExpBonusDataList.Clear();
		if (bonusList != null)
		{
			for (int i = 0; i < bonusList.Count; i++)
			{
				if (bonusList[i].Type == AdditionalBonusType.EXP_RATE)
				{
					AdditionalNPCExpBonusDataList.Add(bonusList[i]);
				}
			}
		}
	}

	/// <summary>
	/// Needs BattleResultData to be set. An INN_EXP_INC bonus counts only for NPCs in
	/// BoostNpcIdList, while other EXP_RATE bonuses count for every NPC. With a general 10 and an
	/// INN_EXP_INC 20, a boosted NPC gets 30 and any other NPC gets 10.
	/// </summary>
	public static int GetNPCBonusRewardExp(long dbId)
	{
		int bonusExp = 0;
		bool isBoostNpc = BattleResultData.BoostNpcIdList.Contains(dbId);
		for (int i = 0; i < AdditionalNPCExpBonusDataList.Count; i++)
		{
			if (AdditionalNPCExpBonusDataList[i].Type == AdditionalBonusType.EXP_RATE)
			{
				if (AdditionalNPCExpBonusDataList[i].Kind != AdditionalEventType.INN_EXP_INC || isBoostNpc)
				{
					bonusExp += AdditionalNPCExpBonusDataList[i].Value;
				}
			}
		}
		return bonusExp;
	}

	/// <summary>
	/// Keeps the non-experience bonuses and appends them without clearing, so calls within one
	/// stage add up until InitEnterStageData clears the list.
	/// </summary>
	public static void SetBonusData(List<AdditionalBonusData> bonusList)
	{
		if (bonusList != null)
		{
			for (int i = 0; i < bonusList.Count; i++)
			{
				if (bonusList[i].Type != AdditionalBonusType.EXP_RATE)
				{
					AdditionalBonusDataList.Add(bonusList[i]);
				}
			}
		}
	}

	/// <summary>
	/// Only positive values of the given type are added: 5, -3 and 2 give 7.
	/// </summary>
	public static int GetRewardBonusValue(AdditionalBonusType type)
	{
		int num = 0;
		for (int i = 0; i < AdditionalBonusDataList.Count; i++)
		{
			if (AdditionalBonusDataList[i].Type == type && AdditionalBonusDataList[i].Value > 0)
			{
				num += AdditionalBonusDataList[i].Value;
			}
		}
		return num;
	}

	public static bool IsClearStage()
	{
		// Result types that set ClearLevel to -1 (PvP, rank rob, abyssal tower) are never counted
		// as cleared here.
		return BattleResultData != null && BattleResultData.ClearLevel > 0;
	}

	/// <summary>
	/// An entry is kept when its key kind matches any of the given kinds. No kinds gives an empty
	/// list, and the order follows the dictionary's enumeration.
	/// </summary>
	public static List<ResultStageDamageInfo> GetDamageInfoList(params StageObjectKind[] kinds)
	{
		List<ResultStageDamageInfo> list = new List<ResultStageDamageInfo>();
		foreach (KeyValuePair<StageObjectKey, ResultStageDamageInfo> keyValuePair in mStageDamageInfoList)
		{
			for (int i = 0; i < kinds.Length; i++)
			{
				if (keyValuePair.Key.Kind == kinds[i])
				{
					list.Add(keyValuePair.Value);
					break;
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Fills the level-up rows shown on the result screen. Classes with a real level-up
	/// notification are used as they are. Every other class that entered the battle gets a LEVEL
	/// row built from its current data and its experience before the gain. The built rows are also
	/// added to the notification list so that later lookups see them. ClearExp, ClearNpcExp and
	/// BoostNpcIdList must already be set.
	/// </summary>
	public static void SetLevelUpData()
	{
		List<CutSceneClassUp.CutSceneData> notifyDataList = NotifyMgr.Instance.GetNotifyDataList<CutSceneClassUp.CutSceneData>(true);
		BattleResultData.PCClassLevelUpDataList.Clear();
		List<CutSceneClassUp.CutSceneData> list = notifyDataList.FindAll((CutSceneClassUp.CutSceneData x) => x.Data.ClassEnum == BaseClassEnum.PCCLASS);
		for (int i = 0; i < list.Count; i++)
		{
			BattleResultData.PCClassLevelUpDataList.Add(list[i].Data);
		}
		// PC gain is the server's clear experience plus the PC bonus: 100 + 20 gives 120.
		M2Int m2Int = (M2Int)(BattleResultData.ClearExp + GetPCBonusRewardExp());
		for (int j = 0; j < BattleEnterPcClassIdList.Count; j++)
		{
			long dbId = Player.Instance.ConvertPcClassIdToClassDbId(BattleEnterPcClassIdList[j]);
			bool flag = notifyDataList.Exists((CutSceneClassUp.CutSceneData x) => x.Data.ClassEnum == BaseClassEnum.PCCLASS && x.Data.Id == dbId);
			if (!flag)
			{
				int pcClassId = BattleEnterPcClassIdList[j];
				PcClassData pcClassDataByClassId = Player.Instance.GetPcClassDataByClassId(pcClassId);
				// A clone keeps the class's state as it is now for the cutscene data.
				BaseClassData baseClassData = pcClassDataByClassId.Clone() as BaseClassData;
				// A class at max level with exactly the required experience shows its current
				// experience. Otherwise the gain is subtracted and floored at 0: with a 120 gain,
				// 500 shows 380 and 50 shows 0.
				bool flag2 = GM2DefineValue.GetMaxClassLevel((int)pcClassDataByClassId.Grade) == pcClassDataByClassId.Level && M2TableDB.PC_Class_Level_Up.GetDataByLEVEL(pcClassDataByClassId.Level).REQUIRE_EXP == pcClassDataByClassId.Exp;
				ClassLevelUpData classLevelUpData = new ClassLevelUpData((int)pcClassDataByClassId.Level, (!flag2) ? Mathf.Max((int)pcClassDataByClassId.Exp - (int)m2Int, 0) : ((int)pcClassDataByClassId.Exp), (int)pcClassDataByClassId.Grade, 0, pcClassDataByClassId);
				BattleResultData.PCClassLevelUpDataList.Add(classLevelUpData);
				CutSceneClassUp.CutSceneNpcData item = new CutSceneClassUp.CutSceneNpcData(classLevelUpData, baseClassData, CutSceneClassUp.CLASS_UP_TYPE.LEVEL, null, true);
				notifyDataList.Add(item);
			}
		}
		if (AutoTestSystem.UseAutoTestSystem)
		{
			AutoTestSystem.Instance.SetPcGainExp((int)m2Int);
		}
		BattleResultData.NpcClassLevelUpDataList.Clear();
		List<CutSceneClassUp.CutSceneData> list2 = notifyDataList.FindAll((CutSceneClassUp.CutSceneData x) => x.Data.ClassEnum == BaseClassEnum.NPC);
		for (int k = 0; k < list2.Count; k++)
		{
			BattleResultData.NpcClassLevelUpDataList.Add(list2[k].Data);
		}
		int num = 0;
		// Each entered NPC id must have NPC class data, since Clone is called on it without a null
		// check.
		for (int l = 0; l < BattleEnterNpcIdList.Count; l++)
		{
			long key = BattleEnterNpcIdList[l];
			bool flag3 = notifyDataList.Exists((CutSceneClassUp.CutSceneData x) => x.Data.ClassEnum == BaseClassEnum.NPC && x.Data.Id == key);
			if (!flag3)
			{
				long dbId2 = BattleEnterNpcIdList[l];
				NpcClassData npcClassData = Player.Instance.GetNpcClassData(dbId2);
				BaseClassData baseClassData2 = npcClassData.Clone() as BaseClassData;
				// Each NPC gain includes its own bonus, so boosted NPCs can gain more.
				M2Int m2Int2 = (M2Int)(BattleResultData.ClearNpcExp + GetNPCBonusRewardExp((long)npcClassData.DbId));
				// Tracks the smallest NPC gain for the auto test. Zero means unset, so gains of
				// 120 and 150 give 120, and gains of 0 and 80 give 80.
				if (num == 0 || (int)m2Int2 < num)
				{
					num = (int)m2Int2;
				}
				// NPC experience requirements are indexed by grade minus one, so grade 1 reads
				// element 0.
				bool flag4 = GM2DefineValue.GetMaxClassLevel((int)npcClassData.Grade) == npcClassData.Level && M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL(npcClassData.Level).REQUIRE_EXP_G[(int)npcClassData.Grade - 1] == npcClassData.Exp;
				ClassLevelUpData classLevelUpData2 = new ClassLevelUpData((int)npcClassData.Level, (!flag4) ? Mathf.Max((int)npcClassData.Exp - (int)m2Int2, 0) : ((int)npcClassData.Exp), (int)npcClassData.Grade, npcClassData.GetBreakLimitLevel(), npcClassData);
				BattleResultData.NpcClassLevelUpDataList.Add(classLevelUpData2);
				CutSceneClassUp.CutSceneNpcData item2 = new CutSceneClassUp.CutSceneNpcData(classLevelUpData2, baseClassData2, CutSceneClassUp.CLASS_UP_TYPE.LEVEL, null, true);
				notifyDataList.Add(item2);
			}
		}
		if (AutoTestSystem.UseAutoTestSystem)
		{
			AutoTestSystem.Instance.SetNpcGainMinExp(num);
		}
	}

	/// <summary>
	/// Adds to the category's reward total, creating it on first use; with no result data it does
	/// nothing.
	/// </summary>
	private static void SetResultRewardAsset(ItemCategory category, int amount)
	{
		if (BattleResultData == null)
		{
			return;
		}
		if (!BattleResultData.RewardAssetDic.ContainsKey(category))
		{
			BattleResultData.RewardAssetDic.Add(category, amount);
		}
		else
		{
			BattleResultData.RewardAssetDic[category] += amount;
		}
	}

	public static void NotifyDroppedStarByNpcDead()
	{
		DroppedStarByNpcDead = true;
	}

	/// <summary>
	/// Builds the result of a normal stage. A victory first records the party's land event sequence
	/// on the player. SetLevelUpData must run last because it reads the experience and boost fields
	/// set here.
	/// </summary>
	public static void SetResultData(CGPacket.GCFinishStageNotifyPacket packet)
	{
		BattleResultData = new BattleZoneResultData();
		if (packet.FinishReason == StageFinishReason.VICTORY)
		{
			Player.Instance.AddLandEventSequence(Player.Instance.CurrentPartyLandEventSequence);
		}
		BattleResultData.ClearExp = packet.GainExp;
		BattleResultData.ClearNpcExp = packet.GainNpcExp;
		BattleResultData.ClearLevel = packet.ClearLevel;
		BattleResultData.FinishReason = packet.FinishReason;
		BattleResultData.BoostNpcIdList.Clear();
		if (packet.BoostNpcIdList != null)
		{
			BattleResultData.BoostNpcIdList.AddRange(packet.BoostNpcIdList);
		}
		BattleResultData.RewardObjectListDic.Clear();
		if (packet.RewardObjectDic != null)
		{
			// The reward dictionary is replaced by a copy of the packet's dictionary, not merged
			// into it.
			BattleResultData.RewardObjectListDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>>(packet.RewardObjectDic);
		}
		BattleResultData.RewardFailItemList.Clear();
		if (packet.FailedStageRewardItemIdList != null)
		{
			BattleResultData.RewardFailItemList = new List<KeyValuePair<StageFinishRewardType, int>>(packet.FailedStageRewardItemIdList);
		}
		SetLevelUpData();
	}

	/// <summary>
	/// Rank rob results have ClearLevel -1 and one row for my team with zero points. The server's
	/// enter time sets both the list keep time and the enter time. No level-up data is built.
	/// </summary>
	public static void SetResultData(CGPacket.GCEndRankRobAnsPacket packet)
    {
		BattleResultData = new BattleZoneResultData();
		BattleResultData.ClearLevel = -1;
		BattleResultData.AsyncBattleResult = packet.BattleResult;
		BattleResultData.RankRobAfterRank = packet.AfterRank;
		BattleResultData.RankRobBeforeRank = packet.BeforeRank;
		BattleResultData.RewardObjectListDic.Clear();
		if (packet.RewardObjectDic != null)
		{
			BattleResultData.RewardObjectListDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>>(packet.RewardObjectDic);
		}
		BattleResultData.RealTimeBattleMyTeamResultDataList.Clear();
		PvPResultData item = new PvPResultData(Player.Instance.PcDbId, Player.Instance.GroupName, 0, 0);
		BattleResultData.RealTimeBattleMyTeamResultDataList.Add(item);

		Player.Instance.SetRankRobListKeepTime(packet.EnterTime);
		Player.Instance.SetRankRobEnterEnableTime(packet.EnterTime);
	}

	public static void SetResultData(CGPacket.GCAbyssalFinishStageAnsPacket packet)
    {
		BattleResultData = new BattleZoneResultData();
		// ClearLevel is -1 even on a win, so IsClearStage is false for abyssal tower results.
		BattleResultData.ClearLevel = -1;
		BattleResultData.ClearExp = packet.GainExp;
		BattleResultData.ClearNpcExp = packet.GainNpcExp;
		BattleResultData.FinishReason = packet.FinishReason;
		BattleResultData.RewardObjectListDic.Clear();
		if (packet.RewardObjectDic != null)
		{
			BattleResultData.RewardObjectListDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>>(packet.RewardObjectDic);
		}
		BattleResultData.BoostNpcIdList.Clear();
		if (packet.BoostNpcIdList != null)
		{
			BattleResultData.BoostNpcIdList.AddRange(packet.BoostNpcIdList);
		}
		SetLevelUpData();
	}

	/// <summary>
	/// Splits the server's per-player rows into teams. A row that matches an enemy player info goes
	/// to the enemy list, and all others, including the player's own, go to my team. The player's
	/// own row, matched by both PC id and group name, also sets tier, tier change and glory points.
	/// </summary>
	public static void SetResultData(CBPacket.BCEndBattleNotiPacket packet)
	{
		BattleResultData = new BattleZoneResultData();
		BattleResultData.RealTimeBattleMyTeamResultDataList.Clear();
		BattleResultData.RealTimeBattleEnemyTeamResultDataList.Clear();
		BattleResultData.ClearLevel = -1;
		BattleResultData.RealTimeBattleResult = packet.WinTeam;
		if (packet.EndBattleResultDataList != null)
		{
			List<BattlePlayerInfo> enemyPlayerInfoList = GPvpBattleHelper.GetEnemyPlayerInfoList();
			for (int i = 0; i < packet.EndBattleResultDataList.Count; i++)
			{
				EndPvpBattleResultData endPvpBattleResultData = packet.EndBattleResultDataList[i];
				if (endPvpBattleResultData.PcId == Player.Instance.PcDbId && endPvpBattleResultData.GroupName == Player.Instance.GroupName)
				{
					BattleResultData.MyTierChange = (TierChangeType)endPvpBattleResultData.TierChangeType;
					BattleResultData.MyTier = endPvpBattleResultData.CurrTier;
					SetResultRewardAsset(ItemCategory.GLORY_POINT, endPvpBattleResultData.GainGloryPoint);
				}
				bool flag = false;
				for (int j = 0; j < enemyPlayerInfoList.Count; j++)
				{
					if (enemyPlayerInfoList[j].IsEqualPcDbId(endPvpBattleResultData.PcId, endPvpBattleResultData.GroupName))
					{
						flag = true;
						BattleResultData.RealTimeBattleEnemyTeamResultDataList.Add(new PvPResultData(endPvpBattleResultData));
					}
				}
				if (!flag)
				{
					BattleResultData.RealTimeBattleMyTeamResultDataList.Add(new PvPResultData(endPvpBattleResultData));
				}
			}
		}
		SetLevelUpData();
	}

	/// <summary>
	/// Same team split as the realtime PvP result, stopping at the first enemy match. The player's
	/// own clear reward item name is mapped to a category and added to the rewards. A name that
	/// maps to nothing is logged and gives no reward.
	/// </summary>
	public static void SetResultData(CBPacket.BCEndBattleFieldNotiPacket packet)
	{
		BattleResultData = new BattleZoneResultData();
		BattleResultData.RealTimeBattleMyTeamResultDataList.Clear();
		BattleResultData.RealTimeBattleEnemyTeamResultDataList.Clear();
		BattleResultData.ClearLevel = -1;
		BattleResultData.RealTimeBattleResult = packet.WinTeam;
		if (packet.EndBattleResultDataList != null)
		{
			List<BattlePlayerInfo> enemyPlayerInfoList = GPvpBattleHelper.GetEnemyPlayerInfoList();
			for (int i = 0; i < packet.EndBattleResultDataList.Count; i++)
			{
				EndBattleFieldResultData endBattleFieldResultData = packet.EndBattleResultDataList[i];
				bool flag = false;
				for (int j = 0; j < enemyPlayerInfoList.Count; j++)
				{
					if (enemyPlayerInfoList[j].IsEqualPcDbId(endBattleFieldResultData.PcId, endBattleFieldResultData.GroupName))
					{
						flag = true;
						BattleResultData.RealTimeBattleEnemyTeamResultDataList.Add(new PvPResultData(endBattleFieldResultData));
						break;
					}
				}
				if (!flag)
				{
					BattleResultData.RealTimeBattleMyTeamResultDataList.Add(new PvPResultData(endBattleFieldResultData));
					if (endBattleFieldResultData.PcId == Player.Instance.PcDbId)
					{
						if (endBattleFieldResultData.GroupName == Player.Instance.GroupName)
						{
							ItemCategory itemCategory;
							if (GItemHelper.TryGetItemTableCategoryByItemTableName(endBattleFieldResultData.ClearReward, out itemCategory))
							{
								BattleResultData.RealtimeBattleClearRewardCategory = itemCategory;
								SetResultRewardAsset(itemCategory, endBattleFieldResultData.ClearRewardAmount);
							}
							else
							{
								UnityEngine.Debug.LogErrorFormat("아이템 카테고리를 찾을 수 없습니다. pvpResultData.ClearReward : {0}", new object[]
								{
									endBattleFieldResultData.ClearReward
								});
							}
						}
					}
				}
			}
		}
		SetLevelUpData();
	}

	/// <summary>
	/// Same team split as the PvP result; the player's own row adds glory points plus a reward item
	/// whose name is mapped to a category.
	/// </summary>
	public static void SetResultData(CBPacket.BCEndGuildWarNotiPacket packet)
	{
		BattleResultData = new BattleZoneResultData();
		BattleResultData.RealTimeBattleMyTeamResultDataList.Clear();
		BattleResultData.RealTimeBattleEnemyTeamResultDataList.Clear();
		BattleResultData.ClearLevel = -1;
		BattleResultData.RealTimeBattleResult = packet.WinTeam;
		if (packet.EndBattleResultDataList != null)
		{
			List<BattlePlayerInfo> enemyPlayerInfoList = GPvpBattleHelper.GetEnemyPlayerInfoList();
			for (int i = 0; i < packet.EndBattleResultDataList.Count; i++)
			{
				EndGuildWarResultData endGuildWarResultData = packet.EndBattleResultDataList[i];
				bool flag = false;
				for (int j = 0; j < enemyPlayerInfoList.Count; j++)
				{
					if (enemyPlayerInfoList[j].IsEqualPcDbId(endGuildWarResultData.PcId, endGuildWarResultData.GroupName))
					{
						flag = true;
						BattleResultData.RealTimeBattleEnemyTeamResultDataList.Add(new PvPResultData(endGuildWarResultData));
					}
				}
				if (!flag)
				{
					BattleResultData.RealTimeBattleMyTeamResultDataList.Add(new PvPResultData(endGuildWarResultData));
					if (endGuildWarResultData.PcId == Player.Instance.PcDbId)
					{
						if (endGuildWarResultData.GroupName == Player.Instance.GroupName)
						{
							SetResultRewardAsset(ItemCategory.GLORY_POINT, endGuildWarResultData.GainGloryPoint);
							ItemCategory itemCategory;
							if (GItemHelper.TryGetItemTableCategoryByItemTableName(endGuildWarResultData.Reward, out itemCategory))
							{
								BattleResultData.RealtimeBattleClearRewardCategory = itemCategory;
								SetResultRewardAsset(itemCategory, endGuildWarResultData.RewardCount);
							}
							else
							{
								UnityEngine.Debug.LogErrorFormat("아이템 카테고리를 찾을 수 없습니다. pvpResultData.ClearReward : {0}", new object[]
								{
									endGuildWarResultData.Reward
								});
							}
						}
					}
				}
			}
		}
		SetLevelUpData();
	}

	/// <summary>
	/// PvE results take ClearLevel from the server. Any outcome except WIN is stored as DEFEAT. No
	/// level-up data is built.
	/// </summary>
	public static void SetResultData(CBPacket.BCEndPveBattleNotiPacket packet)
	{
		BattleResultData = new BattleZoneResultData();
		BattleResultData.RealTimeBattleMyTeamResultDataList.Clear();
		BattleResultData.RealTimeBattleEnemyTeamResultDataList.Clear();
		BattleResultData.ClearLevel = packet.ClearLevel;
		BattleResultData.RealTimeBattleResult = packet.WinTeam;
		BattleResultData.FinishReason = ((packet.WinTeam != BattleTeamType.WIN) ? StageFinishReason.DEFEAT : StageFinishReason.VICTORY);
		BattleResultData.RewardObjectListDic.Clear();
		if (packet.RewardInfoMap != null)
		{
			BattleResultData.RewardObjectListDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>>(packet.RewardInfoMap);
		}
		// Gained rubit is added as a CASH reward under RUBIT_ADD, creating that list if the server
		// sent none.
		if (packet.GainRubit > 0)
		{
			StageRewardItem stageRewardItem = new StageRewardItem();
			stageRewardItem.ItemCategory = ItemCategory.CASH;
			stageRewardItem.RewardAmount = packet.GainRubit;
			stageRewardItem.RewardId = GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.CASH);
			if (!BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.RUBIT_ADD))
			{
				BattleResultData.RewardObjectListDic[StageFinishRewardType.RUBIT_ADD] = new List<StageRewardItem>();
			}
			BattleResultData.RewardObjectListDic[StageFinishRewardType.RUBIT_ADD].Add(stageRewardItem);
		}
	}

	/// <summary>
	/// Async PvP results have one row for my team with current and gained PvP points; the reward
	/// count is added as glory points.
	/// </summary>
	public static void SetResultData(CGPacket.GCEndAsyncPvpAnsPacket packet)
	{
		BattleResultData = new BattleZoneResultData();
		BattleResultData.RealTimeBattleMyTeamResultDataList.Clear();
		BattleResultData.RealTimeBattleEnemyTeamResultDataList.Clear();
		BattleResultData.ClearLevel = -1;
		BattleResultData.AsyncBattleResult = packet.BattleResult;
		BattleResultData.MyTier = packet.CurrTier;
		BattleResultData.MyTierChange = (TierChangeType)packet.TierChangeType;
		PvPResultData item = new PvPResultData(Player.Instance.PcDbId, Player.Instance.GroupName, packet.CurrPvpPoint, packet.GainPvpPoint);
		BattleResultData.RealTimeBattleMyTeamResultDataList.Add(item);
		SetResultRewardAsset(ItemCategory.GLORY_POINT, packet.RewardCount);
	}

	/// <summary>
	/// Builds a local result for practice PvP. Players whose Team is WIN go to my team list and all
	/// others to the enemy list. The tier stays unchanged.
	/// </summary>
	public static void SetPracticePvPResultData(BattleTeamType winTeam)
	{
		BattleResultData = new BattleZoneResultData();
		BattleResultData.RealTimeBattleMyTeamResultDataList.Clear();
		BattleResultData.RealTimeBattleEnemyTeamResultDataList.Clear();
		BattleResultData.ClearLevel = -1;
		BattleResultData.RealTimeBattleResult = winTeam;
		BattleResultData.MyTierChange = TierChangeType.NONE;
		BattleResultData.MyTier = 0;
		List<BattlePlayerInfo> clientBattlePlayerList = GPvpBattleHelper.GetClientBattlePlayerList();
		for (int i = 0; i < clientBattlePlayerList.Count; i++)
		{
			BattlePlayerInfo battlePlayerInfo = clientBattlePlayerList[i];
			if (battlePlayerInfo.Team == BattleTeamType.WIN)
			{
				BattleResultData.RealTimeBattleMyTeamResultDataList.Add(new PvPResultData(battlePlayerInfo));
			}
			else
			{
				BattleResultData.RealTimeBattleEnemyTeamResultDataList.Add(new PvPResultData(battlePlayerInfo));
			}
		}
		SetLevelUpData();
	}

	/// <summary>
	/// Starts from the default town battle result, so the destroy rate is read at the moment of
	/// this call. The destroy reward is added under the category named by the TOWNBATTLE_REWARD
	/// config.
	/// </summary>
	public static void SetResultData(CGPacket.GCEndTownBattleAnsPacket packet)
	{
		SetTownBattleDefaultResultData(packet.FinishReason);
		BattleResultData.ClearLevel = packet.ClearLevel;
		BattleResultData.MyTownBattlePoint = packet.CurrTownBattlePoint;
		BattleResultData.MyGainTownBattlePoint = packet.TownBattlePointDiff;
		BattleResultData.TownBattleStealRewardList = packet.PlunderInfoList;
		BattleResultData.MyTierChange = (TierChangeType)packet.TierChangeType;
		BattleResultData.MyTier = packet.CurrTier;
		BattleResultData.TownBattleDestroyRewardCount = packet.DestroyRewardCount;
		BattleResultData.TownBattleAddRewardInfo = packet.AddRewardInfo;
		ItemCategory itemCategory = M2Util.GetItemCategory(M2SharedConfig.Instance.TOWNBATTLE_REWARD);
		SetResultRewardAsset(itemCategory, packet.DestroyRewardCount);
		SetLevelUpData();
	}

	/// <summary>
	/// Creates a new result holding only the current destroy rate and the finish reason; callers
	/// fill in the rest.
	/// </summary>
	public static void SetTownBattleDefaultResultData(StageFinishReason finishReason)
	{
		BattleResultData = new BattleZoneResultData();
		BattleResultData.TownBattleDestroyPercent = GTownBattleHelper.GetCurrentDestroyRate();
		BattleResultData.FinishReason = finishReason;
	}

	public static void SetResultData(CGPacket.GCFinishWorldBossAnsPacket packet)
	{
		// The previous list object is emptied, then replaced by the list from the packet.
		WorldBossDeadNpcIdList.Clear();
		WorldBossDeadNpcIdList = packet.DeadNpcIdList;
		WorldBossCelDamage = ((packet.WorldBossCelDamage <= 0L) ? 0L : packet.WorldBossCelDamage);
		WorldBossDemDamage = ((packet.WorldBossDemDamage <= 0L) ? 0L : packet.WorldBossDemDamage);
		WorldBossGuildRank = ((packet.WorldBossGuildRank <= 0) ? 0 : packet.WorldBossGuildRank);
		WorldBossIndivisualRank = ((packet.WorldBossIndivisualRank <= 0) ? 0 : packet.WorldBossIndivisualRank);
		WorldBossIndivisualTotalDamage = ((packet.WorldBossIndivisualTotalDamage <= 0L) ? 0L : packet.WorldBossIndivisualTotalDamage);
		WorldBossTotalDamage = ((packet.TotalDamage <= 0L) ? 0L : packet.TotalDamage);
	}

	/// <summary>
	/// Stage types that end through GBattleServer with a room id; GUILD_WAR_REBORN is matched in
	/// the default branch.
	/// </summary>
	public static bool IsSyncContents()
	{
		StageType stageType = StageType;
		switch (stageType)
		{
		case StageType.REALTIME_PVP:
		case StageType.REALTIME_3VS3_PVP:
		case StageType.RAID_ASYNC_PVP:
		case StageType.RAID:
		case StageType.BATTLE_FIELD_1:
		case StageType.BATTLE_FIELD_REBORN:
			return true;
		default:
			return stageType == StageType.GUILD_WAR_REBORN;
		}
	}

	/// <summary>
	/// The character info and character select pages also count as an open result page.
	/// </summary>
	public static bool IsResultPageOpen()
	{
		UIPageKind currentPageKind = M2.UI.GetCurrentPageKind();
		switch (currentPageKind)
		{
		case UIPageKind.Page_BattleZone_RealTime_Result:
		case UIPageKind.Page_CharacterInfo:
		case UIPageKind.Page_CharacterSelect:
			return true;
		default:
			return false;
		}
	}

	public static bool IsRaidContents()
	{
		return StageType == StageType.RAID;
	}

	/// <summary>
	/// PRACTICE_PVP, CHANNEL_ASYNC_PVP, the async PvP types and RANK_ROB are PvP here but not sync
	/// content.
	/// </summary>
	public static bool IsPvpContents()
	{
		StageType stageType = StageType;
		switch (stageType)
		{
		case StageType.REALTIME_PVP:
		case StageType.REALTIME_3VS3_PVP:
		case StageType.RAID_ASYNC_PVP:
		case StageType.PRACTICE_PVP:
		case StageType.CHANNEL_ASYNC_PVP:
		case StageType.GUILD_WAR_REBORN:
		case StageType.REALTIME_ASYNC_PVP_1:
		case StageType.REALTIME_ASYNC_PVP_5:
		case StageType.RANK_ROB:
		case StageType.BATTLE_FIELD_1:
		case StageType.BATTLE_FIELD_REBORN:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Raid or PvP. The damage meter uses this to count only friend-layer characters.
	/// </summary>
	public static bool IsMultiPlayContents()
	{
		return IsRaidContents() || IsPvpContents();
	}

	/// <summary>
	/// The two stage types whose winner depends on main character deaths and deck membership in
	/// GetCurrentBattleWinTeam.
	/// </summary>
	public static bool IsAsyncDeckBattleContents()
	{
		switch (StageType)
		{
		case StageType.PRACTICE_PVP:
		case StageType.RANK_ROB:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Sends a give-up request, using the same SentResultPacket and tutorial guards as the other
	/// end senders. It stops the AI and continuous battle before sending. Battle-server types and
	/// practice PvP leave the zone at once without waiting for an answer. Async PvP and rank rob
	/// report a LOSE. The abyssal tower and plain stages send GIVEUP without verify info.
	/// </summary>
	public static void SendGiveUp(bool isCheat = false)
	{
		if (SentResultPacket)
		{
			return;
		}
		SoundMgr.Instance.StopAllEffectSound();
		SentResultPacket = true;
		if ((bool)LevelController.Instance.IsTutorialMode)
		{
			return;
		}
		TimeUtil.SendTimeSyncPacket();
		LevelController.Instance.SetEnableAI(false);
        // Turning continuous battle off also drops the saved entry packet, so no automatic
        // re-entry follows a give-up.
        SetContinuousBattle(false, false);
		StageType stageType = StageType;
		switch (stageType)
		{
		case StageType.REALTIME_PVP:
		case StageType.REALTIME_3VS3_PVP:
		case StageType.RAID_ASYNC_PVP:
		case StageType.RAID:
		case StageType.GUILD_WAR_REBORN:
		case StageType.BATTLE_FIELD_1:
		case StageType.BATTLE_FIELD_REBORN:
		{
			CBPacket.CBEndBattleReqPacket cbendBattleReqPacket = new CBPacket.CBEndBattleReqPacket();
			cbendBattleReqPacket.BattleRoomId = GPvpBattleHelper.BattleRoomId;
			GBattleServer.Instance.Send(cbendBattleReqPacket, null, null, null, -1, true);
            ExitBattleZoneResult(StageType);
            break;
		}
		case StageType.ABYSSAL_TOWER:
		{
			CGPacket.CGAbyssalFinishStageReqPacket cgabyssalFinishStageReqPacket = new CGPacket.CGAbyssalFinishStageReqPacket();
			cgabyssalFinishStageReqPacket.BreakInEnemyIdList = LevelController.Instance.BreakInEnemyIdList;
			cgabyssalFinishStageReqPacket.StageFinishReason = StageFinishReason.GIVEUP;
			GGameServer.Instance.Send(cgabyssalFinishStageReqPacket, null, null, null, -1, true);
			break;
		}
		case StageType.TOWN_BATTLE:
			// A practice raid leaves locally and sends no end request.
			if (CurrentTownBattleType == TownBattleType.PRACTICE)
            {
                ExitBattleZoneResult(StageType, CurrentTownBattleType);
            }
			else if (CurrentTownBattleType == TownBattleType.TUTORIAL)
			{
				CGPacket.CGEndTownBattleTutorialReqPacket cgendTownBattleTutorialReqPacket = new CGPacket.CGEndTownBattleTutorialReqPacket();
				cgendTownBattleTutorialReqPacket.FinishReason = StageFinishReason.GIVEUP;
				GGameServer.Instance.Send(cgendTownBattleTutorialReqPacket, null, null, null, -1, true);
			}
			else
			{
				CGPacket.CGEndTownBattleReqPacket cgendTownBattleReqPacket = new CGPacket.CGEndTownBattleReqPacket();
				cgendTownBattleReqPacket.FinishReason = StageFinishReason.GIVEUP;
				GGameServer.Instance.Send(cgendTownBattleReqPacket, null, null, null, -1, true);
			}
			break;
		case StageType.WORLD_BOSS_REBORN:
		{
			CGPacket.CGFinishWorldBossReqPacket cgfinishWorldBossReqPacket = new CGPacket.CGFinishWorldBossReqPacket();
			cgfinishWorldBossReqPacket.SpotId = Player.Instance.WorldBossOpenSpotIndex;
			cgfinishWorldBossReqPacket.BattleVerifyInfo = LevelController.Instance.StageActionController.GetBattleVerifyInfo();
			cgfinishWorldBossReqPacket.TotalDamage = LevelController.Instance.StageActionController.GetTotalBossRecvedDamage();
			cgfinishWorldBossReqPacket.Reason = StageFinishReason.GIVEUP;
			GGameServer.Instance.Send(cgfinishWorldBossReqPacket, null, null, null, -1, true);
			break;
		}
		case StageType.PRACTICE_PVP:
            ExitBattleZoneResult(StageType);
            break;
		case StageType.REALTIME_ASYNC_PVP_1:
		case StageType.REALTIME_ASYNC_PVP_5:
		{
			CGPacket.CGEndAsyncPvpReqPacket cgendAsyncPvpReqPacket = new CGPacket.CGEndAsyncPvpReqPacket();
			cgendAsyncPvpReqPacket.BattleResult = BattleResult.LOSE;
			GGameServer.Instance.Send(cgendAsyncPvpReqPacket, null, null, null, -1, true);
			break;
		}
		case StageType.RANK_ROB:
		{
			CGPacket.CGEndRankRobReqPacket cgendRankRobReqPacket = new CGPacket.CGEndRankRobReqPacket();
			cgendRankRobReqPacket.BattleResult = BattleResult.LOSE;
			GGameServer.Instance.Send(cgendRankRobReqPacket, null, null, null, -1, true);
			break;
		}
		default:
        {
			CGPacket.CGFinishStageReqPacket cgfinishStageReqPacket = new CGPacket.CGFinishStageReqPacket();
			cgfinishStageReqPacket.BreakInEnemyIdList = LevelController.Instance.BreakInEnemyIdList;
			cgfinishStageReqPacket.FinishReason = StageFinishReason.GIVEUP;
			GGameServer.Instance.Send(cgfinishStageReqPacket, null, null, null, -1, true);
            break;
		}
		}
	}

    /// <summary>
    /// Gathers the equipment rewards of the last result and passes them to the higher-equipment
    /// check for the current PC class. It then waits, one frame at a time, while the
    /// higher-equipment page is the top additive page. It needs BattleResultData to be set.
    /// </summary>
    public static IEnumerator Co_CheckHigherEquipList()
	{
		List<EquipItem> equipList = new List<EquipItem>();
		Dictionary<StageFinishRewardType, List<StageRewardItem>>.Enumerator enumerator = BattleResultData.RewardObjectListDic.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<StageFinishRewardType, List<StageRewardItem>> pair = enumerator.Current;

			List<StageRewardItem> list = pair.Value;
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].ItemCategory == ItemCategory.EQUIPMENT)
				{
					// The reward id is looked up as an equipment item's database id.
					EquipItem equipDataByEquipItemDbId = Player.Instance.GetEquipDataByEquipItemDbId(list[i].RewardId);
					equipList.Add(equipDataByEquipItemDbId);
				}
			}
		}

		// The class used for the comparison is the table id of the player's current object key.
		int classId = M2.Player.Instance.ObjectKey.TableId;
		PcClassData data = Player.Instance.GetPcClassDataByClassId(classId);
		GItemHelper.CheckHigherEquipItemList(data, equipList);

		while (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_HigherEquipItemList)
		{
			yield return null;
		}
		yield break;
	}

	/// <summary>
	/// Collects completed story, daily, weekly, random and seven-day quests plus cleared
	/// achievements. It opens the completion page only if something was found, then waits until
	/// that page is no longer the top additive page. With nothing found it ends at once.
	/// </summary>
	public static IEnumerator Co_CheckQuestComplete()
	{
		List<QuestType, int> equipList = new List<QuestType, int>();

		if (Player.Instance.HasCompleteStoryQuest(QuestType.StoryMain))
        {
			equipList.Add(QuestType.StoryMain, Player.Instance.GetCurrentStoryQuest(QuestType.StoryMain).Id);
        }

		if (Player.Instance.HasCompleteStoryQuest(QuestType.StorySub))
        {
			equipList.Add(QuestType.StorySub, Player.Instance.GetCurrentStoryQuest(QuestType.StorySub).Id);
        }

		equipList.AddRange(Player.Instance.GetCompleteDailyQuestIdList(QuestType.DAILY));
		equipList.AddRange(Player.Instance.GetCompleteDailyQuestIdList(QuestType.WEEKLY));
		equipList.AddRange(Player.Instance.GetCompleteRandomQuestIdList());
		equipList.AddRange(Player.Instance.GetCompleteQuest7DayClassIdList());
		equipList.AddRange(Player.Instance.GetClearAchievementList());

		if (equipList.Count > 0)
		{
			PageQuestComplete.PageData pageData = new PageQuestComplete.PageData(equipList);
			M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Complete, pageData);
			while (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete)
			{
				yield return null;
			}
		}
		yield break;
	}

	/// <summary>
	/// Loads the scene to return to after a battle, chosen by stage type; any type not listed
	/// returns to the last town. The town battle type matters only for TOWN_BATTLE, where practice
	/// returns to town and the other types open town battle on the world map.
	/// </summary>
	public static void ExitBattleZoneResult(StageType stageType, TownBattleType townBattleType = TownBattleType.NORMAL)
	{
		switch (stageType)
		{
		case StageType.STAGE_WORLD_MAP_A:
		case StageType.STAGE_WORLD_MAP_B:
        {
			int spotIndex = GStageHelper.GetSpotIndex(Player.Instance.CurrentPartySpotId);
			WorldMgr.Instance.LoadWorldMap(new PageWorldMap.OpenEventSpotData(spotIndex, true));
			break;
        }
		case StageType.BREAK_IN:
		{
			WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, new PageTown.PageTownPlayerData(null));
			break;
		}
		case StageType.FRIEND_STAGE:
        {
			int spotIndex = GStageHelper.GetSpotIndex(Player.Instance.CurrentPartySpotId);
			WorldMgr.Instance.LoadWorldMap(new PageWorldMap.OpenSpotData(spotIndex, Player.Instance.CurrentPartySpotId));
			break;
        }
		case StageType.REALTIME_PVP:
		case StageType.REALTIME_3VS3_PVP:
		case StageType.RAID_ASYNC_PVP:
		case StageType.REALTIME_ASYNC_PVP_1:
		case StageType.REALTIME_ASYNC_PVP_5:
			WorldMgr.Instance.LoadWorldMap(new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.RealTimePvpRoot));
			break;
		case StageType.RAID:
		case StageType.RANK_ROB:
			WorldMgr.Instance.LoadWorldMap(new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.Main));
			break;
		case StageType.BATTLE_FIELD_1:
		case StageType.BATTLE_FIELD_REBORN:
			WorldMgr.Instance.LoadWorldMap(new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.PvpRoot));
			break;
		case StageType.ABYSSAL_TOWER:
			WorldMgr.Instance.LoadWorldMap(new PageWorldMap.OpenAbyssalTowerData());
			break;
		case StageType.TOWN_BATTLE:
			if (townBattleType == TownBattleType.PRACTICE)
			{
				WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, new PageTown.PageTownPlayerData(null));
			}
			else
            {
				WorldMgr.Instance.LoadWorldMap(new PageWorldMap.OpenTownBattleData());
            }
			break;
		case StageType.DAILY_QUEST:
		{
			// The callback goes into the town page data, so the mission page is pushed by the town
			// page once it loads.
			Action action = () =>
			{
				M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Mission);
			};
			PageTown.PageTownPlayerData data2 = new PageTown.PageTownPlayerData(action);
			WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, data2);
			break;
		}
		case StageType.EPIC_BONUS_STAGE:
		{
			Action action3 = () =>
			{
				M2.UI.PushAdditivePage(UIPageKind.Page_EpicHeroEvent);
			};
			PageTown.PageTownPlayerData data4 = new PageTown.PageTownPlayerData(action3);
			WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, data4);
			break;
		}
		case StageType.WORLD_BOSS_REBORN:
	    {
            WorldMgr.Instance.LoadWorldMap(new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.SpotRoot));
            break;
        }
		case StageType.PRACTICE_PVP:
		{
			WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, new PageTown.PageTownPlayerData(null));
			break;
		}
		case StageType.GUILD_WAR_REBORN:
			WorldMgr.Instance.LoadWorldMap(new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.SpotRoot));
			break;
		default:
			WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, new PageTown.PageTownPlayerData(null));
			break;
		}
	}

	/// <summary>
	/// Reads the guild war state for today's weekday, in server local time, from the GUILDWAR table
	/// row. A missing row, or a value that does not parse, gives NONE.
	/// </summary>
	public static GuildWarState GetTodayGuildWarState()
	{
		System.DateTime currentServerLocalDateTime = TimeUtil.GetCurrentServerLocalDateTime();
		Guild_War_Event_Data dataByTYPE = M2TableDB.Guild_War_Event.GetDataByTYPE("GUILDWAR");
		if (dataByTYPE == null)
		{
			return GuildWarState.NONE;
		}
		GuildWarState result = GuildWarState.NONE;
		DayOfWeek dayOfWeek = currentServerLocalDateTime.DayOfWeek;
		switch (dayOfWeek)
		{
		case DayOfWeek.Sunday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_SUN, GuildWarState.NONE);
			break;
		case DayOfWeek.Monday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_MON, GuildWarState.NONE);
			break;
		case DayOfWeek.Tuesday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_TUE, GuildWarState.NONE);
			break;
		case DayOfWeek.Wednesday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_WED, GuildWarState.NONE);
			break;
		case DayOfWeek.Thursday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_THU, GuildWarState.NONE);
			break;
		case DayOfWeek.Friday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_FRI, GuildWarState.NONE);
			break;
		case DayOfWeek.Saturday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_SAT, GuildWarState.NONE);
			break;
		}
		return result;
	}

	/// <summary>
	/// Works out the guild war state for the given day and the next time that state changes. In
	/// PICK and PLAY days, each window runs from hh:00:00 of its open hour to hh:59:59 of its close
	/// hour. With open 10 and close 12, the window is 10:00:00 to 12:59:59. A day that is over, or
	/// a NONE day while some weekday is scheduled, moves to the next day by recursion.
	/// </summary>
	public static GuildWarState GetCurrentGuildWarState(System.DateTime eventDay, out System.DateTime nextTime)
	{
		// MinValue means no next time was found. This happens when the table row is missing or
		// no weekday is scheduled.
		nextTime = System.DateTime.MinValue;
		Guild_War_Event_Data dataByTYPE = M2TableDB.Guild_War_Event.GetDataByTYPE("GUILDWAR");
		if (dataByTYPE == null)
		{
			return GuildWarState.NONE;
		}
		GuildWarState result = GuildWarState.NONE;
		DayOfWeek dayOfWeek = eventDay.DayOfWeek;
		switch (dayOfWeek)
		{
		case DayOfWeek.Sunday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_SUN, GuildWarState.NONE);
			break;
		case DayOfWeek.Monday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_MON, GuildWarState.NONE);
			break;
		case DayOfWeek.Tuesday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_TUE, GuildWarState.NONE);
			break;
		case DayOfWeek.Wednesday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_WED, GuildWarState.NONE);
			break;
		case DayOfWeek.Thursday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_THU, GuildWarState.NONE);
			break;
		case DayOfWeek.Friday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_FRI, GuildWarState.NONE);
			break;
		case DayOfWeek.Saturday:
			result = M2EnumHelper.ToEnumFast<GuildWarState>(dataByTYPE.OPEN_SAT, GuildWarState.NONE);
			break;
		}
		switch (result)
		{
		case GuildWarState.PICK:
		{
			System.DateTime t = new System.DateTime(eventDay.Year, eventDay.Month, eventDay.Day, (int)dataByTYPE.PICK_OPEN_TIME1, 0, 0);
			System.DateTime d = new System.DateTime(eventDay.Year, eventDay.Month, eventDay.Day, (int)dataByTYPE.PICK_CLOSE_TIME1, 59, 59);
			// A zero time since the open moment is treated as not yet open, so the state becomes
			// WAIT_PICK and the next change is the open time.
			if (TimeUtil.GetDiffPastLocalTime(t) == System.TimeSpan.Zero)
			{
				result = GuildWarState.WAIT_PICK;
				nextTime = t;
			}
			else if (TimeUtil.GetDiffRemainLocalTime(d) == System.TimeSpan.Zero)
			{
				result = GetCurrentGuildWarState(eventDay.AddDays(1.0), out nextTime);
			}
			else
			{
				nextTime = d;
			}
			break;
		}
		case GuildWarState.PLAY:
		{
			System.DateTime t2 = new System.DateTime(eventDay.Year, eventDay.Month, eventDay.Day, (int)dataByTYPE.STAGE_PICK_OPEN_TIME1, 0, 0);
			System.DateTime d2 = new System.DateTime(eventDay.Year, eventDay.Month, eventDay.Day, (int)dataByTYPE.STAGE_PICK_CLOSE_TIME1, 59, 59);
			System.DateTime t3 = new System.DateTime(eventDay.Year, eventDay.Month, eventDay.Day, (int)dataByTYPE.PLAY_OPEN_TIME1, 0, 0);
			System.DateTime d3 = new System.DateTime(eventDay.Year, eventDay.Month, eventDay.Day, (int)dataByTYPE.PLAY_CLOSE_TIME1, 59, 59);
			// Before the stage pick window the state is WAIT_PLAY. During that window it stays
			// PLAY until the stage pick close. Between stage pick close and play open it is still
			// PLAY, with the play open as the next change. During play it is PLAYING, and after
			// play closes the next day decides.
			if (TimeUtil.GetDiffPastLocalTime(t2) == System.TimeSpan.Zero)
			{
				result = GuildWarState.WAIT_PLAY;
				nextTime = t2;
			}
			else if (TimeUtil.GetDiffRemainLocalTime(d2) == System.TimeSpan.Zero)
			{
				if (TimeUtil.GetDiffPastLocalTime(t3) == System.TimeSpan.Zero)
				{
					nextTime = t3;
				}
				else if (TimeUtil.GetDiffRemainLocalTime(d3) == System.TimeSpan.Zero)
				{
					result = GetCurrentGuildWarState(eventDay.AddDays(1.0), out nextTime);
				}
				else
				{
					result = GuildWarState.PLAYING;
					nextTime = d3;
				}
			}
			else
			{
				nextTime = d2;
			}
			break;
		}
		default:
			// HasAnyGuildWarDay ends the recursion: a scheduled weekday is reached within six more
			// days. Any other state read from the table is returned with nextTime left at
			// MinValue.
			if (result == GuildWarState.NONE && HasAnyGuildWarDay(dataByTYPE))
			{
				result = GetCurrentGuildWarState(eventDay.AddDays(1.0), out nextTime);
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// True when at least one weekday column parses to a state other than NONE.
	/// </summary>
	private static bool HasAnyGuildWarDay(Guild_War_Event_Data data)
	{
		string[] days = new string[]
		{
			data.OPEN_SUN, data.OPEN_MON, data.OPEN_TUE, data.OPEN_WED,
			data.OPEN_THU, data.OPEN_FRI, data.OPEN_SAT
		};
		for (int i = 0; i < days.Length; i++)
		{
			if (M2EnumHelper.ToEnumFast<GuildWarState>(days[i], GuildWarState.NONE) != GuildWarState.NONE)
			{
				return true;
			}
		}
		return false;
	}

	public static StagePcData FriendData = null;

	/// <summary>
	/// Keyed by the enemy player's id and filled by StartTownBattle; InitEnterStageData sets it to
	/// null.
	/// </summary>
	public static Dictionary<M2Int64, StagePcData> EnemyDataDict = null;

	public static List<StageNpcData> EnemyNpcList = new List<StageNpcData>();

	/// <summary>
	/// Both stage skill lists are appended to by their setters and cleared only by
	/// InitEnterStageData.
	/// </summary>
	public static List<KeyValuePair<InstageBuffTarget, SkillData>> FriendStageSkillList = new List<KeyValuePair<InstageBuffTarget, SkillData>>();

	public static List<KeyValuePair<InstageBuffTarget, SkillData>> EnemyStageSkillList = new List<KeyValuePair<InstageBuffTarget, SkillData>>();

	public static NewPartyBuffData FriendPartyPassiveBuffData = new NewPartyBuffData();

	/// <summary>
	/// The break-in and guild lists below start non-null, but InitEnterStageData sets them to null
	/// on every entry.
	/// </summary>
	public static List<BreakInNpcData> BreakInMyNpcList = new List<BreakInNpcData>();

	public static List<BreakInPcData> BreakInFriendList = new List<BreakInPcData>();

	public static List<SytaVia.SimplePcData> BreakInFriendPcDataList = new List<SytaVia.SimplePcData>();

	public static List<BreakInPcData> BreakInEnemyList = new List<BreakInPcData>();

	public static List<GuildNpcCacheData> GuildNpcList = new List<GuildNpcCacheData>();

	public static List<string> TutorialPcClassNameList = new List<string>();

	public static List<string> TutorialNpcNameList = new List<string>();

	public static M2Bool AutoPlay = false;

	public static M2Bool PvpStage = false;

	/// <summary>
	/// Starts as FRIEND_STAGE until the first InitEnterStageData or ResetStageType sets it to NONE.
	/// </summary>
	private static SytaVia.StageType mStageType = SytaVia.StageType.FRIEND_STAGE;

	/// <summary>
	/// PC class ids and NPC ids for the party passive calculation, filled by StartGame or
	/// FinishDispatch.
	/// </summary>
	public static List<int> PcClassResultDataList = new List<int>();

	public static List<long> NpcResultDataList = new List<long>();

    public static List<long> ContractorsNPCList = new List<long>();

	/// <summary>
	/// Holds the owners' PC ids, not NPC ids; SetupPartyPassive looks up each owner's shared NPC.
	/// </summary>
	public static List<long> GuildShareNpcOwnerPcIdList = new List<long>();

	public static List<long> TownBattleNpcList = new List<long>();

	public static List<long> WorldBossDeadNpcIdList = new List<long>();


	public static int TownBattlePCStartSlot = 1;

	/// <summary>
	/// Keyed after summons are mapped to their leaders, so summons have no entries of their own;
	/// cleared by InitEnterStageData.
	/// </summary>
	private static Dictionary<StageObjectKey, ResultStageDamageInfo> mStageDamageInfoList = new Dictionary<StageObjectKey, ResultStageDamageInfo>();

	/// <summary>
	/// Full-store flags recorded when a victory is sent.
	/// </summary>
	public static bool mIsFullFood = false;

	public static bool mIsFullResources = false;

	public static List<AdditionalBonusData> AdditionalNPCExpBonusDataList = new List<AdditionalBonusData>();

	public static List<AdditionalBonusData> AdditionalPCExpBonusDataList = new List<AdditionalBonusData>();

	public static List<AdditionalBonusData> AdditionalBonusDataList = new List<AdditionalBonusData>();

	/// <summary>
	/// The party that entered the last battle; IsCheckEndAutoBattle and SetLevelUpData read these
	/// lists.
	/// </summary>
	public static List<int> BattleEnterPcClassIdList = new List<int>();

	public static List<long> BattleEnterNpcIdList = new List<long>();

	public static bool BattleEnterAutoPlay = false;

	/// <summary>
	/// Bit mask of the buff slots bought on entry; bit j selects slot j of the stage's buff table.
	/// </summary>
	public static short BattleEnterBuffIndex = 0;

	/// <summary>
	/// Stop conditions for continuous battle, tested in list order; only the first that holds shows
	/// its dialog.
	/// </summary>
	public static List<AUTO_BATTLE_END_TYPE> AutoBattleEndTypeList = new List<AUTO_BATTLE_END_TYPE>();

	/// <summary>
	/// The entry request replayed by continuous battle; it is cleared whenever continuous battle is
	/// turned off.
	/// </summary>
	public static PacketBase AutoBattleSavedPacket = null;

	/// <summary>
	/// Scratch totals per currency for the buff cost check, rebuilt on each check and keyed with a
	/// custom ItemCategoryComparer.
	/// </summary>
	private static Dictionary<ItemCategory, int> mCostList = new Dictionary<ItemCategory, int>(default(ItemCategoryComparer));
}
