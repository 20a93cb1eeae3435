/*
 * Converts town battle notification, battle history, tutorial and defense deck packets to and from
 * the protobuf wire format, with one static Write and one Read overload per packet type. Each
 * Write rejects derived instances, then emits only the fields that differ from their defaults;
 * nested objects are framed with StartSubItem/EndSubItem around a call to another overload. Each
 * Read loops over field headers until field 0, creates the packet lazily, fills known fields and
 * skips unknown ones. Repeated fields are written unpacked, one header per element, and read back
 * by appending to the packet's existing list. ReadInt64List is shared by the two NPC id list
 * readers.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet;
using M2Share.Packet.CGPacket;

using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Writes AttackerName as field 1, IsWin as field 2 and each building/time pair as a nested
    /// field 3, leaving out null and false values.
    /// </summary>
    private static void Write(GCNotifyTownBattleAnsPacket packet, ProtoWriter writer)
    {
        // Only the exact type is accepted; ThrowUnexpectedSubtype throws for a derived instance,
        // so its extra members are never silently dropped by this writer.
        if (((object)packet).GetType() != typeof(GCNotifyTownBattleAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCNotifyTownBattleAnsPacket), ((object)packet).GetType());
        }
        string attackerName = packet.AttackerName;
        // A null name writes nothing, so after a round trip AttackerName keeps whatever value a
        // freshly constructed packet has.
        if (attackerName != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(attackerName, writer);
        }
        bool isWin = packet.IsWin;
        // False is not written; the reader then leaves IsWin at the new packet's value, which is
        // the same result as sending false explicitly.
        if (isWin)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isWin, writer);
        }
        List<KeyValuePair<BuildingCategory, DateTime>> timeAssetInfoList = packet.TimeAssetInfoList;
        if (timeAssetInfoList != null)
        {
            // Every pair gets its own field-3 header and length-delimited body, so a list of three
            // pairs produces three field-3 entries; an empty list writes nothing and reads back
            // the same as null.
            foreach (KeyValuePair<BuildingCategory, DateTime> current in timeAssetInfoList)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                // The pair is a struct, so no object instance is given to StartSubItem; the token
                // must be closed by EndSubItem after the nested write so the length prefix is
                // filled in.
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Fills the given packet, or a new one when packet is null, so callers can merge a stream into
    /// an existing object; the loop stops when ReadFieldHeader returns 0 at the end of the message.
    /// </summary>
    private static GCNotifyTownBattleAnsPacket Read(GCNotifyTownBattleAnsPacket packet, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The packet is created only on the first field, and NoteObject registers it with the
            // reader before any member is read.
            if (packet == null)
            {
                packet = new GCNotifyTownBattleAnsPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (field)
            {
                case 1:
                    {
                        string attackerName = reader.ReadString();
                        // A null result leaves the current AttackerName in place instead of
                        // clearing it.
                        if (attackerName != null)
                        {
                            packet.AttackerName = attackerName;
                        }
                        break;
                    }
                case 2:
                    // If field 2 appears more than once, the last value wins.
                    packet.IsWin = reader.ReadBoolean();
                    break;
                case 3:
                    {
                        // Items are appended to the packet's current list, so reading into a
                        // packet that already holds pairs extends it rather than replacing it.
                        List<KeyValuePair<BuildingCategory, DateTime>> timeAssetInfoList = packet.TimeAssetInfoList;
                        List<KeyValuePair<BuildingCategory, DateTime>> original = timeAssetInfoList;
                        if (timeAssetInfoList == null)
                        {
                            timeAssetInfoList = new List<KeyValuePair<BuildingCategory, DateTime>>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        // Consecutive field-3 entries are consumed in one pass; for fields 3,3,1,3
                        // the first two are read here, and the last re-enters this case and is
                        // appended to the same list.
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // A default pair is passed in because the struct cannot be merged; the
                            // nested Read returns the pair it built from the sub-message.
                            KeyValuePair<BuildingCategory, DateTime> item = Read(default(KeyValuePair<BuildingCategory, DateTime>), reader);
                            ProtoReader.EndSubItem(token, reader);
                            timeAssetInfoList.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The property is set only when a new list had to be created; an existing
                        // list was already filled in place.
                        if (!ReferenceEquals(original, timeAssetInfoList))
                        {
                            packet.TimeAssetInfoList = timeAssetInfoList;
                        }
                        break;
                    }
                default:
                    // Unknown field numbers are skipped so messages with extra fields still
                    // decode.
                    reader.SkipField();
                    break;
            }
        }
        // A message with no fields still yields a registered, non-null packet.
        if (packet == null)
        {
            packet = new GCNotifyTownBattleAnsPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }

    /// <summary>
    /// Writes each defense history entry as a nested field 1 and the error code as field 2.
    /// </summary>
    private static void Write(GCTownBattleHistoryAnsPacket packet, ProtoWriter writer)
    {
        if (((object)packet).GetType() != typeof(GCTownBattleHistoryAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCTownBattleHistoryAnsPacket), ((object)packet).GetType());
        }
        List<TownBattleHistory> defenseHistoryList = packet.DefenseHistoryList;
        if (defenseHistoryList != null)
        {
            foreach (TownBattleHistory current in defenseHistoryList)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(current, writer);
                // Entries go through the SimplePcData overload, which is expected to handle
                // TownBattleHistory as a derived type of that base.
                Write((SimplePcData)current, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // SUCCESS is the omitted default, so a successful reply carries only the history list.
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)packet.ErrorCode, writer);
        }
    }

    /// <summary>
    /// Same lazy-create, merge and skip pattern as the other readers, with history entries appended
    /// to DefenseHistoryList.
    /// </summary>
    private static GCTownBattleHistoryAnsPacket Read(GCTownBattleHistoryAnsPacket packet, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (packet == null)
            {
                packet = new GCTownBattleHistoryAnsPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (field)
            {
                case 1:
                    {
                        List<TownBattleHistory> defenseHistoryList = packet.DefenseHistoryList;
                        List<TownBattleHistory> original = defenseHistoryList;
                        if (defenseHistoryList == null)
                        {
                            defenseHistoryList = new List<TownBattleHistory>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each entry is read through the SimplePcData reader and then cast; if
                            // that reader returns an object that is not a TownBattleHistory, the
                            // cast throws InvalidCastException.
                            TownBattleHistory item = (TownBattleHistory)Read((SimplePcData)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            defenseHistoryList.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // A new list is assigned only if the packet had none.
                        if (!ReferenceEquals(original, defenseHistoryList))
                        {
                            packet.DefenseHistoryList = defenseHistoryList;
                        }
                        break;
                    }
                case 2:
                    // The int is cast without a range check, so an undefined numeric code is
                    // stored as-is.
                    packet.ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null)
        {
            packet = new GCTownBattleHistoryAnsPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }

    /// <summary>
    /// Writes the single History object as nested field 1, or nothing when it is null.
    /// </summary>
    private static void Write(GCTownBattleHistoryNotifyPacket packet, ProtoWriter writer)
    {
        if (((object)packet).GetType() != typeof(GCTownBattleHistoryNotifyPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCTownBattleHistoryNotifyPacket), ((object)packet).GetType());
        }
        TownBattleHistory history = packet.History;
        if (history != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(history, writer);
            // The base-type writer is used, as for the history list entries.
            Write((SimplePcData)history, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads the single History entry, merging repeated field-1 occurrences into one object.
    /// </summary>
    private static GCTownBattleHistoryNotifyPacket Read(GCTownBattleHistoryNotifyPacket packet, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (packet == null)
            {
                packet = new GCTownBattleHistoryNotifyPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (field)
            {
                case 1:
                    {
                        TownBattleHistory existing = packet.History;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The existing History is passed in, so a second field-1 entry updates
                        // that object instead of starting a new one.
                        TownBattleHistory history = (TownBattleHistory)Read((SimplePcData)existing, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // A null result keeps the previous History.
                        if (history != null)
                        {
                            packet.History = history;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null)
        {
            packet = new GCTownBattleHistoryNotifyPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }

    /// <summary>
    /// Writes LastHistoryTime as field 1 with no default check, so it is present even for
    /// DateTime.MinValue.
    /// </summary>
    private static void Write(CGTownBattleHistoryReqPacket packet, ProtoWriter writer)
    {
        if (((object)packet).GetType() != typeof(CGTownBattleHistoryReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGTownBattleHistoryReqPacket), ((object)packet).GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        // BclHelpers encodes the DateTime as a length-delimited nested value, matching the String
        // wire type in the header above.
        BclHelpers.WriteDateTime(packet.LastHistoryTime, writer);
    }

    private static CGTownBattleHistoryReqPacket Read(CGTownBattleHistoryReqPacket packet, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (packet == null)
            {
                packet = new CGTownBattleHistoryReqPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (field)
            {
                case 1:
                    // Reads the nested DateTime written by BclHelpers.WriteDateTime; a repeated
                    // field 1 overwrites the earlier value.
                    packet.LastHistoryTime = BclHelpers.ReadDateTime(reader);
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null)
        {
            packet = new CGTownBattleHistoryReqPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }

    /// <summary>
    /// Same layout as the town battle history request: LastHistoryTime is always written as field
    /// 1.
    /// </summary>
    private static void Write(CGBreakInEnemyHistoryReqPacket packet, ProtoWriter writer)
    {
        if (((object)packet).GetType() != typeof(CGBreakInEnemyHistoryReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGBreakInEnemyHistoryReqPacket), ((object)packet).GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        BclHelpers.WriteDateTime(packet.LastHistoryTime, writer);
    }

    /// <summary>
    /// The packet has no serialized members, so the writer only checks the exact type and the body
    /// is empty.
    /// </summary>
    private static void Write(CGSearchTownBattleTutorialReqPacket packet, ProtoWriter writer)
    {
        if (((object)packet).GetType() != typeof(CGSearchTownBattleTutorialReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGSearchTownBattleTutorialReqPacket), ((object)packet).GetType());
        }
    }

    /// <summary>
    /// Every field is skipped, so any content produces an empty packet of this type.
    /// </summary>
    private static CGSearchTownBattleTutorialReqPacket Read(CGSearchTownBattleTutorialReqPacket packet, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            if (packet == null)
            {
                packet = new CGSearchTownBattleTutorialReqPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            reader.SkipField();
        }
        if (packet == null)
        {
            packet = new CGSearchTownBattleTutorialReqPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }

    private static void Write(CGStartTownBattleTutorialReqPacket packet, ProtoWriter writer)
    {
        if (((object)packet).GetType() != typeof(CGStartTownBattleTutorialReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGStartTownBattleTutorialReqPacket), ((object)packet).GetType());
        }
    }

    /// <summary>
    /// Same as the search request reader: all fields are skipped and a packet is always returned.
    /// </summary>
    private static CGStartTownBattleTutorialReqPacket Read(CGStartTownBattleTutorialReqPacket packet, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            if (packet == null)
            {
                packet = new CGStartTownBattleTutorialReqPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            reader.SkipField();
        }
        if (packet == null)
        {
            packet = new CGStartTownBattleTutorialReqPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }

    /// <summary>
    /// Writes each dead object key as nested field 1 and FinishReason as field 2.
    /// </summary>
    private static void Write(CGEndTownBattleTutorialReqPacket packet, ProtoWriter writer)
    {
        if (((object)packet).GetType() != typeof(CGEndTownBattleTutorialReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGEndTownBattleTutorialReqPacket), ((object)packet).GetType());
        }
        List<StageObjectKey> deadObjectKey = packet.DeadObjectKey;
        if (deadObjectKey != null)
        {
            foreach (StageObjectKey current in deadObjectKey)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(current, writer);
                // Keys are written through the ObjectKey overload, which is expected to handle
                // StageObjectKey as a derived type.
                Write((ObjectKey)current, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // GIVE_UP is treated as the default and not written, so the reader only gets field 2 for
        // other reasons.
        if (packet.FinishReason != StageFinishReason.GIVE_UP)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)packet.FinishReason, writer);
        }
    }

    private static CGEndTownBattleTutorialReqPacket Read(CGEndTownBattleTutorialReqPacket packet, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (packet == null)
            {
                packet = new CGEndTownBattleTutorialReqPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (field)
            {
                case 1:
                    {
                        List<StageObjectKey> deadObjectKey = packet.DeadObjectKey;
                        List<StageObjectKey> original = deadObjectKey;
                        if (deadObjectKey == null)
                        {
                            deadObjectKey = new List<StageObjectKey>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Read through the ObjectKey reader and cast; a returned object that
                            // is not a StageObjectKey makes the cast throw.
                            StageObjectKey item = (StageObjectKey)Read((ObjectKey)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            deadObjectKey.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(original, deadObjectKey))
                        {
                            packet.DeadObjectKey = deadObjectKey;
                        }
                        break;
                    }
                case 2:
                    // Stored without validating that the number is a defined StageFinishReason.
                    packet.FinishReason = (StageFinishReason)reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null)
        {
            packet = new CGEndTownBattleTutorialReqPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }

    /// <summary>
    /// Writes each NPC id as its own varint field 1, unpacked; an empty or null list writes
    /// nothing.
    /// </summary>
    private static void Write(CGSaveTownBattleDefenseDeckReqPacket packet, ProtoWriter writer)
    {
        if (((object)packet).GetType() != typeof(CGSaveTownBattleDefenseDeckReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGSaveTownBattleDefenseDeckReqPacket), ((object)packet).GetType());
        }
        List<long> npcIdList = packet.NpcIdList;
        if (npcIdList != null)
        {
            foreach (long current in npcIdList)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(current, writer);
            }
        }
    }

    private static CGSaveTownBattleDefenseDeckReqPacket Read(CGSaveTownBattleDefenseDeckReqPacket packet, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (packet == null)
            {
                packet = new CGSaveTownBattleDefenseDeckReqPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (field)
            {
                case 1:
                    {
                        List<long> npcIdList = packet.NpcIdList;
                        List<long> original = npcIdList;
                        if (npcIdList == null)
                        {
                            npcIdList = new List<long>();
                        }
                        // The helper accepts both packed and unpacked encodings, so packets from
                        // writers that pack the list also decode.
                        ReadInt64List(npcIdList, reader);
                        if (!ReferenceEquals(original, npcIdList))
                        {
                            packet.NpcIdList = npcIdList;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null)
        {
            packet = new CGSaveTownBattleDefenseDeckReqPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }

    /// <summary>
    /// Carries only an error code, omitted when it is SUCCESS, so a successful reply has an empty
    /// body.
    /// </summary>
    private static void Write(GCSaveTownBattleDefenseDeckReqPacket packet, ProtoWriter writer)
    {
        if (((object)packet).GetType() != typeof(GCSaveTownBattleDefenseDeckReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCSaveTownBattleDefenseDeckReqPacket), ((object)packet).GetType());
        }
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)packet.ErrorCode, writer);
        }
    }

    private static GCSaveTownBattleDefenseDeckReqPacket Read(GCSaveTownBattleDefenseDeckReqPacket packet, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (packet == null)
            {
                packet = new GCSaveTownBattleDefenseDeckReqPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (field)
            {
                case 1:
                    // Absent field 1 leaves ErrorCode at the new packet's value.
                    packet.ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null)
        {
            packet = new GCSaveTownBattleDefenseDeckReqPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }

    /// <summary>
    /// Same encoding as the defense deck save request: unpacked varint field 1 per id.
    /// </summary>
    private static void Write(GCTownBattleDefenseDeckNotifyPacket packet, ProtoWriter writer)
    {
        if (((object)packet).GetType() != typeof(GCTownBattleDefenseDeckNotifyPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCTownBattleDefenseDeckNotifyPacket), ((object)packet).GetType());
        }
        List<long> npcIdList = packet.NpcIdList;
        if (npcIdList != null)
        {
            foreach (long current in npcIdList)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(current, writer);
            }
        }
    }

    private static GCTownBattleDefenseDeckNotifyPacket Read(GCTownBattleDefenseDeckNotifyPacket packet, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (packet == null)
            {
                packet = new GCTownBattleDefenseDeckNotifyPacket();
                ProtoReader.NoteObject(packet, reader);
            }
            switch (field)
            {
                case 1:
                    {
                        List<long> npcIdList = packet.NpcIdList;
                        List<long> original = npcIdList;
                        if (npcIdList == null)
                        {
                            npcIdList = new List<long>();
                        }
                        // Ids are appended to the packet's list, so repeated field-1 runs
                        // accumulate.
                        ReadInt64List(npcIdList, reader);
                        if (!ReferenceEquals(original, npcIdList))
                        {
                            packet.NpcIdList = npcIdList;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (packet == null)
        {
            packet = new GCTownBattleDefenseDeckNotifyPacket();
            ProtoReader.NoteObject(packet, reader);
        }
        return packet;
    }

    /// <summary>
    /// Appends int64 values from the current field to list, choosing the decoding from the wire
    /// type of the header just read.
    /// </summary>
    private static void ReadInt64List(List<long> list, ProtoReader reader)
    {
        // A non-String wire type means unpacked values: read one, then keep reading while the next
        // header repeats this field number; for headers 1,1,2 it reads two values and leaves field
        // 2 to the caller.
        if (reader.WireType != WireType.String)
        {
            int fieldNumber = reader.FieldNumber;
            do
            {
                list.Add(reader.ReadInt64());
            }
            while (reader.TryReadFieldHeader(fieldNumber));
        }
        else
        {
            // String wire type means a packed block: one length prefix followed by varints only,
            // e.g. ids 5 and 300 sent as one field-1 entry are both added here.
            SubItemToken token = ProtoReader.StartSubItem(reader);
            // Reads varints until the packed block's length is used up; EndSubItem then returns
            // the reader to the enclosing message.
            while (ProtoReader.HasSubValue(WireType.Variant, reader))
            {
                list.Add(reader.ReadInt64());
            }
            ProtoReader.EndSubItem(token, reader);
        }
    }
}
