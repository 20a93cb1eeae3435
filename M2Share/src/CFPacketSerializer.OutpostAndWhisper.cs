/*
 * Encodes and decodes a set of outpost and whisper-chat packets in protobuf wire format, as part
 * of a protobuf-net TypeModel that gives each packet type a static Write and Read overload. Write
 * methods emit only fields whose values differ from zero or null, so the receiver sees an absent
 * field and keeps whatever the target packet already held. Read methods loop over field headers,
 * create the packet on the first header and register it through NoteObject, dispatch on the field
 * number, and skip fields they do not know. Nested messages go through their own type's Write or
 * Read overload inside a StartSubItem/EndSubItem pair, and the two enum overloads at the end carry
 * BattleResult and AdminLevel as int32 varints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SytaVia;
using M2Share;
using CF = M2Share.Packet.CFPacket;

public sealed partial class CFPacketSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Merges fields into packet, or into a new instance when packet is null; fields absent from
    /// the stream keep their prior values. The null check sits inside the loop so the instance
    /// exists and is noted before any field is assigned, and the check after the loop makes an
    /// empty message still return a non-null packet.
    /// </summary>
    private static CF.FCOutpostPositionAnsPacket Read(CF.FCOutpostPositionAnsPacket packet, ProtoReader reader) {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; real protobuf field numbers are positive.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (packet == null) {
                packet = new CF.FCOutpostPositionAnsPacket();
                // NoteObject registers the new instance with the reader for its object tracking,
                // right after construction and before any field is filled.
                ProtoReader.NoteObject(packet, reader);
            }
            switch (fieldNumber) {
                case 1:
                    // Field 1 is a varint int64; a sender whose PcId was 0 omits it, so in that
                    // case the value here is never touched.
                    packet.PcId = reader.ReadInt64();
                    break;
                case 2: {
                    // The current Position is handed to the SharedVector3 Read overload so it can
                    // merge into it; unlike the RenderInfo case below, the result is stored back
                    // without a null check.
                    SharedVector3 position = packet.Position;
                    // StartSubItem limits the reader to the length-prefixed nested message so the
                    // inner Read loop stops at its end; EndSubItem with the same token must follow
                    // to move past it.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    position = Read(position, reader);
                    ProtoReader.EndSubItem(token, reader);
                    packet.Position = position;
                    break;
                }
                default:
                    // Unknown field numbers are skipped according to their wire type, so extra
                    // fields do not stop decoding.
                    reader.SkipField();
                    break;
            }
        }
        // A message with no fields never enters the loop body, so the packet is created here; for
        // example an empty payload yields a fresh packet whose PcId is 0.
        if (packet == null) {
            packet = new CF.FCOutpostPositionAnsPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }
    private static void Write(CF.FCOutpostInfoAnsPacket packet, ProtoWriter writer) {
        // Only the exact type is accepted; a derived instance would otherwise be written as the
        // base type without its own fields, so ThrowUnexpectedSubtype raises instead.
        if (packet.GetType() != typeof(CF.FCOutpostInfoAnsPacket)) {
            ThrowUnexpectedSubtype(typeof(CF.FCOutpostInfoAnsPacket), packet.GetType());
        }
        RenderInfo renderInfo = packet.RenderInfo;
        // A null RenderInfo writes nothing, and the matching Read then leaves RenderInfo as it
        // was.
        if (renderInfo != null) {
            // WireType.String is the length-delimited type used for nested messages; StartSubItem
            // reserves the length prefix and EndSubItem completes it once the body is written.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(renderInfo, writer);
            Write(renderInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    private static CF.FCOutpostInfoAnsPacket Read(CF.FCOutpostInfoAnsPacket packet, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (packet == null) {
                packet = new CF.FCOutpostInfoAnsPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (fieldNumber) {
                case 1: {
                    RenderInfo renderInfo = packet.RenderInfo;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    renderInfo = Read(renderInfo, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // Assigned only when the nested Read returns an object, so an existing
                    // RenderInfo is never overwritten with null.
                    if (renderInfo != null) {
                        packet.RenderInfo = renderInfo;
                    }
                    break;
                }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null) {
            packet = new CF.FCOutpostInfoAnsPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }
    private static void Write(CF.FCOutpostInfoNotifyPacket packet, ProtoWriter writer) {
        if (packet.GetType() != typeof(CF.FCOutpostInfoNotifyPacket)) {
            ThrowUnexpectedSubtype(typeof(CF.FCOutpostInfoNotifyPacket), packet.GetType());
        }
        // Each element is written as its own field 1 entry, the unpacked repeated form; a null or
        // empty list writes nothing, and decoding then leaves RenderInfos as the target packet
        // already had it, possibly null.
        List<RenderInfo> renderInfos = packet.RenderInfos;
        if (renderInfos != null) {
            foreach (RenderInfo renderInfo in renderInfos) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(renderInfo, writer);
                Write(renderInfo, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    private static CF.FCOutpostInfoNotifyPacket Read(CF.FCOutpostInfoNotifyPacket packet, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (packet == null) {
                packet = new CF.FCOutpostInfoNotifyPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (fieldNumber) {
                case 1: {
                    // Reading appends to an existing list rather than replacing it, so field 1
                    // entries accumulate in one list even when other fields appear between them; a
                    // new list is made only when the packet had none.
                    List<RenderInfo> existing = packet.RenderInfos;
                    List<RenderInfo> renderInfos = existing ?? new List<RenderInfo>();
                    // The field number is kept so the inner loop can go on consuming consecutive
                    // entries of the same field.
                    int listField = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each element is read into a fresh instance by passing null, so elements
                        // never merge into one another.
                        RenderInfo renderInfo = Read((RenderInfo)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        renderInfos.Add(renderInfo);
                    } while (reader.TryReadFieldHeader(listField));
                    // Assignment is needed only when a new list was created; an existing list was
                    // filled in place.
                    if (existing != renderInfos) {
                        packet.RenderInfos = renderInfos;
                    }
                    break;
                }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null) {
            packet = new CF.FCOutpostInfoNotifyPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }
    /// <summary>
    /// PcId is the only field; the reader below restores it from field 1 and skips any other field.
    /// </summary>
    private static void Write(CF.FCOutpostLeaveNotifyPacket packet, ProtoWriter writer) {
        if (packet.GetType() != typeof(CF.FCOutpostLeaveNotifyPacket)) {
            ThrowUnexpectedSubtype(typeof(CF.FCOutpostLeaveNotifyPacket), packet.GetType());
        }
        long pcId = packet.PcId;
        // Zero is treated as unset and not written, so a PcId of 0 arrives as an absent field and
        // decodes to the packet's default.
        if (pcId != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(pcId, writer);
        }
    }
    private static CF.FCOutpostLeaveNotifyPacket Read(CF.FCOutpostLeaveNotifyPacket packet, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (packet == null) {
                packet = new CF.FCOutpostLeaveNotifyPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (fieldNumber) {
                case 1:
                    packet.PcId = reader.ReadInt64();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null) {
            packet = new CF.FCOutpostLeaveNotifyPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }
    private static void Write(CF.CFDeleteWhisperUserReqPacket packet, ProtoWriter writer) {
        if (packet.GetType() != typeof(CF.CFDeleteWhisperUserReqPacket)) {
            ThrowUnexpectedSubtype(typeof(CF.CFDeleteWhisperUserReqPacket), packet.GetType());
        }
        long pcId = packet.PcId;
        if (pcId != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(pcId, writer);
        }
        // TargetPcId uses field 2 here, while the answer packet below puts it at field 3 because
        // ErrorCode takes field 1.
        long targetPcId = packet.TargetPcId;
        if (targetPcId != 0L) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(targetPcId, writer);
        }
    }
    private static CF.CFDeleteWhisperUserReqPacket Read(CF.CFDeleteWhisperUserReqPacket packet, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (packet == null) {
                packet = new CF.CFDeleteWhisperUserReqPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (fieldNumber) {
                case 1:
                    packet.PcId = reader.ReadInt64();
                    break;
                case 2:
                    packet.TargetPcId = reader.ReadInt64();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null) {
            packet = new CF.CFDeleteWhisperUserReqPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }
    private static void Write(CF.FCDeleteWhisperUserAnsPacket packet, ProtoWriter writer) {
        if (packet.GetType() != typeof(CF.FCDeleteWhisperUserAnsPacket)) {
            ThrowUnexpectedSubtype(typeof(CF.FCDeleteWhisperUserAnsPacket), packet.GetType());
        }
        ContentsErrorCode errorCode = packet.ErrorCode;
        // The enum is compared with 0, its default value, and written as an int32 varint only when
        // it differs.
        if (errorCode != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)errorCode, writer);
        }
        long pcId = packet.PcId;
        if (pcId != 0L) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(pcId, writer);
        }
        long targetPcId = packet.TargetPcId;
        if (targetPcId != 0L) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(targetPcId, writer);
        }
    }
    /// <summary>
    /// Field numbers here must match the Write above: 1 is ErrorCode, 2 is PcId and 3 is
    /// TargetPcId.
    /// </summary>
    private static CF.FCDeleteWhisperUserAnsPacket Read(CF.FCDeleteWhisperUserAnsPacket packet, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (packet == null) {
                packet = new CF.FCDeleteWhisperUserAnsPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (fieldNumber) {
                case 1:
                    // The int is cast to the enum without a range check, so a code with no named
                    // member is kept as its raw number.
                    packet.ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                    break;
                case 2:
                    packet.PcId = reader.ReadInt64();
                    break;
                case 3:
                    packet.TargetPcId = reader.ReadInt64();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null) {
            packet = new CF.FCDeleteWhisperUserAnsPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }
    private static void Write(CF.CFWhisperUserChatDataReqPacket packet, ProtoWriter writer) {
        if (packet.GetType() != typeof(CF.CFWhisperUserChatDataReqPacket)) {
            ThrowUnexpectedSubtype(typeof(CF.CFWhisperUserChatDataReqPacket), packet.GetType());
        }
        long pcId = packet.PcId;
        if (pcId != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(pcId, writer);
        }
    }
    private static CF.CFWhisperUserChatDataReqPacket Read(CF.CFWhisperUserChatDataReqPacket packet, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (packet == null) {
                packet = new CF.CFWhisperUserChatDataReqPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (fieldNumber) {
                case 1:
                    packet.PcId = reader.ReadInt64();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null) {
            packet = new CF.CFWhisperUserChatDataReqPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }
    /// <summary>
    /// The packet carries no fields, so after the exact-type check nothing is written and the
    /// message body is empty.
    /// </summary>
    private static void Write(CF.FCOutpostKickedNotifyPacket packet, ProtoWriter writer) {
        if (packet.GetType() != typeof(CF.FCOutpostKickedNotifyPacket)) {
            ThrowUnexpectedSubtype(typeof(CF.FCOutpostKickedNotifyPacket), packet.GetType());
        }
    }
    private static CF.FCOutpostKickedNotifyPacket Read(CF.FCOutpostKickedNotifyPacket packet, ProtoReader reader) {
        // With no known fields, every header in the stream is skipped and the result is always an
        // empty packet, created even when the message itself is empty.
        while (reader.ReadFieldHeader() > 0) {
            if (packet == null) {
                packet = new CF.FCOutpostKickedNotifyPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            reader.SkipField();
        }
        if (packet == null) {
            packet = new CF.FCOutpostKickedNotifyPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }
    /// <summary>
    /// Follows the same nested-message pattern as RenderInfo: omitted when null, otherwise written
    /// length-delimited under field 1 through its own Write overload.
    /// </summary>
    private static void Write(CF.FCWhisperUserChatDataAnsPacket packet, ProtoWriter writer) {
        if (packet.GetType() != typeof(CF.FCWhisperUserChatDataAnsPacket)) {
            ThrowUnexpectedSubtype(typeof(CF.FCWhisperUserChatDataAnsPacket), packet.GetType());
        }
        WhisperChatUserData userData = packet.WhisperChatUserData;
        if (userData != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(userData, writer);
            Write(userData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    private static CF.FCWhisperUserChatDataAnsPacket Read(CF.FCWhisperUserChatDataAnsPacket packet, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (packet == null) {
                packet = new CF.FCWhisperUserChatDataAnsPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (fieldNumber) {
                case 1: {
                    WhisperChatUserData userData = packet.WhisperChatUserData;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    userData = Read(userData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // A null result keeps any WhisperChatUserData the packet already held.
                    if (userData != null) {
                        packet.WhisperChatUserData = userData;
                    }
                    break;
                }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null) {
            packet = new CF.FCWhisperUserChatDataAnsPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }
    private static void Write(CF.CFOutpostSocialMotionReqPacket packet, ProtoWriter writer) {
        if (packet.GetType() != typeof(CF.CFOutpostSocialMotionReqPacket)) {
            ThrowUnexpectedSubtype(typeof(CF.CFOutpostSocialMotionReqPacket), packet.GetType());
        }
        // Index is a short but goes out as a varint, since protobuf has no 16-bit type; the reader
        // brings it back through ReadInt16.
        short index = packet.Index;
        if (index != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt16(index, writer);
        }
        // Type uses field 2 here, while the answer packet puts PcId at field 2 and moves Type to
        // field 3, so the two layouts differ on the wire.
        SocialMotionType motionType = packet.Type;
        if (motionType != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)motionType, writer);
        }
    }
    private static CF.CFOutpostSocialMotionReqPacket Read(CF.CFOutpostSocialMotionReqPacket packet, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (packet == null) {
                packet = new CF.CFOutpostSocialMotionReqPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (fieldNumber) {
                case 1:
                    packet.Index = reader.ReadInt16();
                    break;
                case 2:
                    packet.Type = (SocialMotionType)reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null) {
            packet = new CF.CFOutpostSocialMotionReqPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }
    private static void Write(CF.FCOutpostSocialMotionAnsPacket packet, ProtoWriter writer) {
        if (packet.GetType() != typeof(CF.FCOutpostSocialMotionAnsPacket)) {
            ThrowUnexpectedSubtype(typeof(CF.FCOutpostSocialMotionAnsPacket), packet.GetType());
        }
        short index = packet.Index;
        if (index != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt16(index, writer);
        }
        long pcId = packet.PcId;
        if (pcId != 0L) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(pcId, writer);
        }
        SocialMotionType motionType = packet.Type;
        if (motionType != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)motionType, writer);
        }
    }
    /// <summary>
    /// Reads the three fields written above; an answer with Index 0 and Type 0 but a PcId arrives
    /// with only field 2 set.
    /// </summary>
    private static CF.FCOutpostSocialMotionAnsPacket Read(CF.FCOutpostSocialMotionAnsPacket packet, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (packet == null) {
                packet = new CF.FCOutpostSocialMotionAnsPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (fieldNumber) {
                case 1:
                    packet.Index = reader.ReadInt16();
                    break;
                case 2:
                    packet.PcId = reader.ReadInt64();
                    break;
                case 3:
                    packet.Type = (SocialMotionType)reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null) {
            packet = new CF.FCOutpostSocialMotionAnsPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }
    private static void Write(CF.FCDiconnectNotifyPacket packet, ProtoWriter writer) {
        if (packet.GetType() != typeof(CF.FCDiconnectNotifyPacket)) {
            ThrowUnexpectedSubtype(typeof(CF.FCDiconnectNotifyPacket), packet.GetType());
        }
        // As in the whisper answer, an ErrorCode equal to 0 is left off the wire and decodes to
        // the default.
        ContentsErrorCode errorCode = packet.ErrorCode;
        if (errorCode != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)errorCode, writer);
        }
    }
    private static CF.FCDiconnectNotifyPacket Read(CF.FCDiconnectNotifyPacket packet, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (packet == null) {
                packet = new CF.FCDiconnectNotifyPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (fieldNumber) {
                case 1:
                    packet.ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null) {
            packet = new CF.FCDiconnectNotifyPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }
    /// <summary>
    /// Writes field 1 followed by the int32 varint with no zero check, so even the 0 value is
    /// emitted.
    /// </summary>
    private static void Write(BattleResult value, ProtoWriter writer) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32((int)value, writer);
    }
    /// <summary>
    /// Reads the int32 varint at the reader's current position; the value parameter only selects
    /// this overload and is not used.
    /// </summary>
    private static BattleResult Read(BattleResult value, ProtoReader reader) {
        return (BattleResult)reader.ReadInt32();
    }
    /// <summary>
    /// Same layout as the BattleResult writer: field 1 and an int32 varint, always written.
    /// </summary>
    private static void Write(AdminLevel value, ProtoWriter writer) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32((int)value, writer);
    }
    /// <summary>
    /// Mirrors the BattleResult reader: the incoming value is ignored and the raw int is cast to
    /// AdminLevel without a range check.
    /// </summary>
    private static AdminLevel Read(AdminLevel value, ProtoReader reader) {
        return (AdminLevel)reader.ReadInt32();
    }
}
