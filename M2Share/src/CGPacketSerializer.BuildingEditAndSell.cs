/*
 * Converts building-related game packets (colour change, move, removal, level notice, sale) and a
 * shop purchase request to and from the protobuf wire format. Each packet type has a hand-written
 * Write that emits numbered fields through ProtoWriter, and most have a matching Read that
 * rebuilds the object from a ProtoReader. Every writer first rejects subclasses, then writes its
 * fields in ascending tag order and skips any field at its default value. Every reader loops over
 * field headers until the message ends. It creates the target object on first need and registers
 * it with the reader before filling fields. Writer and reader of one packet must agree on tag
 * numbers, and so must client and server.
 */
using ProtoBuf.Meta;
using ProtoBuf;
    using System;
    using System.Collections.Generic;

    public sealed partial class CGPacketSerializer : TypeModel
    {
        /// <summary>
        /// Fills a request from the reader. When value is null, the object is created lazily on the
        /// first field and registered with NoteObject so references inside the stream can resolve
        /// to it.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket Read(M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket value, ProtoReader source)
        {
            // Holds the tag of the current field. The loop stops when ReadFieldHeader returns
            // zero, which is how the reader reports the end of the message or of the enclosing
            // sub-item.
            int num;
            // A header of zero or less ends the message, so fields may arrive in any order and
            // repeats overwrite.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    // The request uses tags 1 to 5 in the order ColorTableIdA, ColorTableIdB,
                    // IndexA, IndexB, SiteIndex. A peer that sends SiteIndex as tag 6, as the
                    // answer does, reaches the default branch instead.
                    case 1:
                        // The object is made only once: after the first field, value is non-null
                        // and later cases just assign into it. When a caller passes an existing
                        // instance, fields absent from the stream keep that instance's current
                        // values rather than being reset.
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket created = new M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket();
                            // NoteObject runs before any field is assigned, so the reader already
                            // knows this instance if a nested reference resolves to it while the
                            // rest of the message is read.
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // The field is a varint on the wire and is narrowed to short here. A
                        // second tag 1 later in the same message replaces this value, so the last
                        // occurrence wins.
                        value.ColorTableIdA = source.ReadInt16();
                        break;

                    case 2:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket created = new M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        value.ColorTableIdB = source.ReadInt16();
                        break;

                    case 3:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket created = new M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        value.IndexA = source.ReadInt16();
                        break;

                    case 4:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket created = new M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        value.IndexB = source.ReadInt16();
                        break;

                    case 5:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket created = new M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // SiteIndex is a byte, so the reader narrows the varint to the 0 to 255
                        // range expected by the property.
                        value.SiteIndex = source.ReadByte();
                        break;

                    // Unknown tags are skipped rather than rejected, which lets newer peers add
                    // fields without breaking this reader.
                    default:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket created = new M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // SkipField uses the wire type from the header just read to decide how
                        // many bytes to pass over: a varint, a fixed 32 or 64 bit value, or a
                        // length-prefixed block.
                        source.SkipField();
                        break;
                }
            }
            // An empty message still yields an instance with every field at its default, never
            // null.
            if (value == null)
            {
                // Reached when the first header already returned zero, or when value arrived
                // non-null; in the second case this block is skipped and the caller's object is
                // returned.
                M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket created = new M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket();
                ProtoReader.NoteObject(created, source);
                value = created;
            }
            // Returns either the caller's instance, updated in place, or the one created above.
            // Callers can therefore rely on a non-null result.
            return value;
        }

        /// <summary>
        /// Writes the colour answer. A field equal to its default (0 or None) is omitted, and the
        /// reader turns an absent field back into that default, so the round trip loses nothing.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket value, ProtoWriter dest)
        {
            // Only the exact type is accepted, because fields added by a subclass would be dropped
            // silently.
            if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket))
            {
                // ThrowUnexpectedSubtype throws, so for a subclass none of the fields below are
                // written and the output receives nothing for this message.
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket), value.GetType());
            }
            // Example: ColorTableIdA of 3 produces header byte 0x08 (tag 1 shifted left by three,
            // wire type 0) followed by 0x03. A value of 0 produces no bytes at all.
            short num = value.ColorTableIdA;
            if (num != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt16(num, dest);
            }
            else
            {
            }
            // Tag 2 gives header byte 0x10. The header and value are written together or not at
            // all, so the reader never sees a header without its value.
            short num2 = value.ColorTableIdB;
            if (num2 != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt16(num2, dest);
            }
            else
            {
            }
            // The enum goes out as a varint of its int value, so renumbering ContentsErrorCode
            // members changes what peers decode.
            SytaVia.ContentsErrorCode errorCode = value.ErrorCode;
            // An ErrorCode of SUCCESS is not sent. The reader then leaves ErrorCode as the newly
            // constructed object holds it, so a receiver sees SUCCESS only if that is the object's
            // initial value.
            if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)errorCode, dest);
            }
            else
            {
            }
            // IndexA and IndexB follow the error code here as tags 4 and 5. In the request they
            // are tags 3 and 4, so the two messages cannot be decoded with each other's reader.
            short num3 = value.IndexA;
            if (num3 != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt16(num3, dest);
            }
            else
            {
            }
            short num4 = value.IndexB;
            if (num4 != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoWriter.WriteInt16(num4, dest);
            }
            else
            {
            }
            // Example: SiteIndex 200 writes header 0x30 (tag 6) and then 0xC8 0x01, the two-byte
            // varint for 200.
            byte siteIndex = value.SiteIndex;
            if (siteIndex != 0)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
                // WriteByte still uses varint encoding, so values from 128 to 255 take two bytes.
                ProtoWriter.WriteByte(siteIndex, dest);
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads the colour answer. Its tags are the answer's own: ErrorCode is 3 and SiteIndex is
        /// 6, unlike the request.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket Read(M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket value, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    // Tags here follow the answer's writer: 1 and 2 for the colour tables, 3 for
                    // the error code, 4 and 5 for the indexes, 6 for the site.
                    case 1:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket created = new M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // Like the request reader, a repeated tag overwrites the earlier value,
                        // and an absent tag leaves the property untouched.
                        value.ColorTableIdA = source.ReadInt16();
                        break;

                    case 2:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket created = new M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        value.ColorTableIdB = source.ReadInt16();
                        break;

                    case 3:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket created = new M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // The cast does not check the value, so an unknown code from a newer peer
                        // is kept as a raw number.
                        value.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                        break;

                    case 4:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket created = new M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        value.IndexA = source.ReadInt16();
                        break;

                    case 5:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket created = new M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        value.IndexB = source.ReadInt16();
                        break;

                    case 6:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket created = new M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // A SiteIndex sent by the request writer's tag numbering (5) would be
                        // stored into IndexB here, because tag 5 means IndexB in this message.
                        value.SiteIndex = source.ReadByte();
                        break;

                    // An extra field from a peer is passed over here. It is not kept on the
                    // object, so writing this object back out drops that field.
                    default:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket created = new M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value == null)
            {
                M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket created = new M2Share.Packet.CGPacket.GCChangeBuildingColorAnsPacket();
                ProtoReader.NoteObject(created, source);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the move request. When both indexes are zero, the message is empty.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGMoveBuildingReqPacket value, ProtoWriter dest)
        {
            // The exact-type check runs before any byte is written, so a rejected subclass leaves
            // the destination untouched by this call.
            if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGMoveBuildingReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGMoveBuildingReqPacket), value.GetType());
            }
            // Example: FromSiteIndex 2 and ToSiteIndex 0 produce only 0x08 0x02. The reader then
            // sees no tag 2 and keeps ToSiteIndex at its initial value.
            byte fromSiteIndex = value.FromSiteIndex;
            if (fromSiteIndex != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteByte(fromSiteIndex, dest);
            }
            else
            {
            }
            // Site 0 cannot be told apart from a missing field, so a move to or from site 0 looks
            // the same on the wire as an omitted index.
            byte toSiteIndex = value.ToSiteIndex;
            if (toSiteIndex != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteByte(toSiteIndex, dest);
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads the move request. A missing index means site 0.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGMoveBuildingReqPacket Read(M2Share.Packet.CGPacket.CGMoveBuildingReqPacket value, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                // Only tags 1 and 2 are meaningful here. Everything else, including a third field
                // from a different packet layout, goes to SkipField.
                switch (num)
                {
                    case 1:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGMoveBuildingReqPacket created = new M2Share.Packet.CGPacket.CGMoveBuildingReqPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // FromSiteIndex is tag 1 and ToSiteIndex is tag 2, matching the writer
                        // above.
                        value.FromSiteIndex = source.ReadByte();
                        break;

                    case 2:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGMoveBuildingReqPacket created = new M2Share.Packet.CGPacket.CGMoveBuildingReqPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        value.ToSiteIndex = source.ReadByte();
                        break;

                    default:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGMoveBuildingReqPacket created = new M2Share.Packet.CGPacket.CGMoveBuildingReqPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value == null)
            {
                M2Share.Packet.CGPacket.CGMoveBuildingReqPacket created = new M2Share.Packet.CGPacket.CGMoveBuildingReqPacket();
                ProtoReader.NoteObject(created, source);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the move answer. A None result is encoded as zero bytes.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket value, ProtoWriter dest)
        {
            if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket), value.GetType());
            }
            // The move answer carries only the error code. A SUCCESS result therefore produces a
            // message with no bytes.
            SytaVia.ContentsErrorCode errorCode = value.ErrorCode;
            if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                // The enum goes out as the varint of its int value. A negative code takes ten
                // bytes, because WriteInt32 sign-extends negatives to 64 bits.
                ProtoWriter.WriteInt32((int)errorCode, dest);
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads the move answer. An empty payload decodes as ErrorCode.None.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket Read(M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket value, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                // Any tag except 1 is skipped. An empty payload returns a fresh object with
                // ErrorCode as its initial value.
                switch (num)
                {
                    case 1:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket created = new M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // The cast does not check the number against the enum's members, so
                        // out-of-range codes are kept as raw values.
                        value.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                        break;

                    default:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket created = new M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value == null)
            {
                M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket created = new M2Share.Packet.CGPacket.GCMoveBuildingAnsPacket();
                ProtoReader.NoteObject(created, source);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the removal request. Site 0 is sent as an empty message.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGEraseBuildingReqPacket value, ProtoWriter dest)
        {
            // Like the other writers, this check makes the call throw for a subclass instance
            // before anything is written.
            if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGEraseBuildingReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGEraseBuildingReqPacket), value.GetType());
            }
            // SiteIndex is the only field. Site 0 therefore writes nothing and is decoded from an
            // empty message.
            byte siteIndex = value.SiteIndex;
            if (siteIndex != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteByte(siteIndex, dest);
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads the removal request, with SiteIndex as tag 1. An empty message gives an object
        /// whose SiteIndex keeps its initial value, and other tags are skipped.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGEraseBuildingReqPacket Read(M2Share.Packet.CGPacket.CGEraseBuildingReqPacket value, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGEraseBuildingReqPacket created = new M2Share.Packet.CGPacket.CGEraseBuildingReqPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // ReadByte narrows the varint to a byte, matching the WriteByte used on
                        // the writing side.
                        value.SiteIndex = source.ReadByte();
                        break;

                    default:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGEraseBuildingReqPacket created = new M2Share.Packet.CGPacket.CGEraseBuildingReqPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value == null)
            {
                M2Share.Packet.CGPacket.CGEraseBuildingReqPacket created = new M2Share.Packet.CGPacket.CGEraseBuildingReqPacket();
                ProtoReader.NoteObject(created, source);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the removal answer. Each field is omitted at its default, so a plain success on
        /// site 0 is empty.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket value, ProtoWriter dest)
        {
            if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket), value.GetType());
            }
            // Category NONE is left out, as SUCCESS and site 0 are below. A successful removal
            // with NONE category at site 0 writes zero bytes.
            SytaVia.BuildingCategory category = value.Category;
            if (category != SytaVia.BuildingCategory.NONE)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                // The category enum is written with WriteInt32 of its numeric value, so
                // renumbering BuildingCategory members changes what peers decode.
                ProtoWriter.WriteInt32((int)category, dest);
            }
            else
            {
            }
            SytaVia.ContentsErrorCode errorCode = value.ErrorCode;
            if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)errorCode, dest);
            }
            else
            {
            }
            // SiteIndex is tag 3 in this answer, after Category and ErrorCode.
            byte siteIndex = value.SiteIndex;
            if (siteIndex != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteByte(siteIndex, dest);
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads the removal answer. Unknown tags are skipped, and absent fields keep their
        /// defaults.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket Read(M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket value, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket created = new M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // Category is tag 1, ErrorCode tag 2 and SiteIndex tag 3, mirroring the
                        // writer.
                        value.Category = (SytaVia.BuildingCategory)source.ReadInt32();
                        break;

                    case 2:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket created = new M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // The raw int is cast straight to the enum with no range check, as in the
                        // other answer readers.
                        value.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                        break;

                    case 3:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket created = new M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // A missing tag 3 leaves SiteIndex as the object holds it, which is how a
                        // site 0 sent by the writer comes back.
                        value.SiteIndex = source.ReadByte();
                        break;

                    default:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket created = new M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value == null)
            {
                M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket created = new M2Share.Packet.CGPacket.GCEraseBuildingAnsPacket();
                ProtoReader.NoteObject(created, source);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the level notice. Both lists are written unpacked, one header per element, and a
        /// null list writes nothing.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket value, ProtoWriter dest)
        {
            if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket), value.GetType());
            }
            // A null list and an empty list both write nothing, so the reader cannot tell them
            // apart.
            List<int> instantSearchUsedList = value.InstantSearchUsedList;
            if (instantSearchUsedList != null)
            {
                // The list is read through a local copy of the reference, so the property getter
                // is called only once per write.
                List<int> list = instantSearchUsedList;
                using (List<int>.Enumerator enumerator = list.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        int num2 = enumerator.Current;
                        // Example: the list [5, 300] writes 0x08 0x05 0x08 0xAC 0x02, with a
                        // header before each element instead of one packed block.
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                        ProtoWriter.WriteInt32(num2, dest);
                    }
                }
            }
            // Each level entry becomes its own length-prefixed sub-message under tag 2, written in
            // list order.
            List<KeyValuePair<int, short>> maxBuildingLevelList = value.MaxBuildingLevelList;
            if (maxBuildingLevelList != null)
            {
                List<KeyValuePair<int, short>> list2 = maxBuildingLevelList;
                using (List<KeyValuePair<int, short>>.Enumerator enumerator2 = list2.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        KeyValuePair<int, short> pair = enumerator2.Current;
                        // Each pair is length-prefixed. StartSubItem and EndSubItem must stay
                        // paired, or the length prefix of the outer message is corrupted.
                        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                        // StartSubItem reserves the length prefix, and EndSubItem below fills it
                        // in once the pair's bytes are known.
                        SubItemToken token1 = ProtoWriter.StartSubItem(null, dest);
                        // Calls the KeyValuePair overload of Write, which does not appear in these
                        // files.
                        Write(pair, dest);
                        // Closing the token here, inside the loop, gives every pair its own
                        // prefix. Moving it outside the loop would nest the pairs inside one
                        // another.
                        ProtoWriter.EndSubItem(token1, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the level notice. Elements are appended to any list already on the object, so
        /// reading into an existing instance merges instead of replacing.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket Read(M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket value, ProtoReader source)
        {
            // These locals live outside the switch and are reassigned each time tag 1 appears, so
            // every occurrence handles its own list state.
            List<int> list;
            List<int> list2;
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    // Tag 1 may appear many times. Each occurrence appends, and the inner loop
                    // also consumes directly following headers with the same tag.
                    case 1:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket created = new M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // The current property value is read first, so incoming numbers are added
                        // after any elements the object already holds.
                        list = value.InstantSearchUsedList;
                        list2 = list;
                        // A new list is created only when the field is null. In that case the list
                        // reference changes, and the check below stores it.
                        if (list == null)
                        {
                            list = new List<int>();
                        }
                        // Accepts both encodings: repeated varints, one per header, or a single
                        // length-delimited packed block of varints.
                        if (source.WireType != WireType.String)
                        {
                            // TryReadFieldHeader consumes the next header only if it carries this
                            // same tag. Otherwise it leaves the header for the outer while loop to
                            // handle.
                            int num2 = source.FieldNumber;
                            do
                            {
                                list.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(num2));
                        }
                        else
                        {
                            // A packed block is a single length-prefixed run of varints, so one
                            // header can carry the whole list.
                            SubItemToken token1 = ProtoReader.StartSubItem(source);
                            // HasSubValue stays true while bytes remain inside the block. Example:
                            // a block of length 3 holding 0x05 0xAC 0x02 adds 5 and then 300.
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                list.Add(source.ReadInt32());
                            }
                            // EndSubItem must match StartSubItem so the reader's position and
                            // limit return to the enclosing message.
                            ProtoReader.EndSubItem(token1, source);
                        }
                        // The property is assigned only when a new list was made. An existing list
                        // was already filled in place.
                        list2 = (list2 == list) ? null : list;
                        if (list2 != null)
                        {
                            value.InstantSearchUsedList = list2;
                        }
                        break;

                    // Tag 2 is read as a sequence of sub-messages, one per pair. Unlike tag 1,
                    // there is no packed form for this field.
                    case 2:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket created = new M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // As with tag 1, new pairs are appended to any list already on the object
                        // instead of replacing it.
                        List<KeyValuePair<int, short>> levelList = value.MaxBuildingLevelList;
                        List<KeyValuePair<int, short>> originalLevelList = levelList;
                        if (levelList == null)
                        {
                            levelList = new List<KeyValuePair<int, short>>();
                        }
                        // Reuses num for the tag. After the loop, the outer while reads a fresh
                        // header, so the overwrite is harmless.
                        num = source.FieldNumber;
                        do
                        {
                            List<KeyValuePair<int, short>> targetList = levelList;
                            // Each pair starts as a new default, so values from an earlier element
                            // never carry over into the next one.
                            KeyValuePair<int, short> item = new KeyValuePair<int, short>();
                            KeyValuePair<int, short> value2 = item;
                            SubItemToken token2 = ProtoReader.StartSubItem(source);
                            // Each pair starts from default(0, 0), and missing key or value fields
                            // in the sub-message stay zero.
                            KeyValuePair<int, short> item2 = Read(value2, source);
                            ProtoReader.EndSubItem(token2, source);
                            // The target is a list, not a dictionary, so two pairs with the same
                            // key are both kept, in the order they arrived.
                            targetList.Add(item2);
                        }
                        while (source.TryReadFieldHeader(num));
                        // The list is stored back only when a new one was created above, which is
                        // when the property was null on entry.
                        originalLevelList = (originalLevelList == levelList) ? null : levelList;
                        if (originalLevelList != null)
                        {
                            value.MaxBuildingLevelList = originalLevelList;
                        }
                        break;

                    // Unknown tags are skipped here too. An empty message yields an object whose
                    // lists are as the constructor left them.
                    default:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket created = new M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value == null)
            {
                M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket created = new M2Share.Packet.CGPacket.GCMaxBuildingLevelNotifyPacket();
                ProtoReader.NoteObject(created, source);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the sell request. Site 0 is encoded as an empty message.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGSellBuildingReqPacket value, ProtoWriter dest)
        {
            if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGSellBuildingReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGSellBuildingReqPacket), value.GetType());
            }
            // SiteIndex is the only field, written as tag 1, so site 0 produces an empty message.
            byte siteIndex = value.SiteIndex;
            if (siteIndex != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteByte(siteIndex, dest);
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads the sell request: tag 1 becomes SiteIndex and other tags are skipped. The returned
        /// object is never null.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGSellBuildingReqPacket Read(M2Share.Packet.CGPacket.CGSellBuildingReqPacket value, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGSellBuildingReqPacket created = new M2Share.Packet.CGPacket.CGSellBuildingReqPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // The last tag 1 in the stream wins if the field repeats.
                        value.SiteIndex = source.ReadByte();
                        break;

                    default:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.CGSellBuildingReqPacket created = new M2Share.Packet.CGPacket.CGSellBuildingReqPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value == null)
            {
                M2Share.Packet.CGPacket.CGSellBuildingReqPacket created = new M2Share.Packet.CGPacket.CGSellBuildingReqPacket();
                ProtoReader.NoteObject(created, source);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the sell answer. SiteIndex is tag 2 here, while the removal answer uses tag 3.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCSellBuildingAnsPacket value, ProtoWriter dest)
        {
            if (value.GetType() != typeof(M2Share.Packet.CGPacket.GCSellBuildingAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCSellBuildingAnsPacket), value.GetType());
            }
            // ErrorCode goes first as tag 1, and it is left out when the result is SUCCESS.
            SytaVia.ContentsErrorCode errorCode = value.ErrorCode;
            if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)errorCode, dest);
            }
            else
            {
            }
            // Example: a successful sale at site 4 writes only 0x10 0x04, the header for tag 2
            // followed by the value.
            byte siteIndex = value.SiteIndex;
            if (siteIndex != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteByte(siteIndex, dest);
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads the sell answer. Missing fields decode as None and site 0.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCSellBuildingAnsPacket Read(M2Share.Packet.CGPacket.GCSellBuildingAnsPacket value, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCSellBuildingAnsPacket created = new M2Share.Packet.CGPacket.GCSellBuildingAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // The error code is read as a signed varint and cast without a range
                        // check.
                        value.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                        break;

                    case 2:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCSellBuildingAnsPacket created = new M2Share.Packet.CGPacket.GCSellBuildingAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        // Tag 2 is SiteIndex, matching the sell answer's writer. A removal answer
                        // read through this method would put its category into ErrorCode and skip
                        // its tag 3.
                        value.SiteIndex = source.ReadByte();
                        break;

                    default:
                        if (value == null)
                        {
                            M2Share.Packet.CGPacket.GCSellBuildingAnsPacket created = new M2Share.Packet.CGPacket.GCSellBuildingAnsPacket();
                            ProtoReader.NoteObject(created, source);
                            value = created;
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value == null)
            {
                M2Share.Packet.CGPacket.GCSellBuildingAnsPacket created = new M2Share.Packet.CGPacket.GCSellBuildingAnsPacket();
                ProtoReader.NoteObject(created, source);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the shop purchase request. Zero ids are omitted, and the reader has to treat them
        /// as absent.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGBuyCashItemReqPacket value, ProtoWriter dest)
        {
            // A subclass of the request makes this call throw before either id is written.
            if (value.GetType() != typeof(M2Share.Packet.CGPacket.CGBuyCashItemReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGBuyCashItemReqPacket), value.GetType());
            }
            // Varint-encoded, so a negative id would take ten bytes on the wire.
            int cashEventId = value.CashEventId;
            if (cashEventId != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(cashEventId, dest);
            }
            else
            {
            }
            // Example: CashEventId 0 and CashItemId 7 write only 0x10 0x07, so the event id is
            // simply absent on the wire.
            int cashItemId = value.CashItemId;
            if (cashItemId != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(cashItemId, dest);
            }
            else
            {
            }
        }
    }
