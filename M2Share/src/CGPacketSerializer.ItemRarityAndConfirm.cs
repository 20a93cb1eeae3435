/*
 * Converts the item rarity change and confirmation, level determination, sub-stat lock, item
 * confirmation and shop refresh packets to and from the protocol buffers wire format, as part of a
 * protobuf-net TypeModel. Each Write overload first rejects derived runtime types, then emits
 * fields in ascending field-number order and leaves out values equal to zero, false or null. Each
 * Read overload loops over field headers until the message ends, creates its packet on the first
 * field it sees, skips fields it does not know, and still returns a packet when the input is
 * empty. Nested sub-stat entries are passed to the ItemSubStatInfo overloads of Write and Read
 * inside length-prefixed sub-items.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Share;

using M2Share.Packet.CGPacket;
            public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
            {

                /// <summary>
                /// Serializes a rarity-change answer as field 1 ErrorCode (varint), field 2
                /// GUIDString (string), field 3 GeneratedRarity (varint) and field 4 one sub-item
                /// per ItemSubStatInfo entry. The caller must pass a non-null packet, because
                /// GetType is called on it before any other step.
                /// </summary>
                private static void Write(M2Share.Packet.CGPacket.GCChangeRarityAnsPacket a, ProtoBuf.ProtoWriter b)
                {
                    // Compares exact types, not assignability, so an instance of a class derived
                    // from the packet is refused here instead of being written as if it had only
                    // the base fields.
                    if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCChangeRarityAnsPacket))
                    {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCChangeRarityAnsPacket), a.GetType());
                    }
                    SytaVia.ContentsErrorCode num = a.ErrorCode;
                    // An enum whose numeric value is 0 is not written at all. A reader that sees
                    // no field 1 leaves ErrorCode at whatever value the new packet already holds,
                    // so 0 and "absent" look the same on the wire.
                    if (num != 0)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                        // The enum is sent as its int value. For example, ErrorCode 5 becomes
                        // header byte 0x08 ((1 << 3) | 0) followed by 0x05. A negative value is
                        // sign-extended by the standard varint rules and takes ten bytes.
                        ProtoBuf.ProtoWriter.WriteInt32((int)num, b);
                    }
                    string str = a.GUIDString;
                    // A null GUIDString is left out entirely, so the reader keeps its own value
                    // for that property.
                    if (str != null)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                        ProtoBuf.ProtoWriter.WriteString(str, b);
                    }
                    SytaVia.ItemRarity itemRarity = a.GeneratedRarity;
                    // Same zero-skipping rule as ErrorCode: a GeneratedRarity whose numeric value
                    // is 0 produces no bytes.
                    if (itemRarity != 0)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt32((int)itemRarity, b);
                    }
                    List<SytaVia.ItemSubStatInfo> list = a.ItemSubStatInfoList;
                    // Both a null list and an empty list produce no field 4 entries, so the
                    // receiving side cannot tell them apart.
                    if (list != null)
                    {
                        // Iterates with the List struct enumerator directly and disposes it in the
                        // finally block below. That matches what a foreach over the list would do.
                        List<SytaVia.ItemSubStatInfo>.Enumerator enumerator = list.GetEnumerator();
                        try
                        {
                            while (enumerator.MoveNext())
                            {
                                SytaVia.ItemSubStatInfo current = enumerator.Current;
                                // Each element gets its own field 4 header with the
                                // length-delimited wire type, header byte 0x22 ((4 << 3) | 2).
                                // Entries are not packed, so three sub-stats yield three separate
                                // field 4 records in list order.
                                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
                                // StartSubItem opens a length-prefixed region for the element and
                                // returns a token. EndSubItem with that same token closes the
                                // region and settles the prefix, so the pair must stay balanced
                                // around the nested Write.
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, b);
                                Write(current, b);
                                ProtoBuf.ProtoWriter.EndSubItem(token, b);
                            }
                        }
                        finally
                        {
                            enumerator.Dispose();
                        }
                    }
                }


                /// <summary>
                /// Reads a rarity-change answer from the reader's current message. When a is
                /// non-null, fields are merged into that instance. When it is null, a new packet is
                /// created as soon as the first field arrives, or at the end if no field arrives.
                /// </summary>
                private static M2Share.Packet.CGPacket.GCChangeRarityAnsPacket Read(M2Share.Packet.CGPacket.GCChangeRarityAnsPacket a, ProtoBuf.ProtoReader b)
                {
                    int num;
                    // ReadFieldHeader yields 0 at the end of the message or the current sub-item,
                    // which ends the loop. Any positive field number is handled once per
                    // iteration, in whatever order the fields appear on the wire.
                    while ((num = b.ReadFieldHeader()) > 0)
                    {
                        switch (num)
                        {
                            case 1:
                                {
                                    // The same lazy-creation block is repeated in every case, so
                                    // whichever field comes first creates the packet. Fields of an
                                    // existing instance that are absent from the input keep their
                                    // prior values.
                                    if (a == null)
                                    {
                                        // NoteObject registers the freshly created packet with the
                                        // reader before any of its fields are read, which is where
                                        // protobuf-net records newly constructed objects.
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCChangeRarityAnsPacket(), b);
                                    }
                                    // The int is cast straight to the enum without a range check,
                                    // so a number the enum does not name is stored as is. A
                                    // repeated field 1 overwrites the earlier value, so the last
                                    // one wins.
                                    SytaVia.ContentsErrorCode num2 = (SytaVia.ContentsErrorCode)b.ReadInt32();
                                    a.ErrorCode = num2;
                                    continue;
                                }
                            case 2:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCChangeRarityAnsPacket(), b);
                                    }
                                    string str = b.ReadString();
                                    // Only a non-null result replaces GUIDString, so the property
                                    // is never set to null by this path.
                                    if (str != null)
                                    {
                                        a.GUIDString = str;
                                    }
                                    continue;
                                }
                            case 3:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCChangeRarityAnsPacket(), b);
                                    }
                                    SytaVia.ItemRarity itemRarity = (SytaVia.ItemRarity)b.ReadInt32();
                                    a.GeneratedRarity = itemRarity;
                                    continue;
                                }
                            case 4:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCChangeRarityAnsPacket(), b);
                                    }
                                    // list2 keeps the list the packet held before reading. The
                                    // later reference comparison relies on it to decide whether
                                    // the property setter must be called.
                                    List<SytaVia.ItemSubStatInfo> list = a.ItemSubStatInfoList;
                                    List<SytaVia.ItemSubStatInfo> list2 = list;
                                    if (list == null)
                                    {
                                        // When the packet had no list, a new one is built here. It
                                        // is only attached to the packet after all consecutive
                                        // entries have been read.
                                        list = new List<SytaVia.ItemSubStatInfo>();
                                    }
                                    // Remembers that the current field is 4, so the loop below can
                                    // keep pulling entries only while the next header is also
                                    // field 4.
                                    int fieldNumber = b.FieldNumber;
                                    do
                                    {
                                        List<SytaVia.ItemSubStatInfo> obj = list;
                                        // Limits reading to the length prefix of this one entry.
                                        // The nested Read sees the end of the sub-item as the end
                                        // of its message.
                                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                                        // Passing null makes the nested Read create a fresh
                                        // ItemSubStatInfo for every entry rather than merging into
                                        // an earlier one.
                                        SytaVia.ItemSubStatInfo item = Read((SytaVia.ItemSubStatInfo)null, b);
                                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                                        obj.Add(item);
                                    }
                                    while (b.TryReadFieldHeader(fieldNumber));
                                    // If the entries were appended to the list the packet already
                                    // owned, the references match and no assignment is needed.
                                    // Only a newly created list is assigned back through the
                                    // setter.
                                    List<SytaVia.ItemSubStatInfo> value = ((object)list2 == (object)list) ? null : list;
                                    if (value != null)
                                    {
                                        a.ItemSubStatInfoList = value;
                                    }
                                    continue;
                                }
                        }
                        // Field numbers not listed in the switch fall through to here. An unknown
                        // first field still causes the packet to be created, so the result is
                        // never null.
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCChangeRarityAnsPacket(), b);
                        }
                        // SkipField discards the unknown field's payload according to its wire
                        // type, so unknown fields do not stop the rest from being read.
                        b.SkipField();
                    }
                    // Covers an input with no fields at all, such as a zero-length message. A
                    // caller that passed null still receives a new packet with default values.
                    if (a == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCChangeRarityAnsPacket(), b);
                    }
                    return a;
                }

                /// <summary>
                /// Serializes a rarity-confirmation request as field 1 GUIDString (string) and
                /// field 2 IsChange (varint boolean). A null packet fails on GetType before
                /// anything is written.
                /// </summary>
                private static void Write(M2Share.Packet.CGPacket.CGConfirmChangeRarityReqPacket a, ProtoBuf.ProtoWriter b)
                {
                    if (a.GetType() != typeof(M2Share.Packet.CGPacket.CGConfirmChangeRarityReqPacket))
                    {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGConfirmChangeRarityReqPacket), a.GetType());
                    }
                    string str = a.GUIDString;
                    if (str != null)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                        ProtoBuf.ProtoWriter.WriteString(str, b);
                    }
                    bool flag = a.IsChange;
                    // Only true is written, as header 0x10 followed by 0x01. A false IsChange
                    // produces no bytes, so the reader keeps its existing value, which is false on
                    // a new packet.
                    if (flag)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteBoolean(flag, b);
                    }
                }


                /// <summary>
                /// Reads a rarity-confirmation request with the same lazy-creation and
                /// unknown-field handling as the other Read overloads, merging into a when it is
                /// non-null.
                /// </summary>
                private static M2Share.Packet.CGPacket.CGConfirmChangeRarityReqPacket Read(M2Share.Packet.CGPacket.CGConfirmChangeRarityReqPacket a, ProtoBuf.ProtoReader b)
                {
                    int num;
                    while ((num = b.ReadFieldHeader()) > 0)
                    {
                        switch (num)
                        {
                            case 1:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGConfirmChangeRarityReqPacket(), b);
                                    }
                                    // A string field overwrites any earlier GUIDString value, so
                                    // with duplicates the last non-null occurrence is kept.
                                    string str = b.ReadString();
                                    if (str != null)
                                    {
                                        a.GUIDString = str;
                                    }
                                    continue;
                                }
                            case 2:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGConfirmChangeRarityReqPacket(), b);
                                    }
                                    // ReadBoolean treats the varint as a boolean. A later
                                    // duplicate field 2 overwrites an earlier one.
                                    bool flag = b.ReadBoolean();
                                    a.IsChange = flag;
                                    continue;
                                }
                        }
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGConfirmChangeRarityReqPacket(), b);
                        }
                        b.SkipField();
                    }
                    if (a == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGConfirmChangeRarityReqPacket(), b);
                    }
                    return a;
                }

                /// <summary>
                /// Serializes a rarity-confirmation answer as field 1 ErrorCode and field 2 ItemId,
                /// both as varints. This is the same wire layout as the determine-level and
                /// confirm-item answers below.
                /// </summary>
                private static void Write(M2Share.Packet.CGPacket.GCConfirmChangeRarityAnsPacket a, ProtoBuf.ProtoWriter b)
                {
                    if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCConfirmChangeRarityAnsPacket))
                    {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCConfirmChangeRarityAnsPacket), a.GetType());
                    }
                    SytaVia.ContentsErrorCode num = a.ErrorCode;
                    if (num != 0)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt32((int)num, b);
                    }
                    long num2 = a.ItemId;
                    // A zero ItemId is not sent. For example, ItemId 300 becomes header 0x10
                    // followed by the varint bytes 0xAC 0x02. A negative id takes ten bytes.
                    if (num2 != 0L)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt64(num2, b);
                    }
                }


                /// <summary>
                /// Reads a rarity-confirmation answer. Fields 1 and 2 each overwrite on repetition,
                /// and any other field number is skipped.
                /// </summary>
                private static M2Share.Packet.CGPacket.GCConfirmChangeRarityAnsPacket Read(M2Share.Packet.CGPacket.GCConfirmChangeRarityAnsPacket a, ProtoBuf.ProtoReader b)
                {
                    int num;
                    while ((num = b.ReadFieldHeader()) > 0)
                    {
                        switch (num)
                        {
                            case 1:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCConfirmChangeRarityAnsPacket(), b);
                                    }
                                    SytaVia.ContentsErrorCode num2 = (SytaVia.ContentsErrorCode)b.ReadInt32();
                                    a.ErrorCode = num2;
                                    continue;
                                }
                            case 2:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCConfirmChangeRarityAnsPacket(), b);
                                    }
                                    // ReadInt64 reads the varint as a signed 64-bit value,
                                    // matching the WriteInt64 encoding used by the matching Write.
                                    long num3 = b.ReadInt64();
                                    a.ItemId = num3;
                                    continue;
                                }
                        }
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCConfirmChangeRarityAnsPacket(), b);
                        }
                        b.SkipField();
                    }
                    if (a == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCConfirmChangeRarityAnsPacket(), b);
                    }
                    return a;
                }

                /// <summary>
                /// Serializes a determine-level request as field 1 TargetItemId (int64 varint) and
                /// field 2 UseTableId (int32 varint). Each is left out when zero.
                /// </summary>
                private static void Write(M2Share.Packet.CGPacket.CGDetermineLevelItemReqPacket a, ProtoBuf.ProtoWriter b)
                {
                    if (a.GetType() != typeof(M2Share.Packet.CGPacket.CGDetermineLevelItemReqPacket))
                    {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGDetermineLevelItemReqPacket), a.GetType());
                    }
                    long num = a.TargetItemId;
                    if (num != 0L)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt64(num, b);
                    }
                    int num2 = a.UseTableId;
                    // A zero UseTableId is omitted, so the receiving side sees the same value it
                    // would have without the field.
                    if (num2 != 0)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt32(num2, b);
                    }
                }


                /// <summary>
                /// Reads a determine-level request, filling TargetItemId from field 1 and
                /// UseTableId from field 2. Repeated fields overwrite earlier ones and unknown
                /// fields are skipped.
                /// </summary>
                private static M2Share.Packet.CGPacket.CGDetermineLevelItemReqPacket Read(M2Share.Packet.CGPacket.CGDetermineLevelItemReqPacket a, ProtoBuf.ProtoReader b)
                {
                    int num;
                    while ((num = b.ReadFieldHeader()) > 0)
                    {
                        switch (num)
                        {
                            case 1:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGDetermineLevelItemReqPacket(), b);
                                    }
                                    long num2 = b.ReadInt64();
                                    a.TargetItemId = num2;
                                    continue;
                                }
                            case 2:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGDetermineLevelItemReqPacket(), b);
                                    }
                                    // ReadInt32 reads the varint as a signed 32-bit value,
                                    // matching WriteInt32 on the writing side.
                                    int num3 = b.ReadInt32();
                                    a.UseTableId = num3;
                                    continue;
                                }
                        }
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGDetermineLevelItemReqPacket(), b);
                        }
                        b.SkipField();
                    }
                    if (a == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGDetermineLevelItemReqPacket(), b);
                    }
                    return a;
                }

                /// <summary>
                /// Serializes a determine-level answer as field 1 ErrorCode and field 2 ItemId.
                /// Zero values are left out by the same rules as the other answers.
                /// </summary>
                private static void Write(M2Share.Packet.CGPacket.GCDetermineLevelItemAnsPacket a, ProtoBuf.ProtoWriter b)
                {
                    if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCDetermineLevelItemAnsPacket))
                    {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCDetermineLevelItemAnsPacket), a.GetType());
                    }
                    SytaVia.ContentsErrorCode num = a.ErrorCode;
                    if (num != 0)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt32((int)num, b);
                    }
                    long num2 = a.ItemId;
                    if (num2 != 0L)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt64(num2, b);
                    }
                }


                /// <summary>
                /// Reads a determine-level answer. An empty input still yields a packet whose
                /// ErrorCode and ItemId are the new instance's defaults.
                /// </summary>
                private static M2Share.Packet.CGPacket.GCDetermineLevelItemAnsPacket Read(M2Share.Packet.CGPacket.GCDetermineLevelItemAnsPacket a, ProtoBuf.ProtoReader b)
                {
                    int num;
                    while ((num = b.ReadFieldHeader()) > 0)
                    {
                        switch (num)
                        {
                            case 1:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCDetermineLevelItemAnsPacket(), b);
                                    }
                                    SytaVia.ContentsErrorCode num2 = (SytaVia.ContentsErrorCode)b.ReadInt32();
                                    a.ErrorCode = num2;
                                    continue;
                                }
                            case 2:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCDetermineLevelItemAnsPacket(), b);
                                    }
                                    long num3 = b.ReadInt64();
                                    a.ItemId = num3;
                                    continue;
                                }
                        }
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCDetermineLevelItemAnsPacket(), b);
                        }
                        b.SkipField();
                    }
                    if (a == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCDetermineLevelItemAnsPacket(), b);
                    }
                    return a;
                }

                /// <summary>
                /// Serializes a sub-stat lock request as repeated field 1 SelectIndex, then field 2
                /// TargetItemId and field 3 UseTableId. The writer emits the index list unpacked.
                /// </summary>
                private static void Write(M2Share.Packet.CGPacket.CGUseLockSubStatItemReqPacket a, ProtoBuf.ProtoWriter b)
                {
                    if (a.GetType() != typeof(M2Share.Packet.CGPacket.CGUseLockSubStatItemReqPacket))
                    {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGUseLockSubStatItemReqPacket), a.GetType());
                    }
                    List<int> list = a.SelectIndex;
                    // A null SelectIndex and an empty one both produce no field 1 records.
                    if (list != null)
                    {
                        List<int>.Enumerator enumerator = list.GetEnumerator();
                        try
                        {
                            while (enumerator.MoveNext())
                            {
                                int current = enumerator.Current;
                                // Each index gets its own header. For example, [1, 2] becomes 0x08
                                // 0x01 0x08 0x02 rather than one packed block.
                                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                                ProtoBuf.ProtoWriter.WriteInt32(current, b);
                            }
                        }
                        finally
                        {
                            enumerator.Dispose();
                        }
                    }
                    // The list is written before TargetItemId, which keeps fields in ascending
                    // number order. The reader below does not depend on that order.
                    long num = a.TargetItemId;
                    if (num != 0L)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt64(num, b);
                    }
                    int num2 = a.UseTableId;
                    if (num2 != 0)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt32(num2, b);
                    }
                }


                /// <summary>
                /// Reads a sub-stat lock request. Field 1 is accepted both as separate varint
                /// records and as one packed length-delimited block, and the two forms may even be
                /// mixed across occurrences.
                /// </summary>
                private static M2Share.Packet.CGPacket.CGUseLockSubStatItemReqPacket Read(M2Share.Packet.CGPacket.CGUseLockSubStatItemReqPacket a, ProtoBuf.ProtoReader b)
                {
                    int num;
                    while ((num = b.ReadFieldHeader()) > 0)
                    {
                        switch (num)
                        {
                            case 1:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGUseLockSubStatItemReqPacket(), b);
                                    }
                                    // list2 keeps the packet's current SelectIndex reference so
                                    // that only a newly created list is assigned back at the end.
                                    List<int> list = a.SelectIndex;
                                    List<int> list2 = list;
                                    if (list == null)
                                    {
                                        list = new List<int>();
                                    }
                                    // A non-string wire type means unpacked entries, each with its
                                    // own header. A string wire type means a packed block, such as
                                    // 0x0A 0x02 0x01 0x02 for [1, 2].
                                    if (b.WireType != ProtoBuf.WireType.String)
                                    {
                                        // The loop stays on field 1 only while the very next
                                        // header is field 1 again. Any other field is left for the
                                        // outer switch.
                                        int fieldNumber = b.FieldNumber;
                                        do
                                        {
                                            int item = b.ReadInt32();
                                            list.Add(item);
                                        }
                                        while (b.TryReadFieldHeader(fieldNumber));
                                    }
                                    else
                                    {
                                        // For the packed form, the whole block is one sub-item.
                                        // HasSubValue keeps returning true until its length is
                                        // used up, so a zero-length block adds no indexes.
                                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b))
                                        {
                                            int item2 = b.ReadInt32();
                                            list.Add(item2);
                                        }
                                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                                    }
                                    // When the indexes were appended to the list the packet
                                    // already owned, no setter call is made. A newly created list
                                    // is assigned, and only when it came from this case.
                                    List<int> value = ((object)list2 == (object)list) ? null : list;
                                    if (value != null)
                                    {
                                        a.SelectIndex = value;
                                    }
                                    continue;
                                }
                            case 2:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGUseLockSubStatItemReqPacket(), b);
                                    }
                                    // Field 2 fills TargetItemId. A later duplicate overwrites it.
                                    long num3 = b.ReadInt64();
                                    a.TargetItemId = num3;
                                    continue;
                                }
                            case 3:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGUseLockSubStatItemReqPacket(), b);
                                    }
                                    int num4 = b.ReadInt32();
                                    a.UseTableId = num4;
                                    continue;
                                }
                        }
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGUseLockSubStatItemReqPacket(), b);
                        }
                        b.SkipField();
                    }
                    if (a == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGUseLockSubStatItemReqPacket(), b);
                    }
                    return a;
                }

                /// <summary>
                /// Serializes a sub-stat lock answer, whose only field is ErrorCode as field 1. An
                /// ErrorCode of 0 makes the encoded message empty.
                /// </summary>
                private static void Write(M2Share.Packet.CGPacket.GCUseLockSubStatItemAnsPacket a, ProtoBuf.ProtoWriter b)
                {
                    if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCUseLockSubStatItemAnsPacket))
                    {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCUseLockSubStatItemAnsPacket), a.GetType());
                    }
                    SytaVia.ContentsErrorCode num = a.ErrorCode;
                    if (num != 0)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt32((int)num, b);
                    }
                }


                /// <summary>
                /// Reads a sub-stat lock answer. Every field other than 1 is skipped, and an empty
                /// message returns a packet with the default ErrorCode.
                /// </summary>
                private static M2Share.Packet.CGPacket.GCUseLockSubStatItemAnsPacket Read(M2Share.Packet.CGPacket.GCUseLockSubStatItemAnsPacket a, ProtoBuf.ProtoReader b)
                {
                    int num;
                    while ((num = b.ReadFieldHeader()) > 0)
                    {
                        switch (num)
                        {
                            case 1:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCUseLockSubStatItemAnsPacket(), b);
                                    }
                                    SytaVia.ContentsErrorCode num2 = (SytaVia.ContentsErrorCode)b.ReadInt32();
                                    a.ErrorCode = num2;
                                    continue;
                                }
                        }
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCUseLockSubStatItemAnsPacket(), b);
                        }
                        b.SkipField();
                    }
                    if (a == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCUseLockSubStatItemAnsPacket(), b);
                    }
                    return a;
                }

                /// <summary>
                /// Serializes an item confirmation request as field 1 Apply (boolean), field 2
                /// GUIDString (string) and field 3 Type (enum as int32). Each is left out when
                /// false, null or zero.
                /// </summary>
                private static void Write(M2Share.Packet.CGPacket.CGConfirmItemReqPacket a, ProtoBuf.ProtoWriter b)
                {
                    if (a.GetType() != typeof(M2Share.Packet.CGPacket.CGConfirmItemReqPacket))
                    {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGConfirmItemReqPacket), a.GetType());
                    }
                    bool flag = a.Apply;
                    // Only a true Apply is written. A receiver reading into a new packet sees
                    // false when the field is absent.
                    if (flag)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteBoolean(flag, b);
                    }
                    string str = a.GUIDString;
                    if (str != null)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                        ProtoBuf.ProtoWriter.WriteString(str, b);
                    }
                    // The ItemConfirmType value is sent by its number and dropped when it is 0, so
                    // that member and an absent field decode identically.
                    SytaVia.ItemConfirmType num = a.Type;
                    if (num != 0)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt32((int)num, b);
                    }
                }


                /// <summary>
                /// Reads an item confirmation request field by field. Field 3 is cast to
                /// ItemConfirmType without checking that the number names a member.
                /// </summary>
                private static M2Share.Packet.CGPacket.CGConfirmItemReqPacket Read(M2Share.Packet.CGPacket.CGConfirmItemReqPacket a, ProtoBuf.ProtoReader b)
                {
                    int num;
                    while ((num = b.ReadFieldHeader()) > 0)
                    {
                        switch (num)
                        {
                            case 1:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGConfirmItemReqPacket(), b);
                                    }
                                    // A later duplicate of field 1 replaces the earlier Apply
                                    // value.
                                    bool flag = b.ReadBoolean();
                                    a.Apply = flag;
                                    continue;
                                }
                            case 2:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGConfirmItemReqPacket(), b);
                                    }
                                    string str = b.ReadString();
                                    if (str != null)
                                    {
                                        a.GUIDString = str;
                                    }
                                    continue;
                                }
                            case 3:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGConfirmItemReqPacket(), b);
                                    }
                                    // Any int read here becomes the enum value, including numbers
                                    // outside its named members.
                                    SytaVia.ItemConfirmType itemConfirmType = (SytaVia.ItemConfirmType)b.ReadInt32();
                                    a.Type = itemConfirmType;
                                    continue;
                                }
                        }
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGConfirmItemReqPacket(), b);
                        }
                        b.SkipField();
                    }
                    if (a == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGConfirmItemReqPacket(), b);
                    }
                    return a;
                }

                /// <summary>
                /// Serializes an item confirmation answer as field 1 ErrorCode and field 2 ItemId,
                /// with zero values left out.
                /// </summary>
                private static void Write(M2Share.Packet.CGPacket.GCConfirmItemAnsPacket a, ProtoBuf.ProtoWriter b)
                {
                    if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCConfirmItemAnsPacket))
                    {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCConfirmItemAnsPacket), a.GetType());
                    }
                    SytaVia.ContentsErrorCode num = a.ErrorCode;
                    if (num != 0)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt32((int)num, b);
                    }
                    long num2 = a.ItemId;
                    if (num2 != 0L)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt64(num2, b);
                    }
                }


                /// <summary>
                /// Reads an item confirmation answer. It behaves like the other answer readers:
                /// lazy creation, last value wins for duplicates, and unknown fields are skipped.
                /// </summary>
                private static M2Share.Packet.CGPacket.GCConfirmItemAnsPacket Read(M2Share.Packet.CGPacket.GCConfirmItemAnsPacket a, ProtoBuf.ProtoReader b)
                {
                    int num;
                    while ((num = b.ReadFieldHeader()) > 0)
                    {
                        switch (num)
                        {
                            case 1:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCConfirmItemAnsPacket(), b);
                                    }
                                    SytaVia.ContentsErrorCode num2 = (SytaVia.ContentsErrorCode)b.ReadInt32();
                                    a.ErrorCode = num2;
                                    continue;
                                }
                            case 2:
                                {
                                    if (a == null)
                                    {
                                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCConfirmItemAnsPacket(), b);
                                    }
                                    long num3 = b.ReadInt64();
                                    a.ItemId = num3;
                                    continue;
                                }
                        }
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCConfirmItemAnsPacket(), b);
                        }
                        b.SkipField();
                    }
                    if (a == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCConfirmItemAnsPacket(), b);
                    }
                    return a;
                }

                /// <summary>
                /// Serializes a shop refresh notification as field 1 Sequence (int64 varint) and
                /// field 2 Type (ShopReloadType as int32). Zero values are omitted.
                /// </summary>
                private static void Write(M2Share.Packet.CGPacket.GCRefreshSaleShopDataNotifyPacket a, ProtoBuf.ProtoWriter b)
                {
                    if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCRefreshSaleShopDataNotifyPacket))
                    {
                        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRefreshSaleShopDataNotifyPacket), a.GetType());
                    }
                    long num = a.Sequence;
                    // A Sequence of 0 is not written. For example, Sequence 1 is encoded as 0x08
                    // 0x01.
                    if (num != 0L)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt64(num, b);
                    }
                    SytaVia.ShopReloadType num2 = a.Type;
                    // A ShopReloadType whose numeric value is 0 is left out, so a receiver sees
                    // the enum's zero member both when it was sent and when the field was absent.
                    if (num2 != 0)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                        ProtoBuf.ProtoWriter.WriteInt32((int)num2, b);
                    }
                }


            }

