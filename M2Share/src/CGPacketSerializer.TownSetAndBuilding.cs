/*
 * Serializes and deserializes town-set, building, town-sync and greeting-message packets with
 * protobuf-net's ProtoWriter and ProtoReader, using one Write and one Read overload per packet
 * type. Each Write rejects subclasses, then emits only fields that differ from their default, each
 * under a fixed field number and wire type; DateTime fields are written every time. Each Read
 * loops over field headers, creates its instance and registers it with the reader on the first
 * field it sees, and skips unknown field numbers. When given null and an input with no fields,
 * Read still returns an empty instance. Nested BuildingDataBase and TownData values go through
 * their own overloads between StartSubItem and EndSubItem, and each Start token must be passed to
 * the matching End call.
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
	/// The packet carries no fields, so after the exact-type check nothing is written and the
	/// payload is empty.
	/// </summary>
	private static void Write(GCMidnightDailyUpdateAnsPacket obj, ProtoWriter writer)
	{
		// Comparing exact types rather than using is means a subclass instance throws instead of
		// being written as this base type and losing its extra members.
		if (((object)obj).GetType() != typeof(GCMidnightDailyUpdateAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCMidnightDailyUpdateAnsPacket), ((object)obj).GetType());
		}
	}

	/// <summary>
	/// No field number is mapped, so every header is skipped; the loop only consumes the input so
	/// the reader ends positioned after this message.
	/// </summary>
	private static GCMidnightDailyUpdateAnsPacket Read(GCMidnightDailyUpdateAnsPacket value, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			if (value == null)
			{
				// NoteObject registers the fresh instance with the reader before any field is
				// applied, as every Read here does when it creates its object.
				GCMidnightDailyUpdateAnsPacket obj = new GCMidnightDailyUpdateAnsPacket();
				ProtoReader.NoteObject(obj, reader);
				value = obj;
			}
			reader.SkipField();
		}
		// Reached when the caller passed null and the input had no fields at all, so an empty
		// packet still yields an object rather than null.
		if (value == null)
		{
			GCMidnightDailyUpdateAnsPacket obj2 = new GCMidnightDailyUpdateAnsPacket();
			ProtoReader.NoteObject(obj2, reader);
			value = obj2;
		}
		return value;
	}

	private static void Write(CGChangeTownSetReqPacket obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(CGChangeTownSetReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGChangeTownSetReqPacket), ((object)obj).GetType());
		}
		// A TownSetId of 0 is left out entirely, and the reader then keeps whatever value the new
		// object starts with. For TownSetId 5 the output is tag byte 0x08 (field 1 shifted left
		// three bits, wire type 0) followed by 0x05.
		short num = obj.TownSetId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt16(num, writer);
		}
	}

	private static CGChangeTownSetReqPacket Read(CGChangeTownSetReqPacket value, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					CGChangeTownSetReqPacket obj = new CGChangeTownSetReqPacket();
					ProtoReader.NoteObject(obj, reader);
					value = obj;
				}
				// If field 1 appears more than once, each occurrence overwrites the previous one,
				// so the last one wins.
				short townSetId = reader.ReadInt16();
				value.TownSetId = townSetId;
			}
			else
			{
				// Unknown field numbers are skipped rather than rejected, so input carrying extra
				// fields can still be read.
				if (value == null)
				{
					CGChangeTownSetReqPacket obj2 = new CGChangeTownSetReqPacket();
					ProtoReader.NoteObject(obj2, reader);
					value = obj2;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			CGChangeTownSetReqPacket obj3 = new CGChangeTownSetReqPacket();
			ProtoReader.NoteObject(obj3, reader);
			value = obj3;
		}
		return value;
	}

	private static void Write(GCChangeTownSetAnsPacket obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(GCChangeTownSetAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCChangeTownSetAnsPacket), ((object)obj).GetType());
		}
		// ErrorCode and TownSetId are each omitted at 0, so an all-default answer serializes to
		// zero bytes. Field 1 holds the error code as a varint of the enum's int value.
		ContentsErrorCode errorCode = obj.ErrorCode;
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)errorCode, writer);
		}
		short townSetId = obj.TownSetId;
		if (townSetId != 0)
		{
			// Field 2 gives tag byte 0x10; the reader matches on the number, so the two fields may
			// arrive in either order.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt16(townSetId, writer);
		}
	}

	private static GCChangeTownSetAnsPacket Read(GCChangeTownSetAnsPacket value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					GCChangeTownSetAnsPacket obj = new GCChangeTownSetAnsPacket();
					ProtoReader.NoteObject(obj, reader);
					value = obj;
				}
				// The cast accepts any int, including numbers with no named ContentsErrorCode
				// member.
				ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
				value.ErrorCode = errorCode;
			}
			else if (num == 2)
			{
				if (value == null)
				{
					GCChangeTownSetAnsPacket obj2 = new GCChangeTownSetAnsPacket();
					ProtoReader.NoteObject(obj2, reader);
					value = obj2;
				}
				short townSetId = reader.ReadInt16();
				value.TownSetId = townSetId;
			}
			else
			{
				if (value == null)
				{
					GCChangeTownSetAnsPacket obj3 = new GCChangeTownSetAnsPacket();
					ProtoReader.NoteObject(obj3, reader);
					value = obj3;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			GCChangeTownSetAnsPacket obj4 = new GCChangeTownSetAnsPacket();
			ProtoReader.NoteObject(obj4, reader);
			value = obj4;
		}
		return value;
	}

	private static void Write(GCBuildingNotifyPacket obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(GCBuildingNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCBuildingNotifyPacket), ((object)obj).GetType());
		}
		// A null BuildingDataBase writes nothing; otherwise it becomes a length-delimited field 1
		// whose body is produced by the BuildingDataBase overload between StartSubItem and
		// EndSubItem.
		BuildingDataBase buildingDataBase = obj.BuildingDataBase;
		if (buildingDataBase != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(buildingDataBase, writer);
			Write(buildingDataBase, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	private static GCBuildingNotifyPacket Read(GCBuildingNotifyPacket value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					GCBuildingNotifyPacket obj = new GCBuildingNotifyPacket();
					ProtoReader.NoteObject(obj, reader);
					value = obj;
				}
				// The packet's current BuildingDataBase is handed to the nested Read as its
				// starting value, and the property is replaced only when that Read returns a
				// non-null object.
				BuildingDataBase obj2 = value.BuildingDataBase;
				// StartSubItem confines the nested Read to this field's length, and EndSubItem
				// must receive the same token to return the reader to the outer message.
				SubItemToken token = ProtoReader.StartSubItem(reader);
				BuildingDataBase buildingDataBase = Read(obj2, reader);
				ProtoReader.EndSubItem(token, reader);
				BuildingDataBase value2 = buildingDataBase;
				if (value2 != null)
				{
					value.BuildingDataBase = value2;
				}
			}
			else
			{
				if (value == null)
				{
					GCBuildingNotifyPacket obj3 = new GCBuildingNotifyPacket();
					ProtoReader.NoteObject(obj3, reader);
					value = obj3;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			GCBuildingNotifyPacket obj4 = new GCBuildingNotifyPacket();
			ProtoReader.NoteObject(obj4, reader);
			value = obj4;
		}
		return value;
	}

	private static void Write(CGEndRestoreBuildingReqPacket obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(CGEndRestoreBuildingReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGEndRestoreBuildingReqPacket), ((object)obj).GetType());
		}
		// Site is a byte, so it is written as a varint from 1 to 255; a Site of 0 is omitted.
		byte site = obj.Site;
		if (site != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteByte(site, writer);
		}
	}

	private static CGEndRestoreBuildingReqPacket Read(CGEndRestoreBuildingReqPacket value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					CGEndRestoreBuildingReqPacket obj = new CGEndRestoreBuildingReqPacket();
					ProtoReader.NoteObject(obj, reader);
					value = obj;
				}
				// The reader accepts a 0 here if a sender writes one, though this Write never
				// does.
				byte site = reader.ReadByte();
				value.Site = site;
			}
			else
			{
				if (value == null)
				{
					CGEndRestoreBuildingReqPacket obj2 = new CGEndRestoreBuildingReqPacket();
					ProtoReader.NoteObject(obj2, reader);
					value = obj2;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			CGEndRestoreBuildingReqPacket obj3 = new CGEndRestoreBuildingReqPacket();
			ProtoReader.NoteObject(obj3, reader);
			value = obj3;
		}
		return value;
	}

	private static void Write(GCEndRestoreBuildingAnsPacket obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(GCEndRestoreBuildingAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCEndRestoreBuildingAnsPacket), ((object)obj).GetType());
		}
		// Each list element is written as its own field-1 entry, not as a packed block, so three
		// buildings produce three length-delimited field-1 records. A null list and an empty list
		// both write nothing and cannot be told apart on the read side.
		List<BuildingDataBase> buildingDatas = obj.BuildingDatas;
		if (buildingDatas != null)
		{
			List<BuildingDataBase> obj2 = buildingDatas;
			foreach (BuildingDataBase item in obj2)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ContentsErrorCode errorCode = obj.ErrorCode;
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)errorCode, writer);
		}
		// ShieldExpireUtcTime has no default check, so field 3 is written even for
		// DateTime.MinValue; BclHelpers encodes it as a nested message, hence the String wire
		// type.
		DateTime shieldExpireUtcTime = obj.ShieldExpireUtcTime;
		ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
		BclHelpers.WriteDateTime(shieldExpireUtcTime, writer);
	}

	/// <summary>
	/// Dispatches on field numbers 1 to 3: field 1 is the repeated building list, field 2 the error
	/// code and field 3 the shield time; anything else is skipped.
	/// </summary>
	private static GCEndRestoreBuildingAnsPacket Read(GCEndRestoreBuildingAnsPacket value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					GCEndRestoreBuildingAnsPacket obj = new GCEndRestoreBuildingAnsPacket();
					ProtoReader.NoteObject(obj, reader);
					value = obj;
				}
				// value2 remembers the list the packet already held, and a new list is made only
				// when there was none.
				List<BuildingDataBase> buildingDatas = value.BuildingDatas;
				List<BuildingDataBase> value2 = buildingDatas;
				if (buildingDatas == null)
				{
					buildingDatas = new List<BuildingDataBase>();
				}
				// fieldNumber is the current field, here 1, so TryReadFieldHeader below keeps
				// consuming only back-to-back field-1 entries. A field-1 entry that comes after
				// another field goes back through the outer loop and is appended to the same list.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<BuildingDataBase> obj2 = buildingDatas;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each element is read starting from null rather than from an existing
					// element, and the result is added as returned.
					BuildingDataBase buildingDataBase = Read(default(BuildingDataBase), reader);
					ProtoReader.EndSubItem(token, reader);
					obj2.Add(buildingDataBase);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// If the packet already had a list, items were appended to it in place and the
				// property is left alone; only a newly created list is assigned. For example, a
				// packet with a null BuildingDatas and two field-1 entries ends with a new
				// two-item list.
				value2 = ((value2 == buildingDatas) ? null : buildingDatas);
				if (value2 != null)
				{
					value.BuildingDatas = value2;
				}
			}
			else if (num == 2)
			{
				if (value == null)
				{
					GCEndRestoreBuildingAnsPacket obj3 = new GCEndRestoreBuildingAnsPacket();
					ProtoReader.NoteObject(obj3, reader);
					value = obj3;
				}
				ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
				value.ErrorCode = errorCode;
			}
			else if (num == 3)
			{
				if (value == null)
				{
					GCEndRestoreBuildingAnsPacket obj4 = new GCEndRestoreBuildingAnsPacket();
					ProtoReader.NoteObject(obj4, reader);
					value = obj4;
				}
				// ReadDateTime consumes the nested message written by WriteDateTime; a later field
				// 3 overwrites an earlier one.
				DateTime shieldExpireUtcTime = BclHelpers.ReadDateTime(reader);
				value.ShieldExpireUtcTime = shieldExpireUtcTime;
			}
			else
			{
				if (value == null)
				{
					GCEndRestoreBuildingAnsPacket obj5 = new GCEndRestoreBuildingAnsPacket();
					ProtoReader.NoteObject(obj5, reader);
					value = obj5;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			GCEndRestoreBuildingAnsPacket obj6 = new GCEndRestoreBuildingAnsPacket();
			ProtoReader.NoteObject(obj6, reader);
			value = obj6;
		}
		return value;
	}

	private static void Write(CGSyncTownNotifyPacket obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(CGSyncTownNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGSyncTownNotifyPacket), ((object)obj).GetType());
		}
		// LastUpdateSequence is always written as field 1, so even a default DateTime produces
		// bytes and this packet is never empty on the wire.
		DateTime lastUpdateSequence = obj.LastUpdateSequence;
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
		BclHelpers.WriteDateTime(lastUpdateSequence, writer);
	}

	private static CGSyncTownNotifyPacket Read(CGSyncTownNotifyPacket value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					CGSyncTownNotifyPacket obj = new CGSyncTownNotifyPacket();
					ProtoReader.NoteObject(obj, reader);
					value = obj;
				}
				DateTime lastUpdateSequence = BclHelpers.ReadDateTime(reader);
				value.LastUpdateSequence = lastUpdateSequence;
			}
			else
			{
				if (value == null)
				{
					CGSyncTownNotifyPacket obj2 = new CGSyncTownNotifyPacket();
					ProtoReader.NoteObject(obj2, reader);
					value = obj2;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			CGSyncTownNotifyPacket obj3 = new CGSyncTownNotifyPacket();
			ProtoReader.NoteObject(obj3, reader);
			value = obj3;
		}
		return value;
	}

	private static void Write(GCSyncTownNotifyPacket obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(GCSyncTownNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCSyncTownNotifyPacket), ((object)obj).GetType());
		}
		// TownData is nested the same way as BuildingDataBase in GCBuildingNotifyPacket: null is
		// omitted, otherwise it becomes a length-delimited field 1 filled by the TownData
		// overload.
		TownData townData = obj.TownData;
		if (townData != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(townData, writer);
			Write(townData, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	private static GCSyncTownNotifyPacket Read(GCSyncTownNotifyPacket value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					GCSyncTownNotifyPacket obj = new GCSyncTownNotifyPacket();
					ProtoReader.NoteObject(obj, reader);
					value = obj;
				}
				// The current TownData is passed to the nested Read as its starting value, and a
				// null result leaves the property unchanged.
				TownData obj2 = value.TownData;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				TownData townData = Read(obj2, reader);
				ProtoReader.EndSubItem(token, reader);
				TownData value2 = townData;
				if (value2 != null)
				{
					value.TownData = value2;
				}
			}
			else
			{
				if (value == null)
				{
					GCSyncTownNotifyPacket obj3 = new GCSyncTownNotifyPacket();
					ProtoReader.NoteObject(obj3, reader);
					value = obj3;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			GCSyncTownNotifyPacket obj4 = new GCSyncTownNotifyPacket();
			ProtoReader.NoteObject(obj4, reader);
			value = obj4;
		}
		return value;
	}

	/// <summary>
	/// Like the midnight packet, this request has no fields: its body is empty and Read only skips
	/// whatever fields arrive.
	/// </summary>
	private static void Write(CGRefreashBuildingDataReqPacket obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(CGRefreashBuildingDataReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGRefreashBuildingDataReqPacket), ((object)obj).GetType());
		}
	}

	private static CGRefreashBuildingDataReqPacket Read(CGRefreashBuildingDataReqPacket value, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			if (value == null)
			{
				CGRefreashBuildingDataReqPacket obj = new CGRefreashBuildingDataReqPacket();
				ProtoReader.NoteObject(obj, reader);
				value = obj;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			CGRefreashBuildingDataReqPacket obj2 = new CGRefreashBuildingDataReqPacket();
			ProtoReader.NoteObject(obj2, reader);
			value = obj2;
		}
		return value;
	}

	private static void Write(GCRefreashBuildingDataAnsPacket obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(GCRefreashBuildingDataAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCRefreashBuildingDataAnsPacket), ((object)obj).GetType());
		}
		// BuildingList uses the same repeated field-1 layout as BuildingDatas above, followed by
		// the error code as field 2 when it is not 0.
		List<BuildingDataBase> buildingList = obj.BuildingList;
		if (buildingList != null)
		{
			List<BuildingDataBase> obj2 = buildingList;
			foreach (BuildingDataBase item in obj2)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ContentsErrorCode errorCode = obj.ErrorCode;
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)errorCode, writer);
		}
	}

	private static GCRefreashBuildingDataAnsPacket Read(GCRefreashBuildingDataAnsPacket value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					GCRefreashBuildingDataAnsPacket obj = new GCRefreashBuildingDataAnsPacket();
					ProtoReader.NoteObject(obj, reader);
					value = obj;
				}
				// Same merge rule as the other building list: an existing list is appended to in
				// place, while a null one is replaced by a new list that is then assigned.
				List<BuildingDataBase> buildingList = value.BuildingList;
				List<BuildingDataBase> value2 = buildingList;
				if (buildingList == null)
				{
					buildingList = new List<BuildingDataBase>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<BuildingDataBase> obj2 = buildingList;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					BuildingDataBase buildingDataBase = Read(default(BuildingDataBase), reader);
					ProtoReader.EndSubItem(token, reader);
					obj2.Add(buildingDataBase);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				value2 = ((value2 == buildingList) ? null : buildingList);
				if (value2 != null)
				{
					value.BuildingList = value2;
				}
			}
			else if (num == 2)
			{
				if (value == null)
				{
					GCRefreashBuildingDataAnsPacket obj3 = new GCRefreashBuildingDataAnsPacket();
					ProtoReader.NoteObject(obj3, reader);
					value = obj3;
				}
				ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
				value.ErrorCode = errorCode;
			}
			else
			{
				if (value == null)
				{
					GCRefreashBuildingDataAnsPacket obj4 = new GCRefreashBuildingDataAnsPacket();
					ProtoReader.NoteObject(obj4, reader);
					value = obj4;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			GCRefreashBuildingDataAnsPacket obj5 = new GCRefreashBuildingDataAnsPacket();
			ProtoReader.NoteObject(obj5, reader);
			value = obj5;
		}
		return value;
	}

	private static void Write(CGUpdateGreetingMessageReqPacket obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(CGUpdateGreetingMessageReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGUpdateGreetingMessageReqPacket), ((object)obj).GetType());
		}
		// A null Message is omitted, but an empty string is still written as field 1 with length
		// 0, so the reader can tell empty from absent. protobuf-net writes the string as UTF-8
		// bytes after a length varint.
		string message = obj.Message;
		if (message != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(message, writer);
		}
		// GreetingType is omitted at 0 and otherwise written as its int value under field 2.
		GreetingType type = obj.Type;
		if (type != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)type, writer);
		}
	}

	private static CGUpdateGreetingMessageReqPacket Read(CGUpdateGreetingMessageReqPacket value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					CGUpdateGreetingMessageReqPacket obj = new CGUpdateGreetingMessageReqPacket();
					ProtoReader.NoteObject(obj, reader);
					value = obj;
				}
				// The null check guards the assignment; an empty string read from the wire is
				// still assigned.
				string message = reader.ReadString();
				if (message != null)
				{
					value.Message = message;
				}
			}
			else if (num == 2)
			{
				if (value == null)
				{
					CGUpdateGreetingMessageReqPacket obj2 = new CGUpdateGreetingMessageReqPacket();
					ProtoReader.NoteObject(obj2, reader);
					value = obj2;
				}
				// As with ContentsErrorCode, the cast accepts any int, including values with no
				// named GreetingType member.
				GreetingType type = (GreetingType)reader.ReadInt32();
				value.Type = type;
			}
			else
			{
				if (value == null)
				{
					CGUpdateGreetingMessageReqPacket obj3 = new CGUpdateGreetingMessageReqPacket();
					ProtoReader.NoteObject(obj3, reader);
					value = obj3;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			CGUpdateGreetingMessageReqPacket obj4 = new CGUpdateGreetingMessageReqPacket();
			ProtoReader.NoteObject(obj4, reader);
			value = obj4;
		}
		return value;
	}

	private static void Write(GCUpdateGreetingMessageAnsPacket obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(GCUpdateGreetingMessageAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCUpdateGreetingMessageAnsPacket), ((object)obj).GetType());
		}
		// The answer carries only an error code, and a code of 0 writes nothing, leaving an empty
		// body.
		ContentsErrorCode errorCode = obj.ErrorCode;
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)errorCode, writer);
		}
	}

	private static GCUpdateGreetingMessageAnsPacket Read(GCUpdateGreetingMessageAnsPacket value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					GCUpdateGreetingMessageAnsPacket obj = new GCUpdateGreetingMessageAnsPacket();
					ProtoReader.NoteObject(obj, reader);
					value = obj;
				}
				// A repeated field 1 overwrites the earlier code; any other field number is
				// skipped.
				ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
				value.ErrorCode = errorCode;
			}
			else
			{
				if (value == null)
				{
					GCUpdateGreetingMessageAnsPacket obj2 = new GCUpdateGreetingMessageAnsPacket();
					ProtoReader.NoteObject(obj2, reader);
					value = obj2;
				}
				reader.SkipField();
			}
		}
		if (value == null)
		{
			GCUpdateGreetingMessageAnsPacket obj3 = new GCUpdateGreetingMessageAnsPacket();
			ProtoReader.NoteObject(obj3, reader);
			value = obj3;
		}
		return value;
	}
}
