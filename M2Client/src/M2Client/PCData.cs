/*
 * Holds the client-side state of one player character: identity, guild, quests, friends, chat,
 * deck, class rosters and many shop purchase records. Server replies fill it through the Set*
 * methods. Most of them clear their target collections before copying in the packet's contents, so
 * each reply replaces the earlier snapshot instead of merging with it. SetServerBasicData creates
 * CustomizeData and the two class lookups. SetServerData, the deck getters and the highest-level
 * searches all read those, so it has to run first. Shop state is built in two steps:
 * PrepareSaleDataFunction registers limited goods and per-item buy counts, and the Add* methods
 * then raise local counters after a purchase.
 */
using SytaVia;
using M2Share;
using M2Share.Packet;
using System;
using System.Collections.Generic;
using UnityEngine;
using M2;
using M2Share.Packet.CGPacket;
namespace M2Client
{
    /// <summary>
    /// Most collections are created with the object, so callers can Clear and Add without null
    /// checks. DeckData, CustomizeData, TownData, RandomGoodsList and Quest7DayEventShopItemList
    /// start null and are only set by their own assignments or methods.
    /// </summary>
    public class PcData : ICloneable
    {
        /// <summary>
        /// Kinds of cooldown that a PcCoolTimeData entry can carry.
        /// </summary>
        public enum PcCoolTimeType
        {
            TRADE_RATE_CHANGE,
            LAND_1_PRODUCE,
            LAND_2_PRODUCE
        }

        /// <summary>
        /// One cooldown entry: its kind, an Id and the EndTime at which it runs out.
        /// </summary>
        public class PcCoolTimeData
        {
            public PcData.PcCoolTimeType Type;
            public int Id;
            public DateTime EndTime;
        }

