/*
 * Converts three message types to and from protocol buffer wire format with protobuf-net, and
 * writes a fourth type. Each Write refuses subclasses, then emits fields in ascending field-number
 * order. It leaves out scalars equal to zero and references equal to null. Nested messages and
 * key-value pairs are framed with StartSubItem/EndSubItem around a call to another Write overload.
 * Each Read pulls field headers until it gets zero, creates its target lazily and registers it
 * with NoteObject, appends repeated fields to what the object already holds, and skips unknown
 * field numbers. Read and Write share only the field numbers and wire types, so the two must stay
 * in step.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel {
	
	/// <summary>
	/// Id goes out as field 1 only when non-zero. Key (field 2) and Value (field 3) are key-value
	/// pairs, which cannot be null, so both are always emitted as length-delimited sub-messages,
	/// even when they hold default contents.
	/// </summary>
	private static void Write(SytaVia.RaidTimeData messageConvert, ProtoWriter dest)
	{
		// The exact type comparison makes an instance of a derived type throw, instead of being
		// written with only the base fields.
		if (messageConvert.GetType() != typeof(SytaVia.RaidTimeData))
		{
			ThrowUnexpectedSubtype(typeof(SytaVia.RaidTimeData), messageConvert.GetType());
		}
		int id = messageConvert.Id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(id, dest);
		}
		KeyValuePair<DayOfWeek, int> key = messageConvert.Key;
		ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
		// The pair is a value type, so no object is handed to StartSubItem. The token must be
		// closed by EndSubItem after the nested Write so that the sub-message is completed before
		// field 3 starts.
		SubItemToken token = ProtoWriter.StartSubItem(null, dest);
		Write(key, dest);
		ProtoWriter.EndSubItem(token, dest);
		KeyValuePair<int[], int[]> value = messageConvert.Value;
		ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
		token = ProtoWriter.StartSubItem(null, dest);
		Write(value, dest);
		ProtoWriter.EndSubItem(token, dest);
	}

	/// <summary>
	/// messageConvert may be null or an existing object to merge into. Fields absent from the
	/// stream leave its current values, so an Id of zero that Write left out keeps whatever Id the
	/// object already had.
	/// </summary>
	private static SytaVia.RaidTimeData Read(SytaVia.RaidTimeData messageConvert, ProtoReader source)
	{
		int num;
		// ReadFieldHeader yields 0 at the end of the current message or sub-message, which ends
		// the loop.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					// The object is created only when the first field arrives, and NoteObject
					// registers it with the reader before its fields are filled.
					if (messageConvert == null)
					{
						SytaVia.RaidTimeData obj = new SytaVia.RaidTimeData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					messageConvert.Id = source.ReadInt32();
					continue;
				case 2:
					if (messageConvert == null)
					{
						SytaVia.RaidTimeData obj = new SytaVia.RaidTimeData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					// The current Key is passed into the pair reader and its result assigned back,
					// since a KeyValuePair cannot be changed in place.
					var key = messageConvert.Key;
					SubItemToken keyToken = ProtoReader.StartSubItem(source);
					messageConvert.Key = Read(key, source);
					ProtoReader.EndSubItem(keyToken, source);
					continue;
				case 3:
					if (messageConvert == null)
					{
						SytaVia.RaidTimeData obj = new SytaVia.RaidTimeData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					var value = messageConvert.Value;
					SubItemToken valueToken = ProtoReader.StartSubItem(source);
					messageConvert.Value = Read(value, source);
					ProtoReader.EndSubItem(valueToken, source);
					continue;
			}
			// An unknown field number still forces the object to exist. Its payload is then
			// skipped so the reader lands on the next header.
			if (messageConvert == null)
			{
				SytaVia.RaidTimeData obj = new SytaVia.RaidTimeData();
				ProtoReader.NoteObject(obj, source);
				messageConvert = obj;
			}
			source.SkipField();
		}
		// An empty stream still returns a fresh, registered object rather than null.
		if (messageConvert == null)
		{
			SytaVia.RaidTimeData obj = new SytaVia.RaidTimeData();
			ProtoReader.NoteObject(obj, source);
			messageConvert = obj;
		}
		return messageConvert;
	}

	/// <summary>
	/// The three enum fields and Id are written only when non-zero. The three arrays are written
	/// unpacked, with one header per element; Read accepts that form as well as the packed form for
	/// the integer arrays.
	/// </summary>
	private static void Write(SytaVia.ShopFunctionData messageConvert, ProtoWriter dest)
	{
		if (messageConvert.GetType() != typeof(SytaVia.ShopFunctionData))
		{
			ThrowUnexpectedSubtype(typeof(SytaVia.ShopFunctionData), messageConvert.GetType());
		}
		SytaVia.ShopFunctionCheckType checkType = messageConvert.CheckType;
		if (checkType != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)checkType, dest);
		}
		SytaVia.ShopFunctionType function = messageConvert.Function;
		if (function != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)function, dest);
		}
		int id = messageConvert.Id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(id, dest);
		}
		SytaVia.ShopFunctionProcessType processType = messageConvert.ProcessType;
		if (processType != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)processType, dest);
		}
		string[] strValue = messageConvert.StrValue;
		if (strValue != null)
		{
			string[] array = strValue;
			// Null entries are skipped. So ["a", null, "b"] goes out as two field-5 entries and
			// reads back as ["a", "b"], which shifts the later indexes.
			foreach (string text in array)
			{
				if (text != null)
				{
					ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
					ProtoWriter.WriteString(text, dest);
				}
			}
		}
		int[] subValue = messageConvert.SubValue;
		if (subValue != null)
		{
			int[] array2 = subValue;
			// Every element is written, zeros included, so the array length survives the round
			// trip.
			foreach (int fieldValue in array2)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt32(fieldValue, dest);
			}
		}
		int[] value = messageConvert.Value;
		if (value != null)
		{
			int[] array3 = value;
			foreach (int fieldValue2 in array3)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteInt32(fieldValue2, dest);
			}
		}
	}

	/// <summary>
	/// Every case first ensures the target exists. Repeated fields are rebuilt as new arrays, with
	/// the existing elements first and the new ones after them.
	/// </summary>
	private static SytaVia.ShopFunctionData Read(SytaVia.ShopFunctionData messageConvert, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					if (messageConvert == null)
					{
						SytaVia.ShopFunctionData obj = new SytaVia.ShopFunctionData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					// The raw integer is cast straight to the enum, so numbers with no named
					// member are kept as they are.
					messageConvert.CheckType = (SytaVia.ShopFunctionCheckType)source.ReadInt32();
					continue;
				case 2:
					if (messageConvert == null)
					{
						SytaVia.ShopFunctionData obj = new SytaVia.ShopFunctionData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					messageConvert.Function = (SytaVia.ShopFunctionType)source.ReadInt32();
					continue;
				case 3:
					if (messageConvert == null)
					{
						SytaVia.ShopFunctionData obj = new SytaVia.ShopFunctionData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					messageConvert.Id = source.ReadInt32();
					continue;
				case 4:
					if (messageConvert == null)
					{
						SytaVia.ShopFunctionData obj = new SytaVia.ShopFunctionData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					messageConvert.ProcessType = (SytaVia.ShopFunctionProcessType)source.ReadInt32();
					continue;
				case 5:
				{
					if (messageConvert == null)
					{
						SytaVia.ShopFunctionData obj = new SytaVia.ShopFunctionData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					string[] oldValues = messageConvert.StrValue;
					List<string> values = new List<string>();
					// TryReadFieldHeader consumes the next header only when it carries this same
					// field number. A run of consecutive field-5 entries is therefore gathered in
					// one pass, and a later, separated run comes back through this case and is
					// appended.
					num = source.FieldNumber;
					do
					{
						values.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(num));
					// New strings follow the existing ones. With StrValue ["a"] and incoming "b"
					// and "c", newValues has length 1 + 2 = 3 and holds ["a", "b", "c"].
					num = (oldValues != null) ? oldValues.Length : 0;
					string[] newValues = new string[num + values.Count];
					if (num != 0)
					{
						oldValues.CopyTo(newValues, 0);
					}
					values.CopyTo(newValues, num);
					if (newValues != null)
					{
						messageConvert.StrValue = newValues;
					}
					continue;
				}
				case 6:
				{
					if (messageConvert == null)
					{
						SytaVia.ShopFunctionData obj = new SytaVia.ShopFunctionData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					int[] oldValues2 = messageConvert.SubValue;
					List<int> values2 = new List<int>();
					// Integers may arrive unpacked, as one Variant per element, or packed, as one
					// length-delimited block. Both forms feed the same list.
					if (source.WireType != WireType.String)
					{
						num = source.FieldNumber;
						do
						{
							values2.Add(source.ReadInt32());
						}
						while (source.TryReadFieldHeader(num));
					}
					else
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						// HasSubValue stays true until the packed block's length is used up.
						while (ProtoReader.HasSubValue(WireType.Variant, source))
						{
							values2.Add(source.ReadInt32());
						}
						ProtoReader.EndSubItem(token, source);
					}
					// This uses the same merge as the strings: SubValue [4] plus a packed block
					// holding 5 and 6 becomes [4, 5, 6].
					num = (oldValues2 != null) ? oldValues2.Length : 0;
					int[] newValues2 = new int[num + values2.Count];
					if (num != 0)
					{
						oldValues2.CopyTo(newValues2, 0);
					}
					values2.CopyTo(newValues2, num);
					if (newValues2 != null)
					{
						messageConvert.SubValue = newValues2;
					}
					continue;
				}
				case 7:
				{
					if (messageConvert == null)
					{
						SytaVia.ShopFunctionData obj = new SytaVia.ShopFunctionData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					int[] oldValues3 = messageConvert.Value;
					List<int> values3 = new List<int>();
					if (source.WireType != WireType.String)
					{
						num = source.FieldNumber;
						do
						{
							values3.Add(source.ReadInt32());
						}
						while (source.TryReadFieldHeader(num));
					}
					else
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						while (ProtoReader.HasSubValue(WireType.Variant, source))
						{
							values3.Add(source.ReadInt32());
						}
						ProtoReader.EndSubItem(token, source);
					}
					// Value is merged exactly like SubValue: the old elements first, then those
					// read in this pass.
					num = (oldValues3 != null) ? oldValues3.Length : 0;
					int[] newValues3 = new int[num + values3.Count];
					if (num != 0)
					{
						oldValues3.CopyTo(newValues3, 0);
					}
					values3.CopyTo(newValues3, num);
					if (newValues3 != null)
					{
						messageConvert.Value = newValues3;
					}
					continue;
				}
			}
			if (messageConvert == null)
			{
				SytaVia.ShopFunctionData obj = new SytaVia.ShopFunctionData();
				ProtoReader.NoteObject(obj, source);
				messageConvert = obj;
			}
			source.SkipField();
		}
		if (messageConvert == null)
		{
			SytaVia.ShopFunctionData obj = new SytaVia.ShopFunctionData();
			ProtoReader.NoteObject(obj, source);
			messageConvert = obj;
		}
		return messageConvert;
	}

	/// <summary>
	/// Scalars go out only when non-zero, and Name only when non-null. Both id lists are written
	/// unpacked as 64-bit varints, one header per element, in list order.
	/// </summary>
	private static void Write(SytaVia.BattlePlayerData messageConvert, ProtoWriter dest)
	{
		if (messageConvert.GetType() != typeof(SytaVia.BattlePlayerData))
		{
			ThrowUnexpectedSubtype(typeof(SytaVia.BattlePlayerData), messageConvert.GetType());
		}
		SytaVia.Gender gender = messageConvert.Gender;
		if (gender != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)gender, dest);
		}
		int gloryPoint = messageConvert.GloryPoint;
		if (gloryPoint != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(gloryPoint, dest);
		}
		string name = messageConvert.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(name, dest);
		}
		List<long> npcIdList = messageConvert.NpcIdList;
		if (npcIdList != null)
		{
			List<long>.Enumerator enumerator = npcIdList.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					long current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
					ProtoWriter.WriteInt64(current, dest);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		List<long> pcClassIdList = messageConvert.PcClassIdList;
		if (pcClassIdList != null)
		{
			List<long>.Enumerator enumerator = pcClassIdList.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					long current2 = enumerator.Current;
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
					ProtoWriter.WriteInt64(current2, dest);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		long pcId = messageConvert.PcId;
		if (pcId != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt64(pcId, dest);
		}
		int point = messageConvert.Point;
		if (point != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(point, dest);
		}
		// Tier is a byte, so its varint never exceeds 255.
		byte tier = messageConvert.Tier;
		if (tier != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteByte(tier, dest);
		}
		int winRate = messageConvert.WinRate;
		if (winRate != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt32(winRate, dest);
		}
	}

	/// <summary>
	/// The list fields are merged into existing lists instead of being replaced, unlike the arrays
	/// of ShopFunctionData, which are rebuilt.
	/// </summary>
	private static SytaVia.BattlePlayerData Read(SytaVia.BattlePlayerData messageConvert, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					if (messageConvert == null)
					{
						SytaVia.BattlePlayerData obj = new SytaVia.BattlePlayerData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					messageConvert.Gender = (SytaVia.Gender)source.ReadInt32();
					continue;
				case 2:
					if (messageConvert == null)
					{
						SytaVia.BattlePlayerData obj = new SytaVia.BattlePlayerData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					messageConvert.GloryPoint = source.ReadInt32();
					continue;
				case 3:
				{
					if (messageConvert == null)
					{
						SytaVia.BattlePlayerData obj = new SytaVia.BattlePlayerData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					// Name is replaced only when ReadString returns a value, so a null result
					// keeps the previous name.
					string text = source.ReadString();
					if (text != null)
					{
						messageConvert.Name = text;
					}
					continue;
				}
				case 4:
				{
					if (messageConvert == null)
					{
						SytaVia.BattlePlayerData obj = new SytaVia.BattlePlayerData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					// An existing list is extended in place. A new list is created only when
					// NpcIdList was null.
					List<long> npcIdList = messageConvert.NpcIdList;
					List<long> oldNpcIdList = npcIdList;
					npcIdList = npcIdList ?? new List<long>();
					if (source.WireType != WireType.String)
					{
						num = source.FieldNumber;
						do
						{
							npcIdList.Add(source.ReadInt64());
						}
						while (source.TryReadFieldHeader(num));
					}
					else
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						while (ProtoReader.HasSubValue(WireType.Variant, source))
						{
							npcIdList.Add(source.ReadInt64());
						}
						ProtoReader.EndSubItem(token, source);
					}
					// Comparing with the original reference decides whether the setter is needed.
					// Starting from null, packed ids 7 and 8 produce a new list [7, 8] that gets
					// assigned. Starting from [1], the same input changes the list to [1, 7, 8]
					// and the setter is not called.
					npcIdList = ((npcIdList == oldNpcIdList) ? null : npcIdList);
					if (npcIdList != null)
					{
						messageConvert.NpcIdList = npcIdList;
					}
					continue;
				}
				case 5:
				{
					if (messageConvert == null)
					{
						SytaVia.BattlePlayerData obj = new SytaVia.BattlePlayerData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					// PcClassIdList follows the same in-place-or-assign rule as NpcIdList.
					List<long> pcClassIdList = messageConvert.PcClassIdList;
					List<long> oldPcClassIdList = pcClassIdList;
					pcClassIdList = pcClassIdList ?? new List<long>();
					if (source.WireType != WireType.String)
					{
						num = source.FieldNumber;
						do
						{
							pcClassIdList.Add(source.ReadInt64());
						}
						while (source.TryReadFieldHeader(num));
					}
					else
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						while (ProtoReader.HasSubValue(WireType.Variant, source))
						{
							pcClassIdList.Add(source.ReadInt64());
						}
						ProtoReader.EndSubItem(token, source);
					}
					pcClassIdList = ((pcClassIdList == oldPcClassIdList) ? null : pcClassIdList);
					if (pcClassIdList != null)
					{
						messageConvert.PcClassIdList = pcClassIdList;
					}
					continue;
				}
				case 6:
					if (messageConvert == null)
					{
						SytaVia.BattlePlayerData obj = new SytaVia.BattlePlayerData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					messageConvert.PcId = source.ReadInt64();
					continue;
				case 7:
					if (messageConvert == null)
					{
						SytaVia.BattlePlayerData obj = new SytaVia.BattlePlayerData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					messageConvert.Point = source.ReadInt32();
					continue;
				case 8:
					if (messageConvert == null)
					{
						SytaVia.BattlePlayerData obj = new SytaVia.BattlePlayerData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					// ReadByte matches the WriteByte used for Tier in Write.
					messageConvert.Tier = source.ReadByte();
					continue;
				case 9:
					if (messageConvert == null)
					{
						SytaVia.BattlePlayerData obj = new SytaVia.BattlePlayerData();
						ProtoReader.NoteObject(obj, source);
						messageConvert = obj;
					}
					messageConvert.WinRate = source.ReadInt32();
					continue;
			}
			if (messageConvert == null)
			{
				SytaVia.BattlePlayerData obj = new SytaVia.BattlePlayerData();
				ProtoReader.NoteObject(obj, source);
				messageConvert = obj;
			}
			// Skipping keeps the reader aligned, so extra fields in a message do not stop the
			// known ones from loading.
			source.SkipField();
		}
		if (messageConvert == null)
		{
			SytaVia.BattlePlayerData obj = new SytaVia.BattlePlayerData();
			ProtoReader.NoteObject(obj, source);
			messageConvert = obj;
		}
		return messageConvert;
	}

	/// <summary>
	/// Nested class instances are passed to StartSubItem as the owning object, while the key-value
	/// list entries pass null. Each collection entry gets its own header, so fields 3 to 7 repeat
	/// once per element.
	/// </summary>
	private static void Write(SytaVia.BattlePlayerCacheData messageConvert, ProtoWriter dest)
	{
		if (messageConvert.GetType() != typeof(SytaVia.BattlePlayerCacheData))
		{
			ThrowUnexpectedSubtype(typeof(SytaVia.BattlePlayerCacheData), messageConvert.GetType());
		}
		// One token variable is reused for every sub-message below. This works because each
		// StartSubItem is closed by its EndSubItem before the next one opens.
		SytaVia.BaseCustomizeData customizeData = messageConvert.CustomizeData;
		SubItemToken token;
		if (customizeData != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			token = ProtoWriter.StartSubItem(customizeData, dest);
			Write(customizeData, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		string groupName = messageConvert.GroupName;
		if (groupName != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(groupName, dest);
		}
		List<byte> guildSkillLevelList = messageConvert.GuildSkillLevelList;
		if (guildSkillLevelList != null)
		{
			List<byte>.Enumerator enumerator = guildSkillLevelList.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					byte current = enumerator.Current;
					// Guild skill levels are bytes written as individual varints under field 3,
					// not as a packed block.
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
					ProtoWriter.WriteByte(current, dest);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		List<SytaVia.BaseSkillData> honorTitleSkillList = messageConvert.HonorTitleSkillList;
		if (honorTitleSkillList != null)
		{
			List<SytaVia.BaseSkillData>.Enumerator enumerator2 = honorTitleSkillList.GetEnumerator();
			try
			{
				while (enumerator2.MoveNext())
				{
					SytaVia.BaseSkillData current2 = enumerator2.Current;
					ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
					// Each skill becomes its own length-delimited sub-message under field 4,
					// written by the BaseSkillData overload.
					token = ProtoWriter.StartSubItem(current2, dest);
					Write(current2, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			finally
			{
				enumerator2.Dispose();
			}
		}
		List<string> monsterNameList = messageConvert.MonsterNameList;
		if (monsterNameList != null)
		{
			List<string>.Enumerator enumerator3 = monsterNameList.GetEnumerator();
			try
			{
				while (enumerator3.MoveNext())
				{
					string current3 = enumerator3.Current;
					ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
					// Each name is its own field-5 entry, so the list order is the order on the
					// wire.
					ProtoWriter.WriteString(current3, dest);
				}
			}
			finally
			{
				enumerator3.Dispose();
			}
		}
		List<KeyValuePair<SytaVia.NpcCacheData, int>> npcCacheList = messageConvert.NpcCacheList;
		if (npcCacheList != null)
		{
			List<KeyValuePair<SytaVia.NpcCacheData, int>>.Enumerator enumerator4 = npcCacheList.GetEnumerator();
			try
			{
				while (enumerator4.MoveNext())
				{
					KeyValuePair<SytaVia.NpcCacheData, int> current4 = enumerator4.Current;
					ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
					// Each cache entry pairs a data object with an int. It is framed as a
					// sub-message and handed to the matching pair overload of Write.
					token = ProtoWriter.StartSubItem(null, dest);
					Write(current4, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			finally
			{
				enumerator4.Dispose();
			}
		}
		List<KeyValuePair<SytaVia.PcCacheData, int>> pcCacheList = messageConvert.PcCacheList;
		if (pcCacheList != null)
		{
			List<KeyValuePair<SytaVia.PcCacheData, int>>.Enumerator enumerator5 = pcCacheList.GetEnumerator();
			try
			{
				while (enumerator5.MoveNext())
				{
					KeyValuePair<SytaVia.PcCacheData, int> current5 = enumerator5.Current;
					ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
					// Player cache entries use field 7 with the same framing as the NPC entries in
					// field 6.
					token = ProtoWriter.StartSubItem(null, dest);
					Write(current5, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			finally
			{
				enumerator5.Dispose();
			}
		}
		long pcId = messageConvert.PcId;
		// A PcId of 0 is left out, so a reader sees no field 8 and keeps its own value.
		if (pcId != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt64(pcId, dest);
		}
		SytaVia.SimplePcData simplePcData = messageConvert.SimplePcData;
		if (simplePcData != null)
		{
			// SimplePcData is the last field, number 9, which keeps the writes in ascending field
			// order.
			ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
			token = ProtoWriter.StartSubItem(simplePcData, dest);
			Write(simplePcData, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}
}
