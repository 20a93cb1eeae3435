/*
 * Defines two data records with public fields and no methods: party buff data that pairs a skill
 * list with a count set, and a battle result that gathers the finish reason, clear values, town
 * battle, rank, rewards and per-team results.
 */
using SytaVia;
using M2Client;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class NewPartyBuffData
{
	public List<ISkillInfo> PartySkillList;

	public SharedCountStatSet CountSet;
}
public class BattleZoneResultData
{
	public StageFinishReason FinishReason;

	public int ClearLevel;

	public int ClearExp;

	public int ClearNpcExp;

	/// <summary>
	/// Starts at End instead of the enum's zero member, and AsyncBattleResult below does the same.
	/// </summary>
	public BattleTeamType RealTimeBattleResult = BattleTeamType.End;

	public int MyTownBattlePoint;

	public int MyGainTownBattlePoint;

	public string OppenentGuildName;

	public TierChangeType MyTierChange;

	public int TownBattleDestroyRewardCount;

	public int TownBattleDestroyPercent;

	public RewardTableIdAmountInfo TownBattleAddRewardInfo;

	public ItemCategory RealtimeBattleClearRewardCategory;

	public int MyTier;

	public int RankRobAfterRank = 0;

	public int RankRobBeforeRank = 0;

	/// <summary>
	/// The collections start empty, so callers can add or iterate without null checks, while the
	/// scalar and string fields keep their type defaults.
	/// </summary>
	public List<PlunderInfo> TownBattleStealRewardList = new List<PlunderInfo>();

	public List<long> BoostNpcIdList = new List<long>();

	public BattleResult AsyncBattleResult = BattleResult.End;

	public List<M2Client.ClassLevelUpData> PCClassLevelUpDataList = new List<M2Client.ClassLevelUpData>();

	public List<M2Client.ClassLevelUpData> NpcClassLevelUpDataList = new List<M2Client.ClassLevelUpData>();

	/// <summary>
	/// Both dictionaries take a default comparer struct, so key hashing and equality go through
	/// that comparer.
	/// </summary>
	public Dictionary<ItemCategory, int> RewardAssetDic = new Dictionary<ItemCategory, int>(default(ItemCategoryComparer));

	public Dictionary<StageFinishRewardType, List<StageRewardItem>> RewardObjectListDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>>(default(StageFinishRewardTypeComparer));

	/// <summary>
	/// Unlike the dictionary above, this list allows the same reward type to appear more than once.
	/// </summary>
	public List<KeyValuePair<StageFinishRewardType, int>> RewardFailItemList = new List<KeyValuePair<StageFinishRewardType, int>>();

	public List<M2Client.PvPResultData> RealTimeBattleMyTeamResultDataList = new List<M2Client.PvPResultData>();

	public List<M2Client.PvPResultData> RealTimeBattleEnemyTeamResultDataList = new List<M2Client.PvPResultData>();
}
