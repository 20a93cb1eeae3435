/*
 * Holds hand-written protobuf-net routines that write and read dictionary entries and enum values
 * inside a TypeModel subclass. Each KeyValuePair is encoded as a small message with field 1
 * holding the key and field 2 the value. Each pair Read starts from the incoming item's key and
 * value, then loops over field headers until the reader reports none left, so any field missing
 * from the stream keeps the value the caller passed in. Object keys and values are wrapped in
 * StartSubItem/EndSubItem and handed to the Write/Read overload for their own type elsewhere in
 * this partial class. Each enum overload writes a single varint field 1; its Read takes only the
 * integer from the reader's current position.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Writes the enum key as a varint in field 1 and the DateTime in field 2. Field 2 is marked
    /// length-delimited because BclHelpers.WriteDateTime emits the date as a nested message rather
    /// than a single scalar.
    /// </summary>
    private static void Write(KeyValuePair<BuildingCategory, DateTime> item, ProtoWriter dest)
    {
        BuildingCategory key = item.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)key, dest);
        DateTime value = item.Value;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.BclHelpers.WriteDateTime(value, dest);
    }

    /// <summary>
    /// Starts from the item's own key and value, so if the stream holds only field 1 = 4, the
    /// result is ((BuildingCategory)4, item.Value).
    /// </summary>
    private static KeyValuePair<BuildingCategory, DateTime> Read(KeyValuePair<BuildingCategory, DateTime> item, ProtoBuf.ProtoReader source)
    {
        BuildingCategory key = item.Key;
        DateTime value = item.Value;
        int num;
        // ReadFieldHeader returns 0 once the current message or sub-item is exhausted, which ends
        // the loop; a repeated field number simply overwrites the earlier value.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The cast is unchecked, so an integer with no matching enum member still
                    // becomes a BuildingCategory value.
                    key = (BuildingCategory)source.ReadInt32();
                    continue;
                case 2:
                    value = ProtoBuf.BclHelpers.ReadDateTime(source);
                    continue;
                default:
                    // Unknown field numbers must be consumed here; otherwise their payload would
                    // be read as the next field header.
                    source.SkipField();
                    continue;
            }
        }

        return new KeyValuePair<BuildingCategory, DateTime>(key, value);
    }

    /// <summary>
    /// Encodes the enum as its underlying int in a single varint field 1.
    /// </summary>
    private static void Write(AccumulateType item, ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)item, dest);
    }

    /// <summary>
    /// The item argument is ignored and no header is read here, so the caller must already have
    /// consumed the field header before calling.
    /// </summary>
    private static AccumulateType Read(AccumulateType item, ProtoBuf.ProtoReader source)
    {
        return (AccumulateType)source.ReadInt32();
    }


    /// <summary>
    /// System.DayOfWeek runs from Sunday = 0 to Saturday = 6, so Wednesday is written as field 1
    /// with varint 3.
    /// </summary>
    private static void Write(DayOfWeek item, ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)item, dest);
    }

    /// <summary>
    /// Reads only the integer at the current position; the cast accepts values outside 0 to 6
    /// without complaint.
    /// </summary>
    private static DayOfWeek Read(DayOfWeek item, ProtoBuf.ProtoReader source)
    {
        return (DayOfWeek)source.ReadInt32();
    }

    /// <summary>
    /// Same layout as the building-category pair: enum key as varint field 1, DateTime as nested
    /// field 2.
    /// </summary>
    private static void Write(KeyValuePair<GuildNpcContentsType, DateTime> item, ProtoWriter dest)
    {
        GuildNpcContentsType key = item.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)key, dest);
        DateTime value = item.Value;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.BclHelpers.WriteDateTime(value, dest);
    }

    /// <summary>
    /// Missing fields keep the incoming item's key or value; unknown fields are skipped.
    /// </summary>
    private static KeyValuePair<GuildNpcContentsType, DateTime> Read(KeyValuePair<GuildNpcContentsType, DateTime> item, ProtoBuf.ProtoReader source)
    {
        GuildNpcContentsType key = item.Key;
        DateTime value = item.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = (GuildNpcContentsType)source.ReadInt32();
                    continue;
                case 2:
                    value = ProtoBuf.BclHelpers.ReadDateTime(source);
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }

        return new KeyValuePair<GuildNpcContentsType, DateTime>(key, value);
    }

    /// <summary>
    /// Writes the confirm type as its int in varint field 1.
    /// </summary>
    private static void Write(RealTimeConfirmType item, ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)item, dest);
    }

    /// <summary>
    /// Reads the bare integer with no header read and no range check on the cast.
    /// </summary>
    private static RealTimeConfirmType Read(RealTimeConfirmType item, ProtoBuf.ProtoReader source)
    {
        return (RealTimeConfirmType)source.ReadInt32();
    }

    /// <summary>
    /// Writes the ban reason as its int in varint field 1.
    /// </summary>
    private static void Write(BanReason item, ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)item, dest);
    }

    /// <summary>
    /// Casts whatever integer is at the reader's position, without a header read or range check.
    /// </summary>
    private static BanReason Read(BanReason item, ProtoBuf.ProtoReader source)
    {
        return (BanReason)source.ReadInt32();
    }

    /// <summary>
    /// The int key goes in field 1; field 2 is written with no null check, so the value's message
    /// is emitted for every entry.
    /// </summary>
    private static void Write(KeyValuePair<int, SharedBonusStat> item, ProtoWriter dest)
    {
        int key = item.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(key, dest);
        SharedBonusStat value = item.Value;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        // StartSubItem opens a length-prefixed region for field 2 and returns a token; EndSubItem
        // must get that same token to close it after the nested Write has run.
        var t = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
        Write(value, dest);
        ProtoBuf.ProtoWriter.EndSubItem(t, dest);

    }

    /// <summary>
    /// The existing value from item is passed into the nested Read, so that reader receives it as
    /// the object to fill in.
    /// </summary>
    private static KeyValuePair<int, SharedBonusStat> Read(KeyValuePair<int, SharedBonusStat> item, ProtoBuf.ProtoReader source)
    {
        int key = item.Key;
        SharedBonusStat value = item.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = source.ReadInt32();
                    continue;
                case 2:
                    {
                        // StartSubItem bounds the reader to the nested message so the inner Read
                        // loop stops at its end; EndSubItem then returns the reader to this outer
                        // message.
                        var t = ProtoBuf.ProtoReader.StartSubItem(source);
                        value = Read(value, source);
                        ProtoBuf.ProtoReader.EndSubItem(t, source);
                    }
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }

        return new KeyValuePair<int, SharedBonusStat>(key, value);
    }

    /// <summary>
    /// The FriendData value is serialized through the SimplePcData overload; a null value omits
    /// field 2 entirely, so only the key is written.
    /// </summary>
    private static void Write(KeyValuePair<Int64, FriendData> item, ProtoWriter dest)
    {
        Int64 key = item.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(key, dest);
        FriendData value = item.Value;
        if (value != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            // Opens the nested region for field 2, passing the value itself to StartSubItem.
            var t = ProtoBuf.ProtoWriter.StartSubItem(value, dest);
            Write((SimplePcData)value, dest);
            ProtoBuf.ProtoWriter.EndSubItem(t, dest);
        }
    }

    private static KeyValuePair<Int64, FriendData> Read(KeyValuePair<Int64, FriendData> item, ProtoBuf.ProtoReader source)
    {
        Int64 key = item.Key;
        FriendData value = item.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = source.ReadInt64();
                    continue;
                case 2:
                    {
                        var t = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Reads through the SimplePcData overload and casts back, so the cast
                        // throws InvalidCastException if that reader returns an object that is not
                        // a FriendData.
                        FriendData read = (FriendData)Read((SimplePcData)value, source);
                        ProtoBuf.ProtoReader.EndSubItem(t, source);

                        // A null result leaves the previous value in place rather than clearing
                        // it.
                        if (read != null)
                        {
                            value = read;
                        }
                    }
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }

        return new KeyValuePair<Int64, FriendData>(key, value);
    }

	/// <summary>
	/// Writes the mark as its int in varint field 1.
	/// </summary>
	private static void Write(NewFriendMark item, ProtoWriter dest)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32((int)item, dest);
	}

	/// <summary>
	/// Reads the bare integer at the current position and casts it.
	/// </summary>
	private static NewFriendMark Read(NewFriendMark item, ProtoBuf.ProtoReader source)
	{
		return (NewFriendMark)source.ReadInt32();
	}

	/// <summary>
	/// Writes the stage type as its int in varint field 1.
	/// </summary>
	private static void Write(StageType item, ProtoWriter dest)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32((int)item, dest);
	}

	/// <summary>
	/// Reads the bare integer at the current position; any int is accepted by the cast.
	/// </summary>
	private static StageType Read(StageType item, ProtoBuf.ProtoReader source)
	{
		return (StageType)source.ReadInt32();
	}

	/// <summary>
	/// Key always goes in field 1; a null value leaves out field 2, so on reading the entry keeps
	/// the caller's original value.
	/// </summary>
	private static void Write(KeyValuePair<int, PaymentCountItem> item, ProtoWriter dest)
	{
		int key = item.Key;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(key, dest);
		PaymentCountItem value = item.Value;
		if (value != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			var t = ProtoBuf.ProtoWriter.StartSubItem(value, dest);
			Write(value, dest);
			ProtoBuf.ProtoWriter.EndSubItem(t, dest);
		}
	}

	/// <summary>
	/// Field 2 is read into a bounded sub-item; a null result keeps the earlier value.
	/// </summary>
	private static KeyValuePair<int, PaymentCountItem> Read(KeyValuePair<int, PaymentCountItem> item, ProtoBuf.ProtoReader source)
	{
		int key = item.Key;
		PaymentCountItem value = item.Value;
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					key = source.ReadInt32();
					continue;
				case 2:
					{
						var t = ProtoBuf.ProtoReader.StartSubItem(source);
						// The incoming value is passed through so the nested reader receives the
						// existing object.
						PaymentCountItem read = Read(value, source);
						ProtoBuf.ProtoReader.EndSubItem(t, source);

						if (read != null)
						{
							value = read;
						}
					}
					continue;
				default:
					source.SkipField();
					continue;
			}
		}

		return new KeyValuePair<int, PaymentCountItem>(key, value);
	}

	/// <summary>
	/// Same layout as the other int-keyed object pairs: varint key in field 1, optional nested
	/// message in field 2.
	/// </summary>
	private static void Write(KeyValuePair<int, PackageCheckData> item, ProtoWriter dest)
	{
		int key = item.Key;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(key, dest);
		PackageCheckData value = item.Value;
		if (value != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			var t = ProtoBuf.ProtoWriter.StartSubItem(value, dest);
			Write(value, dest);
			ProtoBuf.ProtoWriter.EndSubItem(t, dest);
		}
	}

	/// <summary>
	/// Missing or null field 2 leaves item.Value as the result's value.
	/// </summary>
	private static KeyValuePair<int, PackageCheckData> Read(KeyValuePair<int, PackageCheckData> item, ProtoBuf.ProtoReader source)
	{
		int key = item.Key;
		PackageCheckData value = item.Value;
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					key = source.ReadInt32();
					continue;
				case 2:
					{
						var t = ProtoBuf.ProtoReader.StartSubItem(source);
						// Reads inside the bounded sub-item; EndSubItem on the next line must run
						// before the outer loop reads another header.
						PackageCheckData read = Read(value, source);
						ProtoBuf.ProtoReader.EndSubItem(t, source);

						if (read != null)
						{
							value = read;
						}
					}
					continue;
				default:
					source.SkipField();
					continue;
			}
		}

		return new KeyValuePair<int, PackageCheckData>(key, value);
	}

	/// <summary>
	/// A null value writes only the key, producing a one-field message.
	/// </summary>
	private static void Write(KeyValuePair<int, SaleCashItemPurchase> item, ProtoWriter dest)
	{
		int key = item.Key;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(key, dest);
		SaleCashItemPurchase value = item.Value;
		if (value != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			var t = ProtoBuf.ProtoWriter.StartSubItem(value, dest);
			Write(value, dest);
			ProtoBuf.ProtoWriter.EndSubItem(t, dest);
		}
	}

	/// <summary>
	/// Key comes from field 1; field 2 is decoded as a nested message and replaces the value only
	/// when non-null.
	/// </summary>
	private static KeyValuePair<int, SaleCashItemPurchase> Read(KeyValuePair<int, SaleCashItemPurchase> item, ProtoBuf.ProtoReader source)
	{
		int key = item.Key;
		SaleCashItemPurchase value = item.Value;
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					key = source.ReadInt32();
					continue;
				case 2:
					{
						var t = ProtoBuf.ProtoReader.StartSubItem(source);
						SaleCashItemPurchase read = Read(value, source);
						ProtoBuf.ProtoReader.EndSubItem(t, source);

						if (read != null)
						{
							value = read;
						}
					}
					continue;
				default:
					source.SkipField();
					continue;
			}
		}

		return new KeyValuePair<int, SaleCashItemPurchase>(key, value);
	}

    /// <summary>
    /// Both fields are varied here: a null key omits field 1, while the int value is always written
    /// in field 2, even when it is 0.
    /// </summary>
    private static void Write(KeyValuePair<string, int> item, ProtoWriter dest)
    {
        string key = item.Key;
        if (key != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(key, dest);
        }

        int num = item.Value;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }

    /// <summary>
    /// Starts from the incoming pair, so a stream carrying only field 2 = 7 yields (item.Key, 7).
    /// </summary>
    private static KeyValuePair<string, int> Read(KeyValuePair<string, int> item, ProtoBuf.ProtoReader source)
    {
        string key = item.Key;
        int value = item.Value;
        int num3;
        while ((num3 = source.ReadFieldHeader()) > 0)
        {
            switch (num3)
            {
                case 1:
                    {
                        string str = source.ReadString();
                        // A null string from the reader keeps the earlier key instead of
                        // overwriting it.
                        if (str != null)
                        {
                            key = str;
                        }
                    }
                    continue;
                case 2:
                    value = source.ReadInt32();
                    continue;

                default:
                    source.SkipField();
                    continue;
            }
        }
        return new KeyValuePair<string, int>(key, value);
    }
	/// <summary>
	/// Writes the int key, then, only when non-null, the ProvideCount as nested field 2.
	/// </summary>
	private static void Write(KeyValuePair<int, ProvideCount> item, ProtoWriter dest)
	{
		int key = item.Key;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(key, dest);
		ProvideCount value = item.Value;
		if (value != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			var t = ProtoBuf.ProtoWriter.StartSubItem(value, dest);
			Write(value, dest);
			ProtoBuf.ProtoWriter.EndSubItem(t, dest);
		}
	}

	/// <summary>
	/// The passed-in value is handed to the nested reader and replaced only by a non-null result.
	/// </summary>
	private static KeyValuePair<int, ProvideCount> Read(KeyValuePair<int, ProvideCount> item, ProtoBuf.ProtoReader source)
	{
		int key = item.Key;
		ProvideCount value = item.Value;
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					key = source.ReadInt32();
					continue;
				case 2:
					{
						var t = ProtoBuf.ProtoReader.StartSubItem(source);
						ProvideCount read = Read(value, source);
						ProtoBuf.ProtoReader.EndSubItem(t, source);

						if (read != null)
						{
							value = read;
						}
					}
					continue;
				default:
					source.SkipField();
					continue;
			}
		}

		return new KeyValuePair<int, ProvideCount>(key, value);
	}

    /// <summary>
    /// Writes the int key as a varint and the DateTime through BclHelpers as nested field 2.
    /// </summary>
    private static void Write(KeyValuePair<int, DateTime> item, ProtoWriter dest)
    {
        int key = item.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(key, dest);
        DateTime value = item.Value;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.BclHelpers.WriteDateTime(value, dest);
    }

    /// <summary>
    /// Each field overwrites the running key or value; fields absent from the stream keep the
    /// item's values.
    /// </summary>
    private static KeyValuePair<int, DateTime> Read(KeyValuePair<int, DateTime> item, ProtoBuf.ProtoReader source)
    {
        int key = item.Key;
        DateTime value = item.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = source.ReadInt32();
                    continue;
                case 2:
                    value = ProtoBuf.BclHelpers.ReadDateTime(source);
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }

        return new KeyValuePair<int, DateTime>(key, value);
    }

    /// <summary>
    /// Both halves are optional: a null key omits field 1, a null value omits field 2, and a pair
    /// with both null writes an empty message.
    /// </summary>
    private static void Write(KeyValuePair<string, PurchaseLitmitGoods> item, ProtoWriter dest)
    {
        string key = item.Key;
        if (key != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(key, dest);
        }

        PurchaseLitmitGoods value = item.Value;
        if (value != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            var t = ProtoBuf.ProtoWriter.StartSubItem(value, dest);
            Write(value, dest);
            ProtoBuf.ProtoWriter.EndSubItem(t, dest);
        }
    }

    /// <summary>
    /// The string key and nested value are each replaced only when the stream supplies a non-null
    /// result.
    /// </summary>
    private static KeyValuePair<string, PurchaseLitmitGoods> Read(KeyValuePair<string, PurchaseLitmitGoods> item, ProtoBuf.ProtoReader source)
    {
        string key = item.Key;
        PurchaseLitmitGoods value = item.Value;
        int num3;
        while ((num3 = source.ReadFieldHeader()) > 0)
        {
            switch (num3)
            {
                case 1:
                    {
                        string str = source.ReadString();
                        if (str != null)
                        {
                            key = str;
                        }
                    }
                    continue;
                case 2:
                    {
                        var t = ProtoBuf.ProtoReader.StartSubItem(source);
                        // The current value is passed to the nested reader, which reads until the
                        // sub-item ends.
                        PurchaseLitmitGoods read = Read(value, source);
                        ProtoBuf.ProtoReader.EndSubItem(t, source);

                        if (read != null)
                        {
                            value = read;
                        }
                    }
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }

        return new KeyValuePair<string, PurchaseLitmitGoods>(key, value);
    }

    /// <summary>
    /// Each list element is written as its own field 2 sub-message, not as one packed block: a key
    /// with three rewards yields field 1 followed by three field-2 entries. A null or empty list
    /// writes no field 2 at all, so both read back the same way.
    /// </summary>
    private static void Write(KeyValuePair<StageFinishRewardType, List<StageRewardItem>> item, ProtoWriter dest)
    {
        StageFinishRewardType key = item.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)key, dest);
        List<StageRewardItem> value = item.Value;
        if (value != null)
        {
            List<StageRewardItem> list = value;
            // The explicit enumerator with a finally that disposes it behaves the same as a
            // foreach loop over the list.
            IEnumerator<StageRewardItem> enumerator = list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    StageRewardItem current = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    var t = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(t, dest);
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// Consecutive field-2 entries are collected into one list; if field 2 appears again after
    /// another field, the switch re-enters this case and appends to the same list.
    /// </summary>
    private static KeyValuePair<StageFinishRewardType, List<StageRewardItem>> Read(KeyValuePair<StageFinishRewardType, List<StageRewardItem>> item, ProtoBuf.ProtoReader source)
    {
        StageFinishRewardType key = item.Key;
        List<StageRewardItem> value = item.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = (StageFinishRewardType)source.ReadInt32();
                    continue;
                case 2:
                    {
                        // Remembers the list that came in with item so the code below can tell
                        // whether a new list was created.
                        List<StageRewardItem> list = value;
                        // A null incoming list is replaced with a new empty list before any
                        // elements are added.
                        if (value == null)
                        {
                            value = new List<StageRewardItem>();
                        }
                        // Saves the current field number so the loop below keeps reading only
                        // while the next header has that same number.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            var q = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passes null rather than an existing element, so no earlier
                            // StageRewardItem is reused for this entry.
                            var t = Read((StageRewardItem)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(q, source);
                            // The returned element is appended as-is, including a null result, and
                            // order in the list follows order in the stream.
                            value.Add(t);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // Whether the incoming list was appended to or a new one was created,
                        // value ends up as the list holding the elements; an incoming non-null
                        // list keeps its earlier entries ahead of those read.
                        List<StageRewardItem> list3 = list == value ? null : value;
                        if (list3 != null)
                        {
                            value = list3;
                        }
                    }
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }

        return new KeyValuePair<StageFinishRewardType, List<StageRewardItem>>(key, value);
    }

    /// <summary>
    /// Writes the objective type as varint field 1 and the int count as varint field 2, with both
    /// always present.
    /// </summary>
    private static void Write(KeyValuePair<QuestObjectiveType, int> item, ProtoWriter dest)
    {
        QuestObjectiveType key = item.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)key, dest);
        int num = item.Value;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }

    /// <summary>
    /// Starts from the incoming pair; a stream with only field 1 = 2 returns
    /// ((QuestObjectiveType)2, item.Value).
    /// </summary>
    private static KeyValuePair<QuestObjectiveType, int> Read(KeyValuePair<QuestObjectiveType, int> item, ProtoBuf.ProtoReader source)
    {
        QuestObjectiveType key = item.Key;
        int value = item.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = (QuestObjectiveType)source.ReadInt32();
                    continue;
                case 2:
                    value = source.ReadInt32();
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }

        return new KeyValuePair<QuestObjectiveType, int>(key, value);
    }


    /// <summary>
    /// The key is an object here: a non-null StageObjectKey is written as a nested message through
    /// the ObjectKey overload, and each half is omitted when null.
    /// </summary>
    private static void Write(KeyValuePair<StageObjectKey, StateSnapshot> item, ProtoWriter dest)
    {
        StageObjectKey key = item.Key;
        if (key != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // The key's sub-item token t and the value's token q are separate and must each be
            // closed with their own EndSubItem.
            var t = ProtoBuf.ProtoWriter.StartSubItem(key, dest);
            Write((ObjectKey)key, dest);
            ProtoBuf.ProtoWriter.EndSubItem(t, dest);
        }

        StateSnapshot value = item.Value;
        if (value != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            var q = ProtoBuf.ProtoWriter.StartSubItem(value, dest);
            Write(value, dest);
            ProtoBuf.ProtoWriter.EndSubItem(q, dest);
        }
    }

    /// <summary>
    /// Both the key and the value are nested messages, each decoded inside its own bounded
    /// sub-item.
    /// </summary>
    private static KeyValuePair<StageObjectKey, StateSnapshot> Read(KeyValuePair<StageObjectKey, StateSnapshot> item, ProtoBuf.ProtoReader source)
    {
        StageObjectKey key = item.Key;
        StateSnapshot value = item.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        var t = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Reads through the ObjectKey overload and casts back, so a result that is
                        // not a StageObjectKey throws InvalidCastException.
                        StageObjectKey readKey = (StageObjectKey)Read((ObjectKey)key, source);
                        ProtoBuf.ProtoReader.EndSubItem(t, source);

                        // A null key result keeps the earlier key.
                        if (readKey != null)
                        {
                            key = readKey;
                        }
                    }
                    continue;
                case 2:
                    {
                        var t = ProtoBuf.ProtoReader.StartSubItem(source);
                        StateSnapshot read = Read(value, source);
                        ProtoBuf.ProtoReader.EndSubItem(t, source);
                        // A null snapshot result keeps the earlier value.
                        if (read != null)
                        {
                            value = read;
                        }
                    }
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }

        return new KeyValuePair<StageObjectKey, StateSnapshot>(key, value);
    }

    /// <summary>
    /// Writes the compose type as its int in varint field 1.
    /// </summary>
    private static void Write(SoulstoneComposeType item, ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)item, dest);
    }

    /// <summary>
    /// Reads the integer at the current position and casts it unchecked.
    /// </summary>
    private static SoulstoneComposeType Read(SoulstoneComposeType item, ProtoBuf.ProtoReader source)
    {
        return (SoulstoneComposeType)source.ReadInt32();
    }

    /// <summary>
    /// Enum key and int value are both varints, in fields 1 and 2, and both are always written.
    /// </summary>
    private static void Write(KeyValuePair<ItemCategory, int> item, ProtoWriter dest)
    {
        ItemCategory key = item.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)key, dest);
        int num = item.Value;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }

    /// <summary>
    /// Fields absent from the stream leave the incoming key or value unchanged.
    /// </summary>
    private static KeyValuePair<ItemCategory, int> Read(KeyValuePair<ItemCategory, int> item, ProtoBuf.ProtoReader source)
    {
        ItemCategory key = item.Key;
        int value = item.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = (ItemCategory)source.ReadInt32();
                    continue;
                case 2:
                    value = source.ReadInt32();
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }

        return new KeyValuePair<ItemCategory, int>(key, value);
    }

    /// <summary>
    /// Writes the help type as its int in varint field 1.
    /// </summary>
    private static void Write(HelpType item, ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)item, dest);
    }

    /// <summary>
    /// Reads only the integer at the current position; no header is consumed here.
    /// </summary>
    private static HelpType Read(HelpType item, ProtoBuf.ProtoReader source)
    {
        return (HelpType)source.ReadInt32();
    }

    /// <summary>
    /// Writes both ints as varints; a negative int32 is encoded by protobuf as a ten-byte varint.
    /// </summary>
    private static void Write(KeyValuePair<int, int> item, ProtoWriter dest)
    {
        int key = item.Key;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(key, dest);
        int num = item.Value;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }

    /// <summary>
    /// The last occurrence of each field wins, and unknown fields are skipped.
    /// </summary>
    private static KeyValuePair<int, int> Read(KeyValuePair<int, int> item, ProtoBuf.ProtoReader source)
    {
        int key = item.Key;
        int value = item.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    key = source.ReadInt32();
                    continue;
                case 2:
                    value = source.ReadInt32();
                    continue;
                default:
                    source.SkipField();
                    continue;
            }
        }

        return new KeyValuePair<int, int>(key, value);
    }

    /// <summary>
    /// Writes the boot-up type as its int in varint field 1.
    /// </summary>
    private static void Write(ServerBootUpType item, ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)item, dest);
    }

    /// <summary>
    /// Reads the bare integer and casts it with no range check.
    /// </summary>
    private static ServerBootUpType Read(ServerBootUpType item, ProtoBuf.ProtoReader source)
    {
        return (ServerBootUpType)source.ReadInt32();
    }

    /// <summary>
    /// Writes the popup kind as its int in varint field 1.
    /// </summary>
    private static void Write(SimplePopupMessageKind item, ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)item, dest);
    }

    /// <summary>
    /// Reads the integer at the current position; the item argument is not used.
    /// </summary>
    private static SimplePopupMessageKind Read(SimplePopupMessageKind item, ProtoBuf.ProtoReader source)
    {
        return (SimplePopupMessageKind)source.ReadInt32();
    }
}
