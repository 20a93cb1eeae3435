/*
 * Runs the party-setting page for every kind of stage. Each nested page-data class carries a spot
 * id, stage id and stage type. SetPageData uses the stage type to pick a controller component,
 * creating it on first use and caching it. The controller then supplies the title, the slot
 * layouts, the bottom buttons and the start checks. Info slots are stacked into two left-hand
 * columns and registered in two dictionaries keyed by INFO_SLOT_TYPE. Character picks flow through
 * the currently selected slot into PartySettingCharList and RefreshInfoSlot. SetPageData must run
 * before OnPostEnable, because Initialze calls the controller without a null check.
 */
using SytaVia;
using M2Client;
using M2Network;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using M2;
using BattlePlayerInfo = M2Client.BattlePlayerInfo;

/// <summary>
/// Page component shared by all stage types. Per-type behaviour lives in the controller that
/// SetPageData attaches to the same GameObject, so members here mostly lay out slots, gather
/// selections and forward to that controller.
/// </summary>
public class PagePartySetting : PageViewWithPageWindow
{
    public enum CHECK_START_STAGE_TYPE
    {
        NONE,
        BUFF_COST,
        EMPTY_MIAN_PC_CLASS,
        PC_CLASS_SKILL_TREE,
        COST,
        EVENT_KEY,
        GUILD,
        GUILD_LEVEL,
        CALCUL_STAGE_TIME,
        AP,
        ALREADY_MATCHING,
        DISPATCH_POWER_CHECK,
        DISPATCH_CHECK,
        WORLD_BOSS_TIME_CHECK,
    }

    public enum CHECK_START_STAGE_ASK_TYPE
    {
        NONE,
        EMPTY_PC_CLASS,
        NPC_DISADVENTAGE_ATTRIBUTE,
        INVENTORY,
        NPC_STORAGE,
        LOW_COMBAT_POINT,
    }

    /// <summary>
    /// Keys both slot dictionaries and tags every info slot. SetAutoSettingParty sorts slots by the
    /// numeric value of this enum, so PC_CLASS (1) is filled before NPC (2). Reordering members
    /// therefore changes the auto-fill order and the meaning of any stored values.
    /// </summary>
    public enum INFO_SLOT_TYPE
    {
        NONE,
        PC_CLASS,
        NPC,
        GUILD_NPC,
        NPC_DISPATCH,
        GUILD_NPC_DISPATCH,
        WORLDBOSS_NPC,
        PARTY_BUFF,
        DIFFICULTY_TOP,
        DIFFICULTY_DOWN,
        COMBAT_POWER_TOP,
        COMBAT_POWER_DOWN, //전투력.
        PARTY_PLUS_BUFF,
        TEAM_PVP_1,
        TEAM_PVP_2,
        TEAM_PVP_3,
        TEAM_PVP_4,
        TEAM_PVP_ASYNC,
        DISPATCH_REWARD,
    }

    /// <summary>
    /// Passed to CheckGameStartByFunc. AUTO_BATTLE calls the controller's BattleStageStart
    /// directly. Every other value first runs the controller's CheckStageStartAsk coroutine.
    /// </summary>
    public enum BATTLE_FUNC_TYPE
    {
        NONE, //스테이지 시작
        AUTO_BATTLE, //오토배틀로 스테이지 시작.
        TEAM_MATCH,
        INDIVIDUAL_MATCH,
    }
    public enum BOTTOM_OBJECT_TYPE
    {
        NONE,
        ITEM_INVENTORY,
        COIN_SHOP,
        RANKING,
        CHARACTER,
        INSTANT_CLEAR,
        AUTO_PARTY,
        AUTO_START,
        START,
        START_DISPATCH,
        START_PVP_ASNYC,
        TEAM_PVP_READY,
        REALTIME_PVP_MATCH,
        TEAM_PVP_AUTO_MATCH,
        TEAM_PVP_INVITE,
        START_LABEL,
        OFFLINE_BATTLE,
    }

   
    /// <summary>
    /// Basic page data for a spot and stage. The stage type is derived from the stage id through
    /// GStageHelper, so callers supply only the two ids.
    /// </summary>
    public class PageData : PageBaseData, IPartyPageData
    {
        public PageData(int spotId, int stageId) : base(UIPageKind.Page_PartySetting)
        {
            SpotId = spotId;
            StageId = stageId;
            StageType = GStageHelper.GetStageTypeByStageId(StageId);
        }

        public int SpotId { get; private set; }
        public int StageId { get; private set; }
        public SytaVia.StageType StageType { get; private set; }       
    }

    //땅따먹기.
    public class LandEventPageData : PageBaseData, IPartyPageData
    {
        /// <summary>
        /// Land-event page data. Both constructors set SpotId to 0 and resolve StageId and
        /// StageType from the land table rather than taking them from the caller.
        /// </summary>
        public M2Int64 LandOwnerId;
        public int LandTableId;
        public int LandEventLevel;
        public long LandEventSequence;
        public SpawnEventType LandEventSpawnEventType;

        /// <summary>
        /// Finds the Land table row by id, then the Stage row whose name matches that row's STAGE
        /// value. StageType comes from the resulting stage id. A table id that matches no row makes
        /// land_Data or stage_Data whatever the table lookup returns for a miss, and the next
        /// member access uses it directly.
        /// </summary>
        public LandEventPageData(long ownerId, int landTableId, int landEventLevel, SytaVia.SpawnEventType landEventSpawnEventType, long landEventSequence) : base(UIPageKind.Page_PartySetting)
        {
            LandOwnerId = ownerId;
            LandEventSequence = landEventSequence;
            LandEventLevel = landEventLevel;
            LandEventSpawnEventType = landEventSpawnEventType;
            LandTableId = landTableId;
            var land_Data = M2TableDB.Land.GetDataByID(landTableId);
            var stage_Data = M2TableDB.Stage.GetDataByNAME(land_Data.STAGE);

            SpotId = 0;
            StageId = (int)stage_Data.ID;
            StageType = GStageHelper.GetStageTypeByStageId(StageId);
        }

        /// <summary>
        /// Builds the same data from a LandEventData. The event type is converted through
        /// GStageHelper.GetSpawnEventType, the table id is cast to int, and the stage is resolved
        /// through the Land and Stage tables as in the other constructor.
        /// </summary>
        public LandEventPageData(long ownerId, LandEventData landData) : base(UIPageKind.Page_PartySetting)
        {
            LandOwnerId = ownerId;
            LandEventSequence = landData.LandEventSequence;
            LandEventLevel = landData.EventLevel;
            LandEventSpawnEventType = GStageHelper.GetSpawnEventType(landData.EventType);
            LandTableId = (int)landData.LandTableId;
            var land_Data = M2TableDB.Land.GetDataByID(LandTableId);
            var stage_Data = M2TableDB.Stage.GetDataByNAME(land_Data.STAGE);

            SpotId = 0;
            StageId = (int)stage_Data.ID;
            StageType = GStageHelper.GetStageTypeByStageId(StageId);
        }

        public int SpotId { get; private set; }
        public int StageId { get; private set; }
        public SytaVia.StageType StageType { get; private set; }
    }

    /// <summary>
    /// Town-battle page data. The constructor is private, so instances come only from the three
    /// factories. StageType is always TOWNBATTLE, and SpotId and StageId stay at their default of
    /// 0.
    /// </summary>
    public class TownBattlePageData : PageBaseData, IPartyPageData
    {
        public long TargetPcDbId;
        /// <summary>
        /// Stays DateTime.MinValue unless CreateRevengeData supplies a history time, so normal and
        /// practice data carry MinValue here.
        /// </summary>
        public DateTime RevengeTargetHistoryTime = DateTime.MinValue;

        TownBattlePageData(TownBattleType type) : base(UIPageKind.Page_PartySetting)
        {
            StageType = SytaVia.StageType.TOWNBATTLE;
            TownBattleType = type;
        }

        public int SpotId { get; private set; }
        public int StageId { get; private set; }
        public SytaVia.StageType StageType { get; private set; }
        public TownBattleRevengeType RevengeType { get; private set; }
        public TownBattleType TownBattleType { get; private set; }
        
        /// <summary>
        /// Returns a TUTORIAL battle until the tutorial system reports the town-battle tutorial as
        /// cleared, and a NORMAL battle after that.
        /// </summary>
        public static TownBattlePageData CreateNormalData()
        {
            if( GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial() == false )
                return new TownBattlePageData(TownBattleType.TUTORIAL);

            return new TownBattlePageData(TownBattleType.NORMAL);
        }

        /// <summary>
        /// Revenge data records the target character db id, the revenge type and the history time.
        /// All three are set after construction through the private setters.
        /// </summary>
        public static TownBattlePageData CreateRevengeData(long targetPcDbId, TownBattleRevengeType revengeType, DateTime revengeTargetHistoryTime)
        {
            TownBattlePageData revenge = new TownBattlePageData(TownBattleType.REVENGE);
            revenge.TargetPcDbId = targetPcDbId;
            revenge.RevengeType = revengeType;
            revenge.RevengeTargetHistoryTime = revengeTargetHistoryTime;

            return revenge;
        }

        /// <summary>
        /// Practice data sets only the target id. RevengeType keeps its default value and the
        /// history time stays MinValue.
        /// </summary>
        public static TownBattlePageData CreatePracticeData( long targetPcDbId )
        {
            TownBattlePageData practice = new TownBattlePageData(TownBattleType.PRACTICE);
            practice.TargetPcDbId = targetPcDbId;
            return practice;
        }
    }

    //실시간 PVP배틀 전용 페이지 데이터.
    public class RealTimeBattlePageData : PageBaseData, IPartyPageData
    {
        /// <summary>
        /// The constructor is private, so RealTimeBattlePageData is built only through
        /// CreateRealtimeData.
        /// </summary>
        RealTimeBattlePageData()
            : base(UIPageKind.Page_PartySetting)
        {
            SpotId = 0;
        }

        /// <summary>
        /// Maps the room's RealtimeMatchType to a StageType, for example TEAM_PVP_3VS3 to
        /// StageType.TEAM_PVP_3VS3. It returns null, after logging an error, when the room info is
        /// null or the match type is not one of PVP, TEAM_PVP, TEAM_PVP_3VS3 or TEAM_RAID. Callers
        /// must handle a null result before passing it to SetPageData.
        /// </summary>
        public static RealTimeBattlePageData CreateRealtimeData(PartyPlayRoomDataInfo partyPvpRoomDataInfo)
        {
            if (partyPvpRoomDataInfo == null)
            {
                Debug.LogError("partyPvpRoomData is null.");
                return null;
            }

            StageType stageType;
            switch (partyPvpRoomDataInfo.RealtimeMatchType)
            {
                case RealtimeMatchType.PVP:
                    stageType = StageType.PVP;
                    break;

                case RealtimeMatchType.TEAM_PVP:
                    stageType = StageType.TEAM_PVP;
                    break;

                case RealtimeMatchType.TEAM_PVP_3VS3:
                    stageType = StageType.TEAM_PVP_3VS3;
                    break;

                case RealtimeMatchType.TEAM_RAID:
                    stageType = StageType.TEAM_RAID;
                    break;

                default:
                    Debug.LogError("partyPvpRoomData.RealtimeMatchType is invalid.");
                    return null;
            }

            var realTimeBattlePageData = new RealTimeBattlePageData();
            realTimeBattlePageData.StageType = stageType;
            realTimeBattlePageData.StageId = partyPvpRoomDataInfo.StageId;
            // The page data holds a reference to the caller's room info object rather than a copy.
            realTimeBattlePageData.RealTimeBattleInfoData = partyPvpRoomDataInfo;
            return realTimeBattlePageData;
        }

