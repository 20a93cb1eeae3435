/*
 * Defines response and notification messages for protobuf-net. Each class derives from PacketBase,
 * except one that derives from FinishStageAnsBase, and passes a fixed number to its base
 * constructor. The classes hold only public fields, if any, and have no behavior beyond
 * construction. Because every class uses ImplicitFields.AllFields, protobuf-net numbers each
 * class's own fields in alphabetical order by name, starting at 1. The wire layout therefore
 * follows field names rather than declaration order, so both ends must share the same field set.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
	/// <summary>
	/// AllFields includes private fields as well as public ones, so any helper field added to one
	/// of these classes would be serialized and would take a tag in the alphabetical sequence.
	/// </summary>
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCClearedScenarioStageListAnsPacket : PacketBase
	{
		/// <summary>
		/// protobuf-net runs the parameterless constructor before reading, so this list already
		/// exists. Received elements are appended to it. An empty list is not written on the wire,
		/// so the receiver keeps this empty list instead of getting null.
		/// </summary>
		public List<int> ClearedScenarioStageList = new List<int>();

		/// <summary>
		/// No two classes in this file pass the same number to their base constructor; keep a
		/// changed value distinct from the others here.
		/// </summary>
		public GCClearedScenarioStageListAnsPacket() : base(3860)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCClientMarkResPacket : PacketBase
	{
		/// <summary>
		/// A byte is written as a varint. A zero value is omitted on the wire and read back as the
		/// default 0, so a mark of 0 and no mark look the same to the receiver.
		/// </summary>
		public byte Mark;

		public GCClientMarkResPacket() : base(2344)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCCoinMapInfoAnsPacket : PacketBase
	{
		/// <summary>
		/// None of the maps in this class have initializers. If the sender leaves one null or
		/// empty, nothing is written and the receiver's field stays null, so readers must
		/// null-check each map separately.
		/// </summary>
		public Dictionary<int, SaleCashItemPurchase> CoinItemMap;

		public Dictionary<string, int> CoinItemPurchaseGroupCountMap;

		public Dictionary<int, System.DateTime> CoinItemFreeMap;

		public Dictionary<int, FirstPaymentPurchase> CoinItemFirstPaymentMap;

		public Dictionary<int, ChangeCostPurchase> CoinItemChangeCostPurchaseMap;

		public Dictionary<int, PaymentCountItem> PaymentCountMap;

		public Dictionary<string, PurchaseLitmitGoods> PurchaseLimitGoodsMap;

		/// <summary>
		/// The fields here get tags by name order. CoinItemChangeCostPurchaseMap is 1,
		/// CoinItemFirstPaymentMap is 2, and PurchaseLimitGoodsMap is last at 7, whatever order
		/// they are declared in.
		/// </summary>
		public GCCoinMapInfoAnsPacket() : base(665)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCCombatPowerRankAnsPacket : PacketBase
	{
		public CombatPowerRankType Type;

		public CombatPowerRankKind Kind;

		/// <summary>
		/// The list is initialized so readers can iterate it without a null check, even when no
		/// entries arrive. MyCombatRank has no initializer and stays null if it was not sent.
		/// </summary>
		public List<CombatRankData> CombatPowerRankList = new List<CombatRankData>();

		public CombatRankData MyCombatRank;

		public GCCombatPowerRankAnsPacket() : base(3467)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCCombineAssetAnsPacket : PacketBase
	{
		/// <summary>
		/// Enums go on the wire as their integer values. A zero-valued ErrorCode is omitted and
		/// read back as zero, so a receiver cannot tell it apart from a packet where the field was
		/// never set.
		/// </summary>
		public ContentsErrorCode ErrorCode;

		public int ItemTableId;

		public int Amount;

		public GCCombineAssetAnsPacket() : base(2080)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCCombineAttributePieceAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public GCCombineAttributePieceAnsPacket() : base(2078)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCCompleteScenarioQuestAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public int ScenarioId;

		public GCCompleteScenarioQuestAnsPacket() : base(3356)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCComposeSoulStoneAssetAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public SoulstoneComposeType ComposeType;

		/// <summary>
		/// Unlike the initialized lists in this file, this one stays null after deserialization
		/// when the sender had no ids.
		/// </summary>
		public List<long> NpcStorageDbIdList;

		public GCComposeSoulStoneAssetAnsPacket() : base(2086)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCConfirmChangeRarityAnsPacket : PacketBase
	{
		public long ItemId;

		/// <summary>
		/// Declaration order does not matter for the wire. ErrorCode sorts before ItemId, so
		/// ErrorCode is tag 1 and ItemId is tag 2.
		/// </summary>
		public ContentsErrorCode ErrorCode;

		public GCConfirmChangeRarityAnsPacket() : base(2096)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCConfirmItemAnsPacket : PacketBase
	{
		public long ItemId;

		public ContentsErrorCode ErrorCode;

		public GCConfirmItemAnsPacket() : base(2102)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCContentsGuideAnsPacket : PacketBase
	{
		/// <summary>
		/// The field shares its name with its value type; protobuf-net numbers it by this field
		/// name, so it is tag 1.
		/// </summary>
		public Dictionary<int, ContentsGuide> ContentsGuide;

		public GCContentsGuideAnsPacket() : base(2131)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCContentsGuideRewardAnsPacket : PacketBase
	{
		public int Id;

		public ContentsErrorCode ErrorCode;

		public GCContentsGuideRewardAnsPacket() : base(2129)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCCreateLandPacket : PacketBase
	{
		/// <summary>
		/// NewLandData may arrive null. That happens when the sender leaves it unset, for example
		/// alongside a non-zero ErrorCode.
		/// </summary>
		public LandData NewLandData;

		public AssetUpdateReason Reason;

		public ContentsErrorCode ErrorCode;

		public GCCreateLandPacket() : base(2179)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCCreateNpcAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public GCCreateNpcAnsPacket() : base(2823)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCCreatePcAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		/// <summary>
		/// Adding a field shifts tags. ErrorCode is 1 and Uuid is 2. A new field named Name would
		/// sort between them, taking tag 2 and pushing Uuid to 3, so older peers would read Uuid
		/// wrongly.
		/// </summary>
		public string Uuid;

		public GCCreatePcAnsPacket() : base(2319)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCCubeResultAnsPacket : PacketBase
	{
		/// <summary>
		/// RewardType and Type are different enum types; their tags come from the names, giving
		/// ErrorCode 1 through Type 6.
		/// </summary>
		public RewardType RewardType;

		public long RewardId;

		public int RewardTableId;

		public int RewardAmount;

		public ContentsErrorCode ErrorCode;

		public ShopType Type;

		public GCCubeResultAnsPacket() : base(2068)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDailyUpdateAnsPacket : PacketBase
	{
		public LoginBonusData LoginBonusData;

		public LoginBonusWeekData LoginBonusWeekData;

		/// <summary>
		/// Two fields share the LoginBonusWeekData type. Their tags differ only by name:
		/// AdditionalLoginBonusWeekData is 1, LoginBonusData is 2 and LoginBonusWeekData is 3.
		/// </summary>
		public LoginBonusWeekData AdditionalLoginBonusWeekData;

		public GCDailyUpdateAnsPacket() : base(4113)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDeleteFriendAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public long TargetPcId;

		public GCDeleteFriendAnsPacket() : base(1172)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDeleteItemNotifyPacket : PacketBase
	{
		public long ItemId;

		public GCDeleteItemNotifyPacket() : base(2054)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDeleteLandPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public int Index;

		public GCDeleteLandPacket() : base(2181)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDeleteMailAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public long MailId;

		public GCDeleteMailAnsPacket() : base(2439)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDeleteMailNotifyPacket : PacketBase
	{
		/// <summary>
		/// When the list is empty or null on the sending side, nothing is written and the receiver
		/// sees null.
		/// </summary>
		public List<long> MailIdList;

		public GCDeleteMailNotifyPacket() : base(2443)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDeleteNpcAnsPacket : PacketBase
	{
		public List<long> NpcIdList;

		public GCDeleteNpcAnsPacket() : base(2833)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDeleteNpcStorageAnsPacket : PacketBase
	{
		public List<long> DeleteNpcStorageIdList;

		public GCDeleteNpcStorageAnsPacket() : base(2837)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDeletePcAnsPacket : PacketBase
	{
		public long DeletedPcId;

		public ContentsErrorCode ErrorCode;

		public GCDeletePcAnsPacket() : base(2321)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDeletePcClassAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public int ClassId;

		public GCDeletePcClassAnsPacket() : base(3081)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDeleteUserAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public GCDeleteUserAnsPacket() : base(2311)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDetailPcClassInfoAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public long PcId;

		/// <summary>
		/// An array is rebuilt from the received elements. With no elements sent it stays null, so
		/// check it before indexing.
		/// </summary>
		public EquipItem[] EquipItemData;

		public SharedStat Stat;

		public int CombatPower;

		/// <summary>
		/// Grade and RebirthCount as bytes cap at 255, and Level as short caps at 32767. Widening
		/// any of them to int keeps the same varint wire form.
		/// </summary>
		public byte Grade;

		public short Level;

		public byte RebirthCount;

		public long GuildId;

		public string GuildName;

		public GCDetailPcClassInfoAnsPacket() : base(3091)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDetermineLevelItemAnsPacket : PacketBase
	{
		public long ItemId;

		public ContentsErrorCode ErrorCode;

		public GCDetermineLevelItemAnsPacket() : base(2098)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDetermineSkillLevelAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public long ClassDbId;

		public int SkillId;

		public byte SkillLevel;

		public GCDetermineSkillLevelAnsPacket() : base(3724)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDevelopDonateAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public ItemCategory Category;

		public GCDevelopDonateAnsPacket() : base(899)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDevelopDonateResetAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public ItemCategory Category;

		public GCDevelopDonateResetAnsPacket() : base(901)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDevelopGetRewardAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public ItemCategory Category;

		public int DonateCount;

		public GCDevelopGetRewardAnsPacket() : base(903)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDevelopNpcAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public GCDevelopNpcAnsPacket() : base(2825)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDevelopRewardRecvNotifyPacket : PacketBase
	{
		/// <summary>
		/// protobuf-net writes each KeyValuePair as a two-field item, Key then Value. The
		/// initializer keeps the list non-null when the sender had no entries.
		/// </summary>
		public List<KeyValuePair<ItemCategory, int>> RewardRecvList = new List<KeyValuePair<ItemCategory, int>>();

		public GCDevelopRewardRecvNotifyPacket() : base(904)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDisassmbleLandAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public int LandIndex;

		public SimpleRewardItem SimpleRewardItem;

		public GCDisassmbleLandAnsPacket() : base(2191)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDisConnectChatServerPacket : PacketBase
	{
		/// <summary>
		/// Declares no fields of its own, so its content is whatever its base type contributes.
		/// </summary>
		public GCDisConnectChatServerPacket() : base(2339)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCDungeonKeyNotifyPacket : PacketBase
	{
		public int KeyItemId;

		public RechargeAsset RechargeAsset;

		public GCDungeonKeyNotifyPacket() : base(3204)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEndAsyncPvpAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public int StageId;

		public BattleResult BattleResult;

		public int CurrPvpPoint;

		public int GainPvpPoint;

		public byte CurrTier;

		public byte TierChangeType;

		/// <summary>
		/// Reward is a string paired with RewardCount. A null string is omitted and arrives as
		/// null.
		/// </summary>
		public string Reward;

		public int RewardCount;

		public GCEndAsyncPvpAnsPacket() : base(2599)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEndBuildingAnsPacket : PacketBase
	{
		public BuildingDataBase BuildingData;

		public ContentsErrorCode ErrorCode;

		public System.DateTime UtcTime;

		public GCEndBuildingAnsPacket() : base(520)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEndDispatchAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public SimpleRewardItem RewardItem;

		public int NpcExp;

		public byte Index;

		public GCEndDispatchAnsPacket() : base(1031)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEndGuildWarNotiPacket : PacketBase
	{
		public BattleResult Result;

		public string Reward;

		public int RewardCount;

		public int GainGloryPoint;

		public GCEndGuildWarNotiPacket() : base(1934)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEndRankCalcNotifyPacket : PacketBase
	{
		public JobType JobType;

		public GCEndRankCalcNotifyPacket() : base(777)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEndRankRobAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public BattleResult BattleResult;

		/// <summary>
		/// The dictionary has no initializer, so it arrives as null when the sender sends no
		/// entries.
		/// </summary>
		public Dictionary<StageFinishRewardType, List<StageRewardItem>> RewardObjectDic;

		public int BeforeRank;

		public int AfterRank;

		public System.DateTime EnterTime;

		public GCEndRankRobAnsPacket() : base(3589)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEndRestoreBuildingAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public List<BuildingDataBase> BuildingDatas;

		/// <summary>
		/// A DateTime goes through protobuf-net's built-in DateTime handling. Both ends must use
		/// the same protobuf-net settings for the value to round-trip.
		/// </summary>
		public System.DateTime ShieldExpireUtcTime;

		public GCEndRestoreBuildingAnsPacket() : base(4120)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEndSearchAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public BuildingDataBase BuildingData;

		public BuildingCategory SearchType;

		public bool IsInstant;

		public GCEndSearchAnsPacket() : base(524)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEndTownBattleAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public StageFinishReason FinishReason;

		public byte ClearLevel;

		public bool IsTutorial;

		public int CurrTownBattlePoint;

		public int TownBattlePointDiff;

		public int DestroyRewardCount;

		public byte CurrTier;

		public byte TierChangeType;

		/// <summary>
		/// PlunderInfoList and AddRewardInfo are reference-typed and uninitialized; either may be
		/// null on the receiving side.
		/// </summary>
		public List<PlunderInfo> PlunderInfoList;

		public RewardTableIdAmountInfo AddRewardInfo;

		public GCEndTownBattleAnsPacket() : base(3975)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEnterGuildChannelNotiPacket : PacketBase
	{
		public long GuildChannel;

		public GCEnterGuildChannelNotiPacket() : base(778)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEnterStageAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public int StageId;

		public string SpawnName;

		public bool IsLandEvent;

		public LandEventStageType LandEventStageType;

		public List<SpawnPoint> SpawnList;

		public List<GuildNpcCacheData> GuildNpcDataList;

		public List<BaseSkillData> FriendStageSkillList;

		/// <summary>
		/// Each element is a KeyValuePair whose value is itself a message, so a null BaseSkillData
		/// inside a pair cannot be represented on the wire.
		/// </summary>
		public List<KeyValuePair<InstageBuffTarget, BaseSkillData>> EnemyStageSkillList;

		public List<BreakInPcData> BreakInList;

		public BreakInType BreakInType;

		public bool AutoPlay;

		/// <summary>
		/// A byte[] travels as one length-prefixed bytes field rather than as repeated elements.
		/// </summary>
		public byte[] GuildSkillLv;

		public bool IsContinuousBattle;

		public List<GuildShareNpcReuseTimeUpdateData> ReuseTimeUpdateList;

		public GCEnterStageAnsPacket() : base(3847)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEnterWorldBossAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public int StageId;

		public string SpawnName;

		public List<SpawnPoint> SpawnList;

		public List<BreakInPcData> GuildMemberDataList;

		public List<BaseSkillData> FriendStageSkillList;

		public bool AutoPlay;

		public byte[] GuildSkillLv;

		public GCEnterWorldBossAnsPacket() : base(3862)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEpicHeroEventDataAnsPacket : PacketBase
	{
		public int EventId;

		public byte Progress;

		public GCEpicHeroEventDataAnsPacket() : base(2969)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEpicHeroRewardAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public byte Progress;

		public RewardItemData RewardData;

		public GCEpicHeroRewardAnsPacket() : base(2971)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEquipItemAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public GCEquipItemAnsPacket() : base(2061)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEquipItemListAnsPacket : PacketBase
	{
		/// <summary>
		/// Three error-code and index pairs give six tags by name: EquipErrorCode 1,
		/// EquipErrorIndex 2, ErrorCode 3, ErrorIndex 4, UnEquipErrorCode 5 and UnEquipErrorIndex
		/// 6.
		/// </summary>
		public ContentsErrorCode EquipErrorCode;

		public ContentsErrorCode UnEquipErrorCode;

		public ContentsErrorCode ErrorCode;

		public int ErrorIndex;

		public int EquipErrorIndex;

		public int UnEquipErrorIndex;

		public GCEquipItemListAnsPacket() : base(2063)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEraseBuildingAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public byte SiteIndex;

		public BuildingCategory Category;

		public GCEraseBuildingAnsPacket() : base(530)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEvent7DayCashChargeCompleteAnsPacket : PacketBase
	{
		public int Day;

		public bool IsStraightReward;

		public ContentsErrorCode ErrorCode;

		public GCEvent7DayCashChargeCompleteAnsPacket() : base(3364)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEvent7DayCashChargeCompleteNotifyPacket : PacketBase
	{
		public int Day;

		public GCEvent7DayCashChargeCompleteNotifyPacket() : base(3365)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEvent7DayCashChargeInfoAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public bool IsReceiveStraightReward;

		/// <summary>
		/// Initialized, so readers can enumerate it directly. Entries are added to this existing
		/// map during deserialization.
		/// </summary>
		public Dictionary<int, Event7DayCashCharge> Event7DayCashChargeMap = new Dictionary<int, Event7DayCashCharge>();

		public GCEvent7DayCashChargeInfoAnsPacket() : base(3362)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEventOpenDataAnsPacket : PacketBase
	{
		/// <summary>
		/// The key pairs a DayOfWeek with a StageType, and the value pairs two int arrays. Each
		/// KeyValuePair is written as a two-field item inside the map entry.
		/// </summary>
		public Dictionary<KeyValuePair<DayOfWeek, StageType>, KeyValuePair<int[], int[]>> EventOpenBattleFieldDataMap;

		public GCEventOpenDataAnsPacket() : base(2595)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEventOpenDataNotiPacket : PacketBase
	{
		public StageType Type;

		public long Sequence;

		public GCEventOpenDataNotiPacket() : base(2605)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEventShop7DayBuyAnsPacket : PacketBase
	{
		public int Day;

		public ContentsErrorCode ErrorCode;

		public long RewardId;

		public GCEventShop7DayBuyAnsPacket() : base(679)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCEventShop7DayItemListAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public List<Event7DaysShopItem> ShopItemList;

		public GCEventShop7DayItemListAnsPacket() : base(681)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCExchangeShopBonusPointAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public GCExchangeShopBonusPointAnsPacket() : base(2127)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCExpiredTownSetNotiPacket : PacketBase
	{
		public int CurrTownSetId;

		public List<int> TownSetIdList;

		public GCExpiredTownSetNotiPacket() : base(4129)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCExpireHonorTitleNotifyPacket : PacketBase
	{
		/// <summary>
		/// A single int array despite the singular name; it stays null when no ids arrive.
		/// </summary>
		public int[] ItemTableId;

		public GCExpireHonorTitleNotifyPacket() : base(2119)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCExpireItemListNotifyPacket : PacketBase
	{
		public List<long> ExpireItemList;

		public GCExpireItemListNotifyPacket() : base(2117)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCExtendInventoryAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		/// <summary>
		/// Four shorts, each limited to ±32767. They are sorted by name, so DepotExtendSize is tag
		/// 2 and InventoryExtendSize is tag 3, after ErrorCode.
		/// </summary>
		public short InventoryExtendSize;

		public short DepotExtendSize;

		public short NpcStorageExtendSize;

		public short NpcInvenExtendSize;

		public GCExtendInventoryAnsPacket() : base(2070)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCFactionQuestGetBoardAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		/// <summary>
		/// Count is a long here, while similar counts elsewhere in this file are int. Changing it
		/// to int keeps the varint wire form but could truncate large values.
		/// </summary>
		public long Count;

		public GCFactionQuestGetBoardAnsPacket() : base(3378)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCFactionQuestGetRewardAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public int AccumulateId;

		public GCFactionQuestGetRewardAnsPacket() : base(3380)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCFactionQuestRewardRecvNotifyPacket : PacketBase
	{
		public List<int> RewardRecvList;

		public GCFactionQuestRewardRecvNotifyPacket() : base(3381)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCFinishStageAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public GCFinishStageAnsPacket() : base(3848)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCFinishStageNotifyPacket : FinishStageAnsBase
	{
		public int StageId;

		public int ClearLevel;

		/// <summary>
		/// The list has no initializer, so it is null when the sender has no failed-stage rewards.
		/// </summary>
		public List<KeyValuePair<StageFinishRewardType, int>> FailedStageRewardItemIdList;

		public GCFinishStageNotifyPacket() : base(3849)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCFinishTutorialAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public int TutorialId;

		public List<TutorialRewardResultInfo> RewardList;

		public GCFinishTutorialAnsPacket() : base(4229)
		{
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCFinishWorldBossAnsPacket : PacketBase
	{
		public ContentsErrorCode ErrorCode;

		public StageFinishReason Reason;

		public long TotalDamage;

		public long WorldBossIndivisualTotalDamage;

		public int WorldBossIndivisualRank;

		public int WorldBossGuildRank;

		public long WorldBossCelDamage;

		public long WorldBossDemDamage;

		/// <summary>
		/// DeadNpcIdList is initialized, so it arrives empty rather than null when no ids are sent.
		/// The other fields are value types and default to zero when omitted.
		/// </summary>
		public List<long> DeadNpcIdList = new List<long>();

		public GCFinishWorldBossAnsPacket() : base(3864)
		{
		}
	}
}
