/*
 * Encodes and decodes the random-shop and coin-map packets as protocol-buffer messages, as one
 * part of the CGPacketSerializer type model. Each Write overload first rejects subclasses, then
 * emits the packet's fields in ascending field-number order, and leaves out int and enum fields
 * that equal zero. Each Read overload loops over field headers until the message ends, creates the
 * packet the first time a header arrives and registers it with ProtoReader.NoteObject, and skips
 * field numbers it does not know. Nested values travel as length-delimited sub-items. These are
 * written or read by other Write and Read overloads of this partial class, between a StartSubItem
 * call and the EndSubItem call that takes its token.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using ProtoBuf.Meta;
using M2Share.Packet.CGPacket;
using SytaVia;

public sealed partial class CGPacketSerializer : TypeModel
{
	// Methods

	private static CGRandomShopItemListReqPacket Read(CGRandomShopItemListReqPacket value, ProtoReader source)
	{
		// This request carries no fields of its own, so every header that arrives is skipped; the
		// loop only makes sure the payload is consumed and the instance exists.
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			// The instance is created when the first header arrives rather than before the loop,
			// so a caller-supplied value is filled in place and a new one is created only when
			// needed.
			if (value == null)
			{
				CGRandomShopItemListReqPacket created = new CGRandomShopItemListReqPacket();
				ProtoReader.NoteObject(created, source);
				value = created;
			}
			// SkipField discards the payload of any field number, so fields added by a newer
			// sender do not break parsing.
			source.SkipField();
		}
		CGRandomShopItemListReqPacket result;
		// With zero headers (an empty body) the loop never creates anything, so an instance is
		// made here; the method does not return null.
		if (value == null)
		{
			CGRandomShopItemListReqPacket created = new CGRandomShopItemListReqPacket();
			ProtoReader.NoteObject(created, source);
			result = created;
		}
		else
		{
			result = value;
		}
		return result;
	}

	private static void Write(GCRandomShopItemListAnsPacket value, ProtoWriter dest)
	{
		// An exact type match is required; a derived instance reaches ThrowUnexpectedSubtype,
		// because only the fields declared here would be written.
		if (value.GetType() != typeof(GCRandomShopItemListAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCRandomShopItemListAnsPacket), value.GetType());
		}
		System.Collections.Generic.List<SytaVia.RandomGoods> goodsList = value.GoodsList;
		// A null list and an empty list both produce no field 1 on the wire. Each element is its
		// own field-1 entry, not packed, so three goods produce three field-1 headers.
		if (goodsList != null)
		{
			using (System.Collections.Generic.List<SytaVia.RandomGoods>.Enumerator enumerator = goodsList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					RandomGoods goods = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					// The token from StartSubItem must be passed to the matching EndSubItem, which
					// closes the length-delimited block that holds this RandomGoods.
					SubItemToken token = ProtoWriter.StartSubItem(goods, dest);
					CGPacketSerializer.Write(goods, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		System.DateTime endUtcTime = value.RandomGoodsEndUtcTime;
		// Unlike the other fields, the end time is written even when it is the default DateTime.
		// BclHelpers stores it as a nested message, which is why it uses WireType.String.
		ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
		BclHelpers.WriteDateTime(endUtcTime, dest);
		SytaVia.ContentsErrorCode errorCode = value.errorCode;
		// A zero error code is omitted, and the reader then leaves errorCode at its default, so
		// zero still round-trips.
		if (errorCode != (ContentsErrorCode)0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
	}

	private static GCRandomShopItemListAnsPacket Read(GCRandomShopItemListAnsPacket value, ProtoReader source)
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
						GCRandomShopItemListAnsPacket created = new GCRandomShopItemListAnsPacket();
						ProtoReader.NoteObject(created, source);
						value = created;
					}
					// The original list reference is kept in listToAssign so the code can later
					// tell whether a new list had to be created.
					System.Collections.Generic.List<SytaVia.RandomGoods> list = value.GoodsList;
					System.Collections.Generic.List<SytaVia.RandomGoods> listToAssign = list;
					if (list == null)
					{
						list = new System.Collections.Generic.List<SytaVia.RandomGoods>();
					}
					// The current field number is captured so TryReadFieldHeader can take every
					// directly following field-1 entry in this one pass.
					int fieldNumber = source.FieldNumber;
					do
					{
						System.Collections.Generic.List<SytaVia.RandomGoods> target = list;
						SubItemToken token = ProtoReader.StartSubItem(source);
						// Passing null makes the nested Read create a fresh RandomGoods for each
						// entry.
						SytaVia.RandomGoods item = CGPacketSerializer.Read((SytaVia.RandomGoods)null, source);
						ProtoReader.EndSubItem(token, source);
						target.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					// If GoodsList was null, a new list was built, listToAssign (null) differs
					// from it, and the new list is assigned. If GoodsList already existed, the
					// items were appended to it in place, listToAssign becomes null, and the
					// setter is skipped. Decoding into an existing packet therefore merges goods
					// rather than replacing them.
					listToAssign = listToAssign != list ? list : null;
					if (listToAssign != null)
					{
						value.GoodsList = listToAssign;
					}
					break;
				}
				case 2:
				{
					if (value == null)
					{
						GCRandomShopItemListAnsPacket created = new GCRandomShopItemListAnsPacket();
						ProtoReader.NoteObject(created, source);
						value = created;
					}
					// This reads the nested DateTime message written by BclHelpers.WriteDateTime
					// in the matching Write.
					System.DateTime endUtcTime = ProtoBuf.BclHelpers.ReadDateTime(source);
					value.RandomGoodsEndUtcTime = endUtcTime;
					break;
				}
				case 3:
				{
					if (value == null)
					{
						GCRandomShopItemListAnsPacket created = new GCRandomShopItemListAnsPacket();
						ProtoReader.NoteObject(created, source);
						value = created;
					}
					// The integer is cast straight to the enum with no range check, so numeric
					// codes this build does not define are kept as they are.
					SytaVia.ContentsErrorCode errorCode = (ContentsErrorCode)source.ReadInt32();
					value.errorCode = errorCode;
					break;
				}
				default:
				{
					if (value == null)
					{
						GCRandomShopItemListAnsPacket created = new GCRandomShopItemListAnsPacket();
						ProtoReader.NoteObject(created, source);
						value = created;
					}
					// Unknown field numbers still trigger instance creation before being skipped,
					// so any non-empty body yields a packet.
					source.SkipField();
					break;
				}
			}
		}
		GCRandomShopItemListAnsPacket result;
		// An empty body still produces a default packet: GoodsList is not set, the end time is
		// default and errorCode is zero.
		if (value == null)
		{
			GCRandomShopItemListAnsPacket created = new GCRandomShopItemListAnsPacket();
			ProtoReader.NoteObject(created, source);
			result = created;
		}
		else
		{
			result = value;
		}
		return result;
	}

	private static void Write(CGBuyRandomShopItemReqPacket value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(CGBuyRandomShopItemReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGBuyRandomShopItemReqPacket), value.GetType());
		}
		int itemId = value.ItemId;
		// An ItemId of zero is not written, so the reader leaves ItemId at zero; zero and an
		// absent field cannot be told apart.
		if (itemId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(itemId, dest);
		}
	}

	private static CGBuyRandomShopItemReqPacket Read(CGBuyRandomShopItemReqPacket value, ProtoReader source)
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
						CGBuyRandomShopItemReqPacket created = new CGBuyRandomShopItemReqPacket();
						ProtoReader.NoteObject(created, source);
						value = created;
					}
					// A repeated field 1 overwrites the earlier value, so the last ItemId in the
					// stream wins.
					int itemId = source.ReadInt32();
					value.ItemId = itemId;
					break;
				}
				default:
				{
					if (value == null)
					{
						CGBuyRandomShopItemReqPacket created = new CGBuyRandomShopItemReqPacket();
						ProtoReader.NoteObject(created, source);
						value = created;
					}
					source.SkipField();
					break;
				}
			}
		}
		CGBuyRandomShopItemReqPacket result;
		if (value == null)
		{
			CGBuyRandomShopItemReqPacket created = new CGBuyRandomShopItemReqPacket();
			ProtoReader.NoteObject(created, source);
			result = created;
		}
		else
		{
			result = value;
		}
		return result;
	}

	private static void Write(GCBuyRandomShopItemAnsPacket value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(GCBuyRandomShopItemAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCBuyRandomShopItemAnsPacket), value.GetType());
		}
		// When Id and errorCode are both zero, nothing is written and the message body is empty;
		// Read then returns a default instance.
		int id = value.Id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(id, dest);
		}
		SytaVia.ContentsErrorCode errorCode = value.errorCode;
		if (errorCode != (ContentsErrorCode)0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
	}

	private static GCBuyRandomShopItemAnsPacket Read(GCBuyRandomShopItemAnsPacket value, ProtoReader source)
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
						GCBuyRandomShopItemAnsPacket created = new GCBuyRandomShopItemAnsPacket();
						ProtoReader.NoteObject(created, source);
						value = created;
					}
					int id = source.ReadInt32();
					value.Id = id;
					break;
				}
				case 2:
				{
					if (value == null)
					{
						GCBuyRandomShopItemAnsPacket created = new GCBuyRandomShopItemAnsPacket();
						ProtoReader.NoteObject(created, source);
						value = created;
					}
					// As with the other error codes, values outside the enum's defined members are
					// kept unchanged by the cast.
					SytaVia.ContentsErrorCode errorCode = (ContentsErrorCode)source.ReadInt32();
					value.errorCode = errorCode;
					break;
				}
				default:
				{
					if (value == null)
					{
						GCBuyRandomShopItemAnsPacket created = new GCBuyRandomShopItemAnsPacket();
						ProtoReader.NoteObject(created, source);
						value = created;
					}
					source.SkipField();
					break;
				}
			}
		}
		GCBuyRandomShopItemAnsPacket result;
		if (value == null)
		{
			GCBuyRandomShopItemAnsPacket created = new GCBuyRandomShopItemAnsPacket();
			ProtoReader.NoteObject(created, source);
			result = created;
		}
		else
		{
			result = value;
		}
		return result;
	}

	private static void Write(CGResetRandomShopReqPacket value, ProtoWriter dest)
	{
		// The reset request has no fields, so after the type check the body stays empty.
		if (value.GetType() != typeof(CGResetRandomShopReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGResetRandomShopReqPacket), value.GetType());
		}
	}

	/// <summary>
	/// Every header is skipped; the result is either the caller's instance or a new one.
	/// </summary>
	private static CGResetRandomShopReqPacket Read(CGResetRandomShopReqPacket value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				CGResetRandomShopReqPacket created = new CGResetRandomShopReqPacket();
				ProtoReader.NoteObject(created, source);
				value = created;
			}
			source.SkipField();
		}
		CGResetRandomShopReqPacket result;
		if (value == null)
		{
			CGResetRandomShopReqPacket created = new CGResetRandomShopReqPacket();
			ProtoReader.NoteObject(created, source);
			result = created;
		}
		else
		{
			result = value;
		}
		return result;
	}

	private static void Write(GCResetRandomShopAnsPacket value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(GCResetRandomShopAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCResetRandomShopAnsPacket), value.GetType());
		}
		// A zero error code produces a zero-length body, which decodes back to a zero errorCode.
		SytaVia.ContentsErrorCode errorCode = value.errorCode;
		if (errorCode != (ContentsErrorCode)0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
	}

	private static GCResetRandomShopAnsPacket Read(GCResetRandomShopAnsPacket value, ProtoReader source)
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
						GCResetRandomShopAnsPacket created = new GCResetRandomShopAnsPacket();
						ProtoReader.NoteObject(created, source);
						value = created;
					}
					// A repeated field 1 overwrites errorCode, so the last value read wins.
					SytaVia.ContentsErrorCode errorCode = (ContentsErrorCode)source.ReadInt32();
					value.errorCode = errorCode;
					break;
				}
				default:
				{
					if (value == null)
					{
						GCResetRandomShopAnsPacket created = new GCResetRandomShopAnsPacket();
						ProtoReader.NoteObject(created, source);
						value = created;
					}
					source.SkipField();
					break;
				}
			}
		}
		GCResetRandomShopAnsPacket result;
		if (value == null)
		{
			GCResetRandomShopAnsPacket created = new GCResetRandomShopAnsPacket();
			ProtoReader.NoteObject(created, source);
			result = created;
		}
		else
		{
			result = value;
		}
		return result;
	}

	private static void Write(CGCoinMapInfoReqPacket value, ProtoWriter dest)
	{
		// The coin-map request has no fields, so only the exact-type check runs.
		if (value.GetType() != typeof(CGCoinMapInfoReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGCoinMapInfoReqPacket), value.GetType());
		}
	}

	/// <summary>
	/// As with the other empty requests, any fields present are discarded and an instance is always
	/// returned.
	/// </summary>
	private static CGCoinMapInfoReqPacket Read(CGCoinMapInfoReqPacket value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				CGCoinMapInfoReqPacket created = new CGCoinMapInfoReqPacket();
				ProtoReader.NoteObject(created, source);
				value = created;
			}
			source.SkipField();
		}
		CGCoinMapInfoReqPacket result;
		if (value == null)
		{
			CGCoinMapInfoReqPacket created = new CGCoinMapInfoReqPacket();
			ProtoReader.NoteObject(created, source);
			result = created;
		}
		else
		{
			result = value;
		}
		return result;
	}

	/// <summary>
	/// Seven dictionaries are written as fields 1 to 7 in turn. Each entry becomes one
	/// length-delimited sub-item, encoded by the KeyValuePair overload of Write that matches the
	/// map's key and value types.
	/// </summary>
	private static void Write(GCCoinMapInfoAnsPacket value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(GCCoinMapInfoAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCCoinMapInfoAnsPacket), value.GetType());
		}
		System.Collections.Generic.Dictionary<int, SytaVia.ChangeCostPurchase> changeCostMap = value.CoinItemChangeCostPurchaseMap;
		// A null map writes nothing for its field number, the same as an empty one. Entries are
		// written in the dictionary's enumeration order.
		if (changeCostMap != null)
		{
			using (System.Collections.Generic.Dictionary<int, SytaVia.ChangeCostPurchase>.Enumerator enumerator = changeCostMap.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					System.Collections.Generic.KeyValuePair<int, SytaVia.ChangeCostPurchase> entry = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					// Null is passed as the sub-item object, because the entry is a KeyValuePair
					// struct rather than a reference that could be tracked.
					SubItemToken token = ProtoWriter.StartSubItem(null, dest);
					CGPacketSerializer.Write(entry, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		System.Collections.Generic.Dictionary<int, SytaVia.FirstPaymentPurchase> firstPaymentMap = value.CoinItemFirstPaymentMap;
		if (firstPaymentMap != null)
		{
			using (System.Collections.Generic.Dictionary<int, SytaVia.FirstPaymentPurchase>.Enumerator enumerator = firstPaymentMap.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					System.Collections.Generic.KeyValuePair<int, SytaVia.FirstPaymentPurchase> entry = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(null, dest);
					CGPacketSerializer.Write(entry, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		// The free-item map's DateTime values are written inside each entry's sub-item by the
		// KeyValuePair<int, DateTime> overload, not directly at this level.
		System.Collections.Generic.Dictionary<int, System.DateTime> freeMap = value.CoinItemFreeMap;
		if (freeMap != null)
		{
			using (System.Collections.Generic.Dictionary<int, System.DateTime>.Enumerator enumerator = freeMap.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					System.Collections.Generic.KeyValuePair<int, System.DateTime> entry = enumerator.Current;
					ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(null, dest);
					CGPacketSerializer.Write(entry, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		System.Collections.Generic.Dictionary<int, SytaVia.SaleCashItemPurchase> coinItemMap = value.CoinItemMap;
		if (coinItemMap != null)
		{
			using (System.Collections.Generic.Dictionary<int, SytaVia.SaleCashItemPurchase>.Enumerator enumerator = coinItemMap.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					System.Collections.Generic.KeyValuePair<int, SytaVia.SaleCashItemPurchase> entry = enumerator.Current;
					ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(null, dest);
					CGPacketSerializer.Write(entry, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		// This map is keyed by string rather than int, so a different KeyValuePair overload
		// encodes its entries.
		System.Collections.Generic.Dictionary<string, int> groupCountMap = value.CoinItemPurchaseGroupCountMap;
		if (groupCountMap != null)
		{
			using (System.Collections.Generic.Dictionary<string, int>.Enumerator enumerator = groupCountMap.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					System.Collections.Generic.KeyValuePair<string, int> entry = enumerator.Current;
					ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(null, dest);
					CGPacketSerializer.Write(entry, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		// Field 6 follows the same pattern: one sub-item per PaymentCountItem entry.
		System.Collections.Generic.Dictionary<int, SytaVia.PaymentCountItem> paymentCountMap = value.PaymentCountMap;
		if (paymentCountMap != null)
		{
			using (System.Collections.Generic.Dictionary<int, SytaVia.PaymentCountItem>.Enumerator enumerator = paymentCountMap.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					System.Collections.Generic.KeyValuePair<int, SytaVia.PaymentCountItem> entry = enumerator.Current;
					ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(null, dest);
					CGPacketSerializer.Write(entry, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		// The last map, keyed by string, becomes repeated field 7, which completes the message;
		// nothing else follows it.
		System.Collections.Generic.Dictionary<string, SytaVia.PurchaseLitmitGoods> purchaseLimitMap = value.PurchaseLimitGoodsMap;
		if (purchaseLimitMap != null)
		{
			using (System.Collections.Generic.Dictionary<string, SytaVia.PurchaseLitmitGoods>.Enumerator enumerator = purchaseLimitMap.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					System.Collections.Generic.KeyValuePair<string, SytaVia.PurchaseLitmitGoods> entry = enumerator.Current;
					ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(null, dest);
					CGPacketSerializer.Write(entry, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
	}
}