        public int SpotId { get; private set; }
        public int StageId { get; private set; }
        public SytaVia.StageType StageType { get; private set; }
        /// <summary>
        /// Not set by CreateRealtimeData, so it stays 0 unless a caller assigns it afterwards.
        /// </summary>
        public long TargetId;
        public PartyPlayRoomDataInfo RealTimeBattleInfoData = null;
    }

    public class PracticePvPPageData : PageBaseData, IPartyPageData
    {
        PracticePvPPageData(int stageId) : base(UIPageKind.Page_PartySetting)
        {
            StageId = stageId;
            StageType = StageType.PRACTICE_PVP;
        }

        /// <summary>
        /// Stores the given list and player info by reference. Later changes the caller makes to
        /// objectInfoList are visible through BattleObjectInfoList.
        /// </summary>
        public static PracticePvPPageData CreatePracticePVPData(int stageId, List<BattleObjectInfo> objectInfoList, SytaVia.BattlePlayerInfo playerInfo)
        {
            var data = new PracticePvPPageData(stageId);
            data.BattleObjectInfoList = objectInfoList;
            data.TargetBattlePlayerInfo = playerInfo;

            return data;
        }

        public List<BattleObjectInfo> BattleObjectInfoList { get; private set; }
        public SytaVia.BattlePlayerInfo TargetBattlePlayerInfo { get; private set; }
        public int SpotId { get; private set; }
        public int StageId { get; private set; }
        public SytaVia.StageType StageType { get; private set; }
    }

    public class AsyncBattlePageData : PageBaseData, IPartyPageData
    {
        AsyncBattlePageData() : base(UIPageKind.Page_PartySetting) 
        {
            SpotId = 0;
        }

        // 비동기 PVP 데이터를 생성.
        static AsyncBattlePageData CreateAsyncData( int stageId, StageType stageType )
        {
            // Shared builder behind the two public async-PvP factories. SpotId is always 0 for
            // async battles.
            var data = new AsyncBattlePageData();
            data.SpotId = 0;
            data.StageId = stageId;
            data.StageType = stageType;
            return data;
        }

        /// <summary>
        /// Looks up the stage named by the shared config's ASYNC_1VS1_PVP entry. The 1vs1 variant
        /// is tagged StageType.TEAM_PVP_ASYNC, which SetPageData routes to
        /// PagePartySettingAsyncPvpController.
        /// </summary>
        public static AsyncBattlePageData CreateAsyncPvP1Data()
        {
            var stageData = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_1VS1_PVP);
            M2Int stageId = stageData.ID;
            return CreateAsyncData((int)stageId, StageType.TEAM_PVP_ASYNC);
        }

