/*
 * Converts quest and reward packets to and from the protobuf wire format, with one Write and one
 * Read overload per packet type added to the shared CGPacketSerializer partial class. Each Write
 * first rejects derived types, then writes only fields that differ from their default, so a zero
 * id or a SUCCESS error code takes no bytes at all. Each Read loops over field headers until none
 * are left, creates the packet the first time it needs one and registers it with NoteObject, and
 * skips field numbers it does not know. Nested elements, such as quest/count pairs and
 * SimpleQuestData, go through other Write and Read overloads on the same class. They are wrapped
 * in length-prefixed sub-items whose Start and End calls must come in matching pairs around the
 * nested call.
 */
using M2Share.Packet.CGPacket;
    using System.Collections.Generic;

    using SytaVia;

    #region CGReceiveManyRewardReqPacket
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes the quest list as field 1 and SequenceId as field 2. The order of the blocks
        /// below is also the order the fields appear on the wire, though the reader accepts them in
        /// any order.
        /// </summary>
        private static void Write(CGReceiveManyRewardReqPacket __value, ProtoBuf.ProtoWriter __output)
        {
            // Compares the exact runtime type, so a derived packet goes to ThrowUnexpectedSubtype
            // instead of being written with only the base fields shown here.
            if (__value.GetType() != typeof(CGReceiveManyRewardReqPacket))
            {
                ThrowUnexpectedSubtype(typeof(CGReceiveManyRewardReqPacket), __value.GetType());
            }

            // A null list and an empty list both write nothing. On the reading side either one
            // decodes to whatever QuestInfoList the new packet starts with.
            if (__value.QuestInfoList != null)
            {
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>> __value1 = __value.QuestInfoList;
                {
                    // Elements are written unpacked: each pair gets its own field-1 header and a
                    // length-prefixed body. Three pairs produce three headers in a row, which the
                    // reader's TryReadFieldHeader loop takes in one pass.
                    foreach (System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int> item2 in __value1)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, __output);
                        // The pair is a struct, so null is passed as the instance. The returned
                        // token must be handed to EndSubItem after the pair's fields are written,
                        // which closes the body and fixes its length prefix.
                        ProtoBuf.SubItemToken __token1b = ProtoBuf.ProtoWriter.StartSubItem(null, __output);
                        Write(item2, __output);
                        ProtoBuf.ProtoWriter.EndSubItem(__token1b, __output);
                    }
                }
            }

            // A zero id is left out, so the round trip depends on a freshly created packet also
            // holding zero, because the reader never assigns SequenceId when field 2 is absent.
            if (__value.SequenceId != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, __output);
                // Written as a plain varint, so a negative id costs ten bytes on the wire, while
                // small positive ids take one or two.
                ProtoBuf.ProtoWriter.WriteInt32(__value.SequenceId, __output);
            }
        }

        /// <summary>
        /// Fields are read in whatever order they arrive. If a non-null __value is passed in, the
        /// fields are merged into it: decoded pairs are appended to its existing list rather than
        /// replacing it.
        /// </summary>
        private static CGReceiveManyRewardReqPacket Read(CGReceiveManyRewardReqPacket __value, ProtoBuf.ProtoReader __input)
        {
            int __readedTag;
            // ReadFieldHeader returns zero at the end of the message or of the enclosing sub-item,
            // which ends the loop. Any positive number is a field number and is dispatched to the
            // switch.
            while ((__readedTag = __input.ReadFieldHeader()) > 0)
            {
                switch (__readedTag)
                {

                    case 1:
                        {
                            // The packet is created only when the first field of any kind arrives.
                            // NoteObject registers the new instance with the reader before its
                            // members are filled. Every case repeats this check because any field
                            // may come first.
                            if (__value == null)
                            {
                                __value = new CGReceiveManyRewardReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>> __value1 = __value.QuestInfoList;

                            // If no list exists, a new one is created and stored on the packet at
                            // once, and __original1b keeps a reference to it. If a list already
                            // exists, __original1b is null and new pairs are appended to the
                            // existing list.
                            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>> __original1b = __value1 == null ? (__value.QuestInfoList = __value1 = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>>()) : null;
                            // Remembers the current field number, 1, so the loop below keeps going
                            // while the next header is also field 1. For example, headers 1, 1, 2
                            // give two pairs here; the loop then stops and header 2 goes back to
                            // the outer switch.
                            int __oneplus1d = __input.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>> __repeated1 = __value1;

                                // Starts from a default pair and lets the pair overload of Read
                                // return the decoded pair, which is what gets added to the list.
                                System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int> item2 = default(System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>);
                                System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int> __token1i = item2;
                                // StartSubItem reads the length prefix and limits the nested Read
                                // to the pair's own bytes. EndSubItem must follow the nested Read
                                // so the reader resumes right after the pair.
                                ProtoBuf.SubItemToken __token1g = ProtoBuf.ProtoReader.StartSubItem(__input);
                                System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int> __token1j = Read(__token1i, __input);
                                ProtoBuf.ProtoReader.EndSubItem(__token1g, __input);
                                __repeated1.Add(__token1j);
                            }
                            while (__input.TryReadFieldHeader(__oneplus1d));

                            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>> __token1h = __value1;

                            // If the list was created above, __original1b and the current list are
                            // the same object and nothing is stored again. For a list that already
                            // existed, the same reference is written back to QuestInfoList.
                            if (__original1b != __token1h)
                            {
                                if (__token1h == null)
                                {
                                    __value.QuestInfoList = null;
                                }
                                else
                                {
                                    __value.QuestInfoList = __token1h;
                                }
                            }

                            break;

                        }

                    case 2:
                        {
                            if (__value == null)
                            {
                                __value = new CGReceiveManyRewardReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // If field 2 appears more than once, each occurrence overwrites the
                            // last, so the final SequenceId in the stream wins.
                            int item2 = __input.ReadInt32();
                            __value.SequenceId = item2;

                            break;

                        }

                    default:
                        {
                            if (__value == null)
                            {
                                __value = new CGReceiveManyRewardReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // Unknown field numbers are skipped according to their wire type, so a
                            // packet with extra fields still decodes, and their values are
                            // dropped.
                            __input.SkipField();
                            break;
                        }
                }
            }

            // A message with no fields never enters the loop. This check makes the method return a
            // fresh packet in that case, so callers get a packet rather than null.
            if (__value == null)
            {
                __value = new CGReceiveManyRewardReqPacket();
                ProtoBuf.ProtoReader.NoteObject(__value, __input);
            }

            return __value;
        }
    }
    #endregion

    #region GCReceiveManyRewardAnsPacket
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes ErrorCode, MailIdSet, QuestInfoList and SequenceId as fields 1 to 4. Each one is
        /// written only when it is non-null or differs from its default.
        /// </summary>
        private static void Write(GCReceiveManyRewardAnsPacket __value, ProtoBuf.ProtoWriter __output)
        {
            if (__value.GetType() != typeof(GCReceiveManyRewardAnsPacket))
            {
                ThrowUnexpectedSubtype(typeof(GCReceiveManyRewardAnsPacket), __value.GetType());
            }

            // SUCCESS is omitted. So a successful reply with a null or empty mail set, a null or
            // empty quest list and a zero SequenceId serializes to an empty body.
            if (__value.ErrorCode != ContentsErrorCode.SUCCESS)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, __output);
                // The enum goes out as its int value, and the reader casts the int back to
                // ContentsErrorCode.
                ProtoBuf.ProtoWriter.WriteInt32((int)__value.ErrorCode, __output);
            }

            if (__value.MailIdSet != null)
            {
                System.Collections.Generic.HashSet<long> __value1 = __value.MailIdSet;
                {
                    // Ids are written unpacked, one field-2 header each, in the set's enumeration
                    // order. The reader adds them back into a HashSet, so that order carries no
                    // meaning.
                    foreach (long item2 in __value1)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, __output);
                        ProtoBuf.ProtoWriter.WriteInt64(item2, __output);
                    }
                }
            }

            if (__value.QuestInfoList != null)
            {
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>> __value1 = __value.QuestInfoList;
                {
                    foreach (System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int> item2 in __value1)
                    {
                        // Uses the same unpacked, length-prefixed pair layout as the request's
                        // quest list, but under field 3 instead of field 1.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, __output);
                        ProtoBuf.SubItemToken __token1b = ProtoBuf.ProtoWriter.StartSubItem(null, __output);
                        Write(item2, __output);
                        ProtoBuf.ProtoWriter.EndSubItem(__token1b, __output);
                    }
                }
            }

            if (__value.SequenceId != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, __output);
                ProtoBuf.ProtoWriter.WriteInt32(__value.SequenceId, __output);
            }
        }

        /// <summary>
        /// Decodes the answer. Like the request reader, it merges into a supplied instance, adding
        /// to that instance's existing mail set and quest list.
        /// </summary>
        private static GCReceiveManyRewardAnsPacket Read(GCReceiveManyRewardAnsPacket __value, ProtoBuf.ProtoReader __input)
        {
            int __readedTag;
            while ((__readedTag = __input.ReadFieldHeader()) > 0)
            {
                switch (__readedTag)
                {

                    case 1:
                        {
                            if (__value == null)
                            {
                                __value = new GCReceiveManyRewardAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // Any int is accepted here. A number with no named ContentsErrorCode
                            // member still becomes that enum value without an error, so callers
                            // comparing against named codes should expect unnamed ones.
                            ContentsErrorCode item2 = (ContentsErrorCode)__input.ReadInt32();
                            __value.ErrorCode = item2;

                            break;

                        }

                    case 2:
                        {
                            if (__value == null)
                            {
                                __value = new GCReceiveManyRewardAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            System.Collections.Generic.HashSet<long> __value1 = __value.MailIdSet;

                            // As with the quest lists, a missing set is created and stored right
                            // away. An existing set keeps its ids and gains the new ones.
                            System.Collections.Generic.HashSet<long> __original1b = __value1 == null ? (__value.MailIdSet = __value1 = new System.Collections.Generic.HashSet<long>()) : null;

                            // Accepts both encodings of a repeated long. In the unpacked form each
                            // id has its own varint field-2 header. In the packed form one
                            // length-delimited field 2 holds all the ids back to back. The Write
                            // above always produces the unpacked form.
                            if (__input.WireType != ProtoBuf.WireType.String)
                            {
                                // Field 2 is kept so the do-while loop below reads consecutive
                                // unpacked ids without going back to the switch.
                                int __oneplus1d = __input.FieldNumber;
                                do
                                {
                                    // Adding to a HashSet drops repeats. Ids 5, 5, 7 arriving
                                    // under three headers leave a set of two entries.
                                    long item2 = __input.ReadInt64();
                                    __value1.Add(item2);
                                }
                                while (__input.TryReadFieldHeader(__oneplus1d));
                            }
                            else
                            {
                                ProtoBuf.SubItemToken __subItemToken_1d = ProtoBuf.ProtoReader.StartSubItem(__input);
                                // HasSubValue returns true until the packed block's length is used
                                // up. Each varint read inside the block is one id.
                                while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, __input))
                                {
                                    long item4 = __input.ReadInt64();
                                    __value1.Add(item4);
                                }
                                // Closes the packed block so the outer loop resumes just after its
                                // length.
                                ProtoBuf.ProtoReader.EndSubItem(__subItemToken_1d, __input);
                            }

                            System.Collections.Generic.HashSet<long> __token1e = __value1;

                            // A newly created set is already stored on the packet and is not
                            // stored again. An existing set is written back to MailIdSet as the
                            // same reference.
                            if (__original1b != __token1e)
                            {
                                if (__token1e == null)
                                {
                                    __value.MailIdSet = null;
                                }
                                else
                                {
                                    __value.MailIdSet = __token1e;
                                }
                            }

                            break;

                        }

                    case 3:
                        {
                            if (__value == null)
                            {
                                __value = new GCReceiveManyRewardAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>> __value1 = __value.QuestInfoList;

                            // Same create-or-append rule as the request's quest list, applied to
                            // field 3.
                            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>> __original1b = __value1 == null ? (__value.QuestInfoList = __value1 = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>>()) : null;
                            // Field 3 is remembered so consecutive pair headers are read in one
                            // pass. A pair arriving after some other field re-enters this case and
                            // appends to the same list.
                            int __oneplus1d = __input.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>> __repeated1 = __value1;

                                System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int> item2 = default(System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>);
                                System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int> __token1i = item2;
                                ProtoBuf.SubItemToken __token1g = ProtoBuf.ProtoReader.StartSubItem(__input);
                                // The pair overload of Read returns the decoded pair. Only that
                                // return value is added; the default pair passed in is not.
                                System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int> __token1j = Read(__token1i, __input);
                                ProtoBuf.ProtoReader.EndSubItem(__token1g, __input);
                                __repeated1.Add(__token1j);
                            }
                            while (__input.TryReadFieldHeader(__oneplus1d));

                            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.QuestType, int>> __token1h = __value1;

                            if (__original1b != __token1h)
                            {
                                if (__token1h == null)
                                {
                                    __value.QuestInfoList = null;
                                }
                                else
                                {
                                    __value.QuestInfoList = __token1h;
                                }
                            }

                            break;

                        }

                    case 4:
                        {
                            if (__value == null)
                            {
                                __value = new GCReceiveManyRewardAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // Field 4 holds SequenceId. A repeated field 4 overwrites the earlier
                            // value.
                            int item2 = __input.ReadInt32();
                            __value.SequenceId = item2;

                            break;

                        }

                    default:
                        {
                            if (__value == null)
                            {
                                __value = new GCReceiveManyRewardAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // Unknown fields are dropped after SkipField moves past their bytes.
                            __input.SkipField();
                            break;
                        }
                }
            }

            // An empty body still yields a new answer packet here rather than null.
            if (__value == null)
            {
                __value = new GCReceiveManyRewardAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(__value, __input);
            }

            return __value;
        }
    }
    #endregion
    #region CGRequestBingoQuestListReqPacket
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// The bingo list request has no fields. After the subtype check nothing is written, so its
        /// body is empty.
        /// </summary>
        private static void Write(CGRequestBingoQuestListReqPacket __value, ProtoBuf.ProtoWriter __output)
        {
            if (__value.GetType() != typeof(CGRequestBingoQuestListReqPacket))
            {
                ThrowUnexpectedSubtype(typeof(CGRequestBingoQuestListReqPacket), __value.GetType());
            }

        }

        /// <summary>
        /// Because no field number is known, every field that arrives is skipped. The packet is
        /// created on the first such field or, for an empty body, after the loop.
        /// </summary>
        private static CGRequestBingoQuestListReqPacket Read(CGRequestBingoQuestListReqPacket __value, ProtoBuf.ProtoReader __input)
        {
            int __readedTag;
            while ((__readedTag = __input.ReadFieldHeader()) > 0)
            {
                switch (__readedTag)
                {

                    default:
                        {
                            if (__value == null)
                            {
                                __value = new CGRequestBingoQuestListReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            __input.SkipField();
                            break;
                        }
                }
            }

            if (__value == null)
            {
                __value = new CGRequestBingoQuestListReqPacket();
                ProtoBuf.ProtoReader.NoteObject(__value, __input);
            }

            return __value;
        }
    }
    #endregion
    #region GCRequestBingoQuestListAnsPacket
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes the bingo quest list as field 1 and ErrorCode as field 2. Both are left out when
        /// they are null or SUCCESS respectively.
        /// </summary>
        private static void Write(GCRequestBingoQuestListAnsPacket __value, ProtoBuf.ProtoWriter __output)
        {
            if (__value.GetType() != typeof(GCRequestBingoQuestListAnsPacket))
            {
                ThrowUnexpectedSubtype(typeof(GCRequestBingoQuestListAnsPacket), __value.GetType());
            }

            if (__value.BingoQuestList != null)
            {
                System.Collections.Generic.List<SytaVia.SimpleQuestData> __value1 = __value.BingoQuestList;
                {
                    foreach (SytaVia.SimpleQuestData item2 in __value1)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, __output);
                        // Passes the SimpleQuestData element itself to StartSubItem as the
                        // sub-item instance, whereas the struct pairs above pass null.
                        ProtoBuf.SubItemToken __token1b = ProtoBuf.ProtoWriter.StartSubItem(item2, __output);
                        Write(item2, __output);
                        ProtoBuf.ProtoWriter.EndSubItem(__token1b, __output);
                    }
                }
            }

            if (__value.ErrorCode != ContentsErrorCode.SUCCESS)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, __output);
                ProtoBuf.ProtoWriter.WriteInt32((int)__value.ErrorCode, __output);
            }
        }

        /// <summary>
        /// Decodes the bingo answer. Quest entries arriving under field 1 are appended to the
        /// existing or newly created BingoQuestList.
        /// </summary>
        private static GCRequestBingoQuestListAnsPacket Read(GCRequestBingoQuestListAnsPacket __value, ProtoBuf.ProtoReader __input)
        {
            int __readedTag;
            while ((__readedTag = __input.ReadFieldHeader()) > 0)
            {
                switch (__readedTag)
                {

                    case 1:
                        {
                            if (__value == null)
                            {
                                __value = new GCRequestBingoQuestListAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            System.Collections.Generic.List<SytaVia.SimpleQuestData> __value1 = __value.BingoQuestList;

                            // A missing list is created and stored on the packet immediately. An
                            // existing list keeps its entries and the decoded quests are appended.
                            System.Collections.Generic.List<SytaVia.SimpleQuestData> __original1b = __value1 == null ? (__value.BingoQuestList = __value1 = new System.Collections.Generic.List<SytaVia.SimpleQuestData>()) : null;
                            int __oneplus1d = __input.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<SytaVia.SimpleQuestData> __repeated1 = __value1;

                                ProtoBuf.SubItemToken __subItemToken_1g = ProtoBuf.ProtoReader.StartSubItem(__input);
                                // Passes null rather than an existing element, so no entry already
                                // in the list is used as the target; each decoded quest is added
                                // as the value the nested Read returns.
                                SytaVia.SimpleQuestData __token1j = Read((SytaVia.SimpleQuestData)null, __input);
                                ProtoBuf.ProtoReader.EndSubItem(__subItemToken_1g, __input);
                                __repeated1.Add(__token1j);
                            }
                            while (__input.TryReadFieldHeader(__oneplus1d));

                            // A newly created list is already on the packet and is not stored
                            // again. A reused list is written back as the same reference.
                            System.Collections.Generic.List<SytaVia.SimpleQuestData> __token1h = __value1;

                            if (__original1b != __token1h)
                            {
                                if (__token1h == null)
                                {
                                    __value.BingoQuestList = null;
                                }
                                else
                                {
                                    __value.BingoQuestList = __token1h;
                                }
                            }

                            break;

                        }

                    case 2:
                        {
                            if (__value == null)
                            {
                                __value = new GCRequestBingoQuestListAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // Any int becomes a ContentsErrorCode through the cast, including
                            // numbers with no named member.
                            ContentsErrorCode item2 = (ContentsErrorCode)__input.ReadInt32();
                            __value.ErrorCode = item2;

                            break;

                        }

                    default:
                        {
                            if (__value == null)
                            {
                                __value = new GCRequestBingoQuestListAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // Unknown fields are skipped, so added fields do not stop the list
                            // from decoding.
                            __input.SkipField();
                            break;
                        }
                }
            }

            if (__value == null)
            {
                __value = new GCRequestBingoQuestListAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(__value, __input);
            }

            return __value;
        }
    }
    #endregion
    
    #region CGResetOutPostQuestReqPacket
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// The outpost reset request has no fields, so only the subtype check runs and the body
        /// stays empty.
        /// </summary>
        private static void Write(CGResetOutPostQuestReqPacket __value, ProtoBuf.ProtoWriter __output)
        {
            if (__value.GetType() != typeof(CGResetOutPostQuestReqPacket))
            {
                ThrowUnexpectedSubtype(typeof(CGResetOutPostQuestReqPacket), __value.GetType());
            }

        }

        /// <summary>
        /// Every incoming field is skipped, and an empty body still returns a new request packet.
        /// </summary>
        private static CGResetOutPostQuestReqPacket Read(CGResetOutPostQuestReqPacket __value, ProtoBuf.ProtoReader __input)
        {
            int __readedTag;
            while ((__readedTag = __input.ReadFieldHeader()) > 0)
            {
                switch (__readedTag)
                {

                    default:
                        {
                            if (__value == null)
                            {
                                __value = new CGResetOutPostQuestReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            __input.SkipField();
                            break;
                        }
                }
            }

            if (__value == null)
            {
                __value = new CGResetOutPostQuestReqPacket();
                ProtoBuf.ProtoReader.NoteObject(__value, __input);
            }

            return __value;
        }
    }
    #endregion
    #region GCResetOutPostQuestAnsPacket
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes ErrorCode as field 1 and the outpost quest list as field 2. This is the reverse
        /// of the field order in the bingo answer, so the two layouts cannot be swapped.
        /// </summary>
        private static void Write(GCResetOutPostQuestAnsPacket __value, ProtoBuf.ProtoWriter __output)
        {
            if (__value.GetType() != typeof(GCResetOutPostQuestAnsPacket))
            {
                ThrowUnexpectedSubtype(typeof(GCResetOutPostQuestAnsPacket), __value.GetType());
            }

            if (__value.ErrorCode != ContentsErrorCode.SUCCESS)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, __output);
                ProtoBuf.ProtoWriter.WriteInt32((int)__value.ErrorCode, __output);
            }

            if (__value.OutpostQuestList != null)
            {
                System.Collections.Generic.List<SytaVia.SimpleQuestData> __value1 = __value.OutpostQuestList;
                {
                    foreach (SytaVia.SimpleQuestData item2 in __value1)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, __output);
                        ProtoBuf.SubItemToken __token1b = ProtoBuf.ProtoWriter.StartSubItem(item2, __output);
                        Write(item2, __output);
                        ProtoBuf.ProtoWriter.EndSubItem(__token1b, __output);
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the outpost reset answer using the same lazy creation, list merging and skip
        /// rules as the bingo answer, but with ErrorCode in field 1 and the list in field 2.
        /// </summary>
        private static GCResetOutPostQuestAnsPacket Read(GCResetOutPostQuestAnsPacket __value, ProtoBuf.ProtoReader __input)
        {
            int __readedTag;
            while ((__readedTag = __input.ReadFieldHeader()) > 0)
            {
                switch (__readedTag)
                {

                    case 1:
                        {
                            if (__value == null)
                            {
                                __value = new GCResetOutPostQuestAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            ContentsErrorCode item2 = (ContentsErrorCode)__input.ReadInt32();
                            __value.ErrorCode = item2;

                            break;

                        }

                    case 2:
                        {
                            if (__value == null)
                            {
                                __value = new GCResetOutPostQuestAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            System.Collections.Generic.List<SytaVia.SimpleQuestData> __value1 = __value.OutpostQuestList;

                            // Creates and stores OutpostQuestList if it is null, otherwise appends
                            // to it. __original1b is non-null only when the list was created here.
                            System.Collections.Generic.List<SytaVia.SimpleQuestData> __original1b = __value1 == null ? (__value.OutpostQuestList = __value1 = new System.Collections.Generic.List<SytaVia.SimpleQuestData>()) : null;
                            // Field 2 is kept so consecutive quest entries are read in one loop.
                            // Entries split by another field re-enter this case and append.
                            int __oneplus1d = __input.FieldNumber;
                            do
                            {
                                System.Collections.Generic.List<SytaVia.SimpleQuestData> __repeated1 = __value1;

                                ProtoBuf.SubItemToken __subItemToken_1g = ProtoBuf.ProtoReader.StartSubItem(__input);
                                // Each quest is decoded starting from null instead of from an
                                // existing entry.
                                SytaVia.SimpleQuestData __token1j = Read((SytaVia.SimpleQuestData)null, __input);
                                ProtoBuf.ProtoReader.EndSubItem(__subItemToken_1g, __input);
                                __repeated1.Add(__token1j);
                            }
                            while (__input.TryReadFieldHeader(__oneplus1d));

                            System.Collections.Generic.List<SytaVia.SimpleQuestData> __token1h = __value1;

                            if (__original1b != __token1h)
                            {
                                if (__token1h == null)
                                {
                                    __value.OutpostQuestList = null;
                                }
                                else
                                {
                                    __value.OutpostQuestList = __token1h;
                                }
                            }

                            break;

                        }

                    default:
                        {
                            if (__value == null)
                            {
                                __value = new GCResetOutPostQuestAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // Unknown fields are skipped and their contents discarded.
                            __input.SkipField();
                            break;
                        }
                }
            }

            if (__value == null)
            {
                __value = new GCResetOutPostQuestAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(__value, __input);
            }

            return __value;
        }
    }
    #endregion
    #region CGFactionQuestGetBoardReqPacket
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// The faction board request carries no fields, so its body is empty after the subtype
        /// check.
        /// </summary>
        private static void Write(CGFactionQuestGetBoardReqPacket __value, ProtoBuf.ProtoWriter __output)
        {
            if (__value.GetType() != typeof(CGFactionQuestGetBoardReqPacket))
            {
                ThrowUnexpectedSubtype(typeof(CGFactionQuestGetBoardReqPacket), __value.GetType());
            }

        }

        /// <summary>
        /// No field is known, so every field is skipped. An empty body returns a new packet.
        /// </summary>
        private static CGFactionQuestGetBoardReqPacket Read(CGFactionQuestGetBoardReqPacket __value, ProtoBuf.ProtoReader __input)
        {
            int __readedTag;
            while ((__readedTag = __input.ReadFieldHeader()) > 0)
            {
                switch (__readedTag)
                {

                    default:
                        {
                            if (__value == null)
                            {
                                __value = new CGFactionQuestGetBoardReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            __input.SkipField();
                            break;
                        }
                }
            }

            if (__value == null)
            {
                __value = new CGFactionQuestGetBoardReqPacket();
                ProtoBuf.ProtoReader.NoteObject(__value, __input);
            }

            return __value;
        }
    }
    #endregion
    #region GCFactionQuestGetBoardAnsPacket
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes Count as a 64-bit varint in field 1 and ErrorCode in field 2, each only when it
        /// is not zero or not SUCCESS.
        /// </summary>
        private static void Write(GCFactionQuestGetBoardAnsPacket __value, ProtoBuf.ProtoWriter __output)
        {
            if (__value.GetType() != typeof(GCFactionQuestGetBoardAnsPacket))
            {
                ThrowUnexpectedSubtype(typeof(GCFactionQuestGetBoardAnsPacket), __value.GetType());
            }

            if (__value.Count != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, __output);
                // Count is a long, and both Write and Read use Int64, so values beyond the int
                // range survive the round trip.
                ProtoBuf.ProtoWriter.WriteInt64(__value.Count, __output);
            }

            if (__value.ErrorCode != ContentsErrorCode.SUCCESS)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, __output);
                ProtoBuf.ProtoWriter.WriteInt32((int)__value.ErrorCode, __output);
            }

        }

        private static GCFactionQuestGetBoardAnsPacket Read(GCFactionQuestGetBoardAnsPacket __value, ProtoBuf.ProtoReader __input)
        {
            int __readedTag;
            while ((__readedTag = __input.ReadFieldHeader()) > 0)
            {
                switch (__readedTag)
                {

                    case 1:
                        {
                            if (__value == null)
                            {
                                __value = new GCFactionQuestGetBoardAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // Field 1 is read as a 64-bit value to match the writer. A repeated
                            // field 1 overwrites the earlier count.
                            long item2 = __input.ReadInt64();
                            __value.Count = item2;

                            break;

                        }

                    case 2:
                        {
                            if (__value == null)
                            {
                                __value = new GCFactionQuestGetBoardAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // The int is cast straight to ContentsErrorCode, so unnamed numbers
                            // pass through unchanged.
                            ContentsErrorCode item2 = (ContentsErrorCode)__input.ReadInt32();
                            __value.ErrorCode = item2;

                            break;

                        }

                    default:
                        {
                            if (__value == null)
                            {
                                __value = new GCFactionQuestGetBoardAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // Fields other than 1 and 2 are skipped.
                            __input.SkipField();
                            break;
                        }
                }
            }

            if (__value == null)
            {
                __value = new GCFactionQuestGetBoardAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(__value, __input);
            }

            return __value;
        }
    }
    #endregion
    #region CGFactionQuestGetRewardReqPacket
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes AccumulateId as field 1, leaving it out when it is zero.
        /// </summary>
        private static void Write(CGFactionQuestGetRewardReqPacket __value, ProtoBuf.ProtoWriter __output)
        {
            if (__value.GetType() != typeof(CGFactionQuestGetRewardReqPacket))
            {
                ThrowUnexpectedSubtype(typeof(CGFactionQuestGetRewardReqPacket), __value.GetType());
            }

            if (__value.AccumulateId != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, __output);
                ProtoBuf.ProtoWriter.WriteInt32(__value.AccumulateId, __output);
            }
        }

        /// <summary>
        /// Reads AccumulateId from field 1. When the field is absent the value stays at whatever a
        /// new packet holds.
        /// </summary>
        private static CGFactionQuestGetRewardReqPacket Read(CGFactionQuestGetRewardReqPacket __value, ProtoBuf.ProtoReader __input)
        {
            int __readedTag;
            while ((__readedTag = __input.ReadFieldHeader()) > 0)
            {
                switch (__readedTag)
                {

                    case 1:
                        {
                            if (__value == null)
                            {
                                __value = new CGFactionQuestGetRewardReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // If field 1 appears more than once, the last value wins.
                            int item2 = __input.ReadInt32();
                            __value.AccumulateId = item2;

                            break;

                        }

                    default:
                        {
                            if (__value == null)
                            {
                                __value = new CGFactionQuestGetRewardReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(__value, __input);
                            }

                            // Unknown fields are skipped, so only field 1 affects the result.
                            __input.SkipField();
                            break;
                        }
                }
            }

            if (__value == null)
            {
                __value = new CGFactionQuestGetRewardReqPacket();
                ProtoBuf.ProtoReader.NoteObject(__value, __input);
            }

            return __value;
        }
    }
    #endregion
    #region GCFactionQuestGetRewardAnsPacket
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes AccumulateId as field 1 and ErrorCode as field 2. Field 1 uses the same number
        /// and varint encoding as the request's AccumulateId.
        /// </summary>
        private static void Write(GCFactionQuestGetRewardAnsPacket __value, ProtoBuf.ProtoWriter __output)
        {
            if (__value.GetType() != typeof(GCFactionQuestGetRewardAnsPacket))
            {
                ThrowUnexpectedSubtype(typeof(GCFactionQuestGetRewardAnsPacket), __value.GetType());
            }

            // A zero AccumulateId is left out, like the zero-valued fields in the other writers
            // here.
            if (__value.AccumulateId != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, __output);
                ProtoBuf.ProtoWriter.WriteInt32(__value.AccumulateId, __output);
            }

            // SUCCESS is not written. A successful answer with a zero AccumulateId therefore has
            // an empty body.
            if (__value.ErrorCode != ContentsErrorCode.SUCCESS)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, __output);
                ProtoBuf.ProtoWriter.WriteInt32((int)__value.ErrorCode, __output);
            }
        }
    }
    #endregion
