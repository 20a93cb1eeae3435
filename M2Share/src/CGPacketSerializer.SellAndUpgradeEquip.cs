/*
 * Converts a set of item, equipment and upgrade packets to and from the protobuf wire format
 * through static Write/Read overloads built on protobuf-net's ProtoWriter and ProtoReader. Each
 * Write rejects subclasses and then emits the packet's fields in ascending field-number order,
 * leaving out zero enums, zero numbers and null lists or items. Each Read pulls field headers
 * until the reader reports zero, assigns known fields and skips unknown ones. It creates and
 * registers the packet on first need, so it never returns null. Nested EquipItem values are handed
 * to the SimpleEquipItem Write/Read overloads inside a sub-item token. Repeated long fields are
 * written unpacked and read in either packed or unpacked form.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using M2Share.Packet.CGPacket;
using System.Collections.Generic;
using SytaVia;

public sealed partial class CGPacketSerializer : TypeModel
	{
		/// <summary>
		/// Each id in ItemIdList becomes its own field-1 varint, so a list of [5, 7] yields two
		/// header-plus-value pairs; a null or empty list writes no bytes at all.
		/// </summary>
		private static void Write(CGSellItemListReqPacket a, ProtoWriter b)
		{
			// Only the exact type is accepted, because this writer knows no fields beyond this
			// class's own; a derived instance is sent to ThrowUnexpectedSubtype instead of being
			// written in part.
			if (((object)a).GetType() != typeof(CGSellItemListReqPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(CGSellItemListReqPacket), ((object)a).GetType());
			}
			List<long> itemIdList = a.ItemIdList;
			if (itemIdList != null)
			{
				// The struct enumerator is disposed in finally so it is released even when a write
				// throws partway through the list.
				List<long>.Enumerator enumerator = itemIdList.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						long current = enumerator.Current;
						// A varint int64 keeps small positive ids short, but any negative id takes
						// the full ten bytes on the wire.
						ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
						ProtoWriter.WriteInt64(current, b);
					}
				}
				finally
				{
					enumerator.Dispose();
				}
			}
		}

		/// <summary>
		/// The caller may pass an existing packet to merge into, or null; the loop stops when
		/// ReadFieldHeader returns zero at the end of the message or sub-item.
		/// </summary>
		private static CGSellItemListReqPacket Read(CGSellItemListReqPacket a, ProtoReader b)
		{
			int fieldNumber;
			while ((fieldNumber = b.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					// The packet is created only when the first field arrives and is registered
					// with NoteObject before its fields are filled.
					if (a == null)
					{
						CGSellItemListReqPacket cGSellItemListReqPacket = new CGSellItemListReqPacket();
						ProtoReader.NoteObject(cGSellItemListReqPacket, b);
						a = cGSellItemListReqPacket;
					}
					// The existing list is kept so that incoming ids are appended to it;
					// originalList records it so a newly allocated list can be told apart later.
					List<long> list = a.ItemIdList;
					List<long> originalList = list;
					if (list == null)
					{
						list = new List<long>();
					}
					// A non-String wire type means unpacked values, one header per id, so reading
					// continues while the next header carries the same field number; a String wire
					// type means one length-delimited block of packed varints.
					if (b.WireType != WireType.String)
					{
						int expected = b.FieldNumber;
						do
						{
							list.Add(b.ReadInt64());
						}
						while (b.TryReadFieldHeader(expected));
					}
					else
					{
						SubItemToken token = ProtoReader.StartSubItem(b);
						while (ProtoReader.HasSubValue(WireType.Variant, b))
						{
							list.Add(b.ReadInt64());
						}
						ProtoReader.EndSubItem(token, b);
					}
					// The list is assigned back only when it was newly created. For example, a
					// null ItemIdList plus input ids 3 and 4 sets a new [3, 4], while an existing
					// [1] simply grows in place to [1, 3, 4] without calling the setter.
					list = ((object)originalList == (object)list) ? null : list;
					if (list != null)
					{
						a.ItemIdList = list;
					}
				}
				else
				{
					if (a == null)
					{
						CGSellItemListReqPacket cGSellItemListReqPacket2 = new CGSellItemListReqPacket();
						ProtoReader.NoteObject(cGSellItemListReqPacket2, b);
						a = cGSellItemListReqPacket2;
					}
					// Unknown field numbers are skipped, but the packet is still created so that a
					// message holding only unknown fields yields a non-null result.
					b.SkipField();
				}
			}
			// Empty input produces a fresh default packet rather than null.
			if (a == null)
			{
				CGSellItemListReqPacket cGSellItemListReqPacket3 = new CGSellItemListReqPacket();
				ProtoReader.NoteObject(cGSellItemListReqPacket3, b);
				a = cGSellItemListReqPacket3;
			}

			return a;
		}

		/// <summary>
		/// ItemData goes out as a length-delimited field 1. StartSubItem and EndSubItem frame the
		/// bytes produced by the SimpleEquipItem overload that the cast selects.
		/// </summary>
		private static void Write(GCSyncEquipItemNotifyPacket a, ProtoWriter b)
		{
			if (((object)a).GetType() != typeof(GCSyncEquipItemNotifyPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GCSyncEquipItemNotifyPacket), ((object)a).GetType());
			}
			EquipItem itemData = a.ItemData;
			if (itemData != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(itemData, b);
				Write((SimpleEquipItem)itemData, b);
				ProtoWriter.EndSubItem(token, b);
			}
			AssetUpdateReason reason = a.Reason;
			// A zero Reason is the enum default and is not written, so the reader leaves the
			// property at its default when the field is absent.
			if (reason != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
				ProtoWriter.WriteInt32((int)reason, b);
			}
		}

		private static GCSyncEquipItemNotifyPacket Read(GCSyncEquipItemNotifyPacket a, ProtoReader b)
		{
			int fieldNumber;
			while ((fieldNumber = b.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (a == null)
					{
						GCSyncEquipItemNotifyPacket gCSyncEquipItemNotifyPacket = new GCSyncEquipItemNotifyPacket();
						ProtoReader.NoteObject(gCSyncEquipItemNotifyPacket, b);
						a = gCSyncEquipItemNotifyPacket;
					}
					// The current ItemData is handed to the nested reader so that incoming fields
					// merge into it; a non-null result replaces the property.
					EquipItem equipItem = a.ItemData;
					SubItemToken token = ProtoReader.StartSubItem(b);
					EquipItem equipItem2 = (EquipItem)Read((SimpleEquipItem)equipItem, b);
					ProtoReader.EndSubItem(token, b);
					EquipItem equipItem3 = equipItem2;
					if (equipItem3 != null)
					{
						a.ItemData = equipItem3;
					}
				}
				else
				{
					if (fieldNumber != 2)
					{
						if (a == null)
						{
							GCSyncEquipItemNotifyPacket gCSyncEquipItemNotifyPacket3 = new GCSyncEquipItemNotifyPacket();
							ProtoReader.NoteObject(gCSyncEquipItemNotifyPacket3, b);
							a = gCSyncEquipItemNotifyPacket3;
						}
						b.SkipField();
					}
					else
					{
						if (a == null)
						{
							GCSyncEquipItemNotifyPacket gCSyncEquipItemNotifyPacket2 = new GCSyncEquipItemNotifyPacket();
							ProtoReader.NoteObject(gCSyncEquipItemNotifyPacket2, b);
							a = gCSyncEquipItemNotifyPacket2;
						}
						// The int32 is cast straight to the enum, so numbers that match no named
						// member are stored as they are.
						AssetUpdateReason reason = (AssetUpdateReason)b.ReadInt32();
						a.Reason = reason;
					}
				}
			}
			if (a == null)
			{
				GCSyncEquipItemNotifyPacket gCSyncEquipItemNotifyPacket4 = new GCSyncEquipItemNotifyPacket();
				ProtoReader.NoteObject(gCSyncEquipItemNotifyPacket4, b);
				a = gCSyncEquipItemNotifyPacket4;
			}

			return a;
		}

		/// <summary>
		/// Only the item id is carried, as field 1, and a zero id produces an empty message.
		/// </summary>
		private static void Write(GCDeleteItemNotifyPacket a, ProtoWriter b)
		{
			if (((object)a).GetType() != typeof(GCDeleteItemNotifyPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GCDeleteItemNotifyPacket), ((object)a).GetType());
			}
			// A zero ItemId is left out, so on reading it comes back as zero by default.
			long itemId = a.ItemId;
			if (itemId != 0L)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
				ProtoWriter.WriteInt64(itemId, b);
			}
		}

		private static GCDeleteItemNotifyPacket Read(GCDeleteItemNotifyPacket a, ProtoReader b)
		{
			int fieldNumber;
			while ((fieldNumber = b.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (a == null)
					{
						GCDeleteItemNotifyPacket gCDeleteItemNotifyPacket = new GCDeleteItemNotifyPacket();
						ProtoReader.NoteObject(gCDeleteItemNotifyPacket, b);
						a = gCDeleteItemNotifyPacket;
					}
					long itemId = b.ReadInt64();
					a.ItemId = itemId;
				}
				else
				{
					if (a == null)
					{
						GCDeleteItemNotifyPacket gCDeleteItemNotifyPacket2 = new GCDeleteItemNotifyPacket();
						ProtoReader.NoteObject(gCDeleteItemNotifyPacket2, b);
						a = gCDeleteItemNotifyPacket2;
					}
					b.SkipField();
				}
			}
			if (a == null)
			{
				GCDeleteItemNotifyPacket gCDeleteItemNotifyPacket3 = new GCDeleteItemNotifyPacket();
				ProtoReader.NoteObject(gCDeleteItemNotifyPacket3, b);
				a = gCDeleteItemNotifyPacket3;
			}

			return a;
		}

		/// <summary>
		/// Follows the same unpacked repeated-int64 layout as the sell request, with
		/// DetailItemUIdList as field 1.
		/// </summary>
		private static void Write(CGInvenItemDetailInfoReqPacket a, ProtoWriter b)
		{
			if (((object)a).GetType() != typeof(CGInvenItemDetailInfoReqPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(CGInvenItemDetailInfoReqPacket), ((object)a).GetType());
			}
			List<long> detailItemUIdList = a.DetailItemUIdList;
			if (detailItemUIdList != null)
			{
				List<long>.Enumerator enumerator = detailItemUIdList.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						long current = enumerator.Current;
						ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
						ProtoWriter.WriteInt64(current, b);
					}
				}
				finally
				{
					enumerator.Dispose();
				}
			}
		}

		private static CGInvenItemDetailInfoReqPacket Read(CGInvenItemDetailInfoReqPacket a, ProtoReader b)
		{
			int fieldNumber;
			while ((fieldNumber = b.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (a == null)
					{
						CGInvenItemDetailInfoReqPacket cGInvenItemDetailInfoReqPacket = new CGInvenItemDetailInfoReqPacket();
						ProtoReader.NoteObject(cGInvenItemDetailInfoReqPacket, b);
						a = cGInvenItemDetailInfoReqPacket;
					}
					List<long> list = a.DetailItemUIdList;
					List<long> originalList = list;
					if (list == null)
					{
						list = new List<long>();
					}
					// This accepts both unpacked headers and a packed block for field 1, appending
					// to any list already present.
					if (b.WireType != WireType.String)
					{
						int expected = b.FieldNumber;
						do
						{
							list.Add(b.ReadInt64());
						}
						while (b.TryReadFieldHeader(expected));
					}
					else
					{
						SubItemToken token = ProtoReader.StartSubItem(b);
						while (ProtoReader.HasSubValue(WireType.Variant, b))
						{
							list.Add(b.ReadInt64());
						}
						ProtoReader.EndSubItem(token, b);
					}
					// Only a newly allocated list is stored back; an existing list has already
					// been appended to in place.
					list = ((object)originalList == (object)list) ? null : list;
					if (list != null)
					{
						a.DetailItemUIdList = list;
					}
				}
				else
				{
					if (a == null)
					{
						CGInvenItemDetailInfoReqPacket cGInvenItemDetailInfoReqPacket2 = new CGInvenItemDetailInfoReqPacket();
						ProtoReader.NoteObject(cGInvenItemDetailInfoReqPacket2, b);
						a = cGInvenItemDetailInfoReqPacket2;
					}
					b.SkipField();
				}
			}
			if (a == null)
			{
				CGInvenItemDetailInfoReqPacket cGInvenItemDetailInfoReqPacket3 = new CGInvenItemDetailInfoReqPacket();
				ProtoReader.NoteObject(cGInvenItemDetailInfoReqPacket3, b);
				a = cGInvenItemDetailInfoReqPacket3;
			}

			return a;
		}

		/// <summary>
		/// Each EquipItem is written as its own length-delimited field-1 entry, followed by
		/// errorCode as field 2 when it is non-zero.
		/// </summary>
		private static void Write(GCInvenItemDetailInfoAnsPacket a, ProtoWriter b)
		{
			if (((object)a).GetType() != typeof(GCInvenItemDetailInfoAnsPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GCInvenItemDetailInfoAnsPacket), ((object)a).GetType());
			}
			List<EquipItem> itemList = a.ItemList;
			if (itemList != null)
			{
				List<EquipItem>.Enumerator enumerator = itemList.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						EquipItem current = enumerator.Current;
						// The header is written again for every item because repeated messages
						// cannot be packed.
						ProtoWriter.WriteFieldHeader(1, WireType.String, b);
						SubItemToken token = ProtoWriter.StartSubItem(current, b);
						Write((SimpleEquipItem)current, b);
						ProtoWriter.EndSubItem(token, b);
					}
				}
				finally
				{
					enumerator.Dispose();
				}
			}
			ContentsErrorCode errorCode = a.errorCode;
			if (errorCode != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
				ProtoWriter.WriteInt32((int)errorCode, b);
			}
		}

		private static GCInvenItemDetailInfoAnsPacket Read(GCInvenItemDetailInfoAnsPacket a, ProtoReader b)
		{
			int fieldNumber;
			while ((fieldNumber = b.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (a == null)
					{
						GCInvenItemDetailInfoAnsPacket gCInvenItemDetailInfoAnsPacket = new GCInvenItemDetailInfoAnsPacket();
						ProtoReader.NoteObject(gCInvenItemDetailInfoAnsPacket, b);
						a = gCInvenItemDetailInfoAnsPacket;
					}
					List<EquipItem> list = a.ItemList;
					List<EquipItem> originalList = list;
					if (list == null)
					{
						list = new List<EquipItem>();
					}
					// Each entry in the repeated message is read into a fresh item, since null is
					// passed as the target, and appended. The loop continues while the next header
					// is again this field number, so a run of consecutive entries is read in one
					// pass.
					int fieldNumber2 = b.FieldNumber;
					do
					{
						List<EquipItem> targetList = list;
						SubItemToken token = ProtoReader.StartSubItem(b);
						EquipItem item = (EquipItem)Read((SimpleEquipItem)null, b);
						ProtoReader.EndSubItem(token, b);
						targetList.Add(item);
					}
					while (b.TryReadFieldHeader(fieldNumber2));
					// As with the id lists, the list is assigned back only when it was newly
					// allocated.
					list = ((object)originalList == (object)list) ? null : list;
					if (list != null)
					{
						a.ItemList = list;
					}
				}
				else
				{
					if (fieldNumber != 2)
					{
						if (a == null)
						{
							GCInvenItemDetailInfoAnsPacket gCInvenItemDetailInfoAnsPacket3 = new GCInvenItemDetailInfoAnsPacket();
							ProtoReader.NoteObject(gCInvenItemDetailInfoAnsPacket3, b);
							a = gCInvenItemDetailInfoAnsPacket3;
						}
						b.SkipField();
					}
					else
					{
						if (a == null)
						{
							GCInvenItemDetailInfoAnsPacket gCInvenItemDetailInfoAnsPacket2 = new GCInvenItemDetailInfoAnsPacket();
							ProtoReader.NoteObject(gCInvenItemDetailInfoAnsPacket2, b);
							a = gCInvenItemDetailInfoAnsPacket2;
						}
						// The error code arrives as a plain int32 and is cast to ContentsErrorCode
						// without any range check.
						ContentsErrorCode errorCode = (ContentsErrorCode)b.ReadInt32();
						a.errorCode = errorCode;
					}
				}
			}
			if (a == null)
			{
				GCInvenItemDetailInfoAnsPacket gCInvenItemDetailInfoAnsPacket4 = new GCInvenItemDetailInfoAnsPacket();
				ProtoReader.NoteObject(gCInvenItemDetailInfoAnsPacket4, b);
				a = gCInvenItemDetailInfoAnsPacket4;
			}

			return a;
		}

		/// <summary>
		/// Writes five scalar fields in the order 1 CostRubit, 2 ErrorCode, 3 FailCount, 4 ItemId
		/// and 5 SuccessCount; each one is omitted when zero.
		/// </summary>
		private static void Write(GCUpgradeEquipLevelAnsPacket a, ProtoWriter b)
		{
			if (((object)a).GetType() != typeof(GCUpgradeEquipLevelAnsPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GCUpgradeEquipLevelAnsPacket), ((object)a).GetType());
			}
			int costRubit = a.CostRubit;
			if (costRubit != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
				ProtoWriter.WriteInt32(costRubit, b);
			}
			ContentsErrorCode errorCode = a.ErrorCode;
			if (errorCode != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
				ProtoWriter.WriteInt32((int)errorCode, b);
			}
			short failCount = a.FailCount;
			if (failCount != 0)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
				// The short counters are written with WriteInt16 but still travel as ordinary
				// varints under the Variant wire type.
				ProtoWriter.WriteInt16(failCount, b);
			}
			long itemId = a.ItemId;
			if (itemId != 0L)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
				ProtoWriter.WriteInt64(itemId, b);
			}
			short successCount = a.SuccessCount;
			if (successCount != 0)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
				ProtoWriter.WriteInt16(successCount, b);
			}
		}

		/// <summary>
		/// The nested ifs dispatch on field numbers 1 to 5 in turn. A field absent from the input
		/// keeps whatever value the passed-in packet already had, or the default on a new packet.
		/// </summary>
		private static GCUpgradeEquipLevelAnsPacket Read(GCUpgradeEquipLevelAnsPacket a, ProtoReader b)
		{
			int fieldNumber;
			while ((fieldNumber = b.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (a == null)
					{
						GCUpgradeEquipLevelAnsPacket gCUpgradeEquipLevelAnsPacket = new GCUpgradeEquipLevelAnsPacket();
						ProtoReader.NoteObject(gCUpgradeEquipLevelAnsPacket, b);
						a = gCUpgradeEquipLevelAnsPacket;
					}
					int costRubit = b.ReadInt32();
					a.CostRubit = costRubit;
				}
				else
				{
					if (fieldNumber == 2)
					{
						if (a == null)
						{
							GCUpgradeEquipLevelAnsPacket gCUpgradeEquipLevelAnsPacket2 = new GCUpgradeEquipLevelAnsPacket();
							ProtoReader.NoteObject(gCUpgradeEquipLevelAnsPacket2, b);
							a = gCUpgradeEquipLevelAnsPacket2;
						}
						ContentsErrorCode errorCode = (ContentsErrorCode)b.ReadInt32();
						a.ErrorCode = errorCode;
					}
					else
					{
						if (fieldNumber == 3)
						{
							if (a == null)
							{
								GCUpgradeEquipLevelAnsPacket gCUpgradeEquipLevelAnsPacket3 = new GCUpgradeEquipLevelAnsPacket();
								ProtoReader.NoteObject(gCUpgradeEquipLevelAnsPacket3, b);
								a = gCUpgradeEquipLevelAnsPacket3;
							}
							short failCount = b.ReadInt16();
							a.FailCount = failCount;
						}
						else
						{
							if (fieldNumber == 4)
							{
								if (a == null)
								{
									GCUpgradeEquipLevelAnsPacket gCUpgradeEquipLevelAnsPacket4 = new GCUpgradeEquipLevelAnsPacket();
									ProtoReader.NoteObject(gCUpgradeEquipLevelAnsPacket4, b);
									a = gCUpgradeEquipLevelAnsPacket4;
								}
								long itemId = b.ReadInt64();
								a.ItemId = itemId;
							}
							else
							{
								// Any number other than 1 to 5 reaches this skip branch, so fields
								// added by a newer sender are ignored rather than rejected.
								if (fieldNumber != 5)
								{
									if (a == null)
									{
										GCUpgradeEquipLevelAnsPacket gCUpgradeEquipLevelAnsPacket6 = new GCUpgradeEquipLevelAnsPacket();
										ProtoReader.NoteObject(gCUpgradeEquipLevelAnsPacket6, b);
										a = gCUpgradeEquipLevelAnsPacket6;
									}
									b.SkipField();
								}
								else
								{
									if (a == null)
									{
										GCUpgradeEquipLevelAnsPacket gCUpgradeEquipLevelAnsPacket5 = new GCUpgradeEquipLevelAnsPacket();
										ProtoReader.NoteObject(gCUpgradeEquipLevelAnsPacket5, b);
										a = gCUpgradeEquipLevelAnsPacket5;
									}
									short successCount = b.ReadInt16();
									a.SuccessCount = successCount;
								}
							}
						}
					}
				}
			}
			if (a == null)
			{
				GCUpgradeEquipLevelAnsPacket gCUpgradeEquipLevelAnsPacket7 = new GCUpgradeEquipLevelAnsPacket();
				ProtoReader.NoteObject(gCUpgradeEquipLevelAnsPacket7, b);
				a = gCUpgradeEquipLevelAnsPacket7;
			}

			return a;
		}

		/// <summary>
		/// ErrorCode is field 1 and ItemId is field 2 here. This differs from the level-upgrade
		/// answer, where ErrorCode is field 2 and ItemId is field 4, so the two layouts cannot be
		/// swapped.
		/// </summary>
		private static void Write(GCUpgradeEquipGradeAnsPacket a, ProtoWriter b)
		{
			if (((object)a).GetType() != typeof(GCUpgradeEquipGradeAnsPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GCUpgradeEquipGradeAnsPacket), ((object)a).GetType());
			}
			ContentsErrorCode errorCode = a.ErrorCode;
			if (errorCode != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
				ProtoWriter.WriteInt32((int)errorCode, b);
			}
			long itemId = a.ItemId;
			if (itemId != 0L)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
				ProtoWriter.WriteInt64(itemId, b);
			}
		}

		/// <summary>
		/// Reads ErrorCode from field 1 and ItemId from field 2 and skips everything else, lazily
		/// creating the packet as the other readers do.
		/// </summary>
		private static GCUpgradeEquipGradeAnsPacket Read(GCUpgradeEquipGradeAnsPacket a, ProtoReader b)
		{
			int fieldNumber;
			while ((fieldNumber = b.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (a == null)
					{
						GCUpgradeEquipGradeAnsPacket gCUpgradeEquipGradeAnsPacket = new GCUpgradeEquipGradeAnsPacket();
						ProtoReader.NoteObject(gCUpgradeEquipGradeAnsPacket, b);
						a = gCUpgradeEquipGradeAnsPacket;
					}
					ContentsErrorCode errorCode = (ContentsErrorCode)b.ReadInt32();
					a.ErrorCode = errorCode;
				}
				else
				{
					if (fieldNumber == 2)
					{
						if (a == null)
						{
							GCUpgradeEquipGradeAnsPacket gCUpgradeEquipGradeAnsPacket3 = new GCUpgradeEquipGradeAnsPacket();
							ProtoReader.NoteObject(gCUpgradeEquipGradeAnsPacket3, b);
							a = gCUpgradeEquipGradeAnsPacket3;
						}
						long itemId = b.ReadInt64();
						a.ItemId = itemId;
					}
					else
					{
						if (a == null)
						{
							GCUpgradeEquipGradeAnsPacket gCUpgradeEquipGradeAnsPacket2 = new GCUpgradeEquipGradeAnsPacket();
							ProtoReader.NoteObject(gCUpgradeEquipGradeAnsPacket2, b);
							a = gCUpgradeEquipGradeAnsPacket2;
						}
						b.SkipField();
					}
				}
			}
			if (a == null)
			{
				GCUpgradeEquipGradeAnsPacket gCUpgradeEquipGradeAnsPacket4 = new GCUpgradeEquipGradeAnsPacket();
				ProtoReader.NoteObject(gCUpgradeEquipGradeAnsPacket4, b);
				a = gCUpgradeEquipGradeAnsPacket4;
			}

			return a;
		}

		/// <summary>
		/// The error code comes first as field 1, then each sold id as a separate unpacked field-2
		/// varint.
		/// </summary>
		private static void Write(GCSellItemListAnsPacket a, ProtoWriter b)
		{
			if (((object)a).GetType() != typeof(GCSellItemListAnsPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GCSellItemListAnsPacket), ((object)a).GetType());
			}
			ContentsErrorCode errorCode = a.ErrorCode;
			if (errorCode != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
				ProtoWriter.WriteInt32((int)errorCode, b);
			}
			List<long> sellItemList = a.SellItemList;
			if (sellItemList != null)
			{
				List<long>.Enumerator enumerator = sellItemList.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						long current = enumerator.Current;
						ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
						ProtoWriter.WriteInt64(current, b);
					}
				}
				finally
				{
					enumerator.Dispose();
				}
			}
		}

		/// <summary>
		/// The field numbers mirror the writer: field 1 is cast to ContentsErrorCode and field 2
		/// fills SellItemList.
		/// </summary>
		private static GCSellItemListAnsPacket Read(GCSellItemListAnsPacket a, ProtoReader b)
		{
			int fieldNumber;
			while ((fieldNumber = b.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (a == null)
					{
						GCSellItemListAnsPacket gCSellItemListAnsPacket = new GCSellItemListAnsPacket();
						ProtoReader.NoteObject(gCSellItemListAnsPacket, b);
						a = gCSellItemListAnsPacket;
					}
					ContentsErrorCode errorCode = (ContentsErrorCode)b.ReadInt32();
					a.ErrorCode = errorCode;
				}
				else
				{
					if (fieldNumber != 2)
					{
						if (a == null)
						{
							GCSellItemListAnsPacket gCSellItemListAnsPacket3 = new GCSellItemListAnsPacket();
							ProtoReader.NoteObject(gCSellItemListAnsPacket3, b);
							a = gCSellItemListAnsPacket3;
						}
						b.SkipField();
					}
					else
					{
						if (a == null)
						{
							GCSellItemListAnsPacket gCSellItemListAnsPacket2 = new GCSellItemListAnsPacket();
							ProtoReader.NoteObject(gCSellItemListAnsPacket2, b);
							a = gCSellItemListAnsPacket2;
						}
						List<long> list = a.SellItemList;
						List<long> originalList = list;
						if (list == null)
						{
							list = new List<long>();
						}
						// Field 2 may come unpacked, one header per id, or as a packed
						// length-delimited block, and both forms append to the same list.
						if (b.WireType != WireType.String)
						{
							int expected = b.FieldNumber;
							do
							{
								list.Add(b.ReadInt64());
							}
							while (b.TryReadFieldHeader(expected));
						}
						else
						{
							SubItemToken token = ProtoReader.StartSubItem(b);
							while (ProtoReader.HasSubValue(WireType.Variant, b))
							{
								list.Add(b.ReadInt64());
							}
							ProtoReader.EndSubItem(token, b);
						}
						// An existing SellItemList is extended in place and only a newly created
						// list is assigned through the setter.
						list = ((object)originalList == (object)list) ? null : list;
						if (list != null)
						{
							a.SellItemList = list;
						}
					}
				}
			}
			if (a == null)
			{
				GCSellItemListAnsPacket gCSellItemListAnsPacket4 = new GCSellItemListAnsPacket();
				ProtoReader.NoteObject(gCSellItemListAnsPacket4, b);
				a = gCSellItemListAnsPacket4;
			}

			return a;
		}

		/// <summary>
		/// Writes four fields in order: 1 EquipOwner as int64, 2 EquipSlot as a byte, 3 ItemId as
		/// int64 and 4 Type as an int32 enum. A zero in any of them, including slot 0, leaves that
		/// field out of the message.
		/// </summary>
		private static void Write(CGEquipItemReqPacket a, ProtoWriter b)
		{
			if (((object)a).GetType() != typeof(CGEquipItemReqPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(CGEquipItemReqPacket), ((object)a).GetType());
			}
			long equipOwner = a.EquipOwner;
			if (equipOwner != 0L)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
				ProtoWriter.WriteInt64(equipOwner, b);
			}
			byte equipSlot = a.EquipSlot;
			if (equipSlot != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
				// WriteByte encodes the slot as a varint, so values from 0 to 255 fit, and the
				// zero check above means slot 0 is never sent explicitly.
				ProtoWriter.WriteByte(equipSlot, b);
			}
			long itemId = a.ItemId;
			if (itemId != 0L)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
				ProtoWriter.WriteInt64(itemId, b);
			}
			EquipOwnerType type = a.Type;
			if (type != 0)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
				ProtoWriter.WriteInt32((int)type, b);
			}
		}
	}
