/*
 * Encodes and decodes a family of relay and notification packets in the protocol buffers wire
 * format through protobuf-net's ProtoWriter and ProtoReader. RelayData is the base type. Its
 * writer emits whichever of seven known subtypes the value is as a nested message under that
 * subtype's field number, then the base Id. Its reader switches to, or merges into, the matching
 * subtype instance when such a field appears. The base pair calls each subtype's own Write and
 * Read between StartSubItem and EndSubItem. Writers omit zero, false and null members, and readers
 * create instances lazily, skip unknown fields and never return null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes the subtype part first, as a nested message, and the base Id after it. Only the first
	/// matching branch of the if chain runs, so at most one subtype field is emitted per value.
	/// </summary>
	private static void Write(SytaVia.RelayData value, ProtoBuf.ProtoWriter writer)
	{
		// Each as-cast yields null unless value has that type; only the variable picked by the
		// matching branch below is used.
		SytaVia.FriendFinishLandEventNotiPacketData friendFinishLandEventNoti = value as SytaVia.FriendFinishLandEventNotiPacketData;
		SytaVia.ReturnToMainPacketData returnToMain = value as SytaVia.ReturnToMainPacketData;
		SytaVia.NotifyTownBattleAnsPacketData notifyTownBattleAns = value as SytaVia.NotifyTownBattleAnsPacketData;
		SytaVia.LandEventFinishNotifyPacketData landEventFinishNotify = value as SytaVia.LandEventFinishNotifyPacketData;
		SytaVia.SendMailNotifyPacketData sendMailNotify = value as SytaVia.SendMailNotifyPacketData;
		SytaVia.LandEventOccurInfoNotifyPacketData landEventOccurInfoNotify = value as SytaVia.LandEventOccurInfoNotifyPacketData;
		SytaVia.LandEventNotifyPacketData landEventNotify = value as SytaVia.LandEventNotifyPacketData;
		ProtoBuf.SubItemToken token;
		if (value is SytaVia.FriendFinishLandEventNotiPacketData)
		{
			// Field 710 with wire type String gives the tag (710 << 3) | 2 = 5682, written as a
			// varint. A length prefix and the nested subtype message follow it.
			ProtoBuf.ProtoWriter.WriteFieldHeader(710, ProtoBuf.WireType.String, writer);
			// This receives no instance, while the member writes further down pass the child
			// object. EndSubItem must get this same token, so the nested message is closed before
			// the next field is written.
			token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			Write(friendFinishLandEventNoti, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		else if (value is SytaVia.ReturnToMainPacketData)
		{
			// Every subtype branch repeats the 710 pattern; only the field number differs (916,
			// 923, 924, 926, 927, 928). The reader's switch must use the same numbers for the same
			// types.
			ProtoBuf.ProtoWriter.WriteFieldHeader(916, ProtoBuf.WireType.String, writer);
			token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			Write(returnToMain, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		else if (value is SytaVia.NotifyTownBattleAnsPacketData)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(923, ProtoBuf.WireType.String, writer);
			token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			Write(notifyTownBattleAns, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		else if (value is SytaVia.LandEventFinishNotifyPacketData)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(924, ProtoBuf.WireType.String, writer);
			token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			Write(landEventFinishNotify, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		else if (value is SytaVia.SendMailNotifyPacketData)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(926, ProtoBuf.WireType.String, writer);
			token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			Write(sendMailNotify, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		else if (value is SytaVia.LandEventOccurInfoNotifyPacketData)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(927, ProtoBuf.WireType.String, writer);
			token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			Write(landEventOccurInfoNotify, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		else if (value is SytaVia.LandEventNotifyPacketData)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(928, ProtoBuf.WireType.String, writer);
			token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			Write(landEventNotify, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		else if (value.GetType() != typeof(SytaVia.RelayData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.RelayData), value.GetType());
		}
		// A zero Id is not written, and the reader leaves it at its default, so it round-trips as
		// 0. For example, Id 5 becomes the bytes 08 05. WriteInt32 encodes a negative Id as a
		// ten-byte varint.
		int id = value.Id;
		if (id != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		}
	}

	/// <summary>
	/// Reads headers until ReadFieldHeader returns 0 at the end of the current message or sub-item.
	/// The value argument may be null or an instance to fill. The returned reference can be a
	/// different object from the one passed in, so callers must use the return value.
	/// </summary>
	private static SytaVia.RelayData Read(SytaVia.RelayData value, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			int id;
			switch (field)
			{
			case 1:
				// The base object is created only when the first field needs it. NoteObject
				// registers it with the reader as soon as it exists, before any member is set.
				if (value == null)
				{
					SytaVia.RelayData relayData = new SytaVia.RelayData();
					ProtoBuf.ProtoReader.NoteObject(relayData, reader);
					value = relayData;
				}
				// The int32 read here is stored on whatever object value currently is, base or
				// subtype, because Id lives on the base type.
				id = reader.ReadInt32();
				value.Id = id;
				break;
			case 710:
			{
				// A subtype field can find value already set to a plain RelayData (from an earlier
				// field 1 or from the caller) or to another subtype. The code then makes a new
				// instance of this subtype, and Merge copies the state read so far into it, so an
				// Id that arrived first is kept.
				if (value != null && !(value is SytaVia.FriendFinishLandEventNotiPacketData))
				{
					SytaVia.RelayData previous = value;
					SytaVia.FriendFinishLandEventNotiPacketData friendFinishLandEventNotiPacketData = new SytaVia.FriendFinishLandEventNotiPacketData();
					ProtoBuf.ProtoReader.NoteObject(friendFinishLandEventNotiPacketData, reader);
					value = (SytaVia.RelayData)ProtoBuf.ProtoReader.Merge(reader, previous, friendFinishLandEventNotiPacketData);
				}
				// If value was still null, this cast yields null and the subtype Read creates the
				// instance. If value was already this subtype, it is reused and filled further.
				SytaVia.FriendFinishLandEventNotiPacketData target = (SytaVia.FriendFinishLandEventNotiPacketData)value;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				// The result is stored back into value, so later fields, including field 1, land
				// on the subtype object rather than on a discarded base one.
				SytaVia.FriendFinishLandEventNotiPacketData result = Read(target, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				value = result;
				break;
			}
			// Cases 916 to 928 repeat case 710 step for step for their own subtype and its Read
			// overload.
			case 916:
			{
				if (value != null && !(value is SytaVia.ReturnToMainPacketData))
				{
					SytaVia.RelayData previous = value;
					SytaVia.ReturnToMainPacketData returnToMainPacketData = new SytaVia.ReturnToMainPacketData();
					ProtoBuf.ProtoReader.NoteObject(returnToMainPacketData, reader);
					value = (SytaVia.RelayData)ProtoBuf.ProtoReader.Merge(reader, previous, returnToMainPacketData);
				}
				SytaVia.ReturnToMainPacketData target = (SytaVia.ReturnToMainPacketData)value;
				ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
				SytaVia.ReturnToMainPacketData result = Read(target, reader);
				ProtoBuf.ProtoReader.EndSubItem(token2, reader);
				value = result;
				break;
			}
			case 923:
			{
				if (value != null && !(value is SytaVia.NotifyTownBattleAnsPacketData))
				{
					SytaVia.RelayData previous = value;
					SytaVia.NotifyTownBattleAnsPacketData notifyTownBattleAnsPacketData = new SytaVia.NotifyTownBattleAnsPacketData();
					ProtoBuf.ProtoReader.NoteObject(notifyTownBattleAnsPacketData, reader);
					value = (SytaVia.RelayData)ProtoBuf.ProtoReader.Merge(reader, previous, notifyTownBattleAnsPacketData);
				}
				SytaVia.NotifyTownBattleAnsPacketData target = (SytaVia.NotifyTownBattleAnsPacketData)value;
				ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
				SytaVia.NotifyTownBattleAnsPacketData result = Read(target, reader);
				ProtoBuf.ProtoReader.EndSubItem(token3, reader);
				value = result;
				break;
			}
			case 924:
			{
				if (value != null && !(value is SytaVia.LandEventFinishNotifyPacketData))
				{
					SytaVia.RelayData previous = value;
					SytaVia.LandEventFinishNotifyPacketData landEventFinishNotifyPacketData = new SytaVia.LandEventFinishNotifyPacketData();
					ProtoBuf.ProtoReader.NoteObject(landEventFinishNotifyPacketData, reader);
					value = (SytaVia.RelayData)ProtoBuf.ProtoReader.Merge(reader, previous, landEventFinishNotifyPacketData);
				}
				SytaVia.LandEventFinishNotifyPacketData target = (SytaVia.LandEventFinishNotifyPacketData)value;
				ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(reader);
				SytaVia.LandEventFinishNotifyPacketData result = Read(target, reader);
				ProtoBuf.ProtoReader.EndSubItem(token4, reader);
				value = result;
				break;
			}
			case 926:
			{
				if (value != null && !(value is SytaVia.SendMailNotifyPacketData))
				{
					SytaVia.RelayData previous = value;
					SytaVia.SendMailNotifyPacketData sendMailNotifyPacketData = new SytaVia.SendMailNotifyPacketData();
					ProtoBuf.ProtoReader.NoteObject(sendMailNotifyPacketData, reader);
					value = (SytaVia.RelayData)ProtoBuf.ProtoReader.Merge(reader, previous, sendMailNotifyPacketData);
				}
				SytaVia.SendMailNotifyPacketData target = (SytaVia.SendMailNotifyPacketData)value;
				ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoReader.StartSubItem(reader);
				SytaVia.SendMailNotifyPacketData result = Read(target, reader);
				ProtoBuf.ProtoReader.EndSubItem(token5, reader);
				value = result;
				break;
			}
			case 927:
			{
				if (value != null && !(value is SytaVia.LandEventOccurInfoNotifyPacketData))
				{
					SytaVia.RelayData previous = value;
					SytaVia.LandEventOccurInfoNotifyPacketData landEventOccurInfoNotifyPacketData = new SytaVia.LandEventOccurInfoNotifyPacketData();
					ProtoBuf.ProtoReader.NoteObject(landEventOccurInfoNotifyPacketData, reader);
					value = (SytaVia.RelayData)ProtoBuf.ProtoReader.Merge(reader, previous, landEventOccurInfoNotifyPacketData);
				}
				SytaVia.LandEventOccurInfoNotifyPacketData target = (SytaVia.LandEventOccurInfoNotifyPacketData)value;
				ProtoBuf.SubItemToken token6 = ProtoBuf.ProtoReader.StartSubItem(reader);
				SytaVia.LandEventOccurInfoNotifyPacketData result = Read(target, reader);
				ProtoBuf.ProtoReader.EndSubItem(token6, reader);
				value = result;
				break;
			}
			case 928:
			{
				if (value != null && !(value is SytaVia.LandEventNotifyPacketData))
				{
					SytaVia.RelayData previous = value;
					SytaVia.LandEventNotifyPacketData landEventNotifyPacketData = new SytaVia.LandEventNotifyPacketData();
					ProtoBuf.ProtoReader.NoteObject(landEventNotifyPacketData, reader);
					value = (SytaVia.RelayData)ProtoBuf.ProtoReader.Merge(reader, previous, landEventNotifyPacketData);
				}
				SytaVia.LandEventNotifyPacketData target = (SytaVia.LandEventNotifyPacketData)value;
				ProtoBuf.SubItemToken token7 = ProtoBuf.ProtoReader.StartSubItem(reader);
				SytaVia.LandEventNotifyPacketData result = Read(target, reader);
				ProtoBuf.ProtoReader.EndSubItem(token7, reader);
				value = result;
				break;
			}
			// Unknown field numbers are skipped with SkipField, but they still force creation of a
			// base object, so the result cannot be null.
			default:
				if (value == null)
				{
					SytaVia.RelayData relayData3 = new SytaVia.RelayData();
					ProtoBuf.ProtoReader.NoteObject(relayData3, reader);
					value = relayData3;
				}
				reader.SkipField();
				break;
			}
		}
		// Input with no fields at all still yields a new, registered RelayData instead of null.
		if (value == null)
		{
			SytaVia.RelayData relayData4 = new SytaVia.RelayData();
			ProtoBuf.ProtoReader.NoteObject(relayData4, reader);
			value = relayData4;
		}
		return value;
	}

	/// <summary>
	/// Checks the exact type: a further derived type throws instead of being written as this one.
	/// </summary>
	private static void Write(SytaVia.ReturnToMainPacketData value, ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(SytaVia.ReturnToMainPacketData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.ReturnToMainPacketData), value.GetType());
		}
		SytaVia.ReturnToMainReason reason = value.Reason;
		// The enum goes on the wire as its int value, and 0 is omitted. A value of 3, for example,
		// gives the bytes 08 03.
		if ((int)reason != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32((int)reason, writer);
		}
	}

	private static SytaVia.ReturnToMainPacketData Read(SytaVia.ReturnToMainPacketData value, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			SytaVia.ReturnToMainReason reason;
			switch (field)
			{
			case 1:
				if (value == null)
				{
					SytaVia.ReturnToMainPacketData returnToMainPacketData = new SytaVia.ReturnToMainPacketData();
					ProtoBuf.ProtoReader.NoteObject(returnToMainPacketData, reader);
					value = returnToMainPacketData;
				}
				// Any int32 from the wire is cast to the enum as it is, including numbers that
				// match no named member.
				reason = (SytaVia.ReturnToMainReason)reader.ReadInt32();
				value.Reason = reason;
				break;
			default:
				if (value == null)
				{
					SytaVia.ReturnToMainPacketData returnToMainPacketData2 = new SytaVia.ReturnToMainPacketData();
					ProtoBuf.ProtoReader.NoteObject(returnToMainPacketData2, reader);
					value = returnToMainPacketData2;
				}
				reader.SkipField();
				break;
			}
		}
		if (value == null)
		{
			SytaVia.ReturnToMainPacketData returnToMainPacketData3 = new SytaVia.ReturnToMainPacketData();
			ProtoBuf.ProtoReader.NoteObject(returnToMainPacketData3, reader);
			value = returnToMainPacketData3;
		}
		return value;
	}

	private static void Write(SytaVia.NotifyTownBattleAnsPacketData value, ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(SytaVia.NotifyTownBattleAnsPacketData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.NotifyTownBattleAnsPacketData), value.GetType());
		}
		// A null string writes nothing under field 1, so the reader leaves the property at
		// whatever the constructor set.
		string attackerName = value.AttackerName;
		if (attackerName != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(attackerName, writer);
		}
		// Only true is written, as 10 01. False is omitted and comes back as the default false.
		bool isWin = value.IsWin;
		if (isWin)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(isWin, writer);
		}
		// Each pair becomes its own field-3 nested message, repeated once per element in list
		// order. A null list and an empty list both write nothing.
		List<KeyValuePair<SytaVia.BuildingCategory, DateTime>> list = value.TimeAssetInfoList;
		if (list != null)
		{
			List<KeyValuePair<SytaVia.BuildingCategory, DateTime>> list2 = list;
			using (List<KeyValuePair<SytaVia.BuildingCategory, DateTime>>.Enumerator enumerator = list2.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<SytaVia.BuildingCategory, DateTime> current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
					// Calls the KeyValuePair overload of Write in this class to emit the key and
					// value inside the nested message.
					Write(current, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// Handles fields 1 to 3 and skips the rest. Each case creates the object on first need, so the
	/// fields can arrive in any order.
	/// </summary>
	private static SytaVia.NotifyTownBattleAnsPacketData Read(SytaVia.NotifyTownBattleAnsPacketData value, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (value == null)
				{
					SytaVia.NotifyTownBattleAnsPacketData notifyTownBattleAnsPacketData = new SytaVia.NotifyTownBattleAnsPacketData();
					ProtoBuf.ProtoReader.NoteObject(notifyTownBattleAnsPacketData, reader);
					value = notifyTownBattleAnsPacketData;
				}
				// If ReadString returns null, the existing property value is kept.
				string attackerName = reader.ReadString();
				if (attackerName != null)
				{
					value.AttackerName = attackerName;
				}
				break;
			}
			case 2:
			{
				if (value == null)
				{
					SytaVia.NotifyTownBattleAnsPacketData notifyTownBattleAnsPacketData2 = new SytaVia.NotifyTownBattleAnsPacketData();
					ProtoBuf.ProtoReader.NoteObject(notifyTownBattleAnsPacketData2, reader);
					value = notifyTownBattleAnsPacketData2;
				}
				// A repeated field 2 overwrites the earlier value, so the last occurrence wins.
				bool isWin = reader.ReadBoolean();
				value.IsWin = isWin;
				break;
			}
			case 3:
			{
				if (value == null)
				{
					SytaVia.NotifyTownBattleAnsPacketData notifyTownBattleAnsPacketData3 = new SytaVia.NotifyTownBattleAnsPacketData();
					ProtoBuf.ProtoReader.NoteObject(notifyTownBattleAnsPacketData3, reader);
					value = notifyTownBattleAnsPacketData3;
				}
				// list2 keeps the original reference, so the code can tell afterwards whether this
				// case created a new list.
				List<KeyValuePair<SytaVia.BuildingCategory, DateTime>> list = value.TimeAssetInfoList;
				List<KeyValuePair<SytaVia.BuildingCategory, DateTime>> list2 = list;
				if (list == null)
				{
					list = new List<KeyValuePair<SytaVia.BuildingCategory, DateTime>>();
				}
				// Repeated entries of field 3 are read in one pass. TryReadFieldHeader consumes
				// the next header only when it carries this same number; otherwise it leaves the
				// header for the outer loop. Headers 3, 3, 1, for example, add two items here, and
				// field 1 is handled next.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<KeyValuePair<SytaVia.BuildingCategory, DateTime>> items = list;
					// Each element starts from a default pair and is filled only from its own
					// nested message.
					KeyValuePair<SytaVia.BuildingCategory, DateTime> empty = default(KeyValuePair<SytaVia.BuildingCategory, DateTime>);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					KeyValuePair<SytaVia.BuildingCategory, DateTime> item = Read(empty, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					items.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// The property is assigned only when this case created the list. An existing list
				// was appended to in place. A later, non-adjacent field-3 entry appends to the
				// list that is set by then.
				List<KeyValuePair<SytaVia.BuildingCategory, DateTime>> list3 = list2 != list ? list : null;
				if (list3 != null)
				{
					value.TimeAssetInfoList = list3;
				}
				break;
			}
			default:
				if (value == null)
				{
					SytaVia.NotifyTownBattleAnsPacketData notifyTownBattleAnsPacketData4 = new SytaVia.NotifyTownBattleAnsPacketData();
					ProtoBuf.ProtoReader.NoteObject(notifyTownBattleAnsPacketData4, reader);
					value = notifyTownBattleAnsPacketData4;
				}
				reader.SkipField();
				break;
			}
		}
		if (value == null)
		{
			SytaVia.NotifyTownBattleAnsPacketData notifyTownBattleAnsPacketData5 = new SytaVia.NotifyTownBattleAnsPacketData();
			ProtoBuf.ProtoReader.NoteObject(notifyTownBattleAnsPacketData5, reader);
			value = notifyTownBattleAnsPacketData5;
		}
		return value;
	}

	private static void Write(SytaVia.LandEventFinishNotifyPacketData value, ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(SytaVia.LandEventFinishNotifyPacketData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.LandEventFinishNotifyPacketData), value.GetType());
		}
		// LandId is a 64-bit varint, omitted when 0.
		long landId = value.LandId;
		if (landId != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(landId, writer);
		}
	}

	private static SytaVia.LandEventFinishNotifyPacketData Read(SytaVia.LandEventFinishNotifyPacketData value, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			long landId;
			switch (field)
			{
			case 1:
				if (value == null)
				{
					SytaVia.LandEventFinishNotifyPacketData landEventFinishNotifyPacketData = new SytaVia.LandEventFinishNotifyPacketData();
					ProtoBuf.ProtoReader.NoteObject(landEventFinishNotifyPacketData, reader);
					value = landEventFinishNotifyPacketData;
				}
				// The last field 1 on the wire sets LandId; a missing field leaves the default.
				landId = reader.ReadInt64();
				value.LandId = landId;
				break;
			default:
				if (value == null)
				{
					SytaVia.LandEventFinishNotifyPacketData landEventFinishNotifyPacketData2 = new SytaVia.LandEventFinishNotifyPacketData();
					ProtoBuf.ProtoReader.NoteObject(landEventFinishNotifyPacketData2, reader);
					value = landEventFinishNotifyPacketData2;
				}
				reader.SkipField();
				break;
			}
		}
		if (value == null)
		{
			SytaVia.LandEventFinishNotifyPacketData landEventFinishNotifyPacketData3 = new SytaVia.LandEventFinishNotifyPacketData();
			ProtoBuf.ProtoReader.NoteObject(landEventFinishNotifyPacketData3, reader);
			value = landEventFinishNotifyPacketData3;
		}
		return value;
	}

	private static void Write(SytaVia.FriendFinishLandEventNotiPacketData value, ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(SytaVia.FriendFinishLandEventNotiPacketData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.FriendFinishLandEventNotiPacketData), value.GetType());
		}
		// The name goes under field 1 only when it is not null, and the table id under field 2
		// only when it is non-zero. Either can be absent from the nested message.
		string friendName = value.FriendName;
		if (friendName != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(friendName, writer);
		}
		int landTableId = value.LandTableId;
		if (landTableId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(landTableId, writer);
		}
	}

	private static SytaVia.FriendFinishLandEventNotiPacketData Read(SytaVia.FriendFinishLandEventNotiPacketData value, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (value == null)
				{
					SytaVia.FriendFinishLandEventNotiPacketData friendFinishLandEventNotiPacketData = new SytaVia.FriendFinishLandEventNotiPacketData();
					ProtoBuf.ProtoReader.NoteObject(friendFinishLandEventNotiPacketData, reader);
					value = friendFinishLandEventNotiPacketData;
				}
				// A null read keeps the existing name; otherwise the latest field 1 replaces it.
				string friendName = reader.ReadString();
				if (friendName != null)
				{
					value.FriendName = friendName;
				}
				break;
			}
			case 2:
			{
				if (value == null)
				{
					SytaVia.FriendFinishLandEventNotiPacketData friendFinishLandEventNotiPacketData2 = new SytaVia.FriendFinishLandEventNotiPacketData();
					ProtoBuf.ProtoReader.NoteObject(friendFinishLandEventNotiPacketData2, reader);
					value = friendFinishLandEventNotiPacketData2;
				}
				int landTableId = reader.ReadInt32();
				value.LandTableId = landTableId;
				break;
			}
			default:
				if (value == null)
				{
					SytaVia.FriendFinishLandEventNotiPacketData friendFinishLandEventNotiPacketData3 = new SytaVia.FriendFinishLandEventNotiPacketData();
					ProtoBuf.ProtoReader.NoteObject(friendFinishLandEventNotiPacketData3, reader);
					value = friendFinishLandEventNotiPacketData3;
				}
				reader.SkipField();
				break;
			}
		}
		if (value == null)
		{
			SytaVia.FriendFinishLandEventNotiPacketData friendFinishLandEventNotiPacketData4 = new SytaVia.FriendFinishLandEventNotiPacketData();
			ProtoBuf.ProtoReader.NoteObject(friendFinishLandEventNotiPacketData4, reader);
			value = friendFinishLandEventNotiPacketData4;
		}
		return value;
	}

	/// <summary>
	/// This type has no members on the wire; the method only checks the exact type. The RelayData
	/// writer still emits an empty nested message under 926, and its presence alone selects this
	/// subtype on reading.
	/// </summary>
	private static void Write(SytaVia.SendMailNotifyPacketData value, ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(SytaVia.SendMailNotifyPacketData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SendMailNotifyPacketData), value.GetType());
		}
	}

	/// <summary>
	/// Every field is skipped, but any field or none still produces a registered instance.
	/// </summary>
	private static SytaVia.SendMailNotifyPacketData Read(SytaVia.SendMailNotifyPacketData value, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				SytaVia.SendMailNotifyPacketData sendMailNotifyPacketData = new SytaVia.SendMailNotifyPacketData();
				ProtoBuf.ProtoReader.NoteObject(sendMailNotifyPacketData, reader);
				value = sendMailNotifyPacketData;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			SytaVia.SendMailNotifyPacketData sendMailNotifyPacketData2 = new SytaVia.SendMailNotifyPacketData();
			ProtoBuf.ProtoReader.NoteObject(sendMailNotifyPacketData2, reader);
			value = sendMailNotifyPacketData2;
		}
		return value;
	}

	private static void Write(SytaVia.LandEventOccurInfoNotifyPacketData value, ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(SytaVia.LandEventOccurInfoNotifyPacketData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.LandEventOccurInfoNotifyPacketData), value.GetType());
		}
		// A nested message under field 1. Here the child object is passed to StartSubItem, unlike
		// the subtype writes in the RelayData writer.
		SytaVia.LandEventOccurInfo landEventOccurInfo = value.LandEventOccurInfo;
		if (landEventOccurInfo != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(landEventOccurInfo, writer);
			Write(landEventOccurInfo, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}

	private static SytaVia.LandEventOccurInfoNotifyPacketData Read(SytaVia.LandEventOccurInfoNotifyPacketData value, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (value == null)
				{
					SytaVia.LandEventOccurInfoNotifyPacketData landEventOccurInfoNotifyPacketData = new SytaVia.LandEventOccurInfoNotifyPacketData();
					ProtoBuf.ProtoReader.NoteObject(landEventOccurInfoNotifyPacketData, reader);
					value = landEventOccurInfoNotifyPacketData;
				}
				// The current child, possibly null, is passed to the nested Read as the instance
				// to fill. The property is set only when that Read returns a non-null object.
				SytaVia.LandEventOccurInfo landEventOccurInfo = value.LandEventOccurInfo;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				SytaVia.LandEventOccurInfo landEventOccurInfo2 = Read(landEventOccurInfo, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				SytaVia.LandEventOccurInfo landEventOccurInfo3 = landEventOccurInfo2;
				if (landEventOccurInfo3 != null)
				{
					value.LandEventOccurInfo = landEventOccurInfo3;
				}
				break;
			}
			default:
				if (value == null)
				{
					SytaVia.LandEventOccurInfoNotifyPacketData landEventOccurInfoNotifyPacketData2 = new SytaVia.LandEventOccurInfoNotifyPacketData();
					ProtoBuf.ProtoReader.NoteObject(landEventOccurInfoNotifyPacketData2, reader);
					value = landEventOccurInfoNotifyPacketData2;
				}
				reader.SkipField();
				break;
			}
		}
		if (value == null)
		{
			SytaVia.LandEventOccurInfoNotifyPacketData landEventOccurInfoNotifyPacketData3 = new SytaVia.LandEventOccurInfoNotifyPacketData();
			ProtoBuf.ProtoReader.NoteObject(landEventOccurInfoNotifyPacketData3, reader);
			value = landEventOccurInfoNotifyPacketData3;
		}
		return value;
	}

	private static void Write(SytaVia.LandEventNotifyPacketData value, ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(SytaVia.LandEventNotifyPacketData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.LandEventNotifyPacketData), value.GetType());
		}
		// Same shape as the occur-info writer: the stage object is written as a nested message
		// under field 1, and nothing is written when it is null.
		SytaVia.LandEventStageCln landEventStage = value.LandEventStage;
		if (landEventStage != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(landEventStage, writer);
			Write(landEventStage, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}

	private static SytaVia.LandEventNotifyPacketData Read(SytaVia.LandEventNotifyPacketData value, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (value == null)
				{
					SytaVia.LandEventNotifyPacketData landEventNotifyPacketData = new SytaVia.LandEventNotifyPacketData();
					ProtoBuf.ProtoReader.NoteObject(landEventNotifyPacketData, reader);
					value = landEventNotifyPacketData;
				}
				// The existing stage is handed to the nested Read, and the property is replaced
				// only by a non-null result.
				SytaVia.LandEventStageCln landEventStage = value.LandEventStage;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				SytaVia.LandEventStageCln landEventStageCln = Read(landEventStage, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				SytaVia.LandEventStageCln landEventStageCln2 = landEventStageCln;
				if (landEventStageCln2 != null)
				{
					value.LandEventStage = landEventStageCln2;
				}
				break;
			}
			default:
				if (value == null)
				{
					SytaVia.LandEventNotifyPacketData landEventNotifyPacketData2 = new SytaVia.LandEventNotifyPacketData();
					ProtoBuf.ProtoReader.NoteObject(landEventNotifyPacketData2, reader);
					value = landEventNotifyPacketData2;
				}
				reader.SkipField();
				break;
			}
		}
		if (value == null)
		{
			SytaVia.LandEventNotifyPacketData landEventNotifyPacketData3 = new SytaVia.LandEventNotifyPacketData();
			ProtoBuf.ProtoReader.NoteObject(landEventNotifyPacketData3, reader);
			value = landEventNotifyPacketData3;
		}
		return value;
	}

	/// <summary>
	/// Four scalar fields, each omitted when 0. For example, Amount 300 with the rest zero writes
	/// only 08 AC 02, because 300 as a varint is AC 02.
	/// </summary>
	private static void Write(SytaVia.PlunderInfo value, ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(SytaVia.PlunderInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.PlunderInfo), value.GetType());
		}
		int amount = value.Amount;
		if (amount != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(amount, writer);
		}
		SytaVia.BuildingCategory buildingCategory = value.BuildingCategory;
		// Both category enums are written through their int values, so 0 in either is
		// indistinguishable from an absent field.
		if ((int)buildingCategory != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32((int)buildingCategory, writer);
		}
		SytaVia.ItemCategory itemCategory = value.ItemCategory;
		if ((int)itemCategory != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32((int)itemCategory, writer);
		}
		int itemId = value.ItemId;
		if (itemId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(itemId, writer);
		}
	}
}