        public M2Int64 DbId;
        public string Name;
        public string TownName;
        public DateTime CreationTime;
        public Faction Faction;
        public CharacterCustomizeData CustomizeData;
        public M2Int TownSetId;
        public M2Int Personality;
        public M2Int MaxAp;
        public DateTime ApStandardTime;
        public M2Int ApOverChargePoint;
        public M2Short InventoryMaxCount;
        public M2Short StorageExtendSize;
        public M2Short InventoryExtendSize;
        public M2Short NpcStorageExtendSize;
        public M2Short NpcInventoryExtendSize;
        public M2Int VipLevel;
        public M2Int VipExp;
        public AdminLevel AdminInfo;
        public TownData TownData;
        public M2Int ProfileImageTableId;
        public M2Int ProfileFrameTableId;
        public DateTime GoddessExpireTime;
        public DeckData DeckData;
        public Dictionary<M2Int, VIPPackagePurchase> VipPackageDic = new Dictionary<M2Int, VIPPackagePurchase>();
        public Dictionary<string, M2Int> VipPackagePurchaseGroupCountDic = new Dictionary<string, M2Int>();
        public M2Int CashCompletionCount;
        /// <summary>
        /// Keys are compared through BuildingCategoryComparer instead of the default equality
        /// comparer for the key type.
        /// </summary>
        public Dictionary<BuildingCategory, DateTime> BuildingProduceTimeDic = new Dictionary<BuildingCategory, DateTime>(new BuildingCategoryComparer());
        public ListableDictionary<M2Int, LandData> LandDic = new ListableDictionary<M2Int, LandData>();
        /// <summary>
        /// AddPurchaseBuyItemCount raises PackageItemBuyCount and CashItemBuyCount.
        /// FirstPaymentProductId stays 0 until SetFirstPaymentInfo receives a positive id, and it
        /// does not change after that.
        /// </summary>
        public int PackageItemBuyCount;
        public int CashItemBuyCount;
        public int FirstPaymentProductId;
        public DateTime FirstPaymentTime;
        public M2Int TotalConnectMinute;
        public M2Int TotalConnectLastRewardIndex;
        public List<int> CompleteTutorialList = new List<int>();
        public List<int> UncompleteTutorialList = new List<int>();
        public Dictionary<M2Int, SaleCashItemPurchase> CashPurchaseTypeDic = new Dictionary<M2Int, SaleCashItemPurchase>();
        public Dictionary<M2Int, FirstPaymentPurchase> CashFirstPaymentDic = new Dictionary<M2Int, FirstPaymentPurchase>();
        public Dictionary<M2Int, PaymentCountItem> CashPaymentCountDic = new Dictionary<M2Int, PaymentCountItem>();
        public Dictionary<string, PurchaseLitmitGoods> CashPurchaseLimitGoodsDic = new Dictionary<string, PurchaseLitmitGoods>();
        public Dictionary<M2Int, SaleCashItemPurchase> CoinPurchaseTypeDic = new Dictionary<M2Int, SaleCashItemPurchase>();
        public Dictionary<M2Int, FirstPaymentPurchase> CoinFirstPaymentDic = new Dictionary<M2Int, FirstPaymentPurchase>();
        public Dictionary<M2Int, PaymentCountItem> CoinPaymentCountDic = new Dictionary<M2Int, PaymentCountItem>();
        public Dictionary<M2Int, ChangeCostPurchase> CoinChangeCostDic = new Dictionary<M2Int, ChangeCostPurchase>();
        public Dictionary<M2Int, DateTime> CoinFreeDic = new Dictionary<M2Int, DateTime>();
        public Dictionary<string, PurchaseLitmitGoods> CoinPurchaseLimitGoodsDic = new Dictionary<string, PurchaseLitmitGoods>();
        public Dictionary<M2Int, SaleCashItemPurchase> PackagePurchaseTypeDic = new Dictionary<M2Int, SaleCashItemPurchase>();
        public Dictionary<M2Int, PaymentCountItem> PackagePaymentCountDic = new Dictionary<M2Int, PaymentCountItem>();
        public Dictionary<int, PackageCheckData> PackageCheckLevelDic = new Dictionary<int, PackageCheckData>();
        public Dictionary<int, ProvideCount> PackageProvideCountDic = new Dictionary<int, ProvideCount>();
        public Dictionary<string, PurchaseLitmitGoods> PackagePurchaseLimitGoodsDic = new Dictionary<string, PurchaseLitmitGoods>();
        public Dictionary<int, PurchaseItem> PackagePurchaseItemDic = new Dictionary<int, PurchaseItem>();
        public Dictionary<M2Int, SaleCashItemPurchase> CoinPackagePurchaseTypeDic = new Dictionary<M2Int, SaleCashItemPurchase>();
        public Dictionary<M2Int, PaymentCountItem> CoinPackagePaymentCountDic = new Dictionary<M2Int, PaymentCountItem>();
        public Dictionary<int, PackageCheckData> CoinPackageCheckLevelDic = new Dictionary<int, PackageCheckData>();
        public Dictionary<int, ProvideCount> CoinPackageProvideCountDic = new Dictionary<int, ProvideCount>();
        public Dictionary<int, DateTime> CoinPackageProvideDic = new Dictionary<int, DateTime>();
        /// <summary>
        /// Maps an item id, parsed from a VIP-shop DirectBuyItem function, to the count at the same
        /// index of that function's Value array. Only PrepareSaleDataFunction fills it, and a later
        /// entry for the same id overwrites an earlier one.
        /// </summary>
        public Dictionary<int, int> PackageFuncBuyItemCountDic = new Dictionary<int, int>();
        /// <summary>
        /// Keyed by class id. PcClassDbIdDic maps each class row's database id back to that class
        /// id. SetServerBasicData rebuilds both from the same list, which keeps them in step.
        /// </summary>
        public ListableDictionary<M2Int, PcClassData> PcClassDic = new ListableDictionary<M2Int, PcClassData>();
        public Dictionary<M2Int64, M2Int> PcClassDbIdDic = new Dictionary<M2Int64, M2Int>();
        public ListableDictionary<M2Int64, NpcClassData> NpcDic = new ListableDictionary<M2Int64, NpcClassData>();
        public ListableDictionary<M2Int64, NpcStorageData> NpcStorageDic = new ListableDictionary<M2Int64, NpcStorageData>();
        public ListableDictionary<int, List<long>> NpcStorageClassCountDic = new ListableDictionary<int, List<long>>();   // 보관중에 클래스ID 리스트와 개수
        public ListableDictionary<M2Int, NpcSoulStoneData> NpcSoulStoneDic = new ListableDictionary<M2Int, NpcSoulStoneData>();
        public ListableDictionary<M2Int, NpcIllustrateData> NpcIllustrateDic = new ListableDictionary<M2Int, NpcIllustrateData>();
        public ListableDictionary<QuestType, ListableDictionary<M2Int, QuestData>> DailyQuestsDic = new ListableDictionary<QuestType, ListableDictionary<M2Int, QuestData>>();
        public ListableDictionary<M2Int, QuestRandomData> RandomQuestDic = new ListableDictionary<M2Int, QuestRandomData>();
        public DateTime DailyAndRandomResetTime;
        public M2Int QuestSequenceId;
        public M2Int RandomQuestClearCount;
        public M2Int RandomQuestRefreshCount;
        /// <summary>
        /// 퀘스트 누적 데이타
        /// </summary>
        public ListableDictionary<M2Int, QuestAccumulateData> QuestAccumulateDataDic = new ListableDictionary<M2Int, QuestAccumulateData>();
        /// <summary>
        /// 미션 기능
        /// </summary>
        public ListableDictionary<M2Int, QuestMissionData> QuestMissionDataDic = new ListableDictionary<M2Int, QuestMissionData>();
        /// <summary>
        /// 스토리 퀘스트 데이터
        /// </summary>
        public ListableDictionary<QuestType, QuestData> CurrentStoryQuestData = new ListableDictionary<QuestType, QuestData>(new StoryQuestTypeComparer());
        /// <summary>
        /// 모든 스토리 퀘스트 데이터
        /// </summary>
        public ListableDictionary<QuestType, ListableDictionary<M2Int, QuestData>> StoryQuestsDic = new ListableDictionary<QuestType, ListableDictionary<M2Int, QuestData>>(new StoryQuestTypeComparer());
        /// <summary>
        /// 이벤트 퀘스트 데이터
        /// </summary>
        public ListableDictionary<int, Quest7DayData> QuestEventDic = new ListableDictionary<int, Quest7DayData>();
        /// <summary>
        /// 교역소 퀘스트 데이터
        /// </summary>
        public ListableDictionary<int, QuestData> QuestOutpostDic = new ListableDictionary<int, QuestData>();
        public M2Int ResetOutPostQuestCount;
        public ListableDictionary<M2Int64, FriendData> FriendDic = new ListableDictionary<M2Int64, FriendData>();
        public ListableDictionary<M2Int64, SytaVia.SimplePcData> ConnectedFriendDic = new ListableDictionary<M2Int64, SytaVia.SimplePcData>();
        public ListableDictionary<M2Int64, FriendData> ApprovalWaitDic = new ListableDictionary<M2Int64, FriendData>();
        public Dictionary<M2Int, EventKeyData> EventKeyDic = new Dictionary<M2Int, EventKeyData>();
        public Dictionary<M2Int, M2Short> DungeonResetKeyDic = new Dictionary<M2Int, M2Short>();
        public HashSet<M2Int64> NewFriendPcIds = new HashSet<M2Int64>();
        public HashSet<M2Int64> RequestFriendList = new HashSet<M2Int64>();
        public M2Int64 GuildId;
        public string GuildName;
        public GuildPosition GuildPosition;
        public M2Int BattleFieldSelectSpotIndex;
        public M2Int GuildLevel = 0;
        public M2Int GuildChangeName = 0;
        public GuildEmblem GuildEmblem = new GuildEmblem();
        public string EmotionMsgGreeting;
        public string EmotionMsgWelcome;
        public ListableDictionary<string, AchievementGroupInfo> AchievementGroupDic = new ListableDictionary<string, AchievementGroupInfo>();
        public ListableDictionary<string, List<AchievementDataInfo>> AchievementDic = new ListableDictionary<string, List<AchievementDataInfo>>();
        public Dictionary<ResetTimeCountType, DateTime> ResetTimeCountTypeDic = new Dictionary<ResetTimeCountType, DateTime>(new ResetTimeCountTypeComparer());
        public Dictionary<int, Event7DayCashCharge> Event7DayCashChargeDic = new Dictionary<int, Event7DayCashCharge>();
        public bool IsReceiveEvent7DayCashChargeStraightReward;
        /// <summary>
        /// Product keys, stored as strings, whose purchases AddPurchaseLimitBuyGoods counts. Only
        /// PrepareSaleDataFunction adds to this set, and nothing here removes entries.
        /// </summary>
        public HashSet<string> PurchaseLimitBuyGoodsHash = new HashSet<string>();