        /// <summary>
        /// Same lookup for ASYNC_3VS3_PVP. It is tagged TEAM_PVP_3VS3_ASYNC, which selects
        /// PagePartySettingAsyncTeamPvpController.
        /// </summary>
        public static AsyncBattlePageData CreateAsyncPvP3Data()
        {
            var stageData = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_3VS3_PVP);
            M2Int stageId = stageData.ID;
            return CreateAsyncData((int)stageId, StageType.TEAM_PVP_3VS3_ASYNC);
        }

        public int SpotId { get; private set; }
        public int StageId { get; private set; }
        public SytaVia.StageType StageType { get; private set; }
    }

    public class DispatchPageData : PageBaseData, IPartyPageData
    {
        /// <summary>
        /// Dispatch pages have no stage. StageId is 0 and StageType is NPC_DISPATCH, so the
        /// dispatch is identified only by DispatchTableId and DispatchIndex.
        /// </summary>
        DispatchPageData() 
            : base(UIPageKind.Page_PartySetting)
        {
            SpotId = 0;
            StageId = 0;
            StageType = StageType.NPC_DISPATCH;
        }
        
        public static DispatchPageData CreateDispatchData(int dispatchTableId, int dispatchIndex)
        {
            var data = new DispatchPageData();            
            data.DispatchIndex = dispatchIndex;
            data.DispatchTableId = dispatchTableId;

            return data;
        }        

        /// <summary>
        /// Re-dispatch data also carries the NPC db ids from an earlier dispatch. The given list
        /// replaces the default empty list by reference.
        /// </summary>
        public static DispatchPageData CreateReDispatchData(List<long> list, int dispatchTableId, int dispatchIndex)
        {
            var data = new DispatchPageData();
            data.DispatchIndex = dispatchIndex;
            data.DispatchTableId = dispatchTableId;
            data.DispatchNpcDbIdList = list;

            return data;
        }

        public int SpotId { get; private set; }
        public int StageId { get; private set; }
        public SytaVia.StageType StageType { get; private set; }

        public int DispatchIndex;
        public int DispatchTableId;
        /// <summary>
        /// Defaults to an empty list, so data built by CreateDispatchData has a non-null, empty NPC
        /// list.
        /// </summary>
        public List<long> DispatchNpcDbIdList = new List<long>();
    }

    public class WorldBossPageData : PageBaseData, IPartyPageData
    {
        /// <summary>
        /// Reads Player.Instance.WorldBossOpenStageId when the data is constructed. A world-boss
        /// stage that opens later is not reflected in an already-built instance.
        /// </summary>
        public WorldBossPageData()
            : base(UIPageKind.Page_PartySetting)
        {
            SpotId = 0;
            StageId = Player.Instance.WorldBossOpenStageId;
            StageType = StageType.WORLDBOSS;
        }

        public int SpotId { get; private set; }
        public int StageId { get; private set; }
        public SytaVia.StageType StageType { get; private set; }
    }

    public class RankRobBattlePageData : PageBaseData, IPartyPageData
    {
        RankRobBattlePageData() : base(UIPageKind.Page_PartySetting)
        {
            SpotId = 0;
        }

        /// <summary>
        /// Private builder. The public overload fixes the stage to the shared config's
        /// ASYNC_RANK_ROB stage and the type to RANK_ROB.
        /// </summary>
        static RankRobBattlePageData CreateRankRobData(int stageId, StageType stageType, int targetRank, DateTime targetKeepTime)
        {
            var data = new RankRobBattlePageData();
            data.SpotId = 0;
            data.StageId = stageId;
            data.StageType = stageType;
            data.TargetRank = targetRank;
            data.TargetKeepTime = targetKeepTime;
            return data;
        }

        /// <summary>
        /// The target rank and keep time are stored unchanged. SetAutoSettingParty treats RANK_ROB
        /// specially and fills slots from the player's deck instead of a saved party.
        /// </summary>
        public static RankRobBattlePageData CreateRankRobData(int targetRank, DateTime targetKeepTime)
        {
            var stageData = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_RANK_ROB);
            M2Int stageId = stageData.ID;
            return CreateRankRobData((int)stageId, StageType.RANK_ROB, targetRank, targetKeepTime);
        }

        public int SpotId { get; private set; }
        public int StageId { get; private set; }
        public SytaVia.StageType StageType { get; private set; }

        public int TargetRank { get; private set; }
        public DateTime TargetKeepTime { get; private set; }
    }

    public class GuildWarBattlePageData : PageBaseData, IPartyPageData
    {
        public GuildWarBattlePageData() : base(UIPageKind.Page_PartySetting)
        {
        }

        /// <summary>
        /// SpotId holds the guild-war place id. AGIT_ATTACK maps to GUILD_WAR_OFFENCE and
        /// AGIT_DEFENCE to GUILD_WAR_DEFENCE, and any other match type returns null without
        /// logging. The deck list is stored by reference.
        /// </summary>
        public static GuildWarBattlePageData CreateGuildWarData(int placeId, int stageId, RealtimeMatchType matchType, List<GuildWarDeck> deckList, bool enterParty)
        {
            StageType stageType;

            switch (matchType)
            {
                case RealtimeMatchType.AGIT_ATTACK:
                    stageType = StageType.GUILD_WAR_OFFENCE;
                    break;

                case RealtimeMatchType.AGIT_DEFENCE:
                    stageType = StageType.GUILD_WAR_DEFENCE;
                    break;

                default:
                    return null;
            }

            var pageData = new GuildWarBattlePageData();
            pageData.SpotId = placeId;
            pageData.StageType = stageType;
            pageData.StageId = stageId;
            pageData.DeckList = deckList;
            pageData.EnterParty = enterParty;
            return pageData;
        }

        public int SpotId { get; private set; }
        public int StageId { get; private set; }
        public SytaVia.StageType StageType { get; private set; }

        public List<GuildWarDeck> DeckList;

        public bool EnterParty;
    }


    /// <summary>
    /// Current stage type. It is reset to NORMAL by ResetData and overwritten from the page data in
    /// SetPageData. It chooses the controller, the saved-party type and the team-PvP-only behaviour
    /// such as leave messages and guild invites.
    /// </summary>
    public StageType mStageType = StageType.NORMAL;
    public UILabel StageName;

    public GameObject BossAttributeRoot;                // 보스스테이지일때.
    public UILabel BossAttributeLabel;
    public UISprite StageBossAttribute;
    public UIEventListener BossAttriListener;

    /// <summary>
    /// 선택한 내용을 저장하는 리스트.
    /// </summary>
    public UIPartySettingCharList PartySettingCharList;

    /// <summary>
    /// Origin and container for the left-top slot column. SetLeftInfo offsets each slot from
    /// LeftTopInfoStartPos.localPosition under LeftTopInfoSlotWidget, and the widget's height is
    /// then set to the stacked height.
    /// </summary>
    public Transform LeftTopInfoStartPos;
    public UIWidget LeftTopInfoSlotFullsizeWidget;
    public UIWidget LeftTopInfoSlotWidget;
    public UISprite LeftTopInfoSlotBackground;

    /// <summary>
    /// Same arrangement for the left-bottom column. When that column is non-empty, its height is
    /// subtracted from the top column's full height.
    /// </summary>
    public Transform LeftBottomInfoStartPos;
    public UIWidget LeftBottomInfoSlotWidget;
    public UISprite LeftBottomInfoSlotBackground;
    /// <summary>
    /// 잡템(Item 아이템)인벤토리 버튼
    /// </summary>
    public UIEventListener ItemInventoryListener;
    public UIIndicator ItemInventoryIndicator;
    /// <summary>
    /// 코인상점 버튼
    /// </summary>
    public UIEventListener CoinShopListener;
    /// <summary>
    /// 매달방식 버튼. (실시간전용)
    /// </summary>
    public UIEventListener RankingListener;
    /// <summary>
    /// 캐릭터버튼.
    /// </summary>
    public UIEventListener CharacterListener;
    public UIIndicator CharacterIndicator;
    /// <summary>
    /// 자동대형 버튼.
    /// </summary>
    public UIEventListener AutoPartySetListener;
    public GameObject AutoPartySetIndicator;
    /// <summary>
    /// 자동전투 버튼.
    /// </summary>
    public UIEventListener AutoStartListener;
    /// <summary>
    /// Not serialized by Unity. OnDisable despawns it through UIMgr.DespawnFocusFx by reference.
    /// </summary>
    [NonSerialized]
    public UIFocusFx StartListenerFx;

    /// <summary>
    /// 출발 버튼.
    /// </summary>
    public UIEventListener DispatchStartListener;
    /// <summary>
    /// StageClearLevel이 1이상일때(1~2별) 활성화되는 버튼.
    /// </summary>
    public UIEventListener InstantClearListener;
    public UILabel InstantClearCount;
    /// <summary>
    /// 출발 라벨 (이벤트스테이지일때)
    /// </summary>
    public UILabel StartLabel;
    public UIEventListener StartLabelListener;
    /// <summary>
    /// 스테이지 출발하기.
    /// </summary>
    public UIGoodsPointButton StartGoodsPointButton;

    /// <summary>
    /// 준비완료버튼. (실시간 TeamPvp전용)
    /// </summary>
    public UIGoodsPointButton ReadyGoodsPointButton;
    /// <summary>
    /// 미리보기로 대전상대 찾기. 매칭.
    /// </summary>
    public UIGoodsPointButton MatchGoodsPointButton; // 실행

    /// <summary>
    /// 즉시대전상대 찾기. (실시간 TeamPvp전용)
    /// </summary>
    public UIGoodsPointButton AutoMatchGoodsPoint;

    public UIGoodsPointButton StartPvPAsyncGoodsPoint;

    /// <summary>
    /// 초대버튼.
    /// </summary>
    public UIEventListener InviteListener;
    /// <summary>
    /// 길드 초대버튼.
    /// </summary>
    public UIEventListener GuildInviteListener;

    /// <summary>
    /// 오프라인 배틀 버튼.
    /// </summary>
    public UIEventListener OfflineBattleListener;

    /// <summary>
    /// 현재 선택 중인 내용.
    /// </summary>
    [NonSerialized]
    public int StageId;
    /// <summary>
    /// SpotId and StageId are copied from IPartyPageData in SetPageData and zeroed by ResetData.
    /// They are passed to every slot's Initalize and to the instant-clear and offline-battle pages.
    /// </summary>
    [NonSerialized]
    public int SpotId;

    private bool AutoFriendEnable = false;

    public GameObject DisadvantageAttrInfo;

    /// <summary>
    /// The slot whose selection list currently drives PartySettingCharList. It is null until
    /// SelectCharListInfoSlotCharSlot runs, and RefreshInfoSlot and the add or remove handlers do
    /// nothing while it is null.
    /// </summary>
    private UIPartySettingCharListSlot mSelectCharListInfoSlot;

    /// <summary>
    /// 현재 선택한 List의 타입(캐릭터, 펫, 스킬)
    /// </summary>
    public INFO_SLOT_TYPE SelectCharListType;

    /// <summary>
    /// 파티정보.
    /// </summary>
    public PartySettingInfoData PartySettingInfoSaveData = new PartySettingInfoData();
    
    /// <summary>
    /// 파티셋팅 컨트롤러.
    /// </summary>
    private PagePartySettingBaseController mPartySettingController;
    
    /// <summary>
    /// Set from the controller's SetBestAttribute in Initialze, before any slot is laid out, so
    /// AddInfoSlot passes the current value to every slot's Initalize.
    /// </summary>
    private SytaVia.ClassAttribute mStageBossAttribute = SytaVia.ClassAttribute.NONE;

    /// <summary>
    /// Every info slot, char-list slots included, keyed by type. Slot objects persist across
    /// openings: AddInfoSlot reuses the existing entry for a type, so each prefab is instantiated
    /// at most once per type.
    /// </summary>
    private Dictionary<INFO_SLOT_TYPE, UIPartySettingInfoSlot> mInfoSlotList = new Dictionary<INFO_SLOT_TYPE, UIPartySettingInfoSlot>();
    /// <summary>
    /// The subset of mInfoSlotList whose slots hold selectable character lists. It is the set
    /// walked by auto-fill, saving and selection.
    /// </summary>
    public Dictionary<INFO_SLOT_TYPE, UIPartySettingCharListSlot> CharListInfoSlotDic = new Dictionary<INFO_SLOT_TYPE, UIPartySettingCharListSlot>();

    /// <summary>
    /// One controller component per stage type, added to this GameObject on first use. SetPageData
    /// disables the cached ones and enables only the current type's controller.
    /// </summary>
    private Dictionary<StageType, PagePartySettingBaseController> mPartySettingControllerDic = new Dictionary<StageType, PagePartySettingBaseController>();

    /// <summary>
    /// Team-PvP member slots in member order. IsFullSlot and IsAlreadyMember check only the first N
    /// entries, where N is the realtime member count for the stage type.
    /// </summary>
    INFO_SLOT_TYPE[] mTeamPvpSlotList = { INFO_SLOT_TYPE.TEAM_PVP_1, INFO_SLOT_TYPE.TEAM_PVP_2, INFO_SLOT_TYPE.TEAM_PVP_3, INFO_SLOT_TYPE.TEAM_PVP_4 };

    /// <summary>
    /// Slot types offered a first selection by InitSelectCharListInfoSlot, visited in this array's
    /// order.
    /// </summary>
    INFO_SLOT_TYPE[] mFirstSelectSlotTypeList = { INFO_SLOT_TYPE.NPC, INFO_SLOT_TYPE.PC_CLASS, INFO_SLOT_TYPE.NPC_DISPATCH, INFO_SLOT_TYPE.WORLDBOSS_NPC, INFO_SLOT_TYPE.TEAM_PVP_ASYNC };

    /// <summary>
    /// Time.unscaledTime after which the guild-invite button is re-enabled. It starts at 0, so
    /// Update enables the button from the first frame it is active.
    /// </summary>
    float mNextGuildInviteTime;
    
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_PartySetting;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // Clears the previous stage's ids and type first. Page data that does not implement
        // IPartyPageData therefore opens as NORMAL with spot and stage 0.
        ResetData();

        var partyPageData = pageData as IPartyPageData;
        if (partyPageData != null)
        {
            SpotId = partyPageData.SpotId;
            StageId = partyPageData.StageId;
            mStageType = partyPageData.StageType;
        }

        // Disables every cached controller whose stage type appears in M2Util.StageTypeList, so
        // only the one chosen below stays enabled.
        for (int i=0; i<M2Util.StageTypeList.Count; i++)
        {
            if (mPartySettingControllerDic.ContainsKey(M2Util.StageTypeList[i]) == false)
                continue;
            if (mPartySettingControllerDic[M2Util.StageTypeList[i]] == null)
                continue;
            mPartySettingControllerDic[M2Util.StageTypeList[i]].enabled = false;
        }
        // Looks in the cache first. A controller created by an earlier opening of the same stage
        // type is reused rather than added again.
        mPartySettingController = null;
        if( mPartySettingControllerDic.ContainsKey(mStageType) == true )
            mPartySettingController = mPartySettingControllerDic[mStageType];

        if( mPartySettingController == null )
        {
            // Creates the controller on first use of a stage type. TEAM_PVP, TEAM_RAID and
            // TEAM_PVP_3VS3 each get their own PagePartySettingRealtimeTeamPvpController
            // component. Guild-war offence and defence share the guild-war controller type.
            switch (mStageType)
            {
                case StageType.NORMAL:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingNormalController>();
                    break;

                case StageType.EVENT:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingEventController>();
                    break;

                case StageType.EPICHERO:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingEpicHeroController>();
                    break;

                case StageType.EVENT_GUILD:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingEventGuildController>();
                    break;

                case StageType.LANDEVENT:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingLandEventController>();
                    break;

                case StageType.PVP:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingRealtimePvpController>();
                    break;

                case StageType.TEAM_PVP:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingRealtimeTeamPvpController>();
                    break;
                

                case StageType.TEAM_PVP_ASYNC:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingAsyncPvpController>();
                    break;

                case StageType.TEAM_PVP_3VS3_ASYNC:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingAsyncTeamPvpController>();
                    break;

                case StageType.PRACTICE_PVP:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingPracticePVPController>();
                    break;

                case StageType.TEAM_RAID:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingRealtimeTeamPvpController>();
                    break;

                case StageType.ABYSS_TOWER:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingAbyssTowerController>();
                    break;

                case StageType.TOWNBATTLE:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingTownBattleController>();
                    break;
                

                case StageType.TEAM_PVP_3VS3:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingRealtimeTeamPvpController>();
                    break;

                case StageType.CHALLENGE_SCENARIO:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingScenarioController>();
                    break;

                case StageType.NPC_DISPATCH:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingDispatchController>();
                    break;

                case StageType.WORLDBOSS:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingWorldBossController>();
                    break;

                case StageType.RANK_ROB:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingRankRobController>();
                    break;

                case StageType.GUILD_WAR_OFFENCE:
                case StageType.GUILD_WAR_DEFENCE:
                    mPartySettingController = gameObject.AddComponent<PagePartySettingGuildWarController>();
                    break;

                default:
                    Debug.LogErrorFormat("스테이지타입에 대한 파티셋팅페이지가 없습니다. {0}", mStageType);
                    break;
            }       
            
        }

        // Caches the controller under the current type. SetPage must run before
        // SetPageControllerData so the controller holds this page when it processes the data.
        mPartySettingControllerDic[mStageType] = mPartySettingController;
        mPartySettingController.enabled = true;        
        mPartySettingController.SetPage(this);

        mPartySettingController.SetPageControllerData(pageData);        
    }

    /// <summary>
    /// Close button and tap outside the page both go through OnClickClose, so the team-PvP leave
    /// notice shows in either case.
    /// </summary>
    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return OnClickClose;
        }
    }

    public override UIEventListener.VoidDelegate GetDisableAreaDelegate()
    {
        return OnClickClose;
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        get
        {
            // A new array is built on every read. It lists the help pages offered from this page,
            // covering party stages, PvP, town battle, async PvP and raid.
            return new UIWebHelpKind[] { UIWebHelpKind.GUIDE_PARTY_STAGE_01, UIWebHelpKind.GUIDE_PVP_01, UIWebHelpKind.GUIDE_PVP_02, UIWebHelpKind.GUIDE_TOWNBATTLE_READY,
                                         UIWebHelpKind.GUIDE_PVP_1VS1_ASYNC_01, UIWebHelpKind.GUIDE_PVP_3VS3_ASYNC_01, UIWebHelpKind.GUIDE_RAID_01};
        }
    }

    void Awake()
    {
        // Each goods-point button gets the POINTLABEL layout once, before any controller decides
        // which buttons to show.
        AutoMatchGoodsPoint.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        StartGoodsPointButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        ReadyGoodsPointButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        MatchGoodsPointButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        StartPvPAsyncGoodsPoint.Init(UIGoodsPointButton.LabelType.POINTLABEL);

        ESCHandler.SetESCHandler(gameObject, HandleESC);

        // Packet handlers are registered once, in Awake, against this component. The handlers near
        // the end of the class receive instant-clear, realtime-match-register and class-acquire
        // replies whenever they arrive.
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_InstantClearAnsPacketId, InstantClearAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_RealtimeMatchRegisterAnsPacketId, RealtimeMatchRegisterAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_AcquirePcClassAnsPacketId, AcquirePcClassAnsPacketHandler);


        // StartGoodsPointButton is registered for two focus kinds, one for the normal start and
        // one for 1vs1 PvP. Both the async-PvP start button and DispatchStartListener share the
        // PARTY_START_BUTTON kind.
        UIFocusInfo.SetFocusInfo(StartGoodsPointButton.EventListener, UIFocusKind.PARTY_START_BUTTON, 0, false);
        UIFocusInfo.SetFocusInfo(StartGoodsPointButton.EventListener, UIFocusKind.PARTY_PVP1VS1_BUTTON, 0, false);
        UIFocusInfo.SetFocusInfo(AutoMatchGoodsPoint.EventListener, UIFocusKind.PARTY_PVP3VS3_BUTTON, 0, false);
        UIFocusInfo.SetFocusInfo(StartPvPAsyncGoodsPoint.EventListener, UIFocusKind.PARTY_START_BUTTON, 0, false);
        UIFocusInfo.SetFocusInfo(DispatchStartListener, UIFocusKind.PARTY_START_BUTTON, 0, false);
        UIFocusInfo.SetFocusInfo(AutoPartySetListener, UIFocusKind.PARTY_AUTO_DEPLOY_BUTTON, 0, false);
        UIFocusInfo.SetFocusInfo(CharacterListener, UIFocusKind.PARTY_CHARACTER_BUTTON, 0, false);
        UIFocusInfo.SetFocusInfo(RankingListener, UIFocusKind.PARTY_RANK_BUTTON, 0, false);
        UIFocusInfo.SetFocusInfo(CoinShopListener, UIFocusKind.PARTY_COINSHOP_BUTTON, 0, false);
        UIFocusInfo.SetFocusInfo(AutoStartListener, UIFocusKind.PARTY_AUTO_BATTLE_BUTTON, 0, false);

        UIAutoTestButton.SetAutoTestButton(AutoPartySetListener, AutoTestSystem.ButtonKind.PARTYSETTING_AUTOPARTY);
        UIAutoTestButton.SetAutoTestButton(StartGoodsPointButton.EventListener, AutoTestSystem.ButtonKind.PARTYSETTING_ENTER);
        UIAutoTestButton.SetAutoTestButton(AutoMatchGoodsPoint.EventListener, AutoTestSystem.ButtonKind.PARTYSETTING_AUTOMATCH);

        // Wires the buttons. Several share a handler: DispatchStartListener and
        // StartGoodsPointButton both call OnClickStart. The start buttons all end in
        // CheckGameStartByFunc and differ only in the BATTLE_FUNC_TYPE they pass.
        ItemInventoryListener.onClick = OnClickItemInventory;
        CoinShopListener.onClick = OnClickCoinShop;
        RankingListener.onClick = OnClickRanking;
        CharacterListener.onClick = OnClickCharacter;
        AutoPartySetListener.onClick = OnClickAutoPartySet;
        AutoStartListener.onClick = OnClickAutoStart;
        StartGoodsPointButton.SetOnClickEventListener(OnClickStart);
        ReadyGoodsPointButton.SetOnClickEventListener(OnClickReady);
        MatchGoodsPointButton.SetOnClickEventListener(OnClickMatch);
        AutoMatchGoodsPoint.SetOnClickEventListener(OnClickAutoMatch);
        StartPvPAsyncGoodsPoint.SetOnClickEventListener(OnClickStartPVPAsync);
        InviteListener.onClick = OnClickInvite;
        GuildInviteListener.onClick = OnClickGuildInvite;
        InstantClearListener.onClick = OnClickInstantClear;
        OfflineBattleListener.onClick = OnClickOffLineBattle;
        StartLabelListener.onClick = OnClickStartLabel;
        DispatchStartListener.onClick = OnClickStart;
        BossAttriListener.onClick = OnClickBossAttribute;

        CharacterIndicator.UpdateIndicatorPos(CharacterListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
        // Places the character and item-inventory indicators inside their buttons. It then hands
        // them to IndicatorMgr and asks it to update the CHARACTER and ITEM_INVENTORY indicator
        // types.
        IndicatorMgr.Instance.CharSelectIndicator.Add(CharacterIndicator);
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);

        ItemInventoryIndicator.UpdateIndicatorPos(ItemInventoryListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
        IndicatorMgr.Instance.ParttySettingItemInventoryIndicator = ItemInventoryIndicator;
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.ITEM_INVENTORY);
    }

    public override void OnPostEnable()
    {
        // Initialze uses mPartySettingController without a null check, so SetPageData must already
        // have run for this opening.
        Initialze();
        // When opened over the battle page, time scale 0 is registered under this component's hash
        // code. OnDisable removes the entry with the same key.
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle)
        {
            TimeMgr.Instance.AddTimeScale(this.GetHashCode(), 0.0f);
        }

        if (mPartySettingController != null)
        {
            mPartySettingController.OnOpenPage();
        }

        //튜토리얼 해금조건인지 체크.
        GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
        // 파티설정창이 열렸을때 연합원 일정을 확인.
        foreach( KeyValuePair<INFO_SLOT_TYPE, UIPartySettingCharListSlot> pair in CharListInfoSlotDic )
        {
            // Requests the shared guild NPC list once, at the first active GUILD_NPC or
            // GUILD_NPC_DISPATCH slot found. The loop stops at that slot even when the player has
            // no guild and nothing is sent.
            if( pair.Value.gameObject.activeSelf == true )
            {
                if (pair.Key == INFO_SLOT_TYPE.GUILD_NPC || pair.Key == INFO_SLOT_TYPE.GUILD_NPC_DISPATCH )
                {
                    if (Player.Instance.GuildId > 0)
                    {
                        var npcListReq = new M2Share.Packet.CGPacket.CGGuildShareNpcListReqPacket();
                        M2Network.GGameServer.Instance.Send(npcListReq);
                    }
                    break;
                }
            }
        }
    }

    public override void OnPostDisable()
    {
        if (mPartySettingController != null)
        {
            // The controller gets OnClosePage while it is still enabled. Every info slot is then
            // hidden, so the next opening shows only the slots its controller lays out again.
            mPartySettingController.OnClosePage();
        }

        foreach (KeyValuePair<INFO_SLOT_TYPE, UIPartySettingInfoSlot> pair in mInfoSlotList)
        {
            if (pair.Value != null)
            {
                pair.Value.gameObject.SafeSetActive(false);
            }
        }

        if( mPartySettingController != null )
            mPartySettingController.enabled = false;
    }

    public void ResetData()
    {
        // Clears the per-opening identity. AutoFriendEnable is also reset here.
        SpotId = 0;
        StageId = 0;
        mStageType = StageType.NORMAL;
        AutoFriendEnable = false;
    }

    public void SetBossStageName(string name)
    {
        // Formats the title through the PAGE_PARTY_SETTING_TITLE string with the given name and
        // writes it to StageName.
        StageName.text = M2Util.OutputStringFormat(M2StrID.PAGE_PARTY_SETTING_TITLE, name);
    }

    public void Initialze()
    {
        // The order matters. The boss attribute is fetched before slots are laid out so each
        // slot's Initalize receives it. The top column is laid out before the bottom because
        // SetLeftBottomInfo resizes the top widget. Auto-fill, first selection and refresh need
        // every slot to exist.
        mPartySettingController.SetTitleName();
        mStageBossAttribute = mPartySettingController.SetBestAttribute();
        SetLeftTopInfo();
        SetLeftBottomInfo();
        mPartySettingController.SetViewBottomObjectList();
        

        // Runs after both columns are built, so each slot's InitRefreshInfoSlot receives the
        // complete slot dictionary.
        foreach(var pair in mInfoSlotList )
        {
            pair.Value.InitRefreshInfoSlot(mInfoSlotList);
        }

        SetAutoSettingParty();

        InitSelectCharListInfoSlot();
        RefreshInfoSlot();
    }

    public override void OnChangePage(UIPageKind pageKind)
    {
        // Refreshes only when this page is again the top additive page, for example after a page
        // pushed from here is popped.
        if (M2.UI.GetCurrentAdditivePageKind() == this.GetPageKind())
        {
            RefreshInfoSlot();
        }
    }

    void Update()
    {
        // The only per-frame work is re-enabling the guild-invite button after its cooldown.
        UpdateGuildInviteTime();
    }

    public override void OnDisable()
    {
        // Runs on every disable, paired with the time-scale entry added in OnPostEnable.
        // RemoveTimeScale uses the same hash-code key whether or not an entry was added.
        UIMgr.DespawnFocusFx<UIFocusFx>(ref StartListenerFx);

        TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());
    }

    /// <summary>
    /// Stacks slots from the controller's list and returns the total height. An AttachBottom entry
    /// starts a new row at the previous slot's height plus OffsetY. Any other entry sits to the
    /// right by the previous slot's width plus OffsetX. Example: slot A (200x100) attached, then B
    /// (OffsetX 10, 200x80) beside it at x=210. Then C attached with OffsetY 5 at y=85, since it
    /// uses B's height, not the row maximum. The result is C's y plus C's height.
    /// </summary>
    float SetLeftInfo(Transform parent, Vector3 startPos, List<PagePartySettingBaseController.PartySettingSlotData> list)
    {
        Vector2 infoSlotSize = new Vector2(0, 0);
        float posY = 0;
        int posX = 0;

        for (int i = 0; i < list.Count; ++i)
        {

            if (list[i].AttachBottom == true)
            {
                posY += infoSlotSize.y + list[i].OffsetY;
                posX = 0;
            }
            else

                posX = (int)infoSlotSize.x;
            // infoSlotSize is the size AddInfoSlot returns for this slot. The next entry positions
            // itself from it, and the final height is taken from it after the loop.
            infoSlotSize = AddInfoSlot(list[i].InfoType, list[i].PrefabName, parent, startPos, Vector3.down * posY + Vector3.right * (list[i].OffsetX + posX));

        }
        posY += infoSlotSize.y;

        return posY;
    }

    public void SetLeftTopInfo()
    {
        float partyPlayRoomSize = 0;
        Transform infoStartPosTransform = LeftTopInfoSlotWidget.transform; Vector3 infoStartPos = LeftTopInfoStartPos.localPosition;
        // Lays out the controller's left-top list, then lets the controller initialise those slots
        // now that they exist. The widget height becomes the stacked height, but SetLeftBottomInfo
        // overwrites it afterwards.
        partyPlayRoomSize = SetLeftInfo(infoStartPosTransform, infoStartPos, mPartySettingController.GetPartySlotInfoLeftTop());
        mPartySettingController.InitPartySlotInfoLeftTop();   

        LeftTopInfoSlotWidget.gameObject.SafeSetActive(true);
        LeftTopInfoSlotWidget.height = (int)partyPlayRoomSize;
        LeftTopInfoSlotBackground.UpdateAnchors();
    }

    public void SetLeftBottomInfo()
    {
        float partyPlayRoomSize = 0;
        Transform infoStartPosTransform = LeftBottomInfoSlotWidget.transform; Vector3 infoStartPos = LeftBottomInfoStartPos.localPosition;
        // A bottom list with no slots gives height 0. The bottom widget is then hidden and the top
        // column takes LeftTopInfoSlotFullsizeWidget's full height.
        partyPlayRoomSize = SetLeftInfo(infoStartPosTransform, infoStartPos, mPartySettingController.GetPartySlotInfoLeftBottom());
        mPartySettingController.InitPartySlotInfoLeftBottom();

        if (partyPlayRoomSize <= 0)
        {
            LeftBottomInfoSlotWidget.gameObject.SafeSetActive(false);
            LeftTopInfoSlotWidget.height = LeftTopInfoSlotFullsizeWidget.height;
            LeftTopInfoSlotBackground.UpdateAnchors();
        }
        else
        {
            LeftBottomInfoSlotWidget.gameObject.SafeSetActive(true);
            LeftBottomInfoSlotWidget.height = (int)partyPlayRoomSize;
            LeftBottomInfoSlotBackground.UpdateAnchors();

            // The top column gets what remains after the bottom column and a 5-unit gap. Example:
            // full height 600 and bottom height 200 give a top height of 395.
            LeftTopInfoSlotWidget.height = LeftTopInfoSlotFullsizeWidget.height - (int)partyPlayRoomSize - 5;
            LeftTopInfoSlotBackground.UpdateAnchors();
        }
    }

    /// <summary>
    /// Returns the controller's stage id and type, which the controller sets and may differ from
    /// this page's StageId and mStageType.
    /// </summary>
    public int GetPartyStageId()
    {
        return mPartySettingController.PagePartySettingStageId;
    }

    public StageType GetPartyStageType()
    {
        return mPartySettingController.PagePartySettingStageType;
    }

    bool HandleESC()
    {
        // ESC shows the same team leave notice as closing. False is returned to ESCHandler.
        ShowLeaveMessage();
        return false;
    }

    void ShowLeaveMessage()
    {
        // Only the three realtime team stage types announce the leave, using a message formatted
        // with the player's name.
        if( mStageType == StageType.TEAM_PVP || mStageType == StageType.TEAM_RAID || mStageType == StageType.TEAM_PVP_3VS3)
        {
            string msg = M2Util.OutputStringFormat(M2StrID.TEAMPVP_LEAVE_USER, Player.Instance.Name);
            SystemMessageData.Create(msg, SystemMessageType.NORMAL).Show();
        }
    }

    void OnClickClose(GameObject obj)
    {
        ShowLeaveMessage();

        // Pops only this additive page. Controllers react to the close through OnPostDisable.
        M2.UI.PopAdditivePage(GetPageKind());
    }

    /// <summary>
    /// 아이템 인벤토리로 이동.
    /// </summary>
    /// <param name="obj"></param>
    void OnClickItemInventory(GameObject obj)
    {
        // Opens the item inventory on its equipment tab as an additive page over this one.
        M2.UI.PushAdditivePage(UIPageKind.Page_ItemInventory, new PageItemInventory.PageData(PageItemInventory.TabType.EQUIP_ITEM));
    }

    void OnClickCoinShop(GameObject obj)
    {
        // Returns early unless the PAY_SHOP contents lock reports UNLOCK. The coin shop page
        // receives the current stage type.
        if(GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.PAY_SHOP, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            return;
        }

        var pageData = new PageCoinShop.StageTypePageData(mStageType);
        M2.UI.PushAdditivePage(UIPageKind.Page_CoinShop, pageData);
    }

    void OnClickRanking(GameObject obj)
    {
    }

    void OnClickCharacter(GameObject obj)
    {
        // The character page gets a callback that reloads the char list and refreshes all slots
        // when it finishes, so party slots reflect any changes made there.
        M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, new PageCharacterSelect.PageData(PageCharacterSelect.TabType.NPC, Player.Instance, () =>
        {
            PartySettingCharList.RefreshList();
            RefreshInfoSlot();
        }));
    }

    void OnClickAutoPartySet(GameObject obj)
    {
        //임시적으로 Auto 일때, 이전의 SelectedList 하나도 업으면, 그전 list 보관.
        //다시 클릭 시, 이전의 LastSelectedList 있으면, 그걸 사용.
        SetAutoSettingParty(true);
    }

    //SelectList 가 하나도 없고 처음 선택했을 시는 Random으로 선택하게 끔. true 일 때
    //0이 넘어서면 Unit과 Pet은 그로 끝.
    //스킬만 Random으로 나머지을 선택하게 끔 None으로.
    public void SetAutoSettingParty(bool fullAuto = false)
    {
        //유닛 ( DbId) // PcClass Id 가 Save
        List<long> mainUnitDbIdList = new List<long>();
        //펫 ( DBId)
        List<long> unitPetDbIdList = new List<long>();
        //유닛 Pc ( ClassId) // PcClass Id 가 Save
        List<long> mainBattleUnitIdList = new List<long>();
        //펫 ( Npc Id)
        List<long> unitPetBattleUnitIdList = new List<long>();

        // Builds two candidate lists for the slots: main-character ids and NPC ids. RANK_ROB takes
        // both from the deck, adding each of PcDbId0..2 only when above 0, and uses the same
        // values for both list pairs without conversion. Other types read the saved party for the
        // current saved-party type.
        bool changeParty = false;
        if( mStageType == StageType.RANK_ROB)
        {
            if(Player.Instance.DeckData.PcDbId0 > 0 )
            {
                mainUnitDbIdList.Add(Player.Instance.DeckData.PcDbId0);
            }
            if (Player.Instance.DeckData.PcDbId1 > 0)
            {
                mainUnitDbIdList.Add(Player.Instance.DeckData.PcDbId1);
            }
            if (Player.Instance.DeckData.PcDbId2 > 0)
            {
                mainUnitDbIdList.Add(Player.Instance.DeckData.PcDbId2);
            }
            var npcList = Player.Instance.DeckData.NpcDbIdList;
            for(int i = 0;i < npcList.Count;i++ )
            {
                unitPetDbIdList.Add(npcList[i]);
            }
            for(int i = 0;i < mainUnitDbIdList.Count;i++)
            {
                mainBattleUnitIdList.Add(mainUnitDbIdList[i]);
            }
            for (int i = 0; i < unitPetDbIdList.Count; i++)
            {
                unitPetBattleUnitIdList.Add(unitPetDbIdList[i]);
            }
        }
        else
        { 
            // The saved party stores class ids for characters and db ids for NPCs. Entries the
            // player no longer owns are skipped, and the loaded object is saved back when any
            // entry was skipped.
            var savedPartySetting = Player.Instance.LoadPartySetting(Player.Instance.GetSavePartyType(mStageType));

            if (savedPartySetting != null)
            {
                for (int i = 0; i < savedPartySetting.PcClassList.Count; i++)
                {
                    //데바가 없으면 데이터를 업데이트 시킴.
                    if (!Player.Instance.HasPcClassByClassId(savedPartySetting.PcClassList[i]))
                    {
                        changeParty = true;
                    }
                    else
                        mainUnitDbIdList.Add(savedPartySetting.PcClassList[i]);
                }
                for (int i = 0; i < savedPartySetting.NpcList.Count; i++)
                {
                    //펫이 없으면 데이터를 업데이트 시킴.
                    if (!Player.Instance.HasNpc(savedPartySetting.NpcList[i]))
                    {
                        changeParty = true;
                    }
                    else
                        unitPetDbIdList.Add(savedPartySetting.NpcList[i]);
                }
                if (changeParty)
                    Player.Instance.SavePartySetting(savedPartySetting, Player.Instance.GetSavePartyType(mStageType));

                // Saved class ids are converted to class db ids, the form passed to SetAutoSet. In
                // the abyss tower, NPCs that AbyssalTowerData reports as dead are left out.
                for (int i = 0; i < mainUnitDbIdList.Count; i++)
                {
                    mainBattleUnitIdList.Add((long)Player.Instance.ConvertPcClassIdToClassDbId((int)mainUnitDbIdList[i]));
                }
                for (int i = 0; i < unitPetDbIdList.Count; i++)
                {
                    if(mStageType == StageType.ABYSS_TOWER)
                    {
                        if (Player.Instance.AbyssalTowerData.IsDeadNpc(unitPetDbIdList[i]))
                            continue;
                    }
                    unitPetBattleUnitIdList.Add(unitPetDbIdList[i]);
                }
            }
            else
            {
                // Without a saved party, only the deck's main class is offered. The NPC list stays
                // empty.
                var deckMainPcClass = Player.Instance.GetDeckMainPcClassData();
                if (deckMainPcClass != null)
                {
                    mainBattleUnitIdList.Add(deckMainPcClass.DbId);
                }
            }
        }

        // With fullAuto, every slot first saves its last selection and is reset through
        // SetSlotEnable. Slots are then sorted by ascending SlotType value, so PC_CLASS fills
        // before NPC, which comes before NPC_DISPATCH and the other types.
        bool changePartySlot = false;
        List<UIPartySettingCharListSlot> slotList = new List<UIPartySettingCharListSlot>();
        foreach( KeyValuePair<INFO_SLOT_TYPE, UIPartySettingCharListSlot> pair in CharListInfoSlotDic )
        {
            if(fullAuto == true)
            {
                //현재 AutoSet 때문에 SelectList 다 바꼈다면. LastSelect에 하나도 저장 안되어있으면 그전 SelectList 저장 시키기.
                pair.Value.SaveLastInfoSelectList();
                pair.Value.SetSlotEnable();
            }
            slotList.Add(pair.Value);
        }
        //Index 순서대로 sorting하기.
        slotList.Sort((UIPartySettingCharListSlot x, UIPartySettingCharListSlot y) => { return ((int)x.SlotType >= (int)y.SlotType) ? ((int)x.SlotType < (int)y.SlotType ? 0 : 1) : -1; });

        // PC_CLASS and TEAM_PVP_ASYNC get the main list with the second flag true. NPC gets the
        // NPC list. Dispatch, guild and world-boss slots get null with fullAuto flags. Other slot
        // types are not called. changePartySlot becomes true once any SetAutoSet returns true.
        for (int i = 0; i < slotList.Count; i++)
        {
            bool ret = false;
            if (slotList[i].SlotType == INFO_SLOT_TYPE.PC_CLASS || slotList[i].SlotType == INFO_SLOT_TYPE.TEAM_PVP_ASYNC)
            {
                ret = slotList[i].SetAutoSet(mainBattleUnitIdList, true, fullAuto);
            }
            else if (slotList[i].SlotType == INFO_SLOT_TYPE.NPC)
            {
                ret = slotList[i].SetAutoSet(unitPetBattleUnitIdList, fullAuto, fullAuto);
            }
            else if (slotList[i].SlotType == INFO_SLOT_TYPE.NPC_DISPATCH || slotList[i].SlotType == INFO_SLOT_TYPE.GUILD_NPC_DISPATCH || slotList[i].SlotType == INFO_SLOT_TYPE.WORLDBOSS_NPC || slotList[i].SlotType == INFO_SLOT_TYPE.GUILD_NPC)
            {
                ret = slotList[i].SetAutoSet(null, fullAuto, fullAuto);
            }
            if (changePartySlot == false)
                changePartySlot = ret;
        }
        RefreshInfoSlot();
        // The result message appears only for the manual button. Automatic filling from Initialze
        // stays silent.
        if(fullAuto == true)
        {
            if(changePartySlot == true)
            {
                string msg = M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_AUTO_CHANGE_PARTY, StringType.UI, true);
                SystemMessageData.Create(msg, SystemMessageType.NORMAL).Show();
            }
            else
            {
                string msg = M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_AUTO_NOT_CHANGE_PARTY, StringType.UI, true);
                SystemMessageData.Create(msg, SystemMessageType.NORMAL).Show();
            }
        }

        RefreshAutoPartyIndicator();
    }

    void RefreshAutoPartyIndicator()
    {
        // The indicator shows when at least one char-list slot reports auto party setting as
        // enabled. With no slots it is hidden.
        bool isAutoPartySetting = false;
        foreach (var slot in CharListInfoSlotDic)
        {
            isAutoPartySetting = slot.Value.IsAutoPartySettingEnable();
            if (isAutoPartySetting == true)
                break;
        }

        AutoPartySetIndicator.SafeSetActive(isAutoPartySetting);
    }

    void OnClickAutoStart(GameObject obj)
    {
        // Auto battle skips the ask coroutine and starts directly after the start checks.
        CheckGameStartByFunc(BATTLE_FUNC_TYPE.AUTO_BATTLE);
      
    }

    /// <summary>
    /// 선택한 스테이지로 출발!
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickStart(GameObject obj)
    {
        // Also called by DispatchStartListener. Plain start, async PvP start and the start label
        // all pass NONE.
        CheckGameStartByFunc(BATTLE_FUNC_TYPE.NONE);
    }

    void OnClickMatch(GameObject obj)
    {
        // The match button and the ready button both pass TEAM_MATCH. The auto-match button passes
        // INDIVIDUAL_MATCH.
        CheckGameStartByFunc(BATTLE_FUNC_TYPE.TEAM_MATCH);
    }

    void OnClickAutoMatch(GameObject obj)
    {
        CheckGameStartByFunc(BATTLE_FUNC_TYPE.INDIVIDUAL_MATCH);
    }

    void OnClickStartPVPAsync(GameObject obj)
    {
        CheckGameStartByFunc(BATTLE_FUNC_TYPE.NONE);
    }

    void OnClickReady(GameObject obj)
    {
        CheckGameStartByFunc(BATTLE_FUNC_TYPE.TEAM_MATCH);
    }

    void OnClickStartLabel(GameObject obj)
    {
        CheckGameStartByFunc(BATTLE_FUNC_TYPE.NONE);
    }

    void OnClickInvite(GameObject obj)
    {
        // The invite page receives the current stage type and stage id.
        var pageData = new PageTeamPvPInvite.PageData(mStageType, StageId);
        M2.UI.PushAdditivePage(UIPageKind.Page_TeamPVP_Invite, pageData);
    }

    void OnClickGuildInvite(GameObject obj)
    {
        // Requires a guild and a GuildPosition ranked at or above VICECAPTAIN by enum value. It
        // then accepts only TEAM_PVP, TEAM_PVP_3VS3 and TEAM_RAID, and returns without a message
        // for any other stage type.
        if( Player.Instance.GuildId <= 0 || Player.Instance.GuildPosition < GuildPosition.VICECAPTAIN )
        {
            SystemDialogData.Create(M2StrID.GUILD_WAR_IS_NOT_GUILDMEMBER, DialogButtonType.ONE_BUTTON).Show();
            return;
        }
            

        RealtimeMatchType matchType;
        if( mStageType == StageType.TEAM_PVP )
        {
            matchType = RealtimeMatchType.TEAM_PVP;
        }
        else if(mStageType == StageType.TEAM_PVP_3VS3 )
        {
            matchType = RealtimeMatchType.TEAM_PVP_3VS3;
        }
        else if (mStageType == StageType.TEAM_RAID )
            matchType = RealtimeMatchType.TEAM_RAID;
        else
            return;

        // Starts the cooldown before broadcasting. Example: clicked at unscaled time 100 with a
        // 30-second cool time, UpdateGuildInviteTime re-enables the button on the first frame
        // after 130. Unscaled time keeps the cooldown running while the page holds time scale at
        // 0.
        mNextGuildInviteTime = Time.unscaledTime + M2SharedConfig.Instance.GUILD_PROMOTION_COOL_TIME;
        this.GuildInviteListener.UpdateButtonEnable(false, true);
        ChattingHelper.SendBroadCastMatchInviteData(Player.Instance.PcDbId, StageId, matchType );
    }

    void UpdateGuildInviteTime()
    {
        // No check is made while the button is hidden. The button is re-enabled on every frame
        // once the stored time has passed.
        if (GuildInviteListener.gameObject.activeSelf == false)
            return;

        if (Time.unscaledTime > mNextGuildInviteTime)
        {
            GuildInviteListener.UpdateButtonEnable(true, true);
        }
    }

    void OnClickInstantClear(GameObject obj)
    {
        // Instant clear needs a clear level of at least 3 for this stage. Below that, a
        // description dialog explains the requirement and nothing else happens.
        int stageClearLevel = Player.Instance.GetStageClearLevel(StageId);

        if (stageClearLevel < 3)
        {
            string msg = M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_INSTANT_CLEAR_DESC, StringType.UI, true);
            SystemDialogData.Create(msg, DialogButtonType.ONE_BUTTON).SetPriority(PriorityType.REALTIME_PRIORITY).Show();
            return;
        }

        UIPartySettingCharListSlot main_ClassSlot = null;
        // A missing PC_CLASS slot is logged and the click is ignored.
        CharListInfoSlotDic.TryGetValue(INFO_SLOT_TYPE.PC_CLASS, out main_ClassSlot);

        if (main_ClassSlot == null)
        {
            Debug.LogError("데바 슬롯이 존재하지 않습니다.");
            return;
        }

        var mainClassList = main_ClassSlot.GetInfoSelectList();

        // The first entry of the main slot's selection must be a positive db id. An empty list or
        // a leading 0 shows the selection-failed dialog.
        if (mainClassList.Count <= 0 || mainClassList[0] <= 0)
        {
            SystemDialogData.Create(M2StrID.POPUP_PARTY_SETTING_FAILED_INSTANT_BY_PC_SELECT, DialogButtonType.ONE_BUTTON).SetPriority(PriorityType.REALTIME_PRIORITY).Show();
            return;
        }

        // Refreshes the snapshot so the instant-clear page receives the converted class ids of the
        // current selection.
        RefreshPartySettingInfoData();

        var pageData = new PageInstantClearCondition.PageData(SpotId, StageId, PartySettingInfoSaveData.PcClassIdList);
        M2.UI.PushAdditivePage(UIPageKind.Page_InstantClearCondition, pageData);
    }

    void OnClickOffLineBattle(GameObject obj)
    {
        // 스테이지 진입을 막기.
        if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.OFFLINE_BATTLE, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            return;

        // Offline battle repeats the instant-clear checks after its own contents lock check,
        // including clear level 3 and a selected main character.
        int stageClearLevel = Player.Instance.GetStageClearLevel(StageId);

        if (stageClearLevel < 3)
        {
            string msg = M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_OFFLINE_BATTLE_DESC, StringType.UI, true);
            SystemDialogData.Create(msg, DialogButtonType.ONE_BUTTON).SetPriority(PriorityType.REALTIME_PRIORITY).Show();
            return;
        }

        UIPartySettingCharListSlot main_ClassSlot = null;
        CharListInfoSlotDic.TryGetValue(INFO_SLOT_TYPE.PC_CLASS, out main_ClassSlot);

        if (main_ClassSlot == null)
        {
            Debug.LogError("데바 슬롯이 존재하지 않습니다.");
            return;
        }

        var mainClassList = main_ClassSlot.GetInfoSelectList();

        if (mainClassList.Count <= 0 || mainClassList[0] <= 0)
        {
            SystemDialogData.Create(M2StrID.POPUP_PARTY_SETTING_FAILED_INSTANT_BY_PC_SELECT, DialogButtonType.ONE_BUTTON).SetPriority(PriorityType.REALTIME_PRIORITY).Show();
            return;
        }

        RefreshPartySettingInfoData();

        // Unlike instant clear, the offline-battle page also receives the selected NPC db ids from
        // the refreshed snapshot.
        var pageData = new PageOfflineBattleCondition.PageData(SpotId, StageId, PartySettingInfoSaveData.PcClassIdList, PartySettingInfoSaveData.NpcDbIdList);
        M2.UI.PushAdditivePage(UIPageKind.Page_OfflineBattleCondition, pageData);
    }

    public void OnClickBossAttribute( GameObject obj )
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_AttributeInfo, null);
    }

    public void InitSelectCharListInfoSlot()
    {
        // Visits the types in mFirstSelectSlotTypeList order and calls SetFirstSelectSlot on each
        // active slot. Unregistered types are skipped, and so is an NPC slot with no open slots.
        for (int i = 0; i < mFirstSelectSlotTypeList.Length; i++)
        {
            var temp = GetCharListInfoSlot(mFirstSelectSlotTypeList[i]);
            if (temp == null)
                continue;

            if (mFirstSelectSlotTypeList[i] == INFO_SLOT_TYPE.NPC && temp.OpenSlotCount <= 0)
                continue;

            if (temp.gameObject.activeSelf == true)
                temp.SetFirstSelectSlot();
        }
    }

    public UIPartySettingCharList.CHAR_LIST_TYPE GetPartySettingCharListType(INFO_SLOT_TYPE type)
    {
        // Slot types without a mapping here, such as PARTY_BUFF, fall back to the PC_CLASS list.
        // TEAM_PVP_1 to TEAM_PVP_4 and TEAM_PVP_ASYNC all map to TEAM_PVP.
        UIPartySettingCharList.CHAR_LIST_TYPE charListType = UIPartySettingCharList.CHAR_LIST_TYPE.PC_CLASS;
        switch (type)
        {
            case INFO_SLOT_TYPE.PC_CLASS:
                charListType = UIPartySettingCharList.CHAR_LIST_TYPE.PC_CLASS; break;
            case INFO_SLOT_TYPE.NPC:
                charListType = UIPartySettingCharList.CHAR_LIST_TYPE.NPC; break;
            case INFO_SLOT_TYPE.NPC_DISPATCH:
                charListType = UIPartySettingCharList.CHAR_LIST_TYPE.NPC_DISPATCH; break;
            case INFO_SLOT_TYPE.WORLDBOSS_NPC:
                charListType = UIPartySettingCharList.CHAR_LIST_TYPE.WORLD_BOSS_NPC; break ;
            case INFO_SLOT_TYPE.GUILD_NPC:
                charListType = UIPartySettingCharList.CHAR_LIST_TYPE.GUILD_NPC; break;
            case INFO_SLOT_TYPE.GUILD_NPC_DISPATCH:
                charListType = UIPartySettingCharList.CHAR_LIST_TYPE.GUILD_NPC_DISPATCH; break;
            case INFO_SLOT_TYPE.TEAM_PVP_1:
            case INFO_SLOT_TYPE.TEAM_PVP_2:
            case INFO_SLOT_TYPE.TEAM_PVP_3:
            case INFO_SLOT_TYPE.TEAM_PVP_4:
            case INFO_SLOT_TYPE.TEAM_PVP_ASYNC:
                charListType = UIPartySettingCharList.CHAR_LIST_TYPE.TEAM_PVP;
                break;
        }
        return charListType;
    }

    // 각각의 Select List는 모두 하나만 Select Active
    public void SelectCharListInfoSlotCharSlot(UIPartySettingCharListSlot slot)
    {
        // Keeps one char-list slot selected. Every other slot is disabled, this slot becomes the
        // current one, and the char list is rebuilt from its selection and index. Clicks in the
        // list come back through SelectCharListSlot.
        foreach (KeyValuePair<INFO_SLOT_TYPE, UIPartySettingCharListSlot> pair in CharListInfoSlotDic)
        {
            if (pair.Value != slot)
                pair.Value.CharListInfoSlotDisable();
        }

        this.mSelectCharListInfoSlot = slot;
        this.SelectCharListType = slot.SlotType;

        PartySettingCharList.Initialize(GetPartySettingCharListType(slot.SlotType), mStageType, slot.GetInfoSelectList(), mSelectCharListInfoSlot,
           mSelectCharListInfoSlot.SelectSlotIndex, SelectCharListSlot, slot.IsSelectCharList);
    }

    public void RemoveCharListInfoSlotCharSlot(long key, UIPartySettingCharListSlot slot)
    {
        // Removal always applies to the currently selected slot. A call with no selected slot, or
        // with a key of 0 or below, is ignored.
        if (mSelectCharListInfoSlot == null)
            return;

        if (key <= 0)
            return;

        // The slot returns its updated id list. The char list is synced to it before the slot and
        // all info slots are redrawn.
        List<long> charListIdList = mSelectCharListInfoSlot.RemoveSelectCharListId(key);
        PartySettingCharList.SetSelectList(charListIdList);
        this.mSelectCharListInfoSlot.RefreshSelectSlot();

        RefreshInfoSlot();

    }

    /// <summary>
    /// List 페이지에서 Click 했을 시.
    /// </summary>
    /// <param name="key"></param>
    public void SelectCharListSlot(M2Int64 key)
    {
        // Ignored when no slot is selected or the key is not positive. Otherwise the id is pushed
        // into the selected slot and the list and slots are resynced.
        if (mSelectCharListInfoSlot == null)
            return;

        if (key <= 0)
            return;

        List<long> charListIdList = mSelectCharListInfoSlot.PushSelectCharListId(key);
        PartySettingCharList.SetSelectList(charListIdList);
        this.mSelectCharListInfoSlot.RefreshSelectSlot();
        
        RefreshInfoSlot();

    }

    public Vector2 AddInfoSlot(INFO_SLOT_TYPE type, string prefabs, Transform parent, Vector3 posStart, Vector3 pos)
    {
        // A missing parent returns a zero size, so SetLeftInfo lays out the next slot as if this
        // one took no space.
        if (!parent)
            return new Vector2();

        // Reuses the slot registered for this type, even if it is hidden, and instantiates the
        // prefab only the first time. The slot is re-parented and repositioned on every layout.
        UIPartySettingInfoSlot slot = GetInfoSlot(type);
        if (!slot)
            slot = CreateInfoSlot(prefabs, posStart, pos);

        SetInfoSlotPosition(slot, posStart, pos, parent);

        slot.gameObject.SafeSetActive(true);
        slot.SetSlotType(type);
        UIPartySettingCharListSlot charlistSlot = slot as UIPartySettingCharListSlot;
        // Char-list slots get the select and remove callbacks and go into both dictionaries. Other
        // slots go only into mInfoSlotList. The returned widget size drives the next slot's
        // position in SetLeftInfo.
        if (charlistSlot != null)
        {
            charlistSlot.SetPartySetting(this);
            charlistSlot.Initalize(StageId, mStageType, SelectCharListInfoSlotCharSlot, RemoveCharListInfoSlotCharSlot, mStageBossAttribute);
            SetCharListInfoSlot(charlistSlot.SlotType, charlistSlot);
        }
        else
        {
            slot.SetPartySetting(this);
            slot.Initalize(StageId, mStageType, mStageBossAttribute);
            SetInfoSlot(slot.SlotType, slot);
        }

        return new Vector2(slot.GetWidgetSizeWidth(), slot.GetWidgetSizeHeight());
    }

    public UIPartySettingInfoSlot CreateInfoSlot(string prefabName, Vector3 posStart, Vector3 pos)
    {
        UIPartySettingInfoSlot slot = null;
        // Loads and instantiates the prefab. The slot is the instance's UIPartySettingInfoSlot
        // component, or null if it has none. Placement is done separately by SetInfoSlotPosition.
        GameObject prefabs = ResourceMgr.LoadUIPrefab2D(prefabName);
        GameObject go = GameObject.Instantiate(prefabs);
        slot = go.GetComponent<UIPartySettingInfoSlot>();

        return slot;
    }

    public void SetInfoSlotPosition(UIPartySettingInfoSlot slot, Vector3 posStart, Vector3 pos, Transform parent)
    {
        // Parents the slot, resets its local scale and rotation, and places it at start plus
        // offset in the parent's space.
        slot.transform.parent = parent;
        slot.transform.localScale = Vector3.one;
        slot.transform.localRotation = Quaternion.identity;
        slot.transform.localPosition = posStart + pos;
    }

    public void SetInfoSlot(INFO_SLOT_TYPE type, UIPartySettingInfoSlot slot)
    {
        // The first slot registered for a type is kept, and later registrations for the same type
        // are ignored.
        if (!mInfoSlotList.ContainsKey(type))
            mInfoSlotList.Add(type, slot);
    }

    public void SetCharListInfoSlot(INFO_SLOT_TYPE type, UIPartySettingInfoSlot slot)
    {
        if (!mInfoSlotList.ContainsKey(type))
            mInfoSlotList.Add(type, slot);

        // A slot that is not a UIPartySettingCharListSlot would be stored here as null by the
        // as-cast.
        if (!CharListInfoSlotDic.ContainsKey(type))
            CharListInfoSlotDic.Add(type, slot as UIPartySettingCharListSlot);
    }

    public T GetInfoSlot<T>(INFO_SLOT_TYPE type) where T : UIPartySettingInfoSlot
    {
        // Returns null for a type that is absent, hidden or of a different class. Slots left
        // hidden by an earlier opening therefore contribute nothing to RefreshPartySettingInfoData
        // or the buff queries.
        if (mInfoSlotList.ContainsKey(type) == false)
            return null;
        if (mInfoSlotList[type].gameObject.activeSelf == false)
            return null;
        return mInfoSlotList[type] as T;
    }

    public UIPartySettingInfoSlot GetInfoSlot(INFO_SLOT_TYPE type)
    {
        // Unlike the generic overload, this returns the slot even when it is inactive.
        if (mInfoSlotList.ContainsKey(type) == false)
            return null;
        return mInfoSlotList[type];
    }

    public UIPartySettingCharListSlot GetCharListInfoSlot(INFO_SLOT_TYPE type)
    {
        if (CharListInfoSlotDic.ContainsKey(type) == false)
            return null;
        return CharListInfoSlotDic[type];
    }

    /// <summary>
    /// 초기화 시점, 파티세팅, CharList Select Active 시점 각각 다르다.
    /// </summary>
    public void RefreshInfoSlot()
    {
        // Nothing is refreshed until some slot has been selected. Each slot refreshes against the
        // full dictionary. The char list is then resynced and the controller recomputes its party
        // state.
        if (mSelectCharListInfoSlot == null)
            return;

        foreach(var item in mInfoSlotList)
        {
            item.Value.RefreshInfoSlot(mInfoSlotList);
        }

        PartySettingCharList.SetSelectList(mSelectCharListInfoSlot.GetInfoSelectList());

        mSelectCharListInfoSlot.RefreshSelectSlot();

        RefreshAutoPartyIndicator();

        mPartySettingController.RefreshPartySetting();
    }

    public void RefreshPartySettingInfoData()
    {
        // Rebuilds the snapshot sent to start checks and follow-up pages. Character selections are
        // class db ids and are converted to class ids, dropping zeros and failed conversions.
        // Example: selection {0, 57} adds only the class id converted from 57.
        PartySettingInfoSaveData.PcClassIdList.Clear();

        var pcInfoPlot = GetInfoSlot<UIPartySettingPcClassInfoSlot>(INFO_SLOT_TYPE.PC_CLASS);
        if (pcInfoPlot != null)
        {     
            var list = pcInfoPlot.GetInfoSelectList();
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] > 0)
                {
                    int classId = Player.Instance.ConvertPcClassDbIdToClassId((M2Int64)list[i]);

                    if (classId > 0)
                    {
                        PartySettingInfoSaveData.PcClassIdList.Add(classId);
                    }
                }
            }
        }

        // The async team slot and any realtime team slot owned by this player add to the same
        // class-id list as PC_CLASS. Slots owned by other team members are skipped.
        var teamPvPSlot = GetInfoSlot<UIPartySettingTeamPvPInfoSlot>(INFO_SLOT_TYPE.TEAM_PVP_ASYNC);
        if (teamPvPSlot != null)
        {
            var list = teamPvPSlot.GetInfoSelectList();
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] > 0)
                {
                    int classId = Player.Instance.ConvertPcClassDbIdToClassId((M2Int64)list[i]);

                    if (classId > 0)
                    {
                        PartySettingInfoSaveData.PcClassIdList.Add(classId);
                    }
                }
            }
        }
        for (int i = 0; i < mTeamPvpSlotList.Length; i++)
        {
            var teamPvPSlotList = GetInfoSlot<UIPartySettingTeamPvPInfoSlot>(mTeamPvpSlotList[i]);
            if (teamPvPSlotList != null && teamPvPSlotList.TeamPcId == Player.Instance.PcDbId)
            {
                var list = teamPvPSlotList.GetInfoSelectList();
                for (int j = 0; j < list.Count; ++j)
                {
                    if (list[j] > 0)
                    {
                        int classId = Player.Instance.ConvertPcClassDbIdToClassId((M2Int64)list[j]);

                        if (classId > 0)
                        {
                            PartySettingInfoSaveData.PcClassIdList.Add(classId);
                        }
                    }
                }
            }
        }

        // NPC db ids come from the NPC slot, and world-boss NPC selections are appended to the
        // same list further down. Dispatch and guild selections each go to their own list.
        PartySettingInfoSaveData.NpcDbIdList.Clear();
        var npcInfoPlot = GetInfoSlot<UIPartySettingNpcInfoSlot>(INFO_SLOT_TYPE.NPC);
        if (npcInfoPlot != null)
        {
            var list = npcInfoPlot.InfoSelectList;
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] > 0)
                {
                    PartySettingInfoSaveData.NpcDbIdList.Add(list[i]);
                }
            }
        }

        PartySettingInfoSaveData.NpcDispatchDbIdList.Clear();
        var dispatchInfoSlot = GetInfoSlot<UIPartySettingNpcDispatchInfoSlot>(INFO_SLOT_TYPE.NPC_DISPATCH);
        if (dispatchInfoSlot != null)
        {
            var list = dispatchInfoSlot.InfoSelectList;
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] > 0)
                {
                    PartySettingInfoSaveData.NpcDispatchDbIdList.Add(list[i]);
                }
            }
        }

        PartySettingInfoSaveData.GuildMemberList.Clear();
        var guildDispatchInfoSlot = GetInfoSlot<UIPartySettingGuildDispatchInfoSlot>(INFO_SLOT_TYPE.GUILD_NPC_DISPATCH);
        if (guildDispatchInfoSlot != null)
        {
            var list = guildDispatchInfoSlot.InfoSelectList;
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] > 0)
                {
                    PartySettingInfoSaveData.GuildMemberList.Add(list[i]);
                }
            }
        }
        // Both guild dispatch and guild NPC selections feed GuildMemberList, in that order.
        var guildInfoSlot = GetInfoSlot<UIPartySettingGuildNpcInfoSlot>(INFO_SLOT_TYPE.GUILD_NPC);
        if (guildInfoSlot != null)
        {
            var list = guildInfoSlot.InfoSelectList;
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] > 0)
                {
                    PartySettingInfoSaveData.GuildMemberList.Add(list[i]);
                }
            }
        }

        var worldBossInfoSlot = GetInfoSlot<UIPartySettingWorldBossNpcInfoSlot>(INFO_SLOT_TYPE.WORLDBOSS_NPC);
        if (worldBossInfoSlot != null)
        {
            var list = worldBossInfoSlot.InfoSelectList;
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] > 0)
                {
                    PartySettingInfoSaveData.NpcDbIdList.Add(list[i]);
                }
            }
        }


        // Auto play and buff index default to false and 0. They take the plus-buff slot's values
        // only when that slot exists and is active.
        PartySettingInfoSaveData.AutoPlay = false;
        PartySettingInfoSaveData.BuffIndex = 0;

        var plusBuffInfoSlot = GetInfoSlot<UIPartySettingPlusBuffInfoSlot>(INFO_SLOT_TYPE.PARTY_PLUS_BUFF);
        if (plusBuffInfoSlot != null)
        {
            PartySettingInfoSaveData.AutoPlay = plusBuffInfoSlot.IsAutoPlay();
            PartySettingInfoSaveData.BuffIndex = plusBuffInfoSlot.plusBuff();
        }
    }

    public Dictionary<ItemCategory, int> GetBuffCostDataList()
    {
        // Returns null when the plus-buff slot is missing or inactive, so callers must handle a
        // null dictionary.
        var plusBuffInfoSlot = GetInfoSlot<UIPartySettingPlusBuffInfoSlot>(INFO_SLOT_TYPE.PARTY_PLUS_BUFF);
        if (plusBuffInfoSlot)
        {
            return plusBuffInfoSlot.GetBuffCostDataList();
        }
        return null;
    }

    //게임 시작
    public bool CheckGameStart()
    {
        // The controller first prepares its ask list. Only the blocking start-check result is
        // returned.
        mPartySettingController.CheckStageStartAskList();
        return mPartySettingController.CheckStageStartList();
    }

    protected void CheckGameStartByFunc(BATTLE_FUNC_TYPE func)
    {
        // The selection snapshot is refreshed before the checks so they see what is currently
        // chosen. A failed check stops here. Otherwise the ask coroutine runs on this component,
        // or auto battle starts at once.
        RefreshPartySettingInfoData();
        if (!CheckGameStart())
            return;

        if(func != BATTLE_FUNC_TYPE.AUTO_BATTLE )
            StartCoroutine(mPartySettingController.CheckStageStartAsk(func));
        else
            mPartySettingController.BattleStageStart(func);
    }

    public bool IsCheckStartStageAskEnd()
    {
        // Reports whether the controller has finished its start-ask sequence.
        return mPartySettingController.IsCheckStartStageAskEnd;
    }

    public void CheckGameStartAsk(Action endFunc)
    {
        // Always runs the ask sequence as AUTO_BATTLE and passes endFunc to the controller's
        // coroutine.
        StartCoroutine(mPartySettingController.CheckStageStartAsk(BATTLE_FUNC_TYPE.AUTO_BATTLE, endFunc));
    }

    void InstantClearAnsPacketHandler(SytaVia.PacketBase recvPacket)
    {
        M2Share.Packet.CGPacket.GCInstantClearAnsPacket temp = recvPacket as M2Share.Packet.CGPacket.GCInstantClearAnsPacket;

        // After a successful instant clear, the current party is saved and the slots are
        // refreshed. Any other error code is left to other handlers.
        if (temp.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            SavePartySetting();
            RefreshInfoSlot();
        }
    }

    void RealtimeMatchRegisterAnsPacketHandler(SytaVia.PacketBase recvPacket)
    {
        M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket temp = recvPacket as M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket;
        // These three match-search failures and SUCCESS produce no dialog here. Every other error
        // code raises a system error dialog.
        if( temp.ErrorCode != ContentsErrorCode.SUCCESS
            && temp.ErrorCode != ContentsErrorCode.CANT_FIND_REALTIME_MATCH_MEMBER 
            && temp.ErrorCode != ContentsErrorCode.CANT_FIND_REALTIME_MATCH_USER 
            && temp.ErrorCode != ContentsErrorCode.FAIL_REALTIME_MATCH_REGISTER )
        {
            NotifyMgr.Instance.AddSystemErrorDialog(temp.ErrorCode);
        }
    }

    void AcquirePcClassAnsPacketHandler(SytaVia.PacketBase recvPacket)
    {
        M2Share.Packet.CGPacket.GCAcquirePcClassAnsPacket temp = recvPacket as M2Share.Packet.CGPacket.GCAcquirePcClassAnsPacket;

        if (temp.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // After a successful class purchase, the buy page is popped. If this page is then not
            // on top, the list and slots refresh immediately. Otherwise a class-acquire cut scene
            // is queued and shown at once, and its callback does the same refresh.
            M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);
            if (M2.UI.GetCurrentAdditivePageKind() != GetPageKind())
            {
                PartySettingCharList.RefreshList();
                RefreshInfoSlot();
            }
            else
            {
                CutSceneClassAcquire.CutSceneData cutSceneData = new CutSceneClassAcquire.CutSceneData(() => {
                    PartySettingCharList.RefreshList();
                    RefreshInfoSlot();
                }
                ,temp.PcClassData.ClassId, Vector3.zero);
                NotifyMgr.Instance.AddNotifyData(cutSceneData);
                NotifyMgr.Instance.UpdateImmedeately();
            }
        }
    }

    public bool IsFullSlot()
    {
        // Checks the first memberCount team slots. Example: a member count of 3 checks TEAM_PVP_1
        // to 3, and any TeamPcId of 0 makes the team not full. A count of 0 returns true.
        int memberCount = GPvpBattleHelper.GetRealtimeMatchMemberCount(mStageType);
        for (int i = 0; i < mTeamPvpSlotList.Length; i++)
        {
            if (memberCount > i)
            {
                var slot = GetInfoSlot<UIPartySettingTeamPvPInfoSlot>(mTeamPvpSlotList[i]);
                if (slot.TeamPcId == 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public bool IsAlreadyMember(long pcDbId)
    {
        // Looks for the character db id among the same first memberCount team slots. It returns
        // false when none match.
        int memberCount = GPvpBattleHelper.GetRealtimeMatchMemberCount(mStageType);
        for (int i = 0; i < mTeamPvpSlotList.Length; i++)
        {
            if (memberCount > i)
            {
                var slot = GetInfoSlot<UIPartySettingTeamPvPInfoSlot>(mTeamPvpSlotList[i]);
                if (slot.TeamPcId == pcDbId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsReady()
    {
        // Only the three realtime team stage types can be ready, and readiness comes from the
        // realtime team controller. Every other stage type returns false.
        if (mStageType == StageType.TEAM_PVP || mStageType == StageType.TEAM_RAID || mStageType == StageType.TEAM_PVP_3VS3 )
        {
            if (mPartySettingController == null)
                return false;

            PagePartySettingRealtimeTeamPvpController pvpController = mPartySettingController as PagePartySettingRealtimeTeamPvpController;
            return pvpController.IsReady();
        }
        return false;
    }

    public void SavePartySetting()
    {
        // Starts from copies of the saved lists, so positions no slot writes keep their previous
        // value.
        var savedParty = Player.Instance.LoadPartySetting( Player.Instance.GetSavePartyType(mStageType) );

        var partySetting = new PartySettingSaveData();
        partySetting.PcClassList = new List<int>(savedParty.PcClassList);
        partySetting.NpcList = new List<long>(savedParty.NpcList);

        var enumerator = CharListInfoSlotDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var pair = enumerator.Current;
            var slot = pair.Value;

            if (slot == null)
                continue;

            // For position i, an earlier copy of the id is zeroed and the id is written at i.
            // Example: saved [10, 20, 30] with the slot saving [20] becomes [10, 0, 30], then [20,
            // 0, 30]. The id moves instead of appearing twice.
            var saveList = slot.GetSaveSlotList();
            for (int i = 0; i < saveList.Count; ++i)
            {
                // item is the same dictionary entry as pair, so the branch depends on the current
                // slot's key.
                var item = enumerator.Current;

                if (item.Key == INFO_SLOT_TYPE.PC_CLASS)
                {
                    int classId = Player.Instance.ConvertPcClassDbIdToClassId((M2Int64)saveList[i]);
                    int result = partySetting.PcClassList.FindIndex(x => x == classId);
                    if (result >= 0)
                    {
                        partySetting.PcClassList[result] = 0;
                    }

                    if (partySetting.PcClassList.Count > i)
                    {
                        partySetting.PcClassList[i] = classId;
                    }
                    else
                        partySetting.PcClassList.Add(classId);                  
                }
                else if (item.Key == INFO_SLOT_TYPE.NPC)
                {
                    long Id = saveList[i];
                    int result = partySetting.NpcList.FindIndex(x => x == Id);
                    if ( result >= 0)
                    {
                        partySetting.NpcList[result] = 0;
                    }

                    if (partySetting.NpcList.Count > i)
                    {
                        partySetting.NpcList[i] = Id;
                    }
                    else
                        partySetting.NpcList.Add(Id);
                }
                else if (item.Key == INFO_SLOT_TYPE.TEAM_PVP_1 || item.Key == INFO_SLOT_TYPE.TEAM_PVP_2
                    || item.Key == INFO_SLOT_TYPE.TEAM_PVP_3 || item.Key == INFO_SLOT_TYPE.TEAM_PVP_4
                    || item.Key == INFO_SLOT_TYPE.TEAM_PVP_ASYNC )
                {
                    // Team-PvP selections are saved into the class list only for the slot owned by
                    // this player, using the same move-not-duplicate rule.
                    var teampvpSlot = slot as UIPartySettingTeamPvPInfoSlot;
                    if (teampvpSlot == null)
                        continue;

                    if (teampvpSlot.TeamPcId == Player.Instance.PcDbId)
                    {
                        int classId = Player.Instance.ConvertPcClassDbIdToClassId((M2Int64)saveList[i]);
                        int result = partySetting.PcClassList.FindIndex(x => x == classId);
                        if (result >= 0)
                        {
                            partySetting.PcClassList[result] = 0;
                        }

                        if (partySetting.PcClassList.Count > i)
                        {
                            partySetting.PcClassList[i] = classId;
                        }
                        else
                            partySetting.PcClassList.Add(classId);
                    }
                }
            }
        }

        // When the plus-buff slot is shown, its selection is recorded as the player's last-used
        // stage buffs before the party is written under the current saved-party type.
        var plusBuffSlot = GetInfoSlot(INFO_SLOT_TYPE.PARTY_PLUS_BUFF);
        if (plusBuffSlot != null && plusBuffSlot.gameObject.activeSelf == true)
        {
            var controller = plusBuffSlot as UIPartySettingPlusBuffInfoSlot;
            if (controller != null)
            {
                var plusSkillSelectList = controller.GetPlusSelectList();
                Player.Instance.UpdateLastUsedStageBuffDic(plusSkillSelectList);
            }
        }

        Player.Instance.SavePartySetting(partySetting, Player.Instance.GetSavePartyType(mStageType));
    }

    public bool IsAutoSkillBuffUseEnable()
    {
        // Returns false unless an active plus-buff slot reports auto skill buff use as enabled.
        var plusBuffSlot = GetInfoSlot(INFO_SLOT_TYPE.PARTY_PLUS_BUFF);
        if (plusBuffSlot != null && plusBuffSlot.gameObject.activeSelf == true)
        {
            var controller = plusBuffSlot as UIPartySettingPlusBuffInfoSlot;
            if (controller != null)
            {
                return controller.IsAutoSkillBuffUseEnable();
            }
        }
        return false;
    }
}
