/*
 * Defines message classes, each a plain data holder with public fields that protobuf-net
 * serializes, and none holding logic of its own. Every class has only a parameterless constructor,
 * which hands its own fixed integer to the base constructor, so creating an instance is all it
 * takes to bind that number. All classes derive from PacketBase except GCRequestAnsPacket, which
 * derives from TraceablePacketBase and bundles other PacketBase instances in one list.
 * ImplicitFields.AllFields numbers fields by the alphabetical order of their names, so the names,
 * not their order in the source, fix the wire layout, and renaming or adding a field can shift
 * tags.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    //디비정보전송
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCPlayerAssetNotifyPacket : PacketBase
    {
        /// <summary>
        /// The list starts empty rather than null, so code can add entries right after
        /// construction. On receipt the parameterless constructor runs first, so a packet sent with
        /// no entries still yields an empty list instead of null.
        /// </summary>
        public List<PlayerAssetInfo> List = new List<PlayerAssetInfo>();

        /// <summary>
        /// Passes 3202 to the base constructor. Every class in this file follows the same pattern
        /// with its own constant, and no two classes shown share a constant.
        /// </summary>
        public GCPlayerAssetNotifyPacket() : base(3202)
        {
        }
    }

    /// <summary>
    /// 프랙티스 PvP 를 구성하기 위한 정보 공유
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCPracticePvPAnsPacket : PacketBase
    {
        /// <summary>
        /// Implicit numbering sorts fields by name, starting at tag 1: BattleObjectInfoList gets 1,
        /// ErrorCode 2, StageId 3 and TargetPcData 4. Adding a field whose name sorts before
        /// another shifts every later tag, and peers built with the old layout then read the wrong
        /// fields.
        /// </summary>
        public ContentsErrorCode ErrorCode;
        public int StageId;
        public BattlePlayerInfo TargetPcData;
        /// <summary>
        /// This list has no initializer, unlike the asset list above, so it is null until assigned.
        /// Protobuf-net writes nothing for an empty list, so a receiver gets null whether the
        /// sender left it null or empty.
        /// </summary>
        public List<BattleObjectInfo> BattleObjectInfoList;

        public GCPracticePvPAnsPacket() : base(3868)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCPrintMessageNotifyPacket : PacketBase
    {
        /// <summary>
        /// The packet carries just this one string beyond whatever PacketBase holds; a null message
        /// is simply absent on the wire and arrives as null.
        /// </summary>
        public string Message;

        public GCPrintMessageNotifyPacket() : base(133)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCProhibitedWordListPacket : PacketBase
    {
        /// <summary>
        /// Each word is a dictionary key, so it can appear only once. A sender cannot list the same
        /// word twice with different flags, and calling Add with a word already present throws.
        /// </summary>
        public Dictionary<string, bool> ProhibitedWordList;

        public GCProhibitedWordListPacket()
            : base(2341)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCPromotionNpcAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public NpcClassData NpcClassData;

        public GCPromotionNpcAnsPacket() : base(2826)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCPromotionPcClassAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public PcClassData PcClassData;

        public GCPromotionPcClassAnsPacket() : base(3078)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCPveRewardNotiPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int GainRubit;
        /// <summary>
        /// Reward items are grouped under a StageFinishRewardType key, each key holding its own
        /// list. One reward type therefore maps to exactly one list and cannot appear as two
        /// separate entries.
        /// </summary>
        public Dictionary<StageFinishRewardType, List<StageRewardItem>> RewardObjectDic;

        public GCPveRewardNotiPacket() : base(2603)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCQuestConnectTimeRewardAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// StartIndex and EndIndex are bytes, so each is limited to 0 through 255; a larger index
        /// cannot be sent through these fields.
        /// </summary>
        public byte StartIndex;
        public byte EndIndex;
        /// <summary>
        /// A HashSet keeps each mail id once, so adding an id that is already present leaves the
        /// set unchanged.
        /// </summary>
        public HashSet<long> MailIdSet;

        public GCQuestConnectTimeRewardAnsPacket()
            : base(3353)
        {
        }
    }

    // 랜덤 샵 아이템 리스트
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRandomShopItemListAnsPacket : PacketBase
    {
        public List<RandomGoods> GoodsList;
        public DateTime RandomGoodsEndUtcTime;
        /// <summary>
        /// This field is spelled errorCode in lower case, while most classes here use ErrorCode.
        /// Because implicit tags follow name order, renaming it can change its tag and the wire
        /// layout of this class.
        /// </summary>
        public ContentsErrorCode errorCode;

        public GCRandomShopItemListAnsPacket() : base(659)
        {
        }
    }

    /// <summary>
    /// 랭킹전 내 랭크 조회 응답
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRankRobMyRankAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// MyRank is a single RankRobTarget, the same type that fills UserRankList in the rank list
        /// answer below, so both answers share one entry shape.
        /// </summary>
        public RankRobTarget MyRank;

        public GCRankRobMyRankAnsPacket() : base(3465)
        {
        }
    }

    /// <summary>
    /// 랭킹전 서버에서의 랭킹 얻어오기 응답
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRankRobRankListAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<RankRobTarget> UserRankList;

        public GCRankRobRankListAnsPacket() : base(3461)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCReadMailAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public long MailId;
        /// <summary>
        /// Delete is a plain bool and defaults to false when the sender leaves it unset.
        /// </summary>
        public bool Delete;
        public SimpleRewardItem SimpleRewardItem;

        public GCReadMailAnsPacket() : base(2438)
        {
        }
    }

    // 메일모두 수령
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCReadMailTabAllAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// This list and ReadAllMailResultInfoList are both null until assigned, and nothing in the
        /// class ties their lengths or order to each other.
        /// </summary>
        public List<long> MailIdList;
        public List<ReadAllMailResultInfo> ReadAllMailResultInfoList;

        public GCReadMailTabAllAnsPacket() : base(2442)
        {
        }
    }

    // 실시간 대전 파티룸 입장 응답
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchAcceptPartyRoomAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public string VisitorName;

        public GCRealtimeMatchAcceptPartyRoomAnsPacket()
            : base(2574)
        {
        }
    }

    // 실시간 대전 초대
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchAskInvitePartyRoomAnsPacket : PacketBase
    {
        public RealtimeMatchType RealtimeMatchType;
        /// <summary>
        /// The requester is sent both as a long id and as a name string, next to the stage id and a
        /// Friend flag that defaults to false.
        /// </summary>
        public long RequestorPcId;
        public string RequestorName;
        public int StageId;
        public bool Friend;

        public GCRealtimeMatchAskInvitePartyRoomAnsPacket()
            : base(2572)
        {
        }
    }

    // 실시간 대전 클래스 변경 응답
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchChangeClassAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCRealtimeMatchChangeClassAnsPacket()
            : base(2601)
        {
        }
    }

    // 실시간 매치 매칭 서버 접속 정보 noti
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchCompleteNotiPacket : PacketBase
    {
        public long PcId;
        /// <summary>
        /// The battle server address travels both as an IP string and as a domain string, with an
        /// int port beside them, so a receiver gets both forms in one packet.
        /// </summary>
        public string BattleServerIp;
        public string BattleServerDomain;
        public int BattleServerPort;
        public string AuthKey;
        public long BattleRoomId;
        /// <summary>
        /// BattleRoomSlotId is a short, so its range is -32768 to 32767, narrower than the long
        /// BattleRoomId beside it.
        /// </summary>
        public short BattleRoomSlotId;
        public string GroupName;
        public BattleTeamType Team;

        public GCRealtimeMatchCompleteNotiPacket()
            : base(2566)
        {
        }
    }

    // 대전 매칭 확인 응답
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchConfirmMatchingAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public RealTimeConfirmType Type;

        public GCRealtimeMatchConfirmMatchingAnsPacket()
            : base(2591)
        {
        }
    }

    // 실시간 파티룸 만들기 응답
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchCreatePartyRoomAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// The field is named PartyPvpRoomDataInfo but typed PartyPlayRoomDataInfo. The party room
        /// data notification below uses the same name and type, so both packets carry one shape.
        /// </summary>
        public PartyPlayRoomDataInfo PartyPvpRoomDataInfo;

        public GCRealtimeMatchCreatePartyRoomAnsPacket()
            : base(2569)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchErrorPacket : PacketBase
    {
        /// <summary>
        /// Like several classes in this file, this one carries only an ErrorCode beyond the base,
        /// so the receiver learns the outcome from that code alone.
        /// </summary>
        public ContentsErrorCode ErrorCode;

        public GCRealtimeMatchErrorPacket()
            : base(2588)
        {
        }
    }

    // 파티룸 나가기 응답
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchExitPartyAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public long PcId;
        /// <summary>
        /// TempKey is an int carried next to the player id. The kick notification below carries the
        /// same pair as KickPcId and TempKey.
        /// </summary>
        public int TempKey;

        public GCRealtimeMatchExitPartyAnsPacket()
            : base(2585)
        {
        }
    }

    // 실시간 대전 만료 시간 noti
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchExpireTimePacket : PacketBase
    {
        /// <summary>
        /// No fields of its own are declared, so the packet carries nothing beyond what PacketBase
        /// serializes, and its meaning comes from its type alone.
        /// </summary>
        public GCRealtimeMatchExpireTimePacket()
            : base(2567)
        {
        }
    }

    // 실시간 대전 초대 응답
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchInvitePartyRoomAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public string TargetName;

        public GCRealtimeMatchInvitePartyRoomAnsPacket()
            : base(2571)
        {
        }
    }

    // 매칭시작 Noti
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchMatchingNotiPacket : PacketBase
    {
        /// <summary>
        /// MatchingTime is a DateTime that stays at DateTime.MinValue, the default, if the sender
        /// never sets it.
        /// </summary>
        public DateTime MatchingTime;
        public RealtimeMatchType RealtimeMatchType;

        public GCRealtimeMatchMatchingNotiPacket()
            : base(2589)
        {
        }
    }

    // 랜덤초대 파티초대 리스트
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchPartyInviteListAnsPacket : PacketBase
    {
        public PartyPvpInviteType InviteType;
        /// <summary>
        /// InviteDataList has no initializer, so it is null until assigned and arrives as null when
        /// sent empty.
        /// </summary>
        public List<SimplePcData> InviteDataList;

        public GCRealtimeMatchPartyInviteListAnsPacket()
            : base(2587)
        {
        }
    }

    // 파티룸 강퇴 응답
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchPartyKickUserAnsPacket : PacketBase
    {
        /// <summary>
        /// Only an ErrorCode is carried here; the matching notification to the kicked side is a
        /// separate class with its own fields.
        /// </summary>
        public ContentsErrorCode ErrorCode;

        public GCRealtimeMatchPartyKickUserAnsPacket()
            : base(2582)
        {
        }
    }

    // 실시간 대전 파티룸 강퇴
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchPartyKickUserNotiPacket : PacketBase
    {
        public long KickPcId;
        public int TempKey;

        public GCRealtimeMatchPartyKickUserNotiPacket()
            : base(2583)
        {
        }
    }

    //실시간 대전 파티룸 멤버 동기화 프로토콜
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchPartyMemberNotiPacket : PacketBase
    {
        /// <summary>
        /// A single PartyRoomData object carries the whole member state, so the receiver replaces
        /// it as one value rather than applying changes to individual members.
        /// </summary>
        public PartyRoomData PartyRoomData;

        public GCRealtimeMatchPartyMemberNotiPacket()
            : base(2580)
        {
        }
    }

    // 매칭룸 대기 설정 응답
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchPartyReadyAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCRealtimeMatchPartyReadyAnsPacket()
            : base(2579)
        {
        }
    }

    // 실시간 매치 파티룸 데이터 갱신 Noti
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchPartyRoomDataNotiPacket : PacketBase
    {
        public PartyPlayRoomDataInfo PartyPvpRoomDataInfo;

        public GCRealtimeMatchPartyRoomDataNotiPacket()
            : base(2575)
        {
        }
    }

    // 실시간 대전 초대 거부
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchRefusePartyInviteAnsPacket : PacketBase
    {
        public long RefusePcId;
        public string RefuseName;
        /// <summary>
        /// The refusing player is identified by both a long id and a name string, with RefuseType
        /// giving the kind of refusal as an enum.
        /// </summary>
        public RefusePartyPvpInviteType RefuseType;

        public GCRealtimeMatchRefusePartyInviteAnsPacket()
            : base(2577)
        {
        }
    }

    // 실시간 매치 등록/예약 응답
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchRegisterAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public RealtimeMatchType RealtimeMatchType;

        public GCRealtimeMatchRegisterAnsPacket()
            : base(2563)
        {
        }
    }

    /// <summary>
    /// 실시간 매치 취소 응답
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchRegisterCancelAnsPacket : PacketBase
    {
        /// <summary>
        /// Holds only a name string and has no ErrorCode, unlike the register answer above it.
        /// </summary>
        public string RequesterName;

        public GCRealtimeMatchRegisterCancelAnsPacket()
            : base(2565)
        {
        }
    }

    // 재등록 noti
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchReRegisterNotiPacket : PacketBase
    {
        /// <summary>
        /// Kind is typed RealTimeBattleKind, while the neighbouring match classes use
        /// RealtimeMatchType, so the two enums are not interchangeable here.
        /// </summary>
        public RealTimeBattleKind Kind;

        public GCRealtimeMatchReRegisterNotiPacket()
            : base(2592)
        {
        }
    }

    // 매칭 대기 시작/재개
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRealtimeMatchStartMatchingNotiPacket : PacketBase
    {
        public RealtimeMatchType RealtimeMatchType;
        /// <summary>
        /// ReRegister defaults to false when the sender leaves it unset.
        /// </summary>
        public bool ReRegister;

        public GCRealtimeMatchStartMatchingNotiPacket()
            : base(2593)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRebirthPcClassAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public PcClassData PcClassData;

        public GCRebirthPcClassAnsPacket() : base(3089)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCReceiveFriendShipNotifyPacket : PacketBase
    {
        public string Name;
        /// <summary>
        /// The sender is named by a string, while TableId is an int whose meaning this class does
        /// not define.
        /// </summary>
        public int TableId;

        public GCReceiveFriendShipNotifyPacket() : base(1192)
        {
        }
    }

    /// <summary>
    /// 미션 완료 정산 보상 받았을 시
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCReceiveManyRewardAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int SequenceId;
        /// <summary>
        /// Both collections start empty, so code can add entries right after construction.
        /// QuestInfoList is a list of pairs, not a dictionary, so it can hold the same QuestType
        /// more than once.
        /// </summary>
        public List<KeyValuePair<QuestType, int>> QuestInfoList = new List<KeyValuePair<QuestType, int>>();
        /// <summary>
        /// As a HashSet, this collection ignores repeated mail ids, unlike the quest pair list
        /// above.
        /// </summary>
        public HashSet<long> MailIdSet = new HashSet<long>();

        public GCReceiveManyRewardAnsPacket() : base(3368)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCReceiveNpcAlbumRewardAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<int> NpcAlbumIdList;

        public GCReceiveNpcAlbumRewardAnsPacket() : base(2878)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCReceiveQuestAccumulateRewardAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int QuestAccumulateId;
        /// <summary>
        /// This MailIdSet has no initializer, unlike the one in the many-reward answer, so it stays
        /// null until assigned.
        /// </summary>
        public HashSet<long> MailIdSet;

        public GCReceiveQuestAccumulateRewardAnsPacket()
            : base(3343)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCReceiveQuestMissionRewardAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCReceiveQuestMissionRewardAnsPacket() : base(3340)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCReceiveRewardAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public QuestType Type;
        /// <summary>
        /// Type and Id are sent together, with Id as an int alongside the QuestType enum; neither
        /// has a default beyond zero.
        /// </summary>
        public int Id;

        public GCReceiveRewardAnsPacket() : base(3333)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRecomandIllustratedNpcCommentAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int NpcTableId;

        public GCRecomandIllustratedNpcCommentAnsPacket()
            : base(2864)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCReconnectAnsPacket : PacketBase
    {
        /// <summary>
        /// Implicit numbering sorts these seven fields by name: ErrorCode 1, GroupName 2,
        /// MaintenanceEndTime 3, MaintenanceMessage 4, NewReconnectOtp 5, StandardTime 6 and
        /// Success 7. The blank line and the declaration order here have no effect on the wire.
        /// </summary>
        public bool Success;
        public DateTime StandardTime; //서버 기준 날짜 및 현재 시간
        public string GroupName; // 현재 접속중인 서버가 속한 서버 그룹 

        /// <summary>
        /// MaintenanceEndTime is a string, not a DateTime like StandardTime, so it is sent as text
        /// and any parsing is left to the receiver.
        /// </summary>
        public string MaintenanceEndTime;
        public string MaintenanceMessage;
        public ContentsErrorCode ErrorCode;
        public long NewReconnectOtp;

        public GCReconnectAnsPacket() : base(2314)
        {
        }
    }

    /// <summary>
    /// 채팅 서버 정보 재수신 응답 패킷
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCReconnectChatServerInfoAnsPacket : PacketBase
    {
        /// <summary>
        /// Carries only an ErrorCode beyond the base.
        /// </summary>
        public ContentsErrorCode ErrorCode;

        public GCReconnectChatServerInfoAnsPacket() : base(786)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRecoveryApCountAnsPacket : PacketBase
    {
        public int Count;

        public GCRecoveryApCountAnsPacket() : base(650)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefillDungeonKeyAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int ItemTableId;
        /// <summary>
        /// CurrResetCount is a short, limited to -32768 through 32767.
        /// </summary>
        public short CurrResetCount;

        public GCRefillDungeonKeyAnsPacket() : base(3846)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefreashBuildingDataAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<BuildingDataBase> BuildingList;

        public GCRefreashBuildingDataAnsPacket() : base(4124)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefreshBingoEventDataAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int EventId;
        /// <summary>
        /// The field keeps the spelling BinogDataList. Because its tag comes from its name order,
        /// renaming it can move its tag relative to ErrorCode and EventId.
        /// </summary>
        public List<BingoData> BinogDataList;

        public GCRefreshBingoEventDataAnsPacket() : base(2963)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefreshBingoEventNotifyPacket : PacketBase
    {
        /// <summary>
        /// This and the other refresh notifications in this file carry only a long Sequence, with a
        /// Type enum added in two of them. None of them carries the refreshed data itself.
        /// </summary>
        public long Sequence;

        public GCRefreshBingoEventNotifyPacket() : base(2105)
        {
        }
    }

    /// <summary>
    /// 접속 보상 
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefreshConnectionTimeBonusNotifyPacket : PacketBase
    {
        public long Sequence;

        public GCRefreshConnectionTimeBonusNotifyPacket()
            : base(2109)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefreshEventOpenTimeNotifyPacket : PacketBase
    {
        /// <summary>
        /// Type, a StageType, is sent alongside the Sequence, so one class serves refreshes for
        /// several stage types.
        /// </summary>
        public StageType Type;
        public long Sequence;

        public GCRefreshEventOpenTimeNotifyPacket() : base(2110)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefreshLobbyIconDataNotifyPacket : PacketBase
    {
        public long Sequence;

        public GCRefreshLobbyIconDataNotifyPacket() : base(2107)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefreshLoginBonusNotifyPacket : PacketBase
    {
        public long Sequence;

        public GCRefreshLoginBonusNotifyPacket() : base(2108)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefreshOperationEventNotifyPacket : PacketBase
    {
        public long Sequence;

        public GCRefreshOperationEventNotifyPacket()
            : base(2104)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefreshPhoneNumberEventNotifyPacket : PacketBase
    {
        public long Sequence;

        public GCRefreshPhoneNumberEventNotifyPacket()
            : base(2106)
        {
        }
    }

    //금칙어 리프레시
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefreshProhibitedWordPacket : PacketBase
    {
        /// <summary>
        /// Like the other refresh notifications, this carries a long Sequence and no word data; the
        /// words themselves travel in the prohibited word list packet.
        /// </summary>
        public long Sequence;

        public GCRefreshProhibitedWordPacket() : base(2342)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefreshRandomQuestAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// Refresh is a bool that defaults to false, and RandomQuestList is null until assigned.
        /// </summary>
        public bool Refresh;
        public List<SimpleRandomQuestData> RandomQuestList;

        public GCRefreshRandomQuestAnsPacket() : base(3347)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefreshSaleShopDataNotifyPacket : PacketBase
    {
        /// <summary>
        /// Type, a ShopReloadType, travels next to the Sequence, so one class covers reloads of
        /// several shop kinds.
        /// </summary>
        public ShopReloadType Type;
        public long Sequence;

        public GCRefreshSaleShopDataNotifyPacket()
            : base(2103)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefuseFriendAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCRefuseFriendAnsPacket() : base(1170)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefuseFriendDataAnsPacket : PacketBase
    {
        /// <summary>
        /// Carries only the target's long id, while the refuse answer above carries only the
        /// ErrorCode, so the two halves of the outcome arrive in separate packets.
        /// </summary>
        public long TargetPcId;

        public GCRefuseFriendDataAnsPacket() : base(1171)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRefuseFriendNotifyPacket : PacketBase
    {
        public long PcId;

        public GCRefuseFriendNotifyPacket() : base(1187)
        {
        }
    }

    //공지사항 삭제
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRemoveAnnouncementMessagePacket : PacketBase
    {
        /// <summary>
        /// The whole AnnouncementMessageData object is sent rather than an id alone.
        /// </summary>
        public AnnouncementMessageData Data;

        public GCRemoveAnnouncementMessagePacket() : base(2326)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCReplaceItemSetAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public long TargetItemId;
        public EquipItem EquipItem;
        /// <summary>
        /// GUIDString carries an identifier as text, next to the long TargetItemId and the
        /// EquipItem object.
        /// </summary>
        public string GUIDString;

        public GCReplaceItemSetAnsPacket() : base(2074)
        {
        }
    }

    /// <summary>
    /// GC C-S 응답 패킷.. 입출력 서포터.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRequestAnsPacket : TraceablePacketBase
    {
        /// <summary>
        /// The list starts empty so results can be appended in turn. Its entries are typed as
        /// PacketBase, so any packet class in this file can be added to it.
        /// </summary>
        public List<PacketBase> ResultList = new List<PacketBase>();

        public GCRequestAnsPacket() : base(2320)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRequestBingoQuestListAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<SimpleQuestData> BingoQuestList;

        public GCRequestBingoQuestListAnsPacket()
            : base(3370)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRequestDailyAndRandomQuestListAnsPacket : PacketBase
    {
        /// <summary>
        /// Three quest lists, a list of reset accumulate ids, NextResetTime and SequenceId travel
        /// together. Each list is null until assigned.
        /// </summary>
        public List<SimpleQuestData> DailyQuestList;
        public List<SimpleRandomQuestData> RandomQuestList;
        public List<SimpleQuestData> OutpostQuestList;
        public List<int> ResetQuestAccumulateIdList;
        public DateTime NextResetTime;
        public int SequenceId;

        public GCRequestDailyAndRandomQuestListAnsPacket()
            : base(3332)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRequestFriendAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// TargetPcId is a long and is zero if the sender does not set it.
        /// </summary>
        public long TargetPcId;

        public GCRequestFriendAnsPacket() : base(1167)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCResetOutPostQuestAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<SimpleQuestData> OutpostQuestList;

        public GCResetOutPostQuestAnsPacket() : base(3376)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCResetQuestAccumulateIdNotifyPacket : PacketBase
    {
        /// <summary>
        /// Carries only the list of accumulate ids that were reset, the same shape as
        /// ResetQuestAccumulateIdList in the daily and random quest answer above.
        /// </summary>
        public List<int> ResetQuestAccumulateIdList;

        public GCResetQuestAccumulateIdNotifyPacket()
            : base(3383)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCResetRandomShopAnsPacket : PacketBase
    {
        /// <summary>
        /// Spelled errorCode in lower case like the random shop list answer; renaming it can change
        /// its implicit tag.
        /// </summary>
        public ContentsErrorCode errorCode;

        public GCResetRandomShopAnsPacket() : base(663)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCResetSkillTreeAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int ClassId;
        /// <summary>
        /// ClassId is an int and Type a SkillTreeType enum.
        /// </summary>
        public SkillTreeType Type;

        public GCResetSkillTreeAnsPacket() : base(3722)
        {
        }
    }

    /// <summary>
    /// 시간 리셋 타입에 대한 리셋 시간 응답
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCResetTimeCountDataAnsPacket : PacketBase
    {
        public ResetTimeCountType Type;
        /// <summary>
        /// The answer carries a single Type with its NextResetTime, while the notification below
        /// carries a map covering many types.
        /// </summary>
        public DateTime NextResetTime;

        public GCResetTimeCountDataAnsPacket() : base(3209)
        {
        }
    }

    /// <summary>
    /// 시간 리셋 타입에 대한 리셋 시간 Dictionary noti 패킷
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCResetTimeCountDataNotifyPacket : PacketBase
    {
        /// <summary>
        /// One DateTime is kept per ResetTimeCountType key, so a type can appear only once and a
        /// second Add for the same type throws.
        /// </summary>
        public Dictionary<ResetTimeCountType, DateTime> ResetTimeMap;

        public GCResetTimeCountDataNotifyPacket() : base(3207)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCRetireNpcAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// The map starts empty. Because the keys are table ids, each item appears once with its
        /// total count, and adding the same key a second time with Add throws.
        /// </summary>
        public Dictionary<int, int> RetireItemMap = new Dictionary<int, int>(); //key-tableId, value-count

        public GCRetireNpcAnsPacket() : base(2827)
        {
        }
    }

    //!	정상 종료 패킷.
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCReturnToMainPacket : PacketBase
    {
        /// <summary>
        /// Reason is the only field, a ReturnToMainReason enum that is zero-valued if the sender
        /// leaves it unset.
        /// </summary>
        public ReturnToMainReason Reason;

        public GCReturnToMainPacket() : base(2323)
        {
        }
    }

    /// <summary>
    /// 수비편성 덱 저장
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSaveTownBattleDefenseDeckReqPacket : PacketBase
    {
        /// <summary>
        /// Despite the Req in its name, this class derives from PacketBase like the answers here
        /// and carries only an ErrorCode.
        /// </summary>
        public ContentsErrorCode ErrorCode;

        public GCSaveTownBattleDefenseDeckReqPacket()
            : base(3984)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSearchFriendAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCSearchFriendAnsPacket() : base(1165)
        {
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSearchFriendDataAnsPacket : PacketBase
    {
        /// <summary>
        /// The search outcome is split across two packets, the error code in the search answer and
        /// the users in this one. SearchUserList starts empty, so a data answer with no matches
        /// arrives as an empty list rather than null.
        /// </summary>
        public List<FriendData> SearchUserList = new List<FriendData>();

        public GCSearchFriendDataAnsPacket() : base(1166)
        {
        }
    }
}
