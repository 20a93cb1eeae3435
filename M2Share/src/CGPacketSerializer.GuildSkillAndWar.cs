/*
 * Converts a set of guild-related client and server packets to and from the protobuf wire format,
 * using static Write and Read overloads on a TypeModel subclass. Each Write first rejects
 * subclasses, then emits only fields whose values are not the default, each under a fixed field
 * number. Each Read loops over field headers until the message ends, creates its object lazily,
 * fills in or merges into any instance passed in, and skips field numbers it does not know. Nested
 * messages are framed with StartSubItem and EndSubItem and handled by the overload that matches
 * the member's static type. For that reason each writer and reader pair must agree on every field
 * number and wire type.
 */
using System;





using ProtoBuf;


using ProtoBuf.Meta;
    public sealed partial class CGPacketSerializer : TypeModel
    {

        /// <summary>
        /// Reads a guild world-boss request whose only known field is 1, a signed 64-bit GuildId. A
        /// non-null instance is filled in place; otherwise a new object is made. For example, the
        /// bytes 08 2A are the header for field 1 followed by the value 42, so GuildId becomes 42.
        /// An empty message returns a fresh object with GuildId left unassigned by the reader.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGGuildWorldBossReqPacket Read(global::M2Share.Packet.CGPacket.CGGuildWorldBossReqPacket instance, global::ProtoBuf.ProtoReader source)
        {

            int fieldNumber;

            // ReadFieldHeader returns 0 at the end of the current message or sub-message, and that
            // ends the loop. Fields may arrive in any order, and if a field number repeats, the
            // later scalar value overwrites the earlier one.
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber)
                {

                    case 1:

                        // The object is created only when the first field arrives, so an instance
                        // supplied by the caller is reused and merged into rather than replaced.
                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGGuildWorldBossReqPacket();
                            // NoteObject registers the new object with the reader right after it
                            // is constructed, before any field is assigned.
                            ProtoReader.NoteObject(instance, source);
                        }

                        // The reader decodes the value according to the wire type in the header it
                        // just read, giving a signed 64-bit number.
                        var _GuildId = source.ReadInt64();
                        instance.GuildId = _GuildId;

                        break;
                    // An unknown field number still forces the instance into existence. SkipField
                    // then discards the payload according to its wire type, which leaves the
                    // reader positioned on the next header.
                    default:
                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGGuildWorldBossReqPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        source.SkipField();
                        break;
                }

            // This is reached only when the message had no fields at all, such as a zero-length
            // payload, so the method returns an object rather than null on every path.
            if (instance == default)
            {
                instance = new global::M2Share.Packet.CGPacket.CGGuildWorldBossReqPacket();
                ProtoReader.NoteObject(instance, source);
            }

            return instance;
        }
        /// <summary>
        /// CGPickGuildWarReqPacket has no serialized fields, so writing it emits no bytes; the only
        /// work is the exact-type check.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGPickGuildWarReqPacket instance, global::ProtoBuf.ProtoWriter dest)
        {

            // Only the exact type is accepted. For a derived instance, ThrowUnexpectedSubtype
            // throws, because this method writes only the members listed here.
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGPickGuildWarReqPacket))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGPickGuildWarReqPacket), instance.GetType());
        }
        /// <summary>
        /// Every field goes to the default branch, so any bytes in the message are consumed and
        /// ignored. The result is an empty packet object, or the passed-in instance with no fields
        /// assigned.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGPickGuildWarReqPacket Read(global::M2Share.Packet.CGPacket.CGPickGuildWarReqPacket instance, global::ProtoBuf.ProtoReader source)
        {

            int fieldNumber;

            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber)
                {
                    default:
                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGPickGuildWarReqPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        source.SkipField();
                        break;
                }

            if (instance == default)
            {
                instance = new global::M2Share.Packet.CGPacket.CGPickGuildWarReqPacket();
                ProtoReader.NoteObject(instance, source);
            }

            return instance;
        }
        /// <summary>
        /// The pick-guild-war answer carries only ErrorCode, in field 1.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCPickGuildWarAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {

            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCPickGuildWarAnsPacket))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCPickGuildWarAnsPacket), instance.GetType());
            // An ErrorCode whose numeric value is 0 is not written. A fresh object from Read keeps
            // the enum default, which is also 0, so the value survives the round trip.
            if (instance.ErrorCode != 0)
            {

                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);

                // The enum is cast to int and written as a varint. Under protobuf int32 encoding a
                // negative value is sign-extended and takes ten bytes.
                ProtoWriter.WriteInt32((int)instance.ErrorCode, dest);
            }
        }
        /// <summary>
        /// This is the counterpart of the writer above: field 1 becomes ErrorCode and every other
        /// field number is skipped.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCPickGuildWarAnsPacket Read(global::M2Share.Packet.CGPacket.GCPickGuildWarAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {

            int fieldNumber;

            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber)
                {

                    case 1:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCPickGuildWarAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        // The integer is cast straight to ContentsErrorCode. A C# enum cast does
                        // not check that the number is a defined member, so an unknown code from
                        // the peer passes through unchanged.
                        var _ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                        instance.ErrorCode = _ErrorCode;

                        break;
                    default:
                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCPickGuildWarAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        source.SkipField();
                        break;
                }

            if (instance == default)
            {
                instance = new global::M2Share.Packet.CGPacket.GCPickGuildWarAnsPacket();
                ProtoReader.NoteObject(instance, source);
            }

            return instance;
        }
        private static void Write(global::M2Share.Packet.CGPacket.CGGuildSkillInfoReqPacket instance, global::ProtoBuf.ProtoWriter dest)
        {

            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGGuildSkillInfoReqPacket))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGGuildSkillInfoReqPacket), instance.GetType());
        }
        /// <summary>
        /// As with the other requests that have no fields, any content is skipped and an object
        /// with nothing assigned is returned.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGGuildSkillInfoReqPacket Read(global::M2Share.Packet.CGPacket.CGGuildSkillInfoReqPacket instance, global::ProtoBuf.ProtoReader source)
        {

            int fieldNumber;

            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber)
                {
                    default:
                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGGuildSkillInfoReqPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        source.SkipField();
                        break;
                }

            if (instance == default)
            {
                instance = new global::M2Share.Packet.CGPacket.CGGuildSkillInfoReqPacket();
                ProtoReader.NoteObject(instance, source);
            }

            return instance;
        }
        /// <summary>
        /// The guild skill info answer holds ErrorCode in field 1 and GuildSkillValue as a
        /// length-delimited nested message in field 2.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGuildSkillInfoAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {

            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCGuildSkillInfoAnsPacket))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildSkillInfoAnsPacket), instance.GetType());
            if (instance.ErrorCode != 0)
            {

                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);

                ProtoWriter.WriteInt32((int)instance.ErrorCode, dest);
            }
            // A null GuildSkillValue writes nothing for field 2. When reading into an existing
            // instance, the reader then keeps whatever GuildSkillValue that instance already
            // holds.
            if (instance.GuildSkillValue != default)
            {

                // WireType.String marks a length-delimited field, so the header byte is (2 << 3) |
                // 2 = 0x12 and the nested bytes follow after a length prefix.
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                // StartSubItem opens the length-prefixed region and returns a token that must be
                // passed to the matching EndSubItem. The nested Write must run between the two
                // calls.
                var _subToken_GuildSkillValue = ProtoWriter.StartSubItem(instance.GuildSkillValue, dest);

                {
                    // Overload resolution on the member's static type picks the serializer for the
                    // nested message.
                    Write(instance.GuildSkillValue, dest);
                }
                // EndSubItem closes the region so that the length prefix covers exactly the nested
                // fields that were written.
                ProtoWriter.EndSubItem(_subToken_GuildSkillValue, dest);
            }
        }
        /// <summary>
        /// Reads the skill info answer; fields 1 and 2 match the writer's field numbers and wire
        /// types.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCGuildSkillInfoAnsPacket Read(global::M2Share.Packet.CGPacket.GCGuildSkillInfoAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {

            int fieldNumber;

            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber)
                {

                    case 1:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCGuildSkillInfoAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        var _ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                        instance.ErrorCode = _ErrorCode;

                        break;
                    case 2:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCGuildSkillInfoAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        // The current value, which may be null, is handed to the nested Read so
                        // that it can fill an existing object instead of always building a new
                        // one.
                        var x_GuildSkillValue = instance.GuildSkillValue;
                        // StartSubItem reads the length prefix and limits the reader to those
                        // bytes, so the nested Read's header loop stops at the end of the
                        // sub-message rather than the outer one.
                        var _subToken_GuildSkillValue = ProtoReader.StartSubItem(source);
                        var _GuildSkillValue = Read(x_GuildSkillValue, source);
                        ProtoReader.EndSubItem(_subToken_GuildSkillValue, source);

                        // The assignment is skipped when the result is null, so a GuildSkillValue
                        // that is already present is never overwritten with null.
                        if (_GuildSkillValue != null)
                        {

                            instance.GuildSkillValue = _GuildSkillValue;
                        }

                        break;
                    default:
                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCGuildSkillInfoAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        source.SkipField();
                        break;
                }

            if (instance == default)
            {
                instance = new global::M2Share.Packet.CGPacket.GCGuildSkillInfoAnsPacket();
                ProtoReader.NoteObject(instance, source);
            }

            return instance;
        }
        /// <summary>
        /// The guild donate skill request holds the ItemCategory enum in field 1 and the SkillNo
        /// byte in field 2, both as varints.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGGuildDonateSkillReqPacket instance, global::ProtoBuf.ProtoWriter dest)
        {

            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGGuildDonateSkillReqPacket))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGGuildDonateSkillReqPacket), instance.GetType());
            if (instance.ItemCategory != 0)
            {

                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);

                ProtoWriter.WriteInt32((int)instance.ItemCategory, dest);
            }
            // A SkillNo of 0 cannot be told apart from an absent field on the wire; a fresh object
            // reads both cases as 0.
            if (instance.SkillNo != default)
            {

                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);

                // A byte is written as a varint, so 0 to 127 take one byte and 128 to 255 take
                // two. For example, SkillNo 200 is written as 10 C8 01: header 0x10, then 200
                // split into 7-bit groups.
                ProtoWriter.WriteByte(instance.SkillNo, dest);
            }
        }
        private static global::M2Share.Packet.CGPacket.CGGuildDonateSkillReqPacket Read(global::M2Share.Packet.CGPacket.CGGuildDonateSkillReqPacket instance, global::ProtoBuf.ProtoReader source)
        {

            int fieldNumber;

            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber)
                {

                    case 1:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGGuildDonateSkillReqPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        // This is the same unchecked enum cast as for ErrorCode, here to
                        // ItemCategory.
                        var _ItemCategory = (global::SytaVia.ItemCategory)source.ReadInt32();
                        instance.ItemCategory = _ItemCategory;

                        break;
                    case 2:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGGuildDonateSkillReqPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        // Field 2 is read back with ReadByte, which pairs with the WriteByte call
                        // on the writing side.
                        var _SkillNo = source.ReadByte();
                        instance.SkillNo = _SkillNo;

                        break;
                    default:
                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGGuildDonateSkillReqPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        source.SkipField();
                        break;
                }

            if (instance == default)
            {
                instance = new global::M2Share.Packet.CGPacket.CGGuildDonateSkillReqPacket();
                ProtoReader.NoteObject(instance, source);
            }

            return instance;
        }
        /// <summary>
        /// The donate-skill answer writes up to six fields: error code, guild exp, level, two
        /// level-up flags, and the skill value as a nested message in field 6.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {

            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket), instance.GetType());
            if (instance.ErrorCode != 0)
            {

                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);

                ProtoWriter.WriteInt32((int)instance.ErrorCode, dest);
            }
            // GuildExp is written as a signed int32 varint and left out when it is 0.
            if (instance.GuildExp != default)
            {

                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);

                ProtoWriter.WriteInt32(instance.GuildExp, dest);
            }
            // GuildLevel is a byte written as a varint in field 3 and left out when it is 0.
            if (instance.GuildLevel != default)
            {

                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);

                ProtoWriter.WriteByte(instance.GuildLevel, dest);
            }
            // Booleans are written only when true. When reading into a fresh object, a missing
            // flag decodes as false.
            if (instance.GuildLevelUp != default)
            {

                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);

                ProtoWriter.WriteBoolean(instance.GuildLevelUp, dest);
            }
            if (instance.GuildSkillLevelUp != default)
            {

                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);

                ProtoWriter.WriteBoolean(instance.GuildSkillLevelUp, dest);
            }
            // Field 6 uses the same length-delimited framing as GuildSkillValue in the skill info
            // answer, with header byte (6 << 3) | 2 = 0x32.
            if (instance.GuildSkillValue != default)
            {

                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                var _subToken_GuildSkillValue = ProtoWriter.StartSubItem(instance.GuildSkillValue, dest);

                {
                    Write(instance.GuildSkillValue, dest);
                }
                ProtoWriter.EndSubItem(_subToken_GuildSkillValue, dest);
            }
        }
        /// <summary>
        /// The read call in each case here must stay paired with the writer's field number and wire
        /// type for fields 1 to 6; any other number is skipped.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket Read(global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {

            int fieldNumber;

            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber)
                {

                    case 1:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        var _ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                        instance.ErrorCode = _ErrorCode;

                        break;
                    case 2:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        var _GuildExp = source.ReadInt32();
                        instance.GuildExp = _GuildExp;

                        break;
                    case 3:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        // GuildLevel arrives as a varint and is read back through ReadByte.
                        var _GuildLevel = source.ReadByte();
                        instance.GuildLevel = _GuildLevel;

                        break;
                    case 4:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        // ReadBoolean decodes the varint that WriteBoolean produced.
                        var _GuildLevelUp = source.ReadBoolean();
                        instance.GuildLevelUp = _GuildLevelUp;

                        break;
                    case 5:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        var _GuildSkillLevelUp = source.ReadBoolean();
                        instance.GuildSkillLevelUp = _GuildSkillLevelUp;

                        break;
                    case 6:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        // As in the skill info answer, the existing GuildSkillValue is handed to
                        // the nested Read and is replaced only by a non-null result.
                        var x_GuildSkillValue = instance.GuildSkillValue;
                        var _subToken_GuildSkillValue = ProtoReader.StartSubItem(source);
                        var _GuildSkillValue = Read(x_GuildSkillValue, source);
                        ProtoReader.EndSubItem(_subToken_GuildSkillValue, source);

                        if (_GuildSkillValue != null)
                        {

                            instance.GuildSkillValue = _GuildSkillValue;
                        }

                        break;
                    default:
                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        source.SkipField();
                        break;
                }

            if (instance == default)
            {
                instance = new global::M2Share.Packet.CGPacket.GCGuildDonateSkillAnsPacket();
                ProtoReader.NoteObject(instance, source);
            }

            return instance;
        }
        /// <summary>
        /// The donate refill request has no fields; only the subtype check runs.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGGuildDonateRefillReqPacket instance, global::ProtoBuf.ProtoWriter dest)
        {

            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGGuildDonateRefillReqPacket))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGGuildDonateRefillReqPacket), instance.GetType());
        }
        /// <summary>
        /// All content is skipped, and an object with nothing assigned is returned.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGGuildDonateRefillReqPacket Read(global::M2Share.Packet.CGPacket.CGGuildDonateRefillReqPacket instance, global::ProtoBuf.ProtoReader source)
        {

            int fieldNumber;

            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber)
                {
                    default:
                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGGuildDonateRefillReqPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        source.SkipField();
                        break;
                }

            if (instance == default)
            {
                instance = new global::M2Share.Packet.CGPacket.CGGuildDonateRefillReqPacket();
                ProtoReader.NoteObject(instance, source);
            }

            return instance;
        }
        /// <summary>
        /// The refill answer writes only ErrorCode, in field 1, and leaves it out when its value is
        /// 0.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGuildDonateRefillAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {

            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCGuildDonateRefillAnsPacket))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildDonateRefillAnsPacket), instance.GetType());
            if (instance.ErrorCode != 0)
            {

                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);

                ProtoWriter.WriteInt32((int)instance.ErrorCode, dest);
            }
        }
        /// <summary>
        /// Only ErrorCode is decoded; every other field number is skipped.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCGuildDonateRefillAnsPacket Read(global::M2Share.Packet.CGPacket.GCGuildDonateRefillAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {

            int fieldNumber;

            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber)
                {

                    case 1:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCGuildDonateRefillAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        var _ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                        instance.ErrorCode = _ErrorCode;

                        break;
                    default:
                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.GCGuildDonateRefillAnsPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        source.SkipField();
                        break;
                }

            if (instance == default)
            {
                instance = new global::M2Share.Packet.CGPacket.GCGuildDonateRefillAnsPacket();
                ProtoReader.NoteObject(instance, source);
            }

            return instance;
        }
        /// <summary>
        /// The stage info request holds the EnterParty flag in field 1 and the PlaceId byte in
        /// field 2. With EnterParty true and PlaceId 3 the output is 08 01 10 03; with both at
        /// their defaults the message is empty.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGGuildWarGetStageInfoReqPacket instance, global::ProtoBuf.ProtoWriter dest)
        {

            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGGuildWarGetStageInfoReqPacket))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGGuildWarGetStageInfoReqPacket), instance.GetType());
            if (instance.EnterParty != default)
            {

                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);

                ProtoWriter.WriteBoolean(instance.EnterParty, dest);
            }
            if (instance.PlaceId != default)
            {

                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);

                ProtoWriter.WriteByte(instance.PlaceId, dest);
            }
        }
        /// <summary>
        /// An empty payload yields a new object on which the reader has assigned neither field.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGGuildWarGetStageInfoReqPacket Read(global::M2Share.Packet.CGPacket.CGGuildWarGetStageInfoReqPacket instance, global::ProtoBuf.ProtoReader source)
        {

            int fieldNumber;

            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber)
                {

                    case 1:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGGuildWarGetStageInfoReqPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        // Field 1 is the EnterParty flag, read as a varint boolean.
                        var _EnterParty = source.ReadBoolean();
                        instance.EnterParty = _EnterParty;

                        break;
                    case 2:

                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGGuildWarGetStageInfoReqPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        // Field 2 is PlaceId, read back as a byte to match WriteByte.
                        var _PlaceId = source.ReadByte();
                        instance.PlaceId = _PlaceId;

                        break;
                    default:
                        if (instance == default)
                        {
                            instance = new global::M2Share.Packet.CGPacket.CGGuildWarGetStageInfoReqPacket();
                            ProtoReader.NoteObject(instance, source);
                        }

                        source.SkipField();
                        break;
                }

            if (instance == default)
            {
                instance = new global::M2Share.Packet.CGPacket.CGGuildWarGetStageInfoReqPacket();
                ProtoReader.NoteObject(instance, source);
            }

            return instance;
        }
        /// <summary>
        /// The stage info answer holds a repeated DeckList of nested messages in field 1, followed
        /// by EnterParty, ErrorCode, MatchType, PlaceId and StageId in fields 2 to 6.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGuildWarGetStageInfoAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {

            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCGuildWarGetStageInfoAnsPacket))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildWarGetStageInfoAnsPacket), instance.GetType());
            // A null DeckList writes nothing, and so does an empty list, so the two cases cannot
            // be told apart on the wire.
            if (instance.DeckList != default)
                foreach(var x_DeckList in instance.DeckList)
                {

                    // Each element gets its own field-1 header and length-prefixed body. A list of
                    // three decks therefore produces three separate field-1 entries, in list
                    // order.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    var _subToken_DeckList = ProtoWriter.StartSubItem(x_DeckList, dest);

                    {
                        // The element's static type selects its serializer, the same way as for
                        // single nested members.
                        Write(x_DeckList, dest);
                    }
                    ProtoWriter.EndSubItem(_subToken_DeckList, dest);
                }
            if (instance.EnterParty != default)
            {

                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);

                ProtoWriter.WriteBoolean(instance.EnterParty, dest);
            }
            // ErrorCode is in field 3 here, not field 1 as in the other answers, so readers of
            // this packet must not assume a common position.
            if (instance.ErrorCode != 0)
            {

                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);

                ProtoWriter.WriteInt32((int)instance.ErrorCode, dest);
            }
            // MatchType is an enum like ErrorCode; it is cast to int and left out when its numeric
            // value is 0.
            if (instance.MatchType != 0)
            {

                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);

                ProtoWriter.WriteInt32((int)instance.MatchType, dest);
            }
            if (instance.PlaceId != default)
            {

                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);

                ProtoWriter.WriteByte(instance.PlaceId, dest);
            }
            // StageId is the last field written; it is a signed int32 varint and is left out when
            // it is 0.
            if (instance.StageId != default)
            {

                ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);

                ProtoWriter.WriteInt32(instance.StageId, dest);
            }
        }
    }

