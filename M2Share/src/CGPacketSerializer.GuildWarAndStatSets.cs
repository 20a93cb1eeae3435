/*
 * Reads and writes a group of SytaVia message types with protobuf-net. Each one is a static Read
 * or Write overload on the partial CGPacketSerializer type model. Each Write first checks the
 * exact runtime type, then emits every member that is not at its default value as a field header
 * followed by the value. Each Read loops over field headers until the reader reports the end of
 * the current message, creates the target object on the first field it meets, and skips field
 * numbers it does not know. Nested messages and dictionary entries sit between a StartSubItem and
 * EndSubItem pair, which must stay balanced around the overload called for the inner value.
 * GuildWarInfoData carries its MyGuildWarInfoData subtype in field 1360, and SharedBonusStatSet
 * stores four int-keyed dictionaries as repeated entry fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using SytaVia;
    public sealed partial class CGPacketSerializer : TypeModel
    {
        /// <summary>
        /// Merges fields from the current message into obj, or into a new instance when obj is
        /// null. A field that is absent from the input leaves that property unchanged, so passing
        /// an existing object overwrites only what the stream carries.
        /// </summary>
        private static SytaVia.PhoneNumberUserData Read(SytaVia.PhoneNumberUserData obj, ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop. A positive value is the field number that picks the case below.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // Every case repeats this creation step, so the instance exists before the
                        // first assignment whichever field arrives first. NoteObject registers the
                        // new instance with the reader before any of its fields are filled.
                        if (obj == null)
                        {
                            SytaVia.PhoneNumberUserData use1 = new SytaVia.PhoneNumberUserData();
                            ProtoReader.NoteObject(use1, reader);
                            obj = use1;
                        }
                        int read2 = reader.ReadInt32();
                        obj.CountryCode = read2;
                        break;
                    case 2:
                        if (obj == null)
                        {
                            SytaVia.PhoneNumberUserData use2 = new SytaVia.PhoneNumberUserData();
                            ProtoReader.NoteObject(use2, reader);
                            obj = use2;
                        }
                        int read1 = reader.ReadInt32();
                        obj.EventId = read1;
                        break;
                    case 3:
                        if (obj == null)
                        {
                            SytaVia.PhoneNumberUserData use3 = new SytaVia.PhoneNumberUserData();
                            ProtoReader.NoteObject(use3, reader);
                            obj = use3;
                        }
                        string read3 = reader.ReadString();
                        // A null result leaves the existing PhoneNumber in place rather than
                        // clearing it.
                        if (read3 != null)
                        {
                            obj.PhoneNumber = read3;
                        }
                        break;
                    case 4:
                        if (obj == null)
                        {
                            SytaVia.PhoneNumberUserData use4 = new SytaVia.PhoneNumberUserData();
                            ProtoReader.NoteObject(use4, reader);
                            obj = use4;
                        }
                        // Field 4 goes through BclHelpers, so it uses that helper's DateTime
                        // encoding rather than a plain varint.
                        DateTime read4 = BclHelpers.ReadDateTime(reader);
                        obj.UpdateTime = read4;
                        break;
                    // SkipField consumes unknown field numbers so the reader stays aligned with
                    // the next header; their data is dropped, not kept on the object.
                    default:
                        if (obj == null)
                        {
                            SytaVia.PhoneNumberUserData use5 = new SytaVia.PhoneNumberUserData();
                            ProtoReader.NoteObject(use5, reader);
                            obj = use5;
                        }
                        reader.SkipField();
                        break;
                }
            }
            // An empty message never enters the loop, so this still returns a new default instance
            // instead of null.
            if (obj == null)
            {
                SytaVia.PhoneNumberUserData use6 = new SytaVia.PhoneNumberUserData();
                ProtoReader.NoteObject(use6, reader);
                obj = use6;
            }
            return obj;
        }
        /// <summary>
        /// Writes GuildId as field 1 and Tier as field 2, each as a varint and each only when
        /// non-zero. An object with both at zero produces an empty message, which Read turns back
        /// into a default instance.
        /// </summary>
        private static void Write(SytaVia.PickGuildWarData obj, ProtoWriter writer)
		{
            // Only the exact type is accepted; a subclass instance throws here, because this
            // writer emits no subtype field for PickGuildWarData.
            if (obj.GetType() != typeof(SytaVia.PickGuildWarData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.PickGuildWarData), obj.GetType());
            }
            // Example: GuildId 5 writes the header byte 0x08 (field 1 shifted left by three, wire
            // type 0), then the byte 0x05.
            long num1 = obj.GuildId;
            if (num1 != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(num1, writer);
            }
            // Example: Tier 3 writes the header byte 0x10 followed by 0x03. Tier 200 needs two
            // varint bytes, 0xC8 0x01, because only seven bits fit in each byte.
            byte num2 = obj.Tier;
            if (num2 != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteByte(num2, writer);
            }
		}
        /// <summary>
        /// Reads GuildId from field 1 and Tier from field 2 into obj or into a new instance, and
        /// skips any other field number.
        /// </summary>
        private static SytaVia.PickGuildWarData Read(SytaVia.PickGuildWarData obj, ProtoReader reader)
		{
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            SytaVia.PickGuildWarData use1 = new SytaVia.PickGuildWarData();
                            ProtoReader.NoteObject(use1, reader);
                            obj = use1;
                        }
                        long read2 = reader.ReadInt64();
                        obj.GuildId = read2;
                        break;
                    case 2:
                        if (obj == null)
                        {
                            SytaVia.PickGuildWarData use2 = new SytaVia.PickGuildWarData();
                            ProtoReader.NoteObject(use2, reader);
                            obj = use2;
                        }
                        byte read1 = reader.ReadByte();
                        obj.Tier = read1;
                        break;
                    default:
                        if (obj == null)
                        {
                            SytaVia.PickGuildWarData use3 = new SytaVia.PickGuildWarData();
                            ProtoReader.NoteObject(use3, reader);
                            obj = use3;
                        }
                        reader.SkipField();
                        break;
                }
            }
            if (obj == null)
            {
                SytaVia.PickGuildWarData use4 = new SytaVia.PickGuildWarData();
                ProtoReader.NoteObject(use4, reader);
                obj = use4;
            }
            return obj;
		}
        /// <summary>
        /// Writes the subtype part first, then base fields 1 to 5, omitting each that is null or
        /// zero. For a MyGuildWarInfoData the derived members travel inside field 1360 as a nested
        /// message; any other subclass throws.
        /// </summary>
        private static void Write(SytaVia.GuildWarInfoData obj, ProtoWriter writer)
		{
            SytaVia.MyGuildWarInfoData obj2 = obj as SytaVia.MyGuildWarInfoData;
            // Field 1360 is written ahead of the base fields, so Read meets it while obj is still
            // null and creates the derived type directly, without taking the merge path.
            if (obj is SytaVia.MyGuildWarInfoData)
            {
                // Field 1360 with the length-prefixed String wire type gives the header value 1360
                // << 3 | 2 = 10882, which is encoded as the two bytes 0x82 0x55.
                ProtoWriter.WriteFieldHeader(1360, WireType.String, writer);
                // The token from StartSubItem must go to the matching EndSubItem, which completes
                // the length prefix of the nested message.
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(obj2, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            else
            {
                if (obj.GetType() != typeof(SytaVia.GuildWarInfoData))
                {
                    TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.GuildWarInfoData), obj.GetType());
                }
            }
            // A null Emblem is omitted; a non-null one is written as a length-prefixed nested
            // message under field 1.
            SytaVia.GuildEmblem val1 = obj.Emblem;
            if (val1 != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token1 = ProtoWriter.StartSubItem(val1, writer);
                Write(val1, writer);
                ProtoWriter.EndSubItem(token1, writer);
            }
            long num1 = obj.GuildId;
            if (num1 != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt64(num1, writer);
            }
            string text1 = obj.GuildName;
            if (text1 != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(text1, writer);
            }
            // GuildWarPoint and Rank are plain int32 varints, so zero takes no bytes and a
            // negative value takes ten bytes on the wire.
            int num2 = obj.GuildWarPoint;
            if (num2 != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num2, writer);
            }
            int num3 = obj.Rank;
            if (num3 != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num3, writer);
            }
		}
        /// <summary>
        /// Builds a GuildWarInfoData, or a MyGuildWarInfoData when field 1360 appears. The returned
        /// object's runtime type can therefore differ from the type of the obj passed in.
        /// </summary>
        private static SytaVia.GuildWarInfoData Read(SytaVia.GuildWarInfoData obj, ProtoReader reader)
		{
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            SytaVia.GuildWarInfoData use1 = new SytaVia.GuildWarInfoData();
                            ProtoReader.NoteObject(use1, reader);
                            obj = use1;
                        }
                        // The current Emblem, possibly null, is passed to the GuildEmblem Read, so
                        // a repeated field 1 merges into the existing emblem instead of replacing
                        // it.
                        SytaVia.GuildEmblem val1 = obj.Emblem;
                        SubItemToken token1 = ProtoReader.StartSubItem(reader);
                        SytaVia.GuildEmblem val2 = Read(val1, reader);
                        ProtoReader.EndSubItem(token1, reader);
                        SytaVia.GuildEmblem val3 = val2;
                        // Only a non-null result is assigned, so this field never clears the
                        // property.
                        if (val3 != null)
                        {
                            obj.Emblem = val3;
                        }
                        break;
                    case 2:
                        if (obj == null)
                        {
                            SytaVia.GuildWarInfoData use2 = new SytaVia.GuildWarInfoData();
                            ProtoReader.NoteObject(use2, reader);
                            obj = use2;
                        }
                        long read5 = reader.ReadInt64();
                        obj.GuildId = read5;
                        break;
                    case 3:
                        if (obj == null)
                        {
                            SytaVia.GuildWarInfoData use3 = new SytaVia.GuildWarInfoData();
                            ProtoReader.NoteObject(use3, reader);
                            obj = use3;
                        }
                        string read1 = reader.ReadString();
                        if (read1 != null)
                        {
                            obj.GuildName = read1;
                        }
                        break;
                    case 4:
                        if (obj == null)
                        {
                            SytaVia.GuildWarInfoData use4 = new SytaVia.GuildWarInfoData();
                            ProtoReader.NoteObject(use4, reader);
                            obj = use4;
                        }
                        int read4 = reader.ReadInt32();
                        obj.GuildWarPoint = read4;
                        break;
                    case 5:
                        if (obj == null)
                        {
                            SytaVia.GuildWarInfoData use5 = new SytaVia.GuildWarInfoData();
                            ProtoReader.NoteObject(use5, reader);
                            obj = use5;
                        }
                        int read3 = reader.ReadInt32();
                        obj.Rank = read3;
                        break;
                    case 1360:
                        // If base fields have already built a plain GuildWarInfoData, Merge
                        // carries its values over to a new MyGuildWarInfoData, so they survive the
                        // change of type. An obj that already has the derived type is read into
                        // directly.
                        if (obj != null && !(obj is SytaVia.MyGuildWarInfoData))
                        {
                            ProtoReader mergeReader = reader;
                            SytaVia.GuildWarInfoData use6 = obj;
                            SytaVia.MyGuildWarInfoData use7 = new SytaVia.MyGuildWarInfoData();
                            ProtoReader.NoteObject(use7, reader);
                            obj = (SytaVia.GuildWarInfoData)ProtoReader.Merge(mergeReader, use6, use7);
                        }
                        // When obj is still null, the cast yields null and the derived Read
                        // creates the instance itself. From then on obj has the derived type, so
                        // later base-field cases assign to it without creating anything new.
                        SytaVia.MyGuildWarInfoData val4 = (SytaVia.MyGuildWarInfoData)obj;
                        SubItemToken token2 = ProtoReader.StartSubItem(reader);
                        // Reads the nested sub-item's own fields into the derived part; the outer
                        // loop then continues with the remaining base fields of the outer message.
                        SytaVia.MyGuildWarInfoData val5 = Read(val4, reader);
                        ProtoReader.EndSubItem(token2, reader);
                        obj = val5;
                        break;
                    default:
                        if (obj == null)
                        {
                            SytaVia.GuildWarInfoData use8 = new SytaVia.GuildWarInfoData();
                            ProtoReader.NoteObject(use8, reader);
                            obj = use8;
                        }
                        reader.SkipField();
                        break;
                }
            }
            // A message with no fields at all, including no field 1360, gives a plain
            // GuildWarInfoData.
            if (obj == null)
            {
                SytaVia.GuildWarInfoData use9 = new SytaVia.GuildWarInfoData();
                ProtoReader.NoteObject(use9, reader);
                obj = use9;
            }
            return obj;
		}
        /// <summary>
        /// Writes the derived-only members as fields 1 to 5 of the message nested in field 1360. It
        /// omits zero counts, a null MasterName and a zero PlaceId or Tier; the base fields come
        /// from the GuildWarInfoData overload, not from here.
        /// </summary>
        private static void Write(SytaVia.MyGuildWarInfoData obj, ProtoWriter writer)
		{
            // The GuildWarInfoData writer calls this after its own subtype test, so this check
            // rejects only types that derive further from MyGuildWarInfoData.
            if (obj.GetType() != typeof(SytaVia.MyGuildWarInfoData))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.MyGuildWarInfoData), obj.GetType());
            }
            int num1 = obj.CurrentGuildMemberCount;
            if (num1 != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num1, writer);
            }
            string text1 = obj.MasterName;
            if (text1 != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(text1, writer);
            }
            int num2 = obj.MaxGuildMemberCount;
            if (num2 != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num2, writer);
            }
            byte num3 = obj.PlaceId;
            if (num3 != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteByte(num3, writer);
            }
            byte num4 = obj.Tier;
            if (num4 != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteByte(num4, writer);
            }
		}
        /// <summary>
        /// Reads fields 1 to 5 of the nested sub-item. These numbers are local to the sub-item, so
        /// field 1 here is CurrentGuildMemberCount, not the base type's Emblem.
        /// </summary>
        private static SytaVia.MyGuildWarInfoData Read(SytaVia.MyGuildWarInfoData obj, ProtoReader reader)
		{
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            SytaVia.MyGuildWarInfoData use1 = new SytaVia.MyGuildWarInfoData();
                            ProtoReader.NoteObject(use1, reader);
                            obj = use1;
                        }
                        int read6 = reader.ReadInt32();
                        obj.CurrentGuildMemberCount = read6;
                        break;
                    case 2:
                        if (obj == null)
                        {
                            SytaVia.MyGuildWarInfoData use2 = new SytaVia.MyGuildWarInfoData();
                            ProtoReader.NoteObject(use2, reader);
                            obj = use2;
                        }
                        // As with the other strings in this document, a null read leaves
                        // MasterName unchanged instead of clearing it.
                        string read1 = reader.ReadString();
                        if (read1 != null)
                        {
                            obj.MasterName = read1;
                        }
                        break;
                    case 3:
                        if (obj == null)
                        {
                            SytaVia.MyGuildWarInfoData use3 = new SytaVia.MyGuildWarInfoData();
                            ProtoReader.NoteObject(use3, reader);
                            obj = use3;
                        }
                        int read5 = reader.ReadInt32();
                        obj.MaxGuildMemberCount = read5;
                        break;
                    case 4:
                        if (obj == null)
                        {
                            SytaVia.MyGuildWarInfoData use4 = new SytaVia.MyGuildWarInfoData();
                            ProtoReader.NoteObject(use4, reader);
                            obj = use4;
                        }
                        byte read3 = reader.ReadByte();
                        obj.PlaceId = read3;
                        break;
                    case 5:
                        if (obj == null)
                        {
                            SytaVia.MyGuildWarInfoData use5 = new SytaVia.MyGuildWarInfoData();
                            ProtoReader.NoteObject(use5, reader);
                            obj = use5;
                        }
                        byte read2 = reader.ReadByte();
                        obj.Tier = read2;
                        break;
                    default:
                        if (obj == null)
                        {
                            SytaVia.MyGuildWarInfoData use6 = new SytaVia.MyGuildWarInfoData();
                            ProtoReader.NoteObject(use6, reader);
                            obj = use6;
                        }
                        reader.SkipField();
                        break;
                }
            }
            if (obj == null)
            {
                SytaVia.MyGuildWarInfoData use7 = new SytaVia.MyGuildWarInfoData();
                ProtoReader.NoteObject(use7, reader);
                obj = use7;
            }
            return obj;
		}
        /// <summary>
        /// Writes Id as field 1 when non-zero and IsComplete as field 2 only when true, so a zero
        /// Id and a false flag never reach the wire.
        /// </summary>
        private static void Write(SytaVia.ContentsGuide obj, ProtoWriter writer)
		{
            if (obj.GetType() != typeof(SytaVia.ContentsGuide))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.ContentsGuide), obj.GetType());
            }
            int num1 = obj.Id;
            if (num1 != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num1, writer);
            }
            bool flag1 = obj.IsComplete;
            if (flag1)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(flag1, writer);
            }
		}
        /// <summary>
        /// Reads Id and IsComplete into obj or into a new instance. Because a false flag is never
        /// written, a missing field 2 leaves IsComplete at whatever value the instance already
        /// holds.
        /// </summary>
        private static SytaVia.ContentsGuide Read(SytaVia.ContentsGuide obj, ProtoReader reader)
		{
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            SytaVia.ContentsGuide use1 = new SytaVia.ContentsGuide();
                            ProtoReader.NoteObject(use1, reader);
                            obj = use1;
                        }
                        int read1 = reader.ReadInt32();
                        obj.Id = read1;
                        break;
                    case 2:
                        if (obj == null)
                        {
                            SytaVia.ContentsGuide use2 = new SytaVia.ContentsGuide();
                            ProtoReader.NoteObject(use2, reader);
                            obj = use2;
                        }
                        bool read2 = reader.ReadBoolean();
                        obj.IsComplete = read2;
                        break;
                    default:
                        if (obj == null)
                        {
                            SytaVia.ContentsGuide use3 = new SytaVia.ContentsGuide();
                            ProtoReader.NoteObject(use3, reader);
                            obj = use3;
                        }
                        reader.SkipField();
                        break;
                }
            }
            if (obj == null)
            {
                SytaVia.ContentsGuide use4 = new SytaVia.ContentsGuide();
                ProtoReader.NoteObject(use4, reader);
                obj = use4;
            }
            return obj;
		}
        /// <summary>
        /// Accepts only the exact type and then writes nothing, so every UnicodeSkipArray
        /// serializes as an empty message.
        /// </summary>
        private static void Write(SytaVia.UnicodeSkipArray obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(SytaVia.UnicodeSkipArray))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.UnicodeSkipArray), obj.GetType());
            }
        }
        /// <summary>
        /// Cannot create an instance: when obj is null, ThrowCannotCreateInstance throws. This read
        /// therefore succeeds only when the caller supplies an existing object, which comes back
        /// with every incoming field skipped.
        /// </summary>
        private static SytaVia.UnicodeSkipArray Read(SytaVia.UnicodeSkipArray obj, ProtoReader reader)
		{
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // The null check runs for each field as well as after the loop, so a null obj
                // fails at the first field header or, for an empty message, at the end.
                if (obj == null)
                {
                    TypeModel.ThrowCannotCreateInstance(typeof(SytaVia.UnicodeSkipArray));
                    obj = null;
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(SytaVia.UnicodeSkipArray));
                obj = null;
            }
            return obj;
		}
        /// <summary>
        /// Like the UnicodeSkipArray writer, this writes no fields for an exact BoyerMoore and
        /// throws for a subclass.
        /// </summary>
        private static void Write(SytaVia.BoyerMoore obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(SytaVia.BoyerMoore))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BoyerMoore), obj.GetType());
            }
        }
        /// <summary>
        /// Skips every field, and throws through ThrowCannotCreateInstance when obj is null, so it
        /// returns only an object the caller passed in.
        /// </summary>
        private static SytaVia.BoyerMoore Read(SytaVia.BoyerMoore obj, ProtoReader reader)
		{
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    TypeModel.ThrowCannotCreateInstance(typeof(SytaVia.BoyerMoore));
                    obj = null;
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                TypeModel.ThrowCannotCreateInstance(typeof(SytaVia.BoyerMoore));
                obj = null;
            }
            return obj;
		}
        /// <summary>
        /// Writes no fields, so a SharedCountStatSet always travels as an empty message.
        /// </summary>
        private static void Write(SytaVia.SharedCountStatSet obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(SytaVia.SharedCountStatSet))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SharedCountStatSet), obj.GetType());
            }
        }
        /// <summary>
        /// Unlike the two throwing readers above, this one can construct its type, so null input
        /// yields a new default SharedCountStatSet. Every incoming field is skipped.
        /// </summary>
        private static SytaVia.SharedCountStatSet Read(SytaVia.SharedCountStatSet obj, ProtoReader reader)
		{
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    SytaVia.SharedCountStatSet use1 = new SytaVia.SharedCountStatSet();
                    ProtoReader.NoteObject(use1, reader);
                    obj = use1;
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                SytaVia.SharedCountStatSet use2 = new SytaVia.SharedCountStatSet();
                ProtoReader.NoteObject(use2, reader);
                obj = use2;
            }
            return obj;
		}
        /// <summary>
        /// Writes four dictionaries as repeated fields 1 to 4, one length-prefixed entry per
        /// key/value pair, each produced by the KeyValuePair overload of Write. A null dictionary
        /// and an empty one both write nothing, so the two look the same on the wire.
        /// </summary>
        private static void Write(SytaVia.SharedBonusStatSet obj, ProtoWriter writer)
		{
            if (obj.GetType() != typeof(SytaVia.SharedBonusStatSet))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SharedBonusStatSet), obj.GetType());
            }
            Dictionary<int, SytaVia.SharedBonusStat> dictionary1 = obj.AttributeStats;
            if (dictionary1 != null)
            {
                // The struct enumerator is disposed in finally, so it is released even if writing
                // an entry throws. Changing the dictionary during this loop makes MoveNext throw.
                Dictionary<int, SytaVia.SharedBonusStat>.Enumerator enumerator1 = dictionary1.GetEnumerator();
                try
                {
                    while (enumerator1.MoveNext())
                    {
                        KeyValuePair<int, SytaVia.SharedBonusStat> pair1 = enumerator1.Current;
                        // The field header is repeated for every entry: a dictionary with two keys
                        // produces two field-1 entries, in the dictionary's enumeration order.
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        SubItemToken token1 = ProtoWriter.StartSubItem(null, writer);
                        Write(pair1, writer);
                        ProtoWriter.EndSubItem(token1, writer);
                    }
                }
                finally
                {
                    enumerator1.Dispose();
                }
            }
            // ClassStats, RaceStats and RoleStats follow the same pattern under fields 2, 3 and 4.
            Dictionary<int, SytaVia.SharedBonusStat> dictionary2 = obj.ClassStats;
            if (dictionary2 != null)
            {
                Dictionary<int, SytaVia.SharedBonusStat>.Enumerator enumerator2 = dictionary2.GetEnumerator();
                try
                {
                    while (enumerator2.MoveNext())
                    {
                        KeyValuePair<int, SytaVia.SharedBonusStat> pair2 = enumerator2.Current;
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
                        Write(pair2, writer);
                        ProtoWriter.EndSubItem(token2, writer);
                    }
                }
                finally
                {
                    enumerator2.Dispose();
                }
            }
            Dictionary<int, SytaVia.SharedBonusStat> dictionary3 = obj.RaceStats;
            if (dictionary3 != null)
            {
                Dictionary<int, SytaVia.SharedBonusStat>.Enumerator enumerator3 = dictionary3.GetEnumerator();
                try
                {
                    while (enumerator3.MoveNext())
                    {
                        KeyValuePair<int, SytaVia.SharedBonusStat> pair3 = enumerator3.Current;
                        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                        SubItemToken token3 = ProtoWriter.StartSubItem(null, writer);
                        Write(pair3, writer);
                        ProtoWriter.EndSubItem(token3, writer);
                    }
                }
                finally
                {
                    enumerator3.Dispose();
                }
            }
            Dictionary<int, SytaVia.SharedBonusStat> dictionary4 = obj.RoleStats;
            if (dictionary4 != null)
            {
                Dictionary<int, SytaVia.SharedBonusStat>.Enumerator enumerator4 = dictionary4.GetEnumerator();
                try
                {
                    while (enumerator4.MoveNext())
                    {
                        KeyValuePair<int, SytaVia.SharedBonusStat> pair4 = enumerator4.Current;
                        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                        SubItemToken token4 = ProtoWriter.StartSubItem(null, writer);
                        Write(pair4, writer);
                        ProtoWriter.EndSubItem(token4, writer);
                    }
                }
                finally
                {
                    enumerator4.Dispose();
                }
            }
		}
        /// <summary>
        /// Rebuilds the four dictionaries from repeated entry fields. It adds into the dictionary
        /// already on obj when there is one, and assigns a new dictionary only when the property
        /// was null.
        /// </summary>
        private static SytaVia.SharedBonusStatSet Read(SytaVia.SharedBonusStatSet obj, ProtoReader reader)
		{
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            SytaVia.SharedBonusStatSet use1 = new SytaVia.SharedBonusStatSet();
                            ProtoReader.NoteObject(use1, reader);
                            obj = use1;
                        }
                        // dictionary1_ keeps the original reference, so after the loop the code
                        // can tell whether a new dictionary was created and needs assigning.
                        Dictionary<int, SytaVia.SharedBonusStat> dictionary1 = obj.AttributeStats;
                        Dictionary<int, SytaVia.SharedBonusStat> dictionary1_ = dictionary1;
                        if (dictionary1 == null)
                        {
                            dictionary1 = new Dictionary<int, SytaVia.SharedBonusStat>();
                        }
                        // The field number is saved so that TryReadFieldHeader below consumes a
                        // following header only when it has the same number. Consecutive entries
                        // are read in this one loop; a header with a different number falls back
                        // to the outer switch.
                        int num1 = reader.FieldNumber;
                        do
                        {
                            // dictionary1_clone is another name for the same dictionary, not a
                            // copy. Entries go in through ICollection.Add, which throws on a
                            // duplicate key, so two entries with the same int key fail the read
                            // rather than the later one winning.
                            Dictionary<int, SytaVia.SharedBonusStat> dictionary1_clone = dictionary1;
                            KeyValuePair<int, SytaVia.SharedBonusStat> val1 = default(KeyValuePair<int, SytaVia.SharedBonusStat>);
                            KeyValuePair<int, SytaVia.SharedBonusStat> empty1 = val1;
                            SubItemToken token1 = ProtoReader.StartSubItem(reader);
                            // Each entry starts from a default pair and is read as its own
                            // sub-item; the StartSubItem and EndSubItem calls bracket exactly one
                            // entry.
                            KeyValuePair<int, SytaVia.SharedBonusStat> pair1 = Read(empty1, reader);
                            ProtoReader.EndSubItem(token1, reader);
                            ((ICollection<KeyValuePair<int, SytaVia.SharedBonusStat>>)dictionary1_clone).Add(pair1);
                        }
                        while (reader.TryReadFieldHeader(num1));
                        // Example: if AttributeStats was null, a new dictionary is made and
                        // assigned below. If it already held one, entries were added in place and
                        // the null here skips a redundant assignment. Entries arriving as fields
                        // 1, 1, 2, 1 take two passes through this case, and the second pass finds
                        // the property set and adds to it.
                        dictionary1 = (dictionary1 != dictionary1_ ? dictionary1 : null);
                        if (dictionary1 != null)
                        {
                            obj.AttributeStats = dictionary1;
                            break;
                        }
                        break;
                    case 2:
                        if (obj == null)
                        {
                            SytaVia.SharedBonusStatSet use1 = new SytaVia.SharedBonusStatSet();
                            ProtoReader.NoteObject(use1, reader);
                            obj = use1;
                        }
                        // ClassStats uses the same steps as field 1: reuse or create the
                        // dictionary, read the consecutive field-2 entries, and assign only a
                        // newly created dictionary.
                        Dictionary<int, SytaVia.SharedBonusStat> dictionary2 = obj.ClassStats;
                        Dictionary<int, SytaVia.SharedBonusStat> dictionary2_ = dictionary2;
                        if (dictionary2 == null)
                        {
                            dictionary2 = new Dictionary<int, SytaVia.SharedBonusStat>();
                        }
                        int num2 = reader.FieldNumber;
                        do
                        {
                            Dictionary<int, SytaVia.SharedBonusStat> dictionary2_clone = dictionary2;
                            KeyValuePair<int, SytaVia.SharedBonusStat> val2 = default(KeyValuePair<int, SytaVia.SharedBonusStat>);
                            KeyValuePair<int, SytaVia.SharedBonusStat> empty2 = val2;
                            SubItemToken token2 = ProtoReader.StartSubItem(reader);
                            KeyValuePair<int, SytaVia.SharedBonusStat> pair2 = Read(empty2, reader);
                            ProtoReader.EndSubItem(token2, reader);
                            ((ICollection<KeyValuePair<int, SytaVia.SharedBonusStat>>)dictionary2_clone).Add(pair2);
                        }
                        while (reader.TryReadFieldHeader(num2));
                        dictionary2 = (dictionary2 != dictionary2_ ? dictionary2 : null);
                        if (dictionary2 != null)
                        {
                            obj.ClassStats = dictionary2;
                            break;
                        }
                        break;
                    case 3:
                        if (obj == null)
                        {
                            SytaVia.SharedBonusStatSet use1 = new SytaVia.SharedBonusStatSet();
                            ProtoReader.NoteObject(use1, reader);
                            obj = use1;
                        }
                        // RaceStats follows the same reuse-or-create rule for field 3, including
                        // the throw on a duplicate key.
                        Dictionary<int, SytaVia.SharedBonusStat> dictionary3 = obj.RaceStats;
                        Dictionary<int, SytaVia.SharedBonusStat> dictionary3_ = dictionary3;
                        if (dictionary3 == null)
                        {
                            dictionary3 = new Dictionary<int, SytaVia.SharedBonusStat>();
                        }
                        int num3 = reader.FieldNumber;
                        do
                        {
                            Dictionary<int, SytaVia.SharedBonusStat> dictionary3_clone = dictionary3;
                            KeyValuePair<int, SytaVia.SharedBonusStat> val3 = default(KeyValuePair<int, SytaVia.SharedBonusStat>);
                            KeyValuePair<int, SytaVia.SharedBonusStat> empty3 = val3;
                            SubItemToken token3 = ProtoReader.StartSubItem(reader);
                            KeyValuePair<int, SytaVia.SharedBonusStat> pair3 = Read(empty3, reader);
                            ProtoReader.EndSubItem(token3, reader);
                            ((ICollection<KeyValuePair<int, SytaVia.SharedBonusStat>>)dictionary3_clone).Add(pair3);
                        }
                        while (reader.TryReadFieldHeader(num3));
                        dictionary3 = (dictionary3 != dictionary3_ ? dictionary3 : null);
                        if (dictionary3 != null)
                        {
                            obj.RaceStats = dictionary3;
                            break;
                        }
                        break;
                    case 4:
                        if (obj == null)
                        {
                            SytaVia.SharedBonusStatSet use1 = new SytaVia.SharedBonusStatSet();
                            ProtoReader.NoteObject(use1, reader);
                            obj = use1;
                        }
                        // RoleStats follows the same rule for field 4; entries for it that arrive
                        // in separate runs accumulate in one dictionary.
                        Dictionary<int, SytaVia.SharedBonusStat> dictionary4 = obj.RoleStats;
                        Dictionary<int, SytaVia.SharedBonusStat> dictionary4_ = dictionary4;
                        if (dictionary4 == null)
                        {
                            dictionary4 = new Dictionary<int, SytaVia.SharedBonusStat>();
                        }
                        int num4 = reader.FieldNumber;
                        do
                        {
                            Dictionary<int, SytaVia.SharedBonusStat> dictionary4_clone = dictionary4;
                            KeyValuePair<int, SytaVia.SharedBonusStat> val4 = default(KeyValuePair<int, SytaVia.SharedBonusStat>);
                            KeyValuePair<int, SytaVia.SharedBonusStat> empty4 = val4;
                            SubItemToken token4 = ProtoReader.StartSubItem(reader);
                            KeyValuePair<int, SytaVia.SharedBonusStat> pair4 = Read(empty4, reader);
                            ProtoReader.EndSubItem(token4, reader);
                            ((ICollection<KeyValuePair<int, SytaVia.SharedBonusStat>>)dictionary4_clone).Add(pair4);
                        }
                        while (reader.TryReadFieldHeader(num4));
                        dictionary4 = (dictionary4 != dictionary4_ ? dictionary4 : null);
                        if (dictionary4 != null)
                        {
                            obj.RoleStats = dictionary4;
                            break;
                        }
                        break;
                    // Unknown field numbers are skipped, so entries under any number other than 1
                    // to 4 are lost.
                    default:
                        if (obj == null)
                        {
                            SytaVia.SharedBonusStatSet use2 = new SytaVia.SharedBonusStatSet();
                            ProtoReader.NoteObject(use2, reader);
                            obj = use2;
                        }
                        reader.SkipField();
                        break;
                }
            }
            // An empty message yields a new instance whose dictionaries are left as the type
            // itself initializes them.
            if (obj == null)
            {
                SytaVia.SharedBonusStatSet use3 = new SytaVia.SharedBonusStatSet();
                ProtoReader.NoteObject(use3, reader);
                obj = use3;
            }
            return obj;
		}
    }
