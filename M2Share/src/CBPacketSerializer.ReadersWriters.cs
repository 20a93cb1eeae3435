using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// The battle session's serializer (CB requests, BC answers), in the form of CFPacketSerializer and
/// CLPacketSerializer: these readers and writers are generated from the classes, in those slices'
/// rules. A class's fields go under the numbers protobuf-net gives them: its fields by name, in
/// ordinal order, from 1. A field holding its default (0, false, null) is left out, a DateTime is
/// always written, a list or dictionary goes as one repeated field, and a nested object as a
/// sub-message through the writer of its base. A base writes its subtype first, as a sub-message
/// under the subtype's own field number. Every battle packet derives from PacketBase itself, and goes
/// under the field number equal to its packet id (CBPacketId); the subtypes of the shared classes take
/// the numbers CGPacketSerializer gives them, so those classes read the same in every session. Readers
/// make their object on its first field.
/// </summary>
public sealed partial class CBPacketSerializer : TypeModel
{
    private static void Write(global::SytaVia.PacketBase value, ProtoWriter dest)
    {
        SubItemToken subToken;
        if (value is global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBEndBattleReqPacket) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBEndBattleReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket) { ProtoWriter.WriteFieldHeader(11, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket) { ProtoWriter.WriteFieldHeader(12, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket) { ProtoWriter.WriteFieldHeader(13, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBActionSendToPacket) { ProtoWriter.WriteFieldHeader(14, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBActionSendToPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCActionSendFromPacket) { ProtoWriter.WriteFieldHeader(15, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCActionSendFromPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket) { ProtoWriter.WriteFieldHeader(16, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket) { ProtoWriter.WriteFieldHeader(17, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCLoadingDonePacket) { ProtoWriter.WriteFieldHeader(18, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCLoadingDonePacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket) { ProtoWriter.WriteFieldHeader(19, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket) { ProtoWriter.WriteFieldHeader(20, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBComboAttackReqPacket) { ProtoWriter.WriteFieldHeader(21, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBComboAttackReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket) { ProtoWriter.WriteFieldHeader(22, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCAttackResultPacket) { ProtoWriter.WriteFieldHeader(23, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCAttackResultPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCAttackErrorPacket) { ProtoWriter.WriteFieldHeader(24, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCAttackErrorPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBTerminateAppPacket) { ProtoWriter.WriteFieldHeader(25, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBTerminateAppPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCDeadObjectPacket) { ProtoWriter.WriteFieldHeader(26, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCDeadObjectPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBSkillCastReqPacket) { ProtoWriter.WriteFieldHeader(27, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBSkillCastReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket) { ProtoWriter.WriteFieldHeader(28, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBChangeClassReqPacket) { ProtoWriter.WriteFieldHeader(29, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBChangeClassReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCChangeClassBctPacket) { ProtoWriter.WriteFieldHeader(30, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCChangeClassBctPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket) { ProtoWriter.WriteFieldHeader(31, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket) { ProtoWriter.WriteFieldHeader(32, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket) { ProtoWriter.WriteFieldHeader(33, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket) { ProtoWriter.WriteFieldHeader(34, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket) { ProtoWriter.WriteFieldHeader(35, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCDisconnectUserPacket) { ProtoWriter.WriteFieldHeader(36, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCDisconnectUserPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket) { ProtoWriter.WriteFieldHeader(37, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBLatencyReqPacket) { ProtoWriter.WriteFieldHeader(38, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBLatencyReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCLatencyAnsPacket) { ProtoWriter.WriteFieldHeader(39, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCLatencyAnsPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket) { ProtoWriter.WriteFieldHeader(40, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket) { ProtoWriter.WriteFieldHeader(41, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket) { ProtoWriter.WriteFieldHeader(42, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket) { ProtoWriter.WriteFieldHeader(43, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket) { ProtoWriter.WriteFieldHeader(44, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket) { ProtoWriter.WriteFieldHeader(45, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket) { ProtoWriter.WriteFieldHeader(46, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket) { ProtoWriter.WriteFieldHeader(47, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket) { ProtoWriter.WriteFieldHeader(48, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket) { ProtoWriter.WriteFieldHeader(49, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket) { ProtoWriter.WriteFieldHeader(50, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket) { ProtoWriter.WriteFieldHeader(51, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket) { ProtoWriter.WriteFieldHeader(52, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBTryAttackReqPacket) { ProtoWriter.WriteFieldHeader(53, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBTryAttackReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCTryAttackResPacket) { ProtoWriter.WriteFieldHeader(54, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCTryAttackResPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket) { ProtoWriter.WriteFieldHeader(55, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCSpawnPetResPacket) { ProtoWriter.WriteFieldHeader(56, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCSpawnPetResPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket) { ProtoWriter.WriteFieldHeader(57, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCDespawnPetResPacket) { ProtoWriter.WriteFieldHeader(58, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCDespawnPetResPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket) { ProtoWriter.WriteFieldHeader(59, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket) { ProtoWriter.WriteFieldHeader(60, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket) { ProtoWriter.WriteFieldHeader(61, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.PacketBase)) ThrowUnexpectedSubtype(typeof(global::SytaVia.PacketBase), value.GetType());
    }

    private static global::SytaVia.PacketBase Read(global::SytaVia.PacketBase value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 2: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket)) { global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket sub = new global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 3: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket)) { global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket sub = new global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 4: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket)) { global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket sub = new global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 5: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket)) { global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket sub = new global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 6: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket)) { global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket sub = new global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 7: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket)) { global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket sub = new global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 8: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket)) { global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket sub = new global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 9: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket)) { global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket sub = new global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 10: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBEndBattleReqPacket)) { global::M2Share.Packet.CBPacket.CBEndBattleReqPacket sub = new global::M2Share.Packet.CBPacket.CBEndBattleReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBEndBattleReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 11: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket)) { global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket sub = new global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 12: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket)) { global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket sub = new global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 13: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket)) { global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket sub = new global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 14: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBActionSendToPacket)) { global::M2Share.Packet.CBPacket.CBActionSendToPacket sub = new global::M2Share.Packet.CBPacket.CBActionSendToPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBActionSendToPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 15: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCActionSendFromPacket)) { global::M2Share.Packet.CBPacket.BCActionSendFromPacket sub = new global::M2Share.Packet.CBPacket.BCActionSendFromPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCActionSendFromPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 16: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket)) { global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket sub = new global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 17: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket)) { global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket sub = new global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 18: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCLoadingDonePacket)) { global::M2Share.Packet.CBPacket.BCLoadingDonePacket sub = new global::M2Share.Packet.CBPacket.BCLoadingDonePacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCLoadingDonePacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 19: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket)) { global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket sub = new global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 20: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket)) { global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket sub = new global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 21: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBComboAttackReqPacket)) { global::M2Share.Packet.CBPacket.CBComboAttackReqPacket sub = new global::M2Share.Packet.CBPacket.CBComboAttackReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBComboAttackReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 22: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket)) { global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket sub = new global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 23: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCAttackResultPacket)) { global::M2Share.Packet.CBPacket.BCAttackResultPacket sub = new global::M2Share.Packet.CBPacket.BCAttackResultPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCAttackResultPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 24: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCAttackErrorPacket)) { global::M2Share.Packet.CBPacket.BCAttackErrorPacket sub = new global::M2Share.Packet.CBPacket.BCAttackErrorPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCAttackErrorPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 25: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBTerminateAppPacket)) { global::M2Share.Packet.CBPacket.CBTerminateAppPacket sub = new global::M2Share.Packet.CBPacket.CBTerminateAppPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBTerminateAppPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 26: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCDeadObjectPacket)) { global::M2Share.Packet.CBPacket.BCDeadObjectPacket sub = new global::M2Share.Packet.CBPacket.BCDeadObjectPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCDeadObjectPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 27: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBSkillCastReqPacket)) { global::M2Share.Packet.CBPacket.CBSkillCastReqPacket sub = new global::M2Share.Packet.CBPacket.CBSkillCastReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBSkillCastReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 28: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket)) { global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket sub = new global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 29: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBChangeClassReqPacket)) { global::M2Share.Packet.CBPacket.CBChangeClassReqPacket sub = new global::M2Share.Packet.CBPacket.CBChangeClassReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBChangeClassReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 30: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCChangeClassBctPacket)) { global::M2Share.Packet.CBPacket.BCChangeClassBctPacket sub = new global::M2Share.Packet.CBPacket.BCChangeClassBctPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCChangeClassBctPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 31: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket)) { global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket sub = new global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 32: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket)) { global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket sub = new global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 33: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket)) { global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket sub = new global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 34: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket)) { global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket sub = new global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 35: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket)) { global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket sub = new global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 36: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCDisconnectUserPacket)) { global::M2Share.Packet.CBPacket.BCDisconnectUserPacket sub = new global::M2Share.Packet.CBPacket.BCDisconnectUserPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCDisconnectUserPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 37: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket)) { global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket sub = new global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 38: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBLatencyReqPacket)) { global::M2Share.Packet.CBPacket.CBLatencyReqPacket sub = new global::M2Share.Packet.CBPacket.CBLatencyReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBLatencyReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 39: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCLatencyAnsPacket)) { global::M2Share.Packet.CBPacket.BCLatencyAnsPacket sub = new global::M2Share.Packet.CBPacket.BCLatencyAnsPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCLatencyAnsPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 40: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket)) { global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket sub = new global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 41: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket)) { global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket sub = new global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 42: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket)) { global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket sub = new global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 43: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket)) { global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket sub = new global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 44: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket)) { global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket sub = new global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 45: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket)) { global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket sub = new global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 46: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket)) { global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket sub = new global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 47: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket)) { global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket sub = new global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 48: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket)) { global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket sub = new global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 49: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket)) { global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket sub = new global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 50: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket)) { global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket sub = new global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 51: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket)) { global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket sub = new global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 52: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket)) { global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket sub = new global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 53: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBTryAttackReqPacket)) { global::M2Share.Packet.CBPacket.CBTryAttackReqPacket sub = new global::M2Share.Packet.CBPacket.CBTryAttackReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBTryAttackReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 54: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCTryAttackResPacket)) { global::M2Share.Packet.CBPacket.BCTryAttackResPacket sub = new global::M2Share.Packet.CBPacket.BCTryAttackResPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCTryAttackResPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 55: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket)) { global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket sub = new global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 56: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCSpawnPetResPacket)) { global::M2Share.Packet.CBPacket.BCSpawnPetResPacket sub = new global::M2Share.Packet.CBPacket.BCSpawnPetResPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCSpawnPetResPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 57: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket)) { global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket sub = new global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 58: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCDespawnPetResPacket)) { global::M2Share.Packet.CBPacket.BCDespawnPetResPacket sub = new global::M2Share.Packet.CBPacket.BCDespawnPetResPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCDespawnPetResPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 59: if (value != null && !(value is global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket)) { global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket sub = new global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 60: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket)) { global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket sub = new global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 61: if (value != null && !(value is global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket)) { global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket sub = new global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            source.SkipField();
        }
        if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.PacketBase));
        return value;
    }

    private static void Write(global::SytaVia.AdminLevel value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.AdminLevel Read(global::SytaVia.AdminLevel value, ProtoReader source)
    {
        return (global::SytaVia.AdminLevel)source.ReadInt32();
    }

    private static void Write(global::SytaVia.AppTerminateReason value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.AppTerminateReason Read(global::SytaVia.AppTerminateReason value, ProtoReader source)
    {
        return (global::SytaVia.AppTerminateReason)source.ReadInt32();
    }

    private static void Write(global::SytaVia.AttackResult value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.AttackResult Read(global::SytaVia.AttackResult value, ProtoReader source)
    {
        return (global::SytaVia.AttackResult)source.ReadInt32();
    }

    private static void Write(global::SytaVia.AttackTargetInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.AttackTargetInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.AttackTargetInfo), value.GetType());
        { bool v = value.FirstActivation; if (v) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { byte v = value.TargetKey; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::SytaVia.AttackTargetInfo Read(global::SytaVia.AttackTargetInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.AttackTargetInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.FirstActivation = source.ReadBoolean(); break;
                case 2: value.TargetKey = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.AttackTargetInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCActionSendFromPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCActionSendFromPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCActionSendFromPacket), value.GetType());
        { byte v = value.SendFromSlot; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCActionSendFromPacket Read(global::M2Share.Packet.CBPacket.BCActionSendFromPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCActionSendFromPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.SendFromSlot = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCActionSendFromPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket), value.GetType());
        { byte v = value.ActiveRoomObjId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.InactiveObjHp; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.InactiveRoomObjId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket Read(global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ActiveRoomObjId = source.ReadByte(); break;
                case 2: value.InactiveObjHp = source.ReadInt32(); break;
                case 3: value.InactiveRoomObjId = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCActiveUserNotifyPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCAttackErrorPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCAttackErrorPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCAttackErrorPacket), value.GetType());
        { global::SytaVia.ContentsErrorCode v = value.ErrorCode; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCAttackErrorPacket Read(global::M2Share.Packet.CBPacket.BCAttackErrorPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCAttackErrorPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCAttackErrorPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCAttackResultPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCAttackResultPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCAttackResultPacket), value.GetType());
        { byte v = value.AttackerKey; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.AttackerSeed; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.BattleSkillElapseTime; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            global::System.Collections.Generic.List<global::SytaVia.ComboAttackResult> list = value.ComboAttackResultList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { int v = value.DamagePercent; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.SkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.SyncFlag; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.SyncId; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCAttackResultPacket Read(global::M2Share.Packet.CBPacket.BCAttackResultPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCAttackResultPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AttackerKey = source.ReadByte(); break;
                case 2: value.AttackerSeed = source.ReadInt32(); break;
                case 3: value.BattleSkillElapseTime = source.ReadInt32(); break;
                case 4:
                {
                    global::System.Collections.Generic.List<global::SytaVia.ComboAttackResult> list = value.ComboAttackResultList ?? (value.ComboAttackResultList = new global::System.Collections.Generic.List<global::SytaVia.ComboAttackResult>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.ComboAttackResult item = Read((global::SytaVia.ComboAttackResult)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 5: value.DamagePercent = source.ReadInt32(); break;
                case 6: value.SkillId = source.ReadInt32(); break;
                case 7: value.SyncFlag = source.ReadByte(); break;
                case 8: value.SyncId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCAttackResultPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.BattleObjectInfo> list = value.BattleObjectInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    private static global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket Read(global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.BattleObjectInfo> list = value.BattleObjectInfoList ?? (value.BattleObjectInfoList = new global::System.Collections.Generic.List<global::SytaVia.BattleObjectInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BattleObjectInfo item = Read((global::SytaVia.BattleObjectInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCBattleObjectInfoDataPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.RealtimeBattlePlayerInfo> list = value.RealtimeBattlePlayerInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { global::SytaVia.ContentsErrorCode v = value.ReturnCode; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.StageId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket Read(global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.RealtimeBattlePlayerInfo> list = value.RealtimeBattlePlayerInfoList ?? (value.RealtimeBattlePlayerInfoList = new global::System.Collections.Generic.List<global::SytaVia.RealtimeBattlePlayerInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.RealtimeBattlePlayerInfo item = Read((global::SytaVia.RealtimeBattlePlayerInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2: value.ReturnCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                case 3: value.StageId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCBattleRoomEnterResPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket), value.GetType());
        { global::SytaVia.ContentsErrorCode v = value.ReturnCode; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket Read(global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ReturnCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCBattleRoomStateUpdateResPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.BattleAbuseInfoCln> list = value.AbuseInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    private static global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket Read(global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.BattleAbuseInfoCln> list = value.AbuseInfoList ?? (value.AbuseInfoList = new global::System.Collections.Generic.List<global::SytaVia.BattleAbuseInfoCln>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BattleAbuseInfoCln item = Read((global::SytaVia.BattleAbuseInfoCln)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCBattleVerifyAttackAnsPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCChangeClassBctPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCChangeClassBctPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCChangeClassBctPacket), value.GetType());
        { byte v = value.AttackerKey; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.TargetCurrHp; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.TargetKey; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCChangeClassBctPacket Read(global::M2Share.Packet.CBPacket.BCChangeClassBctPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCChangeClassBctPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AttackerKey = source.ReadByte(); break;
                case 2: value.TargetCurrHp = source.ReadInt32(); break;
                case 3: value.TargetKey = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCChangeClassBctPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCDeadObjectPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCDeadObjectPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCDeadObjectPacket), value.GetType());
        {
            global::System.Collections.Generic.List<byte> list = value.DeadRoomObjIdList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteByte(item, dest);
                }
        }
    }

    private static global::M2Share.Packet.CBPacket.BCDeadObjectPacket Read(global::M2Share.Packet.CBPacket.BCDeadObjectPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCDeadObjectPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<byte> list = value.DeadRoomObjIdList ?? (value.DeadRoomObjIdList = new global::System.Collections.Generic.List<byte>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadByte());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCDeadObjectPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCDespawnPetResPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCDespawnPetResPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCDespawnPetResPacket), value.GetType());
        { byte v = value.CasterIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCDespawnPetResPacket Read(global::M2Share.Packet.CBPacket.BCDespawnPetResPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCDespawnPetResPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.CasterIndex = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCDespawnPetResPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket), value.GetType());
        { string v = value.GroupName; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { string v = value.Name; if (v != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { global::SytaVia.ContentsErrorCode v = value.Reason; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket Read(global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.GroupName = source.ReadString(); break;
                case 2: value.Name = source.ReadString(); break;
                case 3: value.Reason = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCDisConnectUserNotifyPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCDisconnectUserPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCDisconnectUserPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCDisconnectUserPacket), value.GetType());
        { global::SytaVia.ReturnToMainReason v = value.Reason; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCDisconnectUserPacket Read(global::M2Share.Packet.CBPacket.BCDisconnectUserPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCDisconnectUserPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Reason = (global::SytaVia.ReturnToMainReason)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCDisconnectUserPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket), value.GetType());
        { short v = value.Index; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { byte v = value.RoomObjectId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket Read(global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Index = source.ReadInt16(); break;
                case 2: value.RoomObjectId = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCEmoticonBroadCastAnsPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket), value.GetType());
        { global::SytaVia.ContentsErrorCode v = value.ErrorCode; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket Read(global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCEndBattleAnsPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.EndBattleFieldResultData> list = value.EndBattleResultDataList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write((global::SytaVia.EndBattleResultData)item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { global::SytaVia.ContentsErrorCode v = value.ErrorCode; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { byte v = value.LastDeadPcRoomObjId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { global::SytaVia.BattleTeamType v = value.WinTeam; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket Read(global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.EndBattleFieldResultData> list = value.EndBattleResultDataList ?? (value.EndBattleResultDataList = new global::System.Collections.Generic.List<global::SytaVia.EndBattleFieldResultData>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.EndBattleFieldResultData item = (global::SytaVia.EndBattleFieldResultData)Read((global::SytaVia.EndBattleResultData)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2: value.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                case 3: value.LastDeadPcRoomObjId = source.ReadByte(); break;
                case 4: value.WinTeam = (global::SytaVia.BattleTeamType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCEndBattleFieldNotiPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.EndPvpBattleResultData> list = value.EndBattleResultDataList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write((global::SytaVia.EndBattleResultData)item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { global::SytaVia.ContentsErrorCode v = value.ErrorCode; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { byte v = value.LastDeadPcRoomObjId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { global::SytaVia.BattleTeamType v = value.WinTeam; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket Read(global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.EndPvpBattleResultData> list = value.EndBattleResultDataList ?? (value.EndBattleResultDataList = new global::System.Collections.Generic.List<global::SytaVia.EndPvpBattleResultData>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.EndPvpBattleResultData item = (global::SytaVia.EndPvpBattleResultData)Read((global::SytaVia.EndBattleResultData)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2: value.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                case 3: value.LastDeadPcRoomObjId = source.ReadByte(); break;
                case 4: value.WinTeam = (global::SytaVia.BattleTeamType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCEndBattleNotiPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.EndGuildWarResultData> list = value.EndBattleResultDataList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write((global::SytaVia.EndBattleResultData)item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { global::SytaVia.ContentsErrorCode v = value.ErrorCode; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { byte v = value.LastDeadPcRoomObjId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { global::SytaVia.BattleTeamType v = value.WinTeam; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket Read(global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.EndGuildWarResultData> list = value.EndBattleResultDataList ?? (value.EndBattleResultDataList = new global::System.Collections.Generic.List<global::SytaVia.EndGuildWarResultData>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.EndGuildWarResultData item = (global::SytaVia.EndGuildWarResultData)Read((global::SytaVia.EndBattleResultData)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2: value.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                case 3: value.LastDeadPcRoomObjId = source.ReadByte(); break;
                case 4: value.WinTeam = (global::SytaVia.BattleTeamType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCEndGuildWarNotiPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket), value.GetType());
        { int v = value.ClearLevel; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { global::SytaVia.ContentsErrorCode v = value.ErrorCode; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.GainRubit; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.LastDeadPcRoomObjId; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            global::System.Collections.Generic.Dictionary<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> dict = value.RewardInfoMap;
            if (dict != null)
                foreach (var pair in dict)
                {
                    ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(pair, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { global::SytaVia.BattleTeamType v = value.WinTeam; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket Read(global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ClearLevel = source.ReadInt32(); break;
                case 2: value.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                case 3: value.GainRubit = source.ReadInt32(); break;
                case 4: value.LastDeadPcRoomObjId = source.ReadByte(); break;
                case 5:
                {
                    global::System.Collections.Generic.Dictionary<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> dict = value.RewardInfoMap ?? (value.RewardInfoMap = new global::System.Collections.Generic.Dictionary<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> pair = Read(default(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>), source);
                        ProtoReader.EndSubItem(token, source);
                        dict.Add(pair.Key, pair.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 6: value.WinTeam = (global::SytaVia.BattleTeamType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCEndPveBattleNotiPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket), value.GetType());
    }

    private static global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket Read(global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket(); ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCExpireMatchTimePacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.ForcedResurrectInfo> list = value.ForcedResurrectInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    private static global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket Read(global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.ForcedResurrectInfo> list = value.ForcedResurrectInfoList ?? (value.ForcedResurrectInfoList = new global::System.Collections.Generic.List<global::SytaVia.ForcedResurrectInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.ForcedResurrectInfo item = Read((global::SytaVia.ForcedResurrectInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCForecdResurrectNotiPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket), value.GetType());
    }

    private static global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket Read(global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket(); ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCKeepAliveAnsPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCLatencyAnsPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCLatencyAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCLatencyAnsPacket), value.GetType());
    }

    private static global::M2Share.Packet.CBPacket.BCLatencyAnsPacket Read(global::M2Share.Packet.CBPacket.BCLatencyAnsPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCLatencyAnsPacket(); ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCLatencyAnsPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCLoadingDonePacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCLoadingDonePacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCLoadingDonePacket), value.GetType());
        { global::System.DateTime v = value.StartTime; ProtoWriter.WriteFieldHeader(1, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
    }

    private static global::M2Share.Packet.CBPacket.BCLoadingDonePacket Read(global::M2Share.Packet.CBPacket.BCLoadingDonePacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCLoadingDonePacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.StartTime = BclHelpers.ReadDateTime(source); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCLoadingDonePacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket), value.GetType());
        { global::SytaVia.ContentsErrorCode v = value.ReturnCode; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket Read(global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ReturnCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCLoginBattleServerResPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket), value.GetType());
        { byte v = value.CasterIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            global::SytaVia.SharedVector3 v = value.Position;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(v, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        { float v = value.Rotation; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket Read(global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.CasterIndex = source.ReadByte(); break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedVector3 item = Read(value.Position, source);
                    ProtoReader.EndSubItem(token, source);
                    value.Position = item;
                    break;
                }
                case 3: value.Rotation = source.ReadSingle(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCPlayKnockdownResPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket), value.GetType());
        { string v = value.GroupName; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { string v = value.Name; if (v != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket Read(global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.GroupName = source.ReadString(); break;
                case 2: value.Name = source.ReadString(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCReConnectUserNotifyPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket), value.GetType());
        { global::SytaVia.ContentsErrorCode v = value.ErrorCode; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket Read(global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCReconnectBattleServerAnsPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.RemainBattleObjectInfoData> list = value.RemainBattleObjectInfoDataList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { global::System.DateTime v = value.StartTime; ProtoWriter.WriteFieldHeader(2, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
    }

    private static global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket Read(global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.RemainBattleObjectInfoData> list = value.RemainBattleObjectInfoDataList ?? (value.RemainBattleObjectInfoDataList = new global::System.Collections.Generic.List<global::SytaVia.RemainBattleObjectInfoData>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.RemainBattleObjectInfoData item = Read((global::SytaVia.RemainBattleObjectInfoData)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2: value.StartTime = BclHelpers.ReadDateTime(source); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCSendReconnectDataPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket), value.GetType());
        { byte v = value.AttackerKey; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { ushort v = value.CastSequenceID; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt16(v, dest); } }
        {
            global::SytaVia.SharedVector3 v = value.Position;
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(v, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        { int v = value.RandomSeed; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { string v = value.ResetSkillGroup; if (v != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { float v = value.Rotation; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
        { int v = value.SkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.SyncId; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TargetId; if (v != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket Read(global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AttackerKey = source.ReadByte(); break;
                case 2: value.CastSequenceID = source.ReadUInt16(); break;
                case 3:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedVector3 item = Read(value.Position, source);
                    ProtoReader.EndSubItem(token, source);
                    value.Position = item;
                    break;
                }
                case 4: value.RandomSeed = source.ReadInt32(); break;
                case 5: value.ResetSkillGroup = source.ReadString(); break;
                case 6: value.Rotation = source.ReadSingle(); break;
                case 7: value.SkillId = source.ReadInt32(); break;
                case 8: value.SyncId = source.ReadInt32(); break;
                case 9: value.TargetId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCSkillCastNotifyPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCSpawnPetResPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCSpawnPetResPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCSpawnPetResPacket), value.GetType());
        { byte v = value.CasterIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            global::SytaVia.SharedVector3 v = value.Position;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(v, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        { float v = value.Rotation; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCSpawnPetResPacket Read(global::M2Share.Packet.CBPacket.BCSpawnPetResPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCSpawnPetResPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.CasterIndex = source.ReadByte(); break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedVector3 item = Read(value.Position, source);
                    ProtoReader.EndSubItem(token, source);
                    value.Position = item;
                    break;
                }
                case 3: value.Rotation = source.ReadSingle(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCSpawnPetResPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket), value.GetType());
        { short v = value.SlotIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { global::SytaVia.BattlePlayerState v = value.State; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket Read(global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.SlotIndex = source.ReadInt16(); break;
                case 2: value.State = (global::SytaVia.BattlePlayerState)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCStateChangeBroadcastResPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket), value.GetType());
        { byte v = value.CasterIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            global::SytaVia.SharedVector3 v = value.Destination;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(v, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }

    private static global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket Read(global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.CasterIndex = source.ReadByte(); break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedVector3 item = Read(value.Destination, source);
                    ProtoReader.EndSubItem(token, source);
                    value.Destination = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCSyncDestinationResPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket), value.GetType());
        { short v = value.Index; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { byte v = value.RoomObjectId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket Read(global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Index = source.ReadInt16(); break;
                case 2: value.RoomObjectId = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCTeamRadioBroadCastAnsPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket), value.GetType());
        { int v = value.TeamAScore; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TeamBScore; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket Read(global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.TeamAScore = source.ReadInt32(); break;
                case 2: value.TeamBScore = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCTeamScoreInfoNotiPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCTryAttackResPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCTryAttackResPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCTryAttackResPacket), value.GetType());
        { byte v = value.CasterIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.ComboIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            global::SytaVia.SharedVector3 v = value.Position;
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(v, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        { float v = value.Rotation; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
        { int v = value.SyncId; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TargetId; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCTryAttackResPacket Read(global::M2Share.Packet.CBPacket.BCTryAttackResPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCTryAttackResPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.CasterIndex = source.ReadByte(); break;
                case 2: value.ComboIndex = source.ReadInt32(); break;
                case 3:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedVector3 item = Read(value.Position, source);
                    ProtoReader.EndSubItem(token, source);
                    value.Position = item;
                    break;
                }
                case 4: value.Rotation = source.ReadSingle(); break;
                case 5: value.SyncId = source.ReadInt32(); break;
                case 6: value.TargetId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCTryAttackResPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket), value.GetType());
        { byte v = value.MonsterRoomObjId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.MosterSeed; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.SkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket Read(global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.MonsterRoomObjId = source.ReadByte(); break;
                case 2: value.MosterSeed = source.ReadInt32(); break;
                case 3: value.SkillId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCUseMonsterSkillAnsPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket), value.GetType());
        {
            global::System.Collections.Generic.Dictionary<byte, global::SytaVia.StateSnapshot> dict = value.StateSnapshotMap;
            if (dict != null)
                foreach (var pair in dict)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(pair, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    private static global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket Read(global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.Dictionary<byte, global::SytaVia.StateSnapshot> dict = value.StateSnapshotMap ?? (value.StateSnapshotMap = new global::System.Collections.Generic.Dictionary<byte, global::SytaVia.StateSnapshot>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.StateSnapshot> pair = Read(default(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.StateSnapshot>), source);
                        ProtoReader.EndSubItem(token, source);
                        dict.Add(pair.Key, pair.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.BCVerifyBattleCheckStatAnsPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.BaseClassData value, ProtoWriter dest)
    {
        SubItemToken subToken;
        if (value is global::SytaVia.PcClassData) { ProtoWriter.WriteFieldHeader(512, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.PcClassData)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.NpcClassData) { ProtoWriter.WriteFieldHeader(513, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.NpcClassData)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.BaseClassData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BaseClassData), value.GetType());
        { int v = value.ClassId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.Exp; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.Grade; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { long v = value.Id; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { short v = value.Level; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        {
            global::System.Collections.Generic.List<global::SytaVia.BaseSkillData> list = value.SkillDataList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    private static global::SytaVia.BaseClassData Read(global::SytaVia.BaseClassData value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 512: if (value != null && !(value is global::SytaVia.PcClassData)) { global::SytaVia.PcClassData sub = new global::SytaVia.PcClassData(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.BaseClassData)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.PcClassData)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 513: if (value != null && !(value is global::SytaVia.NpcClassData)) { global::SytaVia.NpcClassData sub = new global::SytaVia.NpcClassData(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.BaseClassData)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.NpcClassData)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // the subtype fields above make their object themselves; the other fields need this one
            if (value == null) { value = new global::SytaVia.BaseClassData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ClassId = source.ReadInt32(); break;
                case 2: value.Exp = source.ReadInt32(); break;
                case 3: value.Grade = source.ReadByte(); break;
                case 4: value.Id = source.ReadInt64(); break;
                case 5: value.Level = source.ReadInt16(); break;
                case 6:
                {
                    global::System.Collections.Generic.List<global::SytaVia.BaseSkillData> list = value.SkillDataList ?? (value.SkillDataList = new global::System.Collections.Generic.List<global::SytaVia.BaseSkillData>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BaseSkillData item = Read((global::SytaVia.BaseSkillData)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BaseClassData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.BaseCustomizeData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BaseCustomizeData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BaseCustomizeData), value.GetType());
        { short v = value.FaceTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { int v = value.HairColor; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { short v = value.HairTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { int v = value.SkinColor; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.BaseCustomizeData Read(global::SytaVia.BaseCustomizeData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BaseCustomizeData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.FaceTableId = source.ReadInt16(); break;
                case 2: value.HairColor = source.ReadInt32(); break;
                case 3: value.HairTableId = source.ReadInt16(); break;
                case 4: value.SkinColor = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BaseCustomizeData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.BaseSkillData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BaseSkillData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BaseSkillData), value.GetType());
        { int v = value.SkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.SkillLevel; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::SytaVia.BaseSkillData Read(global::SytaVia.BaseSkillData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BaseSkillData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.SkillId = source.ReadInt32(); break;
                case 2: value.SkillLevel = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BaseSkillData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.BattleAbuseInfoCln value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleAbuseInfoCln)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleAbuseInfoCln), value.GetType());
        { string v = value.AbuseStr; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { byte v = value.AbuseType; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::SytaVia.BattleAbuseInfoCln Read(global::SytaVia.BattleAbuseInfoCln value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleAbuseInfoCln(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AbuseStr = source.ReadString(); break;
                case 2: value.AbuseType = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BattleAbuseInfoCln(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.BattleObjectInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleObjectInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleObjectInfo), value.GetType());
        { int v = value.BreakLimitCount; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.DeadSkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            global::SytaVia.EquipItem[] list = value.EquipArray;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write((global::SytaVia.SimpleEquipItem)item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { byte v = value.Grade; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { string v = value.GroupName; if (v != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { int v = value.Level; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            global::SytaVia.StageObjectKey v = value.ObjectKey;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write((global::SytaVia.ObjectKey)v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { long v = value.PcId; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { int v = value.RandomSeed; if (v != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.RoomObjId; if (v != 0) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            global::System.Collections.Generic.List<global::SytaVia.BaseSkillData> list = value.SkillList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    private static global::SytaVia.BattleObjectInfo Read(global::SytaVia.BattleObjectInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleObjectInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.BreakLimitCount = source.ReadInt32(); break;
                case 2: value.DeadSkillId = source.ReadInt32(); break;
                case 3:
                {
                    global::System.Collections.Generic.List<global::SytaVia.EquipItem> list = new global::System.Collections.Generic.List<global::SytaVia.EquipItem>();
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.EquipItem item = (global::SytaVia.EquipItem)Read((global::SytaVia.SimpleEquipItem)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    if (value.EquipArray != null) list.InsertRange(0, value.EquipArray);
                    value.EquipArray = list.ToArray();
                    break;
                }
                case 4: value.Grade = source.ReadByte(); break;
                case 5: value.GroupName = source.ReadString(); break;
                case 6: value.Level = source.ReadInt32(); break;
                case 7:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.StageObjectKey item = (global::SytaVia.StageObjectKey)Read((global::SytaVia.ObjectKey)value.ObjectKey, source);
                    ProtoReader.EndSubItem(token, source);
                    value.ObjectKey = item;
                    break;
                }
                case 8: value.PcId = source.ReadInt64(); break;
                case 9: value.RandomSeed = source.ReadInt32(); break;
                case 10: value.RoomObjId = source.ReadByte(); break;
                case 11:
                {
                    global::System.Collections.Generic.List<global::SytaVia.BaseSkillData> list = value.SkillList ?? (value.SkillList = new global::System.Collections.Generic.List<global::SytaVia.BaseSkillData>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BaseSkillData item = Read((global::SytaVia.BaseSkillData)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BattleObjectInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.BattlePlayerInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattlePlayerInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattlePlayerInfo), value.GetType());
        { long v = value.BattlePcId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        {
            global::SytaVia.BaseCustomizeData v = value.CustomizeData;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { global::SytaVia.Gender v = value.Gender; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { string v = value.GroupName; if (v != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        {
            global::System.Collections.Generic.List<byte> list = value.GuildSkillLevelList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                    ProtoWriter.WriteByte(item, dest);
                }
        }
        { string v = value.Name; if (v != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.PcId; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        {
            global::SytaVia.SimplePcData v = value.SimplePcData;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { global::SytaVia.BattleTeamType v = value.Team; if (v != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::SytaVia.BattlePlayerInfo Read(global::SytaVia.BattlePlayerInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattlePlayerInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.BattlePcId = source.ReadInt64(); break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.BaseCustomizeData item = Read(value.CustomizeData, source);
                    ProtoReader.EndSubItem(token, source);
                    value.CustomizeData = item;
                    break;
                }
                case 3: value.Gender = (global::SytaVia.Gender)source.ReadInt32(); break;
                case 4: value.GroupName = source.ReadString(); break;
                case 5:
                {
                    global::System.Collections.Generic.List<byte> list = value.GuildSkillLevelList ?? (value.GuildSkillLevelList = new global::System.Collections.Generic.List<byte>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadByte());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 6: value.Name = source.ReadString(); break;
                case 7: value.PcId = source.ReadInt64(); break;
                case 8:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SimplePcData item = Read(value.SimplePcData, source);
                    ProtoReader.EndSubItem(token, source);
                    value.SimplePcData = item;
                    break;
                }
                case 9: value.Team = (global::SytaVia.BattleTeamType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BattlePlayerInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.BattlePlayerState value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.BattlePlayerState Read(global::SytaVia.BattlePlayerState value, ProtoReader source)
    {
        return (global::SytaVia.BattlePlayerState)source.ReadInt32();
    }

    private static void Write(global::SytaVia.BattleResult value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.BattleResult Read(global::SytaVia.BattleResult value, ProtoReader source)
    {
        return (global::SytaVia.BattleResult)source.ReadInt32();
    }

    private static void Write(global::SytaVia.BattleRoomObjectKey value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleRoomObjectKey)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleRoomObjectKey), value.GetType());
        { byte v = value.RoomObjKey; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::SytaVia.BattleRoomObjectKey Read(global::SytaVia.BattleRoomObjectKey value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleRoomObjectKey(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.RoomObjKey = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BattleRoomObjectKey(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.BattleTeamType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.BattleTeamType Read(global::SytaVia.BattleTeamType value, ProtoReader source)
    {
        return (global::SytaVia.BattleTeamType)source.ReadInt32();
    }

    private static void Write(global::SytaVia.BattleVerifyAffectSkillInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyAffectSkillInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyAffectSkillInfo), value.GetType());
        {
            global::SytaVia.ObjectKey v = value.CasterKey;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { byte v = value.UseSkillEffectIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.UseSkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.BattleVerifyAffectSkillInfo Read(global::SytaVia.BattleVerifyAffectSkillInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleVerifyAffectSkillInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.ObjectKey item = Read(value.CasterKey, source);
                    ProtoReader.EndSubItem(token, source);
                    value.CasterKey = item;
                    break;
                }
                case 2: value.UseSkillEffectIndex = source.ReadByte(); break;
                case 3: value.UseSkillId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BattleVerifyAffectSkillInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.BattleVerifyDamageInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyDamageInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyDamageInfo), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo> list = value.AttackerAffectSkillList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            global::SytaVia.ObjectKey v = value.AttackerKey;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            global::System.Collections.Generic.List<int> list = value.AttackerNotAvailablePassiveSkillList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
        }
        { int v = value.Damage; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.DamagePercent; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { bool v = value.FirstActivation; if (v) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { int v = value.PostSeed; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.SeedUpdateCount; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo> list = value.TargetAffectSkillList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            global::SytaVia.ObjectKey v = value.TargetKey;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            global::System.Collections.Generic.List<int> list = value.TargetNotAvailablePassiveSkillList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
        }
        { global::SytaVia.AttackResult v = value.Type; if (v != 0) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { byte v = value.UseSkillEffectIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.UseSkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.UsedSeed; if (v != 0) { ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.BattleVerifyDamageInfo Read(global::SytaVia.BattleVerifyDamageInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleVerifyDamageInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo> list = value.AttackerAffectSkillList ?? (value.AttackerAffectSkillList = new global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BattleVerifyAffectSkillInfo item = Read((global::SytaVia.BattleVerifyAffectSkillInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.ObjectKey item = Read(value.AttackerKey, source);
                    ProtoReader.EndSubItem(token, source);
                    value.AttackerKey = item;
                    break;
                }
                case 3:
                {
                    global::System.Collections.Generic.List<int> list = value.AttackerNotAvailablePassiveSkillList ?? (value.AttackerNotAvailablePassiveSkillList = new global::System.Collections.Generic.List<int>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadInt32());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 4: value.Damage = source.ReadInt32(); break;
                case 5: value.DamagePercent = source.ReadInt32(); break;
                case 6: value.FirstActivation = source.ReadBoolean(); break;
                case 7: value.PostSeed = source.ReadInt32(); break;
                case 8: value.SeedUpdateCount = source.ReadInt32(); break;
                case 9:
                {
                    global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo> list = value.TargetAffectSkillList ?? (value.TargetAffectSkillList = new global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BattleVerifyAffectSkillInfo item = Read((global::SytaVia.BattleVerifyAffectSkillInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 10:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.ObjectKey item = Read(value.TargetKey, source);
                    ProtoReader.EndSubItem(token, source);
                    value.TargetKey = item;
                    break;
                }
                case 11:
                {
                    global::System.Collections.Generic.List<int> list = value.TargetNotAvailablePassiveSkillList ?? (value.TargetNotAvailablePassiveSkillList = new global::System.Collections.Generic.List<int>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadInt32());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 12: value.Type = (global::SytaVia.AttackResult)source.ReadInt32(); break;
                case 13: value.UseSkillEffectIndex = source.ReadByte(); break;
                case 14: value.UseSkillId = source.ReadInt32(); break;
                case 15: value.UsedSeed = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BattleVerifyDamageInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.BreakInEnemyHistory value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BreakInEnemyHistory)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BreakInEnemyHistory), value.GetType());
        { bool v = value.IsWin; if (v) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { global::System.DateTime v = value.IssueTime; ProtoWriter.WriteFieldHeader(2, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
        { global::SytaVia.TownBattleHistoryResultType v = value.ResultType; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::SytaVia.BreakInEnemyHistory Read(global::SytaVia.BreakInEnemyHistory value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BreakInEnemyHistory(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.IsWin = source.ReadBoolean(); break;
                case 2: value.IssueTime = BclHelpers.ReadDateTime(source); break;
                case 3: value.ResultType = (global::SytaVia.TownBattleHistoryResultType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BreakInEnemyHistory(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBActionSendToPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBActionSendToPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBActionSendToPacket), value.GetType());
        { byte v = value.SendToSlot; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBActionSendToPacket Read(global::M2Share.Packet.CBPacket.CBActionSendToPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBActionSendToPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.SendToSlot = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBActionSendToPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket), value.GetType());
        { long v = value.BattleRoomId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket Read(global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.BattleRoomId = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBBattleRoomEnterReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket), value.GetType());
        { long v = value.BattleRoomId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { global::SytaVia.BattlePlayerState v = value.State; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket Read(global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.BattleRoomId = source.ReadInt64(); break;
                case 2: value.State = (global::SytaVia.BattlePlayerState)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBBattleRoomPlayerStateUpdateNotiPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.BattleVerifyDamageInfo> list = value.BattleVerifyAttackInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    private static global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket Read(global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.BattleVerifyDamageInfo> list = value.BattleVerifyAttackInfoList ?? (value.BattleVerifyAttackInfoList = new global::System.Collections.Generic.List<global::SytaVia.BattleVerifyDamageInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BattleVerifyDamageInfo item = Read((global::SytaVia.BattleVerifyDamageInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBBattleVerifyAttackReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBChangeClassReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBChangeClassReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBChangeClassReqPacket), value.GetType());
        { byte v = value.AttackerKey; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { byte v = value.TargetKey; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBChangeClassReqPacket Read(global::M2Share.Packet.CBPacket.CBChangeClassReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBChangeClassReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AttackerKey = source.ReadByte(); break;
                case 2: value.TargetKey = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBChangeClassReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBComboAttackReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBComboAttackReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBComboAttackReqPacket), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.AttackTargetInfo> list = value.AttackTargetInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { byte v = value.AttackerKey; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.AttackerSeed; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.DamagePercent; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.ElpasedTime; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.SyncFlag; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.SyncId; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBComboAttackReqPacket Read(global::M2Share.Packet.CBPacket.CBComboAttackReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBComboAttackReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.AttackTargetInfo> list = value.AttackTargetInfoList ?? (value.AttackTargetInfoList = new global::System.Collections.Generic.List<global::SytaVia.AttackTargetInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.AttackTargetInfo item = Read((global::SytaVia.AttackTargetInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2: value.AttackerKey = source.ReadByte(); break;
                case 3: value.AttackerSeed = source.ReadInt32(); break;
                case 4: value.DamagePercent = source.ReadInt32(); break;
                case 5: value.ElpasedTime = source.ReadInt32(); break;
                case 6: value.SyncFlag = source.ReadByte(); break;
                case 7: value.SyncId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBComboAttackReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket), value.GetType());
        { byte v = value.CasterIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket Read(global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.CasterIndex = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBDespawnPetReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket), value.GetType());
        { short v = value.Index; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { byte v = value.RoomObjectId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket Read(global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Index = source.ReadInt16(); break;
                case 2: value.RoomObjectId = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBEmoticonBroadCastReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBEndBattleReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBEndBattleReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBEndBattleReqPacket), value.GetType());
        { long v = value.BattleRoomId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBEndBattleReqPacket Read(global::M2Share.Packet.CBPacket.CBEndBattleReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBEndBattleReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.BattleRoomId = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBEndBattleReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket), value.GetType());
    }

    private static global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket Read(global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket(); ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBKeepAliveReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBLatencyReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBLatencyReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBLatencyReqPacket), value.GetType());
    }

    private static global::M2Share.Packet.CBPacket.CBLatencyReqPacket Read(global::M2Share.Packet.CBPacket.CBLatencyReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBLatencyReqPacket(); ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBLatencyReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket), value.GetType());
        { string v = value.AuthKey; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.BattleRoomId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { string v = value.GroupName; if (v != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.PcId; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket Read(global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AuthKey = source.ReadString(); break;
                case 2: value.BattleRoomId = source.ReadInt64(); break;
                case 3: value.GroupName = source.ReadString(); break;
                case 4: value.PcId = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBLoginBattleServerReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket), value.GetType());
        { byte v = value.CasterIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            global::SytaVia.SharedVector3 v = value.Position;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(v, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        { float v = value.Rotation; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket Read(global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.CasterIndex = source.ReadByte(); break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedVector3 item = Read(value.Position, source);
                    ProtoReader.EndSubItem(token, source);
                    value.Position = item;
                    break;
                }
                case 3: value.Rotation = source.ReadSingle(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBPlayKnockdownReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket), value.GetType());
        { string v = value.AuthKey; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.BattleRoomId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { string v = value.GroupName; if (v != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.PcId; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket Read(global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AuthKey = source.ReadString(); break;
                case 2: value.BattleRoomId = source.ReadInt64(); break;
                case 3: value.GroupName = source.ReadString(); break;
                case 4: value.PcId = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBReconnectBattleServerReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.AttackTargetInfo> list = value.AttackTargetInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { byte v = value.AttackerKey; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.AttackerSeed; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.DamagePercent; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.ElpasedTime; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { bool v = value.IsSkillCasting; if (v) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { int v = value.SkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.SyncFlag; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.SyncId; if (v != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket Read(global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.AttackTargetInfo> list = value.AttackTargetInfoList ?? (value.AttackTargetInfoList = new global::System.Collections.Generic.List<global::SytaVia.AttackTargetInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.AttackTargetInfo item = Read((global::SytaVia.AttackTargetInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2: value.AttackerKey = source.ReadByte(); break;
                case 3: value.AttackerSeed = source.ReadInt32(); break;
                case 4: value.DamagePercent = source.ReadInt32(); break;
                case 5: value.ElpasedTime = source.ReadInt32(); break;
                case 6: value.IsSkillCasting = source.ReadBoolean(); break;
                case 7: value.SkillId = source.ReadInt32(); break;
                case 8: value.SyncFlag = source.ReadByte(); break;
                case 9: value.SyncId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBSkillAttackReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBSkillCastReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBSkillCastReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBSkillCastReqPacket), value.GetType());
        { byte v = value.AttackerKey; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            global::SytaVia.SharedVector3 v = value.Position;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(v, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        { int v = value.RandomSeed; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { float v = value.Rotation; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
        { int v = value.SkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.SyncId; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TargetId; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBSkillCastReqPacket Read(global::M2Share.Packet.CBPacket.CBSkillCastReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBSkillCastReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AttackerKey = source.ReadByte(); break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedVector3 item = Read(value.Position, source);
                    ProtoReader.EndSubItem(token, source);
                    value.Position = item;
                    break;
                }
                case 3: value.RandomSeed = source.ReadInt32(); break;
                case 4: value.Rotation = source.ReadSingle(); break;
                case 5: value.SkillId = source.ReadInt32(); break;
                case 6: value.SyncId = source.ReadInt32(); break;
                case 7: value.TargetId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBSkillCastReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket), value.GetType());
        { byte v = value.CasterIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            global::SytaVia.SharedVector3 v = value.Position;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(v, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        { float v = value.Rotation; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket Read(global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.CasterIndex = source.ReadByte(); break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedVector3 item = Read(value.Position, source);
                    ProtoReader.EndSubItem(token, source);
                    value.Position = item;
                    break;
                }
                case 3: value.Rotation = source.ReadSingle(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBSpawnPetReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket), value.GetType());
        { byte v = value.CasterIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            global::SytaVia.SharedVector3 v = value.Destination;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(v, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }

    private static global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket Read(global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.CasterIndex = source.ReadByte(); break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedVector3 item = Read(value.Destination, source);
                    ProtoReader.EndSubItem(token, source);
                    value.Destination = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBSyncDestinationReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket), value.GetType());
        { short v = value.Index; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { byte v = value.RoomObjectId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket Read(global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Index = source.ReadInt16(); break;
                case 2: value.RoomObjectId = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBTeamRadioBroadCastReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBTerminateAppPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBTerminateAppPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBTerminateAppPacket), value.GetType());
        { global::SytaVia.AppTerminateReason v = value.Reason; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBTerminateAppPacket Read(global::M2Share.Packet.CBPacket.CBTerminateAppPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBTerminateAppPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Reason = (global::SytaVia.AppTerminateReason)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBTerminateAppPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBTryAttackReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBTryAttackReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBTryAttackReqPacket), value.GetType());
        { byte v = value.CasterIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.ComboIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            global::SytaVia.SharedVector3 v = value.Position;
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(v, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        { float v = value.Rotation; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
        { int v = value.SyncId; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TargetId; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::M2Share.Packet.CBPacket.CBTryAttackReqPacket Read(global::M2Share.Packet.CBPacket.CBTryAttackReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBTryAttackReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.CasterIndex = source.ReadByte(); break;
                case 2: value.ComboIndex = source.ReadInt32(); break;
                case 3:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedVector3 item = Read(value.Position, source);
                    ProtoReader.EndSubItem(token, source);
                    value.Position = item;
                    break;
                }
                case 4: value.Rotation = source.ReadSingle(); break;
                case 5: value.SyncId = source.ReadInt32(); break;
                case 6: value.TargetId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBTryAttackReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket), value.GetType());
        {
            global::System.Collections.Generic.Dictionary<byte, global::SytaVia.StateSnapshot> dict = value.StateSnapshotMap;
            if (dict != null)
                foreach (var pair in dict)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(pair, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    private static global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket Read(global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.Dictionary<byte, global::SytaVia.StateSnapshot> dict = value.StateSnapshotMap ?? (value.StateSnapshotMap = new global::System.Collections.Generic.Dictionary<byte, global::SytaVia.StateSnapshot>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.StateSnapshot> pair = Read(default(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.StateSnapshot>), source);
                        ProtoReader.EndSubItem(token, source);
                        dict.Add(pair.Key, pair.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CBPacket.CBVerifyBattleCheckStatReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.ClassAttribute value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.ClassAttribute Read(global::SytaVia.ClassAttribute value, ProtoReader source)
    {
        return (global::SytaVia.ClassAttribute)source.ReadInt32();
    }

    private static void Write(global::SytaVia.ComboAttackResult value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.ComboAttackResult)) ThrowUnexpectedSubtype(typeof(global::SytaVia.ComboAttackResult), value.GetType());
        { bool v = value.FirstActivation; if (v) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { int v = value.TargetHp; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.TargetKey; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::SytaVia.ComboAttackResult Read(global::SytaVia.ComboAttackResult value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.ComboAttackResult(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.FirstActivation = source.ReadBoolean(); break;
                case 2: value.TargetHp = source.ReadInt32(); break;
                case 3: value.TargetKey = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.ComboAttackResult(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.ContentsErrorCode value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.ContentsErrorCode Read(global::SytaVia.ContentsErrorCode value, ProtoReader source)
    {
        return (global::SytaVia.ContentsErrorCode)source.ReadInt32();
    }

    private static void Write(global::SytaVia.EndBattleFieldResultData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.EndBattleFieldResultData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.EndBattleFieldResultData), value.GetType());
        { string v = value.ClearReward; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { int v = value.ClearRewardAmount; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.GainPoint; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { long v = value.GuildId; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { string v = value.MailString; if (v != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
    }

    private static global::SytaVia.EndBattleFieldResultData Read(global::SytaVia.EndBattleFieldResultData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.EndBattleFieldResultData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ClearReward = source.ReadString(); break;
                case 2: value.ClearRewardAmount = source.ReadInt32(); break;
                case 3: value.GainPoint = source.ReadInt32(); break;
                case 4: value.GuildId = source.ReadInt64(); break;
                case 5: value.MailString = source.ReadString(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.EndBattleFieldResultData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.EndBattleResultData value, ProtoWriter dest)
    {
        SubItemToken subToken;
        if (value is global::SytaVia.EndPvpBattleResultData) { ProtoWriter.WriteFieldHeader(699, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.EndPvpBattleResultData)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.EndPveBattleResultData) { ProtoWriter.WriteFieldHeader(745, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.EndPveBattleResultData)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.EndBattleFieldResultData) { ProtoWriter.WriteFieldHeader(1133, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.EndBattleFieldResultData)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.EndGuildWarResultData) { ProtoWriter.WriteFieldHeader(1358, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.EndGuildWarResultData)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.EndBattleResultData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.EndBattleResultData), value.GetType());
        { bool v = value.Connect; if (v) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { global::System.DateTime v = value.EndTime; ProtoWriter.WriteFieldHeader(2, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
        { string v = value.GroupName; if (v != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { string v = value.Name; if (v != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.PcId; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { global::SytaVia.BattleResult v = value.Result; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { global::System.DateTime v = value.StartTime; ProtoWriter.WriteFieldHeader(7, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
    }

    private static global::SytaVia.EndBattleResultData Read(global::SytaVia.EndBattleResultData value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 699: if (value != null && !(value is global::SytaVia.EndPvpBattleResultData)) { global::SytaVia.EndPvpBattleResultData sub = new global::SytaVia.EndPvpBattleResultData(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.EndBattleResultData)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.EndPvpBattleResultData)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 745: if (value != null && !(value is global::SytaVia.EndPveBattleResultData)) { global::SytaVia.EndPveBattleResultData sub = new global::SytaVia.EndPveBattleResultData(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.EndBattleResultData)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.EndPveBattleResultData)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 1133: if (value != null && !(value is global::SytaVia.EndBattleFieldResultData)) { global::SytaVia.EndBattleFieldResultData sub = new global::SytaVia.EndBattleFieldResultData(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.EndBattleResultData)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.EndBattleFieldResultData)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 1358: if (value != null && !(value is global::SytaVia.EndGuildWarResultData)) { global::SytaVia.EndGuildWarResultData sub = new global::SytaVia.EndGuildWarResultData(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.EndBattleResultData)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.EndGuildWarResultData)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // the subtype fields above make their object themselves; the other fields need this one
            if (value == null) { value = new global::SytaVia.EndBattleResultData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Connect = source.ReadBoolean(); break;
                case 2: value.EndTime = BclHelpers.ReadDateTime(source); break;
                case 3: value.GroupName = source.ReadString(); break;
                case 4: value.Name = source.ReadString(); break;
                case 5: value.PcId = source.ReadInt64(); break;
                case 6: value.Result = (global::SytaVia.BattleResult)source.ReadInt32(); break;
                case 7: value.StartTime = BclHelpers.ReadDateTime(source); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.EndBattleResultData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.EndGuildWarResultData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.EndGuildWarResultData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.EndGuildWarResultData), value.GetType());
        { int v = value.GainGloryPoint; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.GloryPoint; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { string v = value.MailString; if (v != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { int v = value.PlaceId; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { string v = value.Reward; if (v != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { int v = value.RewardCount; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.EndGuildWarResultData Read(global::SytaVia.EndGuildWarResultData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.EndGuildWarResultData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.GainGloryPoint = source.ReadInt32(); break;
                case 2: value.GloryPoint = source.ReadInt32(); break;
                case 3: value.MailString = source.ReadString(); break;
                case 4: value.PlaceId = source.ReadInt32(); break;
                case 5: value.Reward = source.ReadString(); break;
                case 6: value.RewardCount = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.EndGuildWarResultData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.EndPveBattleResultData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.EndPveBattleResultData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.EndPveBattleResultData), value.GetType());
        { bool v = value.ConsumePlayCost; if (v) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { int v = value.ResultStar; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { bool v = value.SameGuild; if (v) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { int v = value.StageId; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.EndPveBattleResultData Read(global::SytaVia.EndPveBattleResultData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.EndPveBattleResultData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ConsumePlayCost = source.ReadBoolean(); break;
                case 2: value.ResultStar = source.ReadInt32(); break;
                case 3: value.SameGuild = source.ReadBoolean(); break;
                case 4: value.StageId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.EndPveBattleResultData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.EndPvpBattleResultData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.EndPvpBattleResultData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.EndPvpBattleResultData), value.GetType());
        { byte v = value.CurrTier; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.GainGloryPoint; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.GainPvpPoint; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.GloryPoint; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { bool v = value.OneVsOne; if (v) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { int v = value.PvpPoint; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.TierChangeType; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::SytaVia.EndPvpBattleResultData Read(global::SytaVia.EndPvpBattleResultData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.EndPvpBattleResultData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.CurrTier = source.ReadByte(); break;
                case 2: value.GainGloryPoint = source.ReadInt32(); break;
                case 3: value.GainPvpPoint = source.ReadInt32(); break;
                case 4: value.GloryPoint = source.ReadInt32(); break;
                case 5: value.OneVsOne = source.ReadBoolean(); break;
                case 6: value.PvpPoint = source.ReadInt32(); break;
                case 7: value.TierChangeType = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.EndPvpBattleResultData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.EquipItem value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.EquipItem)) ThrowUnexpectedSubtype(typeof(global::SytaVia.EquipItem), value.GetType());
        { int v = value.Exp; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.InvenType; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo> list = value.ItemSubStatInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { int v = value.MainStatTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.EquipItem Read(global::SytaVia.EquipItem value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.EquipItem(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Exp = source.ReadInt32(); break;
                case 2: value.InvenType = source.ReadByte(); break;
                case 3:
                {
                    global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo> list = value.ItemSubStatInfoList ?? (value.ItemSubStatInfoList = new global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.ItemSubStatInfo item = Read((global::SytaVia.ItemSubStatInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 4: value.MainStatTableId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.EquipItem(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.Faction value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.Faction Read(global::SytaVia.Faction value, ProtoReader source)
    {
        return (global::SytaVia.Faction)source.ReadInt32();
    }

    private static void Write(global::SytaVia.ForcedResurrectInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.ForcedResurrectInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.ForcedResurrectInfo), value.GetType());
        { int v = value.SpawnIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TargetHp; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.TargetKey; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::SytaVia.ForcedResurrectInfo Read(global::SytaVia.ForcedResurrectInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.ForcedResurrectInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.SpawnIndex = source.ReadInt32(); break;
                case 2: value.TargetHp = source.ReadInt32(); break;
                case 3: value.TargetKey = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.ForcedResurrectInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.FriendData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.FriendData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.FriendData), value.GetType());
        { global::System.DateTime v = value.LastEnteredStageTime; ProtoWriter.WriteFieldHeader(1, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
        { global::System.DateTime v = value.LastUpdateFriendShipPointTime; ProtoWriter.WriteFieldHeader(2, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
    }

    private static global::SytaVia.FriendData Read(global::SytaVia.FriendData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.FriendData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.LastEnteredStageTime = BclHelpers.ReadDateTime(source); break;
                case 2: value.LastUpdateFriendShipPointTime = BclHelpers.ReadDateTime(source); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.FriendData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.Gender value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.Gender Read(global::SytaVia.Gender value, ProtoReader source)
    {
        return (global::SytaVia.Gender)source.ReadInt32();
    }

    private static void Write(global::SytaVia.GuildMemberInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.GuildMemberInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.GuildMemberInfo), value.GetType());
        { int v = value.ContributionPoint; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.GainBattleFieldPoint; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.GuildWarJoinCount; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.GuildWarJoinCountLastWeek; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.GuildWarPlayCount; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.GuildWarPlayCountLastWeek; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { global::System.DateTime v = value.LastUpdateTime; ProtoWriter.WriteFieldHeader(7, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
        { global::SytaVia.GuildPosition v = value.Position; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { long v = value.TotalWorldBossDamage; if (v != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { int v = value.WorldBossEnterCount; if (v != 0) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.GuildMemberInfo Read(global::SytaVia.GuildMemberInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.GuildMemberInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ContributionPoint = source.ReadInt32(); break;
                case 2: value.GainBattleFieldPoint = source.ReadInt32(); break;
                case 3: value.GuildWarJoinCount = source.ReadInt32(); break;
                case 4: value.GuildWarJoinCountLastWeek = source.ReadInt32(); break;
                case 5: value.GuildWarPlayCount = source.ReadInt32(); break;
                case 6: value.GuildWarPlayCountLastWeek = source.ReadInt32(); break;
                case 7: value.LastUpdateTime = BclHelpers.ReadDateTime(source); break;
                case 8: value.Position = (global::SytaVia.GuildPosition)source.ReadInt32(); break;
                case 9: value.TotalWorldBossDamage = source.ReadInt64(); break;
                case 10: value.WorldBossEnterCount = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.GuildMemberInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.GuildPosition value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.GuildPosition Read(global::SytaVia.GuildPosition value, ProtoReader source)
    {
        return (global::SytaVia.GuildPosition)source.ReadInt32();
    }

    private static void Write(global::SytaVia.ItemCategory value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.ItemCategory Read(global::SytaVia.ItemCategory value, ProtoReader source)
    {
        return (global::SytaVia.ItemCategory)source.ReadInt32();
    }

    private static void Write(global::SytaVia.ItemPeriodType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.ItemPeriodType Read(global::SytaVia.ItemPeriodType value, ProtoReader source)
    {
        return (global::SytaVia.ItemPeriodType)source.ReadInt32();
    }

    private static void Write(global::SytaVia.ItemRarity value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.ItemRarity Read(global::SytaVia.ItemRarity value, ProtoReader source)
    {
        return (global::SytaVia.ItemRarity)source.ReadInt32();
    }

    private static void Write(global::SytaVia.ItemSubStatInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.ItemSubStatInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.ItemSubStatInfo), value.GetType());
        { byte v = value.IsLock; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { short v = value.PowerUpSubStatTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { int v = value.SubStatTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.ItemSubStatInfo Read(global::SytaVia.ItemSubStatInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.ItemSubStatInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.IsLock = source.ReadByte(); break;
                case 2: value.PowerUpSubStatTableId = source.ReadInt16(); break;
                case 3: value.SubStatTableId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.ItemSubStatInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo> value, ProtoWriter dest)
    {
        { byte v = value.Key; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            global::SytaVia.SimpleBattleObjItemInfo v = value.Value;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    private static global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo> Read(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo> value, ProtoReader source)
    {
        byte key = value.Key;
        global::SytaVia.SimpleBattleObjItemInfo val = value.Value;
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    key = source.ReadByte();
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SimpleBattleObjItemInfo item = Read(val, source);
                    ProtoReader.EndSubItem(token, source);
                    val = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        return new global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>(key, val);
    }

    private static void Write(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.StateSnapshot> value, ProtoWriter dest)
    {
        { byte v = value.Key; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            global::SytaVia.StateSnapshot v = value.Value;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    private static global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.StateSnapshot> Read(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.StateSnapshot> value, ProtoReader source)
    {
        byte key = value.Key;
        global::SytaVia.StateSnapshot val = value.Value;
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    key = source.ReadByte();
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.StateSnapshot item = Read(val, source);
                    ProtoReader.EndSubItem(token, source);
                    val = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        return new global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.StateSnapshot>(key, val);
    }

    private static void Write(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat> value, ProtoWriter dest)
    {
        { int v = value.Key; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            global::SytaVia.SharedBonusStat v = value.Value;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(v, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }

    private static global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat> Read(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat> value, ProtoReader source)
    {
        int key = value.Key;
        global::SytaVia.SharedBonusStat val = value.Value;
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    key = source.ReadInt32();
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedBonusStat item = Read(val, source);
                    ProtoReader.EndSubItem(token, source);
                    val = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        return new global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat>(key, val);
    }

    private static void Write(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> value, ProtoWriter dest)
    {
        { global::SytaVia.StageFinishRewardType v = value.Key; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        {
            global::System.Collections.Generic.List<global::SytaVia.StageRewardItem> list = value.Value;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    private static global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> Read(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> value, ProtoReader source)
    {
        global::SytaVia.StageFinishRewardType key = value.Key;
        global::System.Collections.Generic.List<global::SytaVia.StageRewardItem> val = value.Value;
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    key = (global::SytaVia.StageFinishRewardType)source.ReadInt32();
                    break;
                }
                case 2:
                {
                    global::System.Collections.Generic.List<global::SytaVia.StageRewardItem> list = val ?? (val = new global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.StageRewardItem item = Read((global::SytaVia.StageRewardItem)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        return new global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>(key, val);
    }

    private static void Write(global::SytaVia.NpcClassData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.NpcClassData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.NpcClassData), value.GetType());
        { int v = value.BreakLimitExp; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.BreakLimitLevel; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::SytaVia.NpcClassData Read(global::SytaVia.NpcClassData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.NpcClassData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.BreakLimitExp = source.ReadInt32(); break;
                case 2: value.BreakLimitLevel = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.NpcClassData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.ObjectKey value, ProtoWriter dest)
    {
        SubItemToken subToken;
        if (value is global::SytaVia.BattleRoomObjectKey) { ProtoWriter.WriteFieldHeader(536, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.BattleRoomObjectKey)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.StageObjectKey) { ProtoWriter.WriteFieldHeader(537, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.StageObjectKey)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.ObjectKey)) ThrowUnexpectedSubtype(typeof(global::SytaVia.ObjectKey), value.GetType());
    }

    private static global::SytaVia.ObjectKey Read(global::SytaVia.ObjectKey value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 536: if (value != null && !(value is global::SytaVia.BattleRoomObjectKey)) { global::SytaVia.BattleRoomObjectKey sub = new global::SytaVia.BattleRoomObjectKey(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.ObjectKey)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.BattleRoomObjectKey)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 537: if (value != null && !(value is global::SytaVia.StageObjectKey)) { global::SytaVia.StageObjectKey sub = new global::SytaVia.StageObjectKey(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.ObjectKey)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.StageObjectKey)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            source.SkipField();
        }
        if (value == null) { value = new global::SytaVia.ObjectKey(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.PcCacheData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.PcCacheData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.PcCacheData), value.GetType());
        {
            global::SytaVia.EquipItem[] list = value.EquipItemData;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write((global::SytaVia.SimpleEquipItem)item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            global::SytaVia.PcClassData v = value.PcClassData;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write((global::SytaVia.BaseClassData)v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    private static global::SytaVia.PcCacheData Read(global::SytaVia.PcCacheData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.PcCacheData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.EquipItem> list = new global::System.Collections.Generic.List<global::SytaVia.EquipItem>();
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.EquipItem item = (global::SytaVia.EquipItem)Read((global::SytaVia.SimpleEquipItem)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    if (value.EquipItemData != null) list.InsertRange(0, value.EquipItemData);
                    value.EquipItemData = list.ToArray();
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.PcClassData item = (global::SytaVia.PcClassData)Read((global::SytaVia.BaseClassData)value.PcClassData, source);
                    ProtoReader.EndSubItem(token, source);
                    value.PcClassData = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.PcCacheData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.PcClassData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.PcClassData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.PcClassData), value.GetType());
        { global::SytaVia.ClassAttribute v = value.AttrType; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { byte v = value.RebirthCount; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { global::SytaVia.SkillTreeType v = value.SkillTreeType; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::SytaVia.PcClassData Read(global::SytaVia.PcClassData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.PcClassData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AttrType = (global::SytaVia.ClassAttribute)source.ReadInt32(); break;
                case 2: value.RebirthCount = source.ReadByte(); break;
                case 3: value.SkillTreeType = (global::SytaVia.SkillTreeType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.PcClassData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.PlunderAmountInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.PlunderAmountInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.PlunderAmountInfo), value.GetType());
        { int v = value.Amount; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.ItemId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.PlunderAmountInfo Read(global::SytaVia.PlunderAmountInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.PlunderAmountInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Amount = source.ReadInt32(); break;
                case 2: value.ItemId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.PlunderAmountInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.RealtimeBattlePlayerInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.RealtimeBattlePlayerInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.RealtimeBattlePlayerInfo), value.GetType());
        {
            global::SytaVia.BattlePlayerInfo v = value.BattlePlayerInfo;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            global::System.Collections.Generic.List<global::SytaVia.RealtimeSimpleBattleObjInfo> list = value.SimpleBattleObjInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write((global::SytaVia.SimpleBattleObjInfo)item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    private static global::SytaVia.RealtimeBattlePlayerInfo Read(global::SytaVia.RealtimeBattlePlayerInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.RealtimeBattlePlayerInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.BattlePlayerInfo item = Read(value.BattlePlayerInfo, source);
                    ProtoReader.EndSubItem(token, source);
                    value.BattlePlayerInfo = item;
                    break;
                }
                case 2:
                {
                    global::System.Collections.Generic.List<global::SytaVia.RealtimeSimpleBattleObjInfo> list = value.SimpleBattleObjInfoList ?? (value.SimpleBattleObjInfoList = new global::System.Collections.Generic.List<global::SytaVia.RealtimeSimpleBattleObjInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.RealtimeSimpleBattleObjInfo item = (global::SytaVia.RealtimeSimpleBattleObjInfo)Read((global::SytaVia.SimpleBattleObjInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.RealtimeBattlePlayerInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.RealtimeSimpleBattleObjInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.RealtimeSimpleBattleObjInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.RealtimeSimpleBattleObjInfo), value.GetType());
        { int v = value.DeadSkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { string v = value.GroupName; if (v != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { byte v = value.RoomObjId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    private static global::SytaVia.RealtimeSimpleBattleObjInfo Read(global::SytaVia.RealtimeSimpleBattleObjInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.RealtimeSimpleBattleObjInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.DeadSkillId = source.ReadInt32(); break;
                case 2: value.GroupName = source.ReadString(); break;
                case 3: value.RoomObjId = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.RealtimeSimpleBattleObjInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.RemainBattleObjectInfoData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.RemainBattleObjectInfoData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.RemainBattleObjectInfoData), value.GetType());
        { byte v = value.BattleObjectId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { bool v = value.IsActivate; if (v) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { int v = value.RemainHp; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.RemainBattleObjectInfoData Read(global::SytaVia.RemainBattleObjectInfoData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.RemainBattleObjectInfoData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.BattleObjectId = source.ReadByte(); break;
                case 2: value.IsActivate = source.ReadBoolean(); break;
                case 3: value.RemainHp = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.RemainBattleObjectInfoData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.ReturnToMainReason value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.ReturnToMainReason Read(global::SytaVia.ReturnToMainReason value, ProtoReader source)
    {
        return (global::SytaVia.ReturnToMainReason)source.ReadInt32();
    }

    private static void Write(global::SytaVia.SharedBonusStat value, ProtoWriter dest)
    {
        { int v = value.ATK; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.DEF; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.SharedBonusStat Read(global::SytaVia.SharedBonusStat value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1: value.ATK = source.ReadInt32(); break;
                case 2: value.DEF = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        return value;
    }

    private static void Write(global::SytaVia.SharedBonusStatSet value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.SharedBonusStatSet)) ThrowUnexpectedSubtype(typeof(global::SytaVia.SharedBonusStatSet), value.GetType());
        {
            global::System.Collections.Generic.Dictionary<int, global::SytaVia.SharedBonusStat> dict = value.AttributeStats;
            if (dict != null)
                foreach (var pair in dict)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(pair, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            global::System.Collections.Generic.Dictionary<int, global::SytaVia.SharedBonusStat> dict = value.ClassStats;
            if (dict != null)
                foreach (var pair in dict)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(pair, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            global::System.Collections.Generic.Dictionary<int, global::SytaVia.SharedBonusStat> dict = value.RaceStats;
            if (dict != null)
                foreach (var pair in dict)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(pair, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            global::System.Collections.Generic.Dictionary<int, global::SytaVia.SharedBonusStat> dict = value.RoleStats;
            if (dict != null)
                foreach (var pair in dict)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(pair, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    private static global::SytaVia.SharedBonusStatSet Read(global::SytaVia.SharedBonusStatSet value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.SharedBonusStatSet(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.Dictionary<int, global::SytaVia.SharedBonusStat> dict = value.AttributeStats ?? (value.AttributeStats = new global::System.Collections.Generic.Dictionary<int, global::SytaVia.SharedBonusStat>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat> pair = Read(default(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat>), source);
                        ProtoReader.EndSubItem(token, source);
                        dict.Add(pair.Key, pair.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    global::System.Collections.Generic.Dictionary<int, global::SytaVia.SharedBonusStat> dict = value.ClassStats ?? (value.ClassStats = new global::System.Collections.Generic.Dictionary<int, global::SytaVia.SharedBonusStat>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat> pair = Read(default(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat>), source);
                        ProtoReader.EndSubItem(token, source);
                        dict.Add(pair.Key, pair.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 3:
                {
                    global::System.Collections.Generic.Dictionary<int, global::SytaVia.SharedBonusStat> dict = value.RaceStats ?? (value.RaceStats = new global::System.Collections.Generic.Dictionary<int, global::SytaVia.SharedBonusStat>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat> pair = Read(default(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat>), source);
                        ProtoReader.EndSubItem(token, source);
                        dict.Add(pair.Key, pair.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 4:
                {
                    global::System.Collections.Generic.Dictionary<int, global::SytaVia.SharedBonusStat> dict = value.RoleStats ?? (value.RoleStats = new global::System.Collections.Generic.Dictionary<int, global::SytaVia.SharedBonusStat>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat> pair = Read(default(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SharedBonusStat>), source);
                        ProtoReader.EndSubItem(token, source);
                        dict.Add(pair.Key, pair.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.SharedBonusStatSet(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.SharedStat value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.SharedStat)) ThrowUnexpectedSubtype(typeof(global::SytaVia.SharedStat), value.GetType());
        { int v = value.ACC; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.ATK; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { float v = value.ATK_DELAY; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
        { int v = value.ATK_SPEED; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.BLK; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            global::SytaVia.SharedBonusStatSet v = value.BonusStats;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { int v = value.CRI; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.CRI_DMG_RATE; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.CRI_RESISTANCE; if (v != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.CUR_HP; if (v != 0) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.CUR_RUNE; if (v != 0) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.DEF; if (v != 0) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.DEF_PENETRATION; if (v != 0) { ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.EVA; if (v != 0) { ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.FOOD_GATHERING_SPEED; if (v != 0) { ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.HATE_RATE; if (v != 0) { ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.HEAL_BONUS_RATE; if (v != 0) { ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.HEAL_BY_DMG_RATE; if (v != 0) { ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.HP_REGEN; if (v != 0) { ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.INCREASE_FOOD_GATHERING; if (v != 0) { ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.INCREASE_RESOURCE_GATHERING; if (v != 0) { ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.MAX_HP; if (v != 0) { ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.MAX_RUNE; if (v != 0) { ProtoWriter.WriteFieldHeader(23, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.MV_SPEED; if (v != 0) { ProtoWriter.WriteFieldHeader(24, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.NO_DEF_RATE; if (v != 0) { ProtoWriter.WriteFieldHeader(25, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.NO_DEF_RATE_RESISTANCE; if (v != 0) { ProtoWriter.WriteFieldHeader(26, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.PARRY; if (v != 0) { ProtoWriter.WriteFieldHeader(27, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.PVP_ATK; if (v != 0) { ProtoWriter.WriteFieldHeader(28, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.PVP_DEF; if (v != 0) { ProtoWriter.WriteFieldHeader(29, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.RECEIVE_HEAL_BONUS_RATE; if (v != 0) { ProtoWriter.WriteFieldHeader(30, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.RESISTANCE; if (v != 0) { ProtoWriter.WriteFieldHeader(31, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.RESOURCE_GATHERING_SPEED; if (v != 0) { ProtoWriter.WriteFieldHeader(32, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.SKILL_ACC; if (v != 0) { ProtoWriter.WriteFieldHeader(33, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.SKILL_DMG_RATE; if (v != 0) { ProtoWriter.WriteFieldHeader(34, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.SUB_MAX_HP_REGEN; if (v != 0) { ProtoWriter.WriteFieldHeader(35, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TOWNBATTLE_ATK; if (v != 0) { ProtoWriter.WriteFieldHeader(36, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TOWNBATTLE_DEF; if (v != 0) { ProtoWriter.WriteFieldHeader(37, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TREASURE_CHEST; if (v != 0) { ProtoWriter.WriteFieldHeader(38, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.SharedStat Read(global::SytaVia.SharedStat value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.SharedStat(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ACC = source.ReadInt32(); break;
                case 2: value.ATK = source.ReadInt32(); break;
                case 3: value.ATK_DELAY = source.ReadSingle(); break;
                case 4: value.ATK_SPEED = source.ReadInt32(); break;
                case 5: value.BLK = source.ReadInt32(); break;
                case 6:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedBonusStatSet item = Read(value.BonusStats, source);
                    ProtoReader.EndSubItem(token, source);
                    value.BonusStats = item;
                    break;
                }
                case 7: value.CRI = source.ReadInt32(); break;
                case 8: value.CRI_DMG_RATE = source.ReadInt32(); break;
                case 9: value.CRI_RESISTANCE = source.ReadInt32(); break;
                case 10: value.CUR_HP = source.ReadInt32(); break;
                case 11: value.CUR_RUNE = source.ReadInt32(); break;
                case 12: value.DEF = source.ReadInt32(); break;
                case 13: value.DEF_PENETRATION = source.ReadInt32(); break;
                case 14: value.EVA = source.ReadInt32(); break;
                case 15: value.FOOD_GATHERING_SPEED = source.ReadInt32(); break;
                case 16: value.HATE_RATE = source.ReadInt32(); break;
                case 17: value.HEAL_BONUS_RATE = source.ReadInt32(); break;
                case 18: value.HEAL_BY_DMG_RATE = source.ReadInt32(); break;
                case 19: value.HP_REGEN = source.ReadInt32(); break;
                case 20: value.INCREASE_FOOD_GATHERING = source.ReadInt32(); break;
                case 21: value.INCREASE_RESOURCE_GATHERING = source.ReadInt32(); break;
                case 22: value.MAX_HP = source.ReadInt32(); break;
                case 23: value.MAX_RUNE = source.ReadInt32(); break;
                case 24: value.MV_SPEED = source.ReadInt32(); break;
                case 25: value.NO_DEF_RATE = source.ReadInt32(); break;
                case 26: value.NO_DEF_RATE_RESISTANCE = source.ReadInt32(); break;
                case 27: value.PARRY = source.ReadInt32(); break;
                case 28: value.PVP_ATK = source.ReadInt32(); break;
                case 29: value.PVP_DEF = source.ReadInt32(); break;
                case 30: value.RECEIVE_HEAL_BONUS_RATE = source.ReadInt32(); break;
                case 31: value.RESISTANCE = source.ReadInt32(); break;
                case 32: value.RESOURCE_GATHERING_SPEED = source.ReadInt32(); break;
                case 33: value.SKILL_ACC = source.ReadInt32(); break;
                case 34: value.SKILL_DMG_RATE = source.ReadInt32(); break;
                case 35: value.SUB_MAX_HP_REGEN = source.ReadInt32(); break;
                case 36: value.TOWNBATTLE_ATK = source.ReadInt32(); break;
                case 37: value.TOWNBATTLE_DEF = source.ReadInt32(); break;
                case 38: value.TREASURE_CHEST = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.SharedStat(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.SharedVector3 value, ProtoWriter dest)
    {
        { float v = value.x; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
        { float v = value.y; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
        { float v = value.z; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
    }

    private static global::SytaVia.SharedVector3 Read(global::SytaVia.SharedVector3 value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1: value.x = source.ReadSingle(); break;
                case 2: value.y = source.ReadSingle(); break;
                case 3: value.z = source.ReadSingle(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        return value;
    }

    private static void Write(global::SytaVia.SimpleBattleObjInfo value, ProtoWriter dest)
    {
        SubItemToken subToken;
        if (value is global::SytaVia.RealtimeSimpleBattleObjInfo) { ProtoWriter.WriteFieldHeader(1128, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.RealtimeSimpleBattleObjInfo)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.SimpleBattleObjInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.SimpleBattleObjInfo), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.BaseSkillData> list = value.BaseSkillDataList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            global::SytaVia.SharedStat v = value.BaseStat;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { byte v = value.BreakLimitCount; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.CombatPower; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.Grade; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.Level; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>> list = value.SimpleBattleObjItemInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            global::SytaVia.StageObjectKey v = value.StageObjectKey;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write((global::SytaVia.ObjectKey)v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    private static global::SytaVia.SimpleBattleObjInfo Read(global::SytaVia.SimpleBattleObjInfo value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 1128: if (value != null && !(value is global::SytaVia.RealtimeSimpleBattleObjInfo)) { global::SytaVia.RealtimeSimpleBattleObjInfo sub = new global::SytaVia.RealtimeSimpleBattleObjInfo(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.SimpleBattleObjInfo)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.RealtimeSimpleBattleObjInfo)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // the subtype fields above make their object themselves; the other fields need this one
            if (value == null) { value = new global::SytaVia.SimpleBattleObjInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.BaseSkillData> list = value.BaseSkillDataList ?? (value.BaseSkillDataList = new global::System.Collections.Generic.List<global::SytaVia.BaseSkillData>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BaseSkillData item = Read((global::SytaVia.BaseSkillData)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedStat item = Read(value.BaseStat, source);
                    ProtoReader.EndSubItem(token, source);
                    value.BaseStat = item;
                    break;
                }
                case 3: value.BreakLimitCount = source.ReadByte(); break;
                case 4: value.CombatPower = source.ReadInt32(); break;
                case 5: value.Grade = source.ReadByte(); break;
                case 6: value.Level = source.ReadInt32(); break;
                case 7:
                {
                    global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>> list = value.SimpleBattleObjItemInfoList ?? (value.SimpleBattleObjItemInfoList = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo> item = Read(default(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>), source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 8:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.StageObjectKey item = (global::SytaVia.StageObjectKey)Read((global::SytaVia.ObjectKey)value.StageObjectKey, source);
                    ProtoReader.EndSubItem(token, source);
                    value.StageObjectKey = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.SimpleBattleObjInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.SimpleBattleObjItemInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.SimpleBattleObjItemInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.SimpleBattleObjItemInfo), value.GetType());
        { int v = value.BreakLimitCount; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TableId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.SimpleBattleObjItemInfo Read(global::SytaVia.SimpleBattleObjItemInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.SimpleBattleObjItemInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.BreakLimitCount = source.ReadInt32(); break;
                case 2: value.TableId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.SimpleBattleObjItemInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.SimpleEquipItem value, ProtoWriter dest)
    {
        SubItemToken subToken;
        if (value is global::SytaVia.EquipItem) { ProtoWriter.WriteFieldHeader(514, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.EquipItem)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.SimpleEquipItem)) ThrowUnexpectedSubtype(typeof(global::SytaVia.SimpleEquipItem), value.GetType());
        { int v = value.BreakLimitCount; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { long v = value.EquipOwner; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { byte v = value.EquipSlot; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { global::System.DateTime v = value.ExpireTime; ProtoWriter.WriteFieldHeader(4, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
        { byte v = value.Grade; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { long v = value.ItemId; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { int v = value.ItemSetTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.ItemTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { short v = value.Level; if (v != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { byte v = value.OwnerType; if (v != 0) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { global::SytaVia.ItemPeriodType v = value.PeriodType; if (v != 0) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { global::SytaVia.ItemRarity v = value.Rarity; if (v != 0) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::SytaVia.SimpleEquipItem Read(global::SytaVia.SimpleEquipItem value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 514: if (value != null && !(value is global::SytaVia.EquipItem)) { global::SytaVia.EquipItem sub = new global::SytaVia.EquipItem(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.SimpleEquipItem)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.EquipItem)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // the subtype fields above make their object themselves; the other fields need this one
            if (value == null) { value = new global::SytaVia.SimpleEquipItem(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.BreakLimitCount = source.ReadInt32(); break;
                case 2: value.EquipOwner = source.ReadInt64(); break;
                case 3: value.EquipSlot = source.ReadByte(); break;
                case 4: value.ExpireTime = BclHelpers.ReadDateTime(source); break;
                case 5: value.Grade = source.ReadByte(); break;
                case 6: value.ItemId = source.ReadInt64(); break;
                case 7: value.ItemSetTableId = source.ReadInt32(); break;
                case 8: value.ItemTableId = source.ReadInt32(); break;
                case 9: value.Level = source.ReadInt16(); break;
                case 10: value.OwnerType = source.ReadByte(); break;
                case 11: value.PeriodType = (global::SytaVia.ItemPeriodType)source.ReadInt32(); break;
                case 12: value.Rarity = (global::SytaVia.ItemRarity)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.SimpleEquipItem(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.SimplePcData value, ProtoWriter dest)
    {
        SubItemToken subToken;
        if (value is global::SytaVia.FriendData) { ProtoWriter.WriteFieldHeader(515, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.FriendData)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.TownPcData) { ProtoWriter.WriteFieldHeader(534, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.TownPcData)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.GuildMemberInfo) { ProtoWriter.WriteFieldHeader(538, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.GuildMemberInfo)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.TownBattleHistory) { ProtoWriter.WriteFieldHeader(693, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.TownBattleHistory)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.BreakInEnemyHistory) { ProtoWriter.WriteFieldHeader(694, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.BreakInEnemyHistory)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.SimplePcData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.SimplePcData), value.GetType());
        { global::SytaVia.AdminLevel v = value.AdminInfo; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { global::SytaVia.ClassAttribute v = value.AttrType; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.CombatPower; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { global::SytaVia.Faction v = value.Faction; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.FrameId; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { global::SytaVia.Gender v = value.Gender; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { long v = value.GuildId; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { string v = value.GuildName; if (v != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.Id; if (v != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { global::System.DateTime v = value.LastLoginTime; ProtoWriter.WriteFieldHeader(10, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
        { string v = value.Name; if (v != null) { ProtoWriter.WriteFieldHeader(11, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { int v = value.ProfileId; if (v != 0) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.RepresentClassGrade; if (v != 0) { ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.RepresentClassId; if (v != 0) { ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { short v = value.RepresentClassLevel; if (v != 0) { ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { byte v = value.RepresentClassRebirth; if (v != 0) { ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.SelectHonorTitle; if (v != 0) { ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.VIPExp; if (v != 0) { ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { short v = value.VIPLevel; if (v != 0) { ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
    }

    private static global::SytaVia.SimplePcData Read(global::SytaVia.SimplePcData value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 515: if (value != null && !(value is global::SytaVia.FriendData)) { global::SytaVia.FriendData sub = new global::SytaVia.FriendData(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.SimplePcData)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.FriendData)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 534: if (value != null && !(value is global::SytaVia.TownPcData)) { global::SytaVia.TownPcData sub = new global::SytaVia.TownPcData(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.SimplePcData)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.TownPcData)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 538: if (value != null && !(value is global::SytaVia.GuildMemberInfo)) { global::SytaVia.GuildMemberInfo sub = new global::SytaVia.GuildMemberInfo(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.SimplePcData)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.GuildMemberInfo)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 693: if (value != null && !(value is global::SytaVia.TownBattleHistory)) { global::SytaVia.TownBattleHistory sub = new global::SytaVia.TownBattleHistory(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.SimplePcData)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.TownBattleHistory)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 694: if (value != null && !(value is global::SytaVia.BreakInEnemyHistory)) { global::SytaVia.BreakInEnemyHistory sub = new global::SytaVia.BreakInEnemyHistory(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.SimplePcData)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.BreakInEnemyHistory)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // the subtype fields above make their object themselves; the other fields need this one
            if (value == null) { value = new global::SytaVia.SimplePcData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AdminInfo = (global::SytaVia.AdminLevel)source.ReadInt32(); break;
                case 2: value.AttrType = (global::SytaVia.ClassAttribute)source.ReadInt32(); break;
                case 3: value.CombatPower = source.ReadInt32(); break;
                case 4: value.Faction = (global::SytaVia.Faction)source.ReadInt32(); break;
                case 5: value.FrameId = source.ReadInt32(); break;
                case 6: value.Gender = (global::SytaVia.Gender)source.ReadInt32(); break;
                case 7: value.GuildId = source.ReadInt64(); break;
                case 8: value.GuildName = source.ReadString(); break;
                case 9: value.Id = source.ReadInt64(); break;
                case 10: value.LastLoginTime = BclHelpers.ReadDateTime(source); break;
                case 11: value.Name = source.ReadString(); break;
                case 12: value.ProfileId = source.ReadInt32(); break;
                case 13: value.RepresentClassGrade = source.ReadByte(); break;
                case 14: value.RepresentClassId = source.ReadInt32(); break;
                case 15: value.RepresentClassLevel = source.ReadInt16(); break;
                case 16: value.RepresentClassRebirth = source.ReadByte(); break;
                case 17: value.SelectHonorTitle = source.ReadInt32(); break;
                case 18: value.VIPExp = source.ReadInt32(); break;
                case 19: value.VIPLevel = source.ReadInt16(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.SimplePcData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.SkillTreeType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.SkillTreeType Read(global::SytaVia.SkillTreeType value, ProtoReader source)
    {
        return (global::SytaVia.SkillTreeType)source.ReadInt32();
    }

    private static void Write(global::SytaVia.StageFinishRewardType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.StageFinishRewardType Read(global::SytaVia.StageFinishRewardType value, ProtoReader source)
    {
        return (global::SytaVia.StageFinishRewardType)source.ReadInt32();
    }

    private static void Write(global::SytaVia.StageObjectKey value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.StageObjectKey)) ThrowUnexpectedSubtype(typeof(global::SytaVia.StageObjectKey), value.GetType());
        { long v = value.Id; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { global::SytaVia.StageObjectKind v = value.Kind; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.TableId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.StageObjectKey Read(global::SytaVia.StageObjectKey value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.StageObjectKey(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Id = source.ReadInt64(); break;
                case 2: value.Kind = (global::SytaVia.StageObjectKind)source.ReadInt32(); break;
                case 3: value.TableId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.StageObjectKey(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.StageObjectKind value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.StageObjectKind Read(global::SytaVia.StageObjectKind value, ProtoReader source)
    {
        return (global::SytaVia.StageObjectKind)source.ReadInt32();
    }

    private static void Write(global::SytaVia.StageRewardItem value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.StageRewardItem)) ThrowUnexpectedSubtype(typeof(global::SytaVia.StageRewardItem), value.GetType());
        { global::SytaVia.ItemCategory v = value.ItemCategory; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.RewardAmount; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { long v = value.RewardId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    private static global::SytaVia.StageRewardItem Read(global::SytaVia.StageRewardItem value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.StageRewardItem(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ItemCategory = (global::SytaVia.ItemCategory)source.ReadInt32(); break;
                case 2: value.RewardAmount = source.ReadInt32(); break;
                case 3: value.RewardId = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.StageRewardItem(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.StateSnapshot value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.StateSnapshot)) ThrowUnexpectedSubtype(typeof(global::SytaVia.StateSnapshot), value.GetType());
        { int v = value.ACC; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.ATK; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.ATK_RND; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.ATK_SPEED; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.BLK; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.CRI; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.CRI_DMG_RATE; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.CRI_RESISTANCE; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.DEF; if (v != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.DEF_PENETRATION; if (v != 0) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.EVA; if (v != 0) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.HEAL_BONUS_RATE; if (v != 0) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.HP_REGEN; if (v != 0) { ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { bool v = value.IsShiledEquipped; if (v) { ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { int v = value.MAX_HP; if (v != 0) { ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.NO_DEF_RATE; if (v != 0) { ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.NO_DEF_RATE_RESISTANCE; if (v != 0) { ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.PARRY; if (v != 0) { ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.PVP_ATK; if (v != 0) { ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.PVP_DEF; if (v != 0) { ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.RECEIVE_HEAL_BONUS_RATE; if (v != 0) { ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.RESISTANCE; if (v != 0) { ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.SKILL_ACC; if (v != 0) { ProtoWriter.WriteFieldHeader(23, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.SKILL_DMG_RATE; if (v != 0) { ProtoWriter.WriteFieldHeader(24, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TOWNBATTLE_ATK; if (v != 0) { ProtoWriter.WriteFieldHeader(25, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TOWNBATTLE_DEF; if (v != 0) { ProtoWriter.WriteFieldHeader(26, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.StateSnapshot Read(global::SytaVia.StateSnapshot value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.StateSnapshot(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ACC = source.ReadInt32(); break;
                case 2: value.ATK = source.ReadInt32(); break;
                case 3: value.ATK_RND = source.ReadInt32(); break;
                case 4: value.ATK_SPEED = source.ReadInt32(); break;
                case 5: value.BLK = source.ReadInt32(); break;
                case 6: value.CRI = source.ReadInt32(); break;
                case 7: value.CRI_DMG_RATE = source.ReadInt32(); break;
                case 8: value.CRI_RESISTANCE = source.ReadInt32(); break;
                case 9: value.DEF = source.ReadInt32(); break;
                case 10: value.DEF_PENETRATION = source.ReadInt32(); break;
                case 11: value.EVA = source.ReadInt32(); break;
                case 12: value.HEAL_BONUS_RATE = source.ReadInt32(); break;
                case 13: value.HP_REGEN = source.ReadInt32(); break;
                case 14: value.IsShiledEquipped = source.ReadBoolean(); break;
                case 15: value.MAX_HP = source.ReadInt32(); break;
                case 16: value.NO_DEF_RATE = source.ReadInt32(); break;
                case 17: value.NO_DEF_RATE_RESISTANCE = source.ReadInt32(); break;
                case 18: value.PARRY = source.ReadInt32(); break;
                case 19: value.PVP_ATK = source.ReadInt32(); break;
                case 20: value.PVP_DEF = source.ReadInt32(); break;
                case 21: value.RECEIVE_HEAL_BONUS_RATE = source.ReadInt32(); break;
                case 22: value.RESISTANCE = source.ReadInt32(); break;
                case 23: value.SKILL_ACC = source.ReadInt32(); break;
                case 24: value.SKILL_DMG_RATE = source.ReadInt32(); break;
                case 25: value.TOWNBATTLE_ATK = source.ReadInt32(); break;
                case 26: value.TOWNBATTLE_DEF = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.StateSnapshot(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.TownBattleHistory value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.TownBattleHistory)) ThrowUnexpectedSubtype(typeof(global::SytaVia.TownBattleHistory), value.GetType());
        { bool v = value.IsWin; if (v) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { global::System.DateTime v = value.IssueTime; ProtoWriter.WriteFieldHeader(2, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
        {
            global::System.Collections.Generic.List<global::SytaVia.PlunderAmountInfo> list = value.PlunderAmountList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { global::SytaVia.TownBattleHistoryResultType v = value.ResultType; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    private static global::SytaVia.TownBattleHistory Read(global::SytaVia.TownBattleHistory value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.TownBattleHistory(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.IsWin = source.ReadBoolean(); break;
                case 2: value.IssueTime = BclHelpers.ReadDateTime(source); break;
                case 3:
                {
                    global::System.Collections.Generic.List<global::SytaVia.PlunderAmountInfo> list = value.PlunderAmountList ?? (value.PlunderAmountList = new global::System.Collections.Generic.List<global::SytaVia.PlunderAmountInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.PlunderAmountInfo item = Read((global::SytaVia.PlunderAmountInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 4: value.ResultType = (global::SytaVia.TownBattleHistoryResultType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.TownBattleHistory(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    private static void Write(global::SytaVia.TownBattleHistoryResultType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    private static global::SytaVia.TownBattleHistoryResultType Read(global::SytaVia.TownBattleHistoryResultType value, ProtoReader source)
    {
        return (global::SytaVia.TownBattleHistoryResultType)source.ReadInt32();
    }

    private static void Write(global::SytaVia.TownPcData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.TownPcData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.TownPcData), value.GetType());
        {
            global::SytaVia.BaseCustomizeData v = value.CustomizeData;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { string v = value.HelloMessage; if (v != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        {
            global::SytaVia.PcCacheData v = value.PcCacheData;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { int v = value.Personality; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    private static global::SytaVia.TownPcData Read(global::SytaVia.TownPcData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.TownPcData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.BaseCustomizeData item = Read(value.CustomizeData, source);
                    ProtoReader.EndSubItem(token, source);
                    value.CustomizeData = item;
                    break;
                }
                case 2: value.HelloMessage = source.ReadString(); break;
                case 3:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.PcCacheData item = Read(value.PcCacheData, source);
                    ProtoReader.EndSubItem(token, source);
                    value.PcCacheData = item;
                    break;
                }
                case 4: value.Personality = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.TownPcData(); ProtoReader.NoteObject(value, source); }
        return value;
    }
}
