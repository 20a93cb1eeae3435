/*
 * Encodes and decodes the building, search and color-change packets with protobuf-net, using
 * static Write and Read overloads that the compiler picks by the type of their first argument.
 * Each Write first rejects an instance whose runtime type is not exactly the packet type. It then
 * emits fields in ascending number and leaves out zero, false and null values; UtcTime is the one
 * field always sent. Each Read loops over field headers until the message ends, creates the packet
 * lazily, registers it with NoteObject and skips numbers it does not know. Nested BuildingDataBase
 * messages and map entries are framed with StartSubItem and EndSubItem and handed to other
 * overloads of the same partial class, so a packet's Write and Read must agree on every field
 * number and wire type.
 */
using Packet = M2Share.Packet;
    using global::ProtoBuf;
    using global::ProtoBuf.Meta;
    using SytaVia;
    using System;
    using System.Collections.Generic;
    using System.Security;

    public sealed partial class CGPacketSerializer : TypeModel
    {
        /// <summary>
        /// Decodes a GCGenerateNotifyPacket whose only known field, number 1, is a repeated map
        /// entry; obj may be an existing instance to merge into or null, and in the null case a
        /// packet is created on the first field or, for an empty payload, at the end, so the method
        /// never returns null.
        /// </summary>
        private static Packet.CGPacket.GCGenerateNotifyPacket Read(Packet.CGPacket.GCGenerateNotifyPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop; any positive result is a field number whose value still has to be consumed
            // or skipped.
            while (reader.ReadFieldHeader() > 0)
            {
                int num = reader.FieldNumber;
                if (num == 1)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCGenerateNotifyPacket();
                        // NoteObject hands the new instance to the reader right after
                        // construction; every creation site in these Read methods follows the same
                        // pattern before filling any property.
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Keeping the dictionary the packet already held in other lets the code below
                    // tell whether entries went into that existing instance or into a newly
                    // allocated one.
                    Dictionary<BuildingCategory, DateTime> generateMap = obj.GenerateMap;
                    Dictionary<BuildingCategory, DateTime> other = generateMap;
                    if (generateMap == null)
                    {
                        // A new dictionary is allocated only when the packet had none; an existing
                        // map is filled in place, so entries it already contained are kept and new
                        // ones are added beside them.
                        generateMap = new Dictionary<BuildingCategory, DateTime>();
                    }
                    // The field number is remembered so the loop can keep consuming consecutive
                    // entries with the same number, because a map travels as a run of repeated
                    // length-delimited entries under one field number.
                    int num2 = reader.FieldNumber;
                    // The do/while always reads at least one entry, since the header for field 1
                    // has already been consumed; TryReadFieldHeader advances only when the next
                    // header has the same number and otherwise leaves it for the outer loop.
                    do
                    {
                        // Adding through ICollection reaches Dictionary's Add, so a key that
                        // arrives twice, or a key already present in a reused map, throws
                        // ArgumentException instead of overwriting the value.
                        var map = generateMap;
                        KeyValuePair<BuildingCategory, DateTime> entry = new KeyValuePair<BuildingCategory, DateTime>();
                        // Each entry is its own length-delimited sub-message; StartSubItem narrows
                        // the reader to that entry's bytes so the KeyValuePair overload of Read
                        // stops at the entry's end.
                        SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The entry overload starts from a default pair and returns the decoded
                        // key and value, which are only added to the map once the whole entry has
                        // been read.
                        KeyValuePair<BuildingCategory, DateTime> readEntry = Read(entry, reader);
                        // EndSubItem must run before the next header is read; it moves the reader
                        // back out of the entry so the following TryReadFieldHeader sees the outer
                        // message again.
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        ((ICollection<KeyValuePair<BuildingCategory, DateTime>>)map).Add(readEntry);
                    }
                    while (reader.TryReadFieldHeader(num2));
                    // When entries were added to the dictionary the packet already owned, there is
                    // nothing to assign back; nulling the local makes the next check skip the
                    // setter.
                    if (other == generateMap)
                    {
                        generateMap = null;
                    }
                    if (generateMap == null)
                    {
                        continue;
                    }
                    // Reached only with a freshly allocated dictionary, which the packet does not
                    // reference yet, so it has to be stored explicitly.
                    obj.GenerateMap = generateMap;
                    continue;
                }
                // Any field number other than 1 is unknown to this packet; the packet is still
                // created here so that a payload holding only unknown fields also yields an
                // instance.
                if (obj == null)
                {
                    obj = new Packet.CGPacket.GCGenerateNotifyPacket();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // SkipField consumes the value according to the wire type in the header just read,
                // so an unknown varint, fixed or length-delimited field does not shift the reader
                // out of step.
                reader.SkipField();
            }
            // An empty payload reaches this point with obj still null; the packet is then created
            // without touching GenerateMap, which keeps whatever the constructor gave it.
            if (obj == null)
            {
                obj = new Packet.CGPacket.GCGenerateNotifyPacket();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }

        /// <summary>
        /// Encodes a start-building request as up to two varint fields; with BuildingTableId 0 and
        /// SiteIndex 3 only field 2 is written, as the tag byte 0x10 (2 &lt;&lt; 3 | 0) followed by
        /// 0x03.
        /// </summary>
        private static void Write(Packet.CGPacket.CGStartBuildingReqPacket value, ProtoWriter writer)
        {
            // Only an instance of exactly this type is written; for a derived type
            // ThrowUnexpectedSubtype throws and nothing is emitted for the packet.
            if (value.GetType() != typeof(Packet.CGPacket.CGStartBuildingReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Packet.CGPacket.CGStartBuildingReqPacket), value.GetType());
            }
            else
            {
                int num = value.BuildingTableId;
                // A zero id is not written at all; on reading, the absent field leaves
                // BuildingTableId at the value a new instance starts with.
                if (num != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
                }
                byte num2 = value.SiteIndex;
                if (num2 != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    // WriteByte emits the byte as a varint under WireType.Variant; the matching
                    // Read uses ReadByte for field 2 so both sides treat it as a byte.
                    global::ProtoBuf.ProtoWriter.WriteByte(num2, writer);
                }
            }
        }

        /// <summary>
        /// Decodes field 1 into BuildingTableId and field 2 into SiteIndex in whatever order they
        /// arrive; if a field appears twice on the wire, the later value overwrites the earlier
        /// one.
        /// </summary>
        private static Packet.CGPacket.CGStartBuildingReqPacket Read(Packet.CGPacket.CGStartBuildingReqPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num = reader.FieldNumber;
                if (num == 1)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGStartBuildingReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // ReadInt32 decodes the varint produced by WriteInt32 in the matching Write.
                    int buildingTableId = reader.ReadInt32();
                    obj.BuildingTableId = buildingTableId;
                }
                else if (num == 2)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGStartBuildingReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    byte siteIndex = reader.ReadByte();
                    obj.SiteIndex = siteIndex;
                }
                else
                {
                    // Unknown field numbers are skipped, so a message that carries extra fields
                    // still decodes into this packet with the two known values set.
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGStartBuildingReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                }
            }
            // A request whose BuildingTableId and SiteIndex were both zero was written as zero
            // bytes and arrives with no fields; the packet is built here so the caller still
            // receives an instance.
            if (obj == null)
            {
                obj = new Packet.CGPacket.CGStartBuildingReqPacket();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes the optional BuildingData as a nested message in field 1 and a non-zero ErrorCode
        /// as its integer value in field 2.
        /// </summary>
        private static void Write(Packet.CGPacket.GCStartBuildingAnsPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Packet.CGPacket.GCStartBuildingAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Packet.CGPacket.GCStartBuildingAnsPacket), value.GetType());
            }
            else
            {
                BuildingDataBase buildingData = value.BuildingData;
                if (buildingData != null)
                {
                    // WireType.String marks a length-delimited field; for field 1 the tag byte is
                    // 1 << 3 | 2 = 0x0A, followed by the nested message's length.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // StartSubItem and EndSubItem bracket the nested message so the writer can
                    // emit its length prefix; they must stay paired around the BuildingDataBase
                    // overload of Write.
                    SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(buildingData, writer);
                    Write(buildingData, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
                ContentsErrorCode errorCode = value.ErrorCode;
                // The enum is compared against 0, so the member with value 0 is never sent and the
                // reader sees it only as the property's starting value.
                if (errorCode != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    // The enum is cast to int for the varint; the matching Read casts the int back
                    // without checking that it names a defined member.
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, writer);
                }
            }
        }

        /// <summary>
        /// Decodes the start-building answer: field 1 as a nested BuildingDataBase merged into any
        /// existing one and field 2 as ContentsErrorCode, skipping everything else.
        /// </summary>
        private static Packet.CGPacket.GCStartBuildingAnsPacket Read(Packet.CGPacket.GCStartBuildingAnsPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num = reader.FieldNumber;
                if (num == 1)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCStartBuildingAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // The nested Read receives the packet's current BuildingData, which may be
                    // null, together with the reader narrowed to the sub-message by StartSubItem.
                    BuildingDataBase buildingData = obj.BuildingData;
                    SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    BuildingDataBase readData = Read(buildingData, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    BuildingDataBase value = readData;
                    // A null result leaves the property as it was, so decoding this field never
                    // clears a BuildingData the packet already held.
                    if (value != null)
                    {
                        obj.BuildingData = value;
                    }
                }
                else if (num == 2)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCStartBuildingAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Any int on the wire becomes a ContentsErrorCode, including values that have
                    // no named member.
                    ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
                    obj.ErrorCode = errorCode;
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCStartBuildingAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                }
            }
            if (obj == null)
            {
                obj = new Packet.CGPacket.GCStartBuildingAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }

        /// <summary>
        /// Emits four optional fields; for example BuildingTableId 7, IsInstant true, LeftSec 0 and
        /// SiteIndex 2 produce only fields 1, 2 and 4, as the bytes 0x08 0x07, 0x10 0x01 and 0x20
        /// 0x02.
        /// </summary>
        private static void Write(Packet.CGPacket.CGEndBuildingReqPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Packet.CGPacket.CGEndBuildingReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Packet.CGPacket.CGEndBuildingReqPacket), value.GetType());
            }
            else
            {
                int buildingTableId = value.BuildingTableId;
                if (buildingTableId != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(buildingTableId, writer);
                }
                bool isInstant = value.IsInstant;
                // A bool is written only when true, so the mere presence of field 2 means true,
                // and its absence leaves IsInstant at its initial value after decoding.
                if (isInstant)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(isInstant, writer);
                }
                int leftSec = value.LeftSec;
                // LeftSec 0 is dropped like the other defaults; a negative value is still written,
                // and as a protobuf int32 varint it takes ten bytes.
                if (leftSec != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(leftSec, writer);
                }
                byte siteIndex = value.SiteIndex;
                if (siteIndex != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteByte(siteIndex, writer);
                }
            }
        }

        /// <summary>
        /// Mirrors the Write above field for field: 1 BuildingTableId, 2 IsInstant, 3 LeftSec, 4
        /// SiteIndex; renumbering one side without the other would put values into the wrong
        /// properties.
        /// </summary>
        private static Packet.CGPacket.CGEndBuildingReqPacket Read(Packet.CGPacket.CGEndBuildingReqPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num = reader.FieldNumber;
                if (num == 1)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGEndBuildingReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    int num2 = reader.ReadInt32();
                    obj.BuildingTableId = num2;
                }
                else if (num == 2)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGEndBuildingReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // ReadBoolean accepts the varint written by WriteBoolean; this field is
                    // present on the wire only when the sender's IsInstant was true.
                    bool isInstant = reader.ReadBoolean();
                    obj.IsInstant = isInstant;
                }
                else if (num == 3)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGEndBuildingReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    int leftSec = reader.ReadInt32();
                    obj.LeftSec = leftSec;
                }
                else if (num == 4)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGEndBuildingReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    byte siteIndex = reader.ReadByte();
                    obj.SiteIndex = siteIndex;
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGEndBuildingReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                }
            }
            if (obj == null)
            {
                obj = new Packet.CGPacket.CGEndBuildingReqPacket();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes BuildingData and ErrorCode like the start answer, but UtcTime in field 3 has no
        /// default check, so even DateTime.MinValue costs a field on the wire.
        /// </summary>
        private static void Write(Packet.CGPacket.GCEndBuildingAnsPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Packet.CGPacket.GCEndBuildingAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Packet.CGPacket.GCEndBuildingAnsPacket), value.GetType());
            }
            else
            {
                BuildingDataBase buildingData = value.BuildingData;
                if (buildingData != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(buildingData, writer);
                    Write(buildingData, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
                ContentsErrorCode errorCode = value.ErrorCode;
                if (errorCode != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, writer);
                }
                DateTime utcTime = value.UtcTime;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                // BclHelpers.WriteDateTime encodes the DateTime as protobuf-net's own nested
                // message, which is why the header uses WireType.String rather than Variant; the
                // header and this call must stay together.
                global::ProtoBuf.BclHelpers.WriteDateTime(utcTime, writer);
            }
        }

        /// <summary>
        /// Decodes the end-building answer; BuildingData is merged as in the start answer, and
        /// field 3 restores UtcTime, which a matching writer always sends.
        /// </summary>
        private static Packet.CGPacket.GCEndBuildingAnsPacket Read(Packet.CGPacket.GCEndBuildingAnsPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num = reader.FieldNumber;
                if (num == 1)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCEndBuildingAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    BuildingDataBase buildingData = obj.BuildingData;
                    SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    BuildingDataBase readData = Read(buildingData, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    BuildingDataBase value = readData;
                    // As in the other answers, a null nested result does not overwrite
                    // BuildingData.
                    if (value != null)
                    {
                        obj.BuildingData = value;
                    }
                }
                else if (num == 2)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCEndBuildingAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
                    obj.ErrorCode = errorCode;
                }
                else if (num == 3)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCEndBuildingAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // ReadDateTime is the counterpart of WriteDateTime in the matching Write, so
                    // both sides must keep using BclHelpers for field 3.
                    DateTime utcTime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    obj.UtcTime = utcTime;
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCEndBuildingAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                }
            }
            if (obj == null)
            {
                obj = new Packet.CGPacket.GCEndBuildingAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes the single field BuildingSearchTableId as varint field 1, so a request with id 0
        /// serializes to zero bytes.
        /// </summary>
        private static void Write(Packet.CGPacket.CGStartSearchReqPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Packet.CGPacket.CGStartSearchReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Packet.CGPacket.CGStartSearchReqPacket), value.GetType());
            }
            else
            {
                int buildingSearchTableId = value.BuildingSearchTableId;
                if (buildingSearchTableId != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(buildingSearchTableId, writer);
                }
            }
        }

        /// <summary>
        /// The test is written as num != 1 with the skip branch first, but the outcome matches the
        /// other Read methods: field 1 sets BuildingSearchTableId and every other number is
        /// skipped.
        /// </summary>
        private static Packet.CGPacket.CGStartSearchReqPacket Read(Packet.CGPacket.CGStartSearchReqPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num = reader.FieldNumber;
                if (num != 1)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGStartSearchReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGStartSearchReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    int num2 = reader.ReadInt32();
                    obj.BuildingSearchTableId = num2;
                }
            }
            if (obj == null)
            {
                obj = new Packet.CGPacket.CGStartSearchReqPacket();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }

        /// <summary>
        /// Field numbers here are 1 BuildingData, 2 BuildingSearchTableId and 3 ErrorCode, unlike
        /// the building answers where ErrorCode is field 2; the matching Read uses the same
        /// mapping.
        /// </summary>
        private static void Write(Packet.CGPacket.GCStartSearchAnsPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Packet.CGPacket.GCStartSearchAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Packet.CGPacket.GCStartSearchAnsPacket), value.GetType());
            }
            else
            {
                BuildingDataBase buildingData = value.BuildingData;
                if (buildingData != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(buildingData, writer);
                    Write(buildingData, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
                int buildingSearchTableId = value.BuildingSearchTableId;
                if (buildingSearchTableId != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(buildingSearchTableId, writer);
                }
                ContentsErrorCode errorCode = value.ErrorCode;
                if (errorCode != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, writer);
                }
            }
        }

        /// <summary>
        /// Decodes the three fields of the start-search answer, merging a nested BuildingData into
        /// any instance the packet already holds and casting field 3 to ContentsErrorCode.
        /// </summary>
        private static Packet.CGPacket.GCStartSearchAnsPacket Read(Packet.CGPacket.GCStartSearchAnsPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num = reader.FieldNumber;
                if (num == 1)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCStartSearchAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    BuildingDataBase buildingData = obj.BuildingData;
                    SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    BuildingDataBase readData = Read(buildingData, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    BuildingDataBase value = readData;
                    if (value != null)
                    {
                        obj.BuildingData = value;
                    }
                }
                else if (num == 2)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCStartSearchAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    int buildingSearchTableId = reader.ReadInt32();
                    obj.BuildingSearchTableId = buildingSearchTableId;
                }
                else if (num == 3)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCStartSearchAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Field 3 carries the error code in this packet; reading it as field 2 here
                    // would assign the search table id to ErrorCode instead.
                    ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
                    obj.ErrorCode = errorCode;
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCStartSearchAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                }
            }
            if (obj == null)
            {
                obj = new Packet.CGPacket.GCStartSearchAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }

        /// <summary>
        /// Sends IsInstant in field 1 only when true and SearchType in field 2 as its integer value
        /// when non-zero; an instance with both at their defaults writes nothing.
        /// </summary>
        private static void Write(Packet.CGPacket.CGEndSearchReqPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Packet.CGPacket.CGEndSearchReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Packet.CGPacket.CGEndSearchReqPacket), value.GetType());
            }
            else
            {
                bool isInstant = value.IsInstant;
                if (isInstant)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(isInstant, writer);
                }
                BuildingCategory searchType = value.SearchType;
                if (searchType != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    // BuildingCategory is also the key type of the GenerateMap decoded at the top,
                    // and like ContentsErrorCode it travels as a plain int32 varint.
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)searchType, writer);
                }
            }
        }

        /// <summary>
        /// Decodes the end-search request: field 1 into IsInstant, field 2 into SearchType, and any
        /// other number is skipped.
        /// </summary>
        private static Packet.CGPacket.CGEndSearchReqPacket Read(Packet.CGPacket.CGEndSearchReqPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num = reader.FieldNumber;
                if (num == 1)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGEndSearchReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    bool isInstant = reader.ReadBoolean();
                    obj.IsInstant = isInstant;
                }
                else if (num == 2)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGEndSearchReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // The int is cast to BuildingCategory without a membership check, so an
                    // unnamed category survives the round trip as its raw number.
                    BuildingCategory searchType = (BuildingCategory)reader.ReadInt32();
                    obj.SearchType = searchType;
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.CGEndSearchReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                }
            }
            if (obj == null)
            {
                obj = new Packet.CGPacket.CGEndSearchReqPacket();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }

        /// <summary>
        /// Combines the answer layout (BuildingData 1, ErrorCode 2) with the request's two fields
        /// moved to 3 and 4, so IsInstant is field 1 in the request but field 3 here.
        /// </summary>
        private static void Write(Packet.CGPacket.GCEndSearchAnsPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Packet.CGPacket.GCEndSearchAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Packet.CGPacket.GCEndSearchAnsPacket), value.GetType());
            }
            else
            {
                BuildingDataBase buildingData = value.BuildingData;
                if (buildingData != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(buildingData, writer);
                    Write(buildingData, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
                ContentsErrorCode errorCode = value.ErrorCode;
                if (errorCode != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, writer);
                }
                bool isInstant = value.IsInstant;
                if (isInstant)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(isInstant, writer);
                }
                BuildingCategory searchType = value.SearchType;
                if (searchType != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)searchType, writer);
                }
            }
        }

        /// <summary>
        /// Decodes the four fields of the end-search answer with the same numbering as its Write; a
        /// payload without field 3 leaves IsInstant at its initial value, matching a sender whose
        /// IsInstant was false.
        /// </summary>
        private static Packet.CGPacket.GCEndSearchAnsPacket Read(Packet.CGPacket.GCEndSearchAnsPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num = reader.FieldNumber;
                if (num == 1)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCEndSearchAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    BuildingDataBase buildingData = obj.BuildingData;
                    SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    BuildingDataBase readData = Read(buildingData, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    BuildingDataBase value = readData;
                    if (value != null)
                    {
                        obj.BuildingData = value;
                    }
                }
                else if (num == 2)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCEndSearchAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
                    obj.ErrorCode = errorCode;
                }
                else if (num == 3)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCEndSearchAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    bool isInstant = reader.ReadBoolean();
                    obj.IsInstant = isInstant;
                }
                else if (num == 4)
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCEndSearchAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // SearchType comes from field 4 here, not field 2 as in the request; the two
                    // packets are not wire-compatible with each other.
                    BuildingCategory searchType = (BuildingCategory)reader.ReadInt32();
                    obj.SearchType = searchType;
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new Packet.CGPacket.GCEndSearchAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                }
            }
            if (obj == null)
            {
                obj = new Packet.CGPacket.GCEndSearchAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes five optional fields: the two color table ids in 1 and 2, the two indexes in 3
        /// and 4 and SiteIndex in 5, each skipped when zero; for ColorTableIdA 5, IndexA 1 and the
        /// rest zero the bytes are 0x08 0x05 0x18 0x01.
        /// </summary>
        private static void Write(Packet.CGPacket.CGChangeBuildingColorReqPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Packet.CGPacket.CGChangeBuildingColorReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Packet.CGPacket.CGChangeBuildingColorReqPacket), value.GetType());
            }
            else
            {
                short colorTableIdA = value.ColorTableIdA;
                if (colorTableIdA != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    // The short values go out as varints under WireType.Variant, the same wire
                    // type the int and byte fields use, so a reader must decode fields 1 to 4 as
                    // integers.
                    global::ProtoBuf.ProtoWriter.WriteInt16(colorTableIdA, writer);
                }
                short colorTableIdB = value.ColorTableIdB;
                if (colorTableIdB != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt16(colorTableIdB, writer);
                }
                short indexA = value.IndexA;
                if (indexA != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt16(indexA, writer);
                }
                short indexB = value.IndexB;
                if (indexB != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt16(indexB, writer);
                }
                byte siteIndex = value.SiteIndex;
                if (siteIndex != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteByte(siteIndex, writer);
                }
            }
        }
    }
