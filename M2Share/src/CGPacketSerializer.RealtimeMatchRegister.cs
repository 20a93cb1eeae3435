/*
 * Converts realtime-match request, answer and notification packets to and from the protobuf wire
 * format through paired static Read and Write overloads on the serializer model. Each Write first
 * rejects any runtime subtype of the declared packet type, then emits fields in ascending
 * field-number order and leaves out a field whose value is zero, false or null. Each Read loops
 * over field headers until the reader reports none left and dispatches on the field number. It
 * creates the packet lazily on the first field, registers it with the reader through NoteObject,
 * and skips unrecognised fields so the stream stays aligned. A Read given null and an empty
 * message still returns a fresh packet, and the nested party room record goes through the
 * PartyPlayRoomDataInfo overloads inside its own length-delimited sub-item.
 */
using global::SytaVia;
using ProtoBuf;
using System;
using System.Collections.Generic;

public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Rebuilds a register request from four fields: two repeated 64-bit id lists (fields 1 and 2),
	/// the match type enum (field 3) and the stage id (field 4). A non-null instance passed in is
	/// filled in place, so fields absent from the stream keep the values it already had.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket Read(global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader yields the next field number, and zero or less once the current message
		// or sub-item is exhausted, which ends the loop.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				// The packet is only constructed when its first field arrives, and NoteObject
				// registers it with the reader before any of its members are set.
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket cgrealtimeMatchRegisterReqPacket = new global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket();
					global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchRegisterReqPacket, source);
					instance = cgrealtimeMatchRegisterReqPacket;
				}
				// The existing list is reused, so entries from repeated occurrences of field 1, or
				// from a pre-filled instance, are appended rather than replaced; a new list is
				// only made when the property is null.
				List<long> npcIdList = instance.NpcIdList;
				// This keeps the original reference so the step after the reads can tell whether a
				// new list had to be created.
				List<long> list = npcIdList;
				if (npcIdList == null)
				{
					npcIdList = new List<long>();
				}
				// Repeated int64 values may arrive unpacked, each with its own header, or packed
				// as one length-delimited block with wire type String; both encodings are
				// accepted.
				if (source.WireType != WireType.String)
				{
					int fieldNumber = source.FieldNumber;
					// Unpacked path: the first value's header is already consumed, and
					// TryReadFieldHeader takes the next header only when it has the same field
					// number. Three consecutive field-1 entries 5, 9, 12 are therefore appended in
					// one pass, and any other header is left for the outer loop.
					do
					{
						npcIdList.Add(source.ReadInt64());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					// Packed path: StartSubItem enters the length-prefixed block, HasSubValue
					// keeps reading varints until the block ends, and EndSubItem returns to the
					// enclosing message; the Start/End pair must stay matched.
					SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, source))
					{
						npcIdList.Add(source.ReadInt64());
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				// The setter is only called when a new list was created; if the instance already
				// held a list, that list was filled in place and needs no reassignment.
				list = ((list == npcIdList) ? null : npcIdList);
				if (list != null)
				{
					instance.NpcIdList = list;
				}
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket cgrealtimeMatchRegisterReqPacket2 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket();
					global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchRegisterReqPacket2, source);
					instance = cgrealtimeMatchRegisterReqPacket2;
				}
				// Field 2 follows the same reuse, packed/unpacked and assign-only-if-new steps as
				// field 1, applied to PcClassIdList.
				List<long> pcClassIdList = instance.PcClassIdList;
				List<long> list2 = pcClassIdList;
				if (pcClassIdList == null)
				{
					pcClassIdList = new List<long>();
				}
				if (source.WireType != WireType.String)
				{
					int fieldNumber2 = source.FieldNumber;
					do
					{
						pcClassIdList.Add(source.ReadInt64());
					}
					while (source.TryReadFieldHeader(fieldNumber2));
				}
				else
				{
					SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
					while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, source))
					{
						pcClassIdList.Add(source.ReadInt64());
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
				}
				list2 = ((list2 == pcClassIdList) ? null : pcClassIdList);
				if (list2 != null)
				{
					instance.PcClassIdList = list2;
				}
				continue;
			}
			case 3:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket cgrealtimeMatchRegisterReqPacket3 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket();
					global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchRegisterReqPacket3, source);
					instance = cgrealtimeMatchRegisterReqPacket3;
				}
				// The int32 is cast straight to the enum with no range check, so a number with no
				// named member is stored as that raw value.
				instance.RealtimeMatchType = (global::SytaVia.RealtimeMatchType)source.ReadInt32();
				continue;
			}
			case 4:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket cgrealtimeMatchRegisterReqPacket4 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket();
					global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchRegisterReqPacket4, source);
					instance = cgrealtimeMatchRegisterReqPacket4;
				}
				// StageId is read as a plain int32 varint; a later duplicate of field 4 overwrites
				// an earlier one.
				instance.StageId = source.ReadInt32();
				continue;
			}
			}
			// Any field number other than 1 to 4 falls out of the switch. The packet is still
			// created, and SkipField consumes the value according to its wire type so the next
			// header is read from the right position.
			if (instance == null)
			{
				global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket cgrealtimeMatchRegisterReqPacket5 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket();
				global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchRegisterReqPacket5, source);
				instance = cgrealtimeMatchRegisterReqPacket5;
			}
			source.SkipField();
		}
		// Reached when the stream held no fields and no instance was passed in; returning a fresh
		// packet means this method never returns null.
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket cgrealtimeMatchRegisterReqPacket6 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket();
			global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchRegisterReqPacket6, source);
			instance = cgrealtimeMatchRegisterReqPacket6;
		}
		return instance;
	}

	/// <summary>
	/// Serializes the register answer: ErrorCode as field 1 and RealtimeMatchType as field 2, both
	/// as int32 varints.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket instance, ProtoWriter dest)
	{
		// The exact-type check throws through ThrowUnexpectedSubtype for a derived class, because
		// only the declared members of this packet are written.
		if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket), instance.GetType());
		}
		ContentsErrorCode errorCode = instance.ErrorCode;
		// A zero error code is omitted entirely, and the reader then leaves the property
		// untouched, so the receiver sees whatever a fresh packet holds.
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
		RealtimeMatchType realtimeMatchType = instance.RealtimeMatchType;
		if (realtimeMatchType != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)realtimeMatchType, dest);
		}
	}

	/// <summary>
	/// Mirror of the writer above: field 1 fills ErrorCode and field 2 fills RealtimeMatchType,
	/// each as a raw int32 cast to its enum; other fields are skipped.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket Read(global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket gcrealtimeMatchRegisterAnsPacket = new global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchRegisterAnsPacket, source);
					instance = gcrealtimeMatchRegisterAnsPacket;
				}
				// The last occurrence of field 1 wins if the stream repeats it.
				instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket gcrealtimeMatchRegisterAnsPacket2 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchRegisterAnsPacket2, source);
					instance = gcrealtimeMatchRegisterAnsPacket2;
				}
				instance.RealtimeMatchType = (global::SytaVia.RealtimeMatchType)source.ReadInt32();
				continue;
			}
			}
			if (instance == null)
			{
				global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket gcrealtimeMatchRegisterAnsPacket3 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket();
				global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchRegisterAnsPacket3, source);
				instance = gcrealtimeMatchRegisterAnsPacket3;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket gcrealtimeMatchRegisterAnsPacket4 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterAnsPacket();
			global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchRegisterAnsPacket4, source);
			instance = gcrealtimeMatchRegisterAnsPacket4;
		}
		return instance;
	}

	/// <summary>
	/// The cancel request has no fields, so after the subtype check nothing is written and the
	/// message body is empty.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket), instance.GetType());
		}
	}

	/// <summary>
	/// With no known fields, every header read is skipped; the loop still runs so that any fields
	/// present in the stream are consumed rather than left unread.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket Read(global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket cgrealtimeMatchRegisterCancelReqPacket = new global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket();
				global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchRegisterCancelReqPacket, source);
				instance = cgrealtimeMatchRegisterCancelReqPacket;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket cgrealtimeMatchRegisterCancelReqPacket2 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchRegisterCancelReqPacket();
			global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchRegisterCancelReqPacket2, source);
			instance = cgrealtimeMatchRegisterCancelReqPacket2;
		}
		return instance;
	}

	/// <summary>
	/// RequesterName is written as field 1 only when non-null; an empty string is not null and is
	/// still written as a zero-length value.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterCancelAnsPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterCancelAnsPacket))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterCancelAnsPacket), instance.GetType());
		}
		string requesterName = instance.RequesterName;
		if (requesterName != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(requesterName, dest);
		}
	}

	/// <summary>
	/// Only field 1 is recognised, so the field number is tested directly instead of through a
	/// switch; every other number is skipped.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterCancelAnsPacket Read(global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterCancelAnsPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterCancelAnsPacket gcrealtimeMatchRegisterCancelAnsPacket = new global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterCancelAnsPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchRegisterCancelAnsPacket, source);
					instance = gcrealtimeMatchRegisterCancelAnsPacket;
				}
				source.SkipField();
			}
			else
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterCancelAnsPacket gcrealtimeMatchRegisterCancelAnsPacket2 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterCancelAnsPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchRegisterCancelAnsPacket2, source);
					instance = gcrealtimeMatchRegisterCancelAnsPacket2;
				}
				// A null result from ReadString leaves RequesterName as it was, so a pre-filled
				// instance is never cleared by this field.
				string text = source.ReadString();
				if (text != null)
				{
					instance.RequesterName = text;
				}
			}
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterCancelAnsPacket gcrealtimeMatchRegisterCancelAnsPacket3 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchRegisterCancelAnsPacket();
			global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchRegisterCancelAnsPacket3, source);
			instance = gcrealtimeMatchRegisterCancelAnsPacket3;
		}
		return instance;
	}

	/// <summary>
	/// Writes the match-complete notification as fields 1 to 9 in order. String members are skipped
	/// when null, and numeric and enum members are skipped when zero.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket), instance.GetType());
		}
		string authKey = instance.AuthKey;
		if (authKey != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(authKey, dest);
		}
		// BattleRoomId is a 64-bit value sent as a varint, so small ids take only a few bytes.
		long battleRoomId = instance.BattleRoomId;
		if (battleRoomId != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(battleRoomId, dest);
		}
		// The short slot id also travels as a varint, and the reader takes it back with ReadInt16.
		short battleRoomSlotId = instance.BattleRoomSlotId;
		if (battleRoomSlotId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt16(battleRoomSlotId, dest);
		}
		string battleServerDomain = instance.BattleServerDomain;
		if (battleServerDomain != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(battleServerDomain, dest);
		}
		string battleServerIp = instance.BattleServerIp;
		if (battleServerIp != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(battleServerIp, dest);
		}
		// A port of zero is omitted, so the receiver cannot tell an unset port from an explicit
		// zero.
		int battleServerPort = instance.BattleServerPort;
		if (battleServerPort != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(battleServerPort, dest);
		}
		string groupName = instance.GroupName;
		if (groupName != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
			ProtoWriter.WriteString(groupName, dest);
		}
		long pcId = instance.PcId;
		if (pcId != 0L)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt64(pcId, dest);
		}
		// The Team enum is written as its underlying int32 and skipped when it is the zero value.
		BattleTeamType team = instance.Team;
		if (team != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)team, dest);
		}
	}

	/// <summary>
	/// Reads the nine notification fields back. Each case ends with break instead of continue,
	/// which reaches the same loop test.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket Read(global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			// The default label comes first here, but label order does not change dispatch: it
			// still only catches field numbers outside 1 to 9, skipping them after making sure the
			// packet exists.
			default:
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket gcrealtimeMatchCompleteNotiPacket = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCompleteNotiPacket, source);
					instance = gcrealtimeMatchCompleteNotiPacket;
				}
				source.SkipField();
				break;
			case 1:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket gcrealtimeMatchCompleteNotiPacket2 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCompleteNotiPacket2, source);
					instance = gcrealtimeMatchCompleteNotiPacket2;
				}
				// A null string is ignored, so AuthKey keeps its prior value; the same guard is
				// used for the other string fields below.
				string text = source.ReadString();
				if (text != null)
				{
					instance.AuthKey = text;
				}
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket gcrealtimeMatchCompleteNotiPacket3 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCompleteNotiPacket3, source);
					instance = gcrealtimeMatchCompleteNotiPacket3;
				}
				instance.BattleRoomId = source.ReadInt64();
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket gcrealtimeMatchCompleteNotiPacket4 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCompleteNotiPacket4, source);
					instance = gcrealtimeMatchCompleteNotiPacket4;
				}
				// ReadInt16 returns the value as a short, the counterpart of WriteInt16 in the
				// writer.
				instance.BattleRoomSlotId = source.ReadInt16();
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket gcrealtimeMatchCompleteNotiPacket5 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCompleteNotiPacket5, source);
					instance = gcrealtimeMatchCompleteNotiPacket5;
				}
				string text = source.ReadString();
				if (text != null)
				{
					instance.BattleServerDomain = text;
				}
				break;
			}
			case 5:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket gcrealtimeMatchCompleteNotiPacket6 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCompleteNotiPacket6, source);
					instance = gcrealtimeMatchCompleteNotiPacket6;
				}
				string text = source.ReadString();
				if (text != null)
				{
					instance.BattleServerIp = text;
				}
				break;
			}
			case 6:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket gcrealtimeMatchCompleteNotiPacket7 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCompleteNotiPacket7, source);
					instance = gcrealtimeMatchCompleteNotiPacket7;
				}
				// The port is stored as given; no range check is applied here.
				instance.BattleServerPort = source.ReadInt32();
				break;
			}
			case 7:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket gcrealtimeMatchCompleteNotiPacket8 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCompleteNotiPacket8, source);
					instance = gcrealtimeMatchCompleteNotiPacket8;
				}
				string text = source.ReadString();
				if (text != null)
				{
					instance.GroupName = text;
				}
				break;
			}
			case 8:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket gcrealtimeMatchCompleteNotiPacket9 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCompleteNotiPacket9, source);
					instance = gcrealtimeMatchCompleteNotiPacket9;
				}
				instance.PcId = source.ReadInt64();
				break;
			}
			case 9:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket gcrealtimeMatchCompleteNotiPacket10 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCompleteNotiPacket10, source);
					instance = gcrealtimeMatchCompleteNotiPacket10;
				}
				// As elsewhere, the int32 is cast to BattleTeamType without validation.
				instance.Team = (global::SytaVia.BattleTeamType)source.ReadInt32();
				break;
			}
			}
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket gcrealtimeMatchCompleteNotiPacket11 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCompleteNotiPacket();
			global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCompleteNotiPacket11, source);
			instance = gcrealtimeMatchCompleteNotiPacket11;
		}
		return instance;
	}

	/// <summary>
	/// The expire-time packet has no fields, so writing it produces an empty body after the subtype
	/// check.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCRealtimeMatchExpireTimePacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchExpireTimePacket))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchExpireTimePacket), instance.GetType());
		}
	}

	/// <summary>
	/// Consumes and discards every field, returning the passed-in packet or a new one.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCRealtimeMatchExpireTimePacket Read(global::M2Share.Packet.CGPacket.GCRealtimeMatchExpireTimePacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				global::M2Share.Packet.CGPacket.GCRealtimeMatchExpireTimePacket gcrealtimeMatchExpireTimePacket = new global::M2Share.Packet.CGPacket.GCRealtimeMatchExpireTimePacket();
				global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchExpireTimePacket, source);
				instance = gcrealtimeMatchExpireTimePacket;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.GCRealtimeMatchExpireTimePacket gcrealtimeMatchExpireTimePacket2 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchExpireTimePacket();
			global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchExpireTimePacket2, source);
			instance = gcrealtimeMatchExpireTimePacket2;
		}
		return instance;
	}

	/// <summary>
	/// Writes the party room request: RealtimeMatchType as field 1 and StageId as field 2, both
	/// varints and both omitted when zero.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket), instance.GetType());
		}
		RealtimeMatchType realtimeMatchType = instance.RealtimeMatchType;
		if (realtimeMatchType != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)realtimeMatchType, dest);
		}
		int stageId = instance.StageId;
		if (stageId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(stageId, dest);
		}
	}

	/// <summary>
	/// Reads field 1 into RealtimeMatchType and field 2 into StageId. The numbering differs from
	/// the register request, where these members are fields 3 and 4.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket Read(global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket cgrealtimeMatchCreatePartyRoomReqPacket = new global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket();
					global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchCreatePartyRoomReqPacket, source);
					instance = cgrealtimeMatchCreatePartyRoomReqPacket;
				}
				instance.RealtimeMatchType = (global::SytaVia.RealtimeMatchType)source.ReadInt32();
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket cgrealtimeMatchCreatePartyRoomReqPacket2 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket();
					global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchCreatePartyRoomReqPacket2, source);
					instance = cgrealtimeMatchCreatePartyRoomReqPacket2;
				}
				instance.StageId = source.ReadInt32();
				continue;
			}
			}
			if (instance == null)
			{
				global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket cgrealtimeMatchCreatePartyRoomReqPacket3 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket();
				global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchCreatePartyRoomReqPacket3, source);
				instance = cgrealtimeMatchCreatePartyRoomReqPacket3;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket cgrealtimeMatchCreatePartyRoomReqPacket4 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket();
			global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchCreatePartyRoomReqPacket4, source);
			instance = cgrealtimeMatchCreatePartyRoomReqPacket4;
		}
		return instance;
	}

	/// <summary>
	/// Writes the room creation answer: ErrorCode as field 1, then PartyPvpRoomDataInfo as a nested
	/// message in field 2 when it is non-null.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket), instance.GetType());
		}
		ContentsErrorCode errorCode = instance.ErrorCode;
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
		PartyPlayRoomDataInfo partyPvpRoomDataInfo = instance.PartyPvpRoomDataInfo;
		if (partyPvpRoomDataInfo != null)
		{
			// Nested message: the header uses WireType.String, StartSubItem opens a
			// length-delimited block, the PartyPlayRoomDataInfo overload of Write fills it, and
			// EndSubItem closes it. The three calls must stay paired and in this order.
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(partyPvpRoomDataInfo, dest);
			Write(partyPvpRoomDataInfo, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Reads the room creation answer; field 2 is decoded through the PartyPlayRoomDataInfo
	/// overload of Read inside a sub-item.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket Read(global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket gcrealtimeMatchCreatePartyRoomAnsPacket = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCreatePartyRoomAnsPacket, source);
					instance = gcrealtimeMatchCreatePartyRoomAnsPacket;
				}
				// ErrorCode is taken as a raw int32 and cast without checking it against named
				// values.
				instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket gcrealtimeMatchCreatePartyRoomAnsPacket2 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket();
					global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCreatePartyRoomAnsPacket2, source);
					instance = gcrealtimeMatchCreatePartyRoomAnsPacket2;
				}
				// The existing room info is passed into the nested Read, so a second occurrence of
				// field 2 builds on the object from the first instead of starting over.
				global::SytaVia.PartyPlayRoomDataInfo existingInfo = instance.PartyPvpRoomDataInfo;
				SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::SytaVia.PartyPlayRoomDataInfo partyPlayRoomDataInfo = Read(existingInfo, source);
				// EndSubItem must follow the nested Read so the reader leaves the sub-item and the
				// outer loop sees the next header of this message.
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				global::SytaVia.PartyPlayRoomDataInfo partyPvpRoomDataInfo = partyPlayRoomDataInfo;
				// The property is only set when the nested Read returned an object, so a null
				// result leaves the previous value in place.
				if (partyPvpRoomDataInfo != null)
				{
					instance.PartyPvpRoomDataInfo = partyPvpRoomDataInfo;
				}
				continue;
			}
			}
			if (instance == null)
			{
				global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket gcrealtimeMatchCreatePartyRoomAnsPacket3 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket();
				global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCreatePartyRoomAnsPacket3, source);
				instance = gcrealtimeMatchCreatePartyRoomAnsPacket3;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket gcrealtimeMatchCreatePartyRoomAnsPacket4 = new global::M2Share.Packet.CGPacket.GCRealtimeMatchCreatePartyRoomAnsPacket();
			global::ProtoBuf.ProtoReader.NoteObject(gcrealtimeMatchCreatePartyRoomAnsPacket4, source);
			instance = gcrealtimeMatchCreatePartyRoomAnsPacket4;
		}
		return instance;
	}

	/// <summary>
	/// Writes an invite request: Friend, StageId, TargetName and TargetPcId as fields 1 to 4.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket), instance.GetType());
		}
		// A bool is only written when true, so false and absent look the same on the wire.
		bool friend = instance.Friend;
		if (friend)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(friend, dest);
		}
		int stageId = instance.StageId;
		if (stageId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(stageId, dest);
		}
		// Strings are only checked against null; an empty TargetName still produces a field-3
		// entry.
		string targetName = instance.TargetName;
		if (targetName != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(targetName, dest);
		}
		long targetPcId = instance.TargetPcId;
		if (targetPcId != 0L)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt64(targetPcId, dest);
		}
	}

	/// <summary>
	/// Reads the invite request: Friend (1), StageId (2), TargetName (3) and TargetPcId (4),
	/// skipping any other field number.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket Read(global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket cgrealtimeMatchInvitePartyRoomReqPacket = new global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket();
					global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchInvitePartyRoomReqPacket, source);
					instance = cgrealtimeMatchInvitePartyRoomReqPacket;
				}
				// ReadBoolean reads a varint; a later occurrence of field 1 overrides an earlier
				// one.
				instance.Friend = source.ReadBoolean();
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket cgrealtimeMatchInvitePartyRoomReqPacket2 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket();
					global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchInvitePartyRoomReqPacket2, source);
					instance = cgrealtimeMatchInvitePartyRoomReqPacket2;
				}
				instance.StageId = source.ReadInt32();
				continue;
			}
			case 3:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket cgrealtimeMatchInvitePartyRoomReqPacket3 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket();
					global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchInvitePartyRoomReqPacket3, source);
					instance = cgrealtimeMatchInvitePartyRoomReqPacket3;
				}
				// A null read result leaves TargetName unchanged.
				string text = source.ReadString();
				if (text != null)
				{
					instance.TargetName = text;
				}
				continue;
			}
			case 4:
			{
				if (instance == null)
				{
					global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket cgrealtimeMatchInvitePartyRoomReqPacket4 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket();
					global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchInvitePartyRoomReqPacket4, source);
					instance = cgrealtimeMatchInvitePartyRoomReqPacket4;
				}
				// TargetPcId is read as a 64-bit varint, matching WriteInt64 in the writer.
				instance.TargetPcId = source.ReadInt64();
				continue;
			}
			}
			// Unknown field numbers still cause the packet to be created before SkipField consumes
			// the value.
			if (instance == null)
			{
				global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket cgrealtimeMatchInvitePartyRoomReqPacket5 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket();
				global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchInvitePartyRoomReqPacket5, source);
				instance = cgrealtimeMatchInvitePartyRoomReqPacket5;
			}
			source.SkipField();
		}
		// An empty stream with no instance passed in yields a new packet whose members keep their
		// constructor defaults.
		if (instance == null)
		{
			global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket cgrealtimeMatchInvitePartyRoomReqPacket6 = new global::M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket();
			global::ProtoBuf.ProtoReader.NoteObject(cgrealtimeMatchInvitePartyRoomReqPacket6, source);
			instance = cgrealtimeMatchInvitePartyRoomReqPacket6;
		}
		return instance;
	}
}
