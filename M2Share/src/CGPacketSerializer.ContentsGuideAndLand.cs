/*
 * Converts bonus-point shop exchange, contents-guide and land packets to and from the protobuf
 * wire format by driving protobuf-net's ProtoWriter and ProtoReader directly. Each Write first
 * rejects anything but the exact packet type, then emits only the fields that differ from their
 * default, each under a fixed field number. Each Read loops over field headers until the reader
 * reports none left, creates the packet when it first needs it, assigns each known field by number
 * and skips unknown ones. Nested LandData values and dictionary pairs go through their own Read
 * and Write overloads inside StartSubItem and EndSubItem brackets. For a given packet, the field
 * numbers used in Write and in Read must stay the same, or values land in the wrong property or
 * are skipped.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006  
using M2Share.Packet.CGPacket;
    using global::System;
    using global::ProtoBuf.Meta;

    public sealed partial class CGPacketSerializer : TypeModel
    {
        /// <summary>
        /// Rebuilds the exchange request from fields 1 to 4 (Id, SelPos, Step, Type). Any field
        /// that is absent keeps the value the new instance starts with; for example, a message
        /// holding only field 2 with 5 yields SelPos 5 and the initial Id, Step and Type.
        /// </summary>
        private static CGExchangeShopBonusPointReqPacket Read(CGExchangeShopBonusPointReqPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns 0 once the message or the current sub-item has no bytes
            // left, which ends the loop; each positive result is the field number of the next
            // value.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            // The packet is built when the first field arrives rather than up
                            // front, so a caller can pass an existing instance to be filled in;
                            // NoteObject registers the new object with the reader.
                            if (instance == null) { instance = new CGExchangeShopBonusPointReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            int value = source.ReadInt32();
                            instance.Id = value;
                        }
                        break;
                    case 2:
                        {
                            if (instance == null) { instance = new CGExchangeShopBonusPointReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            int value = source.ReadInt32();
                            instance.SelPos = value;
                        }
                        break;
                    case 3:
                        {
                            if (instance == null) { instance = new CGExchangeShopBonusPointReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            int value = source.ReadInt32();
                            instance.Step = value;
                        }
                        break;
                    case 4:
                        {
                            if (instance == null) { instance = new CGExchangeShopBonusPointReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // The wire value is cast to the enum without any range check, so a
                            // number with no named ShopType member still becomes a ShopType
                            // holding that number.
                            global::SytaVia.ShopType value = (global::SytaVia.ShopType)source.ReadInt32();
                            instance.Type = value;
                        }
                        break;
                    // Unknown field numbers are consumed and discarded so that a newer sender's
                    // extra fields do not break reading; the instance is still created so the
                    // method never returns null.
                    default:
                        if (instance == null) { instance = new CGExchangeShopBonusPointReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            // Covers an empty message, where the loop never ran: the result is a fresh instance
            // with every property at its initial value.
            if (instance == null) { instance = new CGExchangeShopBonusPointReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Emits only the error code. The instance must not be null, because GetType is called on
        /// it before anything is written.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCExchangeShopBonusPointAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact class is accepted, since this method writes only the fields it knows;
            // a subclass would lose its extra fields, so it is rejected instead.
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCExchangeShopBonusPointAnsPacket)) { ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCExchangeShopBonusPointAnsPacket), instance.GetType()); }
            global::SytaVia.ContentsErrorCode value = instance.ErrorCode;
            // Enum value 0 is treated as the default and not written at all, so a reader sees no
            // field 1 and keeps ErrorCode at the instance's initial value.
            if (value != (global::SytaVia.ContentsErrorCode)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
            }
        }

        /// <summary>
        /// Mirrors the Write above: field 1 becomes ErrorCode, and every other field number is
        /// skipped.
        /// </summary>
        private static GCExchangeShopBonusPointAnsPacket Read(GCExchangeShopBonusPointAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new GCExchangeShopBonusPointAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // Casts the varint straight to ContentsErrorCode, so codes unknown to
                            // this build survive as unnamed enum values rather than failing.
                            global::SytaVia.ContentsErrorCode value = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                            instance.ErrorCode = value;
                        }
                        break;
                    default:
                        if (instance == null) { instance = new GCExchangeShopBonusPointAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new GCExchangeShopBonusPointAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes the reward request's Id as field 1 when it is non-zero; an Id of 0 produces an
        /// empty message body.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGContentsGuideRewardReqPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGContentsGuideRewardReqPacket)) { ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGContentsGuideRewardReqPacket), instance.GetType()); }
            int value = instance.Id;
            // Negative Ids are still written, and WriteInt32 encodes a negative int as a ten-byte
            // varint; for example Id -1 takes ten bytes after the header, while Id 1 takes one.
            if (value != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }

        /// <summary>
        /// Reads field 1 into Id; because Write omits a zero Id, an empty message reads back with
        /// Id left at the new instance's value.
        /// </summary>
        private static CGContentsGuideRewardReqPacket Read(CGContentsGuideRewardReqPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new CGContentsGuideRewardReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            int value = source.ReadInt32();
                            instance.Id = value;
                        }
                        break;
                    default:
                        if (instance == null) { instance = new CGContentsGuideRewardReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new CGContentsGuideRewardReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes the reward answer as field 1 (error code) and field 2 (Id), each omitted when it
        /// equals 0.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCContentsGuideRewardAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCContentsGuideRewardAnsPacket)) { ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCContentsGuideRewardAnsPacket), instance.GetType()); }
            global::SytaVia.ContentsErrorCode value = instance.ErrorCode;
            if (value != (global::SytaVia.ContentsErrorCode)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
            }
            // Id is written independently of the error code, so a failure answer may still carry
            // an Id, and a success answer with Id 0 carries no fields at all.
            int id = instance.Id;
            if (id != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
            }
        }

        /// <summary>
        /// Reads the two reward answer fields in whatever order they arrive; if a field number
        /// repeats, the later value overwrites the earlier one.
        /// </summary>
        private static GCContentsGuideRewardAnsPacket Read(GCContentsGuideRewardAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new GCContentsGuideRewardAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            global::SytaVia.ContentsErrorCode value = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                            instance.ErrorCode = value;
                        }
                        break;
                    case 2:
                        {
                            if (instance == null) { instance = new GCContentsGuideRewardAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            int value = source.ReadInt32();
                            instance.Id = value;
                        }
                        break;
                    default:
                        if (instance == null) { instance = new GCContentsGuideRewardAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new GCContentsGuideRewardAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// The guide request has no fields, so after the type check nothing is written and the
        /// message body is empty.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGContentsGuideReqPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGContentsGuideReqPacket)) { ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGContentsGuideReqPacket), instance.GetType()); }
        }

        /// <summary>
        /// With no known fields, every header falls through to the skip branch, and the result is
        /// always an empty request instance.
        /// </summary>
        private static CGContentsGuideReqPacket Read(CGContentsGuideReqPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    // A switch holding only a default case still skips each field, so stray input
                    // is consumed rather than left in the reader.
                    default:
                        if (instance == null) { instance = new CGContentsGuideReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new CGContentsGuideReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes the ContentsGuide dictionary as repeated field 1, one length-delimited
        /// sub-message per key and value pair, which is how protobuf map fields are laid out.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCContentsGuideAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCContentsGuideAnsPacket)) { ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCContentsGuideAnsPacket), instance.GetType()); }
            global::System.Collections.Generic.Dictionary<int, global::SytaVia.ContentsGuide> value = instance.ContentsGuide;
            // A null dictionary writes nothing; an empty one also writes nothing, so the reader
            // cannot tell the two apart.
            if (value != null)
            {
                foreach (global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.ContentsGuide> item in value)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // Null is passed as the object to StartSubItem here, whereas the LandData loop
                    // below passes the item itself; the pair is a struct, so there is no reference
                    // to hand over.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Rebuilds the ContentsGuide dictionary from repeated field 1, adding one entry per
        /// sub-message to whatever dictionary the instance already holds.
        /// </summary>
        private static GCContentsGuideAnsPacket Read(GCContentsGuideAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new GCContentsGuideAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // The instance's current dictionary is reused when present, so reading
                            // into a pre-filled packet adds entries to it rather than replacing
                            // it.
                            global::System.Collections.Generic.Dictionary<int, global::SytaVia.ContentsGuide> value = instance.ContentsGuide;
                            global::System.Collections.Generic.Dictionary<int, global::SytaVia.ContentsGuide> origValue = value;
                            // A new dictionary is made only when the property is null; origValue
                            // keeps the old reference so the code can tell afterwards whether to
                            // assign the new one.
                            if (value == null) value = new global::System.Collections.Generic.Dictionary<int, global::SytaVia.ContentsGuide>();
                            // The field number is remembered so the do-while loop below can read
                            // consecutive repeats of the same field without going back through the
                            // outer switch.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                global::System.Collections.Generic.IDictionary<int, global::SytaVia.ContentsGuide> _tmp = value;
                                global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.ContentsGuide> kvp = default(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.ContentsGuide>);
                                // Each pair sits inside its own length-delimited sub-message;
                                // StartSubItem limits reading to that length, and EndSubItem
                                // checks the limit was reached before the next header is read.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                kvp = Read(kvp, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                // Add, unlike the indexer, throws on a key that is already
                                // present; for example, two pairs both keyed 5, whether in one
                                // message or in a pre-filled dictionary, make the read fail with
                                // an exception.
                                _tmp.Add(kvp.Key, kvp.Value);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // If the dictionary was reused, origValue becomes null and nothing is
                            // reassigned; if a new dictionary was created, origValue becomes that
                            // dictionary and is stored on the instance.
                            origValue = ((object)origValue == (object)value) ? null : value;
                            if (origValue != null) instance.ContentsGuide = origValue;
                        }
                        break;
                    default:
                        if (instance == null) { instance = new GCContentsGuideAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new GCContentsGuideAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes the help-request land index list as repeated field 1 and the land data list as
        /// repeated field 2; null lists contribute nothing.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCLoadLandDataAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCLoadLandDataAnsPacket)) { ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCLoadLandDataAnsPacket), instance.GetType()); }
            global::System.Collections.Generic.List<int> value = instance.HelpReqPossibleLandIndexList;
            if (value != null)
            {
                // Each index gets its own header, so the list goes out unpacked; for example, a
                // list of 3 and 7 is written as header 1, 3, header 1, 7.
                foreach (int val in value)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            // Null entries inside LandDataList are not checked for here and are passed straight to
            // the LandData writer.
            global::System.Collections.Generic.List<global::SytaVia.LandData> landDataList = instance.LandDataList;
            if (landDataList != null)
            {
                foreach (global::SytaVia.LandData item in landDataList)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    // Unlike the dictionary pairs, each LandData object is handed to StartSubItem
                    // as itself.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads both lists, appending to any lists the instance already holds, and accepts index
        /// lists in either packed or unpacked form.
        /// </summary>
        private static GCLoadLandDataAnsPacket Read(GCLoadLandDataAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new GCLoadLandDataAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // Whether this list is reused or newly made decides, further down,
                            // whether the property is reassigned.
                            global::System.Collections.Generic.List<int> value = instance.HelpReqPossibleLandIndexList;
                            global::System.Collections.Generic.List<int> origValue = value;
                            if (value == null) value = new global::System.Collections.Generic.List<int>();
                            // A length-delimited wire type on field 1 means the sender packed all
                            // indexes into one block, while a varint means one index per header;
                            // Write above always uses the second form, but both are read.
                            if (source.WireType == global::ProtoBuf.WireType.String)
                            {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // In the packed form, HasSubValue keeps returning true until the
                                // block's length is used up; for example, a block holding 3 and 7
                                // adds two entries and then stops.
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                {
                                    value.Add(source.ReadInt32());
                                }
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            else
                            {
                                // In the unpacked form, the first value already has its header
                                // read, and TryReadFieldHeader pulls in further consecutive field
                                // 1 values; if another field interrupts them, the outer loop
                                // returns here later and appends to the same list.
                                int fieldNumber = source.FieldNumber;
                                do
                                {
                                    value.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(fieldNumber));
                            }
                            // The same reuse test as for the dictionary: the instance is assigned
                            // the list only when a new one was created.
                            origValue = ((object)origValue == (object)value) ? null : value;
                            if (origValue != null) instance.HelpReqPossibleLandIndexList = origValue;
                        }
                        break;
                    case 2:
                        {
                            if (instance == null) { instance = new GCLoadLandDataAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // LandData entries are appended to the existing list when there is
                            // one, so a field 2 split by other fields still ends up in a single
                            // list.
                            global::System.Collections.Generic.List<global::SytaVia.LandData> value = instance.LandDataList;
                            global::System.Collections.Generic.List<global::SytaVia.LandData> origValue = value;
                            if (value == null) value = new global::System.Collections.Generic.List<global::SytaVia.LandData>();
                            // Each consecutive field 2 holds one LandData sub-message, and the
                            // loop reads them in order until a different field number or the end
                            // of the message is reached.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Passing null makes the LandData reader create a new object for
                                // every entry, so entries are never merged into one another.
                                value.Add(Read((global::SytaVia.LandData)null, source));
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // As with field 1, a list created during this read is stored on the
                            // instance, while a reused list needs no assignment.
                            origValue = ((object)origValue == (object)value) ? null : value;
                            if (origValue != null) instance.LandDataList = origValue;
                        }
                        break;
                    default:
                        if (instance == null) { instance = new GCLoadLandDataAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new GCLoadLandDataAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes the create-land answer as error code (field 1), the new land as a sub-message
        /// (field 2) and the reason (field 3), skipping each one that is 0 or null.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCCreateLandPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCCreateLandPacket)) { ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCCreateLandPacket), instance.GetType()); }
            global::SytaVia.ContentsErrorCode value = instance.ErrorCode;
            if (value != (global::SytaVia.ContentsErrorCode)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
            }
            // NewLandData is nested as a length-delimited sub-message, so a null value simply
            // leaves field 2 out.
            global::SytaVia.LandData valueLand = instance.NewLandData;
            if (valueLand != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(valueLand, dest);
                Write(valueLand, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // The reason is an enum sent as its integer value, and 0 counts as the default and is
            // not sent.
            global::SytaVia.AssetUpdateReason valueBuyReason = instance.Reason;
            if (valueBuyReason != (global::SytaVia.AssetUpdateReason)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)valueBuyReason, dest);
            }
        }

        /// <summary>
        /// Reads the three create-land fields, merging a nested land into any NewLandData the
        /// instance already has.
        /// </summary>
        private static GCCreateLandPacket Read(GCCreateLandPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new GCCreateLandPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            global::SytaVia.ContentsErrorCode value = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                            instance.ErrorCode = value;
                        }
                        break;
                    case 2:
                        {
                            if (instance == null) { instance = new GCCreateLandPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // The existing NewLandData is passed into the nested Read, so a second
                            // field 2 in the same message updates that object rather than building
                            // a new one.
                            global::SytaVia.LandData field = instance.NewLandData;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // The sub-item bracket ensures the nested Read stops at the end of the
                            // land's bytes and does not consume the following fields of this
                            // packet.
                            field = Read(field, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            // The property is only set when the nested Read produced an object, so
                            // an existing NewLandData is never cleared by this field.
                            if (field != null) instance.NewLandData = field;
                        }
                        break;
                    case 3:
                        {
                            if (instance == null) { instance = new GCCreateLandPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            global::SytaVia.AssetUpdateReason value = (global::SytaVia.AssetUpdateReason)source.ReadInt32();
                            instance.Reason = value;
                        }
                        break;
                    default:
                        if (instance == null) { instance = new GCCreateLandPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new GCCreateLandPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes the delete request's Index as field 1 when it is non-zero; Index 0 is
        /// indistinguishable from a missing index on the wire.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGDeleteLandReqPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGDeleteLandReqPacket)) { ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGDeleteLandReqPacket), instance.GetType()); }
            int value = instance.Index;
            // As with other int fields, a negative Index is still sent and costs ten bytes as a
            // varint.
            if (value != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }

        /// <summary>
        /// Reads field 1 into Index and skips every other field.
        /// </summary>
        private static CGDeleteLandReqPacket Read(CGDeleteLandReqPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new CGDeleteLandReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            int value = source.ReadInt32();
                            instance.Index = value;
                        }
                        break;
                    default:
                        if (instance == null) { instance = new CGDeleteLandReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new CGDeleteLandReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes the delete answer as field 1 (error code) and field 2 (Index), each omitted when
        /// 0, the same layout as the reward answer.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCDeleteLandPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCDeleteLandPacket)) { ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCDeleteLandPacket), instance.GetType()); }
            global::SytaVia.ContentsErrorCode value = instance.ErrorCode;
            if (value != (global::SytaVia.ContentsErrorCode)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
            }
            // The index is sent even when an error code is present, so the receiver can match a
            // failed answer to the land it asked about whenever that index is non-zero.
            int index = instance.Index;
            if (index != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(index, dest);
            }
        }

        /// <summary>
        /// Reads the delete answer's error code and Index; an empty message leaves both at the new
        /// instance's values.
        /// </summary>
        private static GCDeleteLandPacket Read(GCDeleteLandPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new GCDeleteLandPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            global::SytaVia.ContentsErrorCode value = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                            instance.ErrorCode = value;
                        }
                        break;
                    case 2:
                        {
                            if (instance == null) { instance = new GCDeleteLandPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            int value = source.ReadInt32();
                            instance.Index = value;
                        }
                        break;
                    default:
                        if (instance == null) { instance = new GCDeleteLandPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new GCDeleteLandPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes the take-product request as Index (field 1) and the Instant flag (field 2), each
        /// only when it differs from its default.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGTakeLandProductReqPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGTakeLandProductReqPacket)) { ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGTakeLandProductReqPacket), instance.GetType()); }
            int num = instance.Index;
            if (num != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
            }
            // A false Instant is not written, so the reader sees no field 2 and keeps Instant at
            // the new instance's value; true is written as a one-byte varint.
            bool valueInstant = instance.Instant;
            if (valueInstant != default(bool))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(valueInstant, dest);
            }
        }

        /// <summary>
        /// Reads the take-product request's Index and Instant flag in any order, skipping unknown
        /// fields.
        /// </summary>
        private static CGTakeLandProductReqPacket Read(CGTakeLandProductReqPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new CGTakeLandProductReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            int value = source.ReadInt32();
                            instance.Index = value;
                        }
                        break;
                    case 2:
                        {
                            if (instance == null) { instance = new CGTakeLandProductReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // ReadBoolean reads field 2 as a varint and gives a bool, so the flag
                            // round-trips with the WriteBoolean call in the Write above.
                            bool value = source.ReadBoolean();
                            instance.Instant = value;
                        }
                        break;
                    default:
                        if (instance == null) { instance = new CGTakeLandProductReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            // A message without either field still returns a request, with Index and Instant as
            // the constructor leaves them.
            if (instance == null) { instance = new CGTakeLandProductReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
    }

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
