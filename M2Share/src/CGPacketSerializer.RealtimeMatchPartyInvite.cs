/*
 * Encodes and decodes realtime-match party packets (invite, ask-invite, accept, room-data notice,
 * refuse and ready) with protobuf-net's low-level ProtoWriter and ProtoReader API. Each Write
 * first rejects any object whose runtime type is not exactly the declared packet type. It then
 * emits only the fields that differ from their default (zero number or enum, false bool, null
 * string or list), each under a fixed field number and wire type. Each Read loops over field
 * headers until the reader reports none left, creates and registers an instance on the first
 * field, assigns fields by number and skips unknown numbers. A Write and the Read for the same
 * packet must use identical field numbers, or round trips silently drop values.
 */
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel {
    /// <summary>
    /// Field map for the invite answer: 1 is the error code as a varint and 2 is the target name as
    /// a length-delimited string. A packet with ErrorCode 0 and a null TargetName encodes to zero
    /// bytes.
    /// </summary>
    private static void Write(GCRealtimeMatchInvitePartyRoomAnsPacket value, ProtoWriter writer) {
        // The exact-type comparison rejects subclasses, because this writer knows only the
        // declared fields and would silently drop any extra ones.
        if (value.GetType() != typeof(GCRealtimeMatchInvitePartyRoomAnsPacket)) {
            ThrowUnexpectedSubtype(typeof(GCRealtimeMatchInvitePartyRoomAnsPacket), value.GetType());
        }
        ContentsErrorCode errorCode = value.ErrorCode;
        // Zero is the default for the enum and is left out. On decode the property then keeps
        // whatever value the instance already holds.
        if (errorCode != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)errorCode, writer);
        }
        string targetName = value.TargetName;
        // Only null is skipped; an empty string is still written as a zero-length field and reads
        // back as an empty string.
        if (targetName != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(targetName, writer);
        }
    }
    /// <summary>
    /// When value is non-null, fields are merged into that existing object; otherwise a new one is
    /// built. The loop ends when ReadFieldHeader returns 0 at the end of the message or sub-item.
    /// </summary>
    private static GCRealtimeMatchInvitePartyRoomAnsPacket Read(GCRealtimeMatchInvitePartyRoomAnsPacket value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            // Creating the object lazily lets a caller-supplied instance be reused. NoteObject
            // registers the new object with the reader before its fields are filled, so the reader
            // can track it.
            if (value == null) {
                GCRealtimeMatchInvitePartyRoomAnsPacket created = new GCRealtimeMatchInvitePartyRoomAnsPacket();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            switch (field) {
                case 1:
                    // The cast does no range check, so any int on the wire becomes an enum value
                    // even if it matches no named member.
                    value.ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                    break;
                case 2:
                    string targetName = reader.ReadString();
                    // A null result never overwrites a value already held by a merged instance.
                    if (targetName != null) {
                        value.TargetName = targetName;
                    }
                    break;
                // Unknown field numbers are consumed and ignored, so a message carrying extra
                // fields still decodes its known ones.
                default:
                    reader.SkipField();
                    break;
            }
        }
        // An empty message never enters the loop body, so this guarantees the caller still
        // receives a non-null instance rather than null.
        if (value == null) {
            GCRealtimeMatchInvitePartyRoomAnsPacket created = new GCRealtimeMatchInvitePartyRoomAnsPacket();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Field map for the ask-invite answer: 1 Friend (bool), 2 match type, 3 requestor name, 4
    /// requestor id (int64), 5 stage id.
    /// </summary>
    private static void Write(GCRealtimeMatchAskInvitePartyRoomAnsPacket value, ProtoWriter writer) {
        if (value.GetType() != typeof(GCRealtimeMatchAskInvitePartyRoomAnsPacket)) {
            ThrowUnexpectedSubtype(typeof(GCRealtimeMatchAskInvitePartyRoomAnsPacket), value.GetType());
        }
        bool friend = value.Friend;
        // False is the default and is omitted; true is written as the varint 1.
        if (friend) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(friend, writer);
        }
        RealtimeMatchType matchType = value.RealtimeMatchType;
        if (matchType != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)matchType, writer);
        }
        string requestorName = value.RequestorName;
        if (requestorName != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(requestorName, writer);
        }
        long requestorPcId = value.RequestorPcId;
        // A zero id is not written, so the decoder cannot tell an explicit 0 from an absent field.
        if (requestorPcId != 0L) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt64(requestorPcId, writer);
        }
        int stageId = value.StageId;
        if (stageId != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(stageId, writer);
        }
    }
    /// <summary>
    /// Uses the same lazy-create, merge and skip pattern as the invite-answer reader, with cases
    /// mirroring the five fields written above.
    /// </summary>
    private static GCRealtimeMatchAskInvitePartyRoomAnsPacket Read(GCRealtimeMatchAskInvitePartyRoomAnsPacket value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                GCRealtimeMatchAskInvitePartyRoomAnsPacket created = new GCRealtimeMatchAskInvitePartyRoomAnsPacket();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            switch (field) {
                case 1:
                    value.Friend = reader.ReadBoolean();
                    break;
                case 2:
                    // As with the error code, unnamed integers pass through the cast unchanged.
                    value.RealtimeMatchType = (RealtimeMatchType)reader.ReadInt32();
                    break;
                case 3:
                    string requestorName = reader.ReadString();
                    if (requestorName != null) {
                        value.RequestorName = requestorName;
                    }
                    break;
                case 4:
                    value.RequestorPcId = reader.ReadInt64();
                    break;
                case 5:
                    value.StageId = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        // Guarantees a non-null result for a message with no fields.
        if (value == null) {
            GCRealtimeMatchAskInvitePartyRoomAnsPacket created = new GCRealtimeMatchAskInvitePartyRoomAnsPacket();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Field numbers are per message. Here the match type is 1, the requestor id is 2 and the stage
    /// id is 3, unlike the ask-invite answer, which puts them at 2, 4 and 5.
    /// </summary>
    private static void Write(CGRealtimeMatchAcceptPartyRoomReqPacket value, ProtoWriter writer) {
        if (value.GetType() != typeof(CGRealtimeMatchAcceptPartyRoomReqPacket)) {
            ThrowUnexpectedSubtype(typeof(CGRealtimeMatchAcceptPartyRoomReqPacket), value.GetType());
        }
        RealtimeMatchType matchType = value.RealtimeMatchType;
        if (matchType != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)matchType, writer);
        }
        long requestorPcId = value.RequestorPcId;
        if (requestorPcId != 0L) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(requestorPcId, writer);
        }
        int stageId = value.StageId;
        if (stageId != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(stageId, writer);
        }
    }
    /// <summary>
    /// Mirrors the field numbers of the accept-request writer exactly. Changing one side without
    /// the other would route values into SkipField.
    /// </summary>
    private static CGRealtimeMatchAcceptPartyRoomReqPacket Read(CGRealtimeMatchAcceptPartyRoomReqPacket value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                CGRealtimeMatchAcceptPartyRoomReqPacket created = new CGRealtimeMatchAcceptPartyRoomReqPacket();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            switch (field) {
                case 1:
                    value.RealtimeMatchType = (RealtimeMatchType)reader.ReadInt32();
                    break;
                case 2:
                    value.RequestorPcId = reader.ReadInt64();
                    break;
                case 3:
                    value.StageId = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null) {
            CGRealtimeMatchAcceptPartyRoomReqPacket created = new CGRealtimeMatchAcceptPartyRoomReqPacket();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Field map for the accept answer: 1 error code, 2 visitor name, the same layout as the invite
    /// answer but with a different string property.
    /// </summary>
    private static void Write(GCRealtimeMatchAcceptPartyRoomAnsPacket value, ProtoWriter writer) {
        if (value.GetType() != typeof(GCRealtimeMatchAcceptPartyRoomAnsPacket)) {
            ThrowUnexpectedSubtype(typeof(GCRealtimeMatchAcceptPartyRoomAnsPacket), value.GetType());
        }
        ContentsErrorCode errorCode = value.ErrorCode;
        if (errorCode != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)errorCode, writer);
        }
        string visitorName = value.VisitorName;
        if (visitorName != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(visitorName, writer);
        }
    }
    /// <summary>
    /// Decodes the two accept-answer fields, keeping an existing visitor name when the decoded
    /// string is null.
    /// </summary>
    private static GCRealtimeMatchAcceptPartyRoomAnsPacket Read(GCRealtimeMatchAcceptPartyRoomAnsPacket value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                GCRealtimeMatchAcceptPartyRoomAnsPacket created = new GCRealtimeMatchAcceptPartyRoomAnsPacket();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            switch (field) {
                case 1:
                    value.ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                    break;
                case 2:
                    string visitorName = reader.ReadString();
                    if (visitorName != null) {
                        value.VisitorName = visitorName;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null) {
            GCRealtimeMatchAcceptPartyRoomAnsPacket created = new GCRealtimeMatchAcceptPartyRoomAnsPacket();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Field 1 holds a nested room-data message, written as a length-delimited sub-item through the
    /// Write overload for that type.
    /// </summary>
    private static void Write(GCRealtimeMatchPartyRoomDataNotiPacket value, ProtoWriter writer) {
        if (value.GetType() != typeof(GCRealtimeMatchPartyRoomDataNotiPacket)) {
            ThrowUnexpectedSubtype(typeof(GCRealtimeMatchPartyRoomDataNotiPacket), value.GetType());
        }
        PartyPlayRoomDataInfo roomData = value.PartyPvpRoomDataInfo;
        if (roomData != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // StartSubItem opens a length-prefixed region and EndSubItem closes it, so the nested
            // Write must run between the two calls and the token ties them together.
            SubItemToken token = ProtoWriter.StartSubItem(roomData, writer);
            Write(roomData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Only field 1 is recognised; any other number is skipped.
    /// </summary>
    private static GCRealtimeMatchPartyRoomDataNotiPacket Read(GCRealtimeMatchPartyRoomDataNotiPacket value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                GCRealtimeMatchPartyRoomDataNotiPacket created = new GCRealtimeMatchPartyRoomDataNotiPacket();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            switch (field) {
                case 1:
                    // Passing the current nested object lets its Read merge into it, so a repeated
                    // field 1 combines into one object instead of replacing it.
                    PartyPlayRoomDataInfo existing = value.PartyPvpRoomDataInfo;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    PartyPlayRoomDataInfo roomData = Read(existing, reader);
                    // EndSubItem must follow the nested read to return the reader to the outer
                    // message's bounds before the next header is read.
                    ProtoReader.EndSubItem(token, reader);
                    // A null result leaves the existing room data in place.
                    if (roomData != null) {
                        value.PartyPvpRoomDataInfo = roomData;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null) {
            GCRealtimeMatchPartyRoomDataNotiPacket created = new GCRealtimeMatchPartyRoomDataNotiPacket();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Field map for the refuse request: 1 refuse type, 2 requestor id. A zero type or zero id is
    /// omitted.
    /// </summary>
    private static void Write(CGRealtimeMatchRefusePartyInviteReqPacket value, ProtoWriter writer) {
        if (value.GetType() != typeof(CGRealtimeMatchRefusePartyInviteReqPacket)) {
            ThrowUnexpectedSubtype(typeof(CGRealtimeMatchRefusePartyInviteReqPacket), value.GetType());
        }
        RefusePartyPvpInviteType refuseType = value.RefuseType;
        if (refuseType != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)refuseType, writer);
        }
        long requestorPcId = value.RequestorPcId;
        if (requestorPcId != 0L) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(requestorPcId, writer);
        }
    }
    /// <summary>
    /// Decodes both refuse-request fields; neither needs a null check because both are value types.
    /// </summary>
    private static CGRealtimeMatchRefusePartyInviteReqPacket Read(CGRealtimeMatchRefusePartyInviteReqPacket value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                CGRealtimeMatchRefusePartyInviteReqPacket created = new CGRealtimeMatchRefusePartyInviteReqPacket();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            switch (field) {
                case 1:
                    value.RefuseType = (RefusePartyPvpInviteType)reader.ReadInt32();
                    break;
                case 2:
                    value.RequestorPcId = reader.ReadInt64();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null) {
            CGRealtimeMatchRefusePartyInviteReqPacket created = new CGRealtimeMatchRefusePartyInviteReqPacket();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Field map for the refuse answer: 1 refuser name, 2 refuser id, 3 refuse type. This is a
    /// different order from the refuse request, where the type is field 1.
    /// </summary>
    private static void Write(GCRealtimeMatchRefusePartyInviteAnsPacket value, ProtoWriter writer) {
        if (value.GetType() != typeof(GCRealtimeMatchRefusePartyInviteAnsPacket)) {
            ThrowUnexpectedSubtype(typeof(GCRealtimeMatchRefusePartyInviteAnsPacket), value.GetType());
        }
        string refuseName = value.RefuseName;
        if (refuseName != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(refuseName, writer);
        }
        long refusePcId = value.RefusePcId;
        if (refusePcId != 0L) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(refusePcId, writer);
        }
        RefusePartyPvpInviteType refuseType = value.RefuseType;
        if (refuseType != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)refuseType, writer);
        }
    }
    /// <summary>
    /// Mirrors the three refuse-answer fields, keeping an existing name when the decoded string is
    /// null.
    /// </summary>
    private static GCRealtimeMatchRefusePartyInviteAnsPacket Read(GCRealtimeMatchRefusePartyInviteAnsPacket value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                GCRealtimeMatchRefusePartyInviteAnsPacket created = new GCRealtimeMatchRefusePartyInviteAnsPacket();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            switch (field) {
                case 1:
                    string refuseName = reader.ReadString();
                    if (refuseName != null) {
                        value.RefuseName = refuseName;
                    }
                    break;
                case 2:
                    value.RefusePcId = reader.ReadInt64();
                    break;
                case 3:
                    value.RefuseType = (RefusePartyPvpInviteType)reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        // Guarantees a non-null result for a message with no fields.
        if (value == null) {
            GCRealtimeMatchRefusePartyInviteAnsPacket created = new GCRealtimeMatchRefusePartyInviteAnsPacket();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Field map for the ready request: 1 master id, 2 and 3 repeated int64 lists, 4 ready flag, 5
    /// match type, 6 stage id.
    /// </summary>
    private static void Write(CGRealtimeMatchPartyReadyReqPacket value, ProtoWriter writer) {
        if (value.GetType() != typeof(CGRealtimeMatchPartyReadyReqPacket)) {
            ThrowUnexpectedSubtype(typeof(CGRealtimeMatchPartyReadyReqPacket), value.GetType());
        }
        long masterPcId = value.MasterPcId;
        if (masterPcId != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(masterPcId, writer);
        }
        List<long> npcIdList = value.NpcIdList;
        if (npcIdList != null) {
            // Each element gets its own field-2 header, which is the unpacked repeated encoding.
            // For example, [7, 9] produces two field-2 entries, each holding one varint. An empty
            // list writes nothing, the same as a null list.
            foreach (long npcId in npcIdList) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt64(npcId, writer);
            }
        }
        List<long> pcClassIdList = value.PcClassIdList;
        if (pcClassIdList != null) {
            // Same unpacked encoding under field 3. Element order is preserved, so a reader that
            // appends entries rebuilds the list in the same order.
            foreach (long pcClassId in pcClassIdList) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt64(pcClassId, writer);
            }
        }
        bool ready = value.Ready;
        // A false ready flag is omitted, so "not ready" is signalled by the absence of field 4.
        if (ready) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(ready, writer);
        }
        RealtimeMatchType matchType = value.RealtimeMatchType;
        if (matchType != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)matchType, writer);
        }
        int stageId = value.StageId;
        // A zero stage id is not sent.
        if (stageId != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(stageId, writer);
        }
    }
}
