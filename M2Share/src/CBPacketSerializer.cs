/*
 * Gives each type of the battle session's protobuf-net model a numeric key and sends every write
 * or read through that key to the matching Write or Read overload. The static constructor fills
 * knownTypes once, and all instances share it. GetKeyImpl turns a Type into its key. Serialize and
 * Deserialize then switch on that key, cast the object to the type named in that case and call the
 * overload for it. Where several types share one key, they all go through that key's single cast
 * and overload. The table and both switches must agree, so a newly registered key needs a case in
 * Serialize and in Deserialize.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// The type-model side of CBPacketSerializer, the battle session's serializer: the key of a type picks
/// the writer or reader of that key's base type, which handles the subtypes. The readers and writers
/// themselves are in CBPacketSerializer.ReadersWriters.cs.
/// </summary>
public sealed partial class CBPacketSerializer : TypeModel
{
    /// <summary>
    /// Maps each type of the battle session's model to its key. A subtype has its base's key, so its
    /// base's writer and reader handle it: every packet has PacketBase's key, 1. GetKeyImpl answers -1
    /// for a type not in this map.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes;

    /// <summary>
    /// The runtime runs a static constructor once, before the class is first used, so the table is
    /// complete before any key lookup. The constructor has no lock of its own and needs none,
    /// because the runtime guarantees that one-time run.
    /// </summary>
    static CBPacketSerializer()
    {
        // The capacity of 127 equals the number of Add calls that follow, so filling the table
        // never forces the dictionary to grow. Adding a type without raising the number only costs
        // one internal resize, not correctness.
        knownTypes = new Dictionary<Type, int>(127);
        // Dictionary.Add throws ArgumentException when a type is already present. Thrown inside a
        // static constructor, that becomes a TypeInitializationException, and every later use of
        // the class fails with it. So each type may be listed once, though any number of types may
        // share a key.
        knownTypes.Add(typeof(global::SytaVia.PacketBase), 1);
        // Every packet type from here down is registered under key 1. That key sends them all to
        // case 1 of both switches, which casts them to PacketBase.
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBEndBattleReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBActionSendToPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCActionSendFromPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCLoadingDonePacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBComboAttackReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCAttackResultPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCAttackErrorPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBTerminateAppPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCDeadObjectPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBSkillCastReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBChangeClassReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCChangeClassBctPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCDisconnectUserPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBLatencyReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCLatencyAnsPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBTryAttackReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCTryAttackResPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCSpawnPetResPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCDespawnPetResPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket), 1);
        knownTypes.Add(typeof(global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket), 1);
        // From here the keys rise by one, from 2 up to 52. Keys 5, 20, 24, 25, 31 and 49 are the
        // only ones shared by more than one type. Each key 1 to 52 has exactly one case in
        // Serialize and one in Deserialize.
        knownTypes.Add(typeof(global::SytaVia.ContentsErrorCode), 2);
        knownTypes.Add(typeof(global::SytaVia.RealtimeBattlePlayerInfo), 3);
        knownTypes.Add(typeof(global::SytaVia.BattlePlayerState), 4);
        knownTypes.Add(typeof(global::SytaVia.EndBattleFieldResultData), 5);
        // The five types under key 5 all reach case 5, which casts the value to
        // EndBattleResultData. A type registered here that cannot be cast to it fails with
        // InvalidCastException on write.
        knownTypes.Add(typeof(global::SytaVia.EndPvpBattleResultData), 5);
        knownTypes.Add(typeof(global::SytaVia.EndPveBattleResultData), 5);
        knownTypes.Add(typeof(global::SytaVia.EndGuildWarResultData), 5);
        knownTypes.Add(typeof(global::SytaVia.EndBattleResultData), 5);
        knownTypes.Add(typeof(global::SytaVia.BattleTeamType), 6);
        // A closed generic type is a Type of its own, so only this exact pairing gets key 7. For
        // example, KeyValuePair<StageFinishRewardType, List<StageRewardItem>> gives 7, but a
        // KeyValuePair with any other type arguments is not in the table and gets -1.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>), 7);
        knownTypes.Add(typeof(global::SytaVia.RemainBattleObjectInfoData), 8);
        knownTypes.Add(typeof(global::SytaVia.BattleObjectInfo), 9);
        knownTypes.Add(typeof(global::SytaVia.AttackTargetInfo), 10);
        knownTypes.Add(typeof(global::SytaVia.ComboAttackResult), 11);
        knownTypes.Add(typeof(global::SytaVia.AppTerminateReason), 12);
        knownTypes.Add(typeof(global::SytaVia.SharedVector3), 13);
        // This pair and the ones under keys 34 and 50 all have byte or int keys. They are still
        // three separate table entries, because each different type argument makes a different
        // closed type.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.StateSnapshot>), 14);
        knownTypes.Add(typeof(global::SytaVia.BattleVerifyDamageInfo), 15);
        knownTypes.Add(typeof(global::SytaVia.BattleAbuseInfoCln), 16);
        knownTypes.Add(typeof(global::SytaVia.ReturnToMainReason), 17);
        knownTypes.Add(typeof(global::SytaVia.ForcedResurrectInfo), 18);
        knownTypes.Add(typeof(global::SytaVia.BattlePlayerInfo), 19);
        knownTypes.Add(typeof(global::SytaVia.RealtimeSimpleBattleObjInfo), 20);
        // Both types under key 20 are written and read through the SimpleBattleObjInfo overloads
        // that case 20 casts to.
        knownTypes.Add(typeof(global::SytaVia.SimpleBattleObjInfo), 20);
        knownTypes.Add(typeof(global::SytaVia.BattleResult), 21);
        knownTypes.Add(typeof(global::SytaVia.StageRewardItem), 22);
        knownTypes.Add(typeof(global::SytaVia.StageFinishRewardType), 23);
        knownTypes.Add(typeof(global::SytaVia.EquipItem), 24);
        // Case 24 casts to SimpleEquipItem, so EquipItem passes through that same cast and
        // overload when written or read.
        knownTypes.Add(typeof(global::SytaVia.SimpleEquipItem), 24);
        knownTypes.Add(typeof(global::SytaVia.BattleRoomObjectKey), 25);
        knownTypes.Add(typeof(global::SytaVia.StageObjectKey), 25);
        // The three key types under 25 meet in case 25 and are cast to ObjectKey there.
        knownTypes.Add(typeof(global::SytaVia.ObjectKey), 25);
        knownTypes.Add(typeof(global::SytaVia.BaseSkillData), 26);
        knownTypes.Add(typeof(global::SytaVia.StateSnapshot), 27);
        knownTypes.Add(typeof(global::SytaVia.BattleVerifyAffectSkillInfo), 28);
        knownTypes.Add(typeof(global::SytaVia.AttackResult), 29);
        knownTypes.Add(typeof(global::SytaVia.BaseCustomizeData), 30);
        knownTypes.Add(typeof(global::SytaVia.FriendData), 31);
        knownTypes.Add(typeof(global::SytaVia.TownPcData), 31);
        knownTypes.Add(typeof(global::SytaVia.GuildMemberInfo), 31);
        knownTypes.Add(typeof(global::SytaVia.TownBattleHistory), 31);
        knownTypes.Add(typeof(global::SytaVia.BreakInEnemyHistory), 31);
        // The six types under key 31 are all cast to SimplePcData in case 31 of both switches.
        knownTypes.Add(typeof(global::SytaVia.SimplePcData), 31);
        knownTypes.Add(typeof(global::SytaVia.Gender), 32);
        knownTypes.Add(typeof(global::SytaVia.SharedStat), 33);
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>), 34);
        knownTypes.Add(typeof(global::SytaVia.ItemCategory), 35);
        knownTypes.Add(typeof(global::SytaVia.ItemSubStatInfo), 36);
        knownTypes.Add(typeof(global::SytaVia.ItemPeriodType), 37);
        knownTypes.Add(typeof(global::SytaVia.ItemRarity), 38);
        knownTypes.Add(typeof(global::SytaVia.StageObjectKind), 39);
        knownTypes.Add(typeof(global::SytaVia.PcCacheData), 40);
        knownTypes.Add(typeof(global::SytaVia.GuildPosition), 41);
        knownTypes.Add(typeof(global::SytaVia.PlunderAmountInfo), 42);
        knownTypes.Add(typeof(global::SytaVia.TownBattleHistoryResultType), 43);
        knownTypes.Add(typeof(global::SytaVia.AdminLevel), 44);
        knownTypes.Add(typeof(global::SytaVia.ClassAttribute), 45);
        knownTypes.Add(typeof(global::SytaVia.Faction), 46);
        knownTypes.Add(typeof(global::SytaVia.SharedBonusStatSet), 47);
        knownTypes.Add(typeof(global::SytaVia.SimpleBattleObjItemInfo), 48);
        knownTypes.Add(typeof(global::SytaVia.PcClassData), 49);
        knownTypes.Add(typeof(global::SytaVia.NpcClassData), 49);
        // The class-data types under key 49 meet in case 49, which casts them to BaseClassData.
        knownTypes.Add(typeof(global::SytaVia.BaseClassData), 49);
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat>), 50);
        knownTypes.Add(typeof(global::SytaVia.SkillTreeType), 51);
        knownTypes.Add(typeof(global::SytaVia.SharedBonusStat), 52);
    }

    /// <summary>
    /// Sets no state of its own. The type table is static, so every instance shares the one filled
    /// by the static constructor.
    /// </summary>
    public CBPacketSerializer()
    {
    }

    /// <summary>
    /// Writes value with the writer of its key, the number GetKeyImpl gives its type (or its base's).
    /// A key with no writer throws.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        // For example, a CBLatencyReqPacket has key 1. Case 1 casts it to PacketBase, and the
        // compiler picks the Write(PacketBase) overload from that cast's static type, not from the
        // object's runtime type.
        switch (key)
        {
            // This one case serves every packet type, because all of them share key 1.
            case 1: Write((global::SytaVia.PacketBase)value, dest); break;
            case 2: Write((global::SytaVia.ContentsErrorCode)value, dest); break;
            case 3: Write((global::SytaVia.RealtimeBattlePlayerInfo)value, dest); break;
            case 4: Write((global::SytaVia.BattlePlayerState)value, dest); break;
            // Each case's cast fixes the overload chosen. Changing a cast to a subtype would move
            // every type sharing the key onto a different writer.
            case 5: Write((global::SytaVia.EndBattleResultData)value, dest); break;
            case 6: Write((global::SytaVia.BattleTeamType)value, dest); break;
            case 7: Write((global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>)value, dest); break;
            case 8: Write((global::SytaVia.RemainBattleObjectInfoData)value, dest); break;
            case 9: Write((global::SytaVia.BattleObjectInfo)value, dest); break;
            case 10: Write((global::SytaVia.AttackTargetInfo)value, dest); break;
            case 11: Write((global::SytaVia.ComboAttackResult)value, dest); break;
            case 12: Write((global::SytaVia.AppTerminateReason)value, dest); break;
            case 13: Write((global::SytaVia.SharedVector3)value, dest); break;
            case 14: Write((global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.StateSnapshot>)value, dest); break;
            case 15: Write((global::SytaVia.BattleVerifyDamageInfo)value, dest); break;
            case 16: Write((global::SytaVia.BattleAbuseInfoCln)value, dest); break;
            case 17: Write((global::SytaVia.ReturnToMainReason)value, dest); break;
            case 18: Write((global::SytaVia.ForcedResurrectInfo)value, dest); break;
            case 19: Write((global::SytaVia.BattlePlayerInfo)value, dest); break;
            case 20: Write((global::SytaVia.SimpleBattleObjInfo)value, dest); break;
            case 21: Write((global::SytaVia.BattleResult)value, dest); break;
            case 22: Write((global::SytaVia.StageRewardItem)value, dest); break;
            case 23: Write((global::SytaVia.StageFinishRewardType)value, dest); break;
            case 24: Write((global::SytaVia.SimpleEquipItem)value, dest); break;
            // ObjectKey is the cast type for key 25, so the writer chosen here handles every type
            // registered under that key.
            case 25: Write((global::SytaVia.ObjectKey)value, dest); break;
            case 26: Write((global::SytaVia.BaseSkillData)value, dest); break;
            case 27: Write((global::SytaVia.StateSnapshot)value, dest); break;
            case 28: Write((global::SytaVia.BattleVerifyAffectSkillInfo)value, dest); break;
            case 29: Write((global::SytaVia.AttackResult)value, dest); break;
            case 30: Write((global::SytaVia.BaseCustomizeData)value, dest); break;
            case 31: Write((global::SytaVia.SimplePcData)value, dest); break;
            case 32: Write((global::SytaVia.Gender)value, dest); break;
            case 33: Write((global::SytaVia.SharedStat)value, dest); break;
            case 34: Write((global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>)value, dest); break;
            case 35: Write((global::SytaVia.ItemCategory)value, dest); break;
            case 36: Write((global::SytaVia.ItemSubStatInfo)value, dest); break;
            case 37: Write((global::SytaVia.ItemPeriodType)value, dest); break;
            case 38: Write((global::SytaVia.ItemRarity)value, dest); break;
            case 39: Write((global::SytaVia.StageObjectKind)value, dest); break;
            case 40: Write((global::SytaVia.PcCacheData)value, dest); break;
            case 41: Write((global::SytaVia.GuildPosition)value, dest); break;
            case 42: Write((global::SytaVia.PlunderAmountInfo)value, dest); break;
            case 43: Write((global::SytaVia.TownBattleHistoryResultType)value, dest); break;
            case 44: Write((global::SytaVia.AdminLevel)value, dest); break;
            case 45: Write((global::SytaVia.ClassAttribute)value, dest); break;
            case 46: Write((global::SytaVia.Faction)value, dest); break;
            case 47: Write((global::SytaVia.SharedBonusStatSet)value, dest); break;
            case 48: Write((global::SytaVia.SimpleBattleObjItemInfo)value, dest); break;
            // Key 49 writes PcClassData and NpcClassData through the BaseClassData overload, like
            // the other shared keys.
            case 49: Write((global::SytaVia.BaseClassData)value, dest); break;
            case 50: Write((global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat>)value, dest); break;
            case 51: Write((global::SytaVia.SkillTreeType)value, dest); break;
            case 52: Write((global::SytaVia.SharedBonusStat)value, dest); break;
            // The message is built from value.GetType(). A key outside 1 to 52 reaches here, which
            // can happen when the table gains a key that has no case.
            default: ThrowUnexpectedType(value.GetType()); break;
        }
    }

    /// <summary>
    /// The key registered for the type in knownTypes, or -1 for a type the table does not hold.
    /// </summary>
    protected override int GetKeyImpl(Type type)
    {
        int key;
        // The lookup matches the exact type only. A type whose base is listed but which is not
        // listed itself gets -1, not its base's key. A null type makes TryGetValue throw
        // ArgumentNullException.
        return knownTypes.TryGetValue(type, out key) ? key : -1;
    }

    /// <summary>
    /// Reads with the reader of the key, into value when one is given (a reader of a class makes
    /// its object when value is null). An unknown key reads nothing and gives null.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader source)
    {
        // Cases for reference types cast value directly, since casting null to a class simply
        // yields null. Casting null to a struct such as KeyValuePair would throw
        // NullReferenceException, so those cases test for null and pass default(T) instead. For
        // example, key 14 with null calls Read(default(KeyValuePair<byte, StateSnapshot>),
        // source). With a boxed pair, the same case unboxes a copy and passes that.
        switch (key)
        {
            // Whatever the reader returns comes back as object. For the value-type cases it is
            // boxed anew, so the caller gets a separate copy, not the value it passed in.
            case 1: return Read((global::SytaVia.PacketBase)value, source);
            case 2: return Read(value == null ? default(global::SytaVia.ContentsErrorCode) : (global::SytaVia.ContentsErrorCode)value, source);
            case 3: return Read((global::SytaVia.RealtimeBattlePlayerInfo)value, source);
            case 4: return Read(value == null ? default(global::SytaVia.BattlePlayerState) : (global::SytaVia.BattlePlayerState)value, source);
            case 5: return Read((global::SytaVia.EndBattleResultData)value, source);
            case 6: return Read(value == null ? default(global::SytaVia.BattleTeamType) : (global::SytaVia.BattleTeamType)value, source);
            case 7: return Read(value == null ? default(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>) : (global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>)value, source);
            case 8: return Read((global::SytaVia.RemainBattleObjectInfoData)value, source);
            case 9: return Read((global::SytaVia.BattleObjectInfo)value, source);
            case 10: return Read((global::SytaVia.AttackTargetInfo)value, source);
            case 11: return Read((global::SytaVia.ComboAttackResult)value, source);
            case 12: return Read(value == null ? default(global::SytaVia.AppTerminateReason) : (global::SytaVia.AppTerminateReason)value, source);
            case 13: return Read(value == null ? default(global::SytaVia.SharedVector3) : (global::SytaVia.SharedVector3)value, source);
            // The reader starts from either a zeroed pair or the caller's pair. The result must be
            // taken from the return value, since changes to the unboxed copy never reach the boxed
            // argument.
            case 14: return Read(value == null ? default(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.StateSnapshot>) : (global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.StateSnapshot>)value, source);
            case 15: return Read((global::SytaVia.BattleVerifyDamageInfo)value, source);
            case 16: return Read((global::SytaVia.BattleAbuseInfoCln)value, source);
            case 17: return Read(value == null ? default(global::SytaVia.ReturnToMainReason) : (global::SytaVia.ReturnToMainReason)value, source);
            case 18: return Read((global::SytaVia.ForcedResurrectInfo)value, source);
            case 19: return Read((global::SytaVia.BattlePlayerInfo)value, source);
            case 20: return Read((global::SytaVia.SimpleBattleObjInfo)value, source);
            case 21: return Read(value == null ? default(global::SytaVia.BattleResult) : (global::SytaVia.BattleResult)value, source);
            case 22: return Read((global::SytaVia.StageRewardItem)value, source);
            case 23: return Read(value == null ? default(global::SytaVia.StageFinishRewardType) : (global::SytaVia.StageFinishRewardType)value, source);
            case 24: return Read((global::SytaVia.SimpleEquipItem)value, source);
            case 25: return Read((global::SytaVia.ObjectKey)value, source);
            case 26: return Read((global::SytaVia.BaseSkillData)value, source);
            case 27: return Read((global::SytaVia.StateSnapshot)value, source);
            case 28: return Read((global::SytaVia.BattleVerifyAffectSkillInfo)value, source);
            case 29: return Read(value == null ? default(global::SytaVia.AttackResult) : (global::SytaVia.AttackResult)value, source);
            case 30: return Read((global::SytaVia.BaseCustomizeData)value, source);
            case 31: return Read((global::SytaVia.SimplePcData)value, source);
            case 32: return Read(value == null ? default(global::SytaVia.Gender) : (global::SytaVia.Gender)value, source);
            case 33: return Read((global::SytaVia.SharedStat)value, source);
            // Key 34 follows the same null-to-default rule as key 14, with SimpleBattleObjItemInfo
            // as the pair's value type.
            case 34: return Read(value == null ? default(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>) : (global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>)value, source);
            case 35: return Read(value == null ? default(global::SytaVia.ItemCategory) : (global::SytaVia.ItemCategory)value, source);
            case 36: return Read((global::SytaVia.ItemSubStatInfo)value, source);
            case 37: return Read(value == null ? default(global::SytaVia.ItemPeriodType) : (global::SytaVia.ItemPeriodType)value, source);
            case 38: return Read(value == null ? default(global::SytaVia.ItemRarity) : (global::SytaVia.ItemRarity)value, source);
            case 39: return Read(value == null ? default(global::SytaVia.StageObjectKind) : (global::SytaVia.StageObjectKind)value, source);
            case 40: return Read((global::SytaVia.PcCacheData)value, source);
            case 41: return Read(value == null ? default(global::SytaVia.GuildPosition) : (global::SytaVia.GuildPosition)value, source);
            case 42: return Read((global::SytaVia.PlunderAmountInfo)value, source);
            case 43: return Read(value == null ? default(global::SytaVia.TownBattleHistoryResultType) : (global::SytaVia.TownBattleHistoryResultType)value, source);
            case 44: return Read(value == null ? default(global::SytaVia.AdminLevel) : (global::SytaVia.AdminLevel)value, source);
            case 45: return Read(value == null ? default(global::SytaVia.ClassAttribute) : (global::SytaVia.ClassAttribute)value, source);
            case 46: return Read(value == null ? default(global::SytaVia.Faction) : (global::SytaVia.Faction)value, source);
            case 47: return Read((global::SytaVia.SharedBonusStatSet)value, source);
            case 48: return Read((global::SytaVia.SimpleBattleObjItemInfo)value, source);
            // Key 49 reads all three class-data types through the BaseClassData reader, matching
            // case 49 in Serialize.
            case 49: return Read((global::SytaVia.BaseClassData)value, source);
            case 50: return Read(value == null ? default(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat>) : (global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat>)value, source);
            case 51: return Read(value == null ? default(global::SytaVia.SkillTreeType) : (global::SytaVia.SkillTreeType)value, source);
            // Key 52, the last in the table, uses the null-to-default form like the other
            // value-type cases.
            case 52: return Read(value == null ? default(global::SytaVia.SharedBonusStat) : (global::SytaVia.SharedBonusStat)value, source);
            default: return null;
        }
    }
}
