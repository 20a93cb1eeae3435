/*
 * Serializes and deserializes the bingo event request and answer packets with protobuf-net, using
 * one static Write and one static Read overload per packet type. Write emits each non-default
 * member under a fixed field number. Read walks the field headers until the message ends, creating
 * the packet lazily and merging into any instance passed in. Nested values (reward data, bingo
 * entries and reward pairs) are passed to the Write and Read overloads for their own types inside
 * length-delimited sub-items. Both sides must therefore agree on the field numbers used here.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Writes the pick ticket request as two varint fields: field 1 for EventId and field 2 for
    /// Value.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGUseBingoPickTicketReqPacket obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Compares the exact runtime type, not assignability, so an instance of a derived class is
        // rejected through ThrowUnexpectedSubtype instead of being written with only these
        // members.
        if ((object)obj.GetType() != (object)typeof(global::M2Share.Packet.CGPacket.CGUseBingoPickTicketReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGUseBingoPickTicketReqPacket), obj.GetType());
        {
            // Each member is copied into a local inside its own block, so the name num can be
            // reused, with a different type, for each member.
            int num = obj.EventId;
            // Zero is the protobuf default and is left out of the output. EventId 0 writes no
            // bytes, while EventId 7 writes a field-1 varint header followed by 7. A reader that
            // starts from a new packet sees 0 in both cases.
            if (num != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(num, writer); }
        }
        {
            int num = obj.Value;
            if (num != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(num, writer); }
        }
    }
    /// <summary>
    /// Reads the ticket request, merging into obj when the caller passes one and creating a new
    /// packet otherwise. Fields absent from the input keep whatever obj already held, so a reused
    /// instance is not reset.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGUseBingoPickTicketReqPacket Read(global::M2Share.Packet.CGPacket.CGUseBingoPickTicketReqPacket obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns the next field number, and 0 once the message or current
        // sub-item is exhausted, which ends the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                // The packet is created on the first field seen and registered with the reader
                // through NoteObject. Every case repeats this guard because any field may arrive
                // first.
                case 1: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGUseBingoPickTicketReqPacket(), reader); obj.EventId = reader.ReadInt32(); break;
                case 2: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGUseBingoPickTicketReqPacket(), reader); obj.Value = reader.ReadInt32(); break;
                // Unknown field numbers are skipped, not rejected, so input carrying extra fields
                // can still be read.
                default: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGUseBingoPickTicketReqPacket(), reader); reader.SkipField(); break;
            }
        // An empty input never enters the loop, so this line creates the packet that is returned;
        // the method never returns null.
        if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGUseBingoPickTicketReqPacket(), reader);
        return obj;
    }
    /// <summary>
    /// Writes the pick ticket answer: field 1 repeats once per completed line type, field 2 holds
    /// the error code and field 3 holds Value.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.GCUseBingoPickTicketAnsPacket obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::M2Share.Packet.CGPacket.GCUseBingoPickTicketAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCUseBingoPickTicketAnsPacket), obj.GetType());
        {
            global::System.Collections.Generic.HashSet<global::SytaVia.BingoLineType> _bf7 = obj.CompleteBingoLineSet;
            if (_bf7 != null) { 
                // Each set member is written as its own field-1 entry, unpacked, so a set of two
                // line types produces header, value, header, value. HashSet enumeration order is
                // not defined, so the order of these entries is not fixed.
                foreach (global::SytaVia.BingoLineType pb5 in _bf7)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    // Enum values are written as Int32 varints. Under protobuf encoding, a
                    // negative value takes ten bytes.
                    ProtoBuf.ProtoWriter.WriteInt32((int)pb5, writer);
                }
            }
        }
        {
            global::SytaVia.ContentsErrorCode num = obj.ErrorCode;
            // Only a non-default error code is written. The enum's zero value is omitted and reads
            // back as the default.
            if (num != default(global::SytaVia.ContentsErrorCode)) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32((int)num, writer); }
        }
        {
            int num = obj.Value;
            if (num != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(num, writer); }
        }
    }
    /// <summary>
    /// Reads the pick ticket answer, merging into obj when one is passed in.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.GCUseBingoPickTicketAnsPacket Read(global::M2Share.Packet.CGPacket.GCUseBingoPickTicketAnsPacket obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1: global::System.Collections.Generic.HashSet<global::SytaVia.BingoLineType> _bf17;
                    // Adds into the set the packet already holds, or into a new set if it has
                    // none. Duplicates on the wire collapse into one entry because HashSet.Add
                    // ignores a value already present.
                    if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCUseBingoPickTicketAnsPacket(), reader); _bf17 = obj.CompleteBingoLineSet; _bf17 = (_bf17 ?? new global::System.Collections.Generic.HashSet<global::SytaVia.BingoLineType>());
                    // Accepts both encodings of a repeated varint: unpacked entries with one
                    // header each, and a packed block. In the unpacked branch, TryReadFieldHeader
                    // consumes the next header only if it has the same field number. Consecutive
                    // entries are read here, and any other field is left for the outer loop.
                    if (reader.WireType != global::ProtoBuf.WireType.String) { int fieldNumber = reader.FieldNumber; do _bf17.Add((global::SytaVia.BingoLineType)reader.ReadInt32()); while (reader.TryReadFieldHeader(fieldNumber)); }
                    else
                    {
                        // Wire type String means a packed, length-delimited block. HasSubValue
                        // reads varints until the block's length is used up, and EndSubItem
                        // returns the reader to the enclosing message.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) _bf17.Add((global::SytaVia.BingoLineType)reader.ReadInt32());
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    // The property is assigned only when a new set was created; values added to
                    // the set the packet already held need no assignment. If field 1 reappears
                    // later, this case runs again and adds to that same set.
                    _bf17 = _bf17 == obj.CompleteBingoLineSet ? null : _bf17;
                    if (_bf17 != null) obj.CompleteBingoLineSet = _bf17;
                    break;
                case 2: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCUseBingoPickTicketAnsPacket(), reader); obj.ErrorCode = (global::SytaVia.ContentsErrorCode)reader.ReadInt32(); break;
                case 3: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCUseBingoPickTicketAnsPacket(), reader); obj.Value = reader.ReadInt32(); break;
                default: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCUseBingoPickTicketAnsPacket(), reader); reader.SkipField(); break;
            }
        if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCUseBingoPickTicketAnsPacket(), reader);
        return obj;
    }
    /// <summary>
    /// Writes the reward request as four varint fields: accumulate count, event id, line type and
    /// reward type, numbered 1 to 4.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGBingoRewardReqPacket obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::M2Share.Packet.CGPacket.CGBingoRewardReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGBingoRewardReqPacket), obj.GetType());
        {
            int num = obj.BingoAccumulateCount;
            if (num != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(num, writer); }
        }
        {
            int num = obj.EventId;
            if (num != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(num, writer); }
        }
        {
            global::SytaVia.BingoLineType num = obj.LineType;
            if (num != default(global::SytaVia.BingoLineType)) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32((int)num, writer); }
        }
        {
            global::SytaVia.BingoRewardType num = obj.RewardType;
            if (num != default(global::SytaVia.BingoRewardType)) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32((int)num, writer); }
        }
    }
    /// <summary>
    /// Reads the reward request, mapping fields 1 to 4 back to the members written above.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGBingoRewardReqPacket Read(global::M2Share.Packet.CGPacket.CGBingoRewardReqPacket obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGBingoRewardReqPacket(), reader); obj.BingoAccumulateCount = reader.ReadInt32(); break;
                case 2: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGBingoRewardReqPacket(), reader); obj.EventId = reader.ReadInt32(); break;
                // The integer is cast to the enum without a range check, so a number with no named
                // member is stored as it is.
                case 3: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGBingoRewardReqPacket(), reader); obj.LineType = (global::SytaVia.BingoLineType)reader.ReadInt32(); break;
                case 4: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGBingoRewardReqPacket(), reader); obj.RewardType = (global::SytaVia.BingoRewardType)reader.ReadInt32(); break;
                default: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGBingoRewardReqPacket(), reader); reader.SkipField(); break;
            }
        if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGBingoRewardReqPacket(), reader);
        return obj;
    }
    /// <summary>
    /// Writes the reward answer. Fields 1, 2, 3 and 5 are varints, and field 4 is the nested reward
    /// data.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.GCBingoRewardAnsPacket obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::M2Share.Packet.CGPacket.GCBingoRewardAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCBingoRewardAnsPacket), obj.GetType());
        {
            int num = obj.BingoAccumulateCount;
            if (num != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(num, writer); }
        }
        {
            global::SytaVia.ContentsErrorCode num = obj.ErrorCode;
            if (num != default(global::SytaVia.ContentsErrorCode)) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32((int)num, writer); }
        }
        {
            global::SytaVia.BingoLineType num = obj.LineType;
            if (num != default(global::SytaVia.BingoLineType)) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32((int)num, writer); }
        }
        {
            global::SytaVia.RewardItemData _bf119 = obj.RewardData;
            // RewardData is a length-delimited sub-message: StartSubItem opens it, the
            // RewardItemData overload of Write fills it, and EndSubItem closes it. A null
            // RewardData writes nothing for field 4.
            if (_bf119 != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer); ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_bf119, writer); Write(_bf119, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
        }
        {
            global::SytaVia.BingoRewardType num = obj.RewardType;
            if (num != default(global::SytaVia.BingoRewardType)) { ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32((int)num, writer); }
        }
    }
    /// <summary>
    /// Reads the reward answer, merging into obj when one is passed in.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.GCBingoRewardAnsPacket Read(global::M2Share.Packet.CGPacket.GCBingoRewardAnsPacket obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBingoRewardAnsPacket(), reader); obj.BingoAccumulateCount = reader.ReadInt32(); break;
                case 2: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBingoRewardAnsPacket(), reader); obj.ErrorCode = (global::SytaVia.ContentsErrorCode)reader.ReadInt32(); break;
                case 3: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBingoRewardAnsPacket(), reader); obj.LineType = (global::SytaVia.BingoLineType)reader.ReadInt32(); break;
                // The nested reward data is read into the instance the packet already holds, if
                // any, so repeated field-4 entries merge into one object. The property is set only
                // when Read returns a non-null result.
                case 4: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBingoRewardAnsPacket(), reader); global::SytaVia.RewardItemData _bf143 = obj.RewardData; global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader); _bf143 = Read(_bf143, reader); ProtoBuf.ProtoReader.EndSubItem(token, reader); if ((object)_bf143 != null) obj.RewardData = _bf143; break;
                case 5: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBingoRewardAnsPacket(), reader); obj.RewardType = (global::SytaVia.BingoRewardType)reader.ReadInt32(); break;
                default: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBingoRewardAnsPacket(), reader); reader.SkipField(); break;
            }
        if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBingoRewardAnsPacket(), reader);
        return obj;
    }
    /// <summary>
    /// The data request has no members, so only the type check runs and the message body is empty.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGBingoEventDataReqPacket obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::M2Share.Packet.CGPacket.CGBingoEventDataReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGBingoEventDataReqPacket), obj.GetType());
    }
    /// <summary>
    /// Every field is skipped, so the result is a packet with nothing read from the input.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGBingoEventDataReqPacket Read(global::M2Share.Packet.CGPacket.CGBingoEventDataReqPacket obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                default: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGBingoEventDataReqPacket(), reader); reader.SkipField(); break;
            }
        if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGBingoEventDataReqPacket(), reader);
        return obj;
    }
    /// <summary>
    /// Writes the event data answer as three repeated fields: bingo entries (1), completed line
    /// types (2) and reward pairs (3).
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.GCBingoEventDataAnsPacket obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::M2Share.Packet.CGPacket.GCBingoEventDataAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCBingoEventDataAnsPacket), obj.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.BingoData> _bf1 = obj.BinogDataList;
            if (_bf1 != null) { 
                // Each BingoData is written as its own field-1 sub-message. A null list and an
                // empty list both write nothing, so the two cannot be told apart after reading.
                foreach (global::SytaVia.BingoData pb1 in _bf1)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(pb1, writer);
                    Write(pb1, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        {
            global::System.Collections.Generic.HashSet<global::SytaVia.BingoLineType> _bf36 = obj.CompleteBingoLineSet;
            if (_bf36 != null) { 
                foreach (global::SytaVia.BingoLineType pb2 in _bf36)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32((int)pb2, writer);
                }
            }
        }
        {
            global::System.Collections.Generic.HashSet<global::System.Collections.Generic.KeyValuePair<global::SytaVia.BingoRewardType, int>> _bf68 = obj.CompleteBingoRewardSet;
            if (_bf68 != null) { 
                foreach (global::System.Collections.Generic.KeyValuePair<global::SytaVia.BingoRewardType, int> pb3 in _bf68)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    // Null is passed as the sub-item instance here, unlike the BingoData entries
                    // above, which pass the element itself; the pair is a value type. The
                    // KeyValuePair overload of Write fills the sub-item.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(pb3, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads the event data answer, merging into obj when one is passed in.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.GCBingoEventDataAnsPacket Read(global::M2Share.Packet.CGPacket.GCBingoEventDataAnsPacket obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1: global::System.Collections.Generic.List<global::SytaVia.BingoData> _bf1;
                    // Each element starts from default, so the BingoData overload of Read receives
                    // null and builds a new entry. The do/while gathers consecutive field-1
                    // entries, and the list is assigned to the packet only when it was newly
                    // created.
                    if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBingoEventDataAnsPacket(), reader); _bf1 = obj.BinogDataList; _bf1 = (_bf1 ?? new global::System.Collections.Generic.List<global::SytaVia.BingoData>()); { int fieldNumber = reader.FieldNumber; do { global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader); global::SytaVia.BingoData _bf4 = default(global::SytaVia.BingoData); _bf4 = Read(_bf4, reader); ProtoBuf.ProtoReader.EndSubItem(token, reader); _bf1.Add(_bf4); } while (reader.TryReadFieldHeader(fieldNumber)); } _bf1 = _bf1 == obj.BinogDataList ? null : _bf1;
                    if (_bf1 != null) obj.BinogDataList = _bf1;
                    break;
                case 2: global::System.Collections.Generic.HashSet<global::SytaVia.BingoLineType> _bf39;
                    // Line types are read as in the ticket answer: packed or unpacked, added into
                    // the existing set or a new one.
                    if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBingoEventDataAnsPacket(), reader); _bf39 = obj.CompleteBingoLineSet; _bf39 = (_bf39 ?? new global::System.Collections.Generic.HashSet<global::SytaVia.BingoLineType>());
                    if (reader.WireType != global::ProtoBuf.WireType.String) { int fieldNumber = reader.FieldNumber; do _bf39.Add((global::SytaVia.BingoLineType)reader.ReadInt32()); while (reader.TryReadFieldHeader(fieldNumber)); }
                    else
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) _bf39.Add((global::SytaVia.BingoLineType)reader.ReadInt32());
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    _bf39 = _bf39 == obj.CompleteBingoLineSet ? null : _bf39;
                    if (_bf39 != null) obj.CompleteBingoLineSet = _bf39;
                    break;
                case 3: global::System.Collections.Generic.HashSet<global::System.Collections.Generic.KeyValuePair<global::SytaVia.BingoRewardType, int>> _bf71;
                    // Reward pairs are read like the BingoData list, each from its own sub-item.
                    // The HashSet drops a pair whose key and value both equal one already present,
                    // so two identical pairs on the wire leave one entry.
                    if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBingoEventDataAnsPacket(), reader); _bf71 = obj.CompleteBingoRewardSet; _bf71 = (_bf71 ?? new global::System.Collections.Generic.HashSet<global::System.Collections.Generic.KeyValuePair<global::SytaVia.BingoRewardType, int>>()); { int fieldNumber = reader.FieldNumber; do { global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader); global::System.Collections.Generic.KeyValuePair<global::SytaVia.BingoRewardType, int> _bf75 = default(global::System.Collections.Generic.KeyValuePair<global::SytaVia.BingoRewardType, int>); _bf75 = Read(_bf75, reader); ProtoBuf.ProtoReader.EndSubItem(token, reader); _bf71.Add(_bf75); } while (reader.TryReadFieldHeader(fieldNumber)); } _bf71 = _bf71 == obj.CompleteBingoRewardSet ? null : _bf71;
                    if (_bf71 != null) obj.CompleteBingoRewardSet = _bf71;
                    break;
                default: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBingoEventDataAnsPacket(), reader); reader.SkipField(); break;
            }
        if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBingoEventDataAnsPacket(), reader);
        return obj;
    }
    /// <summary>
    /// Writes the refresh request, whose only member is EventId at field 1, omitted when it is
    /// zero.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGRefreshBingoEventDataReqPacket obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::M2Share.Packet.CGPacket.CGRefreshBingoEventDataReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGRefreshBingoEventDataReqPacket), obj.GetType());
        {
            int num = obj.EventId;
            if (num != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(num, writer); }
        }
    }
    /// <summary>
    /// Reads the refresh request. Field 1 sets EventId and any other field is skipped.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGRefreshBingoEventDataReqPacket Read(global::M2Share.Packet.CGPacket.CGRefreshBingoEventDataReqPacket obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGRefreshBingoEventDataReqPacket(), reader); obj.EventId = reader.ReadInt32(); break;
                default: if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGRefreshBingoEventDataReqPacket(), reader); reader.SkipField(); break;
            }
        if ((object)obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGRefreshBingoEventDataReqPacket(), reader);
        return obj;
    }
    /// <summary>
    /// Writes the refresh answer: bingo entries at field 1 in the same sub-message form as the
    /// event data answer, then the error code at field 2 and EventId at field 3.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.GCRefreshBingoEventDataAnsPacket obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::M2Share.Packet.CGPacket.GCRefreshBingoEventDataAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRefreshBingoEventDataAnsPacket), obj.GetType());
        {
            // A null list writes no field-1 entries, and each element is passed to the BingoData
            // overload of Write inside its own sub-item.
            global::System.Collections.Generic.List<global::SytaVia.BingoData> _bf1 = obj.BinogDataList;
            if (_bf1 != null) { 
                foreach (global::SytaVia.BingoData pb1 in _bf1)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(pb1, writer);
                    Write(pb1, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        {
            global::SytaVia.ContentsErrorCode num = obj.ErrorCode;
            if (num != default(global::SytaVia.ContentsErrorCode)) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32((int)num, writer); }
        }
        {
            int num = obj.EventId;
            if (num != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(num, writer); }
        }
    }
}
