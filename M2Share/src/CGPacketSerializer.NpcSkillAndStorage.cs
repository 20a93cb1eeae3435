/*
 * Converts NPC level and skill packets, the illustrated-NPC list, NPC-storage moves and paged NPC
 * data to and from protobuf wire format, with one Write and/or Read per packet type. Each Write
 * first rejects subclasses of its exact packet type, then writes only non-default fields under
 * fixed field numbers. Each Read loops over field headers until the reader reports the end of the
 * current message, fills the matching property, and skips unknown fields. A Read may receive an
 * existing packet to merge into, or null, in which case it creates the packet when the first field
 * arrives or at the end. Nested class data, key/value pairs and the packed or repeated lists go
 * through sibling Read/Write overloads and sub-item tokens that must be opened and closed in
 * pairs.
 */
using M2Share;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using ProtoBuf;
using System.Collections.Generic;
public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills or creates a GCNpcDetermineLevelAnsPacket from the reader: field 1 is the error code
    /// and field 2 is a nested NPC class-data message.
    /// </summary>
    private static GCNpcDetermineLevelAnsPacket Read(GCNpcDetermineLevelAnsPacket packet, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop;
        // fields may arrive in any order.
        while ((num = reader.ReadFieldHeader()) > 0) switch (num)
        {
            case 1:
                // The packet is created lazily and registered with the reader through NoteObject,
                // so a caller that passed null gets an instance as soon as any field is seen.
                if (packet == null) ProtoReader.NoteObject(packet = new GCNpcDetermineLevelAnsPacket(), reader);
                // The enum travels as a plain varint, so an integer with no named enum member is
                // stored unchanged.
                SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
                packet.ErrorCode = errorCode;
                break;
            case 2:
                if (packet == null) ProtoReader.NoteObject(packet = new GCNpcDetermineLevelAnsPacket(), reader);
                // The existing NpcClassData is passed into the base-class reader so that fields
                // already present on it are merged rather than replaced.
                var classData = packet.NpcClassData;
                // StartSubItem limits reading to the length-delimited nested message, and
                // EndSubItem with the same token must follow, or later fields of this packet would
                // be misread.
                var token = ProtoReader.StartSubItem(reader);
                // The base-class overload returns a BaseClassData, and the cast throws
                // InvalidCastException if it produced a type that is not NpcClassData.
                var readData = (SytaVia.NpcClassData)Read((SytaVia.BaseClassData)classData, reader);
                ProtoReader.EndSubItem(token, reader);
                var result = readData;
                // A null result leaves the previous NpcClassData in place.
                if (result != null) packet.NpcClassData = result;
                break;
            default:
                if (packet == null) ProtoReader.NoteObject(packet = new GCNpcDetermineLevelAnsPacket(), reader);
                // Unknown field numbers are skipped whatever their wire type, so extra fields sent
                // by the other side do not break decoding.
                reader.SkipField();
                break;
        }
        // A message with no fields at all still yields a new packet instead of null.
        if (packet == null) ProtoReader.NoteObject(packet = new GCNpcDetermineLevelAnsPacket(), reader);
        return packet;
    }
    /// <summary>
    /// Writes the three numeric fields of the skill-level request, leaving out any that are zero.
    /// For example, DetermineItemId 5, NpcId 0 and SkillId 7 produce only fields 1 and 3, and Read
    /// then leaves NpcId at its default 0.
    /// </summary>
    private static void Write(CGNpcDetermineSkillLevelReqPacket packet, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted, and a derived packet instance goes to
        // ThrowUnexpectedSubtype instead of being written with this type's field layout.
        if (packet.GetType() != typeof(CGNpcDetermineSkillLevelReqPacket))
            ThrowUnexpectedSubtype(typeof(CGNpcDetermineSkillLevelReqPacket), packet.GetType());
        int determineItemId = packet.DetermineItemId;
        // Zero is the protobuf default, so it is never put on the wire; a reader cannot tell a
        // sent zero from an absent field.
        if (determineItemId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(determineItemId, writer);
        }
        long npcId = packet.NpcId;
        if (npcId != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(npcId, writer);
        }
        int skillId = packet.SkillId;
        if (skillId != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(skillId, writer);
        }
    }
    /// <summary>
    /// Mirror of the request Write: field 1 is DetermineItemId, field 2 is NpcId as a 64-bit
    /// varint, and field 3 is SkillId.
    /// </summary>
    private static CGNpcDetermineSkillLevelReqPacket Read(CGNpcDetermineSkillLevelReqPacket packet, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) switch (num)
        {
            case 1:
                if (packet == null) ProtoReader.NoteObject(packet = new CGNpcDetermineSkillLevelReqPacket(), reader);
                int determineItemId = reader.ReadInt32();
                packet.DetermineItemId = determineItemId;
                break;
            case 2:
                if (packet == null) ProtoReader.NoteObject(packet = new CGNpcDetermineSkillLevelReqPacket(), reader);
                long npcId = reader.ReadInt64();
                packet.NpcId = npcId;
                break;
            case 3:
                if (packet == null) ProtoReader.NoteObject(packet = new CGNpcDetermineSkillLevelReqPacket(), reader);
                int skillId = reader.ReadInt32();
                packet.SkillId = skillId;
                break;
            default:
                if (packet == null) ProtoReader.NoteObject(packet = new CGNpcDetermineSkillLevelReqPacket(), reader);
                reader.SkipField();
                break;
        }
        if (packet == null) ProtoReader.NoteObject(packet = new CGNpcDetermineSkillLevelReqPacket(), reader);
        return packet;
    }
    /// <summary>
    /// Writes the skill-level answer as fields 1 to 4 (error code, NPC id, skill id, level),
    /// omitting each that equals its default.
    /// </summary>
    private static void Write(GCNpcDetermineSkillLevelAnsPacket packet, global::ProtoBuf.ProtoWriter writer)
    {
        if (packet.GetType() != typeof(GCNpcDetermineSkillLevelAnsPacket))
            ThrowUnexpectedSubtype(typeof(GCNpcDetermineSkillLevelAnsPacket), packet.GetType());
        SytaVia.ContentsErrorCode errorCode = packet.ErrorCode;
        // default(ContentsErrorCode) is the zero value, so the zero code is the one never sent;
        // every nonzero code is written as its int value.
        if (errorCode != default(SytaVia.ContentsErrorCode))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)errorCode, writer);
        }
        long npcId = packet.NpcId;
        if (npcId != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(npcId, writer);
        }
        int skillId = packet.SkillId;
        if (skillId != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(skillId, writer);
        }
        byte skillLevel = packet.SkillLevel;
        if (skillLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            // The level goes on the wire as a varint even though the property is a byte.
            ProtoWriter.WriteByte(skillLevel, writer);
        }
    }
    /// <summary>
    /// Reads the four answer fields written by the matching Write; any missing field keeps whatever
    /// value the passed-in or newly constructed packet already holds.
    /// </summary>
    private static GCNpcDetermineSkillLevelAnsPacket Read(GCNpcDetermineSkillLevelAnsPacket packet, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) switch (num)
        {
            case 1:
                if (packet == null) ProtoReader.NoteObject(packet = new GCNpcDetermineSkillLevelAnsPacket(), reader);
                SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
                packet.ErrorCode = errorCode;
                break;
            case 2:
                if (packet == null) ProtoReader.NoteObject(packet = new GCNpcDetermineSkillLevelAnsPacket(), reader);
                long npcId = reader.ReadInt64();
                packet.NpcId = npcId;
                break;
            case 3:
                if (packet == null) ProtoReader.NoteObject(packet = new GCNpcDetermineSkillLevelAnsPacket(), reader);
                int skillId = reader.ReadInt32();
                packet.SkillId = skillId;
                break;
            case 4:
                if (packet == null) ProtoReader.NoteObject(packet = new GCNpcDetermineSkillLevelAnsPacket(), reader);
                byte skillLevel = reader.ReadByte();
                packet.SkillLevel = skillLevel;
                break;
            default:
                if (packet == null) ProtoReader.NoteObject(packet = new GCNpcDetermineSkillLevelAnsPacket(), reader);
                reader.SkipField();
                break;
        }
        if (packet == null) ProtoReader.NoteObject(packet = new GCNpcDetermineSkillLevelAnsPacket(), reader);
        return packet;
    }
    /// <summary>
    /// The request has no fields, so after the subtype check nothing is written and the message
    /// body is empty.
    /// </summary>
    private static void Write(CGLoadIllustratedNpcReqPacket packet, global::ProtoBuf.ProtoWriter writer)
    {
        if (packet.GetType() != typeof(CGLoadIllustratedNpcReqPacket))
            ThrowUnexpectedSubtype(typeof(CGLoadIllustratedNpcReqPacket), packet.GetType());
    }
    /// <summary>
    /// Any field found in the body is skipped; the loop exists only to consume the message, and the
    /// packet is created either on the first skipped field or at the end.
    /// </summary>
    private static CGLoadIllustratedNpcReqPacket Read(CGLoadIllustratedNpcReqPacket packet, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (packet == null) ProtoReader.NoteObject(packet = new CGLoadIllustratedNpcReqPacket(), reader);
            reader.SkipField();
        }
        if (packet == null) ProtoReader.NoteObject(packet = new CGLoadIllustratedNpcReqPacket(), reader);
        return packet;
    }
    /// <summary>
    /// Writes each NPC table id as its own field-1 varint, in list order. A null or empty list
    /// writes nothing, and the reader then leaves its list as it was.
    /// </summary>
    private static void Write(GCLoadIllustratedNpcAnsPacket packet, global::ProtoBuf.ProtoWriter writer)
    {
        if (packet.GetType() != typeof(GCLoadIllustratedNpcAnsPacket))
            ThrowUnexpectedSubtype(typeof(GCLoadIllustratedNpcAnsPacket), packet.GetType());
        var npcTableIdList = packet.NpcTableIdList;
        // Returning here is only correct because the list is the last field of this packet.
        if (npcTableIdList == null) return;
        var list = npcTableIdList;
        foreach (var item in list)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(item, writer);
        }
    }
    /// <summary>
    /// Reads field 1 into NpcTableIdList, appending to an existing list rather than replacing it.
    /// </summary>
    private static GCLoadIllustratedNpcAnsPacket Read(GCLoadIllustratedNpcAnsPacket packet, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) switch (num)
        {
            case 1:
                if (packet == null) ProtoReader.NoteObject(packet = new GCLoadIllustratedNpcAnsPacket(), reader);
                var list = packet.NpcTableIdList;
                var original = list;
                if (list == null) list = new List<int>();
                // A non-String wire type means the ids were sent unpacked, one header per value,
                // which is how the matching Write emits them.
                if (reader.WireType != WireType.String)
                {
                    // num is reused to hold the field number so that TryReadFieldHeader keeps
                    // consuming consecutive headers of the same field. For the list [3, 9], the
                    // first pass reads 3, TryReadFieldHeader(1) succeeds and 9 is read, then the
                    // next header differs or the message ends and the loop stops.
                    num = reader.FieldNumber;
                    do list.Add(reader.ReadInt32());
                    while (reader.TryReadFieldHeader(num));
                }
                else
                {
                    // A String wire type means a packed block: one length prefix followed by bare
                    // varints, read until HasSubValue reports the block is used up.
                    var token = ProtoReader.StartSubItem(reader);
                    while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        list.Add(reader.ReadInt32());
                    ProtoReader.EndSubItem(token, reader);
                }
                // The property is set only when a new list had to be created; if the packet
                // already had a list, the values were appended to it in place and no assignment is
                // needed.
                original = ReferenceEquals(list, original) ? null : list;
                if (original != null) packet.NpcTableIdList = original;
                break;
            default:
                if (packet == null) ProtoReader.NoteObject(packet = new GCLoadIllustratedNpcAnsPacket(), reader);
                reader.SkipField();
                break;
        }
        if (packet == null) ProtoReader.NoteObject(packet = new GCLoadIllustratedNpcAnsPacket(), reader);
        return packet;
    }
    /// <summary>
    /// Writes every storage entry as a separate field-1 int64 varint, in the order the set
    /// enumerates them.
    /// </summary>
    private static void Write(CGManyMoveNpcStorageToInvenReqPacket packet, global::ProtoBuf.ProtoWriter writer)
    {
        if (packet.GetType() != typeof(CGManyMoveNpcStorageToInvenReqPacket))
            ThrowUnexpectedSubtype(typeof(CGManyMoveNpcStorageToInvenReqPacket), packet.GetType());
        var npcIdListInStorage = packet.NpcIdListInStorage;
        if (npcIdListInStorage == null) return;
        var set = npcIdListInStorage;
        foreach (var item in set)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(item, writer);
        }
    }
    /// <summary>
    /// Reads field 1 into the NpcIdListInStorage set, accepting both the unpacked and the packed
    /// encoding, just as the table-id reader does.
    /// </summary>
    private static CGManyMoveNpcStorageToInvenReqPacket Read(CGManyMoveNpcStorageToInvenReqPacket packet, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) switch (num)
        {
            case 1:
                if (packet == null) ProtoReader.NoteObject(packet = new CGManyMoveNpcStorageToInvenReqPacket(), reader);
                var set = packet.NpcIdListInStorage;
                var original = set;
                if (set == null) set = new HashSet<long>();
                if (reader.WireType != WireType.String)
                {
                    num = reader.FieldNumber;
                    // Adding to a HashSet drops duplicates, so an id sent twice is stored once.
                    do set.Add(reader.ReadInt64());
                    while (reader.TryReadFieldHeader(num));
                }
                else
                {
                    var token = ProtoReader.StartSubItem(reader);
                    while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        set.Add(reader.ReadInt64());
                    ProtoReader.EndSubItem(token, reader);
                }
                // The set is assigned back only when it was newly created here; an existing set is
                // filled in place.
                original = ReferenceEquals(set, original) ? null : set;
                if(original != null) packet.NpcIdListInStorage = original;
                break;
            default:
                if (packet == null) ProtoReader.NoteObject(packet = new CGManyMoveNpcStorageToInvenReqPacket(), reader);
                reader.SkipField();
                break;
        }
        if (packet == null) ProtoReader.NoteObject(packet = new CGManyMoveNpcStorageToInvenReqPacket(), reader);
        return packet;
    }
    /// <summary>
    /// Only the error code is carried, and a zero code produces an empty message.
    /// </summary>
    private static void Write(GCManyMoveNpcStorageToInvenAnsPacket packet, global::ProtoBuf.ProtoWriter writer)
    {
        if (packet.GetType() != typeof(GCManyMoveNpcStorageToInvenAnsPacket))
            ThrowUnexpectedSubtype(typeof(GCManyMoveNpcStorageToInvenAnsPacket), packet.GetType());
        SytaVia.ContentsErrorCode errorCode = packet.ErrorCode;
        if (errorCode != default(SytaVia.ContentsErrorCode))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)errorCode, writer);
        }
    }
    /// <summary>
    /// Reads the error code from field 1; an empty message yields a packet whose ErrorCode is the
    /// default.
    /// </summary>
    private static GCManyMoveNpcStorageToInvenAnsPacket Read(GCManyMoveNpcStorageToInvenAnsPacket packet, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) switch (num)
        {
            case 1:
                if (packet == null) ProtoReader.NoteObject(packet = new GCManyMoveNpcStorageToInvenAnsPacket(), reader);
                SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
                packet.ErrorCode = errorCode;
                break;
            default:
                if (packet == null) ProtoReader.NoteObject(packet = new GCManyMoveNpcStorageToInvenAnsPacket(), reader);
                reader.SkipField();
                break;
        }
        if (packet == null) ProtoReader.NoteObject(packet = new GCManyMoveNpcStorageToInvenAnsPacket(), reader);
        return packet;
    }
    /// <summary>
    /// Writes the added skill ids as repeated field-1 varints, each changed-skill pair as a field-2
    /// nested message, and the NPC id as field 3 when nonzero. A null list is skipped without
    /// stopping the remaining fields.
    /// </summary>
    private static void Write(GCNpcSkillListNotifyPacket packet, global::ProtoBuf.ProtoWriter writer)
    {
        if (packet.GetType() != typeof(GCNpcSkillListNotifyPacket))
            ThrowUnexpectedSubtype(typeof(GCNpcSkillListNotifyPacket), packet.GetType());
        var addSkillIdList = packet.AddSkillIdList;
        if (addSkillIdList != null)
        {
            var addList = addSkillIdList;
            foreach (var item in addList)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        var changeSkillIdList = packet.ChangeSkillIdList;
        if (changeSkillIdList != null)
        {
            var changeList = changeSkillIdList;
            foreach (var item in changeList)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                // The pair is a struct, so no instance is handed to StartSubItem; the pair
                // overload writes its contents inside the length-prefixed block that EndSubItem
                // closes.
                var token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        long npcId = packet.NpcId;
        if (npcId != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(npcId, writer);
        }
    }
    /// <summary>
    /// Reads the notify packet; both lists are appended to if they already exist, and each is
    /// assigned only when it had to be created here.
    /// </summary>
    private static GCNpcSkillListNotifyPacket Read(GCNpcSkillListNotifyPacket packet, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) switch (num)
        {
            case 1:
                if (packet == null) ProtoReader.NoteObject(packet = new GCNpcSkillListNotifyPacket(), reader);
                var addList = packet.AddSkillIdList;
                var originalAddList = addList;
                if (addList == null) addList = new List<int>();
                // Added skill ids may come packed or unpacked, and both forms are handled in the
                // same way as the other int lists.
                if (reader.WireType != WireType.String)
                {
                    num = reader.FieldNumber;
                    do addList.Add(reader.ReadInt32());
                    while (reader.TryReadFieldHeader(num));
                }
                else
                {
                    var token = ProtoReader.StartSubItem(reader);
                    while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        addList.Add(reader.ReadInt32());
                    ProtoReader.EndSubItem(token, reader);
                }
                originalAddList = ReferenceEquals(addList, originalAddList) ? null : addList;
                if (originalAddList != null) packet.AddSkillIdList = originalAddList;
                break;
            case 2:
                if (packet == null) ProtoReader.NoteObject(packet = new GCNpcSkillListNotifyPacket(), reader);
                var changeList = packet.ChangeSkillIdList;
                var originalChangeList = changeList;
                if (changeList == null) changeList = new List<KeyValuePair<int, int>>();
                // Changed pairs are nested messages and so cannot be packed; every occurrence of
                // field 2 is read as its own sub-message until the next header has a different
                // number.
                num = reader.FieldNumber;
                do
                {
                    var target = changeList;
                    KeyValuePair<int, int> emptyPair;
                    // Each pair starts from default(KeyValuePair<int, int>), so a key or value
                    // missing from the nested message reads as 0.
                    emptyPair = default(KeyValuePair<int, int>);
                    var pair = emptyPair;
                    // Every pair is read between its own StartSubItem and EndSubItem, so reading
                    // stays inside that pair's bytes.
                    var pairToken = ProtoReader.StartSubItem(reader);
                    var readPair = Read(pair, reader);
                    ProtoReader.EndSubItem(pairToken, reader);
                    target.Add(readPair);
                } while (reader.TryReadFieldHeader(num));
                // The list is assigned to the packet only when it was newly created; an existing
                // list has already received the pairs.
                originalChangeList = ReferenceEquals(changeList, originalChangeList) ? null : changeList;
                if (originalChangeList != null) packet.ChangeSkillIdList = originalChangeList;
                break;
            case 3:
                if (packet == null) ProtoReader.NoteObject(packet = new GCNpcSkillListNotifyPacket(), reader);
                long npcId = reader.ReadInt64();
                packet.NpcId = npcId;
                break;
            default:
                if (packet == null) ProtoReader.NoteObject(packet = new GCNpcSkillListNotifyPacket(), reader);
                reader.SkipField();
                break;
        }
        if (packet == null) ProtoReader.NoteObject(packet = new GCNpcSkillListNotifyPacket(), reader);
        return packet;
    }
    /// <summary>
    /// Writes the requested page index as field 1 when it is nonzero; page 0 produces an empty
    /// message, and Read then gives a page index of 0.
    /// </summary>
    private static void Write(CGLoadNpcDataByPageIndexReqPacket packet, global::ProtoBuf.ProtoWriter writer)
    {
        if (packet.GetType() != typeof(CGLoadNpcDataByPageIndexReqPacket))
            ThrowUnexpectedSubtype(typeof(CGLoadNpcDataByPageIndexReqPacket), packet.GetType());
        ushort reqPageIndex = packet.ReqPageIndex;
        if (reqPageIndex != default(ushort))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt16(reqPageIndex, writer);
        }
    }
    /// <summary>
    /// Reads the page index from field 1, keeping the existing or default value when the field is
    /// absent.
    /// </summary>
    private static CGLoadNpcDataByPageIndexReqPacket Read(CGLoadNpcDataByPageIndexReqPacket packet, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) switch (num)
        {
            case 1:
                if (packet == null) ProtoReader.NoteObject(packet = new CGLoadNpcDataByPageIndexReqPacket(), reader);
                ushort reqPageIndex = reader.ReadUInt16();
                packet.ReqPageIndex = reqPageIndex;
                break;
            default:
                if (packet == null) ProtoReader.NoteObject(packet = new CGLoadNpcDataByPageIndexReqPacket(), reader);
                reader.SkipField();
                break;
        }
        if (packet == null) ProtoReader.NoteObject(packet = new CGLoadNpcDataByPageIndexReqPacket(), reader);
        return packet;
    }
    /// <summary>
    /// Writes the error code as field 1 and then each NPC class-data entry as a field-2 nested
    /// message; a null list ends the message after the error code.
    /// </summary>
    private static void Write(GCLoadNpcDataByPageIndexAnsPacket packet, global::ProtoBuf.ProtoWriter writer)
    {
        if (packet.GetType() != typeof(GCLoadNpcDataByPageIndexAnsPacket))
            ThrowUnexpectedSubtype(typeof(GCLoadNpcDataByPageIndexAnsPacket), packet.GetType());
        SytaVia.ContentsErrorCode errorCode = packet.ErrorCode;
        if (errorCode != default(SytaVia.ContentsErrorCode))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)errorCode, writer);
        }
        var npcClassDataList = packet.NpcClassDataList;
        if (npcClassDataList == null) return;
        var list = npcClassDataList;
        foreach (var item in list)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // Unlike the pair writer, the item itself is passed to StartSubItem, and the matching
            // EndSubItem must run after the nested write.
            var token = ProtoWriter.StartSubItem(item, writer);
            // Casting to BaseClassData sends each entry through the base-class writer, the same
            // overload family the determine-level reader uses to read NPC class data.
            Write((SytaVia.BaseClassData)item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
}
