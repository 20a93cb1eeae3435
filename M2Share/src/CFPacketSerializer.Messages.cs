/*
 * Hand-written-style protobuf-net serializers turn the chat, login and outpost packets into
 * protocol buffer bytes and back. Each packet type has a Write overload and usually a matching
 * Read overload, and overload resolution on the static type picks the right pair. Write emits
 * fields in ascending field-number order and leaves out any value equal to its default. Read loops
 * over whatever field headers arrive, in any order, and fills a packet it creates on first need.
 * Nested objects are framed as length-prefixed sub-items. The nested object's own Write or Read
 * overload does the inner work between a StartSubItem and EndSubItem pair, which must always be
 * called in matching order.
 */
using System;
using System.Collections.Concurrent;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;

public sealed partial class CFPacketSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Merges the fields found in the current message into value, or into a new
    /// FCReconnectAnsPacket when value is null, and returns it. The caller's object is updated in
    /// place, so a non-null value passed in comes back as the same instance with only the fields
    /// present on the wire overwritten.
    /// </summary>
    private static global::M2Share.Packet.CFPacket.FCReconnectAnsPacket Read(global::M2Share.Packet.CFPacket.FCReconnectAnsPacket value, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        // ReadFieldHeader returns 0 once the current message or sub-item has no more bytes, which
        // ends the loop. A positive result is the field number taken from the tag, for example tag
        // byte 0x08 gives field 1.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber) {
                case 1: {
                    // The packet is created lazily inside each case so that a value supplied by
                    // the caller is reused. NoteObject registers the fresh instance with the
                    // reader before any field is stored in it.
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCReconnectAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The varint is cast straight to the enum with no range check, so a number
                    // with no named ContentsErrorCode member is still stored as that raw number.
                    global::SytaVia.ContentsErrorCode iVal = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                    value.ErrorCode = iVal;
                    break;
                }
                // Unknown field numbers are consumed according to their wire type and thrown away.
                // This lets a newer sender add fields without breaking this reader, and the packet
                // is still created so the result is never null.
                default: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCReconnectAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
                }
            }
        // A message with no fields at all, such as the empty body Write produces for a SUCCESS
        // error code, still yields a fresh packet whose properties keep their constructor values.
        if (value == null) { value = new global::M2Share.Packet.CFPacket.FCReconnectAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes the seven CFSendMessageReqPacket fields as numbers 1 to 7. The nested BroadCastObject
    /// goes first, then the scalar and string fields, and each field is skipped when it holds its
    /// default.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.CFSendMessageReqPacket value, global::ProtoBuf.ProtoWriter dest) {
        // Only the exact CFSendMessageReqPacket type is accepted. A derived instance makes
        // ThrowUnexpectedSubtype raise an error instead of being written as the base type with its
        // extra data silently dropped.
        if (((object)value).GetType() != typeof(global::M2Share.Packet.CFPacket.CFSendMessageReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.CFSendMessageReqPacket), ((object)value).GetType());
        {
            global::SytaVia.BroadCastObject tmp = value.BroadCastObject;
            if (tmp != null) {
                // The tag is the field number shifted left by three, ORed with the wire type.
                // Field 1 with the length-delimited String type (2) becomes the single byte 0x0A.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem reserves room for the length prefix. After the nested Write has
                // emitted the BroadCastObject fields, EndSubItem fills in the byte count. A null
                // BroadCastObject is not written at all.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            global::SytaVia.ChatChannelType tmp = value.ChatType;
            // PUBLIC is treated as the default channel and is not sent. After a round trip, the
            // property only reads PUBLIC if a newly constructed packet already holds that value.
            if (tmp != global::SytaVia.ChatChannelType.PUBLIC) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)tmp, dest);
            }
        }
        {
            int tmp = value.ClassId;
            if (tmp != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            short tmp = value.Level;
            // A zero level is omitted. A level of 5 becomes the tag 0x20 (field 4, varint)
            // followed by the byte 0x05.
            if (tmp != default(short)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt16(tmp, dest);
            }
        }
        {
            string tmp = value.Message;
            // Only null is skipped here. An empty string is still written as field 5 with a zero
            // length, so the reader can tell "" apart from an absent message.
            if (tmp != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            global::SytaVia.ChattingType tmp = value.Type;
            if (tmp != global::SytaVia.ChattingType.NORMAL) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)tmp, dest);
            }
        }
        {
            short tmp = value.VipLevel;
            if (tmp != default(short)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt16(tmp, dest);
            }
        }
    }

    /// <summary>
    /// Fills a CFSendMessageReqPacket from fields in whatever order they arrive. If a field number
    /// repeats, the last occurrence wins for scalars and strings, while the nested BroadCastObject
    /// is merged into the instance that is already there.
    /// </summary>
    private static global::M2Share.Packet.CFPacket.CFSendMessageReqPacket Read(global::M2Share.Packet.CFPacket.CFSendMessageReqPacket value, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber) {
                case 1: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The reader-side StartSubItem reads the length prefix and caps reading at
                    // that many bytes. Because of this cap, the nested Read loop sees a field
                    // header of 0 at the sub-message boundary and stops. EndSubItem then restores
                    // the outer limit.
                    global::ProtoBuf.SubItemToken token_BroadCastObject = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // The current BroadCastObject, possibly null, is handed in so that its
                    // existing fields are kept and only the incoming ones are overwritten.
                    global::SytaVia.BroadCastObject tmp = Read(value.BroadCastObject, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token_BroadCastObject, source);
                    // Assignment is guarded so that a null result never clears an object already
                    // present.
                    if (tmp != null) { value.BroadCastObject = tmp; }
                    break;
                }
                case 2: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    global::SytaVia.ChatChannelType iVal = (global::SytaVia.ChatChannelType)source.ReadInt32();
                    value.ChatType = iVal;
                    break;
                }
                case 3: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    int iVal = source.ReadInt32();
                    value.ClassId = iVal;
                    break;
                }
                case 4: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The field is read as a 16-bit value. A varint outside the short range makes
                    // ReadInt16 fail rather than wrap around.
                    short iVal = source.ReadInt16();
                    value.Level = iVal;
                    break;
                }
                case 5: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string sVal = source.ReadString();
                    // ReadString yields the decoded text. A zero-length field produces an empty
                    // string, which is stored like any other value.
                    if (sVal != null) { value.Message = sVal; }
                    break;
                }
                case 6: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    global::SytaVia.ChattingType iVal = (global::SytaVia.ChattingType)source.ReadInt32();
                    value.Type = iVal;
                    break;
                }
                case 7: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    short iVal = source.ReadInt16();
                    value.VipLevel = iVal;
                    break;
                }
                default: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
                }
            }
        if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// The single ErrorCode field is written only when it is not SUCCESS, so a successful answer
    /// serializes to an empty message body.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.FCSendMessageAnsPacket value, global::ProtoBuf.ProtoWriter dest) {
        if (((object)value).GetType() != typeof(global::M2Share.Packet.CFPacket.FCSendMessageAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.FCSendMessageAnsPacket), ((object)value).GetType());
        {
            global::SytaVia.ContentsErrorCode tmp = value.ErrorCode;
            if (tmp != global::SytaVia.ContentsErrorCode.SUCCESS) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)tmp, dest);
            }
        }
    }

    /// <summary>
    /// Merges the optional ErrorCode field into value, creating the answer packet on first need. An
    /// empty body leaves ErrorCode at whatever the new packet was constructed with.
    /// </summary>
    private static global::M2Share.Packet.CFPacket.FCSendMessageAnsPacket Read(global::M2Share.Packet.CFPacket.FCSendMessageAnsPacket value, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber) {
                case 1: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    global::SytaVia.ContentsErrorCode iVal = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                    value.ErrorCode = iVal;
                    break;
                }
                default: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
                }
            }
        if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes Message as field 1 and TargetPcId as field 2. A null message or a zero target id is
    /// not written at all.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket value, global::ProtoBuf.ProtoWriter dest) {
        if (((object)value).GetType() != typeof(global::M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket), ((object)value).GetType());
        {
            string tmp = value.Message;
            if (tmp != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            long tmp = value.TargetPcId;
            // The id goes out as a plain varint, not a zigzag one, so a positive id costs one byte
            // per seven bits. A negative id always takes ten bytes.
            if (tmp != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
            }
        }
    }

    /// <summary>
    /// Reads the direct-message request in the same merge style as the other readers. A repeated
    /// field 2 simply overwrites TargetPcId with the later value.
    /// </summary>
    private static global::M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket Read(global::M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket value, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber) {
                case 1: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string sVal = source.ReadString();
                    if (sVal != null) { value.Message = sVal; }
                    break;
                }
                case 2: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    long iVal = source.ReadInt64();
                    value.TargetPcId = iVal;
                    break;
                }
                default: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
                }
            }
        if (value == null) { value = new global::M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Same layout as the general send answer: a non-SUCCESS ErrorCode becomes field 1, and
    /// anything else produces an empty body.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket value, global::ProtoBuf.ProtoWriter dest) {
        if (((object)value).GetType() != typeof(global::M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket), ((object)value).GetType());
        {
            global::SytaVia.ContentsErrorCode tmp = value.ErrorCode;
            if (tmp != global::SytaVia.ContentsErrorCode.SUCCESS) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)tmp, dest);
            }
        }
    }

    /// <summary>
    /// Mirror of the writer above. Field 1 is cast to ContentsErrorCode without validation, and
    /// every other field number is skipped.
    /// </summary>
    private static global::M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket Read(global::M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket value, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber) {
                case 1: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    global::SytaVia.ContentsErrorCode iVal = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                    value.ErrorCode = iVal;
                    break;
                }
                default: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
                }
            }
        if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes the whisper notification: the time of the last chat, the text, the sender and target
    /// ids, and the nested user info, as fields 1 to 5.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket value, global::ProtoBuf.ProtoWriter dest) {
        if (((object)value).GetType() != typeof(global::M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket), ((object)value).GetType());
        {
            System.DateTime tmp = value.LastChatUtcTime;
            {
                // Unlike the other fields, the timestamp has no default check, so it is written
                // even when it holds DateTime.MinValue. BclHelpers encodes it as its own
                // length-delimited sub-message, which is why the tag uses the String wire type.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
            }
        }
        {
            string tmp = value.Message;
            if (tmp != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            long tmp = value.SenderPcId;
            if (tmp != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
            }
        }
        {
            long tmp = value.TargetPcId;
            if (tmp != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
            }
        }
        {
            global::SytaVia.WhisperChatUserInfo tmp = value.WhisperChatUserInfo;
            if (tmp != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                // The value is passed as ChatUser, so the overload for the ChatUser type is the
                // one that writes the nested body.
                Write((global::SytaVia.ChatUser)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    private static global::M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket Read(global::M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket value, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber) {
                case 1: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // BclHelpers decodes the nested time message written by WriteDateTime. Because
                    // the writer always emits field 1, a packet produced by this serializer always
                    // sets LastChatUtcTime.
                    System.DateTime dtVal = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                    value.LastChatUtcTime = dtVal;
                    break;
                }
                case 2: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string sVal = source.ReadString();
                    if (sVal != null) { value.Message = sVal; }
                    break;
                }
                case 3: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    long iVal = source.ReadInt64();
                    value.SenderPcId = iVal;
                    break;
                }
                case 4: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    long iVal = source.ReadInt64();
                    value.TargetPcId = iVal;
                    break;
                }
                case 5: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    global::ProtoBuf.SubItemToken token_WhisperChatUserInfo = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Reading goes through the ChatUser overload, just as writing did. The result
                    // is cast back to WhisperChatUserInfo, and C# throws InvalidCastException if
                    // the returned object is not of that type.
                    global::SytaVia.WhisperChatUserInfo tmp = (global::SytaVia.WhisperChatUserInfo)Read((global::SytaVia.ChatUser)value.WhisperChatUserInfo, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token_WhisperChatUserInfo, source);
                    if (tmp != null) { value.WhisperChatUserInfo = tmp; }
                    break;
                }
                default: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
                }
            }
        if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes the login answer: a non-SUCCESS ErrorCode as field 1, and the guild and public
    /// channel ids as fields 2 and 3 when they are non-zero.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket value, global::ProtoBuf.ProtoWriter dest) {
        if (((object)value).GetType() != typeof(global::M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket), ((object)value).GetType());
        {
            global::SytaVia.ContentsErrorCode tmp = value.ErrorCode;
            if (tmp != global::SytaVia.ContentsErrorCode.SUCCESS) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)tmp, dest);
            }
        }
        {
            long tmp = value.GuildChannel;
            // A zero channel id is not sent, so the reader cannot tell zero from a missing field.
            // Both leave the property at its constructed value.
            if (tmp != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
            }
        }
        {
            long tmp = value.PublicChannel;
            if (tmp != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
            }
        }
    }

    /// <summary>
    /// Merges the login answer fields. Each channel id is read as a 64-bit varint and stored
    /// directly, with a later duplicate replacing an earlier one.
    /// </summary>
    private static global::M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket Read(global::M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket value, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber) {
                case 1: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    global::SytaVia.ContentsErrorCode iVal = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                    value.ErrorCode = iVal;
                    break;
                }
                case 2: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    long iVal = source.ReadInt64();
                    value.GuildChannel = iVal;
                    break;
                }
                case 3: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    long iVal = source.ReadInt64();
                    value.PublicChannel = iVal;
                    break;
                }
                default: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
                }
            }
        if (value == null) { value = new global::M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Despite the packet name, only one nested ChatInfo is written, as field 1, and only when
    /// ChatUserInfo is not null.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket value, global::ProtoBuf.ProtoWriter dest) {
        if (((object)value).GetType() != typeof(global::M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket), ((object)value).GetType());
        {
            global::SytaVia.ChatInfo tmp = value.ChatUserInfo;
            if (tmp != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                // ChatInfo is written through the ChatUser overload, the same way
                // WhisperChatUserInfo is handled above.
                Write((global::SytaVia.ChatUser)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    private static global::M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket Read(global::M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket value, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber) {
                case 1: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    global::ProtoBuf.SubItemToken token_ChatUserInfo = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // The existing ChatUserInfo is merged through the ChatUser reader. The result
                    // must be a ChatInfo instance, or the cast throws.
                    global::SytaVia.ChatInfo tmp = (global::SytaVia.ChatInfo)Read((global::SytaVia.ChatUser)value.ChatUserInfo, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token_ChatUserInfo, source);
                    if (tmp != null) { value.ChatUserInfo = tmp; }
                    break;
                }
                default: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
                }
            }
        if (value == null) { value = new global::M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes the outpost position request. Position has no null or default test, so field 1 is
    /// written for every call, even when the vector is all zeros.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.CFOutpostPositionReqPacket value, global::ProtoBuf.ProtoWriter dest) {
        if (((object)value).GetType() != typeof(global::M2Share.Packet.CFPacket.CFOutpostPositionReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.CFOutpostPositionReqPacket), ((object)value).GetType());
        {
            global::SytaVia.SharedVector3 tmp = value.Position;
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // Null is passed to StartSubItem instead of the position value, so the writer only
                // frames the sub-item and does not track the vector as an object.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    private static global::M2Share.Packet.CFPacket.CFOutpostPositionReqPacket Read(global::M2Share.Packet.CFPacket.CFOutpostPositionReqPacket value, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber) {
                case 1: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFOutpostPositionReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    global::ProtoBuf.SubItemToken token_Position = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // The current Position is passed in as the starting value, so any coordinate
                    // missing from the sub-message keeps what the packet already held.
                    global::SytaVia.SharedVector3 tmp = Read(value.Position, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token_Position, source);
                    // The result is stored without a null test, unlike the reference-typed nested
                    // fields elsewhere in this class.
                    value.Position = tmp;
                    break;
                }
                default: {
                    if (value == null) { value = new global::M2Share.Packet.CFPacket.CFOutpostPositionReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
                }
            }
        if (value == null) { value = new global::M2Share.Packet.CFPacket.CFOutpostPositionReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes the outpost position answer: PcId as field 1 when it is non-zero, then Position as
    /// field 2 on every call, framed as a sub-item.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.FCOutpostPositionAnsPacket value, global::ProtoBuf.ProtoWriter dest) {
        if (((object)value).GetType() != typeof(global::M2Share.Packet.CFPacket.FCOutpostPositionAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.FCOutpostPositionAnsPacket), ((object)value).GetType());
        {
            long tmp = value.PcId;
            if (tmp != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
            }
        }
        {
            global::SytaVia.SharedVector3 tmp = value.Position;
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
}
