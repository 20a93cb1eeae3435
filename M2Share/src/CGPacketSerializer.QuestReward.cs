/*
 * Encodes and decodes quest and achievement packets in protobuf wire format by hand, with one
 * static Write or Read overload per packet type, all inside the partial CGPacketSerializer
 * TypeModel. Each Write first checks the exact runtime type. It then emits fields in ascending
 * field-number order, skips zero scalars and null lists, and wraps every nested object in a
 * StartSubItem/EndSubItem pair around a call to that object's own Write overload. Each Read loops
 * over field headers until ReadFieldHeader returns 0, creates the target instance lazily, appends
 * repeated entries to any list the instance already holds, and skips unknown fields. Repeated
 * quest entries of every subtype are read through the SimpleQuestData reader and cast to the
 * list's element type, so that reader must return the matching subtype.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
        /// <summary>
        /// Fills a CGReceiveRewardReqPacket from the current message: field 1 goes to Id, field 2
        /// to SequenceId and field 3 to Type. Passing null makes the method build the object
        /// itself. Passing an existing object overwrites only the fields present in the stream, so
        /// absent fields keep the values they already had.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGReceiveRewardReqPacket Read(M2Share.Packet.CGPacket.CGReceiveRewardReqPacket instance, ProtoReader source)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item,
            // which ends the loop. A field number that appears twice is simply assigned twice, so
            // the last occurrence wins.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber) {
                    case 1:
                        // The instance is created on the first field seen, whichever it is, and is
                        // registered with NoteObject before any value is read into it. The same
                        // guard is repeated in every case because any field can arrive first.
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.CGReceiveRewardReqPacket tmp = new M2Share.Packet.CGPacket.CGReceiveRewardReqPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        int id = source.ReadInt32();

                        instance.Id = id;
                        break;
                    case 2:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.CGReceiveRewardReqPacket tmp = new M2Share.Packet.CGPacket.CGReceiveRewardReqPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        int sequenceId = source.ReadInt32();

                        instance.SequenceId = sequenceId;
                        break;
                    case 3:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.CGReceiveRewardReqPacket tmp = new M2Share.Packet.CGPacket.CGReceiveRewardReqPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        // The raw integer is cast to QuestType without a range check, so a number
                        // that matches no declared member is stored as that number.
                        SytaVia.QuestType questType = (SytaVia.QuestType) source.ReadInt32();

                        instance.Type = questType;
                        break;
                    // Unknown field numbers are consumed by SkipField according to their wire
                    // type, so input carrying extra fields still parses. The instance is still
                    // created here, so a message that holds only unknown fields yields an object
                    // rather than null.
                    default:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.CGReceiveRewardReqPacket tmp = new M2Share.Packet.CGPacket.CGReceiveRewardReqPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        source.SkipField();
                        break;
                }
            }
            // Reached when the stream held no fields and no instance was passed in. An empty
            // message therefore still returns a freshly constructed packet, never null.
            if ((object) instance == null) {
                M2Share.Packet.CGPacket.CGReceiveRewardReqPacket tmp = new M2Share.Packet.CGPacket.CGReceiveRewardReqPacket();
                ProtoReader.NoteObject(tmp, source);
                instance = tmp;
            }
            return instance;
        }

        /// <summary>
        /// Writes fields 1 to 6 in order: three repeated nested quest lists, the reset time, a
        /// repeated int list and the sequence id. Repeated fields are unpacked, with one header per
        /// element. A null list writes nothing, and neither does an empty list, so a reader cannot
        /// tell the two apart.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket instance, ProtoWriter dest)
        {
                // Only the exact packet type passes. Any subclass instance is handed to
                // ThrowUnexpectedSubtype, because this method writes only the members of this
                // type.
                if ((object) instance.GetType() != typeof(M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket)) {
                    ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket), instance.GetType());
                }
                List<SytaVia.SimpleQuestData> dailyQuestList = instance.DailyQuestList;
                if (dailyQuestList != null) {
                    // The List<T> struct enumerator is used directly and disposed in finally, the
                    // same pattern foreach follows. Changing the list while it is being written
                    // makes MoveNext throw InvalidOperationException.
                    List<SytaVia.SimpleQuestData>.Enumerator dailyEnumerator = dailyQuestList.GetEnumerator();

                    try {
                        while (dailyEnumerator.MoveNext()) {
                            SytaVia.SimpleQuestData dailyQuest = dailyEnumerator.Current;
                            // Each element gets its own field-1 header with the length-delimited
                            // wire type. StartSubItem opens the length-prefixed block and
                            // EndSubItem closes it after the nested Write has produced the
                            // element's bytes, so every started token must be ended in the same
                            // order.
                            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                            SubItemToken dailyToken = ProtoWriter.StartSubItem(dailyQuest, dest);

                            Write(dailyQuest, dest);
                            ProtoWriter.EndSubItem(dailyToken, dest);
                        }
                    } finally {
                        dailyEnumerator.Dispose();
                    }
                }

                // NextResetTime has no default check, so field 2 appears in every encoded packet,
                // even when the value is default(DateTime).
                System.DateTime nextResetTime = instance.NextResetTime;

                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                BclHelpers.WriteDateTime(nextResetTime, dest);
                // The outpost list follows the daily list under field 3, with the same per-element
                // sub-item framing.
                List<SytaVia.SimpleQuestData> outpostQuestList = instance.OutpostQuestList;

                if (outpostQuestList != null) {
                    List<SytaVia.SimpleQuestData>.Enumerator outpostEnumerator = outpostQuestList.GetEnumerator();

                    try {
                        while (outpostEnumerator.MoveNext()) {
                            SytaVia.SimpleQuestData outpostQuest = outpostEnumerator.Current;
                            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                            SubItemToken outpostToken = ProtoWriter.StartSubItem(outpostQuest, dest);

                            Write(outpostQuest, dest);
                            ProtoWriter.EndSubItem(outpostToken, dest);
                        }
                    } finally {
                        outpostEnumerator.Dispose();
                    }
                }

                List<SytaVia.SimpleRandomQuestData> randomQuestList = instance.RandomQuestList;
                if (randomQuestList != null) {
                    List<SytaVia.SimpleRandomQuestData>.Enumerator randomEnumerator = randomQuestList.GetEnumerator();

                    try {
                        while (randomEnumerator.MoveNext()) {
                            // Random quests are written through the SimpleQuestData overload. The
                            // cast on the call picks that overload at compile time, so data
                            // specific to SimpleRandomQuestData reaches the stream only if that
                            // writer handles it. The field-4 reader casts the result back to
                            // SimpleRandomQuestData.
                            SytaVia.SimpleRandomQuestData randomQuest = randomEnumerator.Current;
                            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                            SubItemToken randomToken = ProtoWriter.StartSubItem(randomQuest, dest);

                            Write((SytaVia.SimpleQuestData) randomQuest, dest);
                            ProtoWriter.EndSubItem(randomToken, dest);
                        }
                    } finally {
                        randomEnumerator.Dispose();
                    }
                }

                // Reset ids are written unpacked, each with its own field-5 varint header. For
                // example, ids [3, 5] encode as 0x28 0x03 0x28 0x05, where the tag is (5 << 3) | 0
                // = 40 = 0x28.
                List<int> resetQuestAccumulateIdList = instance.ResetQuestAccumulateIdList;

                if (resetQuestAccumulateIdList != null) {
                    List<int>.Enumerator resetEnumerator = resetQuestAccumulateIdList.GetEnumerator();

                    try {
                        while (resetEnumerator.MoveNext()) {
                            int resetQuestId = resetEnumerator.Current;

                            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                            ProtoWriter.WriteInt32(resetQuestId, dest);
                        }
                    } finally {
                        resetEnumerator.Dispose();
                    }
                }

                // A SequenceId of 0 is omitted. A reader that never sees field 6 leaves SequenceId
                // at whatever the instance already held, which for a new instance is what its
                // constructor set.
                int sequenceId = instance.SequenceId;

                if (sequenceId != 0) {
                    ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(sequenceId, dest);
                }
        }

        /// <summary>
        /// Rebuilds the quest-list answer and accepts the fields in any order and any number of
        /// times. Repeated fields append, so a list whose entries are split across separate runs in
        /// the stream ends up as one list in arrival order.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket Read(M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket instance, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber) {
                    case 1:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket tmp = new M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        // An existing list on the instance is reused and the new entries are
                        // appended to it. A new list is made only when the property is null.
                        List<SytaVia.SimpleQuestData> dailyQuestList = instance.DailyQuestList;

                        List<SytaVia.SimpleQuestData> newDailyQuestList = dailyQuestList;
                        if (dailyQuestList == null) {
                            dailyQuestList = new List<SytaVia.SimpleQuestData>();
                        }
                        // The header for the first element has already been consumed. The do/while
                        // reads that element, then TryReadFieldHeader consumes the next header
                        // only if it is the same field number again. A run of consecutive entries
                        // is therefore read in one pass, and any other next field is left for the
                        // outer loop.
                        int dailyFieldNumber = source.FieldNumber;
                        do {
                            SubItemToken dailyToken = ProtoReader.StartSubItem(source);
                            // Each element is read into a new object (null is passed), never
                            // merged into an existing entry.
                            SytaVia.SimpleQuestData dailyQuest = Read((SytaVia.SimpleQuestData) null, source);
                            ProtoReader.EndSubItem(dailyToken, source);
                            dailyQuestList.Add(dailyQuest);
                        } while (source.TryReadFieldHeader(dailyFieldNumber));

                        // newDailyQuestList still holds the original reference. If it equals the
                        // working list, the entries went into the list the instance already owns
                        // and no assignment is needed. Example: the property is null, a new list
                        // is built, the references differ, and the setter receives the new list.
                        // If the property already held a list, the references match and the setter
                        // is not called.
                        newDailyQuestList = ((object) newDailyQuestList == (object) dailyQuestList ? null : dailyQuestList);
                        if (newDailyQuestList != null) {
                            instance.DailyQuestList = newDailyQuestList;
                        }
                        break;
                    case 2:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket tmp = new M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        // BclHelpers.ReadDateTime decodes the form that BclHelpers.WriteDateTime
                        // produces on the write side.
                        System.DateTime nextResetTime = BclHelpers.ReadDateTime(source);

                        instance.NextResetTime = nextResetTime;
                        break;
                    case 3:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket tmp = new M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        List<SytaVia.SimpleQuestData> outpostQuestList = instance.OutpostQuestList;

                        List<SytaVia.SimpleQuestData> newOutpostQuestList = outpostQuestList;
                        if (outpostQuestList == null) {
                            outpostQuestList = new List<SytaVia.SimpleQuestData>();
                        }
                        int outpostFieldNumber = source.FieldNumber;
                        do {
                            SubItemToken outpostToken = ProtoReader.StartSubItem(source);
                            SytaVia.SimpleQuestData outpostQuest = Read((SytaVia.SimpleQuestData) null, source);
                            ProtoReader.EndSubItem(outpostToken, source);
                            outpostQuestList.Add(outpostQuest);
                        } while (source.TryReadFieldHeader(outpostFieldNumber));

                        newOutpostQuestList = ((object) newOutpostQuestList == (object) outpostQuestList ? null : outpostQuestList);
                        if (newOutpostQuestList != null) {
                            instance.OutpostQuestList = newOutpostQuestList;
                        }
                        break;
                    case 4:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket tmp = new M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        List<SytaVia.SimpleRandomQuestData> randomQuestList = instance.RandomQuestList;

                        List<SytaVia.SimpleRandomQuestData> newRandomQuestList = randomQuestList;
                        if (randomQuestList == null) {
                            randomQuestList = new List<SytaVia.SimpleRandomQuestData>();
                        }
                        int randomFieldNumber = source.FieldNumber;
                        do {
                            SubItemToken randomToken = ProtoReader.StartSubItem(source);
                            // The cast requires the SimpleQuestData reader to return a
                            // SimpleRandomQuestData. Any other runtime type makes this line throw
                            // InvalidCastException.
                            SytaVia.SimpleRandomQuestData randomQuest = (SytaVia.SimpleRandomQuestData) Read((SytaVia.SimpleQuestData) null, source);
                            ProtoReader.EndSubItem(randomToken, source);
                            randomQuestList.Add(randomQuest);
                        } while (source.TryReadFieldHeader(randomFieldNumber));

                        newRandomQuestList = ((object) newRandomQuestList == (object) randomQuestList ? null : randomQuestList);
                        if (newRandomQuestList != null) {
                            instance.RandomQuestList = newRandomQuestList;
                        }
                        break;
                    case 5:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket tmp = new M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        List<int> resetQuestAccumulateIdList = instance.ResetQuestAccumulateIdList;

                        List<int> newResetQuestAccumulateIdList = resetQuestAccumulateIdList;
                        if (resetQuestAccumulateIdList == null) {
                            resetQuestAccumulateIdList = new List<int>();
                        }
                        // Field 5 accepts both encodings. A non-length-delimited wire type means
                        // unpacked elements, as the writer above emits. A length-delimited wire
                        // type means one packed block. Example: packed ids [3, 5] arrive as tag
                        // 0x2A, length 2, then bytes 0x03 0x05, and the inner loop reads 3 and
                        // then 5.
                        if (source.WireType != WireType.String)
                        {
                            // Unpacked form: each value has its own header, and TryReadFieldHeader
                            // continues only while the next header is field 5 again.
                            int resetFieldNumber = source.FieldNumber;
                            do {
                                resetQuestAccumulateIdList.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(resetFieldNumber));
                        }
                        else
                        {
                            // Packed form: StartSubItem bounds the block by its length prefix, and
                            // HasSubValue returns false once those bytes are used up.
                            SubItemToken resetToken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                resetQuestAccumulateIdList.Add(source.ReadInt32());
                            }
                            ProtoReader.EndSubItem(resetToken, source);
                        }

                        // The same reference comparison as for the quest lists assigns the list
                        // only when it was newly created.
                        newResetQuestAccumulateIdList = ((object) newResetQuestAccumulateIdList == (object) resetQuestAccumulateIdList ? null : resetQuestAccumulateIdList);
                        if (newResetQuestAccumulateIdList != null) {
                            instance.ResetQuestAccumulateIdList = newResetQuestAccumulateIdList;
                        }
                        break;
                    case 6:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket tmp = new M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        // A repeated field 6 overwrites SequenceId, so the last value read is
                        // kept.
                        int sequenceId = source.ReadInt32();

                        instance.SequenceId = sequenceId;
                        break;
                    default:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket tmp = new M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        source.SkipField();
                        break;
                }
            }
            // An empty message with no instance passed in still returns a newly constructed
            // packet.
            if ((object) instance == null) {
                M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket tmp = new M2Share.Packet.CGPacket.GCRequestDailyAndRandomQuestListAnsPacket();
                ProtoReader.NoteObject(tmp, source);
                instance = tmp;
            }
            return instance;
        }

        /// <summary>
        /// Writes ErrorCode, Id and Type as fields 1 to 3, each only when it is nonzero. For the
        /// enums, the test compares against the zero value, so a member numbered 0 never goes on
        /// the wire. A reader gets that member back only through the instance's own starting value.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket instance, ProtoWriter dest)
        {
                if ((object) instance.GetType() != typeof(M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket)) {
                    ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket), instance.GetType());
                }
                SytaVia.ContentsErrorCode errorCode = instance.ErrorCode;

                if (errorCode != 0) {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    // The enum is cast to int and written as a varint. Under protobuf int32
                    // encoding, a negative value takes ten bytes.
                    ProtoWriter.WriteInt32((int) errorCode, dest);
                }
                int id = instance.Id;

                if (id != 0) {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(id, dest);
                }
                SytaVia.QuestType questType = instance.Type;

                if (questType != 0) {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteInt32((int) questType, dest);
                }
        }

        /// <summary>
        /// Mirrors the writer above: field 1 goes to ErrorCode, field 2 to Id and field 3 to Type,
        /// with both enums cast from raw ints without a range check. A field the writer skipped
        /// because it was zero leaves the matching property untouched.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket Read(M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket instance, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber) {
                    case 1:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket tmp = new M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode) source.ReadInt32();

                        instance.ErrorCode = errorCode;
                        break;
                    case 2:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket tmp = new M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        int id = source.ReadInt32();

                        instance.Id = id;
                        break;
                    case 3:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket tmp = new M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        SytaVia.QuestType questType = (SytaVia.QuestType) source.ReadInt32();

                        instance.Type = questType;
                        break;
                    // Any other field number is skipped, and the instance is still created so the
                    // result is never null.
                    default:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket tmp = new M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        source.SkipField();
                        break;
                }
            }
            if ((object) instance == null) {
                M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket tmp = new M2Share.Packet.CGPacket.GCReceiveRewardAnsPacket();
                ProtoReader.NoteObject(tmp, source);
                instance = tmp;
            }
            return instance;
        }

        /// <summary>
        /// Emits QuestIdList as unpacked field-1 varints, then SequenceId as field 2 when nonzero.
        /// A null or empty list produces no field 1 at all.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket instance, ProtoWriter dest)
        {
                if ((object) instance.GetType() != typeof(M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket)) {
                    ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket), instance.GetType());
                }
                // Example: ids [7] with SequenceId 2 encode as 0x08 0x07 0x10 0x02.
                List<int> questIdList = instance.QuestIdList;
                if (questIdList != null) {
                    List<int>.Enumerator questIdEnumerator = questIdList.GetEnumerator();

                    try {
                        while (questIdEnumerator.MoveNext()) {
                            int questId = questIdEnumerator.Current;

                            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                            ProtoWriter.WriteInt32(questId, dest);
                        }
                    } finally {
                        questIdEnumerator.Dispose();
                    }
                }

                int sequenceId = instance.SequenceId;

                if (sequenceId != 0) {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(sequenceId, dest);
                }
        }

        /// <summary>
        /// Reads quest ids with the same packed-or-unpacked handling as the reset-id list,
        /// appending to any QuestIdList the instance already has.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket Read(M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket instance, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber) {
                    case 1:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket tmp = new M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        List<int> questIdList = instance.QuestIdList;

                        List<int> newQuestIdList = questIdList;
                        if (questIdList == null) {
                            questIdList = new List<int>();
                        }
                        // Any wire type other than length-delimited is treated as one varint per
                        // header.
                        if (source.WireType != WireType.String)
                        {
                            int questIdFieldNumber = source.FieldNumber;
                            do {
                                questIdList.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(questIdFieldNumber));
                        }
                        else
                        {
                            // Packed block: values are read until HasSubValue reports that the
                            // length-prefixed region is used up.
                            SubItemToken questIdToken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                questIdList.Add(source.ReadInt32());
                            }
                            ProtoReader.EndSubItem(questIdToken, source);
                        }

                        // The setter runs only when a new list was created because the property
                        // was null.
                        newQuestIdList = ((object) newQuestIdList == (object) questIdList ? null : questIdList);
                        if (newQuestIdList != null) {
                            instance.QuestIdList = newQuestIdList;
                        }
                        break;
                    case 2:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket tmp = new M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        // A repeated field 2 overwrites SequenceId, so the last value read is
                        // kept.
                        int sequenceId = source.ReadInt32();

                        instance.SequenceId = sequenceId;
                        break;
                    default:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket tmp = new M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        source.SkipField();
                        break;
                }
            }
            if ((object) instance == null) {
                M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket tmp = new M2Share.Packet.CGPacket.GCNotifyCompleteQuestAnsPacket();
                ProtoReader.NoteObject(tmp, source);
                instance = tmp;
            }
            return instance;
        }

        /// <summary>
        /// Writes each QuestData in QuestList as a length-delimited field 1 through the
        /// SimpleQuestData writer. The reader expects that writer's output to read back as a
        /// QuestData.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCNotifyDeleteQuestNotifyPacket instance, ProtoWriter dest)
        {
                if ((object) instance.GetType() != typeof(M2Share.Packet.CGPacket.GCNotifyDeleteQuestNotifyPacket)) {
                    ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCNotifyDeleteQuestNotifyPacket), instance.GetType());
                }
                List<SytaVia.QuestData> questList = instance.QuestList;
                if (questList != null) {
                    List<SytaVia.QuestData>.Enumerator questEnumerator = questList.GetEnumerator();

                    try {
                        while (questEnumerator.MoveNext()) {
                            SytaVia.QuestData quest = questEnumerator.Current;
                            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                            SubItemToken questToken = ProtoWriter.StartSubItem(quest, dest);

                            // The cast selects the SimpleQuestData overload at compile time.
                            // Members that QuestData adds are encoded only if that writer handles
                            // them.
                            Write((SytaVia.SimpleQuestData) quest, dest);
                            ProtoWriter.EndSubItem(questToken, dest);
                        }
                    } finally {
                        questEnumerator.Dispose();
                    }
                }
        }

        /// <summary>
        /// Collects consecutive field-1 entries into QuestList, reading each one into a new object
        /// through the SimpleQuestData reader.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCNotifyDeleteQuestNotifyPacket Read(M2Share.Packet.CGPacket.GCNotifyDeleteQuestNotifyPacket instance, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber) {
                    case 1:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCNotifyDeleteQuestNotifyPacket tmp = new M2Share.Packet.CGPacket.GCNotifyDeleteQuestNotifyPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        List<SytaVia.QuestData> questList = instance.QuestList;

                        List<SytaVia.QuestData> newQuestList = questList;
                        if (questList == null) {
                            questList = new List<SytaVia.QuestData>();
                        }
                        int questFieldNumber = source.FieldNumber;
                        do {
                            SubItemToken questToken = ProtoReader.StartSubItem(source);
                            // The cast requires the SimpleQuestData reader to return a QuestData.
                            // Any other runtime type throws InvalidCastException here.
                            SytaVia.QuestData quest = (SytaVia.QuestData) Read((SytaVia.SimpleQuestData) null, source);
                            ProtoReader.EndSubItem(questToken, source);
                            questList.Add(quest);
                        } while (source.TryReadFieldHeader(questFieldNumber));

                        // The list is assigned only when it was newly created. Entries read into
                        // an existing list are already visible through the property.
                        newQuestList = ((object) newQuestList == (object) questList ? null : questList);
                        if (newQuestList != null) {
                            instance.QuestList = newQuestList;
                        }
                        break;
                    default:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCNotifyDeleteQuestNotifyPacket tmp = new M2Share.Packet.CGPacket.GCNotifyDeleteQuestNotifyPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        source.SkipField();
                        break;
                }
            }
            if ((object) instance == null) {
                M2Share.Packet.CGPacket.GCNotifyDeleteQuestNotifyPacket tmp = new M2Share.Packet.CGPacket.GCNotifyDeleteQuestNotifyPacket();
                ProtoReader.NoteObject(tmp, source);
                instance = tmp;
            }
            return instance;
        }

        /// <summary>
        /// Writes Count, QuestId and SequenceId as fields 1 to 3, each omitted when 0. Example:
        /// Count 0, QuestId 7 and SequenceId 0 encode as just 0x10 0x07, because the field-2 varint
        /// tag is (2 &lt;&lt; 3) | 0 = 16.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket instance, ProtoWriter dest)
        {
                if ((object) instance.GetType() != typeof(M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket)) {
                    ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket), instance.GetType());
                }
                int count = instance.Count;

                if (count != 0) {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(count, dest);
                }
                int questId = instance.QuestId;

                if (questId != 0) {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(questId, dest);
                }
                int sequenceId = instance.SequenceId;

                if (sequenceId != 0) {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(sequenceId, dest);
                }
        }

        /// <summary>
        /// Because the writer omits zeros, a Count of 0 arrives as an absent field. Reading into an
        /// existing instance therefore leaves its previous Count in place instead of resetting it
        /// to 0.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket Read(M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket instance, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber) {
                    case 1:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket tmp = new M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        // Each case reads one varint and assigns it directly. Whichever of fields
                        // 1 to 3 appears last in the stream sets the final value of its property.
                        int count = source.ReadInt32();

                        instance.Count = count;
                        break;
                    case 2:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket tmp = new M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        int questId = source.ReadInt32();

                        instance.QuestId = questId;
                        break;
                    case 3:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket tmp = new M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        int sequenceId = source.ReadInt32();

                        instance.SequenceId = sequenceId;
                        break;
                    // Unknown fields are skipped, so a message carrying more fields than these
                    // three still parses.
                    default:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket tmp = new M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        source.SkipField();
                        break;
                }
            }
            if ((object) instance == null) {
                M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket tmp = new M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket();
                ProtoReader.NoteObject(tmp, source);
                instance = tmp;
            }
            return instance;
        }

        /// <summary>
        /// Wraps AchievementData as a single length-delimited field 1. When AchievementData is
        /// null, nothing is written and the encoded packet is empty.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCUpdateAchievementDataPacket instance, ProtoWriter dest)
        {
                if ((object) instance.GetType() != typeof(M2Share.Packet.CGPacket.GCUpdateAchievementDataPacket)) {
                    ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCUpdateAchievementDataPacket), instance.GetType());
                }
                SytaVia.AchievementData achievementData = instance.AchievementData;
                if (achievementData != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken achievementToken = ProtoWriter.StartSubItem(achievementData, dest);

                    Write(achievementData, dest);
                    ProtoWriter.EndSubItem(achievementToken, dest);
                }
        }

        /// <summary>
        /// Unlike the list readers, this passes the instance's current AchievementData to the
        /// nested reader, so a field-1 payload merges into that object instead of replacing it. If
        /// field 1 appears twice, the second payload merges into the result of the first.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCUpdateAchievementDataPacket Read(M2Share.Packet.CGPacket.GCUpdateAchievementDataPacket instance, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber) {
                    case 1:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCUpdateAchievementDataPacket tmp = new M2Share.Packet.CGPacket.GCUpdateAchievementDataPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        SytaVia.AchievementData existingAchievementData = instance.AchievementData;

                        // The sub-item token bounds the nested read to the payload's length, so
                        // the nested reader's own header loop stops at the payload's end rather
                        // than at the end of the packet.
                        SubItemToken achievementToken = ProtoReader.StartSubItem(source);
                        SytaVia.AchievementData readAchievementData = Read(existingAchievementData, source);
                        ProtoReader.EndSubItem(achievementToken, source);
                        SytaVia.AchievementData achievementData = readAchievementData;

                        // The property is set only with a non-null result, so a null from the
                        // nested reader keeps the previous value.
                        if (achievementData != null) {
                            instance.AchievementData = achievementData;
                        }
                        break;
                    default:
                        if ((object) instance == null) {
                            M2Share.Packet.CGPacket.GCUpdateAchievementDataPacket tmp = new M2Share.Packet.CGPacket.GCUpdateAchievementDataPacket();
                            ProtoReader.NoteObject(tmp, source);
                            instance = tmp;
                        }
                        source.SkipField();
                        break;
                }
            }
            if ((object) instance == null) {
                M2Share.Packet.CGPacket.GCUpdateAchievementDataPacket tmp = new M2Share.Packet.CGPacket.GCUpdateAchievementDataPacket();
                ProtoReader.NoteObject(tmp, source);
                instance = tmp;
            }
            return instance;
        }

        /// <summary>
        /// Has the same shape as the achievement-data writer: AchievementGroupPointData goes out as
        /// length-delimited field 1 through the AchievementGroupData writer, and a null value
        /// writes nothing.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCUpdateAchievementGroupPointPacket instance, ProtoWriter dest)
        {
                // Only the exact packet type is accepted. A subclass instance is passed to
                // ThrowUnexpectedSubtype before anything is written.
                if ((object) instance.GetType() != typeof(M2Share.Packet.CGPacket.GCUpdateAchievementGroupPointPacket)) {
                    ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCUpdateAchievementGroupPointPacket), instance.GetType());
                }
                SytaVia.AchievementGroupData achievementGroupData = instance.AchievementGroupPointData;
                if (achievementGroupData != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    // The nested bytes go between StartSubItem and EndSubItem, so the length
                    // prefix covers exactly the group data.
                    SubItemToken achievementGroupToken = ProtoWriter.StartSubItem(achievementGroupData, dest);

                    Write(achievementGroupData, dest);
                    ProtoWriter.EndSubItem(achievementGroupToken, dest);
                }
        }
}
