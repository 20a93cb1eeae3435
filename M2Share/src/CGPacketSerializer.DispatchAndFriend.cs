/*
 * Encodes and decodes dispatch start/end/cancel packets and friend request packets in the
 * protocol-buffer wire format, as hand-written overloads on a partial TypeModel. Each Write method
 * first checks the exact runtime type, then emits only fields that differ from their default, in
 * ascending field-number order, and nests sub-messages between StartSubItem and EndSubItem. Each
 * Read method loops over field headers until the reader reports none left and dispatches on the
 * field number. It merges into the instance passed in, or into one it creates on first need and
 * registers with NoteObject, and it skips unknown fields. Nested messages and list entries are
 * decoded by calling the Read overload for their type, so these methods find each other through
 * overloading on the static type of the first argument.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using M2Share.Packet;
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Decodes a GCStartDispatchAnsPacket from the current message or sub-item. Field 1 is the
        /// nested progress info, field 2 the error code and field 3 the repeated reuse-time
        /// entries; any other field number is skipped. If a non-null value is passed in, fields
        /// present on the wire overwrite or merge into it and absent fields keep their current
        /// values. If null is passed in, a new instance is created on the first field. The result
        /// is never null.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCStartDispatchAnsPacket Read(M2Share.Packet.CGPacket.GCStartDispatchAnsPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the
            // loop. A scalar field that appears twice passes through its branch twice, so the last
            // occurrence wins.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // The nested inequality tests form a dispatch on field number: 1 is handled in the
                // outermost else, 2 and 3 further in, and anything else falls through to the skip
                // branch.
                if ((num != 1))
                {
                    if ((num != 2))
                    {
                        if ((num != 3))
                        {
                            // Every branch creates the instance before it consumes the field. This
                            // way a message that holds only unknown fields still yields an object,
                            // and NoteObject registers the new object with the reader before any
                            // nested data is read.
                            if ((value == null))
                            {
                                M2Share.Packet.CGPacket.GCStartDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCStartDispatchAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                                value = instance;
                            }
                            // SkipField consumes the payload of the unrecognized field according
                            // to its wire type, so fields unknown to this layout do not disturb
                            // the fields after them.
                            reader.SkipField();
                        }
                        else
                        {
                            if ((value == null))
                            {
                                M2Share.Packet.CGPacket.GCStartDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCStartDispatchAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                                value = instance;
                            }
                            // Field 3 appends to the existing list when there is one. A packet
                            // that is read into a second time therefore keeps its earlier entries
                            // and adds the new ones after them, rather than replacing them.
                            System.Collections.Generic.List<SytaVia.GuildShareNpcReuseTimeUpdateData> list = value.ReuseTimeUpdateList;
                            // originalList remembers which list the property held before reading.
                            // Below, this decides whether the setter needs to be called at all.
                            System.Collections.Generic.List<SytaVia.GuildShareNpcReuseTimeUpdateData> originalList = list;
                            if (list == null)
                            {
                                list = new System.Collections.Generic.List<SytaVia.GuildShareNpcReuseTimeUpdateData>();
                            }
                            // fieldNumber holds the current field number, 3, so the loop below can
                            // keep consuming consecutive entries of that same field.
                            int fieldNumber = reader.FieldNumber;
                            // TryReadFieldHeader consumes the next header only if it carries the
                            // same field number. For example, three back-to-back field-3 entries
                            // are read in a single pass, and a following field 2 header is left
                            // for ReadFieldHeader. Field-3 entries that are not adjacent come
                            // through this branch again and append to the same list.
                            do
                            {
                                System.Collections.Generic.List<SytaVia.GuildShareNpcReuseTimeUpdateData> target = list;
                                // Each entry is a length-delimited sub-message. StartSubItem
                                // limits the reader to that entry's bytes, and EndSubItem restores
                                // the outer limit, so the element reader cannot run past its own
                                // entry.
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                // Passing null as the value makes the element reader build a fresh
                                // object for every entry instead of merging entries into each
                                // other.
                                SytaVia.GuildShareNpcReuseTimeUpdateData item = CGPacketSerializer.Read((SytaVia.GuildShareNpcReuseTimeUpdateData)null, reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                target.Add(item);
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                            // Worked case: if the property was null, a list was created above and
                            // differs from originalList, so it is assigned back. If the property
                            // already held a list, both references are equal and newList is null;
                            // no setter call is needed because the items were added in place.
                            System.Collections.Generic.List<SytaVia.GuildShareNpcReuseTimeUpdateData> newList = (originalList != list) ? list : null;
                            if (newList != null)
                            {
                                value.ReuseTimeUpdateList = newList;
                            }
                        }
                    }
                    else
                    {
                        if ((value == null))
                        {
                            M2Share.Packet.CGPacket.GCStartDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCStartDispatchAnsPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                            value = instance;
                        }
                        // Field 2 is read as a 32-bit varint and cast to the enum with no range
                        // check, so a numeric code that the enum does not name is stored
                        // unchanged.
                        SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
                        value.ErrorCode = errorCode;
                    }
                }
                else
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.GCStartDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCStartDispatchAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    // Field 1 hands the current DispatchProgressInfo to its reader. A repeated
                    // field 1, or a packet that is being reused, therefore merges into the
                    // existing object instead of starting from a blank one.
                    SytaVia.DispatchProgressInfo existing = value.DispatchProgressInfo;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    SytaVia.DispatchProgressInfo readInfo = Read(existing, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    SytaVia.DispatchProgressInfo dispatchProgressInfo = readInfo;
                    // The property is only assigned when the nested reader produced an object, so
                    // a null result never clears an existing value.
                    if ((dispatchProgressInfo != null))
                    {
                        value.DispatchProgressInfo = dispatchProgressInfo;
                    }
                }
            }
            // This is reached only when the message had no fields at all and no value was passed
            // in. It returns an instance with default property values, which matches how the Write
            // methods here encode an all-default packet as zero bytes.
            if ((value == null))
            {
                M2Share.Packet.CGPacket.GCStartDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCStartDispatchAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }

        /// <summary>
        /// Encodes Index as field 1 and IsInstant as field 2, leaving out each one when it holds
        /// its default. Example: Index 3 with IsInstant true gives the bytes 0x08 0x03 0x10 0x01.
        /// Index 0 with IsInstant false writes nothing, and the matching Read then returns an
        /// instance with those same defaults.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGEndDispatchReqPacket value, ProtoBuf.ProtoWriter writer)
        {
            // The exact-type comparison rejects subclasses, because this method only knows the
            // base layout. Because GetType is called on value, value must be non-null.
            if ((((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGEndDispatchReqPacket)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGEndDispatchReqPacket), ((object)value).GetType());
            }
            byte index = value.Index;
            if ((index != 0))
            {
                // With the Variant wire type, the header byte is (1 << 3) | 0 = 0x08, followed by
                // the index as a varint.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(index, writer);
            }
            bool isInstant = value.IsInstant;
            // False is the default for a bool and is not written, so the reader can only ever set
            // IsInstant to true from the wire.
            if (isInstant)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(isInstant, writer);
            }
        }

        /// <summary>
        /// Mirrors the Write above: field 1 fills Index through ReadByte, field 2 fills IsInstant,
        /// and any other field is skipped. Properties whose field is absent keep the value of the
        /// instance passed in, or the constructor's value for a new one.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGEndDispatchReqPacket Read(M2Share.Packet.CGPacket.CGEndDispatchReqPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if ((num != 1))
                {
                    if ((num != 2))
                    {
                        if ((value == null))
                        {
                            M2Share.Packet.CGPacket.CGEndDispatchReqPacket instance = new M2Share.Packet.CGPacket.CGEndDispatchReqPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                            value = instance;
                        }
                        // An unrecognized field still forces creation of the instance, so the
                        // method returns an object even when it understood none of the input.
                        reader.SkipField();
                    }
                    else
                    {
                        if ((value == null))
                        {
                            M2Share.Packet.CGPacket.CGEndDispatchReqPacket instance = new M2Share.Packet.CGPacket.CGEndDispatchReqPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                            value = instance;
                        }
                        bool isInstant = reader.ReadBoolean();
                        value.IsInstant = isInstant;
                    }
                }
                else
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGEndDispatchReqPacket instance = new M2Share.Packet.CGPacket.CGEndDispatchReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    byte index = reader.ReadByte();
                    value.Index = index;
                }
            }
            // This fallback covers an empty payload with no value passed in, which is exactly the
            // encoding that Write produces for Index 0 and IsInstant false.
            if ((value == null))
            {
                M2Share.Packet.CGPacket.CGEndDispatchReqPacket instance = new M2Share.Packet.CGPacket.CGEndDispatchReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }

        /// <summary>
        /// Writes ErrorCode, Index, NpcExp and RewardItem as fields 1 to 4 in that order.
        /// RewardItem has to stay last, because its null check returns from the method and would
        /// skip any field placed after it.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCEndDispatchAnsPacket value, ProtoBuf.ProtoWriter writer)
        {
            if ((((object)value).GetType() != typeof(M2Share.Packet.CGPacket.GCEndDispatchAnsPacket)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCEndDispatchAnsPacket), ((object)value).GetType());
            }
            SytaVia.ContentsErrorCode errorCode = value.ErrorCode;
            // The enum is compared with its zero value and cast to int for the varint. A zero code
            // produces no field 1, so on the reading side ErrorCode is not assigned at all.
            if ((errorCode != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, writer);
            }
            byte index = value.Index;
            if ((index != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(index, writer);
            }
            int npcExp = value.NpcExp;
            // A NpcExp of 0 is omitted like the other defaults. For example, NpcExp 150 is written
            // as header 0x18 followed by the varint for 150.
            if ((npcExp != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(npcExp, writer);
            }
            SytaVia.SimpleRewardItem rewardItem = value.RewardItem;
            // A null reward returns early and writes no field 4 at all. This is safe to do here
            // only because field 4 is the last field.
            if ((rewardItem == null))
            {
                return;
            }
            // Field 4 uses the length-delimited wire type, so the header byte is (4 << 3) | 2 =
            // 0x22.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            // StartSubItem reserves room for the length prefix, the nested Write emits the
            // reward's fields, and EndSubItem then fills in the length. Any nested writing must
            // happen between the two calls.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(rewardItem, writer);
            Write(rewardItem, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }

        /// <summary>
        /// Decodes the four fields of GCEndDispatchAnsPacket: error code, index, NPC experience and
        /// a nested reward item. Unknown fields are skipped, and the result is never null.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCEndDispatchAnsPacket Read(M2Share.Packet.CGPacket.GCEndDispatchAnsPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if ((num != 1))
                {
                    if ((num != 2))
                    {
                        if ((num != 3))
                        {
                            // The innermost test separates field 4, the nested reward, from every
                            // unrecognized field number.
                            if ((num != 4))
                            {
                                if ((value == null))
                                {
                                    M2Share.Packet.CGPacket.GCEndDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCEndDispatchAnsPacket();
                                    ProtoBuf.ProtoReader.NoteObject(instance, reader);
                                    value = instance;
                                }
                                reader.SkipField();
                            }
                            else
                            {
                                if ((value == null))
                                {
                                    M2Share.Packet.CGPacket.GCEndDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCEndDispatchAnsPacket();
                                    ProtoBuf.ProtoReader.NoteObject(instance, reader);
                                    value = instance;
                                }
                                // The existing RewardItem is passed to its reader so that the
                                // nested fields merge into it. The property is reassigned only
                                // when that reader returns an object.
                                SytaVia.SimpleRewardItem existing = value.RewardItem;
                                // The StartSubItem and EndSubItem pair bounds the nested read to
                                // the length that was written before the reward, so reading
                                // resumes at the next outer field afterwards.
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                SytaVia.SimpleRewardItem readItem = Read(existing, reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                SytaVia.SimpleRewardItem simpleRewardItem = readItem;
                                if ((simpleRewardItem != null))
                                {
                                    value.RewardItem = simpleRewardItem;
                                }
                            }
                        }
                        else
                        {
                            if ((value == null))
                            {
                                M2Share.Packet.CGPacket.GCEndDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCEndDispatchAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                                value = instance;
                            }
                            // NpcExp is read as a signed 32-bit varint, which matches the
                            // WriteInt32 used when the packet is encoded.
                            int npcExp = reader.ReadInt32();
                            value.NpcExp = npcExp;
                        }
                    }
                    else
                    {
                        if ((value == null))
                        {
                            M2Share.Packet.CGPacket.GCEndDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCEndDispatchAnsPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                            value = instance;
                        }
                        byte index = reader.ReadByte();
                        value.Index = index;
                    }
                }
                else
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.GCEndDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCEndDispatchAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    // As in the other answer packets, the error code is cast from a raw int, with
                    // no check against the enum's defined values.
                    SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
                    value.ErrorCode = errorCode;
                }
            }
            if ((value == null))
            {
                M2Share.Packet.CGPacket.GCEndDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCEndDispatchAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }

        /// <summary>
        /// Writes the single Index field. Index 0 produces an empty message, and the matching Read
        /// turns that back into an instance whose Index is left untouched.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGCancelDispatchReqPacket value, ProtoBuf.ProtoWriter writer)
        {
            if ((((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGCancelDispatchReqPacket)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGCancelDispatchReqPacket), ((object)value).GetType());
            }
            byte index = value.Index;
            if ((index != 0))
            {
                // The header byte is 0x08 and is followed by the byte value as a varint. For
                // example, Index 5 is encoded as 0x08 0x05.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(index, writer);
            }
        }

        /// <summary>
        /// Reads field 1 into Index and skips every other field. An empty payload with a null value
        /// yields a new default instance.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGCancelDispatchReqPacket Read(M2Share.Packet.CGPacket.CGCancelDispatchReqPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if ((num != 1))
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGCancelDispatchReqPacket instance = new M2Share.Packet.CGPacket.CGCancelDispatchReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    reader.SkipField();
                }
                else
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGCancelDispatchReqPacket instance = new M2Share.Packet.CGPacket.CGCancelDispatchReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    byte index = reader.ReadByte();
                    value.Index = index;
                }
            }
            if ((value == null))
            {
                M2Share.Packet.CGPacket.CGCancelDispatchReqPacket instance = new M2Share.Packet.CGPacket.CGCancelDispatchReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }

        /// <summary>
        /// Writes ErrorCode as field 1 and Index as field 2, omitting zeros. Example: ErrorCode 0
        /// with Index 2 is encoded as just 0x10 0x02, and the reader then leaves ErrorCode
        /// unassigned.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket value, ProtoBuf.ProtoWriter writer)
        {
            if ((((object)value).GetType() != typeof(M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket), ((object)value).GetType());
            }
            SytaVia.ContentsErrorCode errorCode = value.ErrorCode;
            if ((errorCode != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, writer);
            }
            byte index = value.Index;
            if ((index != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(index, writer);
            }
        }

        /// <summary>
        /// Reads error code and index back in the same field numbering that the Write above uses.
        /// Other fields are skipped.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket Read(M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if ((num != 1))
                {
                    if ((num != 2))
                    {
                        if ((value == null))
                        {
                            M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                            value = instance;
                        }
                        reader.SkipField();
                    }
                    else
                    {
                        if ((value == null))
                        {
                            M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                            value = instance;
                        }
                        byte index = reader.ReadByte();
                        value.Index = index;
                    }
                }
                else
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
                    // The last field-1 occurrence in the payload decides the final ErrorCode.
                    value.ErrorCode = errorCode;
                }
            }
            if ((value == null))
            {
                M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket instance = new M2Share.Packet.CGPacket.GCCancelDispatchAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }

        /// <summary>
        /// Encodes Index as a 16-bit varint in field 1 and Name as a length-delimited string in
        /// field 2.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGSearchFriendReqPacket value, ProtoBuf.ProtoWriter writer)
        {
            if ((((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGSearchFriendReqPacket)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGSearchFriendReqPacket), ((object)value).GetType());
            }
            short index = value.Index;
            if ((index != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                // WriteInt16 is paired with ReadInt16 in the reader, so the value round-trips as a
                // short.
                ProtoBuf.ProtoWriter.WriteInt16(index, writer);
            }
            string name = value.Name;
            // Only null suppresses field 2. An empty Name is still written, as header 0x12
            // followed by length 0, so a reader does assign it instead of leaving the previous
            // Name in place.
            if ((name == null))
            {
                return;
            }
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }

        /// <summary>
        /// Reads Index from field 1 and Name from field 2, merging into the instance passed in, if
        /// there is one.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGSearchFriendReqPacket Read(M2Share.Packet.CGPacket.CGSearchFriendReqPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if ((num != 1))
                {
                    if ((num != 2))
                    {
                        if ((value == null))
                        {
                            M2Share.Packet.CGPacket.CGSearchFriendReqPacket instance = new M2Share.Packet.CGPacket.CGSearchFriendReqPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                            value = instance;
                        }
                        reader.SkipField();
                    }
                    else
                    {
                        if ((value == null))
                        {
                            M2Share.Packet.CGPacket.CGSearchFriendReqPacket instance = new M2Share.Packet.CGPacket.CGSearchFriendReqPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                            value = instance;
                        }
                        string name = reader.ReadString();
                        // The null test means a read that yields no string keeps whatever Name the
                        // instance already had.
                        if ((name != null))
                        {
                            value.Name = name;
                        }
                    }
                }
                else
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGSearchFriendReqPacket instance = new M2Share.Packet.CGPacket.CGSearchFriendReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    short index = reader.ReadInt16();
                    value.Index = index;
                }
            }
            if ((value == null))
            {
                M2Share.Packet.CGPacket.CGSearchFriendReqPacket instance = new M2Share.Packet.CGPacket.CGSearchFriendReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }

        /// <summary>
        /// Writes TargetPcId as a 64-bit varint in field 1. A zero ID is omitted, so on reading it
        /// cannot be told apart from an ID that was never set.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGRequestFriendReqPacket value, ProtoBuf.ProtoWriter writer)
        {
            if ((((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGRequestFriendReqPacket)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGRequestFriendReqPacket), ((object)value).GetType());
            }
            long targetPcId = value.TargetPcId;
            // For example, TargetPcId 300 is written as header 0x08 followed by the two varint
            // bytes 0xAC 0x02.
            if ((targetPcId != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(targetPcId, writer);
            }
        }

        /// <summary>
        /// Reads TargetPcId from field 1 with ReadInt64 and skips anything else. With no fields
        /// present, the returned instance keeps its existing or default ID.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGRequestFriendReqPacket Read(M2Share.Packet.CGPacket.CGRequestFriendReqPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if ((num != 1))
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGRequestFriendReqPacket instance = new M2Share.Packet.CGPacket.CGRequestFriendReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    reader.SkipField();
                }
                else
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGRequestFriendReqPacket instance = new M2Share.Packet.CGPacket.CGRequestFriendReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    long targetPcId = reader.ReadInt64();
                    value.TargetPcId = targetPcId;
                }
            }
            if ((value == null))
            {
                M2Share.Packet.CGPacket.CGRequestFriendReqPacket instance = new M2Share.Packet.CGPacket.CGRequestFriendReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }

        /// <summary>
        /// Uses the same one-field layout as the friend request writer above: field 1 holds
        /// TargetPcId and is dropped when zero. The exact-type check still rejects subclasses.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGApprovalFriendReqPacket value, ProtoBuf.ProtoWriter writer)
        {
            if ((((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGApprovalFriendReqPacket)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGApprovalFriendReqPacket), ((object)value).GetType());
            }
            long targetPcId = value.TargetPcId;
            if ((targetPcId != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(targetPcId, writer);
            }
        }

        /// <summary>
        /// Reads the single TargetPcId field. The created-on-demand instance and the skip of
        /// unknown fields follow the same pattern as every reader here.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGApprovalFriendReqPacket Read(M2Share.Packet.CGPacket.CGApprovalFriendReqPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if ((num != 1))
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGApprovalFriendReqPacket instance = new M2Share.Packet.CGPacket.CGApprovalFriendReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    reader.SkipField();
                }
                else
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGApprovalFriendReqPacket instance = new M2Share.Packet.CGPacket.CGApprovalFriendReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    long targetPcId = reader.ReadInt64();
                    value.TargetPcId = targetPcId;
                }
            }
            if ((value == null))
            {
                M2Share.Packet.CGPacket.CGApprovalFriendReqPacket instance = new M2Share.Packet.CGPacket.CGApprovalFriendReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }

        /// <summary>
        /// Writes TargetPcId as field 1 only when it is non-zero, so a packet whose ID is 0 is
        /// encoded as zero bytes.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGRefuseFriendReqPacket value, ProtoBuf.ProtoWriter writer)
        {
            if ((((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGRefuseFriendReqPacket)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGRefuseFriendReqPacket), ((object)value).GetType());
            }
            long targetPcId = value.TargetPcId;
            if ((targetPcId != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(targetPcId, writer);
            }
        }

        /// <summary>
        /// Reads TargetPcId from field 1. If field 1 repeats, the later value replaces the earlier
        /// one.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGRefuseFriendReqPacket Read(M2Share.Packet.CGPacket.CGRefuseFriendReqPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if ((num != 1))
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGRefuseFriendReqPacket instance = new M2Share.Packet.CGPacket.CGRefuseFriendReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    reader.SkipField();
                }
                else
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGRefuseFriendReqPacket instance = new M2Share.Packet.CGPacket.CGRefuseFriendReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    long targetPcId = reader.ReadInt64();
                    value.TargetPcId = targetPcId;
                }
            }
            if ((value == null))
            {
                M2Share.Packet.CGPacket.CGRefuseFriendReqPacket instance = new M2Share.Packet.CGPacket.CGRefuseFriendReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }

        /// <summary>
        /// Encodes the one TargetPcId field, omitted at zero, using the same layout as the other
        /// target-ID requests here.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGDeleteFriendReqPacket value, ProtoBuf.ProtoWriter writer)
        {
            if ((((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGDeleteFriendReqPacket)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGDeleteFriendReqPacket), ((object)value).GetType());
            }
            long targetPcId = value.TargetPcId;
            if ((targetPcId != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(targetPcId, writer);
            }
        }

        /// <summary>
        /// Restores TargetPcId from field 1 and ignores other fields. It returns a new instance
        /// when both the payload and the passed value are empty.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGDeleteFriendReqPacket Read(M2Share.Packet.CGPacket.CGDeleteFriendReqPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if ((num != 1))
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGDeleteFriendReqPacket instance = new M2Share.Packet.CGPacket.CGDeleteFriendReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    reader.SkipField();
                }
                else
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGDeleteFriendReqPacket instance = new M2Share.Packet.CGPacket.CGDeleteFriendReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    long targetPcId = reader.ReadInt64();
                    value.TargetPcId = targetPcId;
                }
            }
            if ((value == null))
            {
                M2Share.Packet.CGPacket.CGDeleteFriendReqPacket instance = new M2Share.Packet.CGPacket.CGDeleteFriendReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }

        /// <summary>
        /// Writes Force as field 1 only when it is true, as the single byte pair 0x08 0x01. A false
        /// Force produces an empty message.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGSendFriendListReqPacket value, ProtoBuf.ProtoWriter writer)
        {
            if ((((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGSendFriendListReqPacket)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGSendFriendListReqPacket), ((object)value).GetType());
            }
            bool flag = value.Force;
            if (flag)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(flag, writer);
            }
        }

        /// <summary>
        /// Reads Force from field 1. Because false is never written, a fresh instance keeps its
        /// constructor value for Force unless a true arrives.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGSendFriendListReqPacket Read(M2Share.Packet.CGPacket.CGSendFriendListReqPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if ((num != 1))
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGSendFriendListReqPacket instance = new M2Share.Packet.CGPacket.CGSendFriendListReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    reader.SkipField();
                }
                else
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGSendFriendListReqPacket instance = new M2Share.Packet.CGPacket.CGSendFriendListReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    bool force = reader.ReadBoolean();
                    value.Force = force;
                }
            }
            if ((value == null))
            {
                M2Share.Packet.CGPacket.CGSendFriendListReqPacket instance = new M2Share.Packet.CGPacket.CGSendFriendListReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }

        /// <summary>
        /// Uses the same layout as the writer for CGSendFriendListReqPacket: the single bool Force
        /// in field 1, written only when true.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket value, ProtoBuf.ProtoWriter writer)
        {
            if ((((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket), ((object)value).GetType());
            }
            bool flag = value.Force;
            if (flag)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(flag, writer);
            }
        }

        /// <summary>
        /// Reads the Force flag from field 1 and skips everything else, merging into the value
        /// passed in, if any.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket Read(M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if ((num != 1))
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket instance = new M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    reader.SkipField();
                }
                else
                {
                    if ((value == null))
                    {
                        M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket instance = new M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        value = instance;
                    }
                    bool force = reader.ReadBoolean();
                    value.Force = force;
                }
            }
            if ((value == null))
            {
                M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket instance = new M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }

        /// <summary>
        /// The packet has no fields, so apart from the exact-type check this writes nothing and the
        /// encoded message is always empty.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGNewFriendMarkReqPacket value, ProtoBuf.ProtoWriter writer)
        {
            if ((((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGNewFriendMarkReqPacket)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGNewFriendMarkReqPacket), ((object)value).GetType());
            }
        }

        /// <summary>
        /// No field number is recognized, so every field present is skipped. The method returns the
        /// passed instance, or a new one created either on the first skipped field or after the
        /// loop.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGNewFriendMarkReqPacket Read(M2Share.Packet.CGPacket.CGNewFriendMarkReqPacket value, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if ((value == null))
                {
                    M2Share.Packet.CGPacket.CGNewFriendMarkReqPacket instance = new M2Share.Packet.CGPacket.CGNewFriendMarkReqPacket();
                    ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    value = instance;
                }
                // Skipping still consumes each field's payload, which keeps the reader positioned
                // correctly for whatever follows this sub-item.
                reader.SkipField();
            }
            if ((value == null))
            {
                M2Share.Packet.CGPacket.CGNewFriendMarkReqPacket instance = new M2Share.Packet.CGPacket.CGNewFriendMarkReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
                value = instance;
            }
            return value;
        }
    }