        /// <summary>
        /// Read-only from outside; SetEndReturnPlayerCheckTime and SetNewPlayerCheckTime are the
        /// only writers.
        /// </summary>
        public DateTime EndReturnPlayerCheckTime { get; private set; }

        public DateTime NewPlayerCheckTime { get; private set; }

        /// <summary>
        /// UpdateLastBoastItemTime sets this to three seconds after the current time.
        /// </summary>
        public DateTime LastBoastItemTime { get; private set; }

        /// <summary>
        /// Null until SetRandomShopData first runs; after that call it is never null.
        /// </summary>
        public List<RandomGoods> RandomGoodsList { get; private set; }

        public DateTime RandomGoodsEndTime { get; private set; }

        public List<Event7DaysShopItem> Quest7DayEventShopItemList { get; private set; }

        public DateTime RankRobListKeepTime = DateTime.MinValue; // 랭킹전 랭킹 리스트를 가져온 시간
        public DateTime RankRobEnterEnableTime = DateTime.MinValue; // 랭킹전 입장 가능 시간
        public int RankRobTargetRank; //  랭킹전 순위 저장
        public long GuildWarBeforeRank { get { return 0; } } // 오염의 숲에서 길드 순위 저장용
        public Dictionary<string, HonorTitle> HonorTitleDic = new Dictionary<string, HonorTitle>();
        /// <summary>
        /// Starts empty. SetServerData replaces it with the text that GItemHelper returns for the
        /// server's selected title.
        /// </summary>
        public string UseHonorTitle = string.Empty;
        public ListableDictionary<M2Int64, ChatWhisperData> ChatWhisperDic = new ListableDictionary<M2Int64, ChatWhisperData>();
        public ListableDictionary<M2Int64, SimplePcData> ChatBlockDic = new ListableDictionary<M2Int64, SimplePcData>();

        #region Data Process Methods
        public PcData()
        {

        }

        /// <summary>
        /// Compares the logged-in player's PcDbId with this record's DbId cast to long. It is true
        /// only when this record is the local player's own character.
        /// </summary>
        public bool IsMine()
        {
            return User.Instance.Player.PcDbId == (long)this.DbId;
        }

        /// <summary>
        /// Reads through CustomizeData, so it throws a NullReferenceException while that field is
        /// still null.
        /// </summary>
        public Gender Gender => CustomizeData.Gender;

