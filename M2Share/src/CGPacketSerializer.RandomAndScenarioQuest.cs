/*
 * Serializes quest-related packets to and from the protobuf wire format: random quest refresh and
 * counters, connect rewards, story quest progression, achievement maps and scenario completion.
 * Each Write checks the packet's exact type and emits its non-default properties as numbered
 * fields to a ProtoWriter. Each Read walks the field headers of a ProtoReader until the current
 * message ends, filling a passed-in packet or creating one. Nested messages such as
 * SimpleQuestData, AchievementData and AchievementGroupData are framed with
 * StartSubItem/EndSubItem and handed to this class's overloads for those types. Each Write must
 * use the same field numbers and wire types as its Read, because a value is only recovered by the
 * case that handles its number.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using SytaVia;
using M2Share.Packet.CGPacket;

public sealed partial class CGPacketSerializer : TypeModel
{
    #region RefreshRandomQuest
    /// <summary>
    /// Fills a GCRefreshRandomQuestAnsPacket from the stream. If instance is passed in, values are
    /// merged into it; otherwise the packet is created on the first header. Fields 1 (error code as
    /// int32), 2 (repeated quest entries) and 3 (bool) are handled, and every other number is
    /// skipped. The final null check means even a zero-length payload returns a packet, so the
    /// result is never null.
    /// </summary>
    private static GCRefreshRandomQuestAnsPacket Read(GCRefreshRandomQuestAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int tag;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Any positive value is the field number of the field about to be read.
        while ((tag = source.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                    // The packet is created lazily in every case because any field may arrive
                    // first. NoteObject registers the new object with the reader so the reader's
                    // object tracking can refer to it.
                    if (instance == null)
                    {
                        instance = new GCRefreshRandomQuestAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The int32 is cast to ContentsErrorCode without a range check, so a number
                    // the enum does not name is kept as that raw value.
                    instance.ErrorCode = (ContentsErrorCode)source.ReadInt32();
                    break;
                case 2:
                    {
                        if (instance == null)
                        {
                            instance = new GCRefreshRandomQuestAnsPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Entries are appended to the list already on the packet. Reading into an
                        // existing packet therefore extends its quest list instead of replacing
                        // it.
                        List<SimpleRandomQuestData> list = instance.RandomQuestList;
                        List<SimpleRandomQuestData> original = list;
                        if (list == null)
                        {
                            list = new List<SimpleRandomQuestData>();
                        }
                        // Every entry of a repeated message field carries its own header with this
                        // same number. Keeping the number lets TryReadFieldHeader consume the next
                        // header only when it continues this run. Any other header is left for the
                        // outer loop.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            // StartSubItem reads the length prefix of the embedded entry and
                            // limits the reader to it, so the nested Read stops at the entry's
                            // end. EndSubItem then restores the outer message's limit, and the two
                            // calls must stay paired.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // The entry goes through the SimpleQuestData reader with no existing
                            // target, and the result is cast to SimpleRandomQuestData. By C# rules
                            // the cast throws InvalidCastException if that reader returns an
                            // object of another type.
                            SimpleRandomQuestData item = (SimpleRandomQuestData)Read((SimpleQuestData)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            list.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // If the packet already had a list, items were added to it in place and it
                        // needs no assignment. Only a list created here is stored back on the
                        // packet.
                        original = ((original == list) ? null : list);
                        if (original != null)
                        {
                            instance.RandomQuestList = original;
                        }
                        break;
                    }
                case 3:
                    if (instance == null)
                    {
                        instance = new GCRefreshRandomQuestAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.Refresh = source.ReadBoolean();
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new GCRefreshRandomQuestAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // SkipField consumes a field with an unhandled number according to its wire
                    // type. Fields with other numbers are thus passed over instead of stopping the
                    // read.
                    source.SkipField();
                    break;
            }
        }
        // Reached only when the message contained no fields at all. The packet returned then has
        // every property at its constructor default.
        if (instance == null)
        {
            instance = new GCRefreshRandomQuestAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #endregion

    #region UpdateRandomqQuest
    /// <summary>
    /// Writes ClearCount as field 1 and RefreshCount as field 2, both as varint int32, matching the
    /// Read below. instance must not be null, since GetType on a null reference throws
    /// NullReferenceException before anything is written.
    /// </summary>
    private static void Write(GCUpdateRandomQuestInfoAnsPacket instance, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact packet type is accepted. A derived instance makes ThrowUnexpectedSubtype
        // throw, so no subclass is written with this layout.
        if (((object)instance).GetType() != typeof(GCUpdateRandomQuestInfoAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCUpdateRandomQuestInfoAnsPacket), ((object)instance).GetType());
        }
        int value = instance.ClearCount;
        // A zero count is not written. A reader that sees no field 1 leaves ClearCount at its
        // initial value, so 0 round-trips only because that is the int default. For ClearCount 3
        // the bytes are 0x08 (field 1, varint) then 0x03.
        if (value != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        }
        int value2 = instance.RefreshCount;
        if (value2 != 0)
        {
            // WriteInt32 sign-extends negatives, so a negative RefreshCount is encoded as a
            // ten-byte varint.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
        }
    }

    /// <summary>
    /// Reads fields 1 and 2 back into ClearCount and RefreshCount. A field missing from the stream
    /// leaves its property untouched, which on a new packet means the default. A field repeated in
    /// the stream keeps the last value read.
    /// </summary>
    private static GCUpdateRandomQuestInfoAnsPacket Read(GCUpdateRandomQuestInfoAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int tag;
        while ((tag = source.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            instance = new GCUpdateRandomQuestInfoAnsPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        int num = source.ReadInt32();
                        instance.ClearCount = num;
                        break;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            instance = new GCUpdateRandomQuestInfoAnsPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        int num2 = source.ReadInt32();
                        instance.RefreshCount = num2;
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        instance = new GCUpdateRandomQuestInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new GCUpdateRandomQuestInfoAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #endregion

    #region 장기 접속 보상
    /// <summary>
    /// The connect reward request carries no fields. After the type check nothing is written, so
    /// its encoded body is empty.
    /// </summary>
    private static void Write(CGUpdateQuestConnectRewardReqPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(CGUpdateQuestConnectRewardReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGUpdateQuestConnectRewardReqPacket), ((object)instance).GetType());
        }
    }

    /// <summary>
    /// The request defines no fields, so every header found is skipped. The loop still creates the
    /// packet on the first header, and the check after it covers the usual empty body.
    /// </summary>
    private static CGUpdateQuestConnectRewardReqPacket Read(CGUpdateQuestConnectRewardReqPacket instance, ProtoBuf.ProtoReader source)
    {
        int tag;
        while ((tag = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new CGUpdateQuestConnectRewardReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            source.SkipField();
        }
        if (instance == null)
        {
            instance = new CGUpdateQuestConnectRewardReqPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes ConnectMinutes as field 1 (int32) and LastRewardIndex as field 2 (byte), omitting
    /// either when it is 0.
    /// </summary>
    private static void Write(GCUpdateQuestConnectRewardAnsPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(GCUpdateQuestConnectRewardAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCUpdateQuestConnectRewardAnsPacket), ((object)instance).GetType());
        }
        int connectMinutes = instance.ConnectMinutes;
        if (connectMinutes != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(connectMinutes, dest);
        }
        byte lastRewardIndex = instance.LastRewardIndex;
        if (lastRewardIndex != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            // WriteByte encodes the byte as a varint, so indexes 0 to 127 take one byte and 128 to
            // 255 take two.
            ProtoBuf.ProtoWriter.WriteByte(lastRewardIndex, dest);
        }
    }

    /// <summary>
    /// Mirrors the Write above: field 1 goes to ConnectMinutes and field 2 to LastRewardIndex.
    /// Values that were 0 on the sending side are absent and stay at the receiving packet's
    /// defaults.
    /// </summary>
    private static GCUpdateQuestConnectRewardAnsPacket Read(GCUpdateQuestConnectRewardAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int tag;
        while ((tag = source.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new GCUpdateQuestConnectRewardAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.ConnectMinutes = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new GCUpdateQuestConnectRewardAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.LastRewardIndex = source.ReadByte();
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new GCUpdateQuestConnectRewardAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new GCUpdateQuestConnectRewardAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #endregion

    #region 스토리 퀘스트
    /// <summary>
    /// Writes the next quest as an embedded message under field 1 and the quest type as an int32
    /// under field 2. A null quest, or a quest type whose numeric value is 0, is left out.
    /// </summary>
    private static void Write(GCNextStoryQeustAnsPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(GCNextStoryQeustAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCNextStoryQeustAnsPacket), ((object)instance).GetType());
        }
        SimpleQuestData nextStoryQuest = instance.NextStoryQuest;
        if (nextStoryQuest != null)
        {
            // WireType.String marks a length-delimited field. StartSubItem opens the nested body,
            // the overload for SimpleQuestData writes it, and EndSubItem completes the length
            // prefix once the body's size is known.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(nextStoryQuest, dest);
            // Because nextStoryQuest is typed as SimpleQuestData, overload resolution picks the
            // SimpleQuestData writer whatever the runtime type of the object.
            Write(nextStoryQuest, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        QuestType storyQuestType = instance.StoryQuestType;
        if (storyQuestType != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int)storyQuestType, dest);
        }
    }

    /// <summary>
    /// Field 1 is an embedded SimpleQuestData and field 2 is the QuestType as int32. Other numbers
    /// are skipped.
    /// </summary>
    private static GCNextStoryQeustAnsPacket Read(GCNextStoryQeustAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int tag;
        while ((tag = source.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new GCNextStoryQeustAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    {
                        // The quest already on the packet is passed as the target. When field 1
                        // appears twice, or an existing packet is read into, the data merges into
                        // that object instead of replacing it.
                        SimpleQuestData existing = instance.NextStoryQuest;
                        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                        SimpleQuestData readQuest = Read(existing, source);
                        ProtoBuf.ProtoReader.EndSubItem(token2, source);
                        // The property is assigned only when the nested Read returns an object, so
                        // a null result never clears an existing quest.
                        if (readQuest != null)
                        {
                            instance.NextStoryQuest = readQuest;
                        }
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new GCNextStoryQeustAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The int32 is cast straight to QuestType, so numbers the enum does not define
                    // are kept as raw values.
                    instance.StoryQuestType = (QuestType)source.ReadInt32();
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new GCNextStoryQeustAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new GCNextStoryQeustAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #endregion

    #region 접속 타임 보상
    /// <summary>
    /// A request with a single Id in field 1. An Id of 0 produces an empty body, and the Read below
    /// turns that into a packet whose Id keeps its default.
    /// </summary>
    private static void Write(CGQuestConnectTimeRewardReqPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(CGQuestConnectTimeRewardReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGQuestConnectTimeRewardReqPacket), ((object)instance).GetType());
        }
        int value = instance.Id;
        if (value != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        }
    }

    /// <summary>
    /// Field 1 is the Id and all other numbers are skipped. If Id appears twice, the later value
    /// wins.
    /// </summary>
    private static CGQuestConnectTimeRewardReqPacket Read(CGQuestConnectTimeRewardReqPacket instance, ProtoBuf.ProtoReader source)
    {
        int tag;
        while ((tag = source.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            instance = new CGQuestConnectTimeRewardReqPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        int num = source.ReadInt32();
                        instance.Id = num;
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        instance = new CGQuestConnectTimeRewardReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new CGQuestConnectTimeRewardReqPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Emits EndIndex (1), ErrorCode (2), each mail id (3) and StartIndex (4) in that order. The
    /// Read below handles them in any order, and zero or null values are omitted.
    /// </summary>
    private static void Write(GCQuestConnectTimeRewardAnsPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(GCQuestConnectTimeRewardAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCQuestConnectTimeRewardAnsPacket), ((object)instance).GetType());
        }
        byte endIndex = instance.EndIndex;
        if (endIndex != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteByte(endIndex, dest);
        }
        ContentsErrorCode errorCode = instance.ErrorCode;
        if (errorCode != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, dest);
        }
        HashSet<long> hashSet = instance.MailIdSet;
        if (hashSet != null)
        {
            // Mail ids are written unpacked, with a field 3 header before each id. For ids {10,
            // 20} the bytes are 0x18, 10, 0x18, 20. HashSet enumeration order is not defined, so
            // equal sets may encode in different orders.
            using (HashSet<long>.Enumerator enumerator = hashSet.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    long current = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(current, dest);
                }
            }
        }
        byte startIndex = instance.StartIndex;
        if (startIndex != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteByte(startIndex, dest);
        }
    }

    /// <summary>
    /// Reads the connect time reward answer. Fields 1 and 4 are bytes, field 2 is the error code as
    /// int32, and field 3 is the set of mail ids in packed or unpacked form.
    /// </summary>
    private static GCQuestConnectTimeRewardAnsPacket Read(GCQuestConnectTimeRewardAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int tag;
        while ((tag = source.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            instance = new GCQuestConnectTimeRewardAnsPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // ReadByte reads a varint and narrows it to a byte for EndIndex.
                        byte b = source.ReadByte();
                        instance.EndIndex = b;
                        break;
                    }
                case 2:
                    if (instance == null)
                    {
                        instance = new GCQuestConnectTimeRewardAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.ErrorCode = (ContentsErrorCode)source.ReadInt32();
                    break;
                case 3:
                    {
                        if (instance == null)
                        {
                            instance = new GCQuestConnectTimeRewardAnsPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Ids are added to any set already on the packet, and duplicates collapse.
                        // For example, ids 5, 5, 7 in the stream leave two entries.
                        HashSet<long> mailIds = instance.MailIdSet;
                        HashSet<long> original = mailIds;
                        if (mailIds == null)
                        {
                            mailIds = new HashSet<long>();
                        }
                        // Both encodings of a repeated integer are accepted. A non-String wire
                        // type means one header per id, as the Write above emits. WireType.String
                        // means a packed block of varints behind one length prefix, with header
                        // 0x1A for field 3.
                        if (source.WireType != ProtoBuf.WireType.String)
                        {
                            int fieldNumber = source.FieldNumber;
                            // Like the list loops, this gathers consecutive field 3 headers and
                            // leaves the first different header for the outer switch.
                            do
                            {
                                mailIds.Add(source.ReadInt64());
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                            // HasSubValue reports whether bytes remain inside the packed block.
                            // Reading stops exactly at its end, and EndSubItem restores the outer
                            // limit.
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            {
                                mailIds.Add(source.ReadInt64());
                            }
                            ProtoBuf.ProtoReader.EndSubItem(token2, source);
                        }
                        // Only a newly created set is assigned. An existing set was already filled
                        // in place.
                        original = ((original == mailIds) ? null : mailIds);
                        if (original != null)
                        {
                            instance.MailIdSet = original;
                        }
                        break;
                    }
                case 4:
                    if (instance == null)
                    {
                        instance = new GCQuestConnectTimeRewardAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.StartIndex = source.ReadByte();
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new GCQuestConnectTimeRewardAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new GCQuestConnectTimeRewardAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #endregion

    #region Achiev
    /// <summary>
    /// Writes each AchievementData as its own field 1 sub-message and each AchievementGroupData as
    /// its own field 2 sub-message. A null list and an empty list both write nothing, so the reader
    /// cannot tell them apart.
    /// </summary>
    private static void Write(GCAchievementMapNotifyPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(GCAchievementMapNotifyPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCAchievementMapNotifyPacket), ((object)instance).GetType());
        }
        List<AchievementData> list = instance.AchievementDataList;
        if (list != null)
        {
            using (List<AchievementData>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    AchievementData current = enumerator.Current;
                    // Each element gets its own header and length prefix. A list of three entries
                    // therefore produces three separate field 1 records rather than one block.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // The group list is written after the whole achievement list, but the Read below does not
        // depend on that order.
        List<AchievementGroupData> list2 = instance.AchievementGroupPointList;
        if (list2 != null)
        {
            using (List<AchievementGroupData>.Enumerator enumerator2 = list2.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    AchievementGroupData current2 = enumerator2.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(current2, dest);
                    Write(current2, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
                }
            }
        }
    }

    /// <summary>
    /// Entries for fields 1 and 2 may be interleaved in the stream. Each run of consecutive
    /// same-number headers is gathered in one do/while. A later run of the same field appends to
    /// the same list because the first run already stored it on the packet.
    /// </summary>
    private static GCAchievementMapNotifyPacket Read(GCAchievementMapNotifyPacket instance, ProtoBuf.ProtoReader source)
    {
        int tag;
        while ((tag = source.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new GCAchievementMapNotifyPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    {
                        List<AchievementData> dataList = instance.AchievementDataList;
                        List<AchievementData> originalDataList = dataList;
                        if (dataList == null)
                        {
                            dataList = new List<AchievementData>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                            // No existing object is passed, so each entry comes from its own call
                            // to the AchievementData reader and entries are never merged into each
                            // other.
                            AchievementData item = Read((AchievementData)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            dataList.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // A newly created list is stored on the packet. A list that was already
                        // present was extended in place and needs no assignment.
                        originalDataList = ((originalDataList == dataList) ? null : dataList);
                        if (originalDataList != null)
                        {
                            instance.AchievementDataList = originalDataList;
                        }
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new GCAchievementMapNotifyPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    {
                        List<AchievementGroupData> groupList = instance.AchievementGroupPointList;
                        List<AchievementGroupData> originalGroupList = groupList;
                        if (groupList == null)
                        {
                            groupList = new List<AchievementGroupData>();
                        }
                        int fieldNumber2 = source.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Group entries are framed and read the same way as the achievement
                            // entries, each from a separate call with no existing target.
                            AchievementGroupData groupItem = Read((AchievementGroupData)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token4, source);
                            groupList.Add(groupItem);
                        }
                        while (source.TryReadFieldHeader(fieldNumber2));
                        originalGroupList = ((originalGroupList == groupList) ? null : groupList);
                        if (originalGroupList != null)
                        {
                            instance.AchievementGroupPointList = originalGroupList;
                        }
                    }
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new GCAchievementMapNotifyPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new GCAchievementMapNotifyPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #endregion

    #region 시나리오
    /// <summary>
    /// Sends the scenario id as field 1 and nothing else. A ScenarioId of 0 leaves the body empty.
    /// </summary>
    private static void Write(CGCompleteScenarioQuestReqPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(CGCompleteScenarioQuestReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGCompleteScenarioQuestReqPacket), ((object)instance).GetType());
        }
        int value = instance.ScenarioId;
        if (value != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        }
    }

    /// <summary>
    /// Field 1 fills ScenarioId and all other numbers are skipped. An empty body returns a packet
    /// with ScenarioId at its default.
    /// </summary>
    private static CGCompleteScenarioQuestReqPacket Read(CGCompleteScenarioQuestReqPacket instance, ProtoBuf.ProtoReader source)
    {
        int tag;
        while ((tag = source.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            instance = new CGCompleteScenarioQuestReqPacket();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        int num = source.ReadInt32();
                        instance.ScenarioId = num;
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        instance = new CGCompleteScenarioQuestReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new CGCompleteScenarioQuestReqPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// The answer carries the error code in field 1 and the scenario id in field 2. An ErrorCode
    /// whose numeric value is 0 is omitted and comes back as the reader's default.
    /// </summary>
    private static void Write(GCCompleteScenarioQuestAnsPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(GCCompleteScenarioQuestAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCCompleteScenarioQuestAnsPacket), ((object)instance).GetType());
        }
        ContentsErrorCode errorCode = instance.ErrorCode;
        if (errorCode != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, dest);
        }
        int value = instance.ScenarioId;
        if (value != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        }
    }

    /// <summary>
    /// Reads the scenario answer: field 1 is cast to ContentsErrorCode, field 2 fills ScenarioId,
    /// and other numbers are skipped.
    /// </summary>
    private static GCCompleteScenarioQuestAnsPacket Read(GCCompleteScenarioQuestAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int tag;
        while ((tag = source.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new GCCompleteScenarioQuestAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.ErrorCode = (ContentsErrorCode)source.ReadInt32();
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new GCCompleteScenarioQuestAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.ScenarioId = source.ReadInt32();
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new GCCompleteScenarioQuestAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new GCCompleteScenarioQuestAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    #endregion
}
