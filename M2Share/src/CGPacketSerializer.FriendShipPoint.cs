/*
 * Converts the friend-related packet classes to and from protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one Write/Read overload pair per packet type
 * inside this TypeModel subclass. Each Write first checks the exact runtime type, then emits
 * fields by number, skipping zero scalars and null lists. Nested player data and key/value pairs
 * are wrapped in sub-item tokens and passed to the class's SimplePcData and KeyValuePair
 * overloads. Each Read loops over field headers until none remain and creates the packet lazily,
 * registering it with NoteObject. It merges into any instance passed in, skips unknown fields and
 * never returns null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;

public sealed partial class CGPacketSerializer : TypeModel
{
/// <summary>
/// Writes the optional friend record as a length-delimited sub-message under field 1; a null
/// FriendInfo writes nothing, giving an empty message.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.GCUpdateFriendInfoNotifyPacket value, ProtoWriter writer)
{
    // The comparison is on exact types, so an instance of a derived class goes to
    // ThrowUnexpectedSubtype instead of being written with only the base fields.
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCUpdateFriendInfoNotifyPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCUpdateFriendInfoNotifyPacket), value.GetType());
    SytaVia.FriendData oldFriendInfo = value.FriendInfo;
    if ((object)oldFriendInfo != null)
    {
        // WireType.String is protobuf's length-delimited wire type, used here for an embedded
        // message rather than text.
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        // StartSubItem opens the nested message, and the token must be handed to the matching
        // EndSubItem, which completes its length prefix; unbalanced calls corrupt every later
        // field.
        SubItemToken token = ProtoWriter.StartSubItem(oldFriendInfo, writer);
        // The cast selects the SimplePcData overload at compile time, so the FriendData instance
        // is written through the base type's serializer.
        Write((SytaVia.SimplePcData)oldFriendInfo, writer);
        ProtoWriter.EndSubItem(token, writer);
    }
}
/// <summary>
/// When a non-null packet is passed in, fields found in the stream overwrite it and absent fields
/// keep their current values; with null, a new packet is built.
/// </summary>
private static M2Share.Packet.CGPacket.GCUpdateFriendInfoNotifyPacket Read(M2Share.Packet.CGPacket.GCUpdateFriendInfoNotifyPacket value, ProtoReader reader)
{
    int field;
    // ReadFieldHeader returns 0 at the end of the message or current sub-item, which ends the
    // loop; each case must consume exactly one field's payload before the next header is read.
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                // The packet is created only when the first field arrives, and NoteObject
                // registers that instance with the reader for its reference tracking.
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCUpdateFriendInfoNotifyPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                // The existing FriendInfo is passed down so the nested read can fill it instead of
                // starting from scratch.
                SytaVia.FriendData oldFriendInfo = value.FriendInfo;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                // The nested read returns a SimplePcData, which is cast back to FriendData; if it
                // returns an object of another type, the cast throws InvalidCastException.
                SytaVia.FriendData newFriendInfo = (SytaVia.FriendData)
                    Read((SytaVia.SimplePcData)oldFriendInfo, reader);
                ProtoReader.EndSubItem(token, reader);
                SytaVia.FriendData readFriendInfo = newFriendInfo;
                // A null result leaves the current FriendInfo as it was.
                if ((object)readFriendInfo != null)
                {
                    value.FriendInfo = readFriendInfo;
                }
                break;
            // Unknown field numbers are skipped rather than rejected, so messages carrying extra
            // fields still read; the packet is still created here so the later code sees a
            // non-null value.
            default:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCUpdateFriendInfoNotifyPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                reader.SkipField();
                break;
        }
    
    // Handles a message with no fields at all. Example: zero bytes and a null argument give a new
    // GCUpdateFriendInfoNotifyPacket whose FriendInfo is null.
    if ((object)value == null)
    {
        value = new M2Share.Packet.CGPacket.GCUpdateFriendInfoNotifyPacket();
        ProtoReader.NoteObject(value, reader);
    }
    return value;
}
/// <summary>
/// The request has no fields, so after the type check nothing is written and the encoded message is
/// zero bytes long.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.CGTownPcDataListReqPacket value, ProtoWriter writer)
{
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGTownPcDataListReqPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGTownPcDataListReqPacket), value.GetType());
}
/// <summary>
/// With no known fields, every header goes to the default branch and is skipped; the result is the
/// passed-in instance or a fresh empty one.
/// </summary>
private static M2Share.Packet.CGPacket.CGTownPcDataListReqPacket Read(M2Share.Packet.CGPacket.CGTownPcDataListReqPacket value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            default:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.CGTownPcDataListReqPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                reader.SkipField();
                break;
        }
    
    if ((object)value == null)
    {
        value = new M2Share.Packet.CGPacket.CGTownPcDataListReqPacket();
        ProtoReader.NoteObject(value, reader);
    }
    return value;
}
/// <summary>
/// Encodes FriendList as a protobuf repeated field, one field-1 sub-message per entry. A null list
/// and an empty list both write nothing, so the reader cannot tell them apart and leaves FriendList
/// as it found it.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.GCTownPcDataListNotifyPacket value, ProtoWriter writer)
{
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCTownPcDataListNotifyPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCTownPcDataListNotifyPacket), value.GetType());
    List<SytaVia.TownPcData> oldFriendList = value.FriendList;
    if (oldFriendList != null)
    {
        List<SytaVia.TownPcData> list = oldFriendList;
        // Example: three entries produce three field-1 headers in a row, each followed by its own
        // length-prefixed item.
        foreach (SytaVia.TownPcData item in list)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            // Each TownPcData entry is written through the SimplePcData overload via the cast.
            Write((SytaVia.SimplePcData)item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
}
/// <summary>
/// Reads field 1 as a repeated list of TownPcData entries, appended to any list already on the
/// packet; other fields are skipped.
/// </summary>
private static M2Share.Packet.CGPacket.GCTownPcDataListNotifyPacket Read(M2Share.Packet.CGPacket.GCTownPcDataListNotifyPacket value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCTownPcDataListNotifyPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                // originalFriendList keeps the list that was on the packet before this field, so
                // the code can later tell whether a new list was created.
                List<SytaVia.TownPcData> oldFriendList = value.FriendList;
                List<SytaVia.TownPcData> originalFriendList = oldFriendList;
                if (oldFriendList == null) oldFriendList = new List<SytaVia.TownPcData>();
                // num is the field number just read, used to pull in the following entries with
                // the same number without going back through the switch.
                int num = reader.FieldNumber;
                // TryReadFieldHeader at the bottom consumes the next header only if it carries
                // num, so a run of consecutive entries is read in one pass and any other field
                // ends the run.
                do
                {
                    List<SytaVia.TownPcData> targetList = oldFriendList;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Each entry starts from null, so a new object is made per item; the cast to
                    // TownPcData throws if the nested read returns a different SimplePcData type.
                    SytaVia.TownPcData readItem = (SytaVia.TownPcData)
                    Read((SytaVia.SimplePcData)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    targetList.Add(readItem);
                }
                while (reader.TryReadFieldHeader(num));
                // A newly created list is assigned to the packet, while a list that already
                // existed was filled in place and needs no assignment. Example: FriendList null
                // and two entries give a new list of 2; FriendList holding 1 gives the same list
                // holding 3. If field-1 entries are split by another field, the second run
                // re-enters this case and appends to the now non-null list.
                originalFriendList = (object)originalFriendList == (object)oldFriendList ? null : oldFriendList;
                if (originalFriendList != null)
                {
                    value.FriendList = originalFriendList;
                }
                break;
            default:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCTownPcDataListNotifyPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                reader.SkipField();
                break;
        }
    
    if ((object)value == null)
    {
        value = new M2Share.Packet.CGPacket.GCTownPcDataListNotifyPacket();
        ProtoReader.NoteObject(value, reader);
    }
    return value;
}
/// <summary>
/// ErrorCode (field 1) and FriendId (field 2) are omitted when zero, and the timestamp (field 3) is
/// always written.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.GCGiveLandBlessAnsPacket value, ProtoWriter writer)
{
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCGiveLandBlessAnsPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGiveLandBlessAnsPacket), value.GetType());
    SytaVia.ContentsErrorCode oldErrorCode = value.ErrorCode;
    // Zero is skipped to save bytes. On a new packet the reader then leaves the field at zero,
    // which gives the same value. Example: ErrorCode 0 and FriendId 42 write only fields 2 and 3.
    if (oldErrorCode != (SytaVia.ContentsErrorCode)0)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32((int)oldErrorCode, writer);
    }
    long oldFriendId = value.FriendId;
    if (oldFriendId != 0L)
    {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt64(oldFriendId, writer);
    }
    System.DateTime __LastUpdateFriendShipPointTime = value.LastUpdateFriendShipPointTime;
    // Field 3 is written even when it holds default(DateTime); BclHelpers encodes the DateTime as
    // a nested value, hence the length-delimited wire type.
    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
    BclHelpers.WriteDateTime(__LastUpdateFriendShipPointTime, writer);
}
/// <summary>
/// Each scalar field overwrites the packet's value when present. Absent fields keep the values of a
/// passed-in instance, or zero on a new one.
/// </summary>
private static M2Share.Packet.CGPacket.GCGiveLandBlessAnsPacket Read(M2Share.Packet.CGPacket.GCGiveLandBlessAnsPacket value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCGiveLandBlessAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                // Any int32 is accepted and cast to the enum, including numbers with no named
                // member; nothing here checks the range.
                SytaVia.ContentsErrorCode newErrorCode = (SytaVia.ContentsErrorCode)
                    reader.ReadInt32();
                value.ErrorCode = newErrorCode;
                break;
            case 2:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCGiveLandBlessAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                long newFriendId = reader.ReadInt64();
                value.FriendId = newFriendId;
                break;
            case 3:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCGiveLandBlessAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                // ReadDateTime reads the nested value that WriteDateTime produced for field 3.
                System.DateTime newLastUpdateFriendShipPointTime = BclHelpers.ReadDateTime(reader);
                value.LastUpdateFriendShipPointTime = newLastUpdateFriendShipPointTime;
                break;
            default:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCGiveLandBlessAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                reader.SkipField();
                break;
        }
    
    if ((object)value == null)
    {
        value = new M2Share.Packet.CGPacket.GCGiveLandBlessAnsPacket();
        ProtoReader.NoteObject(value, reader);
    }
    return value;
}
/// <summary>
/// Writes the error code as field 1 when non-zero and each recommended player as a repeated field-2
/// sub-message; a null list writes no field 2.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.GCFriendRecommendListAnsPacket value, ProtoWriter writer)
{
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCFriendRecommendListAnsPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCFriendRecommendListAnsPacket), value.GetType());
    SytaVia.ContentsErrorCode oldErrorCode = value.ErrorCode;
    if (oldErrorCode != (SytaVia.ContentsErrorCode)0)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32((int)oldErrorCode, writer);
    }
    List<SytaVia.SimplePcData> oldRecommendList = value.RecommendList;
    if (oldRecommendList != null)
    {
        List<SytaVia.SimplePcData> list = oldRecommendList;
        foreach (SytaVia.SimplePcData item in list)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            // Entries are already SimplePcData, so the overload is called without a cast.
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
}
/// <summary>
/// Field 1 sets ErrorCode, and field 2 entries are appended to RecommendList with the same
/// create-or-reuse rule as the friend list reader.
/// </summary>
private static M2Share.Packet.CGPacket.GCFriendRecommendListAnsPacket Read(M2Share.Packet.CGPacket.GCFriendRecommendListAnsPacket value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCFriendRecommendListAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                SytaVia.ContentsErrorCode newErrorCode = (SytaVia.ContentsErrorCode)
                    reader.ReadInt32();
                value.ErrorCode = newErrorCode;
                break;
            case 2:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCFriendRecommendListAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                // Any list already on the packet is kept and extended, so reading into a reused
                // packet accumulates entries instead of replacing them.
                List<SytaVia.SimplePcData> oldRecommendList = value.RecommendList;
                List<SytaVia.SimplePcData> originalRecommendList = oldRecommendList;
                if (oldRecommendList == null) oldRecommendList = new List<SytaVia.SimplePcData>();
                int num = reader.FieldNumber;
                do
                {
                    List<SytaVia.SimplePcData> targetList = oldRecommendList;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Each entry starts from null so that every element is a separate object.
                    SytaVia.SimplePcData readItem = Read((SytaVia.SimplePcData)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    targetList.Add(readItem);
                }
                while (reader.TryReadFieldHeader(num));
                // Only a list created during this read is assigned back; a reused list already
                // holds the new entries.
                originalRecommendList = (object)originalRecommendList == (object)oldRecommendList ? null : oldRecommendList;
                if (originalRecommendList != null)
                {
                    value.RecommendList = originalRecommendList;
                }
                break;
            default:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCFriendRecommendListAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                reader.SkipField();
                break;
        }
    
    if ((object)value == null)
    {
        value = new M2Share.Packet.CGPacket.GCFriendRecommendListAnsPacket();
        ProtoReader.NoteObject(value, reader);
    }
    return value;
}
/// <summary>
/// Only FriendId is carried, so a request for id 0 encodes as an empty message and reads back as 0
/// on a new packet.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.CGGiveFriendShipPointReqPacket value, ProtoWriter writer)
{
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGGiveFriendShipPointReqPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGiveFriendShipPointReqPacket), value.GetType());
    long oldFriendId = value.FriendId;
    if (oldFriendId != 0L)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(oldFriendId, writer);
    }
}
/// <summary>
/// Field 1 sets FriendId; any other field is skipped, and an empty message yields a packet with
/// FriendId 0.
/// </summary>
private static M2Share.Packet.CGPacket.CGGiveFriendShipPointReqPacket Read(M2Share.Packet.CGPacket.CGGiveFriendShipPointReqPacket value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.CGGiveFriendShipPointReqPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                long newFriendId = reader.ReadInt64();
                value.FriendId = newFriendId;
                break;
            default:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.CGGiveFriendShipPointReqPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                reader.SkipField();
                break;
        }
    
    if ((object)value == null)
    {
        value = new M2Share.Packet.CGPacket.CGGiveFriendShipPointReqPacket();
        ProtoReader.NoteObject(value, reader);
    }
    return value;
}
/// <summary>
/// Uses the same field numbers and wire types as the land-bless answer: error code 1, friend id 2
/// and an always-written timestamp 3.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.GCGiveFriendShipPointAnsPacket value, ProtoWriter writer)
{
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCGiveFriendShipPointAnsPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGiveFriendShipPointAnsPacket), value.GetType());
    SytaVia.ContentsErrorCode oldErrorCode = value.ErrorCode;
    if (oldErrorCode != (SytaVia.ContentsErrorCode)0)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32((int)oldErrorCode, writer);
    }
    long oldFriendId = value.FriendId;
    if (oldFriendId != 0L)
    {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt64(oldFriendId, writer);
    }
    System.DateTime __LastUpdateFriendShipPointTime = value.LastUpdateFriendShipPointTime;
    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
    BclHelpers.WriteDateTime(__LastUpdateFriendShipPointTime, writer);
}
/// <summary>
/// Scalars overwrite when present, and the timestamp is decoded through BclHelpers; absent fields
/// keep their prior or zero values.
/// </summary>
private static M2Share.Packet.CGPacket.GCGiveFriendShipPointAnsPacket Read(M2Share.Packet.CGPacket.GCGiveFriendShipPointAnsPacket value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCGiveFriendShipPointAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                SytaVia.ContentsErrorCode newErrorCode = (SytaVia.ContentsErrorCode)
                    reader.ReadInt32();
                value.ErrorCode = newErrorCode;
                break;
            case 2:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCGiveFriendShipPointAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                long newFriendId = reader.ReadInt64();
                value.FriendId = newFriendId;
                break;
            case 3:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCGiveFriendShipPointAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                System.DateTime newLastUpdateFriendShipPointTime = BclHelpers.ReadDateTime(reader);
                value.LastUpdateFriendShipPointTime = newLastUpdateFriendShipPointTime;
                break;
            default:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCGiveFriendShipPointAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                reader.SkipField();
                break;
        }
    
    if ((object)value == null)
    {
        value = new M2Share.Packet.CGPacket.GCGiveFriendShipPointAnsPacket();
        ProtoReader.NoteObject(value, reader);
    }
    return value;
}
/// <summary>
/// The request has no fields; only the exact-type check runs.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.CGGiveAllFriendShipPointReqPacket value, ProtoWriter writer)
{
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGGiveAllFriendShipPointReqPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGiveAllFriendShipPointReqPacket), value.GetType());
}
/// <summary>
/// Every header is skipped, so any input yields a packet with no data.
/// </summary>
private static M2Share.Packet.CGPacket.CGGiveAllFriendShipPointReqPacket Read(M2Share.Packet.CGPacket.CGGiveAllFriendShipPointReqPacket value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            default:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.CGGiveAllFriendShipPointReqPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                reader.SkipField();
                break;
        }
    
    if ((object)value == null)
    {
        value = new M2Share.Packet.CGPacket.CGGiveAllFriendShipPointReqPacket();
        ProtoReader.NoteObject(value, reader);
    }
    return value;
}
/// <summary>
/// Writes the error code as field 1 when non-zero and each friend id/timestamp pair as a field-2
/// sub-message.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.GCGiveAllFriendShipPointAnsPacket value, ProtoWriter writer)
{
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCGiveAllFriendShipPointAnsPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGiveAllFriendShipPointAnsPacket), value.GetType());
    SytaVia.ContentsErrorCode oldErrorCode = value.ErrorCode;
    if (oldErrorCode != (SytaVia.ContentsErrorCode)0)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32((int)oldErrorCode, writer);
    }
    List<System.Collections.Generic.KeyValuePair<long, System.DateTime>> oldReceiveList = value.ReceiveList;
    if (oldReceiveList != null)
    {
        List<System.Collections.Generic.KeyValuePair<long, System.DateTime>> list = oldReceiveList;
        foreach (System.Collections.Generic.KeyValuePair<long, System.DateTime> item in list)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // null is passed instead of the pair because KeyValuePair is a struct, with no
            // reference identity for the writer to record.
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            // The KeyValuePair<long, DateTime> overload writes the key and timestamp inside the
            // sub-message.
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
}
/// <summary>
/// Field 2 entries are appended to ReceiveList, which is created if absent and reused otherwise.
/// </summary>
private static M2Share.Packet.CGPacket.GCGiveAllFriendShipPointAnsPacket Read(M2Share.Packet.CGPacket.GCGiveAllFriendShipPointAnsPacket value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCGiveAllFriendShipPointAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                SytaVia.ContentsErrorCode newErrorCode = (SytaVia.ContentsErrorCode)
                    reader.ReadInt32();
                value.ErrorCode = newErrorCode;
                break;
            case 2:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCGiveAllFriendShipPointAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                List<System.Collections.Generic.KeyValuePair<long, System.DateTime>> oldReceiveList = value.ReceiveList;
                List<System.Collections.Generic.KeyValuePair<long, System.DateTime>> originalReceiveList = oldReceiveList;
                if (oldReceiveList == null) oldReceiveList = new List<System.Collections.Generic.KeyValuePair<long, System.DateTime>>();
                int num = reader.FieldNumber;
                do
                {
                    List<System.Collections.Generic.KeyValuePair<long, System.DateTime>> targetList = oldReceiveList;
                    // A struct cannot be null, so each entry starts from the default pair (key 0,
                    // DateTime.MinValue); the returned pair is added to the list by value.
                    System.Collections.Generic.KeyValuePair<long, System.DateTime> param = default(System.Collections.Generic.KeyValuePair<long, System.DateTime>);
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<long, System.DateTime> readItem = Read(param, reader);
                    ProtoReader.EndSubItem(token, reader);
                    targetList.Add(readItem);
                }
                while (reader.TryReadFieldHeader(num));
                // A list created here is assigned to the packet; a reused one was already extended
                // in place.
                originalReceiveList = (object)originalReceiveList == (object)oldReceiveList ? null : oldReceiveList;
                if (originalReceiveList != null)
                {
                    value.ReceiveList = originalReceiveList;
                }
                break;
            default:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCGiveAllFriendShipPointAnsPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                reader.SkipField();
                break;
        }
    
    if ((object)value == null)
    {
        value = new M2Share.Packet.CGPacket.GCGiveAllFriendShipPointAnsPacket();
        ProtoReader.NoteObject(value, reader);
    }
    return value;
}
/// <summary>
/// The single PcId field is omitted when 0, so id 0 and a missing id encode the same way.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.GCRefuseFriendNotifyPacket value, ProtoWriter writer)
{
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCRefuseFriendNotifyPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRefuseFriendNotifyPacket), value.GetType());
    long oldPcId = value.PcId;
    if (oldPcId != 0L)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(oldPcId, writer);
    }
}
/// <summary>
/// Field 1 sets PcId; other fields are skipped, and an empty message gives PcId 0.
/// </summary>
private static M2Share.Packet.CGPacket.GCRefuseFriendNotifyPacket Read(M2Share.Packet.CGPacket.GCRefuseFriendNotifyPacket value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCRefuseFriendNotifyPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                long newPcId = reader.ReadInt64();
                value.PcId = newPcId;
                break;
            default:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.GCRefuseFriendNotifyPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                reader.SkipField();
                break;
        }
    
    if ((object)value == null)
    {
        value = new M2Share.Packet.CGPacket.GCRefuseFriendNotifyPacket();
        ProtoReader.NoteObject(value, reader);
    }
    return value;
}
/// <summary>
/// Page is written as a varint under field 1 only when non-zero, so page 0 produces an empty
/// message.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.CGFriendNpcCacheDataReqPacket value, ProtoWriter writer)
{
    if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGFriendNpcCacheDataReqPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGFriendNpcCacheDataReqPacket), value.GetType());
    byte oldPage = value.Page;
    if (oldPage != (byte)0)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteByte(oldPage, writer);
    }
}
/// <summary>
/// Field 1 is read with ReadByte into Page; when the field is absent, Page stays at its prior
/// value, or 0 on a new packet.
/// </summary>
private static M2Share.Packet.CGPacket.CGFriendNpcCacheDataReqPacket Read(M2Share.Packet.CGPacket.CGFriendNpcCacheDataReqPacket value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.CGFriendNpcCacheDataReqPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                byte newPage = reader.ReadByte();
                value.Page = newPage;
                break;
            default:
                if ((object)value == null)
                {
                    value = new M2Share.Packet.CGPacket.CGFriendNpcCacheDataReqPacket();
                    ProtoReader.NoteObject(value, reader);
                }
                reader.SkipField();
                break;
        }
    
    if ((object)value == null)
    {
        value = new M2Share.Packet.CGPacket.CGFriendNpcCacheDataReqPacket();
        ProtoReader.NoteObject(value, reader);
    }
    return value;
}
}
