/*
 * Protobuf serialization for the cash-item purchase, order-number, coupon, AP-recovery and
 * magic-stone packets, as one part of the CGPacketSerializer type model. Each packet type gets a
 * Write that emits its fields in ascending field-number order and a Read that builds or fills an
 * instance from a ProtoReader. The field number and wire type used for a property in Write must
 * match the case that reads it, or values land in the wrong property or are skipped. Writers leave
 * out fields equal to their default, and readers leave a property as the instance already held it
 * when its field is absent. Unknown field numbers are skipped, so a peer may send extra fields
 * without breaking these readers.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using SytaVia;
using M2Share.Packet.CGPacket;

	public sealed partial class CGPacketSerializer : TypeModel
	{
		/// <summary>
		/// Reads field headers until ReadFieldHeader returns zero or less, which marks the end of
		/// the message, and dispatches on the field number: field 1 fills CashEventId and field 2
		/// fills CashItemId, both as varint Int32. When the caller passes an existing instance the
		/// values are merged onto it, so properties whose field is absent keep their prior values.
		/// </summary>
		private static CGBuyCashItemReqPacket Read(CGBuyCashItemReqPacket instance, global::ProtoBuf.ProtoReader source)
		{
			int tag;
			while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
				{
					case 1:
						{
							// The object is created lazily on the first field and registered with
							// the reader through NoteObject before any property is assigned.
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGBuyCashItemReqPacket(), source);
							instance.CashEventId = source.ReadInt32();
						}
						continue;
					case 2:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGBuyCashItemReqPacket(), source);
							instance.CashItemId = source.ReadInt32();
						}
						continue;
					default:
						{
							// An unknown field number still forces the instance into existence;
							// SkipField then consumes that field's payload according to its wire
							// type, so the next header is read at the right position.
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGBuyCashItemReqPacket(), source);
							source.SkipField();
						}
						continue;
				}
			// Reached when the message had no fields at all, such as an empty payload; the result
			// is then a default-constructed packet rather than null.
			if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGBuyCashItemReqPacket(), source);
			return instance;
		}

		/// <summary>
		/// Emits the purchase answer as fields 1 to 7 in order. Numeric and enum fields are written
		/// only when non-zero or non-default, while the two DateTime fields 3 and 7 are always
		/// written. For example, a packet with CashItemId 5 and every other number zero produces
		/// field 1 plus fields 3 and 7, and Read of that output into a new packet gives the same
		/// values because the skipped fields stay zero.
		/// </summary>
		private static void Write(GCBuyCashItemAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
		{
			// Write is tied to the exact runtime type, since a derived packet could carry members
			// this method does not know; any subtype is reported through ThrowUnexpectedSubtype.
			if (instance.GetType() != typeof(GCBuyCashItemAnsPacket)) ThrowUnexpectedSubtype(typeof(GCBuyCashItemAnsPacket), instance.GetType());
			{
				int val = instance.CashItemId;
				if (val != 0)
				{
					// Int32 values go out as varints: a negative value such as -1 is sign-extended
					// and costs ten bytes on the wire, while small positive values take one or
					// two.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
				}
			}
			{
				ContentsErrorCode val = instance.ErrorCode;
				// The enum is compared with its zero value and sent as its underlying int; an
				// error code of zero never appears on the wire, and on read the property is simply
				// left untouched.
				if (val != default(ContentsErrorCode))
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
				}
			}
			{
				// There is no default check here, so DateTime.MinValue and every other time are
				// written, using protobuf-net's length-delimited BCL DateTime encoding, which is
				// why the wire type is String rather than Variant.
				global::System.DateTime val = instance.ExpirePurchaseTime;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.BclHelpers.WriteDateTime(val, dest);
			}
			{
				// MailId is 64-bit and uses WriteInt64; the reader must pair field 4 with
				// ReadInt64 to avoid truncation.
				long val = instance.MailId;
				if (val != 0L)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
				}
			}
			{
				int val = instance.PurchaseCount;
				if (val != 0)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
				}
			}
			{
				int val = instance.PurchaseGroupCount;
				if (val != 0)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
				}
			}
			{
				global::System.DateTime val = instance.ResetFreeTime;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.BclHelpers.WriteDateTime(val, dest);
			}
		}

		/// <summary>
		/// Mirror of the writer above: field numbers 1 to 7 map back to the same properties.
		/// ErrorCode is rebuilt by casting the read int, so an error value the enum does not name
		/// is kept as its raw number rather than rejected.
		/// </summary>
		private static GCBuyCashItemAnsPacket Read(GCBuyCashItemAnsPacket instance, global::ProtoBuf.ProtoReader source)
		{
			int tag;
			while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
				{
					case 1:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCBuyCashItemAnsPacket(), source);
							instance.CashItemId = source.ReadInt32();
						}
						continue;
					case 2:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCBuyCashItemAnsPacket(), source);
							instance.ErrorCode = (ContentsErrorCode)source.ReadInt32();
						}
						continue;
					case 3:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCBuyCashItemAnsPacket(), source);
							// Field 3 is decoded with BclHelpers.ReadDateTime, the counterpart of
							// WriteDateTime; changing the encoding on only one side would make the
							// other side misread the time.
							instance.ExpirePurchaseTime = global::ProtoBuf.BclHelpers.ReadDateTime(source);
						}
						continue;
					case 4:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCBuyCashItemAnsPacket(), source);
							instance.MailId = source.ReadInt64();
						}
						continue;
					case 5:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCBuyCashItemAnsPacket(), source);
							instance.PurchaseCount = source.ReadInt32();
						}
						continue;
					case 6:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCBuyCashItemAnsPacket(), source);
							instance.PurchaseGroupCount = source.ReadInt32();
						}
						continue;
					case 7:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCBuyCashItemAnsPacket(), source);
							instance.ResetFreeTime = global::ProtoBuf.BclHelpers.ReadDateTime(source);
						}
						continue;
					default:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCBuyCashItemAnsPacket(), source);
							source.SkipField();
						}
						continue;
				}
			if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCBuyCashItemAnsPacket(), source);
			return instance;
		}

		/// <summary>
		/// Writes the count-check request: Id as field 1, SequenceNumber as 64-bit field 2 and
		/// ShopType as field 3. ShopType is skipped when it equals ShopType.None rather than when
		/// it equals the enum's zero value, so the reader sees no field 3 in that case and leaves
		/// the property as it was.
		/// </summary>
		private static void Write(CGCheckCashItemCountReqPacket instance, global::ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(CGCheckCashItemCountReqPacket)) ThrowUnexpectedSubtype(typeof(CGCheckCashItemCountReqPacket), instance.GetType());
			{
				int val = instance.Id;
				if (val != 0)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
				}
			}
			{
				long val = instance.SequenceNumber;
				if (val != 0L)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
				}
			}
			{
				ShopType val = instance.ShopType;
				if (val != ShopType.None)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
				}
			}
		}

		/// <summary>
		/// Reads the count-check request; field 3 is cast straight to ShopType, so any int the peer
		/// sends becomes a ShopType value, named or not.
		/// </summary>
		private static CGCheckCashItemCountReqPacket Read(CGCheckCashItemCountReqPacket instance, global::ProtoBuf.ProtoReader source)
		{
			int tag;
			while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
				{
					case 1:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGCheckCashItemCountReqPacket(), source);
							instance.Id = source.ReadInt32();
						}
						continue;
					case 2:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGCheckCashItemCountReqPacket(), source);
							instance.SequenceNumber = source.ReadInt64();
						}
						continue;
					case 3:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGCheckCashItemCountReqPacket(), source);
							instance.ShopType = (ShopType)source.ReadInt32();
						}
						continue;
					default:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGCheckCashItemCountReqPacket(), source);
							source.SkipField();
						}
						continue;
				}
			if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGCheckCashItemCountReqPacket(), source);
			return instance;
		}

		/// <summary>
		/// Writes the count-check answer with ErrorCode as field 1, unlike the request, where Id is
		/// field 1; field numbers are per packet type and must not be copied between them.
		/// </summary>
		private static void Write(GCCheckCashItemCountAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(GCCheckCashItemCountAnsPacket)) ThrowUnexpectedSubtype(typeof(GCCheckCashItemCountAnsPacket), instance.GetType());
			{
				ContentsErrorCode val = instance.ErrorCode;
				if (val != default(ContentsErrorCode))
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
				}
			}
			{
				int val = instance.Id;
				if (val != 0)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
				}
			}
			{
				// A null order number is omitted, while an empty string is still written as a
				// zero-length field 3, so the two stay distinguishable after a round trip into a
				// new instance.
				string val = instance.MakeOrderNumber;
				if (val != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteString(val, dest);
				}
			}
			{
				ShopType val = instance.ShopType;
				if (val != ShopType.None)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
				}
			}
		}

		/// <summary>
		/// Reads the count-check answer, matching fields 1 to 4 of the writer above.
		/// </summary>
		private static GCCheckCashItemCountAnsPacket Read(GCCheckCashItemCountAnsPacket instance, global::ProtoBuf.ProtoReader source)
		{
			int tag;
			while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
				{
					case 1:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCCheckCashItemCountAnsPacket(), source);
							instance.ErrorCode = (ContentsErrorCode)source.ReadInt32();
						}
						continue;
					case 2:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCCheckCashItemCountAnsPacket(), source);
							instance.Id = source.ReadInt32();
						}
						continue;
					case 3:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCCheckCashItemCountAnsPacket(), source);
							// MakeOrderNumber is assigned only for a non-null read, so a value
							// already on a passed-in instance survives if the reader returns null.
							string val = source.ReadString();
							if (val != null) instance.MakeOrderNumber = val;
						}
						continue;
					case 4:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCCheckCashItemCountAnsPacket(), source);
							instance.ShopType = (ShopType)source.ReadInt32();
						}
						continue;
					default:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCCheckCashItemCountAnsPacket(), source);
							source.SkipField();
						}
						continue;
				}
			if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCCheckCashItemCountAnsPacket(), source);
			return instance;
		}

		/// <summary>
		/// Writes only CashItemId as field 1; a zero id gives an empty message, which the matching
		/// Read turns into a new packet with CashItemId zero.
		/// </summary>
		private static void Write(CGCashItemGameOrderNoReqPacket instance, global::ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(CGCashItemGameOrderNoReqPacket)) ThrowUnexpectedSubtype(typeof(CGCashItemGameOrderNoReqPacket), instance.GetType());
			{
				int val = instance.CashItemId;
				if (val != 0)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
				}
			}
		}

		/// <summary>
		/// Reads CashItemId from field 1 and skips any other field.
		/// </summary>
		private static CGCashItemGameOrderNoReqPacket Read(CGCashItemGameOrderNoReqPacket instance, global::ProtoBuf.ProtoReader source)
		{
			int tag;
			while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
				{
					case 1:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGCashItemGameOrderNoReqPacket(), source);
							instance.CashItemId = source.ReadInt32();
						}
						continue;
					default:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGCashItemGameOrderNoReqPacket(), source);
							source.SkipField();
						}
						continue;
				}
			if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGCashItemGameOrderNoReqPacket(), source);
			return instance;
		}

		/// <summary>
		/// Writes ErrorCode as field 1 and the order number string as field 2, each left out when
		/// at its default of zero or null.
		/// </summary>
		private static void Write(GCCashItemGameOrderNoAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(GCCashItemGameOrderNoAnsPacket)) ThrowUnexpectedSubtype(typeof(GCCashItemGameOrderNoAnsPacket), instance.GetType());
			{
				ContentsErrorCode val = instance.ErrorCode;
				if (val != default(ContentsErrorCode))
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
				}
			}
			{
				string val = instance.GameOrderNo;
				if (val != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteString(val, dest);
				}
			}
		}

		/// <summary>
		/// Reads the order-number answer; GameOrderNo keeps its earlier value when field 2 is
		/// absent or reads as null.
		/// </summary>
		private static GCCashItemGameOrderNoAnsPacket Read(GCCashItemGameOrderNoAnsPacket instance, global::ProtoBuf.ProtoReader source)
		{
			int tag;
			while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
				{
					case 1:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCCashItemGameOrderNoAnsPacket(), source);
							instance.ErrorCode = (ContentsErrorCode)source.ReadInt32();
						}
						continue;
					case 2:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCCashItemGameOrderNoAnsPacket(), source);
							string val = source.ReadString();
							if (val != null) instance.GameOrderNo = val;
						}
						continue;
					default:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCCashItemGameOrderNoAnsPacket(), source);
							source.SkipField();
						}
						continue;
				}
			if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCCashItemGameOrderNoAnsPacket(), source);
			return instance;
		}

		/// <summary>
		/// Writes the coupon request, whose only payload is couponStrId as length-delimited field
		/// 1, left out when null.
		/// </summary>
		private static void Write(CGUseCouponReqPacket instance, global::ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(CGUseCouponReqPacket)) ThrowUnexpectedSubtype(typeof(CGUseCouponReqPacket), instance.GetType());
			{
				string val = instance.couponStrId;
				if (val != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteString(val, dest);
				}
			}
		}

		/// <summary>
		/// Reads field 1 into couponStrId and skips any other field; an empty message yields a
		/// packet whose string is whatever its default constructor set.
		/// </summary>
		private static CGUseCouponReqPacket Read(CGUseCouponReqPacket instance, global::ProtoBuf.ProtoReader source)
		{
			int tag;
			while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
				{
					case 1:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGUseCouponReqPacket(), source);
							string val = source.ReadString();
							if (val != null) instance.couponStrId = val;
						}
						continue;
					default:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGUseCouponReqPacket(), source);
							source.SkipField();
						}
						continue;
				}
			if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new CGUseCouponReqPacket(), source);
			return instance;
		}

		/// <summary>
		/// The coupon answer carries only ErrorCode as field 1, so a zero error code produces a
		/// zero-length message.
		/// </summary>
		private static void Write(GCUseCouponAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(GCUseCouponAnsPacket)) ThrowUnexpectedSubtype(typeof(GCUseCouponAnsPacket), instance.GetType());
			{
				ContentsErrorCode val = instance.ErrorCode;
				if (val != default(ContentsErrorCode))
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
				}
			}
		}

		/// <summary>
		/// Reads ErrorCode back from field 1 by casting the varint to the enum.
		/// </summary>
		private static GCUseCouponAnsPacket Read(GCUseCouponAnsPacket instance, global::ProtoBuf.ProtoReader source)
		{
			int tag;
			while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
				{
					case 1:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCUseCouponAnsPacket(), source);
							instance.ErrorCode = (ContentsErrorCode)source.ReadInt32();
						}
						continue;
					default:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCUseCouponAnsPacket(), source);
							source.SkipField();
						}
						continue;
				}
			if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCUseCouponAnsPacket(), source);
			return instance;
		}

		/// <summary>
		/// Writes Count as field 1 only when non-zero; a Count of 3 becomes header byte 0x08, from
		/// field 1 shifted left three bits with varint wire type 0, followed by the varint byte
		/// 0x03.
		/// </summary>
		private static void Write(GCRecoveryApCountAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(GCRecoveryApCountAnsPacket)) ThrowUnexpectedSubtype(typeof(GCRecoveryApCountAnsPacket), instance.GetType());
			{
				int val = instance.Count;
				if (val != 0)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
				}
			}
		}

		/// <summary>
		/// Reads Count back from field 1; an empty message leaves Count at its constructed value.
		/// </summary>
		private static GCRecoveryApCountAnsPacket Read(GCRecoveryApCountAnsPacket instance, global::ProtoBuf.ProtoReader source)
		{
			int tag;
			while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
				{
					case 1:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCRecoveryApCountAnsPacket(), source);
							instance.Count = source.ReadInt32();
						}
						continue;
					default:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCRecoveryApCountAnsPacket(), source);
							source.SkipField();
						}
						continue;
				}
			if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCRecoveryApCountAnsPacket(), source);
			return instance;
		}

		/// <summary>
		/// Writes the magic-stone notice as four varint fields: ChargedMagicStone is 1, ErrorCode
		/// is 2, FreeMagicStone is 3 and TotalChargedMagicStone is 4, each left out when zero. For
		/// example, charged 100, free 0 and total 250 with no error code writes only fields 1 and
		/// 4.
		/// </summary>
		private static void Write(GCNotifyBuyMagicStoneInfoPacket instance, global::ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(GCNotifyBuyMagicStoneInfoPacket)) ThrowUnexpectedSubtype(typeof(GCNotifyBuyMagicStoneInfoPacket), instance.GetType());
			{
				int val = instance.ChargedMagicStone;
				if (val != 0)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
				}
			}
			{
				ContentsErrorCode val = instance.ErrorCode;
				if (val != default(ContentsErrorCode))
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
				}
			}
			{
				int val = instance.FreeMagicStone;
				if (val != 0)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
				}
			}
			{
				int val = instance.TotalChargedMagicStone;
				if (val != 0)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
				}
			}
		}

		/// <summary>
		/// Reads the four magic-stone fields back. Because zeros were omitted on write, a count
		/// that was zero comes back as zero only when the instance is new or already held zero.
		/// </summary>
		private static GCNotifyBuyMagicStoneInfoPacket Read(GCNotifyBuyMagicStoneInfoPacket instance, global::ProtoBuf.ProtoReader source)
		{
			int tag;
			while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
				{
					case 1:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCNotifyBuyMagicStoneInfoPacket(), source);
							instance.ChargedMagicStone = source.ReadInt32();
						}
						continue;
					case 2:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCNotifyBuyMagicStoneInfoPacket(), source);
							instance.ErrorCode = (ContentsErrorCode)source.ReadInt32();
						}
						continue;
					case 3:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCNotifyBuyMagicStoneInfoPacket(), source);
							instance.FreeMagicStone = source.ReadInt32();
						}
						continue;
					case 4:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCNotifyBuyMagicStoneInfoPacket(), source);
							instance.TotalChargedMagicStone = source.ReadInt32();
						}
						continue;
					default:
						{
							if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCNotifyBuyMagicStoneInfoPacket(), source);
							source.SkipField();
						}
						continue;
				}
			// An empty message yields a new notice with all counts at their constructed values.
			if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new GCNotifyBuyMagicStoneInfoPacket(), source);
			return instance;
		}
	}