        /// <summary>
        /// Copies identity, guild, profile and VIP fields from the server record. It also empties
        /// the soul stone, friend, daily and random quest, and chat collections, so entries from an
        /// earlier record do not survive. A null pcData returns before anything changes.
        /// </summary>
        public void SetServerData(BasePlayer playerData, SytaVia.PcData pcData)
        {
            if (null == pcData)
                return;

            DbId = pcData.Id;
            Name = pcData.Name;
            AdminInfo = pcData.AdminInfo;
            Faction = pcData.Faction;
            // Writes into the existing CustomizeData object, which SetServerBasicData creates. If
            // this runs while that field is still null, this line throws.
            CustomizeData.Gender = pcData.Gender;

            GuildId = pcData.GuildId;
            GuildName = pcData.GuildName;
            NpcSoulStoneDic.Clear();

            ProfileImageTableId = pcData.ProfileId;
            ProfileFrameTableId = pcData.FrameId;
            VipLevel = pcData.VIPLevel;
            VipExp = pcData.VIPExp;

            FriendDic.Clear();
            ApprovalWaitDic.Clear();
            RequestFriendList.Clear();
            DailyQuestsDic.Clear();
            RandomQuestDic.Clear();

            ChatWhisperDic.Clear();
            ChatBlockDic.Clear();
            UseHonorTitle = GItemHelper.GetHonorTitleByItmeTable(pcData.SelectHonorTitle);
        }

        /// <summary>
        /// Copies the basic character profile. It then rebuilds the tutorial lists, the player's
        /// town-set dictionary, the current story quests and both class lookups. basic must be
        /// non-null, and basic.PcClassData is iterated without a null check.
        /// </summary>
        public void SetServerBasicData(BasePlayer playerData, BasicInfo basic)
        {
            TownName = basic.TownName;
            CreationTime = basic.CreationTime;
            // Each call builds a new CharacterCustomizeData from the packet, replacing the
            // previous object rather than editing it.
            CustomizeData = new CharacterCustomizeData(basic.CustomizeData);
            TownSetId = basic.TownSetId;
            GuildPosition = basic.GuildPosition;
            MaxAp = basic.MaxAp;
            InventoryMaxCount = basic.MaxInventory;
            StorageExtendSize = basic.DepotExtendSize;
            InventoryExtendSize = basic.InventoryExtendSize;
            NpcStorageExtendSize = basic.NpcStorageExtendSize;
            NpcInventoryExtendSize = basic.NpcInvenExtendSize;
            Personality = basic.Personality;
            // A key missing from GreetingMap leaves the earlier message in place. The default
            // string is used only when the resulting value passes IsNullOrEmtpyOrZero.
            if (null != basic.GreetingMap)
            {
                if (basic.GreetingMap.ContainsKey(GreetingType.HELLO_VOICE))
                    EmotionMsgGreeting = basic.GreetingMap[GreetingType.HELLO_VOICE];
                if (basic.GreetingMap.ContainsKey(GreetingType.WELCOME_VOICE))
                    EmotionMsgWelcome = basic.GreetingMap[GreetingType.WELCOME_VOICE];
            }
            if (EmotionMsgGreeting.IsNullOrEmtpyOrZero())
                EmotionMsgGreeting = M2Util.OutputString(M2StrID.DEFAULT_EMOTION_MSG_GREETING);
            if (EmotionMsgWelcome.IsNullOrEmtpyOrZero())
                EmotionMsgWelcome = M2Util.OutputString(M2StrID.DEFAULT_EMOTION_MSG_WELCOME);
            GoddessExpireTime = basic.GoddessExpireTime;

            CashCompletionCount = basic.CashCompletionCount;
            // Each TutorialIdMap entry goes into exactly one list: true into CompleteTutorialList,
            // false into UncompleteTutorialList. A null map leaves both lists empty.
            CompleteTutorialList.Clear();
            UncompleteTutorialList.Clear();
            if (null != basic.TutorialIdMap)
            {
                foreach (var item in basic.TutorialIdMap)
                {
                    if (item.Value == true)
                        CompleteTutorialList.Add(item.Key);
                    else
                        UncompleteTutorialList.Add(item.Key);
                }
            }

            // Rebuilt from scratch. When two entries share a TableId, the first is kept and the
            // later one is only logged. Example: TableIds 5, 7, 5 give a dictionary holding 5 and
            // 7, plus one error log.
            playerData.InvenTownSetInfoDic.Clear();
            if (null != basic.InvenTownSetInfoList)
            {
                for (int i = 0; i < basic.InvenTownSetInfoList.Count; i++)
                {
                    if (playerData.InvenTownSetInfoDic.ContainsKey(basic.InvenTownSetInfoList[i].TableId))
                        Debug.LogErrorFormat("BuyTownDecorationList - duplication TownDeco TableId({0})", basic.InvenTownSetInfoList[i].TableId);
                    else
                        playerData.InvenTownSetInfoDic.Add(basic.InvenTownSetInfoList[i].TableId, basic.InvenTownSetInfoList[i]);
                }
            }
            // Empties the pending friend requests here as well, so this method does not depend on
            // SetServerData having run.
            RequestFriendList.Clear();
            RandomQuestClearCount = basic.RandomQuestClearCount;
            RandomQuestRefreshCount = basic.RandomQuestRefreshCount;
            ResetOutPostQuestCount = basic.ResetOutPostQuestCount;

            // Both story slots are written on every call, set to null when the server sent no
            // quest, so a quest from an earlier call is never left behind.
            if (null != basic.CurrentStoryPcQuest)
                CurrentStoryQuestData[QuestType.STORY_MAIN] = new QuestData(basic.CurrentStoryPcQuest);
            else
                CurrentStoryQuestData[QuestType.STORY_MAIN] = null;

            if (null != basic.CurrentStoryTownQuest)
                CurrentStoryQuestData[QuestType.STORY_TOWN] = new QuestData(basic.CurrentStoryTownQuest);
            else
                CurrentStoryQuestData[QuestType.STORY_TOWN] = null;

            // Both maps are cleared and refilled in one pass over the same list. Each class row's
            // Id therefore maps to the ClassId under which its PcClassData was stored, which is
            // the lookup GetDeckMainPcClassID relies on.
            PcClassDic.Clear();
            PcClassDbIdDic.Clear();
            for (int i = 0; i < basic.PcClassData.Count; i++)
            {
                PcClassDic.Add(basic.PcClassData[i].ClassId, new PcClassData(playerData, basic.PcClassData[i]));
                PcClassDbIdDic.Add(basic.PcClassData[i].Id, (M2Int)basic.PcClassData[i].ClassId);
            }
        }

