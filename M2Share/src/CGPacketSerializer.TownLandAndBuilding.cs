/*
 * Converts four game data types to and from the protobuf wire format using protobuf-net's
 * low-level ProtoWriter and ProtoReader. Write methods emit fields in ascending field-number order
 * and skip a field when it holds its type's default value; DateTime fields are the exception and
 * are always written. Read methods loop over field headers and, for each field, create the target
 * object if none was passed in. They assign the decoded value and skip unknown fields. TownData
 * nests BuildingDataBase values through a dictionary, and SimplePcData first writes any known
 * subtype as a nested message before writing its own fields.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes the fields of BuildingDataBase as fields 1 to 13 into the current message; the caller
    /// owns any surrounding sub-item framing.
    /// </summary>
    private static void Write(SytaVia.BuildingDataBase obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted, because this method knows only the base fields; a
        // subclass instance would lose its extra data, so it raises protobuf-net's
        // unexpected-subtype error instead.
        if (object.ReferenceEquals(obj.GetType(), typeof(SytaVia.BuildingDataBase)) == false)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BuildingDataBase), obj.GetType());
        }
        // Zero is never written, so a reader sees a missing field and leaves the property at its
        // default. For example, BuildingSearchId 0 emits nothing, while 7 emits header byte 0x08
        // ((1 << 3) | Variant) followed by 0x07.
        int intValue = 0;
        intValue = obj.BuildingSearchId;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        intValue = obj.BuildingTableId;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        // Enums are compared against their default member (numeric zero) and sent as their
        // underlying int, so a category whose value is zero is never put on the wire.
        SytaVia.BuildingCategory category = default(SytaVia.BuildingCategory);
        category = obj.Category;
        if (category != default(SytaVia.BuildingCategory))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)category, writer);
        }
        // The same short local is reused for the four colour fields and Level; each field is
        // compared to zero separately, so one zero value does not suppress the others.
        short shortValue = default(short);
        shortValue = obj.ColorIndexA;
        if (shortValue != default(short))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt16(shortValue, writer);
        }
        shortValue = obj.ColorIndexB;
        if (shortValue != default(short))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt16(shortValue, writer);
        }
        shortValue = obj.ColorTableIdA;
        if (shortValue != default(short))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt16(shortValue, writer);
        }
        shortValue = obj.ColorTableIdB;
        if (shortValue != default(short))
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt16(shortValue, writer);
        }
        // Id is 64-bit and goes out as a 64-bit varint, so large values keep all their bits.
        long longValue = 0;
        longValue = obj.Id;
        if (longValue != default(long))
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt64(longValue, writer);
        }
        // One local holds LastState (field 9) and then State (field 12); both use the same enum
        // type and the same zero-skip rule.
        SytaVia.BuildingState state = default(SytaVia.BuildingState);
        state = obj.LastState;
        if (state != default(SytaVia.BuildingState))
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)state, writer);
        }
        shortValue = obj.Level;
        if (shortValue != default(short))
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt16(shortValue, writer);
        }
        intValue = obj.SiteIndex;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        state = obj.State;
        if (state != default(SytaVia.BuildingState))
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)state, writer);
        }
        // StateEndTime has no default check, so even DateTime's default value is written, as a
        // length-delimited BCL sub-message built by BclHelpers.
        DateTime dateValue = default(DateTime);
        dateValue = obj.StateEndTime;
        ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
        BclHelpers.WriteDateTime(dateValue, writer);
    }

    /// <summary>
    /// Fills the given BuildingDataBase, or a new one when obj is null, from the current message
    /// and returns it. Fields may arrive in any order, and a repeated field number overwrites the
    /// earlier value.
    /// </summary>
    private static SytaVia.BuildingDataBase Read(SytaVia.BuildingDataBase obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1) {
                // The object is created only on first need and registered with NoteObject, so
                // protobuf-net reference tracking can map this position in the stream to the
                // instance.
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                int intValue = reader.ReadInt32();
                obj.BuildingSearchId = intValue;
                continue;
            } else if (field == 2) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                int intValue = reader.ReadInt32();
                obj.BuildingTableId = intValue;
                continue;
            } else if (field == 3) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                SytaVia.BuildingCategory category = default(SytaVia.BuildingCategory);
                // The raw int is cast without range checks, so a number with no named member still
                // lands in Category as that numeric value.
                category = (SytaVia.BuildingCategory)reader.ReadInt32();
                obj.Category = category;
                continue;
            } else if (field == 4) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                short shortValue = default(short);
                shortValue = reader.ReadInt16();
                obj.ColorIndexA = shortValue;
                continue;
            } else if (field == 5) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                short shortValue = default(short);
                shortValue = reader.ReadInt16();
                obj.ColorIndexB = shortValue;
                continue;
            } else if (field == 6) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                short shortValue = default(short);
                shortValue = reader.ReadInt16();
                obj.ColorTableIdA = shortValue;
                continue;
            } else if (field == 7) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                short shortValue = default(short);
                shortValue = reader.ReadInt16();
                obj.ColorTableIdB = shortValue;
                continue;
            } else if (field == 8) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                long longValue = default(long);
                longValue = reader.ReadInt64();
                obj.Id = longValue;
                continue;
            } else if (field == 9) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                SytaVia.BuildingState state = default(SytaVia.BuildingState);
                // LastState and State (field 12) decode the same way; because the writer skips
                // zero, an absent field leaves the constructor's value in place.
                state = (SytaVia.BuildingState)reader.ReadInt32();
                obj.LastState = state;
                continue;
            } else if (field == 10) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                short shortValue = default(short);
                shortValue = reader.ReadInt16();
                obj.Level = shortValue;
                continue;
            } else if (field == 11) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                int intValue = reader.ReadInt32();
                obj.SiteIndex = intValue;
                continue;
            } else if (field == 12) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                SytaVia.BuildingState state = default(SytaVia.BuildingState);
                state = (SytaVia.BuildingState)reader.ReadInt32();
                obj.State = state;
                continue;
            } else if (field == 13) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
                }
                DateTime dateValue = default(DateTime);
                // Reads the BCL DateTime sub-message that Write always emits under field 13.
                dateValue = BclHelpers.ReadDateTime(reader);
                obj.StateEndTime = dateValue;
                continue;
            }
            // Any field number other than 1 to 13 is consumed and discarded, so data with extra
            // fields still loads the known ones.
            if (object.ReferenceEquals(obj, null)) {
                ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
            }
            reader.SkipField();
        }
        // A message with no fields at all still returns a new, registered instance, so the caller
        // never gets null back from a null input.
        if (object.ReferenceEquals(obj, null)) {
            ProtoReader.NoteObject(obj = new SytaVia.BuildingDataBase(), reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes LandData as fields 1 to 8. Numbers are skipped when zero, but both finish times are
    /// always written.
    /// </summary>
    private static void Write(SytaVia.LandData obj, ProtoBuf.ProtoWriter writer)
    {
        // Exact-type guard, as for BuildingDataBase: subclasses are rejected instead of being
        // written without their own fields.
        if (object.ReferenceEquals(obj.GetType(), typeof(SytaVia.LandData)) == false)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.LandData), obj.GetType());
        }
        int intValue = 0;
        intValue = obj.CurrProduce;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        // LandId is the only 64-bit field here; the others use 32-bit varints.
        long longValue = 0;
        longValue = obj.LandId;
        if (longValue != default(long))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(longValue, writer);
        }
        intValue = obj.LandIndex;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        // ProduceFinishTime is written even when it holds the default DateTime, keeping field
        // order 1 to 8 ascending among the skipped and unskipped fields.
        DateTime dateValue = default(DateTime);
        dateValue = obj.ProduceFinishTime;
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        BclHelpers.WriteDateTime(dateValue, writer);
        intValue = obj.ProduceId;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        intValue = obj.RemainReq;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        // ShieldFinishTime reuses the same DateTime local and, like field 4, is always written.
        dateValue = obj.ShieldFinishTime;
        ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
        BclHelpers.WriteDateTime(dateValue, writer);
        intValue = obj.TableId;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
    }

    /// <summary>
    /// Fills or creates a LandData from the current message, field by field; later copies of a
    /// field number overwrite earlier ones.
    /// </summary>
    private static SytaVia.LandData Read(SytaVia.LandData obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // Stops when ReadFieldHeader returns 0 at the end of the current message or sub-item.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1) {
                // Same lazy creation and NoteObject registration as in the other readers, repeated
                // per field because any field may be the first one seen.
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.LandData(), reader);
                }
                int intValue = reader.ReadInt32();
                obj.CurrProduce = intValue;
                continue;
            } else if (field == 2) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.LandData(), reader);
                }
                long longValue = default(long);
                longValue = reader.ReadInt64();
                obj.LandId = longValue;
                continue;
            } else if (field == 3) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.LandData(), reader);
                }
                int intValue = reader.ReadInt32();
                obj.LandIndex = intValue;
                continue;
            } else if (field == 4) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.LandData(), reader);
                }
                DateTime dateValue = default(DateTime);
                // Fields 4 and 7 expect the BCL DateTime sub-message that Write always produces.
                dateValue = BclHelpers.ReadDateTime(reader);
                obj.ProduceFinishTime = dateValue;
                continue;
            } else if (field == 5) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.LandData(), reader);
                }
                int intValue = reader.ReadInt32();
                obj.ProduceId = intValue;
                continue;
            } else if (field == 6) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.LandData(), reader);
                }
                int intValue = reader.ReadInt32();
                obj.RemainReq = intValue;
                continue;
            } else if (field == 7) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.LandData(), reader);
                }
                DateTime dateValue = default(DateTime);
                dateValue = BclHelpers.ReadDateTime(reader);
                obj.ShieldFinishTime = dateValue;
                continue;
            } else if (field == 8) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.LandData(), reader);
                }
                int intValue = reader.ReadInt32();
                obj.TableId = intValue;
                continue;
            }
            // Unknown field numbers are skipped after making sure an instance exists.
            if (object.ReferenceEquals(obj, null)) {
                ProtoReader.NoteObject(obj = new SytaVia.LandData(), reader);
            }
            reader.SkipField();
        }
        // An empty message still yields a new LandData.
        if (object.ReferenceEquals(obj, null)) {
            ProtoReader.NoteObject(obj = new SytaVia.LandData(), reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes TownData: each BuildingMap entry as its own field 1 sub-message, then the two
    /// DateTime fields, then the town experience and level when non-zero.
    /// </summary>
    private static void Write(SytaVia.TownData obj, ProtoBuf.ProtoWriter writer)
    {
        // Only exact TownData instances are accepted; subclasses raise the unexpected-subtype
        // error.
        if (object.ReferenceEquals(obj.GetType(), typeof(SytaVia.TownData)) == false)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.TownData), obj.GetType());
        }
        Dictionary<int, SytaVia.BuildingDataBase> buildingMap = default(Dictionary<int, SytaVia.BuildingDataBase>);
        buildingMap = obj.BuildingMap;
        // A null map writes nothing, and an empty map also writes nothing because the loop body
        // never runs, so a reader cannot tell the two apart.
        if (buildingMap != null)
        {
            Dictionary<int, SytaVia.BuildingDataBase> map = buildingMap;
            using (Dictionary<int, SytaVia.BuildingDataBase>.Enumerator enumerator = map.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<int, SytaVia.BuildingDataBase> entry = default(KeyValuePair<int, SytaVia.BuildingDataBase>);
                    entry = enumerator.Current;
                    // The map is sent as a repeated field: one field-1 record per entry, in the
                    // dictionary's enumeration order.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = default(SubItemToken);
                    // Each entry is a nested, length-delimited message; the token from
                    // StartSubItem must be passed to EndSubItem so the writer can close that
                    // nesting.
                    token = ProtoWriter.StartSubItem(null, writer);
                    // Delegates the key and value encoding to the KeyValuePair overload of Write
                    // in this class.
                    Write(entry, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // LastUpdateSequence and ShieldExpireTime are DateTime values written unconditionally as
        // BCL sub-messages under fields 2 and 3.
        DateTime dateValue = default(DateTime);
        dateValue = obj.LastUpdateSequence;
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        BclHelpers.WriteDateTime(dateValue, writer);
        dateValue = obj.ShieldExpireTime;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        BclHelpers.WriteDateTime(dateValue, writer);
        // TownExp (field 4) and TownLevel (field 5) follow the zero-skip rule.
        int intValue = 0;
        intValue = obj.TownExp;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        short shortValue = default(short);
        shortValue = obj.TownLevel;
        if (shortValue != default(short))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt16(shortValue, writer);
        }
    }

    /// <summary>
    /// Fills or creates a TownData; field 1 reads a run of map entries into BuildingMap, and the
    /// other fields are plain assignments.
    /// </summary>
    private static SytaVia.TownData Read(SytaVia.TownData obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.TownData(), reader);
                }
                // An existing BuildingMap is reused and appended to; a new dictionary is created
                // only when the property is null.
                Dictionary<int, SytaVia.BuildingDataBase> map = default(Dictionary<int, SytaVia.BuildingDataBase>);
                map = obj.BuildingMap;
                Dictionary<int, SytaVia.BuildingDataBase> originalMap = map;
                if (map == null) {
                    map = new Dictionary<int, SytaVia.BuildingDataBase>();
                }
                // The current field number is kept so that TryReadFieldHeader below consumes only
                // more headers with that same number; a different header ends the run and is left
                // for the outer loop.
                int fieldNumber = reader.FieldNumber;
                do {
                    Dictionary<int, SytaVia.BuildingDataBase> target = map;
                    KeyValuePair<int, SytaVia.BuildingDataBase> emptyEntry = default(KeyValuePair<int, SytaVia.BuildingDataBase>);
                    KeyValuePair<int, SytaVia.BuildingDataBase> entry = emptyEntry;
                    // Each entry sits inside its own sub-item, and StartSubItem and EndSubItem
                    // bracket the KeyValuePair read so the reader stops at the entry's boundary.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    KeyValuePair<int, SytaVia.BuildingDataBase> readEntry = Read(entry, reader);
                    ProtoReader.EndSubItem(token, reader);
                    ICollection<KeyValuePair<int, SytaVia.BuildingDataBase>> collection = target;
                    // Adding through ICollection uses Dictionary's Add, which throws on a
                    // duplicate key, so two entries with the same key in one stream make the read
                    // fail.
                    collection.Add(readEntry);
                } while (reader.TryReadFieldHeader(fieldNumber));
                Dictionary<int, SytaVia.BuildingDataBase> result = originalMap;
                Dictionary<int, SytaVia.BuildingDataBase> filledMap = map;
                // The property is set only when a new dictionary was created; when the existing
                // map was reused, the entries are already in it. If field 1 reappears later, this
                // reuse appends to the same map.
                result = ((object.ReferenceEquals(result, filledMap)) ? null : filledMap);
                if (result != null) {
                    obj.BuildingMap = result;
                }
                continue;
            } else if (field == 2) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.TownData(), reader);
                }
                DateTime dateValue = default(DateTime);
                dateValue = BclHelpers.ReadDateTime(reader);
                // Fields 2 and 3 decode the BCL DateTime sub-messages that Write always emits.
                obj.LastUpdateSequence = dateValue;
                continue;
            } else if (field == 3) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.TownData(), reader);
                }
                DateTime dateValue = default(DateTime);
                dateValue = BclHelpers.ReadDateTime(reader);
                obj.ShieldExpireTime = dateValue;
                continue;
            } else if (field == 4) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.TownData(), reader);
                }
                int intValue = reader.ReadInt32();
                obj.TownExp = intValue;
                continue;
            } else if (field == 5) {
                if (object.ReferenceEquals(obj, null)) {
                    ProtoReader.NoteObject(obj = new SytaVia.TownData(), reader);
                }
                short shortValue = default(short);
                // TownLevel is read as a 16-bit value to match WriteInt16 on the writer side.
                shortValue = reader.ReadInt16();
                obj.TownLevel = shortValue;
                continue;
            }
            // Unknown fields are skipped after ensuring an instance exists.
            if (object.ReferenceEquals(obj, null)) {
                ProtoReader.NoteObject(obj = new SytaVia.TownData(), reader);
            }
            reader.SkipField();
        }
        // An empty message yields a new, registered TownData.
        if (object.ReferenceEquals(obj, null)) {
            ProtoReader.NoteObject(obj = new SytaVia.TownData(), reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes SimplePcData or one of five recognised subtypes. The subtype's own data goes first as
    /// a nested message under a subtype-specific field number, and then the shared base fields 1 to
    /// 19 follow in the outer message.
    /// </summary>
    private static void Write(SytaVia.SimplePcData obj, ProtoBuf.ProtoWriter writer)
    {
        // The as-casts are tried in order and the first match wins, so a subtype that is also one
        // of the earlier types would be written under the earlier field number.
        SytaVia.FriendData friendData = obj as SytaVia.FriendData;
        if (friendData != null) {
            // Field 515 with wire type String gives a two-byte varint header ((515 << 3) | 2 =
            // 4122), followed by the length-prefixed FriendData body.
            ProtoWriter.WriteFieldHeader(515, WireType.String, writer);
            SubItemToken token = default(SubItemToken);
            token = ProtoWriter.StartSubItem(null, writer);
            Write(friendData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else {
            SytaVia.TownPcData townPcData = obj as SytaVia.TownPcData;
            if (townPcData != null) {
                // TownPcData uses field 534; these numbers must match what the reader dispatches
                // on to rebuild the right subtype.
                ProtoWriter.WriteFieldHeader(534, WireType.String, writer);
                SubItemToken token = default(SubItemToken);
                token = ProtoWriter.StartSubItem(null, writer);
                Write(townPcData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            else {
                SytaVia.GuildMemberInfo guildMemberInfo = obj as SytaVia.GuildMemberInfo;
                if (guildMemberInfo != null) {
                    ProtoWriter.WriteFieldHeader(538, WireType.String, writer);
                    SubItemToken token = default(SubItemToken);
                    token = ProtoWriter.StartSubItem(null, writer);
                    Write(guildMemberInfo, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
                else {
                    SytaVia.TownBattleHistory townBattleHistory = obj as SytaVia.TownBattleHistory;
                    if (townBattleHistory != null) {
                        // TownBattleHistory and BreakInEnemyHistory (694) occupy adjacent field
                        // numbers 693 and 694.
                        ProtoWriter.WriteFieldHeader(693, WireType.String, writer);
                        SubItemToken token = default(SubItemToken);
                        token = ProtoWriter.StartSubItem(null, writer);
                        Write(townBattleHistory, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                    else {
                        SytaVia.BreakInEnemyHistory breakInEnemyHistory = obj as SytaVia.BreakInEnemyHistory;
                        if (breakInEnemyHistory != null) {
                            ProtoWriter.WriteFieldHeader(694, WireType.String, writer);
                            SubItemToken token = default(SubItemToken);
                            token = ProtoWriter.StartSubItem(null, writer);
                            Write(breakInEnemyHistory, writer);
                            ProtoWriter.EndSubItem(token, writer);
                        }
                        else if (object.ReferenceEquals(obj.GetType(), typeof(SytaVia.SimplePcData)) == false)
                        {
                            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SimplePcData), obj.GetType());
                        }
                    }
                }
            }
        }
        // Base fields are written after the subtype block for every accepted object, so they land
        // in the outer message next to the nested subtype message.
        SytaVia.AdminLevel adminLevel = default(SytaVia.AdminLevel);
        adminLevel = obj.AdminInfo;
        if (adminLevel != default(SytaVia.AdminLevel))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)adminLevel, writer);
        }
        SytaVia.ClassAttribute attribute = default(SytaVia.ClassAttribute);
        attribute = obj.AttrType;
        if (attribute != default(SytaVia.ClassAttribute))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)attribute, writer);
        }
        int intValue = 0;
        intValue = obj.CombatPower;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        // Faction and Gender, like AdminInfo and AttrType, are enums written as their int value
        // and skipped when numerically zero.
        SytaVia.Faction faction = default(SytaVia.Faction);
        faction = obj.Faction;
        if (faction != default(SytaVia.Faction))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)faction, writer);
        }
        intValue = obj.FrameId;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        SytaVia.Gender gender = default(SytaVia.Gender);
        gender = obj.Gender;
        if (gender != default(SytaVia.Gender))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)gender, writer);
        }
        // GuildId (field 7) and Id (field 9) share one long local; each is checked for zero
        // separately.
        long longValue = 0;
        longValue = obj.GuildId;
        if (longValue != default(long))
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt64(longValue, writer);
        }
        // Strings are skipped only when null; an empty string is still written as a zero-length
        // field, so a reader can tell empty from absent.
        string guildName = default(string);
        guildName = obj.GuildName;
        if (guildName != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            ProtoWriter.WriteString(guildName, writer);
        }
        longValue = obj.Id;
        if (longValue != default(long))
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt64(longValue, writer);
        }
        // LastLoginTime has no default check and is always written as a BCL DateTime sub-message.
        DateTime lastLoginTime = default(DateTime);
        lastLoginTime = obj.LastLoginTime;
        ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
        BclHelpers.WriteDateTime(lastLoginTime, writer);
        string name = default(string);
        name = obj.Name;
        if (name != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        intValue = obj.ProfileId;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        // RepresentClassGrade and RepresentClassRebirth are bytes written as varints via WriteByte
        // and skipped when 0.
        byte byteValue = default(byte);
        byteValue = obj.RepresentClassGrade;
        if (byteValue != default(byte))
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteByte(byteValue, writer);
        }
        intValue = obj.RepresentClassId;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        short shortValue = default(short);
        shortValue = obj.RepresentClassLevel;
        if (shortValue != default(short))
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt16(shortValue, writer);
        }
        byteValue = obj.RepresentClassRebirth;
        if (byteValue != default(byte))
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteByte(byteValue, writer);
        }
        intValue = obj.SelectHonorTitle;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        // VIPExp (field 18) and VIPLevel (field 19) close the base block, following the same
        // zero-skip rule as the other numbers.
        intValue = obj.VIPExp;
        if (intValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteInt32(intValue, writer);
        }
        shortValue = obj.VIPLevel;
        if (shortValue != default(short))
        {
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
            ProtoWriter.WriteInt16(shortValue, writer);
        }
    }
}
