/*
 * Converts billing and mine-harvest packets to and from the protobuf wire format as static Read
 * and Write pairs on a protobuf-net TypeModel. Each Write checks that the runtime type is exact,
 * then emits its fields in ascending field-number order and skips most fields that hold their
 * default. Each Read loops over field headers until the reader reports no more, fills a lazily
 * created instance, and skips numbers it does not know. A Read and its Write agree only through
 * matching field numbers and wire types, so a change to one side must be mirrored on the other.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Share.Packet;
using ProtoBuf.Meta;
using ProtoBuf;

public sealed partial class CGPacketSerializer : TypeModel {
	/// <summary>
	/// Fills and returns the packet passed in, or a new one when value is null. Fields missing from
	/// the stream keep whatever the instance already held.
	/// </summary>
	static GCGoogleBillingAnsPacket Read(GCGoogleBillingAnsPacket value, ProtoReader source)
	{
		int field;
		// ReadFieldHeader returns the next field number, or zero at the end of the current message
		// or sub-item, which ends the loop.
		while ((field = source.ReadFieldHeader()) > 0)
		switch (field) {
		case 1:
			// The instance is created only on the first field and registered with the reader
			// through NoteObject, so the reader can track it for object references. The same guard
			// repeats in every case because any field may arrive first.
			if (value == null) ProtoReader.NoteObject(value = new GCGoogleBillingAnsPacket(), source);
			int CashItemIdValue = source.ReadInt32(); value.CashItemId = CashItemIdValue;
			break;
		case 2:
			if (value == null) ProtoReader.NoteObject(value = new GCGoogleBillingAnsPacket(), source);
			// The int is cast straight to the enum, so a number the enum does not define is kept
			// as that raw value rather than rejected.
			ContentsErrorCode ErrorCodeValue = (ContentsErrorCode)source.ReadInt32(); value.ErrorCode = ErrorCodeValue;
			break;
		case 3:
			if (value == null) ProtoReader.NoteObject(value = new GCGoogleBillingAnsPacket(), source);
			// The DateTime arrives as a length-prefixed sub-message decoded by protobuf-net's
			// BclHelpers, not as a plain varint.
			DateTime ExpirePurchaseTimeValue = BclHelpers.ReadDateTime(source); value.ExpirePurchaseTime = ExpirePurchaseTimeValue;
			break;
		case 4:
			if (value == null) ProtoReader.NoteObject(value = new GCGoogleBillingAnsPacket(), source);
			long MailIdValue = source.ReadInt64(); value.MailId = MailIdValue;
			break;
		case 5:
			if (value == null) ProtoReader.NoteObject(value = new GCGoogleBillingAnsPacket(), source);
			// A null string leaves the property untouched instead of overwriting it.
			string OrderIdValue = source.ReadString(); if (OrderIdValue != null) value.OrderId = OrderIdValue;
			break;
		case 6:
			if (value == null) ProtoReader.NoteObject(value = new GCGoogleBillingAnsPacket(), source);
			int PurchaseCountValue = source.ReadInt32(); value.PurchaseCount = PurchaseCountValue;
			break;
		case 7:
			if (value == null) ProtoReader.NoteObject(value = new GCGoogleBillingAnsPacket(), source);
			int PurchaseGroupCountValue = source.ReadInt32(); value.PurchaseGroupCount = PurchaseGroupCountValue;
			break;
		case 8:
			if (value == null) ProtoReader.NoteObject(value = new GCGoogleBillingAnsPacket(), source);
			bool SilenceValue = source.ReadBoolean(); value.Silence = SilenceValue;
			break;
		default:
			if (value == null) ProtoReader.NoteObject(value = new GCGoogleBillingAnsPacket(), source);
			// SkipField consumes an unknown field by its wire type, so newer senders with extra
			// field numbers can still be read.
			source.SkipField();
			break;
		}
		// An empty message has no fields and never enters a case, so it still yields a fresh,
		// registered instance rather than null.
		if (value == null) ProtoReader.NoteObject(value = new GCGoogleBillingAnsPacket(), source);
		return value;
	}

	static void Write(CGBillingResultReqPacket packet, ProtoWriter __dest)
	{
		// Only the exact type is accepted; a subclass would throw here rather than be written
		// without its own fields.
		if (packet.GetType() != typeof(CGBillingResultReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(CGBillingResultReqPacket), packet.GetType());
		// A null OrderNumber writes nothing at all. For field 1 with the String wire type, the
		// header byte is (1 << 3) | 2 = 10, followed by the length and the UTF-8 bytes.
		string OrderNumberValue = packet.OrderNumber; if (OrderNumberValue != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, __dest); ProtoWriter.WriteString(OrderNumberValue, __dest); }
	}

	static CGBillingResultReqPacket Read(CGBillingResultReqPacket value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		switch (field) {
		case 1:
			if (value == null) ProtoReader.NoteObject(value = new CGBillingResultReqPacket(), source);
			// Field 1 here must match the number Write uses for OrderNumber.
			string OrderNumberValue = source.ReadString(); if (OrderNumberValue != null) value.OrderNumber = OrderNumberValue;
			break;
		default:
			if (value == null) ProtoReader.NoteObject(value = new CGBillingResultReqPacket(), source);
			source.SkipField();
			break;
		}
		if (value == null) ProtoReader.NoteObject(value = new CGBillingResultReqPacket(), source);
		return value;
	}

	static void Write(GCBillingResultAnsPacket packet, ProtoWriter __dest)
	{
		if (packet.GetType() != typeof(GCBillingResultAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(GCBillingResultAnsPacket), packet.GetType());
		// A ResultCode of NONE is omitted. The reader then never sees field 1, so ResultCode keeps
		// the new instance's value rather than being set to NONE explicitly. Otherwise the header
		// is (1 << 3) | 0 = 8, followed by the enum's int as a varint.
		PurchaseStatusType ResultCodeValue = packet.ResultCode; if (ResultCodeValue != PurchaseStatusType.NONE) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, __dest); ProtoWriter.WriteInt32((Int32)ResultCodeValue, __dest); };
	}

	static GCBillingResultAnsPacket Read(GCBillingResultAnsPacket value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		switch (field) {
		case 1:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingResultAnsPacket(), source);
			// Read in the same way as the enum cast above; out-of-range numbers pass through
			// unchecked.
			PurchaseStatusType ResultCodeValue = (PurchaseStatusType)source.ReadInt32(); value.ResultCode = ResultCodeValue;
			break;
		default:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingResultAnsPacket(), source);
			source.SkipField();
			break;
		}
		if (value == null) ProtoReader.NoteObject(value = new GCBillingResultAnsPacket(), source);
		return value;
	}

	static void Write(CGBillingPurchaseReqPacket packet, ProtoWriter __dest)
	{
		if (packet.GetType() != typeof(CGBillingPurchaseReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(CGBillingPurchaseReqPacket), packet.GetType());
		// Written only when non-null, matching the Read below, which also ignores null.
		string OrderNumberValue = packet.OrderNumber; if (OrderNumberValue != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, __dest); ProtoWriter.WriteString(OrderNumberValue, __dest); }
		// False is the default and is omitted, so only a true Silence puts field 2 on the wire,
		// with header (2 << 3) | 0 = 16.
		bool SilenceValue = packet.Silence; if (SilenceValue != false) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, __dest); ProtoWriter.WriteBoolean(SilenceValue, __dest); };
	}

	static CGBillingPurchaseReqPacket Read(CGBillingPurchaseReqPacket value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		switch (field) {
		case 1:
			if (value == null) ProtoReader.NoteObject(value = new CGBillingPurchaseReqPacket(), source);
			string OrderNumberValue = source.ReadString(); if (OrderNumberValue != null) value.OrderNumber = OrderNumberValue;
			break;
		case 2:
			if (value == null) ProtoReader.NoteObject(value = new CGBillingPurchaseReqPacket(), source);
			bool SilenceValue = source.ReadBoolean(); value.Silence = SilenceValue;
			break;
		default:
			if (value == null) ProtoReader.NoteObject(value = new CGBillingPurchaseReqPacket(), source);
			source.SkipField();
			break;
		}
		if (value == null) ProtoReader.NoteObject(value = new CGBillingPurchaseReqPacket(), source);
		return value;
	}

	static void Write(GCBillingPurchaseAnsPacket packet, ProtoWriter __dest)
	{
		if (packet.GetType() != typeof(GCBillingPurchaseAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(GCBillingPurchaseAnsPacket), packet.GetType());
		// SUCCESS is the error code treated as default, so a successful answer sends no field 1.
		// The reader relies on its instance value for that case.
		ContentsErrorCode ErrorCodeValue = packet.ErrorCode; if (ErrorCodeValue != ContentsErrorCode.SUCCESS) { ProtoWriter.WriteFieldHeader( 1, WireType.Variant, __dest); ProtoWriter.WriteInt32((Int32)ErrorCodeValue, __dest); };
		// Unlike the numeric fields, both DateTime fields have no default check and are always
		// written, even for DateTime's minimum value.
		DateTime ExpirePurchaseTimeValue = packet.ExpirePurchaseTime; ProtoWriter.WriteFieldHeader(2, WireType.String, __dest); BclHelpers.WriteDateTime(ExpirePurchaseTimeValue, __dest);
		// Every int and long field from here on is omitted when zero. For example, MailId = 0 and
		// PaymentCount = 3 produce only field 5 of those two.
		long MailIdValue = packet.MailId; if (MailIdValue != default(long)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, __dest); ProtoWriter.WriteInt64(MailIdValue, __dest); };
		string OrderNumberValue = packet.OrderNumber; if (OrderNumberValue != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, __dest); ProtoWriter.WriteString(OrderNumberValue, __dest); }
		int PaymentCountValue = packet.PaymentCount; if (PaymentCountValue != default(int)) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, __dest); ProtoWriter.WriteInt32(PaymentCountValue, __dest); };
		int ProductIdValue = packet.ProductId; if (ProductIdValue != default(int)) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, __dest); ProtoWriter.WriteInt32(ProductIdValue, __dest); };
		int PurchaseCountValue = packet.PurchaseCount; if (PurchaseCountValue != default(int)) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, __dest); ProtoWriter.WriteInt32(PurchaseCountValue, __dest); };
		int PurchaseGroupCountValue = packet.PurchaseGroupCount; if (PurchaseGroupCountValue != default(int)) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, __dest); ProtoWriter.WriteInt32(PurchaseGroupCountValue, __dest); };
		// RegistTime is always written, in the same way as ExpirePurchaseTime above.
		DateTime RegistTimeValue = packet.RegistTime; ProtoWriter.WriteFieldHeader(9, WireType.String, __dest); BclHelpers.WriteDateTime(RegistTimeValue, __dest);
		// ShopType.None is this enum's default and is skipped.
		ShopType ShopTypeValue = packet.ShopType; if (ShopTypeValue != ShopType.None) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, __dest); ProtoWriter.WriteInt32((Int32)ShopTypeValue, __dest); };
		bool SilenceValue = packet.Silence; if (SilenceValue != false) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, __dest); ProtoWriter.WriteBoolean(SilenceValue, __dest); };
		int TotalCashBuyCountValue = packet.TotalCashBuyCount; if (TotalCashBuyCountValue != default(int)) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, __dest); ProtoWriter.WriteInt32(TotalCashBuyCountValue, __dest); };
		// Fields 1 to 13 appear in ascending order, which protobuf does not require, but the Read
		// switch below must cover the same numbers.
		int TotalPackageBuyCountValue = packet.TotalPackageBuyCount; if (TotalPackageBuyCountValue != default(int)) { ProtoWriter.WriteFieldHeader(13, WireType.Variant, __dest); ProtoWriter.WriteInt32(TotalPackageBuyCountValue, __dest); };
	}

	static GCBillingPurchaseAnsPacket Read(GCBillingPurchaseAnsPacket value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		switch (field) {
		case 1:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			ContentsErrorCode ErrorCodeValue = (ContentsErrorCode)source.ReadInt32(); value.ErrorCode = ErrorCodeValue;
			break;
		case 2:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			DateTime ExpirePurchaseTimeValue = BclHelpers.ReadDateTime(source); value.ExpirePurchaseTime = ExpirePurchaseTimeValue;
			break;
		case 3:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			long MailIdValue = source.ReadInt64(); value.MailId = MailIdValue;
			break;
		case 4:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			string OrderNumberValue = source.ReadString(); if (OrderNumberValue != null) value.OrderNumber = OrderNumberValue;
			break;
		case 5:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			int PaymentCountValue = source.ReadInt32(); value.PaymentCount = PaymentCountValue;
			break;
		case 6:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			int ProductIdValue = source.ReadInt32(); value.ProductId = ProductIdValue;
			break;
		case 7:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			int PurchaseCountValue = source.ReadInt32(); value.PurchaseCount = PurchaseCountValue;
			break;
		case 8:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			int PurchaseGroupCountValue = source.ReadInt32(); value.PurchaseGroupCount = PurchaseGroupCountValue;
			break;
		case 9:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			DateTime RegistTimeValue = BclHelpers.ReadDateTime(source); value.RegistTime = RegistTimeValue;
			break;
		case 10:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			// ShopType is cast from the raw int like the other enums, without range checking.
			ShopType ShopTypeValue = (ShopType)source.ReadInt32(); value.ShopType = ShopTypeValue;
			break;
		case 11:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			bool SilenceValue = source.ReadBoolean(); value.Silence = SilenceValue;
			break;
		case 12:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			int TotalCashBuyCountValue = source.ReadInt32(); value.TotalCashBuyCount = TotalCashBuyCountValue;
			break;
		case 13:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			int TotalPackageBuyCountValue = source.ReadInt32(); value.TotalPackageBuyCount = TotalPackageBuyCountValue;
			break;
		// Any number above 13 or otherwise unknown is skipped rather than treated as an error.
		default:
			if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
			source.SkipField();
			break;
		}
		if (value == null) ProtoReader.NoteObject(value = new GCBillingPurchaseAnsPacket(), source);
		return value;
	}

	static void Write(CGHarvestMineReqPacket packet, ProtoWriter __dest)
	{
		if (packet.GetType() != typeof(CGHarvestMineReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(CGHarvestMineReqPacket), packet.GetType());
		// A Category of NONE is omitted, so a request for NONE and a request with no category look
		// the same on the wire.
		BuildingCategory CategoryValue = packet.Category; if (CategoryValue != BuildingCategory.NONE) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, __dest); ProtoWriter.WriteInt32((Int32)CategoryValue, __dest); };
	}

	static CGHarvestMineReqPacket Read(CGHarvestMineReqPacket value, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		switch (field) {
		case 1:
			if (value == null) ProtoReader.NoteObject(value = new CGHarvestMineReqPacket(), source);
			// Reads back the category that Write emits as field 1.
			BuildingCategory CategoryValue = (BuildingCategory)source.ReadInt32(); value.Category = CategoryValue;
			break;
		default:
			if (value == null) ProtoReader.NoteObject(value = new CGHarvestMineReqPacket(), source);
			source.SkipField();
			break;
		}
		if (value == null) ProtoReader.NoteObject(value = new CGHarvestMineReqPacket(), source);
		return value;
	}

	static void Write(GCHarvestMineAnsPacket packet, ProtoWriter __dest)
	{
		if (packet.GetType() != typeof(GCHarvestMineAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(GCHarvestMineAnsPacket), packet.GetType());
		// Category uses field 1 and ErrorCode field 2, each dropped when it holds its enum
		// default.
		BuildingCategory CategoryValue = packet.Category; if (CategoryValue != BuildingCategory.NONE) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, __dest); ProtoWriter.WriteInt32((Int32)CategoryValue, __dest); };
		ContentsErrorCode ErrorCodeValue = packet.ErrorCode; if (ErrorCodeValue != ContentsErrorCode.SUCCESS) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, __dest); ProtoWriter.WriteInt32((Int32)ErrorCodeValue, __dest); };
		// RewardAmount and RewardItemId are omitted when zero, so a reward of nothing sends
		// neither field.
		int RewardAmountValue = packet.RewardAmount; if (RewardAmountValue != default(int)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, __dest); ProtoWriter.WriteInt32(RewardAmountValue, __dest); };
		int RewardItemIdValue = packet.RewardItemId; if (RewardItemIdValue != default(int)) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, __dest); ProtoWriter.WriteInt32(RewardItemIdValue, __dest); };
		// UtcTime is always written as a DateTime sub-message, even when no other field is
		// present.
		DateTime UtcTimeValue = packet.UtcTime; ProtoWriter.WriteFieldHeader(5, WireType.String, __dest); BclHelpers.WriteDateTime(UtcTimeValue, __dest);
	}

	static GCHarvestMineAnsPacket Read(GCHarvestMineAnsPacket value, ProtoReader source)
	{
		int field;
		// Cases 1 to 5 mirror the five fields that Write emits, in the same order.
		while ((field = source.ReadFieldHeader()) > 0)
		switch (field) {
		case 1:
			if (value == null) ProtoReader.NoteObject(value = new GCHarvestMineAnsPacket(), source);
			BuildingCategory CategoryValue = (BuildingCategory)source.ReadInt32(); value.Category = CategoryValue;
			break;
		case 2:
			if (value == null) ProtoReader.NoteObject(value = new GCHarvestMineAnsPacket(), source);
			ContentsErrorCode ErrorCodeValue = (ContentsErrorCode)source.ReadInt32(); value.ErrorCode = ErrorCodeValue;
			break;
		case 3:
			if (value == null) ProtoReader.NoteObject(value = new GCHarvestMineAnsPacket(), source);
			int RewardAmountValue = source.ReadInt32(); value.RewardAmount = RewardAmountValue;
			break;
		case 4:
			if (value == null) ProtoReader.NoteObject(value = new GCHarvestMineAnsPacket(), source);
			int RewardItemIdValue = source.ReadInt32(); value.RewardItemId = RewardItemIdValue;
			break;
		case 5:
			if (value == null) ProtoReader.NoteObject(value = new GCHarvestMineAnsPacket(), source);
			DateTime UtcTimeValue = BclHelpers.ReadDateTime(source); value.UtcTime = UtcTimeValue;
			break;
		default:
			if (value == null) ProtoReader.NoteObject(value = new GCHarvestMineAnsPacket(), source);
			source.SkipField();
			break;
		}
		if (value == null) ProtoReader.NoteObject(value = new GCHarvestMineAnsPacket(), source);
		return value;
	}

	static void Write(GCGenerateNotifyPacket packet, ProtoWriter __dest)
	{
		if (packet.GetType() != typeof(GCGenerateNotifyPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(GCGenerateNotifyPacket), packet.GetType());
		// The map is the only collection in this group. It is sent as a repeated field 1, one
		// entry per element, with no count written up front.
		Dictionary<BuildingCategory, DateTime> GenerateMapValue = packet.GenerateMap;
		// A null map writes nothing. An empty map also writes nothing, so a reader cannot tell the
		// two apart.
		if (GenerateMapValue != null)
		{
			// Entries are written in the dictionary's enumeration order, which the receiver must
			// not depend on.
			foreach (KeyValuePair<BuildingCategory, DateTime> item in GenerateMapValue)
			{
				// Each entry is a length-prefixed sub-message, so its header uses the String wire
				// type, here (1 << 3) | 2 = 10.
				ProtoWriter.WriteFieldHeader(1, WireType.String, __dest);
				// StartSubItem reserves room for the entry's length. The token must be passed to
				// EndSubItem after the entry is written so the length can be filled in.
				SubItemToken token = ProtoWriter.StartSubItem(null, __dest);
				// The key and value are encoded by the KeyValuePair overload of Write in this
				// class.
				CGPacketSerializer.Write(item, __dest);
				ProtoWriter.EndSubItem(token, __dest);
			}
		}
	}
}
