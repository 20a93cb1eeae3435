/*
 * Decodes and encodes a group of packets in the protocol-buffers wire format through
 * protobuf-net's ProtoReader and ProtoWriter, one Read or Write overload per packet type. Each
 * Read loops over field headers and switches on the field number. It creates the packet only when
 * it first needs one, so a caller-supplied instance is filled in place. It skips unknown fields
 * and still returns an instance for an empty message. Each Write first rejects subclasses, then
 * emits only fields that differ from their default, except the date, which is always written. List
 * elements and nested messages are handed to other Read overloads of this partial class, one
 * length-delimited sub-item each.
 */
using System;
using System.Collections.Generic;
using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Fills x, or a new packet when x is null, from the current message until ReadFieldHeader
    /// reports no more fields; values arriving in a later field replace scalar properties and
    /// extend list properties, so passing an existing instance merges into it.
    /// </summary>
    private static GCAbyssalEnterStageAnsPacket Read(GCAbyssalEnterStageAnsPacket x, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop; a message with no fields never enters it and falls through to the final
        // null check.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
            {
                // The packet is built lazily on the first field seen, so a non-null x passed by
                // the caller is reused and only the fields present on the wire are overwritten.
                if (x == null)
                {
                    x = new GCAbyssalEnterStageAnsPacket();
                    // Registers the freshly built instance with the reader right after
                    // construction, before any field value is stored into it; every creation point
                    // in this class repeats the same pair of calls.
                    ProtoReader.NoteObject(x, source);
                }
                // Booleans arrive as varints; a missing field leaves AutoPlay untouched rather
                // than setting it false.
                bool value = source.ReadBoolean();
                x.AutoPlay = value;
                continue;
            }
            case 2:
            {
                if (x == null)
                {
                    x = new GCAbyssalEnterStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                // An existing BreakInList is appended to, not replaced, so decoding into a reused
                // packet accumulates entries from both the old list and the wire.
                List<SytaVia.BreakInPcData> list = x.BreakInList;
                List<SytaVia.BreakInPcData> orig_c = list;
                if (list == null)
                {
                    list = new List<SytaVia.BreakInPcData>();
                }
                int num = source.FieldNumber;
                // Repeated message fields are unpacked, one header per element; TryReadFieldHeader
                // consumes the next header only when it carries the same field number, so
                // consecutive elements are read in one pass and any other field ends the loop.
                do
                {
                    List<SytaVia.BreakInPcData> list3 = list;
                    // Each element is a length-prefixed sub-message; the token from StartSubItem
                    // limits the nested Read to that length and EndSubItem restores the outer
                    // limit, so the two calls must stay paired around the element read.
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // Passing null makes the element overload build a new BreakInPcData for every
                    // entry instead of mutating a shared one.
                    SytaVia.BreakInPcData value3 = Read((SytaVia.BreakInPcData)null, source);
                    ProtoReader.EndSubItem(token, source);
                    list3.Add(value3);
                }
                while (source.TryReadFieldHeader(num));
                List<SytaVia.BreakInPcData> value2 = list;
                // orig_c becomes null when the list was reused and non-null only when a new list
                // was allocated, so the setter is called only for a new list; for example, with
                // BreakInList null a new list is made, orig_c is null, the comparison fails and
                // the property is assigned.
                orig_c = ((orig_c == value2) ? null : value2);
                if (orig_c != null)
                {
                    x.BreakInList = value2;
                }
                continue;
            }
            case 3:
            {
                if (x == null)
                {
                    x = new GCAbyssalEnterStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                List<SytaVia.BreakInNpcData> list;
                // Same append-to-existing pattern as BreakInList, applied to the NPC entries of
                // field 3.
                List<SytaVia.BreakInNpcData> orig_c = list = x.BreakInMyNpcList;
                if (list == null)
                {
                    list = new List<SytaVia.BreakInNpcData>();
                }
                int num = source.FieldNumber;
                do
                {
                    List<SytaVia.BreakInNpcData> list3 = list;
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    SytaVia.BreakInNpcData value3 = Read((SytaVia.BreakInNpcData)null, source);
                    ProtoReader.EndSubItem(token, source);
                    list3.Add(value3);
                }
                while (source.TryReadFieldHeader(num));
                List<SytaVia.BreakInNpcData> value2 = list;
                orig_c = ((orig_c == value2) ? null : value2);
                if (orig_c != null)
                {
                    x.BreakInMyNpcList = value2;
                }
                continue;
            }
            case 4:
            {
                if (x == null)
                {
                    x = new GCAbyssalEnterStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                // The int is cast straight to the enum without a range check, so an unknown number
                // from the wire is stored as is.
                SytaVia.BreakInType value = (SytaVia.BreakInType)source.ReadInt32();
                x.BreakInType = value;
                continue;
            }
            case 5:
            {
                if (x == null)
                {
                    x = new GCAbyssalEnterStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                List<KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData>> list2 = x.EnemyStageSkillList;
                List<KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData>> orig_c2 = list2;
                if (list2 == null)
                {
                    list2 = new List<KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData>>();
                }
                int num = source.FieldNumber;
                do
                {
                    List<KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData>> list5 = list2;
                    // The key-value pair is a struct, so a default pair is passed in and the
                    // overload returns a filled copy; the returned value, not the argument, is
                    // what gets added to the list.
                    KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData> ex = default(KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData>);
                    KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData> value5 = ex;
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // Reads one key-value entry of EnemyStageSkillList from inside the sub-item
                    // opened just above.
                    KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData> value6 = Read(value5, source);
                    ProtoReader.EndSubItem(token, source);
                    list5.Add(value6);
                }
                while (source.TryReadFieldHeader(num));
                List<KeyValuePair<SytaVia.InstageBuffTarget, SytaVia.BaseSkillData>> value4 = list2;
                orig_c2 = ((orig_c2 == value4) ? null : value4);
                if (orig_c2 != null)
                {
                    x.EnemyStageSkillList = value4;
                }
                continue;
            }
            case 6:
            {
                if (x == null)
                {
                    x = new GCAbyssalEnterStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                // Error codes are cast without validation, like the other enum fields here.
                SytaVia.ContentsErrorCode value7 = (SytaVia.ContentsErrorCode)source.ReadInt32();
                x.ErrorCode = value7;
                continue;
            }
            case 7:
            {
                if (x == null)
                {
                    x = new GCAbyssalEnterStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                // Same reuse-or-create list handling as field 2, for FriendStageSkillList.
                List<SytaVia.BaseSkillData> list3 = x.FriendStageSkillList;
                List<SytaVia.BaseSkillData> orig_c = list3;
                if (list3 == null)
                {
                    list3 = new List<SytaVia.BaseSkillData>();
                }
                int num = source.FieldNumber;
                do
                {
                    List<SytaVia.BaseSkillData> list5 = list3;
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    SytaVia.BaseSkillData value8 = Read((SytaVia.BaseSkillData)null, source);
                    ProtoReader.EndSubItem(token, source);
                    list5.Add(value8);
                }
                while (source.TryReadFieldHeader(num));
                List<SytaVia.BaseSkillData> value2 = list3;
                orig_c = ((orig_c == value2) ? null : value2);
                if (orig_c != null)
                {
                    x.FriendStageSkillList = value2;
                }
                continue;
            }
            case 8:
            {
                if (x == null)
                {
                    x = new GCAbyssalEnterStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                // AppendBytes adds the field's bytes to any existing GuildSkillLv array, so
                // repeated occurrences of field 8 concatenate; a null result leaves the property
                // unchanged.
                byte[] bytes = ProtoReader.AppendBytes(x.GuildSkillLv, source);
                if (bytes != null)
                {
                    x.GuildSkillLv = bytes;
                }
                continue;
            }
            case 9:
            {
                if (x == null)
                {
                    x = new GCAbyssalEnterStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                // Cast unchecked from the wire integer, like the other enum fields here.
                SytaVia.SpawnEventType value = (SytaVia.SpawnEventType)source.ReadInt32();
                x.SpawnEventType = value;
                continue;
            }
            case 10:
            {
                if (x == null)
                {
                    x = new GCAbyssalEnterStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                List<SytaVia.SpawnPoint> list;
                // Same reuse-or-create list handling, applied to the spawn points of field 10.
                List<SytaVia.SpawnPoint> orig_c = list = x.SpawnList;
                if (list == null)
                {
                    list = new List<SytaVia.SpawnPoint>();
                }
                int num = source.FieldNumber;
                do
                {
                    List<SytaVia.SpawnPoint> list3 = list;
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    SytaVia.SpawnPoint value9 = Read((SytaVia.SpawnPoint)null, source);
                    ProtoReader.EndSubItem(token, source);
                    list3.Add(value9);
                }
                while (source.TryReadFieldHeader(num));
                List<SytaVia.SpawnPoint> value2 = list;
                orig_c = ((orig_c == value2) ? null : value2);
                if (orig_c != null)
                {
                    x.SpawnList = value2;
                }
                continue;
            }
            case 11:
            {
                if (x == null)
                {
                    x = new GCAbyssalEnterStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                // A null string leaves SpawnName as it was; an empty string is stored.
                string s = source.ReadString();
                if (s != null)
                {
                    x.SpawnName = s;
                }
                continue;
            }
            case 12:
            {
                if (x == null)
                {
                    x = new GCAbyssalEnterStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                // StageId is a plain varint int with no range check.
                int num2 = source.ReadInt32();
                x.StageId = num2;
                continue;
            }
            }
            // Reached only for field numbers the switch does not handle; the packet is still
            // created so that a message made solely of unknown fields yields an instance, then the
            // field's payload is skipped whatever its wire type.
            if (x == null)
            {
                x = new GCAbyssalEnterStageAnsPacket();
                ProtoReader.NoteObject(x, source);
            }
            source.SkipField();
        }
        // Guarantees a non-null result even for a zero-length message, so callers never need to
        // null-check the return value.
        if (x == null)
        {
            x = new GCAbyssalEnterStageAnsPacket();
            ProtoReader.NoteObject(x, source);
        }
        return x;
    }

    /// <summary>
    /// Encodes the finish-stage request in field-number order; fields at their default value are
    /// left off the wire and the reader then leaves the matching property untouched.
    /// </summary>
    private static void Write(CGAbyssalFinishStageReqPacket x, ProtoWriter dest)
    {
        // Only the exact type is accepted; a derived instance throws through
        // ThrowUnexpectedSubtype instead of being written with its base-class fields only.
        if (x.GetType() != typeof(CGAbyssalFinishStageReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGAbyssalFinishStageReqPacket), x.GetType());
        }
        // A null list writes nothing, and so does an empty one; each id gets its own field-1
        // header as an unpacked varint, which the matching Read accepts alongside the packed form.
        List<long> breakInEnemyIdList = x.BreakInEnemyIdList;
        if (breakInEnemyIdList != null)
        {
            using (List<long>.Enumerator enumerator = breakInEnemyIdList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    long num = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(num, dest);
                }
            }
        }
        // Only true is written, so false never appears on the wire.
        bool isCheat = x.IsCheat;
        if (isCheat)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isCheat, dest);
        }
        SytaVia.StageFinishReason stageFinishReason = x.StageFinishReason;
        // GIVE_UP is treated as the default and omitted; a receiver then keeps whatever
        // StageFinishReason its packet already holds.
        if (stageFinishReason != SytaVia.StageFinishReason.GIVE_UP)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)stageFinishReason, dest);
        }
    }

    /// <summary>
    /// Decodes the finish-stage request with the same lazy creation, merge and skip rules as the
    /// other Read overloads.
    /// </summary>
    private static CGAbyssalFinishStageReqPacket Read(CGAbyssalFinishStageReqPacket x, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
            {
                if (x == null)
                {
                    x = new CGAbyssalFinishStageReqPacket();
                    ProtoReader.NoteObject(x, source);
                }
                List<long> list;
                List<long> orig_c = list = x.BreakInEnemyIdList;
                if (list == null)
                {
                    list = new List<long>();
                }
                // Repeated scalars may arrive unpacked, each varint with its own header, or
                // packed, one length-delimited block of varints; the wire type of the first header
                // decides which branch reads them.
                if (source.WireType != WireType.String)
                {
                    int num = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadInt64());
                    }
                    while (source.TryReadFieldHeader(num));
                }
                else
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // HasSubValue returns true while bytes remain in the packed block, so every
                    // varint in it is appended; an empty block adds nothing.
                    while (ProtoReader.HasSubValue(WireType.Variant, source))
                    {
                        list.Add(source.ReadInt64());
                    }
                    ProtoReader.EndSubItem(token, source);
                }
                List<long> value = list;
                // Assigns the list back only when it was newly allocated, as in the other list
                // fields.
                orig_c = ((orig_c == value) ? null : value);
                if (orig_c != null)
                {
                    x.BreakInEnemyIdList = value;
                }
                continue;
            }
            case 2:
            {
                if (x == null)
                {
                    x = new CGAbyssalFinishStageReqPacket();
                    ProtoReader.NoteObject(x, source);
                }
                bool value2 = source.ReadBoolean();
                x.IsCheat = value2;
                continue;
            }
            case 3:
            {
                if (x == null)
                {
                    x = new CGAbyssalFinishStageReqPacket();
                    ProtoReader.NoteObject(x, source);
                }
                // The enum is cast unchecked from the wire integer.
                SytaVia.StageFinishReason value3 = (SytaVia.StageFinishReason)source.ReadInt32();
                x.StageFinishReason = value3;
                continue;
            }
            }
            if (x == null)
            {
                x = new CGAbyssalFinishStageReqPacket();
                ProtoReader.NoteObject(x, source);
            }
            source.SkipField();
        }
        if (x == null)
        {
            x = new CGAbyssalFinishStageReqPacket();
            ProtoReader.NoteObject(x, source);
        }
        return x;
    }

    /// <summary>
    /// Writes the finish-stage answer, leaving out zero ints, a SUCCESS error code and a false
    /// FirstReward.
    /// </summary>
    private static void Write(GCAbyssalFinishStageAnsPacket x, ProtoWriter dest)
    {
        if (x.GetType() != typeof(GCAbyssalFinishStageAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCAbyssalFinishStageAnsPacket), x.GetType());
        }
        int curLevel = x.CurLevel;
        if (curLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(curLevel, dest);
        }
        int dailyId = x.DailyId;
        if (dailyId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(dailyId, dest);
        }
        SytaVia.ContentsErrorCode errorCode = x.ErrorCode;
        // SUCCESS is the value left off the wire, so a decoded packet whose field 3 is absent
        // keeps its previous ErrorCode.
        if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)errorCode, dest);
        }
        bool firstReward = x.FirstReward;
        // FirstReward is written only when true.
        if (firstReward)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(firstReward, dest);
        }
        int maxLevel = x.MaxLevel;
        if (maxLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(maxLevel, dest);
        }
    }

    /// <summary>
    /// Decodes the finish-stage answer; the five known fields are plain varints and anything else
    /// is skipped.
    /// </summary>
    private static GCAbyssalFinishStageAnsPacket Read(GCAbyssalFinishStageAnsPacket x, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
            {
                if (x == null)
                {
                    x = new GCAbyssalFinishStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                int value = source.ReadInt32();
                x.CurLevel = value;
                continue;
            }
            case 2:
            {
                if (x == null)
                {
                    x = new GCAbyssalFinishStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                int value = source.ReadInt32();
                x.DailyId = value;
                continue;
            }
            case 3:
            {
                if (x == null)
                {
                    x = new GCAbyssalFinishStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                // Unchecked enum cast, like the other error-code fields.
                SytaVia.ContentsErrorCode value2 = (SytaVia.ContentsErrorCode)source.ReadInt32();
                x.ErrorCode = value2;
                continue;
            }
            case 4:
            {
                if (x == null)
                {
                    x = new GCAbyssalFinishStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                bool value3 = source.ReadBoolean();
                x.FirstReward = value3;
                continue;
            }
            case 5:
            {
                if (x == null)
                {
                    x = new GCAbyssalFinishStageAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                int value = source.ReadInt32();
                x.MaxLevel = value;
                continue;
            }
            }
            if (x == null)
            {
                x = new GCAbyssalFinishStageAnsPacket();
                ProtoReader.NoteObject(x, source);
            }
            source.SkipField();
        }
        if (x == null)
        {
            x = new GCAbyssalFinishStageAnsPacket();
            ProtoReader.NoteObject(x, source);
        }
        return x;
    }

    /// <summary>
    /// The info request carries no fields, so the only work is the exact-type check; a valid
    /// instance produces an empty message.
    /// </summary>
    private static void Write(CGAbyssalInfoReqPacket x, ProtoWriter dest)
    {
        if (x.GetType() != typeof(CGAbyssalInfoReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGAbyssalInfoReqPacket), x.GetType());
        }
    }

    /// <summary>
    /// With no known fields, every header found is skipped, so any payload decodes to a bare
    /// instance.
    /// </summary>
    private static CGAbyssalInfoReqPacket Read(CGAbyssalInfoReqPacket x, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (x == null)
            {
                x = new CGAbyssalInfoReqPacket();
                ProtoReader.NoteObject(x, source);
            }
            source.SkipField();
        }
        if (x == null)
        {
            x = new CGAbyssalInfoReqPacket();
            ProtoReader.NoteObject(x, source);
        }
        return x;
    }

    /// <summary>
    /// Writes the info answer; fields 1 to 9 go out in ascending order, with DeadNpcIdList unpacked
    /// and NextResetTime always present.
    /// </summary>
    private static void Write(GCAbyssalInfoAnsPacket x, ProtoWriter dest)
    {
        if (x.GetType() != typeof(GCAbyssalInfoAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCAbyssalInfoAnsPacket), x.GetType());
        }
        int curLevel = x.CurLevel;
        if (curLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(curLevel, dest);
        }
        int dailyId = x.DailyId;
        if (dailyId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(dailyId, dest);
        }
        // Each dead NPC id gets its own field-3 header; a null or empty list adds nothing.
        List<long> deadNpcIdList = x.DeadNpcIdList;
        if (deadNpcIdList != null)
        {
            using (List<long>.Enumerator enumerator = deadNpcIdList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    long num = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(num, dest);
                }
            }
        }
        SytaVia.ContentsErrorCode errorCode = x.ErrorCode;
        if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)errorCode, dest);
        }
        int maxLevel = x.MaxLevel;
        if (maxLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(maxLevel, dest);
        }
        int mopUpCount = x.MopUpCount;
        if (mopUpCount != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(mopUpCount, dest);
        }
        // Unlike the other fields, the date is written even when it holds DateTime's default
        // value, as a length-delimited sub-message built by BclHelpers.
        DateTime nextResetTime = x.NextResetTime;
        ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
        BclHelpers.WriteDateTime(nextResetTime, dest);
        int resetMopUpCount = x.ResetMopUpCount;
        if (resetMopUpCount != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(resetMopUpCount, dest);
        }
        // SetId is a short written with WriteInt16 and read back with ReadInt16; zero is omitted.
        short setId = x.SetId;
        if (setId != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt16(setId, dest);
        }
    }

    /// <summary>
    /// Decodes the info answer, accepting DeadNpcIdList in packed or unpacked form and reading the
    /// date through BclHelpers.
    /// </summary>
    private static GCAbyssalInfoAnsPacket Read(GCAbyssalInfoAnsPacket x, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
            {
                if (x == null)
                {
                    x = new GCAbyssalInfoAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                int value = source.ReadInt32();
                x.CurLevel = value;
                continue;
            }
            case 2:
            {
                if (x == null)
                {
                    x = new GCAbyssalInfoAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                int value = source.ReadInt32();
                x.DailyId = value;
                continue;
            }
            case 3:
            {
                if (x == null)
                {
                    x = new GCAbyssalInfoAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                List<long> list;
                List<long> orig_c = list = x.DeadNpcIdList;
                if (list == null)
                {
                    list = new List<long>();
                }
                // Field 3 follows the same packed-or-unpacked rule as the id list in the
                // finish-stage request.
                if (source.WireType != WireType.String)
                {
                    int num = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadInt64());
                    }
                    while (source.TryReadFieldHeader(num));
                }
                else
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    while (ProtoReader.HasSubValue(WireType.Variant, source))
                    {
                        list.Add(source.ReadInt64());
                    }
                    ProtoReader.EndSubItem(token, source);
                }
                List<long> value2 = list;
                // The setter runs only when a new list was allocated; an existing DeadNpcIdList is
                // extended in place.
                orig_c = ((orig_c == value2) ? null : value2);
                if (orig_c != null)
                {
                    x.DeadNpcIdList = value2;
                }
                continue;
            }
            case 4:
            {
                if (x == null)
                {
                    x = new GCAbyssalInfoAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                SytaVia.ContentsErrorCode value3 = (SytaVia.ContentsErrorCode)source.ReadInt32();
                x.ErrorCode = value3;
                continue;
            }
            case 5:
            {
                if (x == null)
                {
                    x = new GCAbyssalInfoAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                int value = source.ReadInt32();
                x.MaxLevel = value;
                continue;
            }
            case 6:
            {
                if (x == null)
                {
                    x = new GCAbyssalInfoAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                int value = source.ReadInt32();
                x.MopUpCount = value;
                continue;
            }
            case 7:
            {
                if (x == null)
                {
                    x = new GCAbyssalInfoAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                // BclHelpers reads the length-delimited date block written by the matching Write.
                DateTime value4 = BclHelpers.ReadDateTime(source);
                x.NextResetTime = value4;
                continue;
            }
            case 8:
            {
                if (x == null)
                {
                    x = new GCAbyssalInfoAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                int value = source.ReadInt32();
                x.ResetMopUpCount = value;
                continue;
            }
            case 9:
            {
                if (x == null)
                {
                    x = new GCAbyssalInfoAnsPacket();
                    ProtoReader.NoteObject(x, source);
                }
                // ReadInt16 is used so the value matches the short property.
                short value5 = source.ReadInt16();
                x.SetId = value5;
                continue;
            }
            }
            if (x == null)
            {
                x = new GCAbyssalInfoAnsPacket();
                ProtoReader.NoteObject(x, source);
            }
            source.SkipField();
        }
        if (x == null)
        {
            x = new GCAbyssalInfoAnsPacket();
            ProtoReader.NoteObject(x, source);
        }
        return x;
    }

    /// <summary>
    /// Writes the mop-up request, whose only field is Free.
    /// </summary>
    private static void Write(CGAbyssalMopUpReqPacket x, ProtoWriter dest)
    {
        if (x.GetType() != typeof(CGAbyssalMopUpReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGAbyssalMopUpReqPacket), x.GetType());
        }
        // Free is emitted only when true; false produces an empty message.
        bool free = x.Free;
        if (free)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(free, dest);
        }
    }
}
