/*
 * Converts several login, reconnect, character-creation and land-event packets to and from the
 * protobuf wire format through protobuf-net's ProtoWriter and ProtoReader. Each Write first
 * rejects any runtime subtype, then emits fields in ascending field-number order and leaves out
 * any value equal to its default (null, zero or false). Each Read loops over field headers until
 * the reader reports none left, dispatching on the field number and skipping numbers it does not
 * know. The target object is created lazily and registered with the reader, so a caller may pass
 * an existing instance to merge into or null to get a new one. A Read never returns null, even for
 * an empty payload.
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
	/// Sends FriendName as field 1 (length-delimited) and LandTableId as field 2 (varint). A packet
	/// whose name is null and whose id is 0 therefore writes no bytes at all and reads back as a
	/// fresh default instance.
	/// </summary>
	private static void Write(GCFriendFinishLandEventNotiPacket obj, ProtoWriter dest)
	{
		// The check is for the exact type, so a derived instance throws instead of being written
		// with only the base layout.
		bool flag = obj.GetType() != typeof(GCFriendFinishLandEventNotiPacket);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCFriendFinishLandEventNotiPacket), obj.GetType());
		}
		string friendName = obj.FriendName;
		bool flag2 = friendName != null;
		if (flag2)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(friendName, dest);
		}
		int landTableId = obj.LandTableId;
		// Zero is the protobuf default and is omitted; the reader then leaves LandTableId at its
		// default, so 0 still round-trips as 0.
		bool flag3 = landTableId != 0;
		if (flag3)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(landTableId, dest);
		}
	}

	
	/// <summary>
	/// A header value of 0 or less means the end of the message or of the enclosing sub-item. Field
	/// 1 sets FriendName, field 2 sets LandTableId, and any other field is skipped. A repeated
	/// scalar field overwrites the earlier value, so the last one wins.
	/// </summary>
	private static GCFriendFinishLandEventNotiPacket Read(GCFriendFinishLandEventNotiPacket obj, ProtoReader reader)
	{
		for (;;)
		{
			bool flag = reader.ReadFieldHeader() <= 0;
			if (flag)
			{
				break;
			}
			if (reader.FieldNumber != 1)
			{
				if (reader.FieldNumber == 2)
				{
					bool flag2 = obj == null;
					if (flag2)
					{
						obj = new GCFriendFinishLandEventNotiPacket();
						// NoteObject registers the new instance with the reader before any of its
						// fields are filled in; every creation site in this file follows the same
						// pattern.
						ProtoReader.NoteObject(obj, reader);
					}
					obj.LandTableId = reader.ReadInt32();
				}
				else
				{
					bool flag3 = obj == null;
					if (flag3)
					{
						obj = new GCFriendFinishLandEventNotiPacket();
						ProtoReader.NoteObject(obj, reader);
					}
					// Skipping unknown field numbers lets a sender that adds extra fields still be
					// decoded by this reader.
					reader.SkipField();
				}
			}
			else
			{
				bool flag4 = obj == null;
				if (flag4)
				{
					obj = new GCFriendFinishLandEventNotiPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				string text = reader.ReadString();
				// If ReadString yields null, the name already on the object is kept.
				bool flag5 = text != null;
				if (flag5)
				{
					obj.FriendName = text;
				}
			}
		}
		// Reached when the payload has no fields, so an empty message still yields an instance
		// rather than null.
		bool flag6 = obj == null;
		if (flag6)
		{
			obj = new GCFriendFinishLandEventNotiPacket();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	
	/// <summary>
	/// Field 1 is the error code and field 2 is a repeated LandEventHistory entry, each carried as
	/// its own length-delimited sub-message. When an existing object is passed in, new entries are
	/// appended to the list it already holds.
	/// </summary>
	private static GCLoadLandEventHistoryAnsPacket Read(GCLoadLandEventHistoryAnsPacket obj, ProtoReader reader)
	{
		for (;;)
		{
			bool flag = reader.ReadFieldHeader() <= 0;
			if (flag)
			{
				break;
			}
			if (reader.FieldNumber != 1)
			{
				if (reader.FieldNumber == 2)
				{
					bool flag2 = obj == null;
					if (flag2)
					{
						obj = new GCLoadLandEventHistoryAnsPacket();
						ProtoReader.NoteObject(obj, reader);
					}
					List<LandEventHistory> list = obj.LandEventHistoryList;
					// list2 keeps the original reference so that later code can tell whether a new
					// list had to be created.
					List<LandEventHistory> list2 = list;
					bool flag3 = list == null;
					if (flag3)
					{
						// An existing list is reused and appended to in place; a new one is made
						// only when the property is null.
						list = new List<LandEventHistory>();
					}
					// Repeated entries arrive as consecutive headers with the same field number.
					// TryReadFieldHeader consumes the next header only if it matches, so three
					// back-to-back field-2 records are read in a single pass. A different number
					// ends the do-loop and is then handled by the outer loop.
					int fieldNumber = reader.FieldNumber;
					do
					{
						// StartSubItem limits reading to this element's length-prefixed bytes.
						// Passing null makes the nested Read create a new LandEventHistory, and
						// EndSubItem returns the reader to the outer message.
						SubItemToken token = ProtoReader.StartSubItem(reader);
						LandEventHistory value = CGPacketSerializer.Read((LandEventHistory)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list.Add(value);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The property is assigned only when a new list was built; a reused list was
					// already mutated in place. For example, a null LandEventHistoryList leads to
					// a new list, list2 differs from it, and the new list is stored.
					list2 = ((list2 == list) ? null : list);
					bool flag4 = list2 != null;
					if (flag4)
					{
						obj.LandEventHistoryList = list2;
					}
				}
				else
				{
					bool flag5 = obj == null;
					if (flag5)
					{
						obj = new GCLoadLandEventHistoryAnsPacket();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
				}
			}
			else
			{
				bool flag6 = obj == null;
				if (flag6)
				{
					obj = new GCLoadLandEventHistoryAnsPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				// The int is cast straight to ContentsErrorCode, so a number that has no named
				// member passes through unchanged.
				obj.ErrorCode = (ContentsErrorCode)reader.ReadInt32();
			}
		}
		bool flag7 = obj == null;
		if (flag7)
		{
			obj = new GCLoadLandEventHistoryAnsPacket();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	
	/// <summary>
	/// Writes nine fields numbered 1 to 9. Enums go out as int32 varints, strings as
	/// length-delimited values, and every default is left out. These numbers must match the switch
	/// in the CGLoginReqPacket Read for the data to round-trip.
	/// </summary>
	private static void Write(CGLoginReqPacket obj, ProtoWriter dest)
	{
		bool flag = obj.GetType() != typeof(CGLoginReqPacket);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGLoginReqPacket), obj.GetType());
		}
		ushort developmentVersion = obj.DevelopmentVersion;
		bool flag2 = developmentVersion != 0;
		if (flag2)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			// The ushort is written as a varint, and the reader uses ReadUInt16, so the value
			// stays in the range 0 to 65535 on both sides.
			ProtoWriter.WriteUInt16(developmentVersion, dest);
		}
		string deviceId = obj.DeviceId;
		bool flag3 = deviceId != null;
		if (flag3)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(deviceId, dest);
		}
		bool isPushOn = obj.IsPushOn;
		// Only true is written; false is absent on the wire and reads back as the default.
		bool flag4 = isPushOn;
		if (flag4)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(isPushOn, dest);
		}
		LanguageType language = obj.Language;
		// An enum is compared with its zero value, so the enum member numbered 0 is never sent.
		bool flag5 = language != 0;
		if (flag5)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)language, dest);
		}
		string machineId = obj.MachineId;
		bool flag6 = machineId != null;
		if (flag6)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(machineId, dest);
		}
		int patchVersion = obj.PatchVersion;
		bool flag7 = patchVersion != 0;
		if (flag7)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(patchVersion, dest);
		}
		int serviceMarketType = obj.ServiceMarketType;
		bool flag8 = serviceMarketType != 0;
		if (flag8)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(serviceMarketType, dest);
		}
		PlatformType type = obj.Type;
		bool flag9 = type != 0;
		if (flag9)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)type, dest);
		}
		string uuid = obj.Uuid;
		bool flag10 = uuid != null;
		if (flag10)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
			ProtoWriter.WriteString(uuid, dest);
		}
	}

	
	/// <summary>
	/// Dispatches on the field number: 1 is DevelopmentVersion, 2 DeviceId, 3 IsPushOn, 4 Language,
	/// 5 MachineId, 6 PatchVersion, 7 ServiceMarketType, 8 Type and 9 Uuid. Fields may arrive in
	/// any order. Any field absent from the payload keeps the value the passed-in object already
	/// had.
	/// </summary>
	private static CGLoginReqPacket Read(CGLoginReqPacket obj, ProtoReader reader)
	{
		for (;;)
		{
			bool flag = reader.ReadFieldHeader() <= 0;
			if (flag)
			{
				break;
			}
			switch (reader.FieldNumber)
			{
			case 1:
			{
				bool flag2 = obj == null;
				if (flag2)
				{
					obj = new CGLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.DevelopmentVersion = reader.ReadUInt16();
				break;
			}
			case 2:
			{
				bool flag3 = obj == null;
				if (flag3)
				{
					obj = new CGLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				string text = reader.ReadString();
				bool flag4 = text != null;
				if (flag4)
				{
					obj.DeviceId = text;
				}
				break;
			}
			case 3:
			{
				bool flag5 = obj == null;
				if (flag5)
				{
					obj = new CGLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.IsPushOn = reader.ReadBoolean();
				break;
			}
			case 4:
			{
				bool flag6 = obj == null;
				if (flag6)
				{
					obj = new CGLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				// Unchecked cast: an int with no named LanguageType member is stored as is.
				obj.Language = (LanguageType)reader.ReadInt32();
				break;
			}
			case 5:
			{
				bool flag7 = obj == null;
				if (flag7)
				{
					obj = new CGLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				string text = reader.ReadString();
				bool flag8 = text != null;
				if (flag8)
				{
					obj.MachineId = text;
				}
				break;
			}
			case 6:
			{
				bool flag9 = obj == null;
				if (flag9)
				{
					obj = new CGLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.PatchVersion = reader.ReadInt32();
				break;
			}
			case 7:
			{
				bool flag10 = obj == null;
				if (flag10)
				{
					obj = new CGLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.ServiceMarketType = reader.ReadInt32();
				break;
			}
			case 8:
			{
				bool flag11 = obj == null;
				if (flag11)
				{
					obj = new CGLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				// PlatformType is recovered from a plain int32 in the same unchecked way.
				obj.Type = (PlatformType)reader.ReadInt32();
				break;
			}
			case 9:
			{
				bool flag12 = obj == null;
				if (flag12)
				{
					obj = new CGLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				string text = reader.ReadString();
				bool flag13 = text != null;
				if (flag13)
				{
					obj.Uuid = text;
				}
				break;
			}
			// Field numbers above 9, or any other unknown number, are skipped so the rest of the
			// message can still be read.
			default:
			{
				bool flag14 = obj == null;
				if (flag14)
				{
					obj = new CGLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				break;
			}
			}
		}
		bool flag15 = obj == null;
		if (flag15)
		{
			obj = new CGLoginReqPacket();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	
	/// <summary>
	/// Uses the same field numbers and wire types as CGLoginReqPacket for fields 1 to 8, but field
	/// 9 carries VendorId instead of Uuid. Because the layouts line up, bytes from either packet
	/// decode into the other, with field 9 landing in whichever string property that type declares.
	/// </summary>
	private static void Write(CGDevLoginReqPacket obj, ProtoWriter dest)
	{
		bool flag = obj.GetType() != typeof(CGDevLoginReqPacket);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGDevLoginReqPacket), obj.GetType());
		}
		ushort developmentVersion = obj.DevelopmentVersion;
		bool flag2 = developmentVersion != 0;
		if (flag2)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt16(developmentVersion, dest);
		}
		string deviceId = obj.DeviceId;
		bool flag3 = deviceId != null;
		if (flag3)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(deviceId, dest);
		}
		bool isPushOn = obj.IsPushOn;
		bool flag4 = isPushOn;
		if (flag4)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(isPushOn, dest);
		}
		LanguageType language = obj.Language;
		bool flag5 = language != 0;
		if (flag5)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)language, dest);
		}
		string machineId = obj.MachineId;
		bool flag6 = machineId != null;
		if (flag6)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(machineId, dest);
		}
		int patchVersion = obj.PatchVersion;
		bool flag7 = patchVersion != 0;
		if (flag7)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(patchVersion, dest);
		}
		int serviceMarketType = obj.ServiceMarketType;
		bool flag8 = serviceMarketType != 0;
		if (flag8)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(serviceMarketType, dest);
		}
		PlatformType type = obj.Type;
		bool flag9 = type != 0;
		if (flag9)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)type, dest);
		}
		string vendorId = obj.VendorId;
		bool flag10 = vendorId != null;
		if (flag10)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
			ProtoWriter.WriteString(vendorId, dest);
		}
	}

	
	/// <summary>
	/// Mirror of the CGDevLoginReqPacket Write; its switch matches the one for CGLoginReqPacket
	/// except that field 9 is stored in VendorId.
	/// </summary>
	private static CGDevLoginReqPacket Read(CGDevLoginReqPacket obj, ProtoReader reader)
	{
		for (;;)
		{
			bool flag = reader.ReadFieldHeader() <= 0;
			if (flag)
			{
				break;
			}
			switch (reader.FieldNumber)
			{
			case 1:
			{
				bool flag2 = obj == null;
				if (flag2)
				{
					obj = new CGDevLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.DevelopmentVersion = reader.ReadUInt16();
				break;
			}
			case 2:
			{
				bool flag3 = obj == null;
				if (flag3)
				{
					obj = new CGDevLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				string text = reader.ReadString();
				bool flag4 = text != null;
				if (flag4)
				{
					obj.DeviceId = text;
				}
				break;
			}
			case 3:
			{
				bool flag5 = obj == null;
				if (flag5)
				{
					obj = new CGDevLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.IsPushOn = reader.ReadBoolean();
				break;
			}
			case 4:
			{
				bool flag6 = obj == null;
				if (flag6)
				{
					obj = new CGDevLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.Language = (LanguageType)reader.ReadInt32();
				break;
			}
			case 5:
			{
				bool flag7 = obj == null;
				if (flag7)
				{
					obj = new CGDevLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				string text = reader.ReadString();
				bool flag8 = text != null;
				if (flag8)
				{
					obj.MachineId = text;
				}
				break;
			}
			case 6:
			{
				bool flag9 = obj == null;
				if (flag9)
				{
					obj = new CGDevLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.PatchVersion = reader.ReadInt32();
				break;
			}
			case 7:
			{
				bool flag10 = obj == null;
				if (flag10)
				{
					obj = new CGDevLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.ServiceMarketType = reader.ReadInt32();
				break;
			}
			case 8:
			{
				bool flag11 = obj == null;
				if (flag11)
				{
					obj = new CGDevLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.Type = (PlatformType)reader.ReadInt32();
				break;
			}
			case 9:
			{
				bool flag12 = obj == null;
				if (flag12)
				{
					obj = new CGDevLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				string text = reader.ReadString();
				bool flag13 = text != null;
				if (flag13)
				{
					obj.VendorId = text;
				}
				break;
			}
			default:
			{
				bool flag14 = obj == null;
				if (flag14)
				{
					obj = new CGDevLoginReqPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				break;
			}
			}
		}
		bool flag15 = obj == null;
		if (flag15)
		{
			obj = new CGDevLoginReqPacket();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	
	/// <summary>
	/// Field 1 is DevelopmentVersion, fields 2 and 3 are the Key and MachineId strings, and fields
	/// 4 to 6 are the 64-bit PcId, ReconnectOtp and UserId. Here MachineId is field 3, whereas the
	/// login packets use field 5, so this layout is not interchangeable with theirs.
	/// </summary>
	private static void Write(CGReconnectPacket obj, ProtoWriter dest)
	{
		bool flag = obj.GetType() != typeof(CGReconnectPacket);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGReconnectPacket), obj.GetType());
		}
		ushort developmentVersion = obj.DevelopmentVersion;
		bool flag2 = developmentVersion != 0;
		if (flag2)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt16(developmentVersion, dest);
		}
		string key = obj.Key;
		bool flag3 = key != null;
		if (flag3)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(key, dest);
		}
		string machineId = obj.MachineId;
		bool flag4 = machineId != null;
		if (flag4)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(machineId, dest);
		}
		long pcId = obj.PcId;
		bool flag5 = pcId != 0L;
		if (flag5)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			// int64 values are written as plain varints without zigzag encoding, so a negative id
			// takes ten bytes on the wire, while small positive ids take only one or two.
			ProtoWriter.WriteInt64(pcId, dest);
		}
		long reconnectOtp = obj.ReconnectOtp;
		bool flag6 = reconnectOtp != 0L;
		if (flag6)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt64(reconnectOtp, dest);
		}
		long userId = obj.UserId;
		bool flag7 = userId != 0L;
		if (flag7)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt64(userId, dest);
		}
	}

	
	/// <summary>
	/// Mirror of the CGReconnectPacket Write. Each int64 field is read back with ReadInt64, and any
	/// of fields 4 to 6 absent from the payload keeps the passed-in object's value, or 0 on a new
	/// object.
	/// </summary>
	private static CGReconnectPacket Read(CGReconnectPacket obj, ProtoReader reader)
	{
		for (;;)
		{
			bool flag = reader.ReadFieldHeader() <= 0;
			if (flag)
			{
				break;
			}
			switch (reader.FieldNumber)
			{
			case 1:
			{
				bool flag2 = obj == null;
				if (flag2)
				{
					obj = new CGReconnectPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.DevelopmentVersion = reader.ReadUInt16();
				break;
			}
			case 2:
			{
				bool flag3 = obj == null;
				if (flag3)
				{
					obj = new CGReconnectPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				string text = reader.ReadString();
				bool flag4 = text != null;
				if (flag4)
				{
					obj.Key = text;
				}
				break;
			}
			case 3:
			{
				bool flag5 = obj == null;
				if (flag5)
				{
					obj = new CGReconnectPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				string text = reader.ReadString();
				bool flag6 = text != null;
				if (flag6)
				{
					obj.MachineId = text;
				}
				break;
			}
			case 4:
			{
				bool flag7 = obj == null;
				if (flag7)
				{
					obj = new CGReconnectPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				// PcId is read back with ReadInt64, matching the varint used by Write.
				obj.PcId = reader.ReadInt64();
				break;
			}
			case 5:
			{
				bool flag8 = obj == null;
				if (flag8)
				{
					obj = new CGReconnectPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.ReconnectOtp = reader.ReadInt64();
				break;
			}
			case 6:
			{
				bool flag9 = obj == null;
				if (flag9)
				{
					obj = new CGReconnectPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.UserId = reader.ReadInt64();
				break;
			}
			default:
			{
				bool flag10 = obj == null;
				if (flag10)
				{
					obj = new CGReconnectPacket();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				break;
			}
			}
		}
		bool flag11 = obj == null;
		if (flag11)
		{
			obj = new CGReconnectPacket();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	
	/// <summary>
	/// Field 1 is a nested BaseCustomizeData message. Fields 2 to 8 are enums or int32 varints,
	/// except Name, which is a string in field 6. All of them are left out when null or zero.
	/// </summary>
	private static void Write(CGCreatePcReqPacket obj, ProtoWriter dest)
	{
		bool flag = obj.GetType() != typeof(CGCreatePcReqPacket);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGCreatePcReqPacket), obj.GetType());
		}
		BaseCustomizeData customizeData = obj.CustomizeData;
		bool flag2 = customizeData != null;
		if (flag2)
		{
			// A nested message uses the length-delimited wire type. StartSubItem and EndSubItem
			// must surround the nested Write so the writer can set the element's length prefix;
			// calling Write without them would corrupt the framing.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(customizeData, dest);
			// The overload is chosen by the declared type BaseCustomizeData, not by the object's
			// runtime type.
			CGPacketSerializer.Write(customizeData, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		Faction faction = obj.Faction;
		// A Faction of 0 is never sent, just like the enum defaults in the login packets.
		bool flag3 = faction != 0;
		if (flag3)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)faction, dest);
		}
		int frameId = obj.FrameId;
		bool flag4 = frameId != 0;
		if (flag4)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(frameId, dest);
		}
		Gender gender = obj.Gender;
		bool flag5 = gender != 0;
		if (flag5)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)gender, dest);
		}
		int initClassId = obj.InitClassId;
		bool flag6 = initClassId != 0;
		if (flag6)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(initClassId, dest);
		}
		string name = obj.Name;
		bool flag7 = name != null;
		if (flag7)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			ProtoWriter.WriteString(name, dest);
		}
		// Personality and ProfileId are plain int32 varints, and each is left out when it equals
		// 0.
		int personality = obj.Personality;
		bool flag8 = personality != 0;
		if (flag8)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(personality, dest);
		}
		int profileId = obj.ProfileId;
		bool flag9 = profileId != 0;
		if (flag9)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(profileId, dest);
		}
	}
}
