/*
 * Converts a set of game records to and from the protobuf wire format, with a static Write and
 * Read pair per record type on a TypeModel subclass. Each Write emits fields in ascending
 * field-number order. It omits any field whose value is zero, default or null, except CreateTime
 * in CreatePlayerCharacterInfo, which is always written. Each Read loops over field headers and
 * creates the target object only when it first needs it. It assigns known fields and skips unknown
 * ones, so it can fill a fresh instance or merge into one passed in. Repeated integer fields are
 * written unpacked but read in packed or unpacked form, and their arrays grow by appending.
 * GuildWorldBossData nests a SimplePcData as a length-delimited sub-message through the matching
 * overloads.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;




public sealed partial class CGPacketSerializer : TypeModel {
    /// <summary>
    /// Rebuilds a PlunderInfo from field 1 Amount, 2 BuildingCategory, 3 ItemCategory and 4 ItemId,
    /// each a 32-bit varint. When obj is non-null, the fields found are written onto it, and fields
    /// absent from the stream keep their existing values; that is how merging works.
    /// </summary>
    static SytaVia.PlunderInfo Read(SytaVia.PlunderInfo obj, ProtoReader reader) {
        int fieldNumber;
        // ReadFieldHeader yields 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop. A field number may appear more than once, and for these scalar fields the
        // last occurrence wins.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) { // inline of field
                case 1:
                    if (obj == null) {
						// The instance is created lazily and registered with the reader through
						// NoteObject as soon as it exists, before any field is set. The same block
						// recurs in every case so that whichever field comes first creates it.
						SytaVia.PlunderInfo o = new SytaVia.PlunderInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.Amount = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null) {
						SytaVia.PlunderInfo o = new SytaVia.PlunderInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    // The cast does no range check, so an integer with no matching
                    // BuildingCategory member is stored as is; for example, 99 becomes
                    // (BuildingCategory)99.
                    obj.BuildingCategory = (SytaVia.BuildingCategory)reader.ReadInt32();
                    continue;
                case 3:
                    if (obj == null) {
						SytaVia.PlunderInfo o = new SytaVia.PlunderInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.ItemCategory = (SytaVia.ItemCategory)reader.ReadInt32();
                    continue;
                case 4:
                    if (obj == null) {
						SytaVia.PlunderInfo o = new SytaVia.PlunderInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.ItemId = reader.ReadInt32();
                    continue;
            }
            // Reached only for a field number the switch does not know. The object is still
            // created so that a message holding only unknown fields yields an instance.
            if (obj == null) {
				SytaVia.PlunderInfo o = new SytaVia.PlunderInfo(); ProtoReader.NoteObject(o, reader); obj = o;
            }
            // SkipField discards the field's payload according to its wire type, so extra fields
            // from a sender with a larger schema do not stop the read.
            reader.SkipField();
        }
        // An empty message never enters the loop body, so this guarantees a non-null result. With
        // obj null and empty input, a new PlunderInfo with all default fields is returned.
        if (obj == null) {
			SytaVia.PlunderInfo o = new SytaVia.PlunderInfo(); ProtoReader.NoteObject(o, reader); obj = o;
        }
        return obj;
    }

    /// <summary>
    /// Writes a TutorialRewardResultInfo as fields 1 Amount, 2 DbId, 3 ItemTableId and 4 Type. Read
    /// for the same type uses identical numbering, and changing a number on one side only breaks
    /// the round trip.
    /// </summary>
    static void Write(SytaVia.TutorialRewardResultInfo obj, ProtoWriter writer) {
        // Only the exact type is accepted. An instance of a derived class raises an exception
        // instead of being written with part of its data.
        if (obj.GetType() != typeof(SytaVia.TutorialRewardResultInfo)) ThrowUnexpectedSubtype(typeof(SytaVia.TutorialRewardResultInfo), obj.GetType());
        {
            int oValue = obj.Amount;
            // A zero value is left out entirely. When reading into an existing object, an omitted
            // zero therefore does not overwrite a non-zero value already there.
            if (oValue != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(oValue, writer);
            }
        }
        {
            long oValue = obj.DbId;
            if (oValue != default(long))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                // The 64-bit id is sent as a plain varint: small positive ids take few bytes,
                // while negative ones take ten.
                ProtoWriter.WriteInt64(oValue, writer);
            }
        }
        {
            int oValue = obj.ItemTableId;
            if (oValue != default(int))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(oValue, writer);
            }
        }
        {
            SytaVia.RewardType oValue = obj.Type;
            if (oValue != default(SytaVia.RewardType))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                // The enum travels as its underlying integer, and its zero member is never written
                // because it equals default.
                ProtoWriter.WriteInt32((int)oValue, writer);
            }
        }
    }
    /// <summary>
    /// Reads fields 1 to 4 with the same types Write uses: Int32 for Amount and ItemTableId, Int64
    /// for DbId, and an unchecked Int32 cast for Type.
    /// </summary>
    static SytaVia.TutorialRewardResultInfo Read(SytaVia.TutorialRewardResultInfo obj, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) { // inline of field
                case 1:
                    if (obj == null) {
						SytaVia.TutorialRewardResultInfo o = new SytaVia.TutorialRewardResultInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.Amount = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null) {
						SytaVia.TutorialRewardResultInfo o = new SytaVia.TutorialRewardResultInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    // DbId is read with ReadInt64 to match the 64-bit write in field 2.
                    obj.DbId = reader.ReadInt64();
                    continue;
                case 3:
                    if (obj == null) {
						SytaVia.TutorialRewardResultInfo o = new SytaVia.TutorialRewardResultInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.ItemTableId = reader.ReadInt32();
                    continue;
                case 4:
                    if (obj == null) {
						SytaVia.TutorialRewardResultInfo o = new SytaVia.TutorialRewardResultInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.Type = (SytaVia.RewardType)reader.ReadInt32();
                    continue;
            }
            if (obj == null) {
				SytaVia.TutorialRewardResultInfo o = new SytaVia.TutorialRewardResultInfo(); ProtoReader.NoteObject(o, reader); obj = o;
            }
            reader.SkipField();
        }
        if (obj == null) {
			SytaVia.TutorialRewardResultInfo o = new SytaVia.TutorialRewardResultInfo(); ProtoReader.NoteObject(o, reader); obj = o;
        }
        return obj;
    }

    /// <summary>
    /// Writes CreatePlayerCharacterInfo as CreateTime, Faction, GroupName, Ip, Machineid,
    /// MarketType, Name, PcId and VendorId, numbered 1 to 9 in that order.
    /// </summary>
    static void Write(SytaVia.CreatePlayerCharacterInfo obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(SytaVia.CreatePlayerCharacterInfo)) ThrowUnexpectedSubtype(typeof(SytaVia.CreatePlayerCharacterInfo), obj.GetType());
        { // non-nullable value-type
            DateTime oValue = obj.CreateTime;
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // BclHelpers encodes the DateTime as a small nested message, which is why the header
            // uses the length-delimited String wire type. Read decodes it with the matching
            // BclHelpers.ReadDateTime.
            BclHelpers.WriteDateTime(oValue, writer);
        }
        {
            SytaVia.Faction oValue = obj.Faction;
            if (oValue != default(SytaVia.Faction))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)oValue, writer);
            }
        }
        {
            string oValue = obj.GroupName;
			// Only null is omitted. An empty string is not null and is written as field 3 with
			// length zero. The same rule applies to Ip, Machineid, Name and VendorId below.
			if(oValue == null)
			{
			}
			else
			{
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(oValue, writer);
            }
        }
        {
            string oValue = obj.Ip;
			if(oValue == null)
			{
			}
			else
			{
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(oValue, writer);
            }
        }
        {
            string oValue = obj.Machineid;
			if(oValue == null)
			{
			}
			else
			{
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(oValue, writer);
            }
        }
        {
            // MarketType is a plain int, not an enum, and a zero value is omitted like the other
            // integers.
            int oValue = obj.MarketType;
            if (oValue != default(int))
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt32(oValue, writer);
            }
        }
        {
            string oValue = obj.Name;
			if(oValue == null)
			{
			}
			else
			{
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoWriter.WriteString(oValue, writer);
            }
        }
        {
            long oValue = obj.PcId;
            if (oValue != default(long))
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteInt64(oValue, writer);
            }
        }
        {
            string oValue = obj.VendorId;
			if(oValue == null)
			{
			}
			else
			{
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                ProtoWriter.WriteString(oValue, writer);
            }
        }
    }
    /// <summary>
    /// Reads CreatePlayerCharacterInfo fields 1 to 9 by the numbers Write uses. A record written
    /// with a null string simply lacks that field, so the property keeps whatever value the
    /// instance already holds.
    /// </summary>
    static SytaVia.CreatePlayerCharacterInfo Read(SytaVia.CreatePlayerCharacterInfo obj, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) { // inline of field
                case 1:
					if (obj == null) {
						SytaVia.CreatePlayerCharacterInfo o = new SytaVia.CreatePlayerCharacterInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    // Data from Write always carries field 1, but data lacking it still reads
                    // without error and leaves CreateTime as it was.
                    obj.CreateTime = BclHelpers.ReadDateTime(reader);
                    continue;
                case 2:
                    if (obj == null) {
						SytaVia.CreatePlayerCharacterInfo o = new SytaVia.CreatePlayerCharacterInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.Faction = (SytaVia.Faction)reader.ReadInt32();
                    continue;
                case 3:
					if (obj == null) {
						SytaVia.CreatePlayerCharacterInfo o = new SytaVia.CreatePlayerCharacterInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    {
                        string value = reader.ReadString();
                        // The null check means a null from ReadString never clears an existing
                        // value; only a real string, empty included, is assigned.
                        if (value != null)
                        {
                            obj.GroupName = value;
                        }
                    }
                    continue;
                case 4:
					if (obj == null) {
						SytaVia.CreatePlayerCharacterInfo o = new SytaVia.CreatePlayerCharacterInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    {
                        string value = reader.ReadString();
                        if (value != null)
                        {
                            obj.Ip = value;
                        }
                    }
                    continue;
                case 5:
					if (obj == null) {
						SytaVia.CreatePlayerCharacterInfo o = new SytaVia.CreatePlayerCharacterInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    {
                        string value = reader.ReadString();
                        if (value != null)
                        {
                            obj.Machineid = value;
                        }
                    }
                    continue;
                case 6:
                    if (obj == null) {
						SytaVia.CreatePlayerCharacterInfo o = new SytaVia.CreatePlayerCharacterInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    // MarketType is read as a plain Int32, matching field 6 in Write.
                    obj.MarketType = reader.ReadInt32();
                    continue;
                case 7:
					if (obj == null) {
						SytaVia.CreatePlayerCharacterInfo o = new SytaVia.CreatePlayerCharacterInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    {
                        string value = reader.ReadString();
                        if (value != null)
                        {
                            obj.Name = value;
                        }
                    }
                    continue;
                case 8:
                    if (obj == null) {
						SytaVia.CreatePlayerCharacterInfo o = new SytaVia.CreatePlayerCharacterInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.PcId = reader.ReadInt64();
                    continue;
                case 9:
					if (obj == null) {
						SytaVia.CreatePlayerCharacterInfo o = new SytaVia.CreatePlayerCharacterInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    {
                        string value = reader.ReadString();
                        if (value != null)
                        {
                            obj.VendorId = value;
                        }
                    }
                    continue;
            }
            if (obj == null) {
				SytaVia.CreatePlayerCharacterInfo o = new SytaVia.CreatePlayerCharacterInfo(); ProtoReader.NoteObject(o, reader); obj = o;
            }
            reader.SkipField();
        }
        if (obj == null) {
			SytaVia.CreatePlayerCharacterInfo o = new SytaVia.CreatePlayerCharacterInfo(); ProtoReader.NoteObject(o, reader); obj = o;
        }
        return obj;
    }

    /// <summary>
    /// Writes a ShopCondAccumulate as field 1 AccType, 2 Count, 3 ProductKey and 4 ShopType, all
    /// varints, with zero enums and zero integers omitted.
    /// </summary>
    static void Write(SytaVia.ShopCondAccumulate obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(SytaVia.ShopCondAccumulate)) ThrowUnexpectedSubtype(typeof(SytaVia.ShopCondAccumulate), obj.GetType());
        {
            SytaVia.AccumulateType oValue = obj.AccType;
            if (oValue != default(SytaVia.AccumulateType))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)oValue, writer);
            }
        }
        {
            int oValue = obj.Count;
            if (oValue != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(oValue, writer);
            }
        }
        {
            int oValue = obj.ProductKey;
            if (oValue != default(int))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(oValue, writer);
            }
        }
        {
            SytaVia.ShopType oValue = obj.ShopType;
            if (oValue != default(SytaVia.ShopType))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)oValue, writer);
            }
        }
    }
    /// <summary>
    /// Mirrors Write. A message holding only ShopType still yields an object whose AccType, Count
    /// and ProductKey keep their default or existing values.
    /// </summary>
    static SytaVia.ShopCondAccumulate Read(SytaVia.ShopCondAccumulate obj, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) { // inline of field
                case 1:
                    if (obj == null) {
						SytaVia.ShopCondAccumulate o = new SytaVia.ShopCondAccumulate(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.AccType = (SytaVia.AccumulateType)reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null) {
						SytaVia.ShopCondAccumulate o = new SytaVia.ShopCondAccumulate(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.Count = reader.ReadInt32();
                    continue;
                case 3:
                    if (obj == null) {
						SytaVia.ShopCondAccumulate o = new SytaVia.ShopCondAccumulate(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.ProductKey = reader.ReadInt32();
                    continue;
                case 4:
                    if (obj == null) {
						SytaVia.ShopCondAccumulate o = new SytaVia.ShopCondAccumulate(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.ShopType = (SytaVia.ShopType)reader.ReadInt32();
                    continue;
            }
            if (obj == null) {
				SytaVia.ShopCondAccumulate o = new SytaVia.ShopCondAccumulate(); ProtoReader.NoteObject(o, reader); obj = o;
            }
            reader.SkipField();
        }
        if (obj == null) {
			SytaVia.ShopCondAccumulate o = new SytaVia.ShopCondAccumulate(); ProtoReader.NoteObject(o, reader); obj = o;
        }
        return obj;
    }

    /// <summary>
    /// IncShopCondAccumulate puts ProductKey in field 2, whereas ShopCondAccumulate uses field 2
    /// for Count. Field numbers belong to each type, so ShopCondAccumulate data with Count 5 would
    /// read here as ProductKey 5.
    /// </summary>
    static void Write(SytaVia.IncShopCondAccumulate obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(SytaVia.IncShopCondAccumulate)) ThrowUnexpectedSubtype(typeof(SytaVia.IncShopCondAccumulate), obj.GetType());
        {
            SytaVia.AccumulateType oValue = obj.AccType;
            if (oValue != default(SytaVia.AccumulateType))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)oValue, writer);
            }
        }
        {
            int oValue = obj.ProductKey;
            if (oValue != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(oValue, writer);
            }
        }
    }
    /// <summary>
    /// Reads AccType from field 1 and ProductKey from field 2; a ShopCondAccumulate's fields 3 and
    /// 4 would fall to SkipField here.
    /// </summary>
    static SytaVia.IncShopCondAccumulate Read(SytaVia.IncShopCondAccumulate obj, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) { // inline of field
                case 1:
                    if (obj == null) {
						SytaVia.IncShopCondAccumulate o = new SytaVia.IncShopCondAccumulate(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.AccType = (SytaVia.AccumulateType)reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null) {
						SytaVia.IncShopCondAccumulate o = new SytaVia.IncShopCondAccumulate(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.ProductKey = reader.ReadInt32();
                    continue;
            }
            if (obj == null) {
				SytaVia.IncShopCondAccumulate o = new SytaVia.IncShopCondAccumulate(); ProtoReader.NoteObject(o, reader); obj = o;
            }
            reader.SkipField();
        }
        if (obj == null) {
			SytaVia.IncShopCondAccumulate o = new SytaVia.IncShopCondAccumulate(); ProtoReader.NoteObject(o, reader); obj = o;
        }
        return obj;
    }

    /// <summary>
    /// Writes PlunderAmountInfo with Amount in field 1 and ItemId in field 2. These are the same
    /// property names as PlunderInfo's fields 1 and 4, but at different numbers.
    /// </summary>
    static void Write(SytaVia.PlunderAmountInfo obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(SytaVia.PlunderAmountInfo)) ThrowUnexpectedSubtype(typeof(SytaVia.PlunderAmountInfo), obj.GetType());
        {
            int oValue = obj.Amount;
            if (oValue != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(oValue, writer);
            }
        }
        {
            int oValue = obj.ItemId;
            if (oValue != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(oValue, writer);
            }
        }
    }
    /// <summary>
    /// Reads Amount from field 1 and ItemId from field 2. Any other number, including PlunderInfo's
    /// fields 3 and 4, is skipped.
    /// </summary>
    static SytaVia.PlunderAmountInfo Read(SytaVia.PlunderAmountInfo obj, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) { // inline of field
                case 1:
                    if (obj == null) {
						SytaVia.PlunderAmountInfo o = new SytaVia.PlunderAmountInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.Amount = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null) {
						SytaVia.PlunderAmountInfo o = new SytaVia.PlunderAmountInfo(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    obj.ItemId = reader.ReadInt32();
                    continue;
            }
            if (obj == null) {
				SytaVia.PlunderAmountInfo o = new SytaVia.PlunderAmountInfo(); ProtoReader.NoteObject(o, reader); obj = o;
            }
            reader.SkipField();
        }
        if (obj == null) {
			SytaVia.PlunderAmountInfo o = new SytaVia.PlunderAmountInfo(); ProtoReader.NoteObject(o, reader); obj = o;
        }
        return obj;
    }

    /// <summary>
    /// Writes the four day and time arrays of WorldBossOpenTimeData as repeated fields 1 to 4. A
    /// null array and an empty array both write nothing, so they cannot be told apart after a round
    /// trip.
    /// </summary>
    static void Write(SytaVia.WorldBossOpenTimeData obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(SytaVia.WorldBossOpenTimeData)) ThrowUnexpectedSubtype(typeof(SytaVia.WorldBossOpenTimeData), obj.GetType());
        {
            // Each DayOfWeek is written as its integer, Sunday 0 through Saturday 6.
            System.DayOfWeek[] oValue = obj.CloseDate;
			if(oValue == null)
			{
			}
			else
			{
                // repeated
                for (int i = 0; i < oValue.Length; i++)
                {
                    // The field is unpacked: each element gets its own header, so {Monday, Friday}
                    // becomes two field-1 entries carrying 1 and 5. Elements are not checked
                    // against default, so Sunday is still written as 0.
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32((int)oValue[i], writer);
                }
            }
        }
        {
            int[] oValue = obj.CloseTime;
			if(oValue == null)
			{
			}
			else
			{
                // repeated
                for (int i = 0; i < oValue.Length; i++)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(oValue[i], writer);
                }
            }
        }
        {
            System.DayOfWeek[] oValue = obj.OpenDate;
			if(oValue == null)
			{
			}
			else
			{
                // repeated
                for (int i = 0; i < oValue.Length; i++)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    ProtoWriter.WriteInt32((int)oValue[i], writer);
                }
            }
        }
        {
            int[] oValue = obj.OpenTime;
			if(oValue == null)
			{
			}
			else
			{
                // repeated
                for (int i = 0; i < oValue.Length; i++)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(oValue[i], writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads WorldBossOpenTimeData, accepting each repeated field in the unpacked form Write
    /// produces or in packed form. What it reads is appended to any array the object already holds.
    /// </summary>
    static SytaVia.WorldBossOpenTimeData Read(SytaVia.WorldBossOpenTimeData obj, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) { // inline of field
                case 1:
                    if (obj == null) {
						SytaVia.WorldBossOpenTimeData o = new SytaVia.WorldBossOpenTimeData(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    {
                        System.DayOfWeek[] oldValue = obj.CloseDate, value;
                        List<System.DayOfWeek> list = new List<System.DayOfWeek>();
                        // A wire type other than String means unpacked varints. String means a
                        // packed block holding several varints under one length prefix.
                        if (reader.WireType != WireType.String) {
                            fieldNumber = reader.FieldNumber;
                            // TryReadFieldHeader consumes the next header only when it carries the
                            // same field number, so a run of consecutive entries is gathered in
                            // one pass. A different number ends the run and is handled by the
                            // outer loop.
                            do {
                                list.Add((System.DayOfWeek)reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        } else {
                            // StartSubItem bounds the reader to the packed block's length, and
                            // HasSubValue reports whether values remain inside it. EndSubItem must
                            // follow to restore the outer limit.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                                list.Add((System.DayOfWeek)reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        int oldLength;
                        // fieldNumber is reused here as the new array length; the outer loop
                        // reassigns it at the next header. For example, old CloseDate {Monday} and
                        // list {Friday, Saturday} give oldLength 1 and a length of 3.
                        fieldNumber = (oldLength = (oldValue == null ? 0 : oldValue.Length)) + list.Count;
                        System.DayOfWeek[] newValue = new System.DayOfWeek[fieldNumber];
                        // Existing elements come first and new ones follow, so the example ends as
                        // {Monday, Friday, Saturday}. A field split across two places in the
                        // stream is likewise concatenated in order.
                        if (oldLength != 0) oldValue.CopyTo(newValue, 0);
                        list.CopyTo(newValue, oldLength);
                        // A fresh array is always built, even when the list is empty, so after an
                        // empty packed block a null CloseDate becomes a zero-length array.
                        value = newValue;
                        if (value != null) {
                            obj.CloseDate = value;
                        }
                    }
                    continue;
                case 2:
                    if (obj == null) {
						SytaVia.WorldBossOpenTimeData o = new SytaVia.WorldBossOpenTimeData(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    {
                        // CloseTime follows the same unpacked-or-packed path and appending rule as
                        // CloseDate, with plain int values instead of days.
                        int[] oldValue = obj.CloseTime, value;
                        List<int> list = new List<int>();
                        if (reader.WireType != WireType.String) {
                            fieldNumber = reader.FieldNumber;
                            do {
                                list.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        } else {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                                list.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        int oldLength;
                        fieldNumber = (oldLength = (oldValue == null ? 0 : oldValue.Length)) + list.Count;
                        int[] newValue = new int[fieldNumber];
                        if (oldLength != 0) oldValue.CopyTo(newValue, 0);
                        list.CopyTo(newValue, oldLength);
                        value = newValue;
                        if (value != null) {
                            obj.CloseTime = value;
                        }
                    }
                    continue;
                case 3:
                    if (obj == null) {
						SytaVia.WorldBossOpenTimeData o = new SytaVia.WorldBossOpenTimeData(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    {
                        // OpenDate accumulates exactly like CloseDate, so repeated field-3 runs
                        // add to the days already held rather than replacing them.
                        System.DayOfWeek[] oldValue = obj.OpenDate, value;
                        List<System.DayOfWeek> list = new List<System.DayOfWeek>();
                        if (reader.WireType != WireType.String) {
                            fieldNumber = reader.FieldNumber;
                            do {
                                list.Add((System.DayOfWeek)reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        } else {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                                list.Add((System.DayOfWeek)reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        int oldLength;
                        fieldNumber = (oldLength = (oldValue == null ? 0 : oldValue.Length)) + list.Count;
                        System.DayOfWeek[] newValue = new System.DayOfWeek[fieldNumber];
                        if (oldLength != 0) oldValue.CopyTo(newValue, 0);
                        list.CopyTo(newValue, oldLength);
                        value = newValue;
                        if (value != null) {
                            obj.OpenDate = value;
                        }
                    }
                    continue;
                case 4:
                    if (obj == null) {
						SytaVia.WorldBossOpenTimeData o = new SytaVia.WorldBossOpenTimeData(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    {
                        // OpenTime accumulates like CloseTime, appending field-4 values after the
                        // ones the object already holds.
                        int[] oldValue = obj.OpenTime, value;
                        List<int> list = new List<int>();
                        if (reader.WireType != WireType.String) {
                            fieldNumber = reader.FieldNumber;
                            do {
                                list.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        } else {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                                list.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        int oldLength;
                        fieldNumber = (oldLength = (oldValue == null ? 0 : oldValue.Length)) + list.Count;
                        int[] newValue = new int[fieldNumber];
                        if (oldLength != 0) oldValue.CopyTo(newValue, 0);
                        list.CopyTo(newValue, oldLength);
                        value = newValue;
                        if (value != null) {
                            obj.OpenTime = value;
                        }
                    }
                    continue;
            }
            if (obj == null) {
				SytaVia.WorldBossOpenTimeData o = new SytaVia.WorldBossOpenTimeData(); ProtoReader.NoteObject(o, reader); obj = o;
            }
            reader.SkipField();
        }
        if (obj == null) {
			SytaVia.WorldBossOpenTimeData o = new SytaVia.WorldBossOpenTimeData(); ProtoReader.NoteObject(o, reader); obj = o;
        }
        return obj;
    }

    /// <summary>
    /// Writes GuildWorldBossData with EnterCount as field 1, PcData as a nested message in field 2,
    /// and TotalDamage as a 64-bit varint in field 3.
    /// </summary>
    static void Write(SytaVia.GuildWorldBossData obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(SytaVia.GuildWorldBossData)) ThrowUnexpectedSubtype(typeof(SytaVia.GuildWorldBossData), obj.GetType());
        {
            byte oValue = obj.EnterCount;
            if (oValue != default(byte))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                // EnterCount is a byte, so it holds 0 to 255. Zero is omitted, and other values
                // are sent as a varint.
                ProtoWriter.WriteByte(oValue, writer);
            }
        }
        {
            SytaVia.SimplePcData oValue = obj.PcData;
			if(oValue == null)
			{
			}
			else
			{
                // The nested SimplePcData is framed by StartSubItem and EndSubItem, which supply
                // the length prefix the String wire type needs. Its body comes from the Write
                // overload for SimplePcData.
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken st = ProtoWriter.StartSubItem(oValue, writer);
                Write(oValue, writer);
                ProtoWriter.EndSubItem(st, writer);
            }
        }
        {
            long oValue = obj.TotalDamage;
            if (oValue != default(long))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt64(oValue, writer);
            }
        }
    }
    /// <summary>
    /// Reads GuildWorldBossData fields 1 to 3 by the numbers Write uses, merging a nested PcData
    /// into the one the object already holds.
    /// </summary>
    static SytaVia.GuildWorldBossData Read(SytaVia.GuildWorldBossData obj, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) { // inline of field
                case 1:
                    if (obj == null) {
						SytaVia.GuildWorldBossData o = new SytaVia.GuildWorldBossData(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    // ReadByte reads the varint that WriteByte produced into the byte-sized
                    // EnterCount.
                    obj.EnterCount = reader.ReadByte();
                    continue;
                case 2:
                    if (obj == null) {
						SytaVia.GuildWorldBossData o = new SytaVia.GuildWorldBossData(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    {
                        // The current PcData is handed to the nested Read, so a nested message
                        // merges into an existing instance instead of replacing it. StartSubItem
                        // confines that Read to the sub-message's bytes, so its loop stops at the
                        // sub-message's end.
                        SytaVia.SimplePcData oldValue = obj.PcData, value;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        value = Read(oldValue, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // PcData is assigned only for a non-null result; otherwise the property
                        // stays as it was.
                        if (value != null) {
                            obj.PcData = value;
                        }
                    }
                    continue;
                case 3:
                    if (obj == null) {
						SytaVia.GuildWorldBossData o = new SytaVia.GuildWorldBossData(); ProtoReader.NoteObject(o, reader); obj = o;
                    }
                    // TotalDamage uses 64 bits on both sides, matching WriteInt64 in field 3.
                    obj.TotalDamage = reader.ReadInt64();
                    continue;
            }
            if (obj == null) {
				SytaVia.GuildWorldBossData o = new SytaVia.GuildWorldBossData(); ProtoReader.NoteObject(o, reader); obj = o;
            }
            reader.SkipField();
        }
        if (obj == null) {
			SytaVia.GuildWorldBossData o = new SytaVia.GuildWorldBossData(); ProtoReader.NoteObject(o, reader); obj = o;
        }
        return obj;
    }
}
