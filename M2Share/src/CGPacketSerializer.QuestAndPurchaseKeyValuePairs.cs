public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Maps each type this model handles to the integer key that GetKeyImpl hands back to the
    /// TypeModel base. Lookups match the exact Type, so any type not in the dictionary gets -1.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<System.Type, int> knownTypes;
    /// <summary>
    /// Rebuilds one dictionary entry from a nested message. Field 1 is the int key, field 2 is the
    /// QuestAccumulateData value, and any other field number is skipped. The incoming pair seeds
    /// both parts, so a field missing from the stream leaves the caller's key or value in place.
    /// For example, an entry that carries only field 1 with 9 returns (9, value.Value).
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<int, SytaVia.QuestAccumulateData> Read(
      System.Collections.Generic.KeyValuePair<int, SytaVia.QuestAccumulateData> value,
      ProtoBuf.ProtoReader source)
    {
        int num = value.Key;
        SytaVia.QuestAccumulateData accumulateData1 = value.Value;
        // ReadFieldHeader returns 0 when the current message or its length-limited region ends,
        // and that stops the loop. Fields that repeat overwrite the locals, so the last occurrence
        // of each field wins.
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    num = source.ReadInt32();
                    continue;
                case 2:
                    SytaVia.QuestAccumulateData accumulateData2 = accumulateData1;
                    // StartSubItem limits the reader to the nested value's length-prefixed bytes.
                    // The token must be passed back to EndSubItem, which restores the outer limit.
                    // Without this pair, reading the nested message would run on past the entry's
                    // bytes.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The current value goes to the nested reader, which can fill that instance
                    // instead of starting from nothing.
                    SytaVia.QuestAccumulateData accumulateData3 = CGPacketSerializer.Read(accumulateData2, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // If the nested reader returns null, the value read so far is kept rather than
                    // cleared.
                    accumulateData1 = accumulateData3 ?? accumulateData1;
                    continue;
                default:
                    // SkipField consumes the body of an unrecognised field so that the next
                    // ReadFieldHeader lands on a real header. Leaving the body unread would
                    // misalign every later read.
                    source.SkipField();
                    continue;
            }
        }
        // KeyValuePair cannot be changed in place, so a new pair is built from the locals and
        // returned. Reassigning the parameter does not affect the caller's copy.
        value = new System.Collections.Generic.KeyValuePair<int, SytaVia.QuestAccumulateData>(num, accumulateData1);
        return value;
    }

    /// <summary>
    /// Encodes a QuestMissionData entry. The key always goes out as varint field 1, even when it is
    /// 0, and the value goes out as length-delimited field 2.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<int, SytaVia.QuestMissionData> value, ProtoBuf.ProtoWriter dest)
    {
        int key = value.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(key, dest);
        SytaVia.QuestMissionData val = value.Value;
        // A null value writes nothing for field 2, so the entry holds only the key. The matching
        // Read then keeps whatever value it was seeded with.
        if ((object)val == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        // StartSubItem and EndSubItem bracket the nested write so the length prefix required by
        // the String wire type in the header can be produced around the value's bytes.
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)val, dest);
        CGPacketSerializer.Write(val, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }

    /// <summary>
    /// Reads a QuestMissionData entry in the same way as the QuestAccumulateData reader above. It
    /// is seeded from the incoming pair, field 1 is the key, field 2 is the nested value, and other
    /// fields are skipped.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<int, SytaVia.QuestMissionData> Read(
      System.Collections.Generic.KeyValuePair<int, SytaVia.QuestMissionData> value,
      ProtoBuf.ProtoReader source)
    {
        int num = value.Key;
        SytaVia.QuestMissionData questMissionData1 = value.Value;
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    num = source.ReadInt32();
                    continue;
                case 2:
                    SytaVia.QuestMissionData questMissionData2 = questMissionData1;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    SytaVia.QuestMissionData questMissionData3 = CGPacketSerializer.Read(questMissionData2, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // A null result from the nested reader keeps the earlier value.
                    questMissionData1 = questMissionData3 ?? questMissionData1;
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<int, SytaVia.QuestMissionData>(num, questMissionData1);
        return value;
    }

    /// <summary>
    /// Encodes a ChangeCostPurchase entry with the same layout as the QuestMissionData entry. For
    /// example, key 3 with a null value produces only the field 1 header followed by varint 3.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<int, SytaVia.ChangeCostPurchase> value, ProtoBuf.ProtoWriter dest)
    {
        int key = value.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(key, dest);
        SytaVia.ChangeCostPurchase val = value.Value;
        if ((object)val == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)val, dest);
        CGPacketSerializer.Write(val, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }

    /// <summary>
    /// Decodes a ChangeCostPurchase entry. When field 2 is absent, the value is whatever the
    /// incoming pair held, which is null for a default pair.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<int, SytaVia.ChangeCostPurchase> Read(
      System.Collections.Generic.KeyValuePair<int, SytaVia.ChangeCostPurchase> value,
      ProtoBuf.ProtoReader source)
    {
        int num = value.Key;
        SytaVia.ChangeCostPurchase changeCostPurchase1 = value.Value;
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    num = source.ReadInt32();
                    continue;
                case 2:
                    SytaVia.ChangeCostPurchase changeCostPurchase2 = changeCostPurchase1;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    SytaVia.ChangeCostPurchase changeCostPurchase3 = CGPacketSerializer.Read(changeCostPurchase2, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // Keeps the previous value when the nested read yields null.
                    changeCostPurchase1 = changeCostPurchase3 ?? changeCostPurchase1;
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<int, SytaVia.ChangeCostPurchase>(num, changeCostPurchase1);
        return value;
    }

    /// <summary>
    /// Encodes a FirstPaymentPurchase entry: the int key is always written as field 1, and the
    /// value is written as nested field 2 only when it is non-null.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<int, SytaVia.FirstPaymentPurchase> value, ProtoBuf.ProtoWriter dest)
    {
        int key = value.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(key, dest);
        SytaVia.FirstPaymentPurchase val = value.Value;
        if ((object)val == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)val, dest);
        CGPacketSerializer.Write(val, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }

    /// <summary>
    /// Decodes a FirstPaymentPurchase entry. Keys and values absent from the stream keep the values
    /// of the incoming pair.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<int, SytaVia.FirstPaymentPurchase> Read(
      System.Collections.Generic.KeyValuePair<int, SytaVia.FirstPaymentPurchase> value,
      ProtoBuf.ProtoReader source)
    {
        int num = value.Key;
        SytaVia.FirstPaymentPurchase firstPaymentPurchase1 = value.Value;
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    num = source.ReadInt32();
                    continue;
                case 2:
                    SytaVia.FirstPaymentPurchase firstPaymentPurchase2 = firstPaymentPurchase1;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    SytaVia.FirstPaymentPurchase firstPaymentPurchase3 = CGPacketSerializer.Read(firstPaymentPurchase2, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    firstPaymentPurchase1 = firstPaymentPurchase3 ?? firstPaymentPurchase1;
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<int, SytaVia.FirstPaymentPurchase>(num, firstPaymentPurchase1);
        return value;
    }

    /// <summary>
    /// Encodes an entry with a long key and a DateTime value. The key uses WriteInt64 as field 1.
    /// DateTime is a value type, so there is no null check, and field 2 is always emitted, even for
    /// default(DateTime).
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<long, System.DateTime> value, ProtoBuf.ProtoWriter dest)
    {
        long key = value.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(key, dest);
        System.DateTime dateTime = value.Value;
        // The header declares a length-delimited field, and BclHelpers.WriteDateTime supplies the
        // matching encoded body.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.BclHelpers.WriteDateTime(dateTime, dest);
    }

    /// <summary>
    /// Decodes a long/DateTime entry. ReadInt64 fills the key and BclHelpers.ReadDateTime fills the
    /// value. If field 2 is missing, value.Value is returned unchanged.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<long, System.DateTime> Read(
      System.Collections.Generic.KeyValuePair<long, System.DateTime> value,
      ProtoBuf.ProtoReader source)
    {
        long num = value.Key;
        System.DateTime dateTime = value.Value;
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    num = source.ReadInt64();
                    continue;
                case 2:
                    dateTime = ProtoBuf.BclHelpers.ReadDateTime(source);
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<long, System.DateTime>(num, dateTime);
        return value;
    }

    /// <summary>
    /// Writes the enum as varint field 1 holding its int value. Negative values take ten bytes, as
    /// protobuf encodes any negative int32.
    /// </summary>
    private static void Write(SytaVia.RefusePartyPvpInviteType value, ProtoBuf.ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Reads a varint without consuming a field header, so the reader must already be positioned on
    /// the value. The value parameter is not used. The cast does no range check, so a number that
    /// names no member still comes back typed, for example 99 becomes (RefusePartyPvpInviteType)99.
    /// </summary>
    private static SytaVia.RefusePartyPvpInviteType Read(
      SytaVia.RefusePartyPvpInviteType value,
      ProtoBuf.ProtoReader source)
    {
        return (SytaVia.RefusePartyPvpInviteType)source.ReadInt32();
    }

    /// <summary>
    /// Encodes an entry keyed by ResetTimeCountType. The key is cast to int and written as varint
    /// field 1, and the DateTime is always written as field 2.
    /// </summary>
    private static void Write(
      System.Collections.Generic.KeyValuePair<SytaVia.ResetTimeCountType, System.DateTime> value,
      ProtoBuf.ProtoWriter dest)
    {
        SytaVia.ResetTimeCountType key = value.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)key, dest);
        System.DateTime dateTime = value.Value;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.BclHelpers.WriteDateTime(dateTime, dest);
    }

    /// <summary>
    /// Decodes the ResetTimeCountType/DateTime entry. Fields that are absent keep the key and value
    /// passed in.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<SytaVia.ResetTimeCountType, System.DateTime> Read(
      System.Collections.Generic.KeyValuePair<SytaVia.ResetTimeCountType, System.DateTime> value,
      ProtoBuf.ProtoReader source)
    {
        SytaVia.ResetTimeCountType key = value.Key;
        System.DateTime dateTime = value.Value;
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    // The int is cast to the enum without validation, so unknown numbers pass
                    // through unchanged.
                    key = (SytaVia.ResetTimeCountType)source.ReadInt32();
                    continue;
                case 2:
                    dateTime = ProtoBuf.BclHelpers.ReadDateTime(source);
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<SytaVia.ResetTimeCountType, System.DateTime>(key, dateTime);
        return value;
    }

    /// <summary>
    /// Writes RealTimeBattleKind as varint field 1 of its int value, in the same way as the other
    /// enum writers.
    /// </summary>
    private static void Write(SytaVia.RealTimeBattleKind value, ProtoBuf.ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the next int32 cast to RealTimeBattleKind. No header is read and there is no range
    /// check.
    /// </summary>
    private static SytaVia.RealTimeBattleKind Read(
      SytaVia.RealTimeBattleKind value,
      ProtoBuf.ProtoReader source)
    {
        return (SytaVia.RealTimeBattleKind)source.ReadInt32();
    }

    /// <summary>
    /// Encodes an entry that maps a BingoRewardType to an int. Both fields are varints and both are
    /// always written, including zeros. For example, a key whose int value is 2 with a count of 50
    /// writes field 1 = 2 and then field 2 = 50.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<SytaVia.BingoRewardType, int> value, ProtoBuf.ProtoWriter dest)
    {
        SytaVia.BingoRewardType key = value.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)key, dest);
        int num = value.Value;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }

    /// <summary>
    /// Decodes that entry from the seeds in the incoming pair. A missing field 2 keeps value.Value,
    /// which is 0 for a default pair.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<SytaVia.BingoRewardType, int> Read(
      System.Collections.Generic.KeyValuePair<SytaVia.BingoRewardType, int> value,
      ProtoBuf.ProtoReader source)
    {
        SytaVia.BingoRewardType key = value.Key;
        int num = value.Value;
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    key = (SytaVia.BingoRewardType)source.ReadInt32();
                    continue;
                case 2:
                    num = source.ReadInt32();
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<SytaVia.BingoRewardType, int>(key, num);
        return value;
    }

    /// <summary>
    /// Encodes an entry whose value is QuestData. The value is passed to the writer for
    /// SimpleQuestData, so the nested body has that writer's field layout.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<int, SytaVia.QuestData> value, ProtoBuf.ProtoWriter dest)
    {
        int key = value.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(key, dest);
        SytaVia.QuestData val1 = value.Value;
        if ((object)val1 == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)val1, dest);
        // The cast selects the SimpleQuestData overload of Write.
        CGPacketSerializer.Write((SytaVia.SimpleQuestData)val1, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }

    /// <summary>
    /// Decodes an int/QuestData entry. Field 1 is the key and field 2 is the nested value. Other
    /// fields are skipped.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<int, SytaVia.QuestData> Read(
      System.Collections.Generic.KeyValuePair<int, SytaVia.QuestData> value,
      ProtoBuf.ProtoReader source)
    {
        int num = value.Key;
        SytaVia.QuestData questData1 = value.Value;
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    num = source.ReadInt32();
                    continue;
                case 2:
                    SytaVia.QuestData questData2 = questData1;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The current value goes through the SimpleQuestData reader, and the result is
                    // converted back to QuestData before the null check below.
                    SytaVia.QuestData questData3 = (SytaVia.QuestData)CGPacketSerializer.Read((SytaVia.SimpleQuestData)questData2, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    questData1 = questData3 ?? questData1;
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<int, SytaVia.QuestData>(num, questData1);
        return value;
    }

    /// <summary>
    /// Encodes an entry whose key and value are both GuildWarInfoData nested messages. Each is
    /// written only when non-null, so an entry with both parts null produces no bytes at all.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<SytaVia.GuildWarInfoData, SytaVia.GuildWarInfoData> value, ProtoBuf.ProtoWriter dest)
    {
        if ((object)value.Key != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)value.Key, dest);
            CGPacketSerializer.Write(value.Key, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        SytaVia.GuildWarInfoData val = value.Value;
        if ((object)val == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoWriter.StartSubItem((object)val, dest);
        CGPacketSerializer.Write(val, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token1, dest);
    }

    /// <summary>
    /// Decodes a GuildWarInfoData/GuildWarInfoData entry. Field 1 fills the key and field 2 fills
    /// the value, each as a bounded sub-item seeded from the incoming pair.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<SytaVia.GuildWarInfoData, SytaVia.GuildWarInfoData> Read(
      System.Collections.Generic.KeyValuePair<SytaVia.GuildWarInfoData, SytaVia.GuildWarInfoData> value,
      ProtoBuf.ProtoReader source)
    {
        SytaVia.GuildWarInfoData guildWarInfoData1 = value.Key;
        SytaVia.GuildWarInfoData guildWarInfoData2 = value.Value;
        while (source.ReadFieldHeader() > 0)
        {
            // One token variable serves both cases, because each sub-item is opened and closed
            // inside its own case before the next header is read.
            ProtoBuf.SubItemToken token1;
            switch (source.FieldNumber)
            {
                case 1:
                    SytaVia.GuildWarInfoData guildWarInfoData3 = guildWarInfoData1;
                    token1 = ProtoBuf.ProtoReader.StartSubItem(source);
                    SytaVia.GuildWarInfoData guildWarInfoData4 = CGPacketSerializer.Read(guildWarInfoData3, source);
                    ProtoBuf.ProtoReader.EndSubItem(token1, source);
                    // A null result keeps the earlier key.
                    guildWarInfoData1 = guildWarInfoData4 ?? guildWarInfoData1;
                    continue;
                case 2:
                    SytaVia.GuildWarInfoData guildWarInfoData5 = guildWarInfoData2;
                    token1 = ProtoBuf.ProtoReader.StartSubItem(source);
                    SytaVia.GuildWarInfoData guildWarInfoData6 = CGPacketSerializer.Read(guildWarInfoData5, source);
                    ProtoBuf.ProtoReader.EndSubItem(token1, source);
                    // A null result keeps the earlier value.
                    guildWarInfoData2 = guildWarInfoData6 ?? guildWarInfoData2;
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<SytaVia.GuildWarInfoData, SytaVia.GuildWarInfoData>(guildWarInfoData1, guildWarInfoData2);
        return value;
    }

    /// <summary>
    /// Encodes an int/ContentsGuide entry: the key is always written as field 1, and the value is
    /// written as nested field 2 only when non-null.
    /// </summary>
    private static void Write(System.Collections.Generic.KeyValuePair<int, SytaVia.ContentsGuide> value, ProtoBuf.ProtoWriter dest)
    {
        int key = value.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(key, dest);
        SytaVia.ContentsGuide val = value.Value;
        if ((object)val == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)val, dest);
        CGPacketSerializer.Write(val, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }

    /// <summary>
    /// Decodes an int/ContentsGuide entry. Values absent from the stream keep the incoming pair's
    /// parts.
    /// </summary>
    private static System.Collections.Generic.KeyValuePair<int, SytaVia.ContentsGuide> Read(
      System.Collections.Generic.KeyValuePair<int, SytaVia.ContentsGuide> value,
      ProtoBuf.ProtoReader source)
    {
        int num = value.Key;
        SytaVia.ContentsGuide contentsGuide1 = value.Value;
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    num = source.ReadInt32();
                    continue;
                case 2:
                    SytaVia.ContentsGuide contentsGuide2 = contentsGuide1;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    SytaVia.ContentsGuide contentsGuide3 = CGPacketSerializer.Read(contentsGuide2, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    contentsGuide1 = contentsGuide3 ?? contentsGuide1;
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }
        value = new System.Collections.Generic.KeyValuePair<int, SytaVia.ContentsGuide>(num, contentsGuide1);
        return value;
    }

    /// <summary>
    /// Writes GuildNpcContentsType as varint field 1 of its int value.
    /// </summary>
    private static void Write(SytaVia.GuildNpcContentsType value, ProtoBuf.ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the next int32 cast to GuildNpcContentsType. No header is read and no range check is
    /// made.
    /// </summary>
    private static SytaVia.GuildNpcContentsType Read(
      SytaVia.GuildNpcContentsType value,
      ProtoBuf.ProtoReader source)
    {
        return (SytaVia.GuildNpcContentsType)source.ReadInt32();
    }

    /// <summary>
    /// Writes the two stats as varints and omits any stat equal to 0. For example, ATK 0 with DEF 7
    /// writes only field 2 = 7, and both zero writes nothing.
    /// </summary>
    private static void Write(SytaVia.SharedBonusStat value, ProtoBuf.ProtoWriter dest)
    {
        int atk = value.ATK;
        if (atk != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(atk, dest);
        }
        int def = value.DEF;
        // Returning here when DEF is 0 skips field 2 entirely.
        if (def == 0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(def, dest);
    }

    /// <summary>
    /// Reads the stats into the instance passed in. A field absent from the stream keeps what that
    /// instance held, so a zero that the writer omitted reads back as the target's current value,
    /// which is 0 for a fresh default.
    /// </summary>
    private static SytaVia.SharedBonusStat Read(SytaVia.SharedBonusStat value, ProtoBuf.ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    value.ATK = source.ReadInt32();
                    continue;
                case 2:
                    value.DEF = source.ReadInt32();
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }
        return value;
    }

    private static void Write(SytaVia.StageFinishRewardType value, ProtoBuf.ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
    }

    private static SytaVia.StageFinishRewardType Read(
      SytaVia.StageFinishRewardType value,
      ProtoBuf.ProtoReader source)
    {
        // Casts the next int32 to StageFinishRewardType without reading a header or checking the
        // range.
        return (SytaVia.StageFinishRewardType)source.ReadInt32();
    }

    private static void Write(SytaVia.InstageBuffTarget value, ProtoBuf.ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
    }

    private static SytaVia.InstageBuffTarget Read(
      SytaVia.InstageBuffTarget value,
      ProtoBuf.ProtoReader source)
    {
        // Casts the next int32 to InstageBuffTarget without reading a header or checking the
        // range.
        return (SytaVia.InstageBuffTarget)source.ReadInt32();
    }

    /// <summary>
    /// Returns the key stored for the type, or -1 when the type is not in knownTypes; the TypeModel
    /// base takes -1 to mean the type is not handled by this model.
    /// </summary>
    protected override int GetKeyImpl(System.Type type)
    {
        int num;
        return CGPacketSerializer.knownTypes.TryGetValue(type, out num) ? num : -1;
    }

    /// <summary>
    /// Returning false means DateTime.Kind is not included in the encoded form, so Kind is not
    /// carried through a round trip of the BclHelpers date calls above.
    /// </summary>
    protected override bool SerializeDateTimeKind()
    {
        return false;
    }
}
