/*
 * Converts several client/server packet classes to and from the protobuf wire format through
 * protobuf-net's low-level ProtoWriter and ProtoReader, with one Write/Read overload per packet
 * type. Each Write first demands the exact runtime type and then emits only fields whose values
 * differ from zero or null, each under a fixed field number. Each Read walks field headers until
 * the reader reports the end, creating the target object on first need and registering it with
 * NoteObject, setting known fields and skipping unknown ones. The equip-item answer nests a list
 * of sub-items whose elements are read and written through the SimpleEquipItem overloads.
 */
using System;
using System.Collections.Generic;
using M2Share;
using M2Share.Packet.CGPacket;
using ProtoBuf.Meta;


public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Fills a sale-shop refresh notice from field 1 (Sequence, int64) and field 2 (Type, a
	/// ShopReloadType). When a non-null instance is passed in, fields absent from the stream keep
	/// their current values, so the stream merges into the object.
	/// </summary>
	private static GCRefreshSaleShopDataNotifyPacket Read(GCRefreshSaleShopDataNotifyPacket instance, ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns zero or less at the end of the current message or sub-item,
		// which ends the loop; a field that appears twice is simply assigned twice, so the last
		// value wins.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// The object is created only when the first field is met and is handed to
				// NoteObject at once, so protobuf-net's reference tracking sees it before any of
				// its fields are read.
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshSaleShopDataNotifyPacket(), source);
				}
				long item = source.ReadInt64();
				instance.Sequence = item;
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshSaleShopDataNotifyPacket(), source);
				}
				// The checked cast throws OverflowException for any wire value outside 0..255: 7
				// becomes ShopReloadType 7, but 300 or -1 stops the read with an exception.
				SytaVia.ShopReloadType item2 = (SytaVia.ShopReloadType)checked((byte)source.ReadInt32());
				instance.Type = item2;
			}
			else
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshSaleShopDataNotifyPacket(), source);
				}
				// Unknown field numbers are consumed whole, whatever their wire type, so a sender
				// with extra fields can still be read.
				source.SkipField();
			}
		}
		// With an empty message the loop never runs, so an instance is made here; the method
		// therefore never returns null and a null input comes back as a default-valued packet.
		if (instance == null)
		{
			ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshSaleShopDataNotifyPacket(), source);
		}
		return instance;
	}

	/// <summary>
	/// Writes only the Sequence as field 1; the overload is chosen by the static type, so the
	/// runtime check below guards against a derived object reaching it.
	/// </summary>
	private static void Write(GCRefreshOperationEventNotifyPacket instance, ProtoBuf.ProtoWriter dest)
	{
		// Only the exact class is accepted; a subclass instance raises protobuf-net's
		// unexpected-subtype error instead of being written with the base layout.
		if (((object)instance).GetType() != typeof(GCRefreshOperationEventNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCRefreshOperationEventNotifyPacket), ((object)instance).GetType());
		}
		long sequence = instance.Sequence;
		// Zero is protobuf's default, so it is left off the wire and a reader leaves Sequence at
		// its default; a negative Sequence is written as a 10-byte varint.
		if (sequence != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(sequence, dest);
		}
	}

	/// <summary>
	/// Reads the operation-event notice: field 1 sets Sequence, everything else is skipped, and an
	/// empty stream still yields a new packet.
	/// </summary>
	private static GCRefreshOperationEventNotifyPacket Read(GCRefreshOperationEventNotifyPacket instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshOperationEventNotifyPacket(), source);
				}
				long item = source.ReadInt64();
				instance.Sequence = item;
			}
			else
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshOperationEventNotifyPacket(), source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshOperationEventNotifyPacket(), source);
		}
		return instance;
	}

	/// <summary>
	/// Bingo-event notice, laid out exactly like the operation-event notice: a single int64
	/// Sequence at field 1, omitted when zero.
	/// </summary>
	private static void Write(GCRefreshBingoEventNotifyPacket instance, ProtoBuf.ProtoWriter dest)
	{
		if (((object)instance).GetType() != typeof(GCRefreshBingoEventNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCRefreshBingoEventNotifyPacket), ((object)instance).GetType());
		}
		long sequence = instance.Sequence;
		if (sequence != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(sequence, dest);
		}
	}

	private static GCRefreshBingoEventNotifyPacket Read(GCRefreshBingoEventNotifyPacket instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshBingoEventNotifyPacket(), source);
				}
				long item = source.ReadInt64();
				instance.Sequence = item;
			}
			else
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshBingoEventNotifyPacket(), source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshBingoEventNotifyPacket(), source);
		}
		return instance;
	}

	/// <summary>
	/// Phone-number-event notice with the same one-field Sequence layout and the same exact-type
	/// check.
	/// </summary>
	private static void Write(GCRefreshPhoneNumberEventNotifyPacket instance, ProtoBuf.ProtoWriter dest)
	{
		if (((object)instance).GetType() != typeof(GCRefreshPhoneNumberEventNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCRefreshPhoneNumberEventNotifyPacket), ((object)instance).GetType());
		}
		long sequence = instance.Sequence;
		if (sequence != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(sequence, dest);
		}
	}

	private static GCRefreshPhoneNumberEventNotifyPacket Read(GCRefreshPhoneNumberEventNotifyPacket instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshPhoneNumberEventNotifyPacket(), source);
				}
				long item = source.ReadInt64();
				instance.Sequence = item;
			}
			else
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshPhoneNumberEventNotifyPacket(), source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshPhoneNumberEventNotifyPacket(), source);
		}
		return instance;
	}

	/// <summary>
	/// Lobby-icon notice; Sequence at field 1 is its only serialized member.
	/// </summary>
	private static void Write(GCRefreshLobbyIconDataNotifyPacket instance, ProtoBuf.ProtoWriter dest)
	{
		if (((object)instance).GetType() != typeof(GCRefreshLobbyIconDataNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCRefreshLobbyIconDataNotifyPacket), ((object)instance).GetType());
		}
		long sequence = instance.Sequence;
		if (sequence != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(sequence, dest);
		}
	}

	private static GCRefreshLobbyIconDataNotifyPacket Read(GCRefreshLobbyIconDataNotifyPacket instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshLobbyIconDataNotifyPacket(), source);
				}
				long item = source.ReadInt64();
				instance.Sequence = item;
			}
			else
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshLobbyIconDataNotifyPacket(), source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshLobbyIconDataNotifyPacket(), source);
		}
		return instance;
	}

	/// <summary>
	/// Login-bonus notice; Sequence at field 1, written only when non-zero.
	/// </summary>
	private static void Write(GCRefreshLoginBonusNotifyPacket instance, ProtoBuf.ProtoWriter dest)
	{
		if (((object)instance).GetType() != typeof(GCRefreshLoginBonusNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCRefreshLoginBonusNotifyPacket), ((object)instance).GetType());
		}
		long sequence = instance.Sequence;
		if (sequence != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(sequence, dest);
		}
	}

	private static GCRefreshLoginBonusNotifyPacket Read(GCRefreshLoginBonusNotifyPacket instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshLoginBonusNotifyPacket(), source);
				}
				long item = source.ReadInt64();
				instance.Sequence = item;
			}
			else
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshLoginBonusNotifyPacket(), source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshLoginBonusNotifyPacket(), source);
		}
		return instance;
	}

	/// <summary>
	/// Connection-time-bonus notice; same single Sequence field as the other refresh notices.
	/// </summary>
	private static void Write(GCRefreshConnectionTimeBonusNotifyPacket instance, ProtoBuf.ProtoWriter dest)
	{
		if (((object)instance).GetType() != typeof(GCRefreshConnectionTimeBonusNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCRefreshConnectionTimeBonusNotifyPacket), ((object)instance).GetType());
		}
		long sequence = instance.Sequence;
		if (sequence != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(sequence, dest);
		}
	}

	private static GCRefreshConnectionTimeBonusNotifyPacket Read(GCRefreshConnectionTimeBonusNotifyPacket instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshConnectionTimeBonusNotifyPacket(), source);
				}
				long item = source.ReadInt64();
				instance.Sequence = item;
			}
			else
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshConnectionTimeBonusNotifyPacket(), source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshConnectionTimeBonusNotifyPacket(), source);
		}
		return instance;
	}

	/// <summary>
	/// Event-open-time notice with two fields: Sequence at 1 and a StageType at 2, each written as
	/// a varint.
	/// </summary>
	private static void Write(GCRefreshEventOpenTimeNotifyPacket instance, ProtoBuf.ProtoWriter dest)
	{
		if (((object)instance).GetType() != typeof(GCRefreshEventOpenTimeNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCRefreshEventOpenTimeNotifyPacket), ((object)instance).GetType());
		}
		long sequence = instance.Sequence;
		if (sequence != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(sequence, dest);
		}
		SytaVia.StageType type = instance.Type;
		// A StageType whose numeric value is zero is not written, so the reader's default and an
		// explicit zero look the same on the wire.
		if (type != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32((int)type, dest);
		}
	}

	private static GCRefreshEventOpenTimeNotifyPacket Read(GCRefreshEventOpenTimeNotifyPacket instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshEventOpenTimeNotifyPacket(), source);
				}
				long item = source.ReadInt64();
				instance.Sequence = item;
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshEventOpenTimeNotifyPacket(), source);
				}
				// Unlike the shop reload type, this cast is unchecked, so any int32 from the wire
				// is stored even if StageType defines no member with that value.
				SytaVia.StageType item2 = (SytaVia.StageType)source.ReadInt32();
				instance.Type = item2;
			}
			else
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshEventOpenTimeNotifyPacket(), source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			ProtoBuf.ProtoReader.NoteObject(instance = new GCRefreshEventOpenTimeNotifyPacket(), source);
		}
		return instance;
	}

	/// <summary>
	/// Request for one page of equip items; ReqPageIndex is an unsigned 16-bit value, written as a
	/// varint, and page 0 is sent as an empty message.
	/// </summary>
	private static void Write(CGLoadEquipItemByPageIndexReqPacket instance, ProtoBuf.ProtoWriter dest)
	{
		if (((object)instance).GetType() != typeof(CGLoadEquipItemByPageIndexReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGLoadEquipItemByPageIndexReqPacket), ((object)instance).GetType());
		}
		ushort reqPageIndex = instance.ReqPageIndex;
		if (reqPageIndex != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt16(reqPageIndex, dest);
		}
	}

	private static CGLoadEquipItemByPageIndexReqPacket Read(CGLoadEquipItemByPageIndexReqPacket instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new CGLoadEquipItemByPageIndexReqPacket(), source);
				}
				// The page index is stored as read; a message without field 1 leaves ReqPageIndex
				// at its current value, 0 on a new packet.
				ushort item = source.ReadUInt16();
				instance.ReqPageIndex = item;
			}
			else
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new CGLoadEquipItemByPageIndexReqPacket(), source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			ProtoBuf.ProtoReader.NoteObject(instance = new CGLoadEquipItemByPageIndexReqPacket(), source);
		}
		return instance;
	}

	/// <summary>
	/// Writes the answer to a page request: the equip-item list as repeated field 1, then the error
	/// code as field 2.
	/// </summary>
	private static void Write(GCLoadEquipItemByPageIndexAnsPacket instance, ProtoBuf.ProtoWriter dest)
	{
		if (((object)instance).GetType() != typeof(GCLoadEquipItemByPageIndexAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCLoadEquipItemByPageIndexAnsPacket), ((object)instance).GetType());
		}
		List<SytaVia.EquipItem> equipItemList = instance.EquipItemList;
		// A null list and an empty list both write nothing, so a reader cannot tell them apart.
		if (equipItemList != null)
		{
			using (List<SytaVia.EquipItem>.Enumerator enumerator = equipItemList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SytaVia.EquipItem current = enumerator.Current;
					// Each element gets its own field-1 header with length-delimited wire type, so
					// three items give three separate entries rather than one packed block.
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
					// StartSubItem and EndSubItem bracket the nested message so the writer can fix
					// its length prefix; the token must be passed back to the matching EndSubItem.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
					// The element is serialized through the SimpleEquipItem overload, so only the
					// members that overload writes reach the wire.
					Write((SytaVia.SimpleEquipItem)current, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		SytaVia.ContentsErrorCode errorCode = instance.ErrorCode;
		// A zero error code is omitted, so a reader sees the enum's default value in that case.
		if (errorCode != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, dest);
		}
	}

	/// <summary>
	/// Reads the page answer; entries of field 1 are appended to EquipItemList and field 2 sets
	/// ErrorCode.
	/// </summary>
	private static GCLoadEquipItemByPageIndexAnsPacket Read(GCLoadEquipItemByPageIndexAnsPacket instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCLoadEquipItemByPageIndexAnsPacket(), source);
				}
				// The existing list is reused when there is one, and the values variable remembers
				// it so the code can later tell whether a new list had to be made.
				List<SytaVia.EquipItem> list = instance.EquipItemList;
				List<SytaVia.EquipItem> values = list;
				if (list == null)
				{
					list = new List<SytaVia.EquipItem>();
				}
				// The current field number is kept so the loop below can take further entries with
				// the same number without returning to the outer switch.
				int fieldNumber = source.FieldNumber;
				// TryReadFieldHeader consumes the next header only when its number matches, so a
				// run of consecutive field-1 entries is read here; entries split by other fields
				// are read on later passes of the outer loop and appended.
				do
				{
					List<SytaVia.EquipItem> list2 = list;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					// Each element is read as a fresh SimpleEquipItem, passing null so the reader
					// creates it; the cast through object is checked at run time.
					SytaVia.EquipItem item = (SytaVia.EquipItem)(object)Read((SytaVia.SimpleEquipItem)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					list2.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// Only a list created here is assigned back; a reused list was already filled in
				// place. For example, a packet already holding 2 items that reads 3 more ends with
				// 5 items in the same list.
				List<SytaVia.EquipItem> newRef = (values == list) ? null : list;
				if (newRef != null)
				{
					instance.EquipItemList = newRef;
				}
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCLoadEquipItemByPageIndexAnsPacket(), source);
				}
				// The error code is cast without a range check, so an undefined numeric value is
				// kept as-is.
				SytaVia.ContentsErrorCode item2 = (SytaVia.ContentsErrorCode)source.ReadInt32();
				instance.ErrorCode = item2;
			}
			else
			{
				if (instance == null)
				{
					ProtoBuf.ProtoReader.NoteObject(instance = new GCLoadEquipItemByPageIndexAnsPacket(), source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			ProtoBuf.ProtoReader.NoteObject(instance = new GCLoadEquipItemByPageIndexAnsPacket(), source);
		}
		return instance;
	}

	/// <summary>
	/// Writes a use-item request: Arg0 and Arg1 as strings at fields 1 and 2, ItemId as a varint at
	/// field 3.
	/// </summary>
	private static void Write(CGUseItemReqPacket instance, ProtoBuf.ProtoWriter dest)
	{
		if (((object)instance).GetType() != typeof(CGUseItemReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGUseItemReqPacket), ((object)instance).GetType());
		}
		string arg = instance.Arg0;
		// Only null suppresses a string; an empty string is still written as a zero-length field,
		// so the reader gets an empty string rather than null.
		if (arg != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(arg, dest);
		}
		string arg2 = instance.Arg1;
		if (arg2 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(arg2, dest);
		}
		int itemId = instance.ItemId;
		// An ItemId of 0 is omitted, and a negative ItemId is written as a 10-byte varint.
		if (itemId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(itemId, dest);
		}
	}

	/// <summary>
	/// Reads a use-item request, dispatching on field number; each case creates and registers the
	/// packet first if needed.
	/// </summary>
	private static CGUseItemReqPacket Read(CGUseItemReqPacket instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
				case 1:
				{
					if (instance == null)
					{
						ProtoBuf.ProtoReader.NoteObject(instance = new CGUseItemReqPacket(), source);
					}
					text = source.ReadString();
					// A null result from ReadString leaves the previous Arg0 in place instead of
					// clearing it.
					if (text != null)
					{
						instance.Arg0 = text;
					}
					break;
				}
				case 2:
				{
					if (instance == null)
					{
						ProtoBuf.ProtoReader.NoteObject(instance = new CGUseItemReqPacket(), source);
					}
					text = source.ReadString();
					if (text != null)
					{
						instance.Arg1 = text;
					}
					break;
				}
				case 3:
				{
					if (instance == null)
					{
						ProtoBuf.ProtoReader.NoteObject(instance = new CGUseItemReqPacket(), source);
					}
					// ItemId is overwritten each time field 3 appears, so with repeated entries 5
					// then 9 the packet ends with 9.
					int item = source.ReadInt32();
					instance.ItemId = item;
					break;
				}
				default:
				{
					if (instance == null)
					{
						ProtoBuf.ProtoReader.NoteObject(instance = new CGUseItemReqPacket(), source);
					}
					source.SkipField();
					break;
				}
			}
		}
		if (instance == null)
		{
			ProtoBuf.ProtoReader.NoteObject(instance = new CGUseItemReqPacket(), source);
		}
		return instance;
	}

	/// <summary>
	/// Writes a use-item answer: ErrorCode at 1, ItemId at 2, then Result0 and Result1 as strings
	/// at 3 and 4, each skipped when zero or null.
	/// </summary>
	private static void Write(GCUseItemAnsPacket instance, ProtoBuf.ProtoWriter dest)
	{
		if (((object)instance).GetType() != typeof(GCUseItemAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCUseItemAnsPacket), ((object)instance).GetType());
		}
		SytaVia.ContentsErrorCode errorCode = instance.ErrorCode;
		if (errorCode != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, dest);
		}
		int itemId = instance.ItemId;
		if (itemId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(itemId, dest);
		}
		string result = instance.Result0;
		if (result != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(result, dest);
		}
		string result2 = instance.Result1;
		if (result2 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(result2, dest);
		}
	}

	/// <summary>
	/// Reads a use-item answer; field numbers match the Write above, and missing fields leave
	/// defaults or the passed-in values.
	/// </summary>
	private static GCUseItemAnsPacket Read(GCUseItemAnsPacket instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
				case 1:
				{
					if (instance == null)
					{
						ProtoBuf.ProtoReader.NoteObject(instance = new GCUseItemAnsPacket(), source);
					}
					// The error code is stored as read without a range check.
					SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
					instance.ErrorCode = errorCode;
					break;
				}
				case 2:
				{
					if (instance == null)
					{
						ProtoBuf.ProtoReader.NoteObject(instance = new GCUseItemAnsPacket(), source);
					}
					int itemId = source.ReadInt32();
					instance.ItemId = itemId;
					break;
				}
				case 3:
				{
					if (instance == null)
					{
						ProtoBuf.ProtoReader.NoteObject(instance = new GCUseItemAnsPacket(), source);
					}
					text = source.ReadString();
					if (text != null)
					{
						// As with the request, a null string from the reader keeps any earlier
						// Result0; the same holds for Result1 below.
						instance.Result0 = text;
					}
					break;
				}
				case 4:
				{
					if (instance == null)
					{
						ProtoBuf.ProtoReader.NoteObject(instance = new GCUseItemAnsPacket(), source);
					}
					text = source.ReadString();
					if (text != null)
					{
						instance.Result1 = text;
					}
					break;
				}
				default:
				{
					if (instance == null)
					{
						ProtoBuf.ProtoReader.NoteObject(instance = new GCUseItemAnsPacket(), source);
					}
					source.SkipField();
					break;
				}
			}
		}
		// A packet with no fields still produces a registered, default-valued answer, so callers
		// never get null back.
		if (instance == null)
		{
			ProtoBuf.ProtoReader.NoteObject(instance = new GCUseItemAnsPacket(), source);
		}
		return instance;
	}
}
