/*
 * Holds the client-side state of one player and exposes most of its identity, guild and VIP values
 * as read-only properties that forward to the wrapped PcData. The data constructor fills that
 * PcData from the server's UserCommonData before it runs the remaining setup steps.
 * SettingInitFunc only registers callbacks on a shared delegate, and nothing runs until
 * CallInitFuncs is invoked. Per-user save file names are built from the group name, the user id,
 * the character's database id and a save type, and are then hashed. Three pairs of login bonus
 * properties each keep the first-time payload apart from the most recent one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using static GStageHelper;
using M2Share.Packet.CGPacket;
using M2;
using M2Client;

public partial class BasePlayer
{
	/// <summary>
	/// GetSaveUserFileName reads this field, and when it is null or its Id is 0 no save file name
	/// can be built.
	/// </summary>
	protected User mUser;
	/// <summary>
	/// Most public properties forward to this object, so they need it set. The data constructor
	/// creates it, but after the parameterless constructor it stays null.
	/// </summary>
	protected M2Client.PcData mPcData;
	/// <summary>
	/// This value is the first part of the save file key, and GetSaveUserFileName uses an empty
	/// string in its place when it is null.
	/// </summary>
	protected string mGroupName;

	/// <summary>
	/// This multicast delegate is built by SettingInitFunc and its overrides, and CallInitFuncs
	/// invokes its handlers in the order they were added.
	/// </summary>
	protected InitFunc mInitFunc;
	public GCOfflineBattleRewardAnsPacket OfflineBattleRewardPacket;	// 휴식보상 정보
	
    private SaleCoinData mFoodSaleData;
	private SaleCoinData mResourcesSaleData;
	private bool mNewBreakInDefeatNotify = false;

    // 채팅 제한 체크를 위해
    public int ChatRestrictClassLevel;
    public int ChatRestrictTownLevel;
	
	// 채팅 블락
    private int mCurrentChatBlockCount;
	private int mChatBlockSecond;
	private int mChatCheckBlockInterval;
	private int mChatCheckBlockMaxCount;
	private DateTime mLastSendChatTime;
	private DateTime mChatAvailableTime;

	// 영웅의 시간 이벤트 정보
	private M2Int mEpicHeroEventId;
	private M2Int mEpicHeroSpotTableId;
	private EpicHeroRewardItemData[] mEpicHeroRewards;
	private EpicHeroRewardItemData mEpicHeroRewardCalculate;
	private string mEpicHeroBannerURL;

	public byte InvitedGuildWarSpotIndex;

	// 보관함 장비 슬롯 추가구매 여부
	private bool mShowEquipItem;
	private int mStorageItemCount;
	private int mInvenItemCount;

	// 내 땅의 도와주기를 갱신하는 시간
	public DateTime LastRefeshLandHelpTime;

	// 보유 할 수 있는 최대 땅 수
	private int mLandMaxCount;
	
	// 내 땅에 도움이 필요한지
	public bool NeedHelp = false;

    // 옆 땅 사건을 다시 요청할 것인지
    public bool LandEventHelpListImmUpdate = false;

	// 새로운 우편이 왔는지
	private bool mNewMailReady;

	// 실시간 매칭으로 입장하는 타입
	private RealtimeMatchType mMatchType;

    // 지난번 채팅창 타입
    private UIChattingTabType mLastChattingTabType;

    public long TotalOutpostQuestAccumulatCount = 0;

	private const string PARTY_SETTING_FORMAT = "PartySetting_{0}";
	private const string AUTO_START_END_TYPE_SETTING = "AutoStartEndType{0}";
	private const string BATTLE_LAST_CAMERA_GROUP_FORMAT = "BattleLastCameraType_{0}";
	private bool mLastAutoPlayStatus;
	private int mLastPlayedSpotId;
	private int mHighestNormalStageId;
	private M2Int mStageDefeatCount;
	private const string AUTO_PLAY_SAVE_FILE_NAME = "AutoPlay";

	public TownType LastTownType;
	private bool mTownDecoDirty;
	private bool mReservedTownFlying;

	// 마을 전투 기록 지난번 읽은 시간
	private const string mLastTownBattleHistoryTimeFileName = "LastTownBattleHistoryTime";

	// 마을 전투 불리하면 푸쉬 띄우고 설정 꺼지기 전까지 다시 안 띄워도 되니까
	private bool mNewTownBattleDefeatNotify = false;

	private int mWorldBossTableId;
	private int mWorldBossOpenSpotIndex;
	private int mWorldBossOpenStageId;

	private int mDefeatCount;

    private Dictionary<ItemCategory, Dictionary<M2Int, M2Int>> mAssetDic = new Dictionary<ItemCategory, Dictionary<M2Int, M2Int>>(new ItemCategoryComparer());

    private Dictionary<string, bool> mNameRestrictWordTable = new Dictionary<string, bool>();
	private Dictionary<string, bool> mMessageRestrictWordTable = new Dictionary<string, bool>();

	// 스테이지 공통 보너스 계산
	// 아이템은 개별로 하니까...
	private Dictionary<ItemCategory, Dictionary<STAGE_BONUS_TYPE, float>> mGoodsBonusDic = new Dictionary<ItemCategory, Dictionary<STAGE_BONUS_TYPE, float>>(new ItemCategoryComparer());
	private Dictionary<TexturePointType, Dictionary<STAGE_BONUS_TYPE, float>> mPointBonusDic = new Dictionary<TexturePointType, Dictionary<STAGE_BONUS_TYPE, float>>(new TexturePointTypeComparer());

	private System.Collections.Generic.List<IExpireData> ItemExpireList = new System.Collections.Generic.List<IExpireData>();
	private System.Collections.Generic.List<IExpireData> TownExpireList = new System.Collections.Generic.List<IExpireData>();

	public List<BingoData> BingoDataList = new List<BingoData>();
	public HashSet<BingoLineType> CompleteBingoLineSet = new HashSet<BingoLineType>();
	public HashSet<BingoLineType> BingoLineRewardCompleteSet = new HashSet<BingoLineType>();
	public HashSet<int> BingoAccumulateRewardCompleteSet = new HashSet<int>();

	// 현재 서버에서 가지고 있는 침략자 데이터
	public List<BreakInEnemyHistory> BreakInRevengeList = new List<BreakInEnemyHistory>();

    private System.Collections.Generic.Dictionary<long, DateTime> mLastWhisperChatDic = new System.Collections.Generic.Dictionary<long, DateTime>();
	private HashSet<ClientMarkState> mClientMarkList = new HashSet<ClientMarkState>(new ClientMarkStateComparer());
	private Dictionary<long, BasePlayer.DispatchNpcInfo> mDispatchNpcDic = new Dictionary<long, BasePlayer.DispatchNpcInfo>();
	private Dictionary<int, BasePlayer.DispatchTimeInfo> mDispatchLandEndTimeDic = new Dictionary<int, BasePlayer.DispatchTimeInfo>();
	private DateTime mEpicHeroStartTime = DateTime.MinValue;
	private DateTime mEpicHeroEndTime = DateTime.MinValue;
	private M2Int mEpicHeroReceivableIndex = (M2Int)0;
    public GradeFilter IllusNpcGradeFilterState = new GradeFilter();
	public ClassAttributeFilter IllusAttributeFilterState = new ClassAttributeFilter();
	public ClassRoleFilter IllusClassRoleFilterState = new ClassRoleFilter();
	public CollectedFilter IllusCollectedFilterState = new CollectedFilter();
	public GradeFilter IllusItemGradeFilterState = new GradeFilter();
	public EquipTypeFilter IllusEquipTypeFilterState = new EquipTypeFilter();
	public ItemEquipableFilter IllusItemEquipableFilterState = new ItemEquipableFilter();
	public List<M2Client.FriendData> FriendRecommendList = new List<M2Client.FriendData>();
	public List<M2Client.FriendData> InstageFriendList = new List<M2Client.FriendData>();
	public List<M2Client.FriendData> InstageRndFriendList = new List<M2Client.FriendData>();
	private List<M2Client.TownPcData> mTownFriendList = new List<M2Client.TownPcData>();

	private Dictionary<VIPPowerType, int> GoddessPowerList = new Dictionary<VIPPowerType, int>(new VIPPowerTypeComparer());
	public List<M2Client.GuildMemberInfo> HelpGuildRequestList = new List<M2Client.GuildMemberInfo>();
	public List<M2Client.SimplePcData> GuildWantJoinList = new List<M2Client.SimplePcData>();
	public List<byte> GuildSkillLv = new List<byte>();
	private Dictionary<M2Int64, M2Client.SimplePcData> mGuildMemberList = new Dictionary<M2Int64, M2Client.SimplePcData>();

	private bool mFristCheckGuildChangeName = true;
	
	private M2Int64 mMyGuildShareNpcDbId = new M2Int64(0);
	private Dictionary<M2Int64, Dictionary<GuildNpcContentsType, DateTime>> mGuildShareNpcNextAvailableTime = new Dictionary<M2Int64, Dictionary<GuildNpcContentsType, DateTime>>();
	
	private List<M2Client.GuildShareNpcData> mGuildShareNpcDataList = new List<M2Client.GuildShareNpcData>();

    private System.Collections.Generic.Dictionary<M2Int64, M2Client.EquipItem> mEquips = new System.Collections.Generic.Dictionary<M2Int64, M2Client.EquipItem>();
	private Dictionary<M2Int64, M2Int64[]> mPcClassEquips = new Dictionary<M2Int64, M2Int64[]>();
	private Dictionary<M2Int64, M2Int64[]> mNpcEquips = new Dictionary<M2Int64, M2Int64[]>();
    /// <summary>
    /// Each toggle state maps to a list of bools, so one state can hold several flags.
    /// </summary>
    private Dictionary<BasePlayer.ToogleState, List<bool>> mToogleStateList = new Dictionary<BasePlayer.ToogleState, List<bool>>(); //  sort를 위해 사용되는 toogle 상태들
    private Dictionary<CONTENT_SORT_TYPE, SORT_TYPE> mSortStateList = new Dictionary<CONTENT_SORT_TYPE, SORT_TYPE>();
    /// <summary>
    /// The four content sort types listed here are kept together with the entries of
    /// mSortStateList.
    /// </summary>
    private CONTENT_SORT_TYPE[] sortList = new CONTENT_SORT_TYPE[] { CONTENT_SORT_TYPE.ITEM_INVENTORY, CONTENT_SORT_TYPE.NPC_INVENTORY, CONTENT_SORT_TYPE.NPC_STORAGE, CONTENT_SORT_TYPE.NPC_SOULSTONE };
	private HashSet<M2Int> mItemDirectory = new HashSet<M2Int>();
	private List<int> mProbeLandSlotList = new List<int>();
	public List<LandEventData> LandEventHelpList = new List<LandEventData>();
	public System.Collections.Generic.HashSet<M2Int64> LandEventEnterLandSequenceList = new HashSet<M2Int64>();
	private MailInfo mMailInfo = new MailInfo();
	private ListableDictionary<long, SytaVia.MailData> mMailDic = new ListableDictionary<long, SytaVia.MailData>();
	private Dictionary<MailTabCategory, List<long>> mMailCategoryDic = new Dictionary<MailTabCategory, List<long>>(new MailTabCategoryComparer());
	private Dictionary<MailTabCategory, ushort> MailCategoryCount = new Dictionary<MailTabCategory, ushort>();
	private HashSet<long> mCompleteQuestMailIdList = new HashSet<long>();
    private System.Text.StringBuilder mFileNameBuilder = new System.Text.StringBuilder();

	private Dictionary<MembershipType, List<VipSystem.VipPowerInfo>> mAllMembershipPowerDic = new Dictionary<MembershipType, List<VipSystem.VipPowerInfo>>();
	private Dictionary<VIPPowerType, VipSystem.VipPowerInfo> mActiveMembershipPowerDic = new Dictionary<VIPPowerType, VipSystem.VipPowerInfo>();
	private Dictionary<MembershipType, DateTime> mMembershipDic = new Dictionary<MembershipType, DateTime>();
	private List<MembershipType> mExpiredMembershipList = new List<MembershipType>();
	private Dictionary<long, bool> mNpcClassHideLookEquipment = new Dictionary<long, bool>();
	private Dictionary<M2Int64, int> mMaxLevelOfGradeNpcDic = new Dictionary<M2Int64, int>();
	private HashSet<M2Int> mNpcDirectory = new HashSet<M2Int>();
	private Dictionary<M2Int64, List<System.Collections.Generic.KeyValuePair<string, int>>> mNewNpcClassCanAcquireSkillDic = new Dictionary<M2Int64, List<System.Collections.Generic.KeyValuePair<string, int>>>();
	private List<M2Int64> mNewNpcDbIdList = new List<M2Int64>();
	private List<M2Int64> mNewNpcStorageDbIdList = new List<M2Int64>();
	private List<M2Int> mNewNpcSoulStoneList = new List<M2Int>();
	private Dictionary<int, M2Client.ICOperationEventInfo> mICOperationEventInfoDic = new Dictionary<int, M2Client.ICOperationEventInfo>();
	private Dictionary<int, M2Client.OperationEventProgress> mOperationEventProgressInfoDic = new Dictionary<int, M2Client.OperationEventProgress>();

	// 필터할 오퍼레이션 이벤트 미리 저장
	// [주의] TableData를 이용해서 UI처리에서 무책임하게 사용하면 안됨.
	private HashSet<int> mOperationNewEventFilterHash = new HashSet<int>();

	//현재 스테이지에 사용되는 버프
	private Dictionary<string, bool> mLastUsedStageBuffDic = new Dictionary<string, bool>();

	//마지막으로 매칭, 추천하기, 재매칭, 재추천서버에 컨텐츠 정보를 보낸 시간
	private DateTime mLastMatchingTime = DateTime.MinValue;
	
	private Dictionary<int, bool> mPcClassHideLookEquipment = new Dictionary<int, bool>();
	private Dictionary<int, bool> mIllustratedInItemSortDic = new Dictionary<int, bool>();
	private List<long, byte> mPcClassForcePresetUnequipmentList = new List<long, byte>();
	private Dictionary<long, byte> mPcClassMainPresetEquipmentDic = new Dictionary<long, byte>();
	private Dictionary<System.Collections.Generic.KeyValuePair<long, byte>, List<System.Collections.Generic.KeyValuePair<long, byte>>> mPcClassPresetEquipmentDic = new Dictionary<System.Collections.Generic.KeyValuePair<long, byte>, List<System.Collections.Generic.KeyValuePair<long, byte>>>();
	private Dictionary<M2Int, bool> mNewAcquirePcClassDic = new Dictionary<M2Int, bool>();
	private Dictionary<M2Int, List<System.Collections.Generic.KeyValuePair<string, int>>> mNewPcClassCanAcquireSkillDic = new Dictionary<M2Int, List<System.Collections.Generic.KeyValuePair<string, int>>>();
	private Dictionary<M2Int, M2Int> mMaxLevelOfGradePcClassDic = new Dictionary<M2Int, M2Int>();
	private HashSet<int> mOutpostQuestRewardRecvList = new HashSet<int>();
	private Dictionary<BuildingCategory, M2Client.SearchResultData> mSearchResultDataDic = new Dictionary<BuildingCategory, M2Client.SearchResultData>(new BuildingCategoryComparer());

	private HashSet<int> mPackageFilterHash = new HashSet<int>();
	private Dictionary<int, bool> mCashPurchaseCountCoroutineDic = new Dictionary<int, bool>();
	private Dictionary<int, bool> mCoinPurchaseCountCoroutineDic = new Dictionary<int, bool>();
	private Dictionary<int, bool> mPackageurchaseCountCoroutineDic = new Dictionary<int, bool>();
	
	// 어택롤 조건 Increment 관련 Dic
	private Dictionary<AccumulateType, int> CondAccumulateIncrementDic = new Dictionary<AccumulateType, int>(new AccumulateTypeComparer());
	// 상점데이터가 없을 수 있어서 일단 보관
	private List<SalePackageDataBase> mReservedShopCondAccumulateList = new List<SalePackageDataBase>();
	private HashSet<string> mIdentifiedLobbyIconHash = new HashSet<string>();
    public System.Collections.Generic.Dictionary<int, int> ClearStageHistoryDic = new System.Collections.Generic.Dictionary<int, int>();
	private List<M2Client.EventData> mEventSpotList = new List<M2Client.EventData>();
	public M2Client.AbyssalTowerData AbyssalTowerData = new M2Client.AbyssalTowerData();
	public Dictionary<M2Int, SpotRewardInfo> SpotStarRewardList = new Dictionary<M2Int, SpotRewardInfo>(); // 별 획득량 보상 관련
	/// <summary>
	/// The array has seven entries and ends with ToogleState.Max.
	/// </summary>
	private readonly ToogleState[] checkList = new ToogleState[] { ToogleState.Item_Sell_Grade, ToogleState.Item_Sell_Rarity, ToogleState.Item_Sell_Harvest, ToogleState.Npc_Sell_Retire, ToogleState.Npc_Contract_Summon, ToogleState.Show_Develop_EquipItem, ToogleState.Max };
	private M2Int mPreTownSetId = new M2Int();
	
	private System.Collections.Generic.Dictionary<int, Pair<short, bool>> mMaxBuildingLevelMap = new System.Collections.Generic.Dictionary<int, Pair<short, bool>>();
	private System.Collections.Generic.Dictionary<int, bool> mBuildingInstantSearchFree = new System.Collections.Generic.Dictionary<int, bool>();
	private System.Collections.Generic.Dictionary<ItemCategory, M2Int> mBuildingInstantSearchCount = new System.Collections.Generic.Dictionary<ItemCategory, M2Int>(new ItemCategoryComparer());
	private Dictionary<int, InvenTownSetInfo> mInvenTownSetInfoDic = new Dictionary<int, InvenTownSetInfo>();
	private List<int> mBattleFieldSpotGuildCountList = new List<int>();
	private List<BattleFieldRankGuildInfo> mBattleFieldRankGuildInfoList = new List<BattleFieldRankGuildInfo>();
	private HashSet<TownType> mFirstTownEnterList = new HashSet<TownType>(new TownTypeComparer());
    public List<long> TownBattleDefenseDeck = new List<long>();
    public List<TownBattleHistory> TownBattleRevengeList = new List<TownBattleHistory>();	// 서버에서 저장하고 있는 복수 리스트(Base쪽 저장)
	private DateTime mWorldBossOpenTime = DateTime.MinValue;
	private DateTime mWorldBossCloseTime = DateTime.MinValue;
	private DateTime mLastSentFinishUserNameReqPacketTime = DateTime.MinValue;
    public List<long> WorldBossDeadNpcList = new List<long>(); // 현재 소멸된 월드보스 리스트

    public BasePlayer()
	{

	}

	/// <summary>
	/// The PcData is created and filled with the basic data first, then with the full server data,
	/// and only then is its TownData built with this player as owner. All of this happens before
	/// the remaining setup calls run. SettingInitFunc only registers handlers here, so
	/// CallInitFuncs still has to be called before they take effect.
	/// </summary>
	public BasePlayer( SytaVia.UserCommonData userData, string groupName )
	{
		mGroupName				= groupName;

		mPcData				= new M2Client.PcData();
		// The basic info is applied before the full PcData payload, so any value present in both
		// ends up holding the value from userData.PcData.
		mPcData.SetServerBasicData( this, userData.BasicInfo );
		mPcData.SetServerData( this, userData.PcData );
		// TownData is created last among the PcData parts, after both server data sets have been
		// applied.
		mPcData.TownData	= new M2Client.TownData( this, userData.TownData );

		UpdateMaxGoods();
		SettingInitFunc();

		SetStoryQuestData();

		InitEventStageData();
		InitIllustrateData();
		InitFirstTownEnterList();
	}

	public bool IsMine()
	{
		return mPcData.IsMine();
	}

	public M2Client.PcData GetPcData()
	{
		return mPcData;
	}

	public int ProfileImageTableId
	{
		get { return mPcData.ProfileImageTableId; }
	}

	public int ProfileFrameTableId
	{
		get { return mPcData.ProfileFrameTableId; }
	}

	public long PcDbId
	{
		get { return mPcData.DbId; }
	}

	public string GroupName
	{
		get { return mGroupName; }
	}

	public string Name
	{
		get { return mPcData.Name; }
	}

	public string TownName
	{
		get { return mPcData.TownName; }
	}

	public DateTime CreationTime
	{
		get { return mPcData.CreationTime; }
	}

	public SytaVia.Faction Faction
	{
		get { return mPcData.Faction; }
	}

	public SytaVia.Gender Gender
	{
		get { return mPcData.Gender; }
	}

	public int Personality
	{
		get { return mPcData.Personality; }
	}

	public long GuildId
	{
		get { return mPcData.GuildId; }
	}

	public M2Client.GuildEmblem GuildEmblem
	{
		get { return mPcData.GuildEmblem; }
	}

	public SytaVia.GuildPosition GuildPosition
	{
		get { return mPcData.GuildPosition; }
	}

	public int GuildLevel
	{
		get { return mPcData.GuildLevel; }
	}

	public long GuildWarBeforeRank
	{
		get { return mPcData.GuildWarBeforeRank; }
	}

	public string GuildName
	{
		get { return mPcData.GuildName; }
	}

	public int VipLevel
	{
		get { return mPcData.VipLevel; }
	}

	public int VipExp
	{
		get { return mPcData.VipExp; }
	}

	public SytaVia.AdminLevel AdminInfo
	{
		get { return mPcData.AdminInfo; }
	}

	/// <summary>
	/// The comparison is &gt;=, so a level above the configured maximum also counts as max. For
	/// example, with MaxVipLevel 15 both 15 and 16 return true, while 14 returns false.
	/// </summary>
	public bool IsMaxVipLevel
	{
		get { return mPcData.VipLevel >= VipSystem.Instance.MaxVipLevel; }
	}

	public System.DateTime RankRobListKeepTime { get { return mPcData.RankRobListKeepTime; } }
	public System.DateTime RankRobEnterEnableTime { get { return mPcData.RankRobEnterEnableTime; } }
	public int RankRobTargetRank { get { return mPcData.RankRobTargetRank; } }

	public string UseHonorTitle { get { return mPcData.UseHonorTitle; } }

	/// <summary>
	/// The file name comes from GetSaveUserFileName, and the folder argument only chooses which
	/// GFileUtility overload receives it. If that method fails, it returns an empty name and the
	/// path is still built from it.
	/// </summary>
	public string GetSaveUserFilePath( string saveType, string folderName = null )
	{
		string fileName	= GetSaveUserFileName( saveType );

		if( folderName == null )
		{
			return GFileUtility.PathForDocumentsFile( fileName );
		}
		else
		{
			return GFileUtility.PathForDocumentsFile( folderName, fileName );
		}
	}

	/// <summary>
	/// The method joins the group name, the user id shifted left by two, the character's database
	/// id and the save type with underscores. It then returns the string's hash code as decimal
	/// text, so the result can start with a minus sign. For example, user id 5 becomes 20, and
	/// group "g", DbId 7 and type "AutoPlay" give the hash of "g_20_7_AutoPlay".
	/// </summary>
	public string GetSaveUserFileName( string SaveType )
	{
		// groupName + userId + pcDbId + SaveType
		if( mUser == null || mUser.Id == 0 || GetPcData() == null )
		{
			Debug.LogError("[GetSaveUserFileName] ERROR : Is not GameStart");
			return string.Empty;
		}

		long pcDbId = GetPcData().DbId;

		// A null group name becomes empty, so the key then starts with an underscore, as in
		// "_20_7_AutoPlay".
		string groupName = GroupName ?? string.Empty;

		long userId = mUser.Id;
		// Shifting by two multiplies the id by four. On a long the shift never throws, and for
		// very large ids the top two bits are silently dropped.
		userId = userId << 2;
		// Because only the hash is kept, two different inputs can map to the same name. The name
		// also changes whenever any of the four parts changes.
		string saveFileName = $"{groupName}_{userId}_{pcDbId}_{SaveType}".GetHashCode().ToString();

		return saveFileName;
	}

	/// <summary>
	/// Each call appends UpdateTotalPcInfo and UpdateNpcCombatPower again and then lets the virtual
	/// hook add more. The constructor already calls it once, so a second call makes every handler
	/// run twice in CallInitFuncs.
	/// </summary>
	public void SettingInitFunc()
	{
		mInitFunc += UpdateTotalPcInfo;
		
        mInitFunc += UpdateNpcCombatPower;
        


        SettingInitLoadFunc();
	}

	/// <summary>
	/// The base version adds nothing. Overrides can append handlers, and those run after the two
	/// registered in SettingInitFunc because delegates fire in the order they were added.
	/// </summary>
	protected virtual void SettingInitLoadFunc()
	{
	}

	/// <summary>
	/// Invoking the delegate runs all handlers in registration order. If none were ever added, as
	/// after the parameterless constructor, mInitFunc is null and the call throws a
	/// NullReferenceException.
	/// </summary>
	public void CallInitFuncs()
	{
		mInitFunc();
	}

	/// <summary>
	/// Each login bonus kind has a current slot, filled only from a payload flagged First, and a
	/// Last slot, which takes every non-null payload.
	/// </summary>
	public SytaVia.LoginBonusData LoginBonusData { get; private set; } // 로그인 후 처음 로비에 연결할 때 가져온다
	public SytaVia.LoginBonusData LastLoginBonusData { get; private set; } // 마지막으로 보상 정보

	public SytaVia.LoginBonusWeekData LoginBonusWeekData { get; private set; } // 로그인 후 처음 로비에 연결할 때 가져온다
	public SytaVia.LoginBonusWeekData LastLoginBonusWeekData { get; private set; } // 마지막으로 보상 정보

	public SytaVia.LoginBonusWeekData AdditionalLoginBonusWeekData { get; private set; } // 로그인 후 처음 로비에 연결할 때 가져온다
	public SytaVia.LoginBonusWeekData LastAdditionalLoginBonusWeekData { get; private set; } // 마지막으로 보상 정보

	/// <summary>
	/// For each of the three arguments, a null value leaves both related properties untouched.
	/// Otherwise the Last property always takes the new value, and the current property changes
	/// only when First is true. For example, a First payload followed by a non-First one leaves
	/// LoginBonusData on the first payload while LastLoginBonusData moves to the second.
	/// </summary>
	public void SetLoginBonusData(SytaVia.LoginBonusData data, SytaVia.LoginBonusWeekData weekData, SytaVia.LoginBonusWeekData additionalWeekData)
	{
		if (data != null)
		{
			if (data.First)
			{
				LoginBonusData = data;
				LastLoginBonusData = data;
			}
			else
			{
				LastLoginBonusData = data;
			}
		}
		
		if (weekData != null)
		{
			if (weekData.First)
			{
				LoginBonusWeekData = weekData;
				LastLoginBonusWeekData = weekData;
			}

			else
			{
				LastLoginBonusWeekData = weekData;
			}
		}

		if (additionalWeekData != null)
		{
			if (additionalWeekData.First)
			{
				AdditionalLoginBonusWeekData = additionalWeekData;
				LastAdditionalLoginBonusWeekData = additionalWeekData;
			}
			else
			{
				LastAdditionalLoginBonusWeekData = additionalWeekData;
			}
		}
	}

	// 처음 받았을 때
	public void SetForceLoginBonusData(SytaVia.LoginBonusData data, SytaVia.LoginBonusWeekData weekData, SytaVia.LoginBonusWeekData additionalWeekData)
	{
		LoginBonusData = data;
		LastLoginBonusData = data;

		LoginBonusWeekData = weekData;
		LastLoginBonusWeekData = weekData;

		AdditionalLoginBonusWeekData = additionalWeekData;
		LastAdditionalLoginBonusWeekData = additionalWeekData;
	}

	/// <summary>
	/// Only the current slot is cleared, and LastLoginBonusData keeps its value.
	/// </summary>
	public void ClearLoginBonusData()
	{
		this.LoginBonusData = null;
	}

	public void ClearLoginWeekBonusData()
	{
		this.LoginBonusWeekData = null;
	}

	public void ClearAdditionalLoginWeekBonusData()
	{
		// The Last value stays set, so GetAdditionalLoginWeekBonusType can still fall back to it
		// after this call.
		this.AdditionalLoginBonusWeekData = null;
	}

	/// <summary>
	/// The method picks the table id from the current additional weekly data, falls back to the
	/// Last value, and uses 0 if both are null. It returns the table's LoginType only when that
	/// type is NEW or RETURN and the current time lies inside the table's window. In every other
	/// case it returns None.
	/// </summary>
	public SytaVia.UserLoginType GetAdditionalLoginWeekBonusType()
	{
		int tableId = 0;
		
		if (AdditionalLoginBonusWeekData != null)
		{
			tableId = AdditionalLoginBonusWeekData.Id;
		}
		else if (LastAdditionalLoginBonusWeekData != null)
		{
			tableId = LastAdditionalLoginBonusWeekData.Id;
		}

		// When the id is not a key of LoginBonusWeekTable, including the fallback id 0 if that key
		// is absent, control falls through to the None result at the end.
		if (TableDataMgr.Instance.LoginBonusWeekTable.ContainsKey(tableId))
		{
            SytaVia.LoginBonusWeekInfo table = TableDataMgr.Instance.LoginBonusWeekTable[tableId];
			if (table != null)
			{
				// Any other login type is reported as an error and returns None, even if the time
				// window is open.
				if (table.LoginType != UserLoginType.NEW && table.LoginType != UserLoginType.RETURN)
				{
					Debug.LogErrorFormat("AdditionalLoginBonusWeekData LoginType is not NEW or RETURN.");
					return UserLoginType.None;
				}

				DateTime now = TimeUtil.GetCurrentDateTime();
				
				// Both bounds are inclusive. With StartTime 10:00 and EndTime 12:00, a current
				// time of exactly 12:00 still returns the table's LoginType, while 12:00:01
				// returns None.
				if (now < table.StartTime || now > table.EndTime)
				{
					return SytaVia.UserLoginType.None;
				}

				return table.LoginType;
				
			}
		}

		return SytaVia.UserLoginType.None;
	}

}
