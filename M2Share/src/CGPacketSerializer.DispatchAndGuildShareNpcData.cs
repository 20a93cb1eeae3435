/*
 * Converts a set of dispatch, guild-shared NPC and illustrated-NPC data types to and from
 * protobuf-net's wire format, with one Write and usually one matching Read per type. Each Write
 * first checks that the object is exactly the expected type, then writes each field with its
 * number and wire type, skipping most zero, false or null values. Each Read loops over incoming
 * field headers until the message or sub-item ends. It fills a passed-in instance, or creates one
 * on first need, and always returns an object even for an empty message. Nested messages and
 * repeated collection entries go through StartSubItem/EndSubItem pairs, and the Read of a parent
 * calls the Read of the child in the same way.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Fields 1 to 5 are written only when they differ from their default, so a reader leaves those
	/// properties as construction set them. UtcEndTime (field 6) is written in every case, even
	/// when it holds DateTime's default value.
	/// </summary>
	private static void Write(DispatchProgressInfo actualObject, ProtoWriter dest)
	{
		// Only the exact type passes; an instance of any subclass makes ThrowUnexpectedSubtype
		// throw, because this writer emits just the fields declared here.
		if (actualObject.GetType() != typeof(DispatchProgressInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(DispatchProgressInfo), actualObject.GetType());
		}
		byte clearIndex = actualObject.ClearIndex;
		// A ClearIndex of 0 writes no bytes at all. A value such as 3 writes a field-1 varint
		// header and then the byte.
		if (clearIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteByte(clearIndex, dest);
		}
		int dispatchId = actualObject.DispatchId;
		if (dispatchId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(dispatchId, dest);
		}
		byte index = actualObject.Index;
		if (index != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteByte(index, dest);
		}
		bool isRecvReward = actualObject.IsRecvReward;
		// False is the default and is not written, so only true reaches the stream.
		if (isRecvReward)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(isRecvReward, dest);
		}
		List<long> npcDbIdList = actualObject.NpcDbIdList;
		// A null list writes nothing, and so does an empty one. After a round trip the two cases
		// look the same, since the reader assigns the property only when it sees a field 5.
		if (npcDbIdList != null)
		{
			List<long> list = npcDbIdList;
			using (List<long>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					long current = enumerator.Current;
					// Each id gets its own field-5 header (unpacked repeated encoding). For
					// example, [7, 9] becomes header, 7, header, 9.
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
					ProtoWriter.WriteInt64(current, dest);
				}
			}
		}
		DateTime utcEndTime = actualObject.UtcEndTime;
		// DateTime is written as a length-delimited sub-message through BclHelpers, which is why
		// the wire type is String and not Variant.
		ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
		BclHelpers.WriteDateTime(utcEndTime, dest);
	}

	/// <summary>
	/// Merges into value when the caller passes an instance; otherwise the object is created lazily
	/// on the first field. ReadFieldHeader returns 0 at the end of the current message or sub-item,
	/// which ends the loop.
	/// </summary>
	private static DispatchProgressInfo Read(DispatchProgressInfo value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				// Each case creates the object only if no earlier field did. NoteObject registers
				// the new instance with the reader before any field is stored on it.
				if (value == null)
				{
					DispatchProgressInfo dispatchProgressInfo2 = new DispatchProgressInfo();
					ProtoReader.NoteObject(dispatchProgressInfo2, source);
					value = dispatchProgressInfo2;
				}
				byte b5 = source.ReadByte();
				value.ClearIndex = b5;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					DispatchProgressInfo dispatchProgressInfo3 = new DispatchProgressInfo();
					ProtoReader.NoteObject(dispatchProgressInfo3, source);
					value = dispatchProgressInfo3;
				}
				int num = source.ReadInt32();
				value.DispatchId = num;
				break;
			}
			case 3:
			{
				if (value == null)
				{
					DispatchProgressInfo dispatchProgressInfo4 = new DispatchProgressInfo();
					ProtoReader.NoteObject(dispatchProgressInfo4, source);
					value = dispatchProgressInfo4;
				}
				byte b6 = source.ReadByte();
				value.Index = b6;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					DispatchProgressInfo dispatchProgressInfo5 = new DispatchProgressInfo();
					ProtoReader.NoteObject(dispatchProgressInfo5, source);
					value = dispatchProgressInfo5;
				}
				bool flag = source.ReadBoolean();
				value.IsRecvReward = flag;
				break;
			}
			case 5:
			{
				if (value == null)
				{
					DispatchProgressInfo dispatchProgressInfo6 = new DispatchProgressInfo();
					ProtoReader.NoteObject(dispatchProgressInfo6, source);
					value = dispatchProgressInfo6;
				}
				// list2 keeps the original reference so that, after reading, the code can tell
				// whether a new list was made or the existing one was appended to.
				List<long> list = value.NpcDbIdList;
				List<long> list2 = list;
				if (list == null)
				{
					list = new List<long>();
				}
				// Both encodings are accepted. Unpacked entries each carry a Variant header, while
				// a packed block arrives as one length-delimited String field holding back-to-back
				// varints.
				if (source.WireType != WireType.String)
				{
					int num2 = source.FieldNumber;
					// Reads the first value, then keeps reading while the very next header has the
					// same field number. TryReadFieldHeader consumes that header only on a match,
					// so a different field is left for the outer loop.
					do
					{
						list.Add(source.ReadInt64());
					}
					while (source.TryReadFieldHeader(num2));
				}
				else
				{
					// In packed form, HasSubValue keeps returning true until the sub-item's length
					// is used up, so every varint inside the block is added.
					SubItemToken token = ProtoReader.StartSubItem(source);
					while (ProtoReader.HasSubValue(WireType.Variant, source))
					{
						list.Add(source.ReadInt64());
					}
					ProtoReader.EndSubItem(token, source);
				}
				// The property is set only when a new list was created. With an existing list of
				// [1] and incoming 2, 3, the list becomes [1, 2, 3] in place and is not
				// reassigned; with a null property, a fresh [2, 3] is assigned.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					value.NpcDbIdList = list2;
				}
				break;
			}
			case 6:
			{
				if (value == null)
				{
					DispatchProgressInfo dispatchProgressInfo8 = new DispatchProgressInfo();
					ProtoReader.NoteObject(dispatchProgressInfo8, source);
					value = dispatchProgressInfo8;
				}
				DateTime dateTime = BclHelpers.ReadDateTime(source);
				value.UtcEndTime = dateTime;
				break;
			}
			// Unknown field numbers are skipped whatever their wire type, so extra fields in the
			// stream do not stop the read.
			default:
				if (value == null)
				{
					DispatchProgressInfo dispatchProgressInfo9 = new DispatchProgressInfo();
					ProtoReader.NoteObject(dispatchProgressInfo9, source);
					value = dispatchProgressInfo9;
				}
				source.SkipField();
				break;
			}
		}
		// An empty message, with no fields at all, still returns a new instance and not null.
		if (value == null)
		{
			DispatchProgressInfo dispatchProgressInfo10 = new DispatchProgressInfo();
			ProtoReader.NoteObject(dispatchProgressInfo10, source);
			value = dispatchProgressInfo10;
		}
		return value;
	}

	/// <summary>
	/// Writes every list entry as a field-1 length-prefixed sub-message. StartSubItem and
	/// EndSubItem frame each entry so the nested DispatchProgressInfo writer's bytes carry their
	/// own length.
	/// </summary>
	private static void Write(PlayerDispatchData actualObject, ProtoWriter dest)
	{
		if (actualObject.GetType() != typeof(PlayerDispatchData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerDispatchData), actualObject.GetType());
		}
		List<DispatchProgressInfo> dispatchProgressInfoList = actualObject.DispatchProgressInfoList;
		if (dispatchProgressInfoList != null)
		{
			List<DispatchProgressInfo> list = dispatchProgressInfoList;
			using (List<DispatchProgressInfo>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					DispatchProgressInfo current = enumerator.Current;
					// Nested messages use wire type String, meaning length-delimited, and not a
					// group encoding.
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(current, dest);
					Write(current, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
	}

	/// <summary>
	/// Every element is read with null passed in, so each entry becomes a fresh
	/// DispatchProgressInfo and is never merged into an existing element.
	/// </summary>
	private static PlayerDispatchData Read(PlayerDispatchData value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (value == null)
				{
					PlayerDispatchData playerDispatchData2 = new PlayerDispatchData();
					ProtoReader.NoteObject(playerDispatchData2, source);
					value = playerDispatchData2;
				}
				// Existing entries are kept and new ones are appended after them. If field-1 runs
				// are split by other fields, the second run finds the list already set on value
				// and appends to it.
				List<DispatchProgressInfo> list = value.DispatchProgressInfoList;
				List<DispatchProgressInfo> list2 = list;
				if (list == null)
				{
					list = new List<DispatchProgressInfo>();
				}
				// Consecutive field-1 entries are read in one do/while, each framed by its own
				// StartSubItem/EndSubItem pair, which confines the nested Read to that entry's
				// bytes.
				int num = source.FieldNumber;
				do
				{
					List<DispatchProgressInfo> list3 = list;
					SubItemToken token = ProtoReader.StartSubItem(source);
					DispatchProgressInfo item = Read((DispatchProgressInfo)null, source);
					ProtoReader.EndSubItem(token, source);
					list3.Add(item);
				}
				while (source.TryReadFieldHeader(num));
				// The list is assigned only when it was created here; a list that existed before
				// is changed in place.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					value.DispatchProgressInfoList = list2;
				}
			}
			else
			{
				// Any field other than 1 is skipped, but the object is still created, so the
				// result is never null once a field has been seen.
				if (value == null)
				{
					PlayerDispatchData playerDispatchData5 = new PlayerDispatchData();
					ProtoReader.NoteObject(playerDispatchData5, source);
					value = playerDispatchData5;
				}
				source.SkipField();
			}
		}
		if (value == null)
		{
			PlayerDispatchData playerDispatchData6 = new PlayerDispatchData();
			ProtoReader.NoteObject(playerDispatchData6, source);
			value = playerDispatchData6;
		}
		return value;
	}

	/// <summary>
	/// The nested NpcCacheData is written only when it is not null, as a field-1 sub-message
	/// through its own Write overload. OwnerPcId is written only when it is non-zero.
	/// </summary>
	private static void Write(GuildNpcCacheData actualObject, ProtoWriter dest)
	{
		if (actualObject.GetType() != typeof(GuildNpcCacheData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GuildNpcCacheData), actualObject.GetType());
		}
		NpcCacheData npcCacheData = actualObject.NpcCacheData;
		if (npcCacheData != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(npcCacheData, dest);
			Write(npcCacheData, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		long ownerPcId = actualObject.OwnerPcId;
		if (ownerPcId != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(ownerPcId, dest);
		}
	}

	/// <summary>
	/// Field 1 merges into the existing NpcCacheData; field 2 overwrites OwnerPcId, so when a field
	/// repeats, the last value read wins for the scalar.
	/// </summary>
	private static GuildNpcCacheData Read(GuildNpcCacheData value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (value == null)
				{
					GuildNpcCacheData guildNpcCacheData2 = new GuildNpcCacheData();
					ProtoReader.NoteObject(guildNpcCacheData2, source);
					value = guildNpcCacheData2;
				}
				// Passing the current NpcCacheData lets a second field-1 occurrence update the
				// same object instead of replacing it.
				NpcCacheData npcCacheData = value.NpcCacheData;
				SubItemToken token = ProtoReader.StartSubItem(source);
				NpcCacheData npcCacheData2 = Read(npcCacheData, source);
				ProtoReader.EndSubItem(token, source);
				NpcCacheData value2 = npcCacheData2;
				// The property is set only when the nested Read returns something, so an existing
				// value is never cleared to null here.
				if (value2 != null)
				{
					value.NpcCacheData = value2;
				}
				break;
			}
			case 2:
			{
				if (value == null)
				{
					GuildNpcCacheData guildNpcCacheData5 = new GuildNpcCacheData();
					ProtoReader.NoteObject(guildNpcCacheData5, source);
					value = guildNpcCacheData5;
				}
				long num = source.ReadInt64();
				value.OwnerPcId = num;
				break;
			}
			default:
				if (value == null)
				{
					GuildNpcCacheData guildNpcCacheData6 = new GuildNpcCacheData();
					ProtoReader.NoteObject(guildNpcCacheData6, source);
					value = guildNpcCacheData6;
				}
				source.SkipField();
				break;
			}
		}
		if (value == null)
		{
			GuildNpcCacheData guildNpcCacheData7 = new GuildNpcCacheData();
			ProtoReader.NoteObject(guildNpcCacheData7, source);
			value = guildNpcCacheData7;
		}
		return value;
	}

	/// <summary>
	/// Writes four optional fields, each skipped at its default: the class data as a sub-message,
	/// combat power, owner id and user name.
	/// </summary>
	private static void Write(GuildShareNpcData actualObject, ProtoWriter dest)
	{
		if (actualObject.GetType() != typeof(GuildShareNpcData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GuildShareNpcData), actualObject.GetType());
		}
		NpcClassData npcClassData = actualObject.NpcClassData;
		if (npcClassData != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(npcClassData, dest);
			// The cast picks the BaseClassData overload, so the nested payload is written by the
			// base-type writer and not by a writer for NpcClassData.
			Write((BaseClassData)npcClassData, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		int npcCombatPower = actualObject.NpcCombatPower;
		if (npcCombatPower != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(npcCombatPower, dest);
		}
		long ownerPcDbId = actualObject.OwnerPcDbId;
		if (ownerPcDbId != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(ownerPcDbId, dest);
		}
		string userName = actualObject.UserName;
		// Only null is skipped; an empty string is still written as field 4 with length 0.
		if (userName != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(userName, dest);
		}
	}

	private static GuildShareNpcData Read(GuildShareNpcData value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (value == null)
				{
					GuildShareNpcData guildShareNpcData2 = new GuildShareNpcData();
					ProtoReader.NoteObject(guildShareNpcData2, source);
					value = guildShareNpcData2;
				}
				NpcClassData npcClassData = value.NpcClassData;
				SubItemToken token = ProtoReader.StartSubItem(source);
				// The base-type reader's result is cast back to NpcClassData; if it returned some
				// other BaseClassData type, the cast would throw InvalidCastException.
				NpcClassData npcClassData2 = (NpcClassData)Read((BaseClassData)npcClassData, source);
				ProtoReader.EndSubItem(token, source);
				NpcClassData value2 = npcClassData2;
				if (value2 != null)
				{
					value.NpcClassData = value2;
				}
				break;
			}
			case 2:
			{
				if (value == null)
				{
					GuildShareNpcData guildShareNpcData5 = new GuildShareNpcData();
					ProtoReader.NoteObject(guildShareNpcData5, source);
					value = guildShareNpcData5;
				}
				int num = source.ReadInt32();
				value.NpcCombatPower = num;
				break;
			}
			case 3:
			{
				if (value == null)
				{
					GuildShareNpcData guildShareNpcData6 = new GuildShareNpcData();
					ProtoReader.NoteObject(guildShareNpcData6, source);
					value = guildShareNpcData6;
				}
				long num2 = source.ReadInt64();
				value.OwnerPcDbId = num2;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					GuildShareNpcData guildShareNpcData7 = new GuildShareNpcData();
					ProtoReader.NoteObject(guildShareNpcData7, source);
					value = guildShareNpcData7;
				}
				string value3 = source.ReadString();
				// UserName is assigned only with a non-null string, so a prior value is never
				// cleared to null.
				if (value3 != null)
				{
					value.UserName = value3;
				}
				break;
			}
			default:
				if (value == null)
				{
					GuildShareNpcData guildShareNpcData9 = new GuildShareNpcData();
					ProtoReader.NoteObject(guildShareNpcData9, source);
					value = guildShareNpcData9;
				}
				source.SkipField();
				break;
			}
		}
		if (value == null)
		{
			GuildShareNpcData guildShareNpcData10 = new GuildShareNpcData();
			ProtoReader.NoteObject(guildShareNpcData10, source);
			value = guildShareNpcData10;
		}
		return value;
	}

	/// <summary>
	/// Writes OwnerPcId when it is non-zero, then writes each map entry as its own field-2
	/// sub-message. The KeyValuePair overload writes both the key and the value inside that
	/// framing.
	/// </summary>
	private static void Write(GuildShareNpcReuseTimeData actualObject, ProtoWriter dest)
	{
		if (actualObject.GetType() != typeof(GuildShareNpcReuseTimeData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GuildShareNpcReuseTimeData), actualObject.GetType());
		}
		long ownerPcId = actualObject.OwnerPcId;
		if (ownerPcId != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(ownerPcId, dest);
		}
		Dictionary<GuildNpcContentsType, DateTime> reuseTimeMap = actualObject.ReuseTimeMap;
		if (reuseTimeMap != null)
		{
			Dictionary<GuildNpcContentsType, DateTime> dictionary = reuseTimeMap;
			// Entries come out in the dictionary's enumeration order; the reader rebuilds a
			// dictionary, so order carries no meaning on the wire.
			using (Dictionary<GuildNpcContentsType, DateTime>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<GuildNpcContentsType, DateTime> current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					// Null is passed as the object for the sub-item frame, not the pair itself.
					SubItemToken token = ProtoWriter.StartSubItem(null, dest);
					Write(current, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
	}

	/// <summary>
	/// The nested if/else does the same job as a switch: field 1 is OwnerPcId, field 2 is a map
	/// entry, and everything else is skipped.
	/// </summary>
	private static GuildShareNpcReuseTimeData Read(GuildShareNpcReuseTimeData value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field == 2)
				{
					if (value == null)
					{
						GuildShareNpcReuseTimeData guildShareNpcReuseTimeData3 = new GuildShareNpcReuseTimeData();
						ProtoReader.NoteObject(guildShareNpcReuseTimeData3, source);
						value = guildShareNpcReuseTimeData3;
					}
					// Entries are added into the existing map when there is one, and the property
					// is reassigned only if a new dictionary had to be created.
					Dictionary<GuildNpcContentsType, DateTime> dictionary = value.ReuseTimeMap;
					Dictionary<GuildNpcContentsType, DateTime> dictionary2 = dictionary;
					if (dictionary == null)
					{
						dictionary = new Dictionary<GuildNpcContentsType, DateTime>();
					}
					int num = source.FieldNumber;
					do
					{
						Dictionary<GuildNpcContentsType, DateTime> dictionary3 = dictionary;
						// Each entry starts from a default pair and is filled by the KeyValuePair
						// reader inside its own sub-item frame.
						KeyValuePair<GuildNpcContentsType, DateTime> key = default(KeyValuePair<GuildNpcContentsType, DateTime>);
						SubItemToken token = ProtoReader.StartSubItem(source);
						KeyValuePair<GuildNpcContentsType, DateTime> keyValuePair = Read(key, source);
						ProtoReader.EndSubItem(token, source);
						// Dictionary.Add throws ArgumentException on a duplicate key. That happens
						// both for a key repeated in the stream and for a key already in an
						// existing map passed in.
						dictionary3.Add(keyValuePair.Key, keyValuePair.Value);
					}
					while (source.TryReadFieldHeader(num));
					dictionary2 = ((dictionary2 == dictionary) ? null : dictionary);
					if (dictionary2 != null)
					{
						value.ReuseTimeMap = dictionary2;
					}
				}
				else
				{
					if (value == null)
					{
						GuildShareNpcReuseTimeData guildShareNpcReuseTimeData5 = new GuildShareNpcReuseTimeData();
						ProtoReader.NoteObject(guildShareNpcReuseTimeData5, source);
						value = guildShareNpcReuseTimeData5;
					}
					source.SkipField();
				}
			}
			else
			{
				if (value == null)
				{
					GuildShareNpcReuseTimeData guildShareNpcReuseTimeData7 = new GuildShareNpcReuseTimeData();
					ProtoReader.NoteObject(guildShareNpcReuseTimeData7, source);
					value = guildShareNpcReuseTimeData7;
				}
				long num2 = source.ReadInt64();
				value.OwnerPcId = num2;
			}
		}
		if (value == null)
		{
			GuildShareNpcReuseTimeData guildShareNpcReuseTimeData11 = new GuildShareNpcReuseTimeData();
			ProtoReader.NoteObject(guildShareNpcReuseTimeData11, source);
			value = guildShareNpcReuseTimeData11;
		}
		return value;
	}

	/// <summary>
	/// OwnerPcId is written only when it is non-zero, but ReuseTime is written in every case, even
	/// at DateTime's default value.
	/// </summary>
	private static void Write(GuildShareNpcReuseTimeUpdateData actualObject, ProtoWriter dest)
	{
		if (actualObject.GetType() != typeof(GuildShareNpcReuseTimeUpdateData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GuildShareNpcReuseTimeUpdateData), actualObject.GetType());
		}
		long ownerPcId = actualObject.OwnerPcId;
		if (ownerPcId != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(ownerPcId, dest);
		}
		DateTime reuseTime = actualObject.ReuseTime;
		ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
		BclHelpers.WriteDateTime(reuseTime, dest);
	}

	/// <summary>
	/// Field 1 is OwnerPcId, field 2 is ReuseTime, and anything else is skipped; a repeated field
	/// overwrites the earlier value.
	/// </summary>
	private static GuildShareNpcReuseTimeUpdateData Read(GuildShareNpcReuseTimeUpdateData value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field == 2)
				{
					if (value == null)
					{
						GuildShareNpcReuseTimeUpdateData guildShareNpcReuseTimeUpdateData3 = new GuildShareNpcReuseTimeUpdateData();
						ProtoReader.NoteObject(guildShareNpcReuseTimeUpdateData3, source);
						value = guildShareNpcReuseTimeUpdateData3;
					}
					// BclHelpers.ReadDateTime reads the length-delimited DateTime sub-message
					// written by BclHelpers.WriteDateTime.
					DateTime dateTime = BclHelpers.ReadDateTime(source);
					value.ReuseTime = dateTime;
				}
				else
				{
					if (value == null)
					{
						GuildShareNpcReuseTimeUpdateData guildShareNpcReuseTimeUpdateData5 = new GuildShareNpcReuseTimeUpdateData();
						ProtoReader.NoteObject(guildShareNpcReuseTimeUpdateData5, source);
						value = guildShareNpcReuseTimeUpdateData5;
					}
					source.SkipField();
				}
			}
			else
			{
				if (value == null)
				{
					GuildShareNpcReuseTimeUpdateData guildShareNpcReuseTimeUpdateData7 = new GuildShareNpcReuseTimeUpdateData();
					ProtoReader.NoteObject(guildShareNpcReuseTimeUpdateData7, source);
					value = guildShareNpcReuseTimeUpdateData7;
				}
				long num = source.ReadInt64();
				value.OwnerPcId = num;
			}
		}
		if (value == null)
		{
			GuildShareNpcReuseTimeUpdateData guildShareNpcReuseTimeUpdateData9 = new GuildShareNpcReuseTimeUpdateData();
			ProtoReader.NoteObject(guildShareNpcReuseTimeUpdateData9, source);
			value = guildShareNpcReuseTimeUpdateData9;
		}
		return value;
	}

	/// <summary>
	/// Each of the three ints is written as a varint only when it is non-zero, so an all-zero
	/// object produces an empty message.
	/// </summary>
	private static void Write(IllustratedNpcVotedInfo actualObject, ProtoWriter dest)
	{
		if (actualObject.GetType() != typeof(IllustratedNpcVotedInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(IllustratedNpcVotedInfo), actualObject.GetType());
		}
		int id = actualObject.Id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(id, dest);
		}
		int totalCount = actualObject.TotalCount;
		if (totalCount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(totalCount, dest);
		}
		int totalScore = actualObject.TotalScore;
		if (totalScore != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(totalScore, dest);
		}
	}

	/// <summary>
	/// Omitted fields leave the properties as construction set them, which matches the writer
	/// skipping zeros.
	/// </summary>
	private static IllustratedNpcVotedInfo Read(IllustratedNpcVotedInfo value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (value == null)
				{
					IllustratedNpcVotedInfo illustratedNpcVotedInfo2 = new IllustratedNpcVotedInfo();
					ProtoReader.NoteObject(illustratedNpcVotedInfo2, source);
					value = illustratedNpcVotedInfo2;
				}
				int num = source.ReadInt32();
				value.Id = num;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					IllustratedNpcVotedInfo illustratedNpcVotedInfo3 = new IllustratedNpcVotedInfo();
					ProtoReader.NoteObject(illustratedNpcVotedInfo3, source);
					value = illustratedNpcVotedInfo3;
				}
				int num2 = source.ReadInt32();
				value.TotalCount = num2;
				break;
			}
			case 3:
			{
				if (value == null)
				{
					IllustratedNpcVotedInfo illustratedNpcVotedInfo4 = new IllustratedNpcVotedInfo();
					ProtoReader.NoteObject(illustratedNpcVotedInfo4, source);
					value = illustratedNpcVotedInfo4;
				}
				int num3 = source.ReadInt32();
				value.TotalScore = num3;
				break;
			}
			default:
				if (value == null)
				{
					IllustratedNpcVotedInfo illustratedNpcVotedInfo5 = new IllustratedNpcVotedInfo();
					ProtoReader.NoteObject(illustratedNpcVotedInfo5, source);
					value = illustratedNpcVotedInfo5;
				}
				source.SkipField();
				break;
			}
		}
		if (value == null)
		{
			IllustratedNpcVotedInfo illustratedNpcVotedInfo6 = new IllustratedNpcVotedInfo();
			ProtoReader.NoteObject(illustratedNpcVotedInfo6, source);
			value = illustratedNpcVotedInfo6;
		}
		return value;
	}

	/// <summary>
	/// IssueUtcTime is written first in every case; the name and the field called commnet are
	/// skipped when null, and the three ids and counts are skipped when 0.
	/// </summary>
	private static void Write(IllustratedNpcCommentInfo actualObject, ProtoWriter dest)
	{
		if (actualObject.GetType() != typeof(IllustratedNpcCommentInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(IllustratedNpcCommentInfo), actualObject.GetType());
		}
		DateTime issueUtcTime = actualObject.IssueUtcTime;
		ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
		BclHelpers.WriteDateTime(issueUtcTime, dest);
		string name = actualObject.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(name, dest);
		}
		int npcTableId = actualObject.NpcTableId;
		if (npcTableId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(npcTableId, dest);
		}
		long pcId = actualObject.PcId;
		if (pcId != 0L)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt64(pcId, dest);
		}
		// Negative ints are written as full-width varints by WriteInt32 (no zigzag encoding), so
		// any negative count costs ten bytes.
		int recomendCount = actualObject.RecomendCount;
		if (recomendCount != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(recomendCount, dest);
		}
		string commnet = actualObject.commnet;
		if (commnet != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			ProtoWriter.WriteString(commnet, dest);
		}
	}

	/// <summary>
	/// Reads six fields, matching the writer's numbers. The two string fields are assigned only
	/// when ReadString returns non-null, so an existing string is kept otherwise.
	/// </summary>
	private static IllustratedNpcCommentInfo Read(IllustratedNpcCommentInfo value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (value == null)
				{
					IllustratedNpcCommentInfo illustratedNpcCommentInfo2 = new IllustratedNpcCommentInfo();
					ProtoReader.NoteObject(illustratedNpcCommentInfo2, source);
					value = illustratedNpcCommentInfo2;
				}
				DateTime dateTime = BclHelpers.ReadDateTime(source);
				value.IssueUtcTime = dateTime;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					IllustratedNpcCommentInfo illustratedNpcCommentInfo3 = new IllustratedNpcCommentInfo();
					ProtoReader.NoteObject(illustratedNpcCommentInfo3, source);
					value = illustratedNpcCommentInfo3;
				}
				string value3 = source.ReadString();
				if (value3 != null)
				{
					value.Name = value3;
				}
				break;
			}
			case 3:
			{
				if (value == null)
				{
					IllustratedNpcCommentInfo illustratedNpcCommentInfo5 = new IllustratedNpcCommentInfo();
					ProtoReader.NoteObject(illustratedNpcCommentInfo5, source);
					value = illustratedNpcCommentInfo5;
				}
				int num = source.ReadInt32();
				value.NpcTableId = num;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					IllustratedNpcCommentInfo illustratedNpcCommentInfo6 = new IllustratedNpcCommentInfo();
					ProtoReader.NoteObject(illustratedNpcCommentInfo6, source);
					value = illustratedNpcCommentInfo6;
				}
				long num2 = source.ReadInt64();
				value.PcId = num2;
				break;
			}
			case 5:
			{
				if (value == null)
				{
					IllustratedNpcCommentInfo illustratedNpcCommentInfo7 = new IllustratedNpcCommentInfo();
					ProtoReader.NoteObject(illustratedNpcCommentInfo7, source);
					value = illustratedNpcCommentInfo7;
				}
				int num3 = source.ReadInt32();
				value.RecomendCount = num3;
				break;
			}
			case 6:
			{
				if (value == null)
				{
					IllustratedNpcCommentInfo illustratedNpcCommentInfo8 = new IllustratedNpcCommentInfo();
					ProtoReader.NoteObject(illustratedNpcCommentInfo8, source);
					value = illustratedNpcCommentInfo8;
				}
				// Field 6 maps to the property named commnet, which must keep that name to match
				// the writer.
				string value4 = source.ReadString();
				if (value4 != null)
				{
					value.commnet = value4;
				}
				break;
			}
			default:
				if (value == null)
				{
					IllustratedNpcCommentInfo illustratedNpcCommentInfo9 = new IllustratedNpcCommentInfo();
					ProtoReader.NoteObject(illustratedNpcCommentInfo9, source);
					value = illustratedNpcCommentInfo9;
				}
				source.SkipField();
				break;
			}
		}
		if (value == null)
		{
			IllustratedNpcCommentInfo illustratedNpcCommentInfo10 = new IllustratedNpcCommentInfo();
			ProtoReader.NoteObject(illustratedNpcCommentInfo10, source);
			value = illustratedNpcCommentInfo10;
		}
		return value;
	}

	/// <summary>
	/// AccessMask is written as a single byte varint and NpcTableId as an int32 varint, each only
	/// when it is non-zero.
	/// </summary>
	private static void Write(IllustratedNpcAccessInfo actualObject, ProtoWriter dest)
	{
		if (actualObject.GetType() != typeof(IllustratedNpcAccessInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(IllustratedNpcAccessInfo), actualObject.GetType());
		}
		byte accessMask = actualObject.AccessMask;
		if (accessMask != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteByte(accessMask, dest);
		}
		int npcTableId = actualObject.NpcTableId;
		if (npcTableId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(npcTableId, dest);
		}
	}
}
