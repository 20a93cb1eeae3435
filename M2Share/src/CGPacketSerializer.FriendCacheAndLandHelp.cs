/*
 * Protobuf-net serializers for friend cache, friendship notice, goddess expiry and land-help
 * packets, written as overloads on a partial TypeModel. Each Write method emits only fields that
 * differ from their default, each with a field header. Nested messages are handed to the matching
 * Write or Read overload between a StartSubItem and EndSubItem pair. Each Read method loops over
 * field headers, creates the packet on first need and registers it with NoteObject, and skips
 * fields it does not know. After the loop, Read creates a packet if none exists yet, so it never
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using ProtoBuf;
using ProtoBuf.Meta;

using SytaVia;
using M2Share.Packet.CGPacket; 


public sealed partial class CGPacketSerializer : TypeModel
{
	// Methods
	private static void Write(GCFriendNpcCacheDataAnsPacket packet, ProtoWriter writer)
	{
		// The exact-type check rejects subclasses, because this method writes only the fields of
		// this one type and would drop anything a subclass adds.
		if (packet.GetType() != typeof(GCFriendNpcCacheDataAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCFriendNpcCacheDataAnsPacket), packet.GetType());
		}
		ContentsErrorCode errorCode = packet.ErrorCode;
		// SUCCESS is not written, so a successful answer sends no field 1 and the reader keeps
		// whatever ErrorCode the instance already holds.
		if (errorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)errorCode, writer);
		}
		List<NpcCacheData> npcCacheDataList = packet.NpcCacheDataList;
		// A null list and an empty list both produce no field 2 bytes, so the reader cannot tell
		// them apart.
		if (npcCacheDataList != null)
		{
			using (List<NpcCacheData>.Enumerator enumerator = npcCacheDataList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					NpcCacheData current = enumerator.Current;
					// Each element gets its own field-2 header with the length-prefixed wire type:
					// three entries produce three headers and three nested bodies, not one packed
					// block.
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					// The token from StartSubItem must be passed to EndSubItem after the nested
					// body is written, so the writer can close the length-prefixed region; nested
					// pairs must close in reverse order.
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// packet may be null, in which case a new instance is built, or an existing instance whose
	/// fields are overwritten and whose list is appended to.
	/// </summary>
	private static GCFriendNpcCacheDataAnsPacket Read(GCFriendNpcCacheDataAnsPacket packet, ProtoReader reader)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					{
						// The instance is created lazily and registered with the reader before any
						// value is stored, the same way in every branch of this loop.
						if (packet == null)
						{
							GCFriendNpcCacheDataAnsPacket packet2 = new GCFriendNpcCacheDataAnsPacket();
							ProtoReader.NoteObject(packet2, reader);
							packet = packet2;
						}
						ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
						packet.ErrorCode = errorCode;
						continue;
					}
				case 2:
					{
						if (packet == null)
						{
							GCFriendNpcCacheDataAnsPacket packet3 = new GCFriendNpcCacheDataAnsPacket();
							ProtoReader.NoteObject(packet3, reader);
							packet = packet3;
						}
						List<NpcCacheData> list = packet.NpcCacheDataList;
						// The list as it was on entry is kept so the code can later tell whether
						// it had to allocate a new list.
						List<NpcCacheData> originalList = list;
						
						if (list == null)
						{
							list = new List<NpcCacheData>();
						}
						// The current field number is remembered so the do-while keeps reading
						// elements only while the next header is also field 2; any other header is
						// left for the outer loop.
						int fieldNumber2 = reader.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(reader);
							// Passing null makes the NpcCacheData overload build a fresh element
							// for each entry.
							NpcCacheData item = Read((NpcCacheData)null, reader);
							ProtoReader.EndSubItem(token, reader);
							list.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber2));

						// The property is set only when a new list was allocated. An existing list
						// has already been appended to in place: a packet holding 2 items that
						// reads 3 more ends with 5 in the same list.
						List<NpcCacheData> value = ((originalList == list) ? null : list);
						if (value != null)
						{
							packet.NpcCacheDataList = value;
						}
						continue;
					}
			}


			// Field numbers other than 1 and 2 are skipped without error, but the packet is still
			// created so the result is never null.
			if (packet == null)
			{
				GCFriendNpcCacheDataAnsPacket packet4 = new GCFriendNpcCacheDataAnsPacket();
				ProtoReader.NoteObject(packet4, reader);
				packet = packet4;
			}
			reader.SkipField();
		}
		// An empty message, with no headers at all, still yields a new packet rather than null.
		if (packet == null)
		{
			GCFriendNpcCacheDataAnsPacket packet5 = new GCFriendNpcCacheDataAnsPacket();
			ProtoReader.NoteObject(packet5, reader);
			packet = packet5;
		}
		return packet;
	}

	private static void Write(CGFriendPcCacheDataReqPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(CGFriendPcCacheDataReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGFriendPcCacheDataReqPacket), packet.GetType());
		}
		// Page 0 is omitted, so a request for page 0 has an empty body and decodes to whatever
		// Page the new instance holds.
		byte page = packet.Page;
		if (page != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			// The byte is written as a varint after a Variant header.
			ProtoWriter.WriteByte(page, writer);
		}
	}

	private static CGFriendPcCacheDataReqPacket Read(CGFriendPcCacheDataReqPacket packet, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 1)
			{
				if (packet == null)
				{
					CGFriendPcCacheDataReqPacket packet2 = new CGFriendPcCacheDataReqPacket();
					ProtoReader.NoteObject(packet2, reader);
					packet = packet2;
				}
				// The value is read back with ReadByte to match the WriteByte on the writing side.
				byte page = reader.ReadByte();
				packet.Page = page;
			}
			else
			{
				if (packet == null)
				{
					CGFriendPcCacheDataReqPacket packet3 = new CGFriendPcCacheDataReqPacket();
					ProtoReader.NoteObject(packet3, reader);
					packet = packet3;
				}
				reader.SkipField();
			}
		}
		if (packet == null)
		{
			CGFriendPcCacheDataReqPacket packet4 = new CGFriendPcCacheDataReqPacket();
			ProtoReader.NoteObject(packet4, reader);
			packet = packet4;
		}
		return packet;
	}

	/// <summary>
	/// Same layout as the NPC cache answer: field 1 is a non-SUCCESS error code and field 2 repeats
	/// once per PcCacheData entry.
	/// </summary>
	private static void Write(GCFriendPcCacheDataAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCFriendPcCacheDataAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCFriendPcCacheDataAnsPacket), packet.GetType());
		}
		ContentsErrorCode errorCode = packet.ErrorCode;
		if (errorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)errorCode, writer);
		}
		List<PcCacheData> pcCacheDataList = packet.PcCacheDataList;
		if (pcCacheDataList != null)
		{
			using (List<PcCacheData>.Enumerator enumerator = pcCacheDataList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PcCacheData current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	private static GCFriendPcCacheDataAnsPacket Read(GCFriendPcCacheDataAnsPacket packet, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					{
						if (packet == null)
						{
							GCFriendPcCacheDataAnsPacket packet2 = new GCFriendPcCacheDataAnsPacket();
							ProtoReader.NoteObject(packet2, reader);
							packet = packet2;
						}
						ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
						packet.ErrorCode = errorCode;
						continue;
					}
				case 2:
					{
						if (packet == null)
						{
							GCFriendPcCacheDataAnsPacket packet3 = new GCFriendPcCacheDataAnsPacket();
							ProtoReader.NoteObject(packet3, reader);
							packet = packet3;
						}
						List<PcCacheData> list = packet.PcCacheDataList;
						List<PcCacheData> originalList = list;
						
						if (list == null)
						{
							list = new List<PcCacheData>();
						}
						int fieldNumber2 = reader.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(reader);
							// Each entry is read into a new PcCacheData through the matching Read
							// overload.
							PcCacheData item = Read((PcCacheData)null, reader);
							ProtoReader.EndSubItem(token, reader);
							list.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber2));

						
						// As with the NPC list, a list that already existed is filled in place and
						// is not assigned again.
						List<PcCacheData> value = ((originalList == list) ? null : list);
						if (value != null)
						{
							packet.PcCacheDataList = value;
						}
						continue;
					}
			}
			
			if (packet == null)
			{
				GCFriendPcCacheDataAnsPacket packet4 = new GCFriendPcCacheDataAnsPacket();
				ProtoReader.NoteObject(packet4, reader);
				packet = packet4;
			}
			reader.SkipField();
		}
		if (packet == null)
		{
			GCFriendPcCacheDataAnsPacket packet5 = new GCFriendPcCacheDataAnsPacket();
			ProtoReader.NoteObject(packet5, reader);
			packet = packet5;
		}
		return packet;
	}

	private static void Write(GCReceiveFriendShipNotifyPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCReceiveFriendShipNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCReceiveFriendShipNotifyPacket), packet.GetType());
		}
		// Only a null Name is skipped; an empty string is still written as a zero-length field 1
		// and is read back as an empty string.
		string name = packet.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		// TableId 0 is omitted.
		int tableId = packet.TableId;
		if (tableId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tableId, writer);
		}
	}

	private static GCReceiveFriendShipNotifyPacket Read(GCReceiveFriendShipNotifyPacket packet, ProtoReader reader)
	{
		int fieldNumber;

		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			// The nested tests handle fields 1 and 2 in whichever order they arrive; any other
			// number goes to SkipField.
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (packet == null)
					{
						GCReceiveFriendShipNotifyPacket packet3 = new GCReceiveFriendShipNotifyPacket();
						ProtoReader.NoteObject(packet3, reader);
						packet = packet3;
					}
					reader.SkipField();
				}
				else
				{
					if (packet == null)
					{
						GCReceiveFriendShipNotifyPacket packet2 = new GCReceiveFriendShipNotifyPacket();
						ProtoReader.NoteObject(packet2, reader);
						packet = packet2;
					}
					int tableId = reader.ReadInt32();
					packet.TableId = tableId;
				}
			}
			else
			{
				if (packet == null)
				{
					GCReceiveFriendShipNotifyPacket packet4 = new GCReceiveFriendShipNotifyPacket();
					ProtoReader.NoteObject(packet4, reader);
					packet = packet4;
				}
				string name = reader.ReadString();
				// The null test keeps an existing Name when the read yields no string.
				if (name != null)
				{
					packet.Name = name;
				}
			}
		}
		if (packet == null)
		{
			GCReceiveFriendShipNotifyPacket packet5 = new GCReceiveFriendShipNotifyPacket();
			ProtoReader.NoteObject(packet5, reader);
			packet = packet5;
		}
		return packet;
	}

	private static void Write(GCApprovalFriendNotifyPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCApprovalFriendNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCApprovalFriendNotifyPacket), packet.GetType());
		}
		// A null FriendInfo writes no field 1, so the reader leaves FriendInfo as the instance has
		// it.
		FriendData friendInfo = packet.FriendInfo;
		if (friendInfo != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(friendInfo, writer);
			// The cast picks the SimplePcData overload, which writes this FriendData as a nested
			// SimplePcData message inside the sub-item bracket.
			Write((SimplePcData)friendInfo, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	private static GCApprovalFriendNotifyPacket Read(GCApprovalFriendNotifyPacket packet, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (packet == null)
				{
					GCApprovalFriendNotifyPacket packet2 = new GCApprovalFriendNotifyPacket();
					ProtoReader.NoteObject(packet2, reader);
					packet = packet2;
				}
				reader.SkipField();
			}
			else
			{
				if (packet == null)
				{
					GCApprovalFriendNotifyPacket packet3 = new GCApprovalFriendNotifyPacket();
					ProtoReader.NoteObject(packet3, reader);
					packet = packet3;
				}
				// The current FriendInfo is passed in so the nested read can fill that object;
				// when it is null the SimplePcData overload builds one, and the result is cast
				// back to FriendData.
				FriendData friendInfo = packet.FriendInfo;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				FriendData result = (FriendData)Read((SimplePcData)friendInfo, reader);
				ProtoReader.EndSubItem(token, reader);
				FriendData value = result;
				// The property is assigned only when the nested read returned an object.
				if (value != null)
				{
					packet.FriendInfo = value;
				}
			}
		}
		if (packet == null)
		{
			GCApprovalFriendNotifyPacket packet4 = new GCApprovalFriendNotifyPacket();
			ProtoReader.NoteObject(packet4, reader);
			packet = packet4;
		}
		return packet;
	}

	private static void Write(GCUpdateGoddessExpireTimeAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCUpdateGoddessExpireTimeAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCUpdateGoddessExpireTimeAnsPacket), packet.GetType());
		}
		// Unlike the other fields here, ExpireTime has no default test and is always written, even
		// when it holds default(DateTime).
		DateTime expireTime = packet.ExpireTime;
		// The length-prefixed wire type matches the nested message form that
		// BclHelpers.WriteDateTime writes for a DateTime.
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
		BclHelpers.WriteDateTime(expireTime, writer);
	}

	private static GCUpdateGoddessExpireTimeAnsPacket Read(GCUpdateGoddessExpireTimeAnsPacket packet, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (packet == null)
				{
					GCUpdateGoddessExpireTimeAnsPacket packet2 = new GCUpdateGoddessExpireTimeAnsPacket();
					ProtoReader.NoteObject(packet2, reader);
					packet = packet2;
				}
				reader.SkipField();
			}
			else
			{
				if (packet == null)
				{
					GCUpdateGoddessExpireTimeAnsPacket packet3 = new GCUpdateGoddessExpireTimeAnsPacket();
					ProtoReader.NoteObject(packet3, reader);
					packet = packet3;
				}
				// BclHelpers.ReadDateTime decodes the same nested form that the writer emitted.
				DateTime expireTime = BclHelpers.ReadDateTime(reader);
				packet.ExpireTime = expireTime;
			}
		}
		if (packet == null)
		{
			GCUpdateGoddessExpireTimeAnsPacket packet4 = new GCUpdateGoddessExpireTimeAnsPacket();
			ProtoReader.NoteObject(packet4, reader);
			packet = packet4;
		}
		return packet;
	}


	private static void Write(CGAskHelpLandProduceReqPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(CGAskHelpLandProduceReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGAskHelpLandProduceReqPacket), packet.GetType());
		}
		// LandIndex 0 is omitted, so index 0 and a missing index look the same on the wire.
		int landIndex = packet.LandIndex;
		if (landIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(landIndex, writer);
		}
	}

	private static CGAskHelpLandProduceReqPacket Read(CGAskHelpLandProduceReqPacket packet, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 1)
			{
				if (packet == null)
				{
					CGAskHelpLandProduceReqPacket packet2 = new CGAskHelpLandProduceReqPacket();
					ProtoReader.NoteObject(packet2, reader);
					packet = packet2;
				}
				// The varint is read back into LandIndex as an Int32.
				int landIndex = reader.ReadInt32();
				packet.LandIndex = landIndex;
			}
			else
			{
				if (packet == null)
				{
					CGAskHelpLandProduceReqPacket packet3 = new CGAskHelpLandProduceReqPacket();
					ProtoReader.NoteObject(packet3, reader);
					packet = packet3;
				}
				reader.SkipField();
			}
		}
		if (packet == null)
		{
			CGAskHelpLandProduceReqPacket packet4 = new CGAskHelpLandProduceReqPacket();
			ProtoReader.NoteObject(packet4, reader);
			packet = packet4;
		}
		return packet;
	}

	private static void Write(GCAskHelpLandProduceAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCAskHelpLandProduceAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCAskHelpLandProduceAnsPacket), packet.GetType());
		}
		// Three independent fields: a non-SUCCESS error code as field 1, true for IsCanAskHelp as
		// field 2 and a non-zero LandIndex as field 3.
		ContentsErrorCode errorCode = packet.ErrorCode;
		if (errorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)errorCode, writer);
		}
		bool isCanAskHelp = packet.IsCanAskHelp;
		// A false flag is not written; only true reaches the wire, as a varint.
		if (isCanAskHelp)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isCanAskHelp, writer);
		}
		int landIndex = packet.LandIndex;
		if (landIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(landIndex, writer);
		}
	}

	private static GCAskHelpLandProduceAnsPacket Read(GCAskHelpLandProduceAnsPacket packet, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			// This switch ends each case with break rather than continue; the effect is the same
			// because nothing follows the switch inside the loop.
			switch (fieldNumber)
			{
				case 1:
					{
						if (packet == null)
						{
							GCAskHelpLandProduceAnsPacket packet2 = new GCAskHelpLandProduceAnsPacket();
							ProtoReader.NoteObject(packet2, reader);
							packet = packet2;
						}
						ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
						packet.ErrorCode = errorCode;
						break;
					}
				case 2:
					{
						if (packet == null)
						{
							GCAskHelpLandProduceAnsPacket packet3 = new GCAskHelpLandProduceAnsPacket();
							ProtoReader.NoteObject(packet3, reader);
							packet = packet3;
						}
						bool isCanAskHelp = reader.ReadBoolean();
						packet.IsCanAskHelp = isCanAskHelp;
						break;
					}
				case 3:
					{
						if (packet == null)
						{
							GCAskHelpLandProduceAnsPacket packet4 = new GCAskHelpLandProduceAnsPacket();
							ProtoReader.NoteObject(packet4, reader);
							packet = packet4;
						}
						int landIndex = reader.ReadInt32();
						packet.LandIndex = landIndex;
						break;
					}
				// Unknown fields are skipped after the packet is created, as in the other readers.
				default:
					{
						if (packet == null)
						{
							GCAskHelpLandProduceAnsPacket packet5 = new GCAskHelpLandProduceAnsPacket();
							ProtoReader.NoteObject(packet5, reader);
							packet = packet5;
						}
						reader.SkipField();
						break;
					}
			}
		}
		if (packet == null)
		{
			GCAskHelpLandProduceAnsPacket packet6 = new GCAskHelpLandProduceAnsPacket();
			ProtoReader.NoteObject(packet6, reader);
			packet = packet6;
		}
		return packet;
	}

	/// <summary>
	/// The request carries no fields, so after the type check the message body is empty.
	/// </summary>
	private static void Write(CGGetHelpLandListReqPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(CGGetHelpLandListReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGGetHelpLandListReqPacket), packet.GetType());
		}
	}

	private static CGGetHelpLandListReqPacket Read(CGGetHelpLandListReqPacket packet, ProtoReader reader)
	{
		int fieldNumber2;

		// Every incoming field is skipped; the loop only makes sure a packet exists and that the
		// reader moves past any extra data.
		while ((fieldNumber2 = reader.ReadFieldHeader()) > 0)
		{
			if (packet == null)
			{
				CGGetHelpLandListReqPacket packet2 = new CGGetHelpLandListReqPacket();
				ProtoReader.NoteObject(packet2, reader);
				packet = packet2;
			}
			reader.SkipField();
		}
		if (packet == null)
		{
			CGGetHelpLandListReqPacket packet3 = new CGGetHelpLandListReqPacket();
			ProtoReader.NoteObject(packet3, reader);
			packet = packet3;
		}
		return packet;
	}

	private static void Write(GCGetHelpLandListAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCGetHelpLandListAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCGetHelpLandListAnsPacket), packet.GetType());
		}
		ContentsErrorCode errorCode = packet.ErrorCode;
		if (errorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)errorCode, writer);
		}
		// Each GuildMemberInfo in TargetList is written as field 2 through the SimplePcData
		// overload, one header per member.
		List<GuildMemberInfo> targetList = packet.TargetList;
		if (targetList != null)
		{
			using (List<GuildMemberInfo>.Enumerator enumerator = targetList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GuildMemberInfo current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					Write((SimplePcData)current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	private static GCGetHelpLandListAnsPacket Read(GCGetHelpLandListAnsPacket packet, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					{
						if (packet == null)
						{
							GCGetHelpLandListAnsPacket packet2 = new GCGetHelpLandListAnsPacket();
							ProtoReader.NoteObject(packet2, reader);
							packet = packet2;
						}
						ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
						packet.ErrorCode = errorCode;
						continue;
					}
				case 2:
					{
						if (packet == null)
						{
							GCGetHelpLandListAnsPacket packet3 = new GCGetHelpLandListAnsPacket();
							ProtoReader.NoteObject(packet3, reader);
							packet = packet3;
						}
						List<GuildMemberInfo> list = packet.TargetList;
						List<GuildMemberInfo> originalList = list;
						
						if (list == null)
						{
							list = new List<GuildMemberInfo>();
						}
						int fieldNumber2 = reader.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(reader);
							// The element is read through the SimplePcData overload with no
							// existing object and then cast to GuildMemberInfo before it is added.
							GuildMemberInfo item = (GuildMemberInfo)Read((SimplePcData)null, reader);
							ProtoReader.EndSubItem(token, reader);
							list.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber2));

						// A list that already existed is appended to in place; only a newly built
						// list is assigned to TargetList.
						List<GuildMemberInfo> value = ((originalList == list) ? null : list);
						if (value != null)
						{
							packet.TargetList = value;
						}
						continue;
					}
			}
			if (packet == null)
			{
				GCGetHelpLandListAnsPacket packet4 = new GCGetHelpLandListAnsPacket();
				ProtoReader.NoteObject(packet4, reader);
				packet = packet4;
			}
			reader.SkipField();
		}
		if (packet == null)
		{
			GCGetHelpLandListAnsPacket packet5 = new GCGetHelpLandListAnsPacket();
			ProtoReader.NoteObject(packet5, reader);
			packet = packet5;
		}
		return packet;
	}

	private static void Write(CGAcceptHelpLandProduceReqPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(CGAcceptHelpLandProduceReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGAcceptHelpLandProduceReqPacket), packet.GetType());
		}
		long targetPcId = packet.TargetPcId;
		// A TargetPcId of 0 is omitted; any other value, negative ones included, is written as a
		// 64-bit varint.
		if (targetPcId != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(targetPcId, writer);
		}
	}

	private static CGAcceptHelpLandProduceReqPacket Read(CGAcceptHelpLandProduceReqPacket packet, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 1)
			{
				if (packet == null)
				{
					CGAcceptHelpLandProduceReqPacket packet2 = new CGAcceptHelpLandProduceReqPacket();
					ProtoReader.NoteObject(packet2, reader);
					packet = packet2;
				}
				// The 64-bit value is read back with ReadInt64, matching WriteInt64 on the writing
				// side.
				long targetPcId = reader.ReadInt64();
				packet.TargetPcId = targetPcId;
			}
			else
			{
				if (packet == null)
				{
					CGAcceptHelpLandProduceReqPacket packet3 = new CGAcceptHelpLandProduceReqPacket();
					ProtoReader.NoteObject(packet3, reader);
					packet = packet3;
				}
				reader.SkipField();
			}
		}
		if (packet == null)
		{
			CGAcceptHelpLandProduceReqPacket packet4 = new CGAcceptHelpLandProduceReqPacket();
			ProtoReader.NoteObject(packet4, reader);
			packet = packet4;
		}
		return packet;
	}

}
