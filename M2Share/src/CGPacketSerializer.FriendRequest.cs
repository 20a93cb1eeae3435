/*
 * Serializes friend-related packets to and from the protobuf wire format for this TypeModel, with
 * one Write and one Read overload per packet type. Each Write first rejects any subclass of the
 * exact type, then emits only fields that differ from zero, false or null, each under a fixed
 * field number. Each Read loops over field headers, creates and registers the packet on the first
 * header it meets, and skips unknown fields. Nested friend records go through the SimplePcData
 * overloads inside length-prefixed sub-items, and dictionary entries go through the KeyValuePair
 * overloads. A Write and its matching Read must keep the same field numbers and wire types, or
 * data shifts between fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SytaVia;
using M2Share.Packet.CGPacket;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Writes TargetPcId as a varint under field 1. A zero id writes nothing, so the reader leaves
	/// TargetPcId as a new packet has it.
	/// </summary>
	private static void Write(CGVisitReqPacket packet, ProtoWriter writer)
	{
		// An exact type match is required because this writer only knows this type's fields, and a
		// subclass's extra fields would be dropped silently.
		if (packet.GetType() != typeof(CGVisitReqPacket))
			ThrowUnexpectedSubtype(typeof(CGVisitReqPacket), packet.GetType());
		var targetPcId = packet.TargetPcId;
		if (targetPcId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(targetPcId, writer);
		}
	}

	/// <summary>
	/// Merges into the given packet, or into a new one when packet is null. If field 1 appears
	/// twice, the last value wins.
	/// </summary>
	private static CGVisitReqPacket Read(CGVisitReqPacket packet, ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
				case 1:
					// The packet is created lazily and passed to NoteObject so the reader can
					// track it before any field is stored on it.
					if (packet == null)
						ProtoReader.NoteObject(packet = new CGVisitReqPacket(), reader);
					var targetPcId = reader.ReadInt64();
					packet.TargetPcId = targetPcId;
					continue;
				default:
					if (packet == null)
						ProtoReader.NoteObject(packet = new CGVisitReqPacket(), reader);
					// Unknown fields, such as a field 7 from a newer sender, are consumed and
					// ignored so the stream stays aligned.
					reader.SkipField();
					continue;
			}
		// Empty input still yields a packet, never null.
		if (packet == null)
			ProtoReader.NoteObject(packet = new CGVisitReqPacket(), reader);
		return packet;
	}

	/// <summary>
	/// Same layout as the visit request: PcId is a varint under field 1 and is omitted when zero.
	/// </summary>
	private static void Write(CGPcInfoReqPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(CGPcInfoReqPacket))
			ThrowUnexpectedSubtype(typeof(CGPcInfoReqPacket), packet.GetType());
		var pcId = packet.PcId;
		if (pcId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(pcId, writer);
		}
	}

	/// <summary>
	/// Reads field 1 into PcId and skips every other field. With no input it returns a packet with
	/// no field set.
	/// </summary>
	private static CGPcInfoReqPacket Read(CGPcInfoReqPacket packet, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
				case 1:
					if (packet == null)
						ProtoReader.NoteObject(packet = new CGPcInfoReqPacket(), reader);
					var pcId = reader.ReadInt64();
					packet.PcId = pcId;
					continue;
				default:
					if (packet == null)
						ProtoReader.NoteObject(packet = new CGPcInfoReqPacket(), reader);
					reader.SkipField();
					continue;
			}
		if (packet == null)
			ProtoReader.NoteObject(packet = new CGPcInfoReqPacket(), reader);
		return packet;
	}

	/// <summary>
	/// This packet has no fields, so the output is empty once the type check passes.
	/// </summary>
	private static void Write(CGFriendRecommendListReqPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(CGFriendRecommendListReqPacket))
			ThrowUnexpectedSubtype(typeof(CGFriendRecommendListReqPacket), packet.GetType());
	}

	/// <summary>
	/// Every incoming field is skipped, so the result is only the given packet or a fresh one.
	/// </summary>
	private static CGFriendRecommendListReqPacket Read(CGFriendRecommendListReqPacket packet, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
				default:
					if (packet == null)
						ProtoReader.NoteObject(packet = new CGFriendRecommendListReqPacket(), reader);
					reader.SkipField();
					continue;
			}
		if (packet == null)
			ProtoReader.NoteObject(packet = new CGFriendRecommendListReqPacket(), reader);
		return packet;
	}

	/// <summary>
	/// The enum is written as an int varint under field 1. A value whose number is 0 is not
	/// written.
	/// </summary>
	private static void Write(GCSearchFriendAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCSearchFriendAnsPacket))
			ThrowUnexpectedSubtype(typeof(GCSearchFriendAnsPacket), packet.GetType());
		var errorCode = packet.ErrorCode;
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int) errorCode, writer);
		}
	}

	private static GCSearchFriendAnsPacket Read(GCSearchFriendAnsPacket packet, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
				case 1:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCSearchFriendAnsPacket(), reader);
					// The int is cast to the enum without a range check, so an undefined number is
					// stored as-is.
					ContentsErrorCode errorCode = (ContentsErrorCode) reader.ReadInt32();
					packet.ErrorCode = errorCode;
					continue;
				default:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCSearchFriendAnsPacket(), reader);
					reader.SkipField();
					continue;
			}
		if (packet == null)
			ProtoReader.NoteObject(packet = new GCSearchFriendAnsPacket(), reader);
		return packet;
	}

	/// <summary>
	/// Each list element becomes its own field 1 length-delimited entry, an unpacked repeated
	/// field. A null list and an empty list both write nothing.
	/// </summary>
	private static void Write(GCSearchFriendDataAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCSearchFriendDataAnsPacket))
			ThrowUnexpectedSubtype(typeof(GCSearchFriendDataAnsPacket), packet.GetType());
		var searchUserList = packet.SearchUserList;
		if (searchUserList == null)
			return;
		foreach (var friend in searchUserList)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			// The token from StartSubItem is handed to EndSubItem so the writer can place the
			// nested record's length prefix around whatever the SimplePcData overload writes.
			var token = ProtoWriter.StartSubItem(friend, writer);
			Write((SimplePcData) friend, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	private static GCSearchFriendDataAnsPacket Read(GCSearchFriendDataAnsPacket packet, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
				case 1:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCSearchFriendDataAnsPacket(), reader);
					// An existing list on the packet is appended to, not replaced, and a new list
					// is made only when there is none.
					var list = packet.SearchUserList;
					var original = list;
					if (list == null)
						list = new List<FriendData>();
					// The current field number is saved so the do-while keeps reading consecutive
					// entries that share this header.
					var fieldNumber = reader.FieldNumber;
					do
					{
						var target = list;
						var token = ProtoReader.StartSubItem(reader);
						// Passing null makes the SimplePcData reader build a new record. The cast
						// to FriendData throws InvalidCastException if the returned object is of
						// another type.
						var item = (FriendData) Read((SimplePcData) null, reader);
						ProtoReader.EndSubItem(token, reader);
						target.Add(item);
					} while (reader.TryReadFieldHeader(fieldNumber));
					// The setter is called only when a new list was made; an existing list was
					// already filled in place.
					original = ReferenceEquals(original, list) ? null : list;
					if (original != null)
						packet.SearchUserList = original;
					continue;
				default:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCSearchFriendDataAnsPacket(), reader);
					reader.SkipField();
					continue;
			}
		if (packet == null)
			ProtoReader.NoteObject(packet = new GCSearchFriendDataAnsPacket(), reader);
		return packet;
	}

	/// <summary>
	/// ErrorCode goes under field 1 and TargetPcId under field 2, each omitted when zero.
	/// </summary>
	private static void Write(GCRequestFriendAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCRequestFriendAnsPacket))
			ThrowUnexpectedSubtype(typeof(GCRequestFriendAnsPacket), packet.GetType());
		var errorCode = packet.ErrorCode;
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int) errorCode, writer);
		}
		var targetPcId = packet.TargetPcId;
		if (targetPcId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(targetPcId, writer);
		}
	}

	/// <summary>
	/// Fields are matched by number, not position, so they may arrive in any order.
	/// </summary>
	private static GCRequestFriendAnsPacket Read(GCRequestFriendAnsPacket packet, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
				case 1:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCRequestFriendAnsPacket(), reader);
					ContentsErrorCode errorCode = (ContentsErrorCode) reader.ReadInt32();
					packet.ErrorCode = errorCode;
					continue;
				case 2:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCRequestFriendAnsPacket(), reader);
					var targetPcId = reader.ReadInt64();
					packet.TargetPcId = targetPcId;
					continue;
				default:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCRequestFriendAnsPacket(), reader);
					reader.SkipField();
					continue;
			}
		if (packet == null)
			ProtoReader.NoteObject(packet = new GCRequestFriendAnsPacket(), reader);
		return packet;
	}

	/// <summary>
	/// Only ErrorCode is sent, under field 1, and it is omitted when zero.
	/// </summary>
	private static void Write(GCApprovalFriendAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCApprovalFriendAnsPacket))
			ThrowUnexpectedSubtype(typeof(GCApprovalFriendAnsPacket), packet.GetType());
		var errorCode = packet.ErrorCode;
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int) errorCode, writer);
		}
	}

	private static GCApprovalFriendAnsPacket Read(GCApprovalFriendAnsPacket packet, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
				case 1:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCApprovalFriendAnsPacket(), reader);
					ContentsErrorCode errorCode = (ContentsErrorCode) reader.ReadInt32();
					packet.ErrorCode = errorCode;
					continue;
				default:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCApprovalFriendAnsPacket(), reader);
					reader.SkipField();
					continue;
			}
		if (packet == null)
			ProtoReader.NoteObject(packet = new GCApprovalFriendAnsPacket(), reader);
		return packet;
	}

	/// <summary>
	/// The single friend record is field 1 as a sub-item. A null FriendData writes nothing at all.
	/// </summary>
	private static void Write(GCApprovalFriendDataAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCApprovalFriendDataAnsPacket))
			ThrowUnexpectedSubtype(typeof(GCApprovalFriendDataAnsPacket), packet.GetType());
		var friendData = packet.FriendData;
		if (friendData == null)
			return;
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
		var token = ProtoWriter.StartSubItem(friendData, writer);
		Write((SimplePcData) friendData, writer);
		ProtoWriter.EndSubItem(token, writer);
	}

	private static GCApprovalFriendDataAnsPacket Read(GCApprovalFriendDataAnsPacket packet, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
				case 1:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCApprovalFriendDataAnsPacket(), reader);
					// The existing record, if any, is passed to the reader so a repeated field 1
					// merges into the same object instead of replacing it.
					var existing = packet.FriendData;
					var existingData = (SimplePcData) existing;
					var token = ProtoReader.StartSubItem(reader);
					// The cast to FriendData throws if the SimplePcData reader returns another
					// type.
					var readData = (FriendData) Read(existingData, reader);
					ProtoReader.EndSubItem(token, reader);
					FriendData friendData = readData;
					// The property is assigned only when a record was produced.
					if (friendData != null)
						packet.FriendData = friendData;
					continue;
				default:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCApprovalFriendDataAnsPacket(), reader);
					reader.SkipField();
					continue;
			}
		if (packet == null)
			ProtoReader.NoteObject(packet = new GCApprovalFriendDataAnsPacket(), reader);
		return packet;
	}

	/// <summary>
	/// Only ErrorCode is sent, under field 1, and it is omitted when zero.
	/// </summary>
	private static void Write(GCRefuseFriendAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCRefuseFriendAnsPacket))
			ThrowUnexpectedSubtype(typeof(GCRefuseFriendAnsPacket), packet.GetType());
		var errorCode = packet.ErrorCode;
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int) errorCode, writer);
		}
	}

	private static GCRefuseFriendAnsPacket Read(GCRefuseFriendAnsPacket packet, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
				case 1:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCRefuseFriendAnsPacket(), reader);
					ContentsErrorCode errorCode = (ContentsErrorCode) reader.ReadInt32();
					packet.ErrorCode = errorCode;
					continue;
				default:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCRefuseFriendAnsPacket(), reader);
					reader.SkipField();
					continue;
			}
		if (packet == null)
			ProtoReader.NoteObject(packet = new GCRefuseFriendAnsPacket(), reader);
		return packet;
	}

	/// <summary>
	/// Only TargetPcId is sent, under field 1, and it is omitted when zero.
	/// </summary>
	private static void Write(GCRefuseFriendDataAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCRefuseFriendDataAnsPacket))
			ThrowUnexpectedSubtype(typeof(GCRefuseFriendDataAnsPacket), packet.GetType());
		var targetPcId = packet.TargetPcId;
		if (targetPcId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(targetPcId, writer);
		}
	}

	private static GCRefuseFriendDataAnsPacket Read(GCRefuseFriendDataAnsPacket packet, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
				case 1:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCRefuseFriendDataAnsPacket(), reader);
					var targetPcId = reader.ReadInt64();
					packet.TargetPcId = targetPcId;
					continue;
				default:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCRefuseFriendDataAnsPacket(), reader);
					reader.SkipField();
					continue;
			}
		if (packet == null)
			ProtoReader.NoteObject(packet = new GCRefuseFriendDataAnsPacket(), reader);
		return packet;
	}

	/// <summary>
	/// Same layout as the request answer: ErrorCode under field 1 and TargetPcId under field 2,
	/// each omitted when zero.
	/// </summary>
	private static void Write(GCDeleteFriendAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCDeleteFriendAnsPacket))
			ThrowUnexpectedSubtype(typeof(GCDeleteFriendAnsPacket), packet.GetType());
		var errorCode = packet.ErrorCode;
		if (errorCode != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int) errorCode, writer);
		}
		var targetPcId = packet.TargetPcId;
		if (targetPcId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(targetPcId, writer);
		}
	}

	private static GCDeleteFriendAnsPacket Read(GCDeleteFriendAnsPacket packet, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
				case 1:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCDeleteFriendAnsPacket(), reader);
					ContentsErrorCode errorCode = (ContentsErrorCode) reader.ReadInt32();
					packet.ErrorCode = errorCode;
					continue;
				case 2:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCDeleteFriendAnsPacket(), reader);
					var targetPcId = reader.ReadInt64();
					packet.TargetPcId = targetPcId;
					continue;
				default:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCDeleteFriendAnsPacket(), reader);
					reader.SkipField();
					continue;
			}
		if (packet == null)
			ProtoReader.NoteObject(packet = new GCDeleteFriendAnsPacket(), reader);
		return packet;
	}

	/// <summary>
	/// Each dictionary entry becomes a field 1 sub-item written by the KeyValuePair overload.
	/// Refresh follows as field 2.
	/// </summary>
	private static void Write(GCSendFriendListDataAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCSendFriendListDataAnsPacket))
			ThrowUnexpectedSubtype(typeof(GCSendFriendListDataAnsPacket), packet.GetType());
		var friendDataMap = packet.FriendDataMap;
		if (friendDataMap != null)
		{
			foreach (var entry in friendDataMap)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// StartSubItem gets null here, not the entry, because the entry is a struct pair
				// rather than a tracked object.
				var token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Refresh is written only when true, so false and absent read back the same way.
		bool refresh = packet.Refresh;
		if (refresh)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(refresh, writer);
		}
	}

	private static GCSendFriendListDataAnsPacket Read(GCSendFriendListDataAnsPacket packet, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
				case 1:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCSendFriendListDataAnsPacket(), reader);
					// Entries are added to an existing map when the packet already has one;
					// otherwise a new Dictionary is made.
					var map = packet.FriendDataMap;
					var original = map;
					if (map == null)
						map = new Dictionary<long, FriendData>();
					var fieldNumber = reader.FieldNumber;
					do
					{
						var target = map;
						// The zero-valued pair only seeds the KeyValuePair reader. Because pairs
						// are immutable, the read entry is taken from its return value.
						KeyValuePair<long, FriendData> empty = default(KeyValuePair<long, FriendData>);
						var seed = empty;
						var token = ProtoReader.StartSubItem(reader);
						var entry = Read(seed, reader);
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<long, FriendData>>) target).Add(entry);
					} while (reader.TryReadFieldHeader(fieldNumber));
					// As with the search list, the setter runs only when a new map was created.
					original = ReferenceEquals(original, map) ? null : map;
					if (original != null)
						packet.FriendDataMap = original;
					continue;
				case 2:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCSendFriendListDataAnsPacket(), reader);
					// Any value read here is stored, so an explicit false on the wire also sets
					// Refresh.
					var refresh = reader.ReadBoolean();
					packet.Refresh = refresh;
					continue;
				default:
					if (packet == null)
						ProtoReader.NoteObject(packet = new GCSendFriendListDataAnsPacket(), reader);
					reader.SkipField();
					continue;
			}
		if (packet == null)
			ProtoReader.NoteObject(packet = new GCSendFriendListDataAnsPacket(), reader);
		return packet;
	}

	/// <summary>
	/// Same layout as the friend list map: each approval entry is a field 1 sub-item, and Refresh
	/// is field 2, written only when true.
	/// </summary>
	private static void Write(GCSendApprovalFriendListDataAnsPacket packet, ProtoWriter writer)
	{
		if (packet.GetType() != typeof(GCSendApprovalFriendListDataAnsPacket))
			ThrowUnexpectedSubtype(typeof(GCSendApprovalFriendListDataAnsPacket), packet.GetType());
		var approvalFriendDataMap = packet.ApprovalFriendDataMap;
		if (approvalFriendDataMap != null)
		{
			// Entries are written in the dictionary's enumeration order, which a reader must not
			// rely on.
			foreach (var entry in approvalFriendDataMap)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(null, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		bool refresh = packet.Refresh;
		if (refresh)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(refresh, writer);
		}
	}
}
