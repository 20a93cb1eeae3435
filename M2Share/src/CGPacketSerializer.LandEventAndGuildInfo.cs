/*
 * Encodes and decodes land-event stage, event, guild emblem, guild info and guild member records
 * in protocol buffer form, using protobuf-net's ProtoWriter and ProtoReader directly instead of
 * reflection. The Write and Read overloads for a type use the same field numbers. Write leaves out
 * any field whose value is zero, null or the enum default, except DateTime fields, which it always
 * writes. Nested messages (SimplePcData inside a land-event stage, GuildEmblem inside guild info)
 * are framed with StartSubItem/EndSubItem and handled by a recursive call to the overload for that
 * type. Read loops over field headers until the current message ends, creates and registers the
 * target only when it first needs it, merges into an instance that is passed in, and skips unknown
 * fields. The only state the methods share is the writer or reader passed to them.
 */
using M2Share;
    using SytaVia;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System;

    public sealed partial class CGPacketSerializer : TypeModel
    {
        /// <summary>
        /// Writes fields 1 to 10 of a land-event stage in ascending order. It writes only field
        /// content, with no outer length or terminator, so the caller must already be positioned
        /// inside an open message or sub-item. value must be non-null, because the first statement
        /// calls GetType on it and that throws NullReferenceException on null.
        /// </summary>
        private static void Write(LandEventStageCln value, ProtoWriter writer)
        {
            // Only the exact type is accepted. A derived instance would carry members this method
            // does not know about, so it is rejected with an exception rather than serialized
            // partially.
            if (value.GetType() != typeof(LandEventStageCln))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(LandEventStageCln), value.GetType());
            }
            // Clear is written only when true. A false value produces no bytes at all, so a reader
            // cannot tell false apart from an absent field. A fresh instance reads it back as
            // false, and a merged instance keeps its old value.
            bool clear = value.Clear;
            if(clear)
            { 
             ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
             ProtoWriter.WriteBoolean(clear, writer);  
            }

            // A ClearCount of zero is skipped. Under the Variant wire type, protobuf encodes a
            // negative int32 sign-extended to ten bytes, so negative counts cost far more space
            // than small positive ones.
            int clearCount = value.ClearCount;
            if (clearCount != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(clearCount, writer);
            }
            // CreateTime and ExpiredTime have no default check, so fields 3 and 4 are emitted for
            // every stage, even for DateTime's default value. BclHelpers encodes a DateTime as its
            // own small length-delimited message, which is why the header uses WireType.String.
            DateTime now = value.CreateTime;
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            BclHelpers.WriteDateTime(now, writer);
            DateTime time = value.ExpiredTime;
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            BclHelpers.WriteDateTime(time, writer);
            // A byte goes on the wire as a varint. For example, a level of 5 is written as header
            // 0x28 (field 5 shifted left three bits, with wire type 0) followed by the single byte
            // 0x05.
            byte landEventLevel = value.LandEventLevel;
            if (landEventLevel != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteByte(landEventLevel, writer);
            }
            // LandId and Sequence are 64-bit varints, and each is skipped at zero. A value below
            // 128 takes one byte after the header, while larger values take up to ten.
            long landId = value.LandId;
            if (landId != 0)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt64(landId, writer);
            }
            long sequence = value.Sequence;
            if (sequence != 0)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoWriter.WriteInt64(sequence, writer);
            }

            // The nested player data is length-prefixed. StartSubItem opens the frame, the
            // SimplePcData overload of Write fills it, and EndSubItem closes it and settles the
            // length. The header byte for field 8 with wire type 2 is 0x42. A null reference
            // writes nothing, so a reader merging into an existing stage keeps the SimplePcData it
            // already had.
            SimplePcData simpleData = value.SimplePcData;
            if (simpleData != null)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(simpleData, writer);
                Write(simpleData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // TableId is skipped at zero, the same as the other integer fields.
            int tableId = value.TableId;
            if (tableId != 0)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteInt32(tableId, writer);
            }
            // The enum is compared with its default, numeric 0, and is written as its underlying
            // int. A stage whose Type is the zero member therefore sends no field 10, and a fresh
            // read gives back that same zero member.
            LandEventStageType type = value.Type;
            if (type != default(LandEventStageType))
            {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int) type, writer);
            }
        }

        /// <summary>
        /// Reads a land-event stage until ReadFieldHeader returns 0, which marks the end of the
        /// current message or sub-item. value may be null, in which case an instance is created. If
        /// it is non-null, the fields that are read overwrite it and all others keep their current
        /// values. Wire order does not matter. A field that appears twice ends up holding the last
        /// value read.
        /// </summary>
        private static LandEventStageCln Read(LandEventStageCln value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                bool clear;
                // Each test uses an empty then-block so that a non-matching field falls through to
                // the next number, and every matching branch ends in continue. Adding a field
                // means adding one more block of the same shape before the unknown-field fallback.
                if (field != 1)
                {
                }
                else
                {
                    // The instance is created only when the first field arrives. NoteObject
                    // registers it with the reader before any member is set, so protobuf-net's
                    // object tracking sees the same instance that is returned.
                    if (value == null)
                    {
                        LandEventStageCln created = new LandEventStageCln();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Because Write never sends false, in practice this branch only sets Clear to
                    // true unless the peer encodes differently.
                    clear = reader.ReadBoolean();
                    value.Clear = clear;
                    continue;
                }
                int intValue;
                if (field != 2)
                {
                }
                else
                {
                    if (value == null)
                    {
                        LandEventStageCln created = new LandEventStageCln();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    intValue = reader.ReadInt32();
                    value.ClearCount = intValue;
                    continue;
                }
                // The local time is reused by fields 3 and 4. It is only a holder between reading
                // the value and assigning it.
                DateTime time;
                if (field != 3)
                {
                }
                else
                {
                    if (value == null)
                    {
                        LandEventStageCln created = new LandEventStageCln();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // ReadDateTime consumes the length-delimited DateTime message that
                    // BclHelpers.WriteDateTime produced on the writing side.
                    time = BclHelpers.ReadDateTime(reader);
                    value.CreateTime = time;
                    continue;
                }
                if (field != 4)
                {
                }
                else
                {
                    if (value == null)
                    {
                        LandEventStageCln created = new LandEventStageCln();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    time = BclHelpers.ReadDateTime(reader);
                    value.ExpiredTime = time;
                    continue;
                }
                byte byteValue;
                if (field != 5)
                {
                }
                else
                {
                    if (value == null)
                    {
                        LandEventStageCln created = new LandEventStageCln();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // The varint is read back as a byte, matching WriteByte in the Write overload.
                    byteValue = reader.ReadByte();
                    value.LandEventLevel = byteValue;
                    continue;
                }
                long longValue;
                if (field != 6)
                {
                }
                else
                {
                    if (value == null)
                    {
                        LandEventStageCln created = new LandEventStageCln();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    longValue = reader.ReadInt64();
                    value.LandId = longValue;
                    continue;
                }
                if (field != 7)
                {
                }
                else
                {
                    if (value == null)
                    {
                        LandEventStageCln created = new LandEventStageCln();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    longValue = reader.ReadInt64();
                    value.Sequence = longValue;
                    continue;
                }
                if (field != 8)
                {
                }
                else
                {
                    // Field 8 passes the current SimplePcData, possibly null, into the nested
                    // read, so the incoming data merges into an existing object instead of
                    // replacing it. The sub-item token has to be ended before the loop continues,
                    // or the outer reader would not be positioned after the nested bytes.
                    if (value == null)
                    {
                        LandEventStageCln created = new LandEventStageCln();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                   
                        SimplePcData simpleData = value.SimplePcData;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        SimplePcData readData = Read(simpleData, reader);
                        ProtoReader.EndSubItem(token, reader);
                        SimplePcData result = readData;
                        // The property is assigned only when the nested read returns something, so
                        // a null result cannot wipe out data that is already there.
                        if (result != null)
                        {
                            value.SimplePcData = result;
                        }
                    
                    continue;
                }
                if (field != 9)
                {
                }
                else
                {
                    if (value == null)
                    {
                        LandEventStageCln created = new LandEventStageCln();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    intValue = reader.ReadInt32();
                    value.TableId = intValue;
                    continue;
                }
                if (field != 10)
                {
                }
                else
                {
                    if (value == null)
                    {
                        LandEventStageCln created = new LandEventStageCln();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Casting an int to an enum does not check it, so a number with no named
                    // member is stored unchanged in Type.
                    LandEventStageType type = (LandEventStageType) reader.ReadInt32();
                    value.Type = type;
                    continue;
                }
                // An unrecognised field still causes the instance to be created. A message that
                // holds only unknown fields therefore returns a fresh stage, and SkipField then
                // uses the header's wire type to step past that field's payload.
                if (value == null)
                {
                    LandEventStageCln created = new LandEventStageCln();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                reader.SkipField();
            }
            // An empty message, one whose first header is already 0, ends here, so the method
            // never returns null.
            if (value == null)
            {
                LandEventStageCln created = new LandEventStageCln();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes an event record as three fields. EndTime is always written, while EventId and
        /// EventSpotId are left out when they are zero.
        /// </summary>
        private static void Write(EventData value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(EventData))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(EventData), value.GetType());
            }
            // The local now holds EndTime, not the current time. Field 1 has no default check, so
            // it is present in every encoded event.
            DateTime now = value.EndTime;
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            BclHelpers.WriteDateTime(now, writer);
            int eventId = value.EventId;
            if (eventId != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(eventId, writer);
            }
            // Reading an encoded event into an existing instance leaves EventSpotId untouched if
            // the sender had 0, because nothing is sent for it.
            int eventSpotId = value.EventSpotId;
            if (eventSpotId != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(eventSpotId, writer);
            }
        }

        /// <summary>
        /// Decodes fields 1 to 3 of an event with the same lazy-create, merge and skip-unknown loop
        /// as the other Read overloads, and always returns an instance.
        /// </summary>
        private static EventData Read(EventData value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                DateTime time;
                if (field != 1)
                {
                }
                else
                {
                    if (value == null)
                    {
                        EventData created = new EventData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // The DateTime sub-message is read in full here. Its bytes are never passed to
                    // SkipField.
                    time = BclHelpers.ReadDateTime(reader);
                    value.EndTime = time;
                    continue;
                }
                int intValue;
                if (field != 2)
                {
                }
                else
                {
                    if (value == null)
                    {
                        EventData created = new EventData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // EventId and EventSpotId share the local intValue, and each assignment
                    // overwrites whatever the property held.
                    intValue = reader.ReadInt32();
                    value.EventId = intValue;
                    continue;
                }
                if (field != 3)
                {
                }
                else
                {
                    if (value == null)
                    {
                        EventData created = new EventData();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    intValue = reader.ReadInt32();
                    value.EventSpotId = intValue;
                    continue;
                }
                // Fields numbered above 3 are not matched by any test, so they are skipped after
                // the instance is created.
                if (value == null)
                {
                    EventData created = new EventData();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                reader.SkipField();
            }
            // Reached when the event message held no fields at all, so a new default EventData is
            // returned.
            if (value == null)
            {
                EventData created = new EventData();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the eight byte-valued emblem parts as fields 1 to 8. Field numbers follow the
        /// name order (BackgroundBlue 1, BackgroundGreen 2, BackgroundRed 3, FormId 4, SymbolBlue
        /// 5, and so on), not red-green-blue order, and must match the Read overload exactly. For
        /// example, an emblem with only BackgroundGreen = 200 encodes as 0x10 0xC8 0x01.
        /// </summary>
        private static void Write(GuildEmblem value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(GuildEmblem))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GuildEmblem), value.GetType());
            }
            // Every emblem field is skipped at 0. An all-zero emblem therefore writes no bytes,
            // and its enclosing frame has length zero.
            byte backgroundBlue = value.BackgroundBlue;
            if (backgroundBlue != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteByte(backgroundBlue, writer);
            }
            byte backgroundGreen = value.BackgroundGreen;
            if (backgroundGreen != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteByte(backgroundGreen, writer);
            }
            byte backgroundRed = value.BackgroundRed;
            if (backgroundRed != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteByte(backgroundRed, writer);
            }
            // FormId is a single byte, so it carries values 0 to 255 and takes two bytes as a
            // varint above 127.
            byte formId = value.FormId;
            if (formId != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteByte(formId, writer);
            }
            byte symbolBlue = value.SymbolBlue;
            if (symbolBlue != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteByte(symbolBlue, writer);
            }
            byte symbolGreen = value.SymbolGreen;
            if (symbolGreen != 0)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteByte(symbolGreen, writer);
            }
            // SymbolId sits between SymbolGreen and SymbolRed in field numbering, at field 7.
            byte symbolId = value.SymbolId;
            if (symbolId != 0)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoWriter.WriteByte(symbolId, writer);
            }
            byte symbolRed = value.SymbolRed;
            if (symbolRed != 0)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteByte(symbolRed, writer);
            }
        }

        /// <summary>
        /// Decodes the eight emblem bytes and merges them into value when one is given. Because of
        /// the final null check, a zero-length frame still produces a new GuildEmblem, which lets a
        /// non-null Emblem survive the trip inside GuildInfo.
        /// </summary>
        private static GuildEmblem Read(GuildEmblem value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                byte byteValue;
                if (field != 1)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildEmblem created = new GuildEmblem();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // The local byteValue is shared by all eight branches and holds the value only
                    // between reading and assignment.
                    byteValue = reader.ReadByte();
                    value.BackgroundBlue = byteValue;
                    continue;
                }
                if (field != 2)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildEmblem created = new GuildEmblem();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    byteValue = reader.ReadByte();
                    value.BackgroundGreen = byteValue;
                    continue;
                }
                if (field != 3)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildEmblem created = new GuildEmblem();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    byteValue = reader.ReadByte();
                    value.BackgroundRed = byteValue;
                    continue;
                }
                if (field != 4)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildEmblem created = new GuildEmblem();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Field 4 maps to FormId, which is the one non-colour part between the
                    // background and symbol groups.
                    byteValue = reader.ReadByte();
                    value.FormId = byteValue;
                    continue;
                }
                if (field != 5)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildEmblem created = new GuildEmblem();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    byteValue = reader.ReadByte();
                    value.SymbolBlue = byteValue;
                    continue;
                }
                if (field != 6)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildEmblem created = new GuildEmblem();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    byteValue = reader.ReadByte();
                    value.SymbolGreen = byteValue;
                    continue;
                }
                if (field != 7)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildEmblem created = new GuildEmblem();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Field 7 is SymbolId, not a colour channel. Keeping the number-to-property
                    // mapping here in step with Write is what makes the round trip preserve each
                    // part.
                    byteValue = reader.ReadByte();
                    value.SymbolId = byteValue;
                    continue;
                }
                if (field != 8)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildEmblem created = new GuildEmblem();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    byteValue = reader.ReadByte();
                    value.SymbolRed = byteValue;
                    continue;
                }
                // Unknown field numbers, 9 and above, are skipped after the emblem has been
                // created.
                if (value == null)
                {
                    GuildEmblem created = new GuildEmblem();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                reader.SkipField();
            }
            // With no fields read, a new default emblem is returned instead of null.
            if (value == null)
            {
                GuildEmblem created = new GuildEmblem();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes up to fifteen guild summary fields. The emblem at field 2 is a nested message,
        /// and the others are scalars, enums or strings. Unlike the other types in this class, this
        /// one has no DateTime field, so every field here is optional on the wire.
        /// </summary>
        private static void Write(GuildInfo value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(GuildInfo))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GuildInfo), value.GetType());
            }
            // The shorts CurrentMemberCount, GuildLevel and MasterVipLevel are written with
            // WriteInt16 as varints and skipped at zero.
            short currentMemberCount = value.CurrentMemberCount;
            if (currentMemberCount != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt16(currentMemberCount, writer);
            }
            // A non-null emblem is always framed, even when all of its bytes are zero. The reader
            // then receives an empty frame and rebuilds a default emblem rather than leaving the
            // property null.
            GuildEmblem emblem = value.Emblem;
            if (emblem != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(emblem, writer);
                Write(emblem, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            int exp = value.Exp;
            if (exp != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(exp, writer);
            }
            // Faction and MasterGender are skipped when they equal their enum default (numeric 0)
            // and otherwise sent as their int value.
            Faction faction = value.Faction;
            if (faction != default(Faction))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int) faction, writer);
            }
            long guildId = value.GuildId;
            if (guildId != 0L)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt64(guildId, writer);
            }
            short guildLevel = value.GuildLevel;
            if (guildLevel != 0)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt16(guildLevel, writer);
            }
            // Only a null name skips field 7. Every non-null string is written with a length
            // prefix in the protobuf string encoding.
            string guildName = value.GuildName;
            if (guildName != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoWriter.WriteString(guildName, writer);
            }
            long guildTotalCombatPower = value.GuildTotalCombatPower;
            if (guildTotalCombatPower != 0L)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteInt64(guildTotalCombatPower, writer);
            }
            // MasterCharacterName follows the same null-only rule as GuildName. A reader merging
            // into an existing GuildInfo keeps its old name whenever the sender's name is null.
            string masterCharacterName = value.MasterCharacterName;
            if (masterCharacterName != null)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                ProtoWriter.WriteString(masterCharacterName, writer);
            }
            int masterFrameId = value.MasterFrameId;
            if (masterFrameId != 0)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoWriter.WriteInt32(masterFrameId, writer);
            }
            // The field 11 header is 0x58 (11 shifted left three bits, with wire type 0). Fields
            // up to 15 still fit in a one-byte header.
            Gender masterGender = value.MasterGender;
            if (masterGender != default(Gender))
            {
                ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int) masterGender, writer);
            }
            long masterPcId = value.MasterPcId;
            if (masterPcId != 0L)
            {
                ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
                ProtoWriter.WriteInt64(masterPcId, writer);
            }
            int masterProfileId = value.MasterProfileId;
            if (masterProfileId != 0)
            {
                ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
                ProtoWriter.WriteInt32(masterProfileId, writer);
            }
            short masterVipLevel = value.MasterVipLevel;
            if (masterVipLevel != 0)
            {
                ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
                ProtoWriter.WriteInt16(masterVipLevel, writer);
            }
            // SelectedBattleField is the highest field number in this message, at 15. A field 16
            // would need a two-byte header.
            byte selectedBattleField = value.SelectedBattleField;
            if (selectedBattleField != 0)
            {
                ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
                ProtoWriter.WriteByte(selectedBattleField, writer);
            }
        }

        /// <summary>
        /// Decodes guild info with the shared loop: lazy creation, merge into a supplied instance,
        /// last occurrence wins, unknown fields skipped, and never a null result. The emblem is
        /// merged into the existing Emblem object, so the fields a sender omitted keep their
        /// earlier values.
        /// </summary>
        private static GuildInfo Read(GuildInfo value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                short currentMemberCount;
                if (field != 1)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // The local currentMemberCount also receives GuildLevel and MasterVipLevel
                    // further down. It is only a temporary short and says nothing about which
                    // property is being set.
                    currentMemberCount = reader.ReadInt16();
                    value.CurrentMemberCount = currentMemberCount;
                    continue;
                }
                SubItemToken token;
                GuildEmblem data;
                if (field != 2)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // The current emblem, possibly null, is passed to the GuildEmblem Read
                    // overload, which either updates it in place or creates a new one. EndSubItem
                    // must run before continuing so the reader resumes after the nested bytes.
                    GuildEmblem emblem = value.Emblem;
                    token = ProtoReader.StartSubItem(reader);
                    GuildEmblem readEmblem = Read(emblem, reader);
                    ProtoReader.EndSubItem(token, reader);
                    data = readEmblem;
                    if (data != null)
                    {
                        value.Emblem = data;
                    }
                    continue;
                }
                int intValue;
                if (field != 3)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    intValue = reader.ReadInt32();
                    value.Exp = intValue;
                    continue;
                }
                Faction faction;
                if (field != 4)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // The int is cast to Faction without a range check, so numbers outside the
                    // defined members are kept as they are.
                    faction = (Faction) reader.ReadInt32();
                    value.Faction = faction;
                    continue;
                }
                long longValue;
                if (field != 5)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    longValue = reader.ReadInt64();
                    value.GuildId = longValue;
                    continue;
                }
                if (field != 6)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // GuildLevel is field 6 and is read as a short. A peer that writes a larger
                    // int32 here would not fit a short.
                    currentMemberCount = reader.ReadInt16();
                    value.GuildLevel = currentMemberCount;
                    continue;
                }
                string str;
                if (field != 7)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // The name is assigned only when ReadString returns non-null, so an existing
                    // GuildName is never replaced by null.
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.GuildName = str;
                    }
                    continue;
                }
                if (field != 8)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    longValue = reader.ReadInt64();
                    value.GuildTotalCombatPower = longValue;
                    continue;
                }
                if (field != 9)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // The same null guard as for GuildName applies to MasterCharacterName.
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.MasterCharacterName = str;
                    }
                    continue;
                }
                if (field != 10)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    intValue = reader.ReadInt32();
                    value.MasterFrameId = intValue;
                    continue;
                }
                if (field != 11)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // As with Faction, the Gender cast accepts any int from the wire.
                    Gender masterGender = (Gender) reader.ReadInt32();
                    value.MasterGender = masterGender;
                    continue;
                }
                if (field != 12)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    longValue = reader.ReadInt64();
                    value.MasterPcId = longValue;
                    continue;
                }
                if (field != 13)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    intValue = reader.ReadInt32();
                    value.MasterProfileId = intValue;
                    continue;
                }
                if (field != 14)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Field 14 reuses the short local again, this time for MasterVipLevel.
                    currentMemberCount = reader.ReadInt16();
                    value.MasterVipLevel = currentMemberCount;
                    continue;
                }
                if (field != 15)
                {
                }
                else
                {
                    if (value == null)
                    {
                        GuildInfo created = new GuildInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // The byte read for field 15 mirrors WriteByte in the Write overload.
                    byte selectedBattleField = reader.ReadByte();
                    value.SelectedBattleField = selectedBattleField;
                    continue;
                }
                // Any field number that is not 1 to 15 ends up here and is skipped once the
                // instance exists.
                if (value == null)
                {
                    GuildInfo created = new GuildInfo();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                reader.SkipField();
            }
            // An empty guild message still gives back a new GuildInfo.
            if (value == null)
            {
                GuildInfo created = new GuildInfo();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes a guild member's ten statistics fields. All of them are skipped at zero or
        /// default except LastUpdateTime (field 7), which is always written.
        /// </summary>
        private static void Write(GuildMemberInfo value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(GuildMemberInfo))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GuildMemberInfo), value.GetType());
            }
            // ContributionPoint and GainBattleFieldPoint are int32 varints at fields 1 and 2.
            int contributionPoint = value.ContributionPoint;
            if (contributionPoint != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(contributionPoint, writer);
            }
            int gainBattleFieldPoint = value.GainBattleFieldPoint;
            if (gainBattleFieldPoint != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(gainBattleFieldPoint, writer);
            }
            // The current guild war counts and their last-week counterparts alternate by field
            // number: join count 3, join count last week 4, play count 5, play count last week 6.
            int guildWarJoinCount = value.GuildWarJoinCount;
            if (guildWarJoinCount != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(guildWarJoinCount, writer);
            }
            int guildWarJoinCountLastWeek = value.GuildWarJoinCountLastWeek;
            if (guildWarJoinCountLastWeek != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(guildWarJoinCountLastWeek, writer);
            }
            int guildWarPlayCount = value.GuildWarPlayCount;
            if (guildWarPlayCount != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(guildWarPlayCount, writer);
            }
            int guildWarPlayCountLastWeek = value.GuildWarPlayCountLastWeek;
            if (guildWarPlayCountLastWeek != 0)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt32(guildWarPlayCountLastWeek, writer);
            }
            // No default check here, so every encoded member carries a field 7 DateTime
            // sub-message, even for DateTime's default value.
            DateTime lastUpdateTime = value.LastUpdateTime;
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            BclHelpers.WriteDateTime(lastUpdateTime, writer);
            // Position is dropped when it equals the GuildPosition member with value 0, so a
            // reader starting from a fresh instance gets that same default member back.
            GuildPosition position = value.Position;
            if (position != default(GuildPosition))
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int) position, writer);
            }
            // TotalWorldBossDamage is a long so that large accumulated damage fits. Each 7 bits of
            // magnitude adds one varint byte, up to ten.
            long totalWorldBossDamage = value.TotalWorldBossDamage;
            if (totalWorldBossDamage != 0L)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteInt64(totalWorldBossDamage, writer);
            }
            // WorldBossEnterCount closes the message at field 10, with header byte 0x50.
            int worldBossEnterCount = value.WorldBossEnterCount;
            if (worldBossEnterCount != 0)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoWriter.WriteInt32(worldBossEnterCount, writer);
            }
        }
    }