        /// <summary>
        /// Replaces the cash-shop purchase records with the packet's maps. Each dictionary is
        /// cleared before copying, so a null map leaves it empty and nothing from an earlier reply
        /// survives.
        /// </summary>
        public void SetCashData(GCCashMapInfoAnsPacket packet)
        {
            CashPurchaseTypeDic.Clear();
            if (packet.CashItemMap != null)
            {
                foreach (var item in packet.CashItemMap)
                    CashPurchaseTypeDic.Add(item.Key, item.Value);
            }

            CashFirstPaymentDic.Clear();
            if (packet.CashItemFirstPaymentMap != null)
            {
                foreach (var item in packet.CashItemFirstPaymentMap)
                    CashFirstPaymentDic.Add(item.Key, item.Value);
            }

            CashPaymentCountDic.Clear();
            if (packet.PaymentCountMap != null)
            {
                foreach (var item in packet.PaymentCountMap)
                    CashPaymentCountDic.Add(item.Key, item.Value);
            }

            CashPurchaseLimitGoodsDic.Clear();
            if (packet.PurchaseLimitGoodsMap != null)
            {
                foreach (var item in packet.PurchaseLimitGoodsMap)
                    CashPurchaseLimitGoodsDic.Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Same clear-then-copy pattern as SetCashData, for the coin shop. It has two extra maps:
        /// change-cost records, and CoinFreeDic, which holds one time per coin item.
        /// </summary>
        public void SetCoinData(GCCoinMapInfoAnsPacket packet)
        {
            CoinPurchaseTypeDic.Clear();
            if (packet.CoinItemMap != null)
            {
                foreach (var item in packet.CoinItemMap)
                    CoinPurchaseTypeDic.Add(item.Key, item.Value);
            }

            CoinFirstPaymentDic.Clear();
            if (packet.CoinItemFirstPaymentMap != null)
            {
                foreach (var item in packet.CoinItemFirstPaymentMap)
                    CoinFirstPaymentDic.Add(item.Key, item.Value);
            }

            CoinChangeCostDic.Clear();
            if (packet.CoinItemChangeCostPurchaseMap != null)
            {
                foreach (var item in packet.CoinItemChangeCostPurchaseMap)
                    CoinChangeCostDic.Add(item.Key, item.Value);
            }

            CoinPaymentCountDic.Clear();
            if (packet.PaymentCountMap != null)
            {
                foreach (var item in packet.PaymentCountMap)
                    CoinPaymentCountDic.Add(item.Key, item.Value);
            }
            CoinFreeDic.Clear();
            if (packet.CoinItemFreeMap != null)
            {
                foreach (var item in packet.CoinItemFreeMap)
                    CoinFreeDic.Add(item.Key, item.Value);
            }

            CoinPurchaseLimitGoodsDic.Clear();
            if (packet.PurchaseLimitGoodsMap != null)
            {
                foreach (var item in packet.PurchaseLimitGoodsMap)
                    CoinPurchaseLimitGoodsDic.Add(item.Key, item.Value);
            }
        }
        /// <summary>
        /// Clear-then-copy of the package-shop records: purchase types, payment counts, provide
        /// counts, level checks and purchase-limit goods.
        /// </summary>
        public void SetPackageData(GCPackageMapInfoAnsPacket packet)
        {
            PackagePurchaseTypeDic.Clear();
            if (packet.PackageItemMap != null)
            {
                foreach (var item in packet.PackageItemMap)
                {
                    PackagePurchaseTypeDic.Add(item.Key, item.Value);
                }
            }

            PackagePaymentCountDic.Clear();
            if (packet.PaymentCountMap != null)
            {
                foreach (var item in packet.PaymentCountMap)
                {
                    PackagePaymentCountDic.Add(item.Key, item.Value);
                }
            }

            PackageProvideCountDic.Clear();
            if (packet.CashItemProvideCountMap != null)
            {
                foreach (var item in packet.CashItemProvideCountMap)
                {
                    PackageProvideCountDic.Add(item.Key, item.Value);
                }
            }

            PackageCheckLevelDic.Clear();
            if (packet.PackageCheckLevelMap != null)
            {
                foreach (var item in packet.PackageCheckLevelMap)
                {
                    PackageCheckLevelDic.Add(item.Key, item.Value);
                }
            }

            PackagePurchaseLimitGoodsDic.Clear();
            if (packet.PurchaseLimitGoodsMap != null)
            {
                foreach (var item in packet.PurchaseLimitGoodsMap)
                {
                    PackagePurchaseLimitGoodsDic.Add(item.Key, item.Value);
                }
            }
        }
        /// <summary>
        /// Clear-then-copy of the packet's VIP maps into the CoinPackage* dictionaries.
        /// CoinPackageProvideDic keeps one time per int key.
        /// </summary>
        public void SetCoinPackageData(GCVIPMapInfoAnsPacket packet)
        {
            CoinPackagePurchaseTypeDic.Clear();
            if (packet.VIPItemMap != null)
            {
                foreach (var item in packet.VIPItemMap)
                {
                    CoinPackagePurchaseTypeDic.Add(item.Key, item.Value);
                }
            }

            CoinPackagePaymentCountDic.Clear();
            if (packet.PaymentCountMap != null)
            {
                foreach (var item in packet.PaymentCountMap)
                {
                    CoinPackagePaymentCountDic.Add(item.Key, item.Value);
                }
            }

            CoinPackageProvideCountDic.Clear();
            if (packet.VIPProvideCountMap != null)
            {
                foreach (var item in packet.VIPProvideCountMap)
                {
                    CoinPackageProvideCountDic.Add(item.Key, item.Value);
                }
            }

            CoinPackageProvideDic.Clear();
            if (packet.VIPProvideMap != null)
            {
                foreach (var item in packet.VIPProvideMap)
                {
                    CoinPackageProvideDic.Add(item.Key, item.Value);
                }
            }

            CoinPackageCheckLevelDic.Clear();
            if (packet.VIPCheckLevelMap != null)
            {
                foreach (var item in packet.VIPCheckLevelMap)
                {
                    CoinPackageCheckLevelDic.Add(item.Key, item.Value);
                }
            }
        }
        /// <summary>
        /// Rebuilds PackagePurchaseItemDic, keyed by each item's ProductKey. It then passes the
        /// packet's first-payment data to SetFirstPaymentInfo, which ignores it once a positive
        /// product id is already stored.
        /// </summary>
        public void SetPackagePurchaseItemData(GCPackageCondBuyItemCountAnsPacket packet)
        {
            PackagePurchaseItemDic.Clear();
            if (packet.PurchaseItemList != null)
            {
                foreach (var item in packet.PurchaseItemList)
                {
                    PackagePurchaseItemDic.Add(item.ProductKey, item);
                }
            }

            SetFirstPaymentInfo(packet.FirstPaymentProductId, packet.FirstPaymentTime);
        }

        /// <summary>
        /// Only the first positive product id is kept. Example: a call with id 0 stores 0 and its
        /// time. A later call with 12 overwrites both, and every call after that returns early.
        /// </summary>
        public void SetFirstPaymentInfo(int productId, DateTime paymentTime)
        {
            //이미 첫 결재 정보가 존재하면 정보를 변경하지 않는다.
            if (FirstPaymentProductId > 0)
                return;

            FirstPaymentProductId = productId;
            FirstPaymentTime = paymentTime;
        }

        //상품 관련 함수 초기화 별도만들어서 관리
        public void PrepareSaleDataFunction(SaleDataBase data)
        {
            // Walks each function entry of a sale item. DirectBuyItem entries count only for
            // VIPSHOP items: each StrValue[j] that parses as an int becomes a key in
            // PackageFuncBuyItemCountDic, with Value[j] as its count. PURCHASE_LIMIT_BUY_GOODS
            // registers StrValue[0] in PurchaseLimitBuyGoodsHash, which AddPurchaseLimitBuyGoods
            // checks before counting. All other function types are ignored.
            for (int i = 0; i < data.Function.Count; i++)
            {
                ShopFunctionType type = data.Function[i].Function;
                switch (type)
                {
                    case ShopFunctionType.DirectBuyItem:
                        {
                            // continue moves on to the next function entry of the for loop. A
                            // non-VIP item therefore skips only this entry, and the rest of its
                            // functions are still processed.
                            if (data.ShopType != ShopType.VIPSHOP) continue;
                            for (int j = 0; j < data.Function[i].StrValue.Length; j++)
                            {
                                int itemID = 0;
                                // Strings that fail to parse are skipped. Value is read at the
                                // same index, so it must be at least as long as StrValue.
                                if (int.TryParse(data.Function[i].StrValue[j], out itemID))
                                {
                                    PackageFuncBuyItemCountDic[itemID] = data.Function[i].Value[j];
                                }
                            }
                        }
                        break;
                    case ShopFunctionType.PURCHASE_LIMIT_BUY_GOODS:
                        {
                            // Only the first StrValue is used as the group key, and a key already
                            // in the set is not added again.
                            string s = data.Function[i].StrValue[0];
                            if (!PurchaseLimitBuyGoodsHash.Contains(s))
                                PurchaseLimitBuyGoodsHash.Add(s);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        // 구매 아이템 개수 추가
        public void AddPackageFuncBuyItemCountData(SaleDataBase data)
        {
            // Adds one to the local purchase record for this product key. If no record exists, it
            // creates one with Count 1, the product id, the shop type and the current time.
            if (PackagePurchaseItemDic.ContainsKey(data.ProductKey))
            {
                PackagePurchaseItemDic[data.ProductKey].Count++;
            }
            else
            {
                PurchaseItem purchaseItem = new PurchaseItem();
                purchaseItem.ProductKey = data.ProductKey;
                purchaseItem.ProductId = data.Id;
                purchaseItem.Count = 1;
                purchaseItem.ShopType = data.ShopType;
                purchaseItem.Time = TimeUtil.GetCurrentDateTime();
                PackagePurchaseItemDic[data.ProductKey] = purchaseItem;
            }
        }

        // 구입 아이템 개수
        // 현재 패키지는 PackageItemBuyCount로 상점 종류별 구입 개수 카운팅 
        public void AddPurchaseBuyItemCount(SaleDataBase data)
        {
            // CashShop purchases raise CashItemBuyCount. VIP-shop purchases, and package-shop
            // purchases that GShopHelper.IsVipShopData accepts, raise PackageItemBuyCount. Any
            // other shop type changes neither counter.
            if (ShopType.CashShop == data.ShopType)
                CashItemBuyCount++;
            else if (ShopType.VIPSHOP == data.ShopType ||
                (ShopType.PackageShop == data.ShopType && GShopHelper.IsVipShopData(data)))
                PackageItemBuyCount++;
        }

        public void AddPurchaseLimitBuyGoods(SaleDataBase data)
        {
            // Counts a purchase only when the product key, as a string, was registered earlier by
            // PrepareSaleDataFunction.
            string s = data.ProductKey.ToString();
            if (!PurchaseLimitBuyGoodsHash.Contains(s))
                return;

            Dictionary<string, PurchaseLitmitGoods> d = null;
            var shopTypes = new ShopType[] { ShopType.CashShop, ShopType.CoinShop, ShopType.VIPSHOP };
            // Visits the cash, coin and VIP-shop limit dictionaries in turn. In each one it
            // creates the entry for the key if absent, sets its group to the key, adds one to
            // PurchaseCount and stores the product's own shop type.
            foreach (var st in shopTypes)
            {
                switch (st)
                {
                    case ShopType.CashShop:
                        d = CashPurchaseLimitGoodsDic;
                        break;
                    case ShopType.CoinShop:
                        d = CoinPurchaseLimitGoodsDic;
                        break;
                    case ShopType.VIPSHOP:
                        d = PackagePurchaseLimitGoodsDic;
                        break;
                    default:
                        return;
                }

                if (!d.ContainsKey(s))
                    d[s] = new PurchaseLitmitGoods();

                d[s].PurchaseCountGroup = s;
                d[s].PurchaseCount++;
                d[s].Type = data.ShopType;
            }
        }

        public void SetEndReturnPlayerCheckTime(DateTime time)
        {
            EndReturnPlayerCheckTime = time;
        }

        public void SetNewPlayerCheckTime(DateTime time)
        {
            NewPlayerCheckTime = time;
        }

        public void UpdateLastBoastItemTime()
        {
            // Example: called at 10:00:00, this stores 10:00:03.
            LastBoastItemTime = TimeUtil.GetCurrentDateTime().AddSeconds(3);
        }

        /// <summary>
        /// 랜덤 상점 아이템 데이터 세팅
        /// </summary>
        /// <param name="packet"></param>
        public void SetRandomShopData(M2Share.Packet.CGPacket.GCRandomShopItemListAnsPacket packet)
        {
            // The list is created on first use. A null GoodsList empties the current list.
            // Otherwise the property takes the packet's own list object, so later changes made
            // through either reference show in both.
            if (null == RandomGoodsList)
                RandomGoodsList = new List<RandomGoods>();

            if (null == packet.GoodsList)
                RandomGoodsList.Clear();
            else
                RandomGoodsList = packet.GoodsList;

            // The end time is taken from the packet even when the packet carries no goods.
            RandomGoodsEndTime = packet.RandomGoodsEndUtcTime;
        }

        /// <summary>
        /// 퀘스트 7일 이벤트 상점 아이템 데이터 세팅
        /// </summary>
        /// <param name="packet"></param>
        public void SetQuest7DayEventShopData(M2Share.Packet.CGPacket.GCEventShop7DayItemListAnsPacket packet)
        {
            // Same rule as SetRandomShopData: the list is created on first use, emptied on a null
            // packet list, or else replaced by the packet's list object.
            if (null == Quest7DayEventShopItemList)
                Quest7DayEventShopItemList = new List<Event7DaysShopItem>();

            if (null == packet.ShopItemList)
                Quest7DayEventShopItemList.Clear();
            else
                Quest7DayEventShopItemList = packet.ShopItemList;
        }

        /// <summary>
        /// Deck에 등록된 메인 PC의 클래스ID
        /// 등록되지 않은 경우 가장 Level이 높은 PC의 ID를 리턴
        /// </summary>
        /// <returns></returns>
        public int GetDeckMainPcClassID()
        {
            // A positive PcDbId0 means the deck names a main PC. Its class id comes from
            // PcClassDbIdDic, and that dictionary's indexer throws if SetServerBasicData never
            // loaded this db id. DeckData must be non-null before this call.
            if (DeckData.PcDbId0 > 0)
            {
                return PcClassDbIdDic[DeckData.PcDbId0];
            }

            return GetHighestPcClassID();
        }

        /// <summary>
        /// Deck에 등록된 메인 PC의 DbID
        /// 등록되지 않은 경우 가장 Level이 높은 PC의 DbId를 리턴
        /// </summary>
        public long GetDeckMainPcDbId()
        {
            // Same rule as GetDeckMainPcClassID, but it returns the db id itself and falls back to
            // GetHighstPcDbID.
            if (DeckData.PcDbId0 > 0)
                return DeckData.PcDbId0;

            return GetHighstPcDbID();
        }

        /// <summary>
        /// 가장 Level 높은 ClassID를 리턴
        /// </summary>
        /// <returns></returns>
        public int GetHighestPcClassID()
        {
            // Linear scan that keeps the first class, in enumeration order, with a strictly higher
            // level. Example: levels 10, 25, 25 pick the first 25. An empty dictionary, or one
            // where every level is 0 or less, returns 0.
            int highestLevel = 0;
            int highestClass = 0;
            var itr = PcClassDic.GetEnumerator();
            while (itr.MoveNext())
            {
                var pcLevel = (int)itr.Current.Value.Level;
                if (pcLevel > highestLevel)
                {
                    highestLevel = pcLevel;
                    highestClass = itr.Current.Key;
                }
            }
            return highestClass;
        }

        /// <summary>
        /// 가장 Level 높은 DbID를 리턴
        /// </summary>
        /// <returns></returns>
        public long GetHighstPcDbID()
        {
            // Same scan as GetHighestPcClassID, but it records the winning PcClassData's DbId. It
            // returns 0 when no class rises above level 0.
            int highestLevel = 0;
            long highestDbId = 0;
            var itr = PcClassDic.GetEnumerator();
            while (itr.MoveNext())
            {
                var pcLevel = (int)itr.Current.Value.Level;
                if (pcLevel > highestLevel)
                {
                    highestLevel = pcLevel;
                    highestDbId = itr.Current.Value.DbId;
                }
            }
            return highestDbId;
        }

        /// <summary>
        /// 덱에 등록된 MainPC의 ClassData를 리턴
        /// 없으면 null
        /// </summary>
        /// <returns></returns>
        public PcClassData GetDeckMainPcClassData()
        {
            // Returns null when the chosen class id is not in PcClassDic, for example the 0 that
            // an empty class roster produces.
            int classId = GetDeckMainPcClassID();
            if (PcClassDic.ContainsKey(classId))
            {
                return PcClassDic[classId];
            }

            return null;
        }

        /// <summary>
        /// Converts the server deck id into DeckData through the other overload. A null deckId
        /// keeps the current deck. Either way, CheckDeckData leaves DeckData non-null afterwards.
        /// </summary>
        public void SetDeckData(DeckId deckId)
        {
            if (null != deckId)
            {
                SetDeckData(new DeckData(deckId.PcDbIdMain, deckId.PcDbIdSub0, deckId.PcDbIdSub1, deckId.NpcIdList));
            }

            CheckDeckData();
        }

        public void SetDeckData(DeckData deckData)
        {
            // A null argument keeps the existing deck instead of clearing it.
            if (null != deckData)
            {
                DeckData = deckData;
            }

            CheckDeckData();
        }

        /// <summary>
        /// Runs after every SetDeckData call. If no deck exists, it logs an error and creates one
        /// holding the highest-level PC's db id. That id is 0 while PcClassDic is still empty.
        /// </summary>
        private void CheckDeckData()
        {
            if (null == DeckData)
            {
                Debug.LogError("덱데이터가 없습니다.");
                //임시처리(강제로 생성)
                DeckData = new DeckData();
                DeckData.AddPcDbDeck(GetHighstPcDbID());
            }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The clone shares every dictionary, list and other
        /// reference with this instance, so changing a collection through one shows in the other;
        /// only value-typed fields are separate.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Pc, 소환수 전투력 계산
        /// </summary>
        public void UpdateAllCombatPower()
        {
            // Recomputes combat power for every PC class and then every NPC, passing the same two
            // arguments to each UpdateCombatPower call.
            List<PcClassData> pcClassData = PcClassDic.List;
            for (int i = 0; i < pcClassData.Count; i++)
                pcClassData[i].UpdateCombatPower(false, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);

            List<NpcClassData> npcClassData = NpcDic.List; 
            for (int i = 0; i < npcClassData.Count; i++)
                npcClassData[i].UpdateCombatPower(false, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
        }

        public void ClearEventKeyInfoExceptRefillTypeMin()
        {
            // Walks every Event_Key table row and skips those whose REFILL_TYPE parses to MIN or
            // REFILL_TYPE_FIX. For each remaining row, it finds the Item row named by the row's
            // key. It then stores a new EventKeyData for that item's ID, with 0 as the second
            // argument, replacing or adding the entry. EventKeyDic entries for the skipped refill
            // types are left unchanged.
            var itr = M2TableDB.Event_Key.rowsByKEY_ITEM.GetEnumerator();
            while (itr.MoveNext())
            {
                var eventKeyData = itr.Current.Value;
                RefillType refillType = eventKeyData.REFILL_TYPE.ToEnumFast<RefillType>();
                if (RefillType.MIN == refillType || RefillType.REFILL_TYPE_FIX == refillType)
                    continue;

                var itemData = M2TableDB.Item.GetDataByNAME(itr.Current.Key);
                EventKeyDic[itemData.ID] = new EventKeyData(itemData.ID, 0);
            }
        }
        #endregion

    }
}
