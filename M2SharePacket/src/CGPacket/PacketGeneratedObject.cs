/*
 * Declares message classes that protobuf-net serializes. Each class carries ProtoContract with
 * ImplicitFields.AllFields, so every field it declares goes on the wire without per-member
 * attributes. Each constructor chains to FinishStageReqBase, PacketBase or TraceablePacketBase and
 * passes it a fixed integer constant. Many classes declare no fields at all, so what they send
 * comes only from the base and that constant. The classes hold no logic and share no state: a
 * sender fills the public fields and hands the object to the serializer. protobuf-net runs the
 * parameterless constructor when it builds an instance, so the base receives the same constant on
 * both ends.
 */
namespace M2Share.Packet.CGPacket {
    
    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGFinishWorldBossReqPacket : SytaVia.FinishStageReqBase {
        
        /// <summary>
        /// Unlike the other classes here, this one chains to FinishStageReqBase. With implicit
        /// fields, protobuf-net assigns tags by member name in alphabetical order, so Reason,
        /// SpotId and TotalDamage get consecutive tags in that order. Renaming or adding a field
        /// can shift the tags of the others and break peers built against the current layout.
        /// </summary>
        public int SpotId;
        
        /// <summary>
        /// Held as a long, so totals beyond int's 2,147,483,647 fit. A zero total is a default
        /// value and is not written to the stream.
        /// </summary>
        public long TotalDamage;
        
        /// <summary>
        /// Written as the enum's integer value. The enum's zero value counts as the default and is
        /// left out of the stream.
        /// </summary>
        public SytaVia.StageFinishReason Reason;
        
        /// <summary>
        /// protobuf-net calls this parameterless constructor when it creates an instance, so a
        /// deserialized object hands the base the same constant the sender's did. That constant is
        /// not a field of this class.
        /// </summary>
        public CGFinishWorldBossReqPacket() : 
                base(3863) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGForcedAddIllustratedNpcReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Starts out null. protobuf-net writes nothing for a null or empty list and creates the
        /// list only when it reads an element, so a receiver sees null in both cases. Element order
        /// and duplicate ids are kept as sent.
        /// </summary>
        public global::System.Collections.Generic.List<int> NpcTableIdList;
        
        public CGForcedAddIllustratedNpcReqPacket() : 
                base(2866) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGFriendNpcCacheDataReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// A byte, so only pages 0 to 255 fit. An int cast to it wraps in the default unchecked
        /// context; for example, 256 becomes 0 and 300 becomes 44.
        /// </summary>
        public byte Page;
        
        public CGFriendNpcCacheDataReqPacket() : 
                base(1188) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGFriendPcCacheDataReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Same byte range as the NPC variant above, so this request also reaches at most 256
        /// distinct pages.
        /// </summary>
        public byte Page;
        
        public CGFriendPcCacheDataReqPacket() : 
                base(1190) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGFriendRecommendListReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// The class declares no fields, so nothing of its own enters the message. What is sent
        /// comes from the base and the constant passed to it.
        /// </summary>
        public CGFriendRecommendListReqPacket() : 
                base(1164) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGFullStageHistoryReqPacket : SytaVia.TraceablePacketBase {
        
        public CGFullStageHistoryReqPacket() : 
                base(3844) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGetGoodsReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Category and GetId are sent as integers. A zero in either is the default and is omitted,
        /// so the receiver cannot tell it from a field that was never set.
        /// </summary>
        public SytaVia.BuildingCategory Category;
        
        public int GetId;
        
        public CGGetGoodsReqPacket() : 
                base(4102) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGetHelpLandListReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGetHelpLandListReqPacket() : 
                base(1412) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGetMyBestRankReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGetMyBestRankReqPacket() : 
                base(3592) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGetSpotStarRewardReqPacket : SytaVia.TraceablePacketBase {
        
        public int SpotId;
        
        /// <summary>
        /// A byte, so values run from 0 to 255. A value of 0 is left out of the stream as the
        /// default.
        /// </summary>
        public byte SpotRewardMaskType;
        
        public CGGetSpotStarRewardReqPacket() : 
                base(3854) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGetTargetListRankRobReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// false is the default and is not written. The receiver reads false both when the sender
        /// set it explicitly and when it left the field alone.
        /// </summary>
        public bool Cost;
        
        public CGGetTargetListRankRobReqPacket() : 
                base(3590) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGiveAllFriendShipPointReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGiveAllFriendShipPointReqPacket() : 
                base(1185) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGiveFriendShipPointReqPacket : SytaVia.TraceablePacketBase {
        
        public long FriendId;
        
        public CGGiveFriendShipPointReqPacket() : 
                base(1183) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGoogleBillingReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// The billing fields are independent of one another. A CashItemId of 0 is omitted as a
        /// default.
        /// </summary>
        public int CashItemId;
        
        /// <summary>
        /// Strings travel as UTF-8 bytes. A null string is skipped, so the receiving field stays
        /// null.
        /// </summary>
        public string AppId;
        
        public string CashData;
        
        public string Signature;
        
        /// <summary>
        /// Same rule as the other bools: false is not written.
        /// </summary>
        public bool Silence;
        
        public CGGoogleBillingReqPacket() : 
                base(387) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildChangeMasterReqPacket : SytaVia.TraceablePacketBase {
        
        public long NewMasterPcId;
        
        public CGGuildChangeMasterReqPacket() : 
                base(1684) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildChangeNameReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Same null handling as the billing strings: a null Name is not sent and arrives as null.
        /// </summary>
        public string Name;
        
        public CGGuildChangeNameReqPacket() : 
                base(1694) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildChatMessageReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// No fields of its own here either, so the base and the constant define the message.
        /// </summary>
        public CGGuildChatMessageReqPacket() : 
                base(3086) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildCreateReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Tags follow alphabetical member names (GuildName, Introduce, Symbol), not declaration
        /// order. Reordering these lines leaves the wire format unchanged, while renaming one can
        /// change it.
        /// </summary>
        public string GuildName;
        
        public SytaVia.GuildEmblem Symbol;
        
        public string Introduce;
        
        public CGGuildCreateReqPacket() : 
                base(1666) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildDismissReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildDismissReqPacket() : 
                base(1688) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildDonateRefillReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildDonateRefillReqPacket() : 
                base(1798) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildDonateSkillReqPacket : SytaVia.TraceablePacketBase {
        
        public SytaVia.ItemCategory ItemCategory;
        
        /// <summary>
        /// SkillNo is a byte, from 0 to 255. The ItemCategory field, which shares its type's name,
        /// goes on the wire as its integer value.
        /// </summary>
        public byte SkillNo;
        
        public CGGuildDonateSkillReqPacket() : 
                base(1796) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildGetInfoReqPacket : SytaVia.TraceablePacketBase {
        
        public long GuildId;
        
        public CGGuildGetInfoReqPacket() : 
                base(1690) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildJoinCancelReqPacket : SytaVia.TraceablePacketBase {
        
        public long GuildId;
        
        public CGGuildJoinCancelReqPacket() : 
                base(1674) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildJoinDecisionReqPacket : SytaVia.TraceablePacketBase {
        
        public long RequestPcId;
        
        /// <summary>
        /// As with the other bools, false is not written. A message with Accept false carries only
        /// RequestPcId in its body, and only when that is non-zero.
        /// </summary>
        public bool Accept;
        
        public CGGuildJoinDecisionReqPacket() : 
                base(1678) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildJoinReqPacket : SytaVia.TraceablePacketBase {
        
        public long GuildId;
        
        public CGGuildJoinReqPacket() : 
                base(1670) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildJoinRequestListReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildJoinRequestListReqPacket() : 
                base(1676) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildKickReqPacket : SytaVia.TraceablePacketBase {
        
        public long KickPcId;
        
        public CGGuildKickReqPacket() : 
                base(1682) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildLeaveReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildLeaveReqPacket() : 
                base(1680) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildLogReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildLogReqPacket() : 
                base(1706) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildNewMarkReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildNewMarkReqPacket() : 
                base(1702) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildRankReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Alphabetical tag order here is BeforeSeason, Page, Type, Value1. Page is an int in this
        /// class, unlike the byte Page of the friend cache requests, so values past 255 are
        /// allowed.
        /// </summary>
        public SytaVia.GuildRankType Type;
        
        public int Page;
        
        public bool BeforeSeason;
        
        /// <summary>
        /// A plain int with no range check in this class; zero is omitted as the default.
        /// </summary>
        public int Value1;
        
        public CGGuildRankReqPacket() : 
                base(3468) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildRecommendListReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildRecommendListReqPacket() : 
                base(1704) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildSearchReqPacket : SytaVia.TraceablePacketBase {
        
        public string Query;
        
        /// <summary>
        /// A short, from -32,768 to 32,767. protobuf-net writes it as a varint, so a negative index
        /// takes ten bytes on the wire while small positive values take one.
        /// </summary>
        public short Index;
        
        public CGGuildSearchReqPacket() : 
                base(1668) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildShareNpcInfoReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildShareNpcInfoReqPacket() : 
                base(1538) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildShareNpcListReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildShareNpcListReqPacket() : 
                base(1540) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildShareNpcRegisterMyNpcReqPacket : SytaVia.TraceablePacketBase {
        
        public long NpcId;
        
        public CGGuildShareNpcRegisterMyNpcReqPacket() : 
                base(1542) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildSkillInfoReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildSkillInfoReqPacket() : 
                base(1794) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildUpdateIntroReqPacket : SytaVia.TraceablePacketBase {
        
        public string Introduce;
        
        public CGGuildUpdateIntroReqPacket() : 
                base(1692) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildUpdateNoticeReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// A null notice is skipped and arrives as null, as with the other strings here.
        /// </summary>
        public string NoticeMessage;
        
        public CGGuildUpdateNoticeReqPacket() : 
                base(1696) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildWantJoinReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildWantJoinReqPacket() : 
                base(1672) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildWarGetStageBoardReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildWarGetStageBoardReqPacket() : 
                base(1925) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildWarGetStageInfoReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// A byte, from 0 to 255, matching the byte PlaceId of CGGuildWarSelectStageReqPacket.
        /// </summary>
        public byte PlaceId;
        
        public bool EnterParty;
        
        public CGGuildWarGetStageInfoReqPacket() : 
                base(1922) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildWarGetTargetReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildWarGetTargetReqPacket() : 
                base(1927) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildWarInfoDataReqPacket : SytaVia.TraceablePacketBase {
        
        public CGGuildWarInfoDataReqPacket() : 
                base(1935) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildWarInvitationAcceptReqPacket : SytaVia.PacketBase {
        
        /// <summary>
        /// Derives from PacketBase rather than TraceablePacketBase, as do the refuse request,
        /// CGGuildWorldBossReqPacket and CGLatencyReqPacket. With no fields of its own, the base
        /// and this constant make up the message.
        /// </summary>
        public CGGuildWarInvitationAcceptReqPacket() : 
                base(1930) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildWarInvitationRefuseReqPacket : SytaVia.PacketBase {
        
        public CGGuildWarInvitationRefuseReqPacket() : 
                base(1932) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildWarSelectStageReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Tags by name run IsCancel, NpcIdList, PcClassIdList, PlaceId; "Pc" sorts before "Pl".
        /// </summary>
        public byte PlaceId;
        
        public bool IsCancel;
        
        /// <summary>
        /// The two lists are independent and may differ in length. Each starts null and, when sent
        /// empty, comes back null rather than empty.
        /// </summary>
        public global::System.Collections.Generic.List<long> PcClassIdList;
        
        public global::System.Collections.Generic.List<long> NpcIdList;
        
        public CGGuildWarSelectStageReqPacket() : 
                base(1924) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGGuildWorldBossReqPacket : SytaVia.PacketBase {
        
        /// <summary>
        /// A PacketBase subclass that still carries a GuildId; a zero id is omitted as the default.
        /// </summary>
        public long GuildId;
        
        public CGGuildWorldBossReqPacket() : 
                base(1712) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGHarvestMineReqPacket : SytaVia.TraceablePacketBase {
        
        public SytaVia.BuildingCategory Category;
        
        public CGHarvestMineReqPacket() : 
                base(514) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGHistoryDataReqPacket : SytaVia.TraceablePacketBase {
        
        public CGHistoryDataReqPacket() : 
                base(2317) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGHonorTitleListReqPacket : SytaVia.TraceablePacketBase {
        
        public CGHonorTitleListReqPacket() : 
                base(2122) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGInstantClearReqPacket : SytaVia.TraceablePacketBase {
        
        public int StageId;
        
        /// <summary>
        /// A byte, so at most 255. Casting 256 to byte gives 0.
        /// </summary>
        public byte ReqCount;
        
        /// <summary>
        /// Holds ints, while CGGuildWarSelectStageReqPacket.PcClassIdList holds longs. Copying from
        /// that list into this one needs an explicit narrowing cast, which in an unchecked context
        /// silently truncates values above int.MaxValue.
        /// </summary>
        public global::System.Collections.Generic.List<int> PcClassList;
        
        public CGInstantClearReqPacket() : 
                base(3857) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGInvenItemDetailInfoReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Same null-versus-empty rule as the other lists: an empty list is not written, so the
        /// receiver gets null.
        /// </summary>
        public global::System.Collections.Generic.List<long> DetailItemUIdList;
        
        public CGInvenItemDetailInfoReqPacket() : 
                base(2055) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGIosBillingReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Tags by name put AppId first, then OrderNo, ProductId, ReceiptData and Silence. Null
        /// strings among them are skipped individually.
        /// </summary>
        public string OrderNo;
        
        public string AppId;
        
        public string ProductId;
        
        public string ReceiptData;
        
        public bool Silence;
        
        public CGIosBillingReqPacket() : 
                base(386) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGItemBreakLimitReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// With alphabetical tags the order is FeedItems, TargetItemId,
        /// UseEquipBreadkLimitItemCount, UseEquipBreadkLimitItemId. "Count" sorts before "Id", so
        /// the two similar names must keep their spelling for their tags to stay stable.
        /// </summary>
        public long TargetItemId;
        
        /// <summary>
        /// A List, so order and duplicates are kept, unlike the HashSet fields further down. If the
        /// same id appears twice, both entries are sent.
        /// </summary>
        public global::System.Collections.Generic.List<long> FeedItems;
        
        public int UseEquipBreadkLimitItemId;
        
        /// <summary>
        /// A count of zero is the default and is not written, so the receiver cannot tell it from
        /// an unset count.
        /// </summary>
        public int UseEquipBreadkLimitItemCount;
        
        public CGItemBreakLimitReqPacket() : 
                base(2089) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGItemComposeReqPacket : SytaVia.TraceablePacketBase {
        
        public long TargetItemId;
        
        /// <summary>
        /// Same shape as the break-limit request's first two fields. A null or empty FeedItems
        /// arrives as null.
        /// </summary>
        public global::System.Collections.Generic.List<long> FeedItems;
        
        public CGItemComposeReqPacket() : 
                base(2091) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGItemPowerUpReqPacket : SytaVia.TraceablePacketBase {
        
        public long TargetItemId;
        
        public CGItemPowerUpReqPacket() : 
                base(2081) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLandDetailInfoReqPacket : SytaVia.TraceablePacketBase {
        
        public long TargetPcId;
        
        /// <summary>
        /// An int with no bounds in this class; a zero index is left out of the stream.
        /// </summary>
        public int LandIndex;
        
        public CGLandDetailInfoReqPacket() : 
                base(2188) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLandGetInstantCostReqPacket : SytaVia.TraceablePacketBase {
        
        public CGLandGetInstantCostReqPacket() : 
                base(2186) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLatencyReqPacket : SytaVia.PacketBase {
        
        /// <summary>
        /// CheckTarget is referenced without the SytaVia qualifier, unlike the other enums in this
        /// file. The class itself derives from PacketBase.
        /// </summary>
        public CheckTarget TargetServer;
        
        public CGLatencyReqPacket() : 
                base(2352) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadAllIllustratedNpcVotedDataReqPacket : SytaVia.TraceablePacketBase {
        
        public CGLoadAllIllustratedNpcVotedDataReqPacket() : 
                base(2857) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadBattleFieldSpotGuildCountReqPacket : SytaVia.TraceablePacketBase {
        
        public CGLoadBattleFieldSpotGuildCountReqPacket() : 
                base(260) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadDispatchReqPacket : SytaVia.TraceablePacketBase {
        
        public CGLoadDispatchReqPacket() : 
                base(1026) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadEquipItemByPageIndexReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// A ushort, from 0 to 65,535. Casting -1 to it yields 65,535 in an unchecked context.
        /// </summary>
        public ushort ReqPageIndex;
        
        public CGLoadEquipItemByPageIndexReqPacket() : 
                base(2111) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadIllustratedNpcAccessInfoReqPacket : SytaVia.TraceablePacketBase {
        
        public CGLoadIllustratedNpcAccessInfoReqPacket() : 
                base(2855) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadIllustratedNpcCommentPageReqPacket : SytaVia.TraceablePacketBase {
        
        public int NpcTableId;
        
        /// <summary>
        /// An int here, not a byte or ushort as in the other paging requests, so the type accepts
        /// the full int range. A false IsRecomandOrder is omitted like the other bools.
        /// </summary>
        public int Page;
        
        public bool IsRecomandOrder;
        
        public CGLoadIllustratedNpcCommentPageReqPacket() : 
                base(2861) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadIllustratedNpcReqPacket : SytaVia.TraceablePacketBase {
        
        public CGLoadIllustratedNpcReqPacket() : 
                base(2844) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadLandEventHistoryReqPacket : SytaVia.TraceablePacketBase {
        
        public CGLoadLandEventHistoryReqPacket() : 
                base(2201) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadLandEventShareOneReqPacket : SytaVia.TraceablePacketBase {
        
        public long OwnerId;
        
        /// <summary>
        /// Both identifiers in this class are longs, and zero in either is omitted.
        /// </summary>
        public long LandEventSequence;
        
        public CGLoadLandEventShareOneReqPacket() : 
                base(2196) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadLandEventShareReqPacket : SytaVia.TraceablePacketBase {
        
        public CGLoadLandEventShareReqPacket() : 
                base(2194) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadMailReqPacket : SytaVia.TraceablePacketBase {
        
        public SytaVia.MailTabCategory Category;
        
        public CGLoadMailReqPacket() : 
                base(2434) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadMyLandEventReqPacket : SytaVia.TraceablePacketBase {
        
        public CGLoadMyLandEventReqPacket() : 
                base(2192) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadNpcDataByPageIndexReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Same ushort range as ReqPageIndex in the equipment request.
        /// </summary>
        public ushort ReqPageIndex;
        
        public CGLoadNpcDataByPageIndexReqPacket() : 
                base(2849) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoadNpcStorageByPageIndexReqPacket : SytaVia.TraceablePacketBase {
        
        public ushort ReqPageIndex;
        
        public CGLoadNpcStorageByPageIndexReqPacket() : 
                base(2851) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoginAssetDataReqPacket : SytaVia.TraceablePacketBase {
        
        public CGLoginAssetDataReqPacket() : 
                base(2350) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoginDataReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// A Revision of zero is the default and is not written.
        /// </summary>
        public int Revision;
        
        public CGLoginDataReqPacket() : 
                base(2315) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoginQuestDataReqPacket : SytaVia.TraceablePacketBase {
        
        public CGLoginQuestDataReqPacket() : 
                base(2349) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGLoginReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Alphabetical tags: DevelopmentVersion, DeviceId, IsPushOn, Language, MachineId,
        /// PatchVersion, ServiceMarketType, Type, Uuid; "Deve" sorts before "Devi".
        /// ServiceMarketType is a plain int rather than an enum like Type, so its type puts no
        /// limit on the values it takes.
        /// </summary>
        public int ServiceMarketType;
        
        public string Uuid;
        
        public string DeviceId;
        
        public bool IsPushOn;
        
        public SytaVia.PlatformType Type;
        
        public SytaVia.LanguageType Language;
        
        /// <summary>
        /// DevelopmentVersion is a ushort while PatchVersion is an int. A ushort widens to int
        /// implicitly, but going the other way needs a cast that wraps values outside 0 to 65,535.
        /// </summary>
        public ushort DevelopmentVersion;
        
        public int PatchVersion;
        
        public string MachineId;
        
        public CGLoginReqPacket() : 
                base(2306) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGMakeProductReqPacket : SytaVia.TraceablePacketBase {
        
        public SytaVia.BuildingCategory Category;
        
        /// <summary>
        /// Value1 and Value2 are plain ints whose meaning this class does not fix; zero in either
        /// is omitted.
        /// </summary>
        public int Value1;
        
        public int Value2;
        
        public CGMakeProductReqPacket() : 
                base(4110) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGManyMoveNpcStorageToInvenReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// A HashSet, so duplicate ids collapse: adding 5, 5 and 7 leaves two entries, and two are
        /// sent. It starts null, and an empty set arrives as null.
        /// </summary>
        public global::System.Collections.Generic.HashSet<long> NpcIdListInStorage;
        
        public CGManyMoveNpcStorageToInvenReqPacket() : 
                base(2846) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGMemberShipInfoReqPacket : SytaVia.TraceablePacketBase {
        
        public CGMemberShipInfoReqPacket() : 
                base(2690) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGMidnightDailyUpdateReqPacket : SytaVia.TraceablePacketBase {
        
        public CGMidnightDailyUpdateReqPacket() : 
                base(4114) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGMoveBuildingReqPacket : SytaVia.TraceablePacketBase {
        
        public byte FromSiteIndex;
        
        public byte ToSiteIndex;
        
        public CGMoveBuildingReqPacket() : 
                base(527) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGMoveNpcStorageToInvenReqPacket : SytaVia.TraceablePacketBase {
        
        public long NpcStorageId;
        
        public CGMoveNpcStorageToInvenReqPacket() : 
                base(2835) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGMoveToDepotReqPacket : SytaVia.TraceablePacketBase {
        
        public global::System.Collections.Generic.List<long> ItemIdList;
        
        public SytaVia.ItemInventoryType Dest;
        
        public CGMoveToDepotReqPacket() : 
                base(2071) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGMyGuildGetInfoReqPacket : SytaVia.TraceablePacketBase {
        
        public CGMyGuildGetInfoReqPacket() : 
                base(1709) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGMyGuildRankReqPacket : SytaVia.TraceablePacketBase {
        
        public SytaVia.GuildRankType Type;
        
        public CGMyGuildRankReqPacket() : 
                base(3470) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGMyRankReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Tags by name run Type, Value1, Value2, matching declaration order here.
        /// </summary>
        public SytaVia.UserRankType Type;
        
        public int Value1;
        
        public int Value2;
        
        public CGMyRankReqPacket() : 
                base(3462) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGNewFriendMarkReqPacket : SytaVia.TraceablePacketBase {
        
        public CGNewFriendMarkReqPacket() : 
                base(1161) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGNpcAlbumProgressReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Each KeyValuePair&lt;int, long&gt; is sent as its own list entry. Unlike a dictionary,
        /// the list accepts the same int key twice, so (1, 10) and (1, 20) both go out.
        /// </summary>
        public global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<int, long>> NpcAlbumInfoList;
        
        public CGNpcAlbumProgressReqPacket() : 
                base(2874) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGNpcComposeInfoReqPacket : SytaVia.TraceablePacketBase {
        
        public CGNpcComposeInfoReqPacket() : 
                base(2872) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGNpcComposeReqPacket : SytaVia.TraceablePacketBase {
        
        public int NpcComposeEventId;
        
        /// <summary>
        /// The field initializer makes the set non-null right after construction. protobuf-net runs
        /// that constructor and adds the ids it reads into this set, so an empty set comes back
        /// empty rather than null, and duplicate ids in the stream merge into one.
        /// </summary>
        public global::System.Collections.Generic.HashSet<long> NpcFeedIdList = new global::System.Collections.Generic.HashSet<long>();
        
        public CGNpcComposeReqPacket() : 
                base(2870) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGNpcDetermineLevelReqPacket : SytaVia.TraceablePacketBase {
        
        public long NpcId;
        
        public int DetermineItemId;
        
        public CGNpcDetermineLevelReqPacket() : 
                base(2840) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGNpcDetermineSkillLevelReqPacket : SytaVia.TraceablePacketBase {
        
        public long NpcId;
        
        public int SkillId;
        
        public int DetermineItemId;
        
        public CGNpcDetermineSkillLevelReqPacket() : 
                base(2842) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGNpcDevelopSkillLevelReqPacket : SytaVia.TraceablePacketBase {
        
        public long NpcId;
        
        public int SkillId;
        
        /// <summary>
        /// A byte, so levels above 255 cannot be expressed; 256 cast to byte becomes 0.
        /// </summary>
        public byte TargetLevel;
        
        public CGNpcDevelopSkillLevelReqPacket() : 
                base(2838) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGNpcExchangeReqPacket : SytaVia.TraceablePacketBase {
        
        public long TargetNpcId;
        
        public CGNpcExchangeReqPacket() : 
                base(2879) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGNpcUndoBreakLimitReqPacket : SytaVia.TraceablePacketBase {
        
        public long NpcId;
        
        public CGNpcUndoBreakLimitReqPacket() : 
                base(2868) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGOfflineBattleRewardReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// Another class with no fields of its own; its body comes only from the base and the
        /// constant.
        /// </summary>
        public CGOfflineBattleRewardReqPacket() : 
                base(3871) {
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(ImplicitFields=global::ProtoBuf.ImplicitFields.AllFields)]
    public partial class CGOperationEventDetailCheckReqPacket : SytaVia.TraceablePacketBase {
        
        /// <summary>
        /// An EventId of 0 is omitted as a default, like the other zero-valued ints in this file.
        /// </summary>
        public int EventId;
        
        public CGOperationEventDetailCheckReqPacket() : 
                base(2950) {
        }
    }
}
