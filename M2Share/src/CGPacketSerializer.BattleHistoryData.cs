/*
 * Encodes and decodes seven game data types in protobuf wire format through paired static Write
 * and Read overloads on the serializer's TypeModel partial class. Each Write emits scalar fields
 * only when they differ from their default, but always emits DateTime fields. List elements are
 * nested as length-delimited sub-messages by calling the element type's own Write overload between
 * StartSubItem and EndSubItem. Each Read loops over field headers, dispatches on field number,
 * skips unknown fields and creates the target object on the first field, or after the loop if the
 * message was empty. Repeated fields are read as runs of same-numbered headers and appended to any
 * list the object already holds.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

    public sealed partial class CGPacketSerializer : TypeModel
    {
        /// <summary>
        /// Writes field 1 Point as a varint int32 and field 2 Tier as a varint byte, leaving zeros
        /// off the wire. For example, Point 0 and Tier 3 produce only the field 2 header and value,
        /// and a reader then leaves Point at whatever the target object already holds.
        /// </summary>
        private static void Write(global::SytaVia.GuildWarRankData obj, ProtoWriter writer)
        {
            // Only the exact type is accepted: an instance of a subclass throws through
            // ThrowUnexpectedSubtype instead of being written with only the base fields.
            if(((object)obj).GetType() != typeof(global::SytaVia.GuildWarRankData)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.GuildWarRankData), ((object)obj).GetType());

            int num1 = obj.Point;
            // A written 0 and an omitted field decode the same way, so skipping the default saves
            // bytes without changing what a reader sees for a fresh object.
            if(num1 != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                // Under standard protobuf varint rules a negative Point is sign-extended to ten
                // bytes, while small positive values take one or two.
                ProtoWriter.WriteInt32(num1, writer);
            }

            byte num2 = obj.Tier;
            if(num2 != default(byte))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteByte(num2, writer);
            }
        }

        /// <summary>
        /// obj may be null or an existing instance to merge into. Fields present in the stream
        /// overwrite its properties and absent fields keep their current values, and the possibly
        /// new instance is returned.
        /// </summary>
        private static global::SytaVia.GuildWarRankData Read(global::SytaVia.GuildWarRankData obj, ProtoReader reader)
        {
            int tag;

            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop. The tag is the field number alone, because the wire type has already been
            // split off.
            while((tag = reader.ReadFieldHeader()) > 0)
            {
                switch(tag)
                {
                    case 1:
                    {
                        // The object is allocated on the first field seen. NoteObject registers it
                        // with the reader so reference-tracked data can point back at it. Every
                        // case repeats this check because any field number may arrive first.
                        if(obj == default(global::SytaVia.GuildWarRankData)) { global::SytaVia.GuildWarRankData bind1 = new global::SytaVia.GuildWarRankData(); ProtoReader.NoteObject(bind1, reader); obj = bind1; }
                        int val1;
                        val1 = reader.ReadInt32(); @obj.Point = val1;
                    }
                    break;
                    // Although this label sits between cases, C# matches by value, so only field
                    // numbers other than 1 and 2 land here. Their payload is skipped, so streams
                    // carrying extra fields still decode.
                    default:
                        if(obj == default(global::SytaVia.GuildWarRankData)) { global::SytaVia.GuildWarRankData bind2 = new global::SytaVia.GuildWarRankData(); ProtoReader.NoteObject(bind2, reader); obj = bind2; }
                        @reader.SkipField();
                    break;
                    case 2:
                    {
                        if(obj == default(global::SytaVia.GuildWarRankData)) { global::SytaVia.GuildWarRankData bind3 = new global::SytaVia.GuildWarRankData(); ProtoReader.NoteObject(bind3, reader); obj = bind3; }
                        byte val2;
                        val2 = reader.ReadByte(); @obj.Tier = val2;
                    }
                    break;
                }
            }
            // A message with no headers at all still yields a new, registered object rather than
            // null.
            if(obj == null) { global::SytaVia.GuildWarRankData bind4 = new global::SytaVia.GuildWarRankData(); ProtoReader.NoteObject(bind4, reader); obj = bind4; }
            return obj;
        }

        /// <summary>
        /// Writes ItemEquipInfo as five fields numbered 1 to 5, all varints, omitting zero ids,
        /// zero bytes and false.
        /// </summary>
        private static void Write(global::SytaVia.ItemEquipInfo obj, ProtoWriter writer)
        {
            if(((object)obj).GetType() != typeof(global::SytaVia.ItemEquipInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.ItemEquipInfo), ((object)obj).GetType());

            long num1 = obj.ItemId;
            if(num1 != default(long))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(num1, writer);
            }

            // OwnerType is written as a byte-sized varint, so values 1 to 127 take one byte on the
            // wire and 128 to 255 take two.
            byte num2 = obj.OwnerType;
            if(num2 != default(byte))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteByte(num2, writer);
            }

            bool num3 = obj.RefreshType;
            // RefreshType goes out only when true, as varint 1. A false value is absent on the
            // wire and a reader keeps its prior value.
            if(num3 != default(bool))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(num3, writer);
            }

            // equipOwner is field 4 and equipSlot field 5. The Read below must use the same
            // numbers or values would land in the wrong properties.
            long num4 = obj.equipOwner;
            if(num4 != default(long))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt64(num4, writer);
            }

            byte num5 = obj.equipSlot;
            if(num5 != default(byte))
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteByte(num5, writer);
            }
        }

        /// <summary>
        /// Mirrors the Write above by field number, in whatever order fields arrive. Repeated
        /// occurrences of one field leave the last value read.
        /// </summary>
        private static global::SytaVia.ItemEquipInfo Read(global::SytaVia.ItemEquipInfo obj, ProtoReader reader)
        {
            int tag;

            while((tag = reader.ReadFieldHeader()) > 0)
            {
                switch(tag)
                {
                    case 1:
                    {
                        if(obj == default(global::SytaVia.ItemEquipInfo)) { global::SytaVia.ItemEquipInfo bind5 = new global::SytaVia.ItemEquipInfo(); ProtoReader.NoteObject(bind5, reader); obj = bind5; }
                        long val3;
                        val3 = reader.ReadInt64(); @obj.ItemId = val3;
                    }
                    break;
                    // Unknown field numbers still force object creation before skipping, so a
                    // message holding only unknown fields decodes to a new object, not null.
                    default:
                        if(obj == default(global::SytaVia.ItemEquipInfo)) { global::SytaVia.ItemEquipInfo bind6 = new global::SytaVia.ItemEquipInfo(); ProtoReader.NoteObject(bind6, reader); obj = bind6; }
                        @reader.SkipField();
                    break;
                    case 2:
                    {
                        if(obj == default(global::SytaVia.ItemEquipInfo)) { global::SytaVia.ItemEquipInfo bind7 = new global::SytaVia.ItemEquipInfo(); ProtoReader.NoteObject(bind7, reader); obj = bind7; }
                        byte val4;
                        val4 = reader.ReadByte(); @obj.OwnerType = val4;
                    }
                    break;
                    case 3:
                    {
                        if(obj == default(global::SytaVia.ItemEquipInfo)) { global::SytaVia.ItemEquipInfo bind8 = new global::SytaVia.ItemEquipInfo(); ProtoReader.NoteObject(bind8, reader); obj = bind8; }
                        bool val5;
                        // ReadBoolean turns the varint into a bool for RefreshType, pairing with
                        // the WriteBoolean above.
                        val5 = reader.ReadBoolean(); @obj.RefreshType = val5;
                    }
                    break;
                    case 4:
                    {
                        if(obj == default(global::SytaVia.ItemEquipInfo)) { global::SytaVia.ItemEquipInfo bind9 = new global::SytaVia.ItemEquipInfo(); ProtoReader.NoteObject(bind9, reader); obj = bind9; }
                        long val6;
                        val6 = reader.ReadInt64(); @obj.equipOwner = val6;
                    }
                    break;
                    case 5:
                    {
                        if(obj == default(global::SytaVia.ItemEquipInfo)) { global::SytaVia.ItemEquipInfo bind10 = new global::SytaVia.ItemEquipInfo(); ProtoReader.NoteObject(bind10, reader); obj = bind10; }
                        byte val7;
                        val7 = reader.ReadByte(); @obj.equipSlot = val7;
                    }
                    break;
                }
            }
            // Reached when the stream held no fields for this message, so callers always get a
            // usable instance.
            if(obj == null) { global::SytaVia.ItemEquipInfo bind11 = new global::SytaVia.ItemEquipInfo(); ProtoReader.NoteObject(bind11, reader); obj = bind11; }
            return obj;
        }

        /// <summary>
        /// Writes TownBattleHistory with IsWin as field 1, IssueTime as 2, repeated
        /// PlunderAmountInfo entries as 3 and ResultType as 4.
        /// </summary>
        private static void Write(global::SytaVia.TownBattleHistory obj, ProtoWriter writer)
        {
            if(((object)obj).GetType() != typeof(global::SytaVia.TownBattleHistory)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.TownBattleHistory), ((object)obj).GetType());

            bool num1 = obj.IsWin;
            if(num1 != default(bool))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(num1, writer);
            }

            // IssueTime has no default check, so it is written on every call, even for
            // DateTime.MinValue. BclHelpers encodes it as a nested value, which is why the header
            // uses WireType.String.
            DateTime num2 = obj.IssueTime;
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoBuf.BclHelpers.WriteDateTime(num2, writer);

            global::System.Collections.Generic.List<global::SytaVia.PlunderAmountInfo> list1 = obj.PlunderAmountList;
            // A null list writes nothing. An empty list also writes nothing because the loop runs
            // zero times, so a reader cannot tell the two apart.
            if(list1 != default(global::System.Collections.Generic.List<global::SytaVia.PlunderAmountInfo>))
            {
                global::System.Collections.Generic.List<global::SytaVia.PlunderAmountInfo> list2 = list1;
                // Each element gets its own field 3 header rather than a packed block. For
                // example, two plunder entries produce two consecutive field-3 sub-messages.
                using(var enumerator = list2.GetEnumerator()) { while(enumerator.MoveNext()) { var item = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    // StartSubItem and EndSubItem bracket the element's Write so its bytes get a
                    // length prefix. The token must go back to EndSubItem for the same nesting
                    // level.
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer); }}
            }

            global::SytaVia.TownBattleHistoryResultType num3 = obj.ResultType;
            // Only the enum member whose value is 0 is skipped. Any other member is written as its
            // int32 value.
            if(num3 != default(global::SytaVia.TownBattleHistoryResultType))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)num3, writer);
            }
        }

        /// <summary>
        /// Reads fields 1 to 4 in any order into a new or existing TownBattleHistory, matching the
        /// numbers used by the Write above.
        /// </summary>
        private static global::SytaVia.TownBattleHistory Read(global::SytaVia.TownBattleHistory obj, ProtoReader reader)
        {
            int tag;

            while((tag = reader.ReadFieldHeader()) > 0)
            {
                switch(tag)
                {
                    case 1:
                    {
                        if(obj == default(global::SytaVia.TownBattleHistory)) { global::SytaVia.TownBattleHistory bind12 = new global::SytaVia.TownBattleHistory(); ProtoReader.NoteObject(bind12, reader); obj = bind12; }
                        bool val8;
                        val8 = reader.ReadBoolean(); @obj.IsWin = val8;
                    }
                    break;
                    default:
                        if(obj == default(global::SytaVia.TownBattleHistory)) { global::SytaVia.TownBattleHistory bind13 = new global::SytaVia.TownBattleHistory(); ProtoReader.NoteObject(bind13, reader); obj = bind13; }
                        @reader.SkipField();
                    break;
                    case 2:
                    {
                        if(obj == default(global::SytaVia.TownBattleHistory)) { global::SytaVia.TownBattleHistory bind14 = new global::SytaVia.TownBattleHistory(); ProtoReader.NoteObject(bind14, reader); obj = bind14; }
                        DateTime val9;
                        // ReadDateTime consumes the nested value written by WriteDateTime,
                        // matching the WireType.String header on the writing side.
                        val9 = ProtoBuf.BclHelpers.ReadDateTime(reader); @obj.IssueTime = val9;
                    }
                    break;
                    case 3:
                    {
                        if(obj == default(global::SytaVia.TownBattleHistory)) { global::SytaVia.TownBattleHistory bind15 = new global::SytaVia.TownBattleHistory(); ProtoReader.NoteObject(bind15, reader); obj = bind15; }
                        // Starts from the object's current list so new entries append to it
                        // instead of replacing it.
                        global::System.Collections.Generic.List<global::SytaVia.PlunderAmountInfo> list3 = @obj.PlunderAmountList;
                        global::System.Collections.Generic.List<global::SytaVia.PlunderAmountInfo> arr1 = list3;
                        // A new list is made only when the object has none. arr1 still holds the
                        // original reference, which may be null, for the comparison below.
                        if(list3 == default(global::System.Collections.Generic.List<global::SytaVia.PlunderAmountInfo>)) { list3 = new global::System.Collections.Generic.List<global::SytaVia.PlunderAmountInfo>(); }
                        // The current field number is kept so the do-while keeps consuming
                        // elements while the next header repeats it. TryReadFieldHeader consumes
                        // the header only when it matches.
                        int num1 = reader.FieldNumber;
                        // Each element is read with a null target, so every entry is a new
                        // PlunderAmountInfo built by its own Read overload inside the sub-item
                        // bounds.
                        do { global::System.Collections.Generic.List<global::SytaVia.PlunderAmountInfo> val10 = list3; SubItemToken val11 = ProtoReader.StartSubItem(reader); global::SytaVia.PlunderAmountInfo val12 = Read((global::SytaVia.PlunderAmountInfo)null, reader); ProtoReader.EndSubItem(val11, reader); val10.Add(val12);
                        } while(reader.TryReadFieldHeader(num1));
                        // Trace: on the first run of field 3 the property is null, list3 is new,
                        // arr1 differs and is assigned. If field 3 appears again later, list3 is
                        // that assigned list, arr1 equals it, and items are appended in place with
                        // no setter call.
                        arr1 = (object)arr1 == (object)list3 ? null : list3;
                        if(arr1 != default(global::System.Collections.Generic.List<global::SytaVia.PlunderAmountInfo>)) { @obj.PlunderAmountList = arr1; }
                    }
                    break;
                    case 4:
                    {
                        if(obj == default(global::SytaVia.TownBattleHistory)) { global::SytaVia.TownBattleHistory bind16 = new global::SytaVia.TownBattleHistory(); ProtoReader.NoteObject(bind16, reader); obj = bind16; }
                        global::SytaVia.TownBattleHistoryResultType val13;
                        // The enum is read back from its int32 value with a direct cast, pairing
                        // with the (int) cast in Write.
                        val13 = (global::SytaVia.TownBattleHistoryResultType)reader.ReadInt32(); @obj.ResultType = val13;
                    }
                    break;
                }
            }
            if(obj == null) { global::SytaVia.TownBattleHistory bind17 = new global::SytaVia.TownBattleHistory(); ProtoReader.NoteObject(bind17, reader); obj = bind17; }
            return obj;
        }

        /// <summary>
        /// BreakInEnemyHistory shares IsWin, IssueTime and the result enum with TownBattleHistory
        /// but has no plunder list, so ResultType is field 3 here, not 4. The two encodings are not
        /// interchangeable.
        /// </summary>
        private static void Write(global::SytaVia.BreakInEnemyHistory obj, ProtoWriter writer)
        {
            if(((object)obj).GetType() != typeof(global::SytaVia.BreakInEnemyHistory)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.BreakInEnemyHistory), ((object)obj).GetType());

            bool num1 = obj.IsWin;
            if(num1 != default(bool))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(num1, writer);
            }

            DateTime num2 = obj.IssueTime;
            // As elsewhere, the timestamp is written unconditionally, so every encoded instance
            // carries field 2.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoBuf.BclHelpers.WriteDateTime(num2, writer);

            global::SytaVia.TownBattleHistoryResultType num3 = obj.ResultType;
            if(num3 != default(global::SytaVia.TownBattleHistoryResultType))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)num3, writer);
            }
        }

        /// <summary>
        /// Reads the three fields of BreakInEnemyHistory. A stream written as TownBattleHistory
        /// would put its plunder entries into ResultType's slot here, so callers must pick the
        /// matching type.
        /// </summary>
        private static global::SytaVia.BreakInEnemyHistory Read(global::SytaVia.BreakInEnemyHistory obj, ProtoReader reader)
        {
            int tag;

            while((tag = reader.ReadFieldHeader()) > 0)
            {
                switch(tag)
                {
                    case 1:
                    {
                        if(obj == default(global::SytaVia.BreakInEnemyHistory)) { global::SytaVia.BreakInEnemyHistory bind18 = new global::SytaVia.BreakInEnemyHistory(); ProtoReader.NoteObject(bind18, reader); obj = bind18; }
                        bool val14;
                        val14 = reader.ReadBoolean(); @obj.IsWin = val14;
                    }
                    break;
                    default:
                        if(obj == default(global::SytaVia.BreakInEnemyHistory)) { global::SytaVia.BreakInEnemyHistory bind19 = new global::SytaVia.BreakInEnemyHistory(); ProtoReader.NoteObject(bind19, reader); obj = bind19; }
                        @reader.SkipField();
                    break;
                    case 2:
                    {
                        if(obj == default(global::SytaVia.BreakInEnemyHistory)) { global::SytaVia.BreakInEnemyHistory bind20 = new global::SytaVia.BreakInEnemyHistory(); ProtoReader.NoteObject(bind20, reader); obj = bind20; }
                        DateTime val15;
                        val15 = ProtoBuf.BclHelpers.ReadDateTime(reader); @obj.IssueTime = val15;
                    }
                    break;
                    case 3:
                    {
                        if(obj == default(global::SytaVia.BreakInEnemyHistory)) { global::SytaVia.BreakInEnemyHistory bind21 = new global::SytaVia.BreakInEnemyHistory(); ProtoReader.NoteObject(bind21, reader); obj = bind21; }
                        global::SytaVia.TownBattleHistoryResultType val16;
                        // Field 3 is taken as the result enum via a direct cast from int32.
                        val16 = (global::SytaVia.TownBattleHistoryResultType)reader.ReadInt32(); @obj.ResultType = val16;
                    }
                    break;
                }
            }
            if(obj == null) { global::SytaVia.BreakInEnemyHistory bind22 = new global::SytaVia.BreakInEnemyHistory(); ProtoReader.NoteObject(bind22, reader); obj = bind22; }
            return obj;
        }

        /// <summary>
        /// Writes a participant entry with Level as field 1, Name as 2 and PcId as 3.
        /// LandEventHistory writes each of its list items through this overload.
        /// </summary>
        private static void Write(global::SytaVia.LandEventHistoryPcInfo obj, ProtoWriter writer)
        {
            if(((object)obj).GetType() != typeof(global::SytaVia.LandEventHistoryPcInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.LandEventHistoryPcInfo), ((object)obj).GetType());

            byte num1 = obj.Level;
            if(num1 != default(byte))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteByte(num1, writer);
            }

            string str1 = obj.Name;
            // Only a null Name is skipped. An empty string is non-null and goes out as a
            // zero-length field.
            if(str1 != default(string))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(str1, writer);
            }

            long num2 = obj.PcId;
            if(num2 != default(long))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt64(num2, writer);
            }
        }

        /// <summary>
        /// Reads a participant entry. When called for a list element the target is null, so a new
        /// instance is always returned.
        /// </summary>
        private static global::SytaVia.LandEventHistoryPcInfo Read(global::SytaVia.LandEventHistoryPcInfo obj, ProtoReader reader)
        {
            int tag;

            while((tag = reader.ReadFieldHeader()) > 0)
            {
                switch(tag)
                {
                    case 1:
                    {
                        if(obj == default(global::SytaVia.LandEventHistoryPcInfo)) { global::SytaVia.LandEventHistoryPcInfo bind23 = new global::SytaVia.LandEventHistoryPcInfo(); ProtoReader.NoteObject(bind23, reader); obj = bind23; }
                        byte val17;
                        val17 = reader.ReadByte(); @obj.Level = val17;
                    }
                    break;
                    default:
                        if(obj == default(global::SytaVia.LandEventHistoryPcInfo)) { global::SytaVia.LandEventHistoryPcInfo bind24 = new global::SytaVia.LandEventHistoryPcInfo(); ProtoReader.NoteObject(bind24, reader); obj = bind24; }
                        @reader.SkipField();
                    break;
                    case 2:
                    {
                        if(obj == default(global::SytaVia.LandEventHistoryPcInfo)) { global::SytaVia.LandEventHistoryPcInfo bind25 = new global::SytaVia.LandEventHistoryPcInfo(); ProtoReader.NoteObject(bind25, reader); obj = bind25; }
                        string val18;
                        // The null guard keeps any existing Name when ReadString yields null
                        // instead of overwriting it.
                        val18 = reader.ReadString(); if(val18 != default(string)) { @obj.Name = val18; }
                    }
                    break;
                    case 3:
                    {
                        if(obj == default(global::SytaVia.LandEventHistoryPcInfo)) { global::SytaVia.LandEventHistoryPcInfo bind26 = new global::SytaVia.LandEventHistoryPcInfo(); ProtoReader.NoteObject(bind26, reader); obj = bind26; }
                        long val19;
                        val19 = reader.ReadInt64(); @obj.PcId = val19;
                    }
                    break;
                }
            }
            if(obj == null) { global::SytaVia.LandEventHistoryPcInfo bind27 = new global::SytaVia.LandEventHistoryPcInfo(); ProtoReader.NoteObject(bind27, reader); obj = bind27; }
            return obj;
        }

        /// <summary>
        /// Writes LandEventHistory with IssueTime as field 1 (always present), participants as
        /// repeated field 2, MonsterLevel as 3 and the stage type as 4.
        /// </summary>
        private static void Write(global::SytaVia.LandEventHistory obj, ProtoWriter writer)
        {
            if(((object)obj).GetType() != typeof(global::SytaVia.LandEventHistory)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.LandEventHistory), ((object)obj).GetType());

            DateTime num1 = obj.IssueTime;
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoBuf.BclHelpers.WriteDateTime(num1, writer);

            global::System.Collections.Generic.List<global::SytaVia.LandEventHistoryPcInfo> list1 = obj.LandEventHistoryPcInfoList;
            if(list1 != default(global::System.Collections.Generic.List<global::SytaVia.LandEventHistoryPcInfo>))
            {
                global::System.Collections.Generic.List<global::SytaVia.LandEventHistoryPcInfo> list2 = list1;
                // Each participant becomes a separate field-2 sub-message built by the
                // LandEventHistoryPcInfo Write overload between the same start and end bracket
                // used for plunder entries.
                using(var enumerator = list2.GetEnumerator()) { while(enumerator.MoveNext()) { var item = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer); }}
            }

            byte num2 = obj.MonsterLevel;
            if(num2 != default(byte))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteByte(num2, writer);
            }

            global::SytaVia.LandEventStageType num3 = obj.Type;
            // The stage type is omitted only for its zero-valued member and otherwise written as
            // an int32 varint.
            if(num3 != default(global::SytaVia.LandEventStageType))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)num3, writer);
            }
        }

        /// <summary>
        /// Reads LandEventHistory fields into a new or existing instance, appending participants to
        /// any list it already has.
        /// </summary>
        private static global::SytaVia.LandEventHistory Read(global::SytaVia.LandEventHistory obj, ProtoReader reader)
        {
            int tag;

            while((tag = reader.ReadFieldHeader()) > 0)
            {
                switch(tag)
                {
                    case 1:
                    {
                        if(obj == default(global::SytaVia.LandEventHistory)) { global::SytaVia.LandEventHistory bind28 = new global::SytaVia.LandEventHistory(); ProtoReader.NoteObject(bind28, reader); obj = bind28; }
                        DateTime val20;
                        val20 = ProtoBuf.BclHelpers.ReadDateTime(reader); @obj.IssueTime = val20;
                    }
                    break;
                    default:
                        if(obj == default(global::SytaVia.LandEventHistory)) { global::SytaVia.LandEventHistory bind29 = new global::SytaVia.LandEventHistory(); ProtoReader.NoteObject(bind29, reader); obj = bind29; }
                        @reader.SkipField();
                    break;
                    case 2:
                    {
                        if(obj == default(global::SytaVia.LandEventHistory)) { global::SytaVia.LandEventHistory bind30 = new global::SytaVia.LandEventHistory(); ProtoReader.NoteObject(bind30, reader); obj = bind30; }
                        // The participant list follows the same append-or-assign logic as the
                        // plunder list: an existing list grows in place, otherwise a new one is
                        // built and assigned once.
                        global::System.Collections.Generic.List<global::SytaVia.LandEventHistoryPcInfo> list3 = @obj.LandEventHistoryPcInfoList;
                        global::System.Collections.Generic.List<global::SytaVia.LandEventHistoryPcInfo> arr1 = list3;
                        if(list3 == default(global::System.Collections.Generic.List<global::SytaVia.LandEventHistoryPcInfo>)) { list3 = new global::System.Collections.Generic.List<global::SytaVia.LandEventHistoryPcInfo>(); }
                        // The do-while reads at least one element because the header for this
                        // field has already been consumed, then continues while the next header
                        // repeats the same number.
                        int num1 = reader.FieldNumber;
                        do { global::System.Collections.Generic.List<global::SytaVia.LandEventHistoryPcInfo> val21 = list3; SubItemToken val22 = ProtoReader.StartSubItem(reader); global::SytaVia.LandEventHistoryPcInfo val23 = Read((global::SytaVia.LandEventHistoryPcInfo)null, reader); ProtoReader.EndSubItem(val22, reader); val21.Add(val23);
                        } while(reader.TryReadFieldHeader(num1));
                        // A null result means items went into the object's own list, so the
                        // property setter is not called again.
                        arr1 = (object)arr1 == (object)list3 ? null : list3;
                        if(arr1 != default(global::System.Collections.Generic.List<global::SytaVia.LandEventHistoryPcInfo>)) { @obj.LandEventHistoryPcInfoList = arr1; }
                    }
                    break;
                    case 3:
                    {
                        if(obj == default(global::SytaVia.LandEventHistory)) { global::SytaVia.LandEventHistory bind31 = new global::SytaVia.LandEventHistory(); ProtoReader.NoteObject(bind31, reader); obj = bind31; }
                        byte val24;
                        // MonsterLevel is read as a byte, pairing with WriteByte for field 3.
                        val24 = reader.ReadByte(); @obj.MonsterLevel = val24;
                    }
                    break;
                    case 4:
                    {
                        if(obj == default(global::SytaVia.LandEventHistory)) { global::SytaVia.LandEventHistory bind32 = new global::SytaVia.LandEventHistory(); ProtoReader.NoteObject(bind32, reader); obj = bind32; }
                        global::SytaVia.LandEventStageType val25;
                        // The stage type is restored by casting the int32 read from field 4.
                        val25 = (global::SytaVia.LandEventStageType)reader.ReadInt32(); @obj.Type = val25;
                    }
                    break;
                }
            }
            if(obj == null) { global::SytaVia.LandEventHistory bind33 = new global::SytaVia.LandEventHistory(); ProtoReader.NoteObject(bind33, reader); obj = bind33; }
            return obj;
        }

        /// <summary>
        /// Writes ServerCommonInfo as an optional DisplayGroupName string (field 1) followed by
        /// zero or more ServerListInfo sub-messages (field 2).
        /// </summary>
        private static void Write(global::SytaVia.ServerCommonInfo obj, ProtoWriter writer)
        {
            if(((object)obj).GetType() != typeof(global::SytaVia.ServerCommonInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.ServerCommonInfo), ((object)obj).GetType());

            string str1 = obj.DisplayGroupName;
            if(str1 != default(string))
            {
                // Only a null DisplayGroupName is skipped, so an empty name is still sent with
                // zero length.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(str1, writer);
            }

            global::System.Collections.Generic.List<global::SytaVia.ServerListInfo> list1 = obj.ServerListInfo;
            if(list1 != default(global::System.Collections.Generic.List<global::SytaVia.ServerListInfo>))
            {
                global::System.Collections.Generic.List<global::SytaVia.ServerListInfo> list2 = list1;
                // Each server entry is nested with its own length prefix and encoded by the
                // ServerListInfo Write overload of this class.
                using(var enumerator = list2.GetEnumerator()) { while(enumerator.MoveNext()) { var item = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer); }}
            }
        }

        /// <summary>
        /// Reads ServerCommonInfo, filling DisplayGroupName and appending server entries. Unknown
        /// fields are skipped and an empty message yields a new instance.
        /// </summary>
        private static global::SytaVia.ServerCommonInfo Read(global::SytaVia.ServerCommonInfo obj, ProtoReader reader)
        {
            int tag;

            while((tag = reader.ReadFieldHeader()) > 0)
            {
                switch(tag)
                {
                    case 1:
                    {
                        if(obj == default(global::SytaVia.ServerCommonInfo)) { global::SytaVia.ServerCommonInfo bind34 = new global::SytaVia.ServerCommonInfo(); ProtoReader.NoteObject(bind34, reader); obj = bind34; }
                        string val26;
                        // A null string from the reader leaves DisplayGroupName unchanged instead
                        // of clearing it.
                        val26 = reader.ReadString(); if(val26 != default(string)) { @obj.DisplayGroupName = val26; }
                    }
                    break;
                    default:
                        if(obj == default(global::SytaVia.ServerCommonInfo)) { global::SytaVia.ServerCommonInfo bind35 = new global::SytaVia.ServerCommonInfo(); ProtoReader.NoteObject(bind35, reader); obj = bind35; }
                        @reader.SkipField();
                    break;
                    case 2:
                    {
                        if(obj == default(global::SytaVia.ServerCommonInfo)) { global::SytaVia.ServerCommonInfo bind36 = new global::SytaVia.ServerCommonInfo(); ProtoReader.NoteObject(bind36, reader); obj = bind36; }
                        // As in the other list readers, entries are appended to the object's
                        // existing ServerListInfo list when it has one.
                        global::System.Collections.Generic.List<global::SytaVia.ServerListInfo> list3 = @obj.ServerListInfo;
                        global::System.Collections.Generic.List<global::SytaVia.ServerListInfo> arr1 = list3;
                        if(list3 == default(global::System.Collections.Generic.List<global::SytaVia.ServerListInfo>)) { list3 = new global::System.Collections.Generic.List<global::SytaVia.ServerListInfo>(); }
                        // The field number is kept so consecutive field-2 headers are read in one
                        // run without returning to the outer switch.
                        int num1 = reader.FieldNumber;
                        // Each entry is decoded with a null target inside its own sub-item, so
                        // every server entry is a new object.
                        do { global::System.Collections.Generic.List<global::SytaVia.ServerListInfo> val27 = list3; SubItemToken val28 = ProtoReader.StartSubItem(reader); global::SytaVia.ServerListInfo val29 = Read((global::SytaVia.ServerListInfo)null, reader); ProtoReader.EndSubItem(val28, reader); val27.Add(val29);
                        } while(reader.TryReadFieldHeader(num1));
                        // The property is assigned only when a new list was created, which happens
                        // on the first field-2 run when the object held none.
                        arr1 = (object)arr1 == (object)list3 ? null : list3;
                        if(arr1 != default(global::System.Collections.Generic.List<global::SytaVia.ServerListInfo>)) { @obj.ServerListInfo = arr1; }
                    }
                    break;
                }
            }
            // Guarantees a non-null result even when the message carried neither a group name nor
            // any server entries.
            if(obj == null) { global::SytaVia.ServerCommonInfo bind37 = new global::SytaVia.ServerCommonInfo(); ProtoReader.NoteObject(bind37, reader); obj = bind37; }
            return obj;
        }
    };
