/*
 * Hand-written protobuf-net routines that encode and decode map entries, several enums and a
 * two-integer stat message for this TypeModel. Each map entry is a small message with the key in
 * field 1 and the value in field 2. The pair readers start from the incoming pair and loop over
 * field headers until the reader returns 0, skipping unknown fields. Nested messages are wrapped
 * in StartSubItem/EndSubItem calls, whose tokens must be closed in the order they were opened. The
 * enum readers read the int32 directly without reading a header, so the field header must already
 * have been consumed.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class CLPacketSerializer : TypeModel
{
	/// <summary>
	/// The key is written even when it is 0. The value is always written as a length-delimited
	/// sub-message in field 2, since there is no check that skips it.
	/// </summary>
	private static void Write(KeyValuePair<int, SytaVia.SharedBonusStat> pair, ProtoWriter writer)
	{
		int key = pair.Key;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(key, writer);
		SytaVia.SharedBonusStat value = pair.Value;
		ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
		SubItemToken token = ProtoWriter.StartSubItem(null, writer);
		Write(value, writer);
		ProtoWriter.EndSubItem(token, writer);
	}

	/// <summary>
	/// Fields missing from the input keep the key and value of the incoming pair. If a field
	/// appears more than once, the last occurrence wins.
	/// </summary>
	private static KeyValuePair<int, SytaVia.SharedBonusStat> Read(KeyValuePair<int, SytaVia.SharedBonusStat> pair, ProtoReader reader)
	{
		int key = pair.Key;
		SytaVia.SharedBonusStat value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				key = reader.ReadInt32();
				break;
			case 2:
			{
				SytaVia.SharedBonusStat oldStat = value;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// The current value is passed in, so the nested read merges into it instead of
				// starting from a blank stat.
				SytaVia.SharedBonusStat newStat = Read(oldStat, reader);
				ProtoReader.EndSubItem(token, reader);
				value = newStat;
				break;
			}
			default:
				reader.SkipField();
				break;
			}
		}
		pair = new KeyValuePair<int, SytaVia.SharedBonusStat>(key, value);
		return pair;
	}

	/// <summary>
	/// Writes the enum as its underlying int32 in field 1, as a varint.
	/// </summary>
	private static void Write(SytaVia.StageFinishReason value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}

	private static SytaVia.StageFinishReason Read(SytaVia.StageFinishReason value, ProtoReader reader)
	{
		return (SytaVia.StageFinishReason)reader.ReadInt32();
	}

	/// <summary>
	/// The list is encoded as a repeated, unpacked field 2 with one sub-message per item. A null or
	/// empty list writes only the key.
	/// </summary>
	private static void Write(KeyValuePair<SytaVia.StageFinishRewardType, List<SytaVia.StageRewardItem>> pair, ProtoWriter writer)
	{
		SytaVia.StageFinishRewardType key = pair.Key;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)key, writer);
		List<SytaVia.StageRewardItem> value = pair.Value;
		if (value != null)
		{
			List<SytaVia.StageRewardItem> list = value;
			using (List<SytaVia.StageRewardItem>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SytaVia.StageRewardItem current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// Reward items are always added to the incoming list, or to a new list if the incoming value
	/// is null.
	/// </summary>
	private static KeyValuePair<SytaVia.StageFinishRewardType, List<SytaVia.StageRewardItem>> Read(KeyValuePair<SytaVia.StageFinishRewardType, List<SytaVia.StageRewardItem>> pair, ProtoReader reader)
	{
		SytaVia.StageFinishRewardType key = pair.Key;
		List<SytaVia.StageRewardItem> list = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				key = (SytaVia.StageFinishRewardType)reader.ReadInt32();
				break;
			case 2:
			{
				List<SytaVia.StageRewardItem> originalList = list;
				if (list == null)
				{
					list = new List<SytaVia.StageRewardItem>();
				}
				// The field number is saved so the do/while loop can read consecutive repeated
				// entries with TryReadFieldHeader. Occurrences that are not consecutive re-enter
				// case 2 and append to the same list.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<SytaVia.StageRewardItem> target = list;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Passing null means each item is read as a new object rather than merged into
					// an existing one.
					SytaVia.StageRewardItem item = Read((SytaVia.StageRewardItem)null, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// The result is null only when the list was reused. Either way, list ends up
				// holding the filled list. Example: with an incoming null value, a new list is
				// created, it differs from originalList, and it is kept.
				List<SytaVia.StageRewardItem> result = ((originalList == list) ? null : list);
				if (result != null)
				{
					list = result;
				}
				break;
			}
			default:
				reader.SkipField();
				break;
			}
		}
		pair = new KeyValuePair<SytaVia.StageFinishRewardType, List<SytaVia.StageRewardItem>>(key, list);
		return pair;
	}

	private static void Write(KeyValuePair<SytaVia.SDKType, string> pair, ProtoWriter writer)
	{
		SytaVia.SDKType key = pair.Key;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)key, writer);
		string value = pair.Value;
		// A null string leaves field 2 out, so on reading, the incoming text stays as it was.
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(value, writer);
		}
	}

	private static KeyValuePair<SytaVia.SDKType, string> Read(KeyValuePair<SytaVia.SDKType, string> pair, ProtoReader reader)
	{
		SytaVia.SDKType key = pair.Key;
		string text = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				key = (SytaVia.SDKType)reader.ReadInt32();
				break;
			case 2:
			{
				string readText = reader.ReadString();
				// A null read does not overwrite text that is already there.
				if (readText != null)
				{
					text = readText;
				}
				break;
			}
			default:
				reader.SkipField();
				break;
			}
		}
		pair = new KeyValuePair<SytaVia.SDKType, string>(key, text);
		return pair;
	}

	private static void Write(SytaVia.GreetingType value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}

	private static SytaVia.GreetingType Read(SytaVia.GreetingType value, ProtoReader reader)
	{
		return (SytaVia.GreetingType)reader.ReadInt32();
	}

	private static void Write(SytaVia.StageType value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}

	private static SytaVia.StageType Read(SytaVia.StageType value, ProtoReader reader)
	{
		return (SytaVia.StageType)reader.ReadInt32();
	}

	private static void Write(SytaVia.GuildNpcContentsType value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}

	private static SytaVia.GuildNpcContentsType Read(SytaVia.GuildNpcContentsType value, ProtoReader reader)
	{
		return (SytaVia.GuildNpcContentsType)reader.ReadInt32();
	}

	/// <summary>
	/// Zero values are left out of the output. Reading that data back into a stat keeps whatever
	/// that stat already held, so an ATK of 0 written out leaves the reader's ATK unchanged.
	/// </summary>
	private static void Write(SytaVia.SharedBonusStat stat, ProtoWriter writer)
	{
		int atk = stat.ATK;
		if (atk != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(atk, writer);
		}
		int def = stat.DEF;
		if (def != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(def, writer);
		}
	}

	/// <summary>
	/// Unknown field numbers are skipped. Fields 1 and 2 overwrite ATK and DEF in the stat passed
	/// in, which is then returned.
	/// </summary>
	private static SytaVia.SharedBonusStat Read(SytaVia.SharedBonusStat stat, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			int number;
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			case 1:
				number = reader.ReadInt32();
				stat.ATK = number;
				break;
			case 2:
				number = reader.ReadInt32();
				stat.DEF = number;
				break;
			}
		}
		return stat;
	}

	private static void Write(SytaVia.StageFinishRewardType value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}

	private static SytaVia.StageFinishRewardType Read(SytaVia.StageFinishRewardType value, ProtoReader reader)
	{
		return (SytaVia.StageFinishRewardType)reader.ReadInt32();
	}

	private static void Write(SytaVia.SDKType value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}

	private static SytaVia.SDKType Read(SytaVia.SDKType value, ProtoReader reader)
	{
		return (SytaVia.SDKType)reader.ReadInt32();
	}

	/// <summary>
	/// Looks up the type's index in knownTypes and returns -1 for any type not found there.
	/// </summary>
	protected override int GetKeyImpl(Type type)
	{
		if (knownTypes.TryGetValue(type, out var value))
		{
			return value;
		}
		return -1;
	}

	/// <summary>
	/// Returning false tells the model not to write the Kind of DateTime values.
	/// </summary>
	protected override bool SerializeDateTimeKind()
	{
		return false;
	}
}
