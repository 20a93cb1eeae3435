/*
 * Binary protobuf serializers for coin-shop and package-shop packets, written by hand against
 * protobuf-net's low-level ProtoWriter and ProtoReader API as part of the partial
 * CGPacketSerializer TypeModel. Each Write method first rejects subtypes, then emits fields in
 * ascending field-number order. Integer and enum fields whose value is zero are left out, while
 * DateTime fields are always written as nested length-delimited values through BclHelpers. Each
 * Read method loops over field headers until the reader returns zero, creates the packet on the
 * first header if the caller passed null, registers it with NoteObject, assigns each known field
 * and skips unknown ones. A packet is still created when the stream holds no fields, so Read
 * returns a non-null object whenever it returns.
 */
using global::System;
using global::ProtoBuf;
using global::ProtoBuf.Meta;

/// <summary>This class is marked as partial and can be appended to avoid being wiped in updates</summary>
public sealed partial class CGPacketSerializer : TypeModel
{
	#region Nested serializers

	/// <summary>
	/// Writes OrderNumberList as an unpacked repeated field, with one field-1 header and string per
	/// element. A null list and an empty list both produce no bytes, so the reader cannot tell the
	/// two apart.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCNotifyUncompletedPurchaseItem instance, ProtoWriter dest)
	{
		// The check requires the exact runtime type. A derived instance throws here rather than
		// being written with only the base fields this method knows about.
		if(instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCNotifyUncompletedPurchaseItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCNotifyUncompletedPurchaseItem), instance.GetType());
		if(instance.OrderNumberList != null)
		{
			foreach(global::System.String val in instance.OrderNumberList)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(val, dest);
			}
		}
	}

	/// <summary>
	/// The instance argument may already hold data, and Read merges the stream into it. It
	/// allocates a new packet only when null is passed in.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCNotifyUncompletedPurchaseItem Read(global::M2Share.Packet.CGPacket.GCNotifyUncompletedPurchaseItem instance, ProtoReader source)
	{
		int field;
		while((field = source.ReadFieldHeader()) > 0) switch(field)
			{
				case 1: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCNotifyUncompletedPurchaseItem(), source); } 
// Consecutive field-1 records are drained in one pass by TryReadFieldHeader(emfh), and each string
// is appended to the list. oldMem ends as null when the existing list was reused, and as the new
// list otherwise. Only a newly made list is assigned back to the property. For example, a null
// property and a stream of "a","b" gives a new list [a,b] that is then assigned. An existing list
// [x] is extended in place to [x,a,b] rather than replaced.
global::System.Collections.Generic.List<global::System.String> newMem = instance.OrderNumberList; global::System.Collections.Generic.List<global::System.String> oldMem = newMem; if(newMem == null) { newMem = new global::System.Collections.Generic.List<global::System.String>(); } int emfh = source.FieldNumber; do { newMem.Add(source.ReadString()); } while (source.TryReadFieldHeader(emfh)); oldMem = (object)oldMem == (object)newMem ? null : newMem; if (oldMem != null) instance.OrderNumberList = oldMem;
 // Unknown fields still force the packet to exist. SkipField then consumes the field's payload so
 // that the next ReadFieldHeader starts on a real header.
 break; default: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCNotifyUncompletedPurchaseItem(), source); } 
source.SkipField(); break;
			}
		// Reached directly when the first ReadFieldHeader returns 0, as for a zero-length body.
		// This gives an empty packet with OrderNumberList left as the constructor set it.
		if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCNotifyUncompletedPurchaseItem(), source); }
		return instance;
	}

	/// <summary>
	/// Writes fields 1 to 5 as varints and omits any that equal zero. Absent fields are not
	/// assigned by Read, so a zero still comes back as zero. For example, ClassId=0, Count=2,
	/// ProductId=7 produces only fields 2 and 3.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket instance, ProtoWriter dest)
	{
		if(instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket), instance.GetType());
		{
			global::System.Int32 val = instance.ClassId;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				// ProtoWriter.WriteInt32 writes a negative value as a sign-extended 64-bit varint.
				// A negative id therefore costs ten bytes rather than failing.
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.Count;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.ProductId;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.ProductKey;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			// SequenceNumber is the only 64-bit field in this packet. Read must decode it with
			// ReadInt64 or large values would not fit.
			global::System.Int64 val = instance.SequenceNumber;
			if (val != default(global::System.Int64))
			{
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteInt64(val, dest);
			}
		}
	}

	/// <summary>
	/// The switch matches on field number, not position, so fields may arrive in any order. If a
	/// field number repeats, the later value overwrites the earlier one.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket Read(global::M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket instance, ProtoReader source)
	{
		int field;
		while((field = source.ReadFieldHeader()) > 0) switch(field)
			{
				case 1: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket(), source); } 
instance.ClassId = source.ReadInt32();
 break;
				case 2: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket(), source); } 
instance.Count = source.ReadInt32();
 break;
				case 3: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket(), source); } 
instance.ProductId = source.ReadInt32();
 break;
				case 4: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket(), source); } 
instance.ProductKey = source.ReadInt32();
 break;
				case 5: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket(), source); } 
instance.SequenceNumber = source.ReadInt64();
 break;
				default: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket(), source); } 
source.SkipField(); break;
			}
		if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket(), source); }
		return instance;
	}

	/// <summary>
	/// Writes the twelve answer fields in ascending order. ChangeCostExpireTime, ExpirePurchaseTime
	/// and ResetFreeTime are written unconditionally, so even a default DateTime takes space on the
	/// wire. Every other field is skipped when it is zero.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket instance, ProtoWriter dest)
	{
		if(instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket), instance.GetType());
		{
			global::System.DateTime val = instance.ChangeCostExpireTime;
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			// BclHelpers writes the DateTime as a nested value under a length-delimited header,
			// which is why the header uses WireType.String rather than Variant.
			BclHelpers.WriteDateTime(val, dest);
		}
		{
			global::System.Int32 val = instance.ChangeCostPurchaseCount;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.Count;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			// The enum is compared against its zero value and sent as its underlying int. A
			// default ErrorCode is therefore never written and reads back as that same zero value.
			global::SytaVia.ContentsErrorCode val = instance.ErrorCode;
			if (val != default(global::SytaVia.ContentsErrorCode))
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)val, dest);
			}
		}
		{
			global::System.DateTime val = instance.ExpirePurchaseTime;
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			BclHelpers.WriteDateTime(val, dest);
		}
		{
			global::System.Int32 val = instance.FailIndex;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.PaymentCount;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.ProductId;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.ProductKey;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.PurchaseCount;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.PurchaseGroupCount;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.DateTime val = instance.ResetFreeTime;
			ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
			BclHelpers.WriteDateTime(val, dest);
		}
	}

	/// <summary>
	/// The case numbers must match the numbers used by the Write above. Field 1 is a DateTime here
	/// while field 3 is Count, and a mismatch would decode one field's bytes as another's.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket Read(global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket instance, ProtoReader source)
	{
		int field;
		while((field = source.ReadFieldHeader()) > 0) switch(field)
			{
				case 1: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
// ReadDateTime consumes the whole nested value that BclHelpers.WriteDateTime produced, so the loop
// resumes at the next top-level header.
instance.ChangeCostExpireTime = BclHelpers.ReadDateTime(source);
 break;
				case 2: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
instance.ChangeCostPurchaseCount = source.ReadInt32();
 break;
				case 3: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
instance.Count = source.ReadInt32();
 break;
				case 4: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
// The cast does not check the value against the enum's members. A number unknown to this side is
// kept as an undefined ContentsErrorCode value.
instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
 break;
				case 5: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
instance.ExpirePurchaseTime = BclHelpers.ReadDateTime(source);
 break;
				case 6: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
instance.FailIndex = source.ReadInt32();
 break;
				case 7: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
instance.PaymentCount = source.ReadInt32();
 break;
				case 8: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
instance.ProductId = source.ReadInt32();
 break;
				case 9: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
instance.ProductKey = source.ReadInt32();
 break;
				case 10: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
instance.PurchaseCount = source.ReadInt32();
 break;
				case 11: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
instance.PurchaseGroupCount = source.ReadInt32();
 break;
				case 12: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
instance.ResetFreeTime = BclHelpers.ReadDateTime(source);
 break;
				default: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); } 
source.SkipField(); break;
			}
		// An answer with no fields comes back with every property at its constructor value, not at
		// values decoded from the stream.
		if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket(), source); }
		return instance;
	}

	/// <summary>
	/// Shares most properties with the coin answer but numbers them 1 to 9 and has no Count,
	/// FailIndex or ProductId. Field 3 here is ErrorCode while field 3 in the coin answer is Count,
	/// so each packet must be read by its own Read.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket instance, ProtoWriter dest)
	{
		if(instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket), instance.GetType());
		{
			global::System.DateTime val = instance.ChangeCostExpireTime;
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			BclHelpers.WriteDateTime(val, dest);
		}
		{
			global::System.Int32 val = instance.ChangeCostPurchaseCount;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::SytaVia.ContentsErrorCode val = instance.ErrorCode;
			if (val != default(global::SytaVia.ContentsErrorCode))
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)val, dest);
			}
		}
		{
			global::System.DateTime val = instance.ExpirePurchaseTime;
			// ExpirePurchaseTime is always emitted, exactly like the other two DateTime fields in
			// this packet.
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			BclHelpers.WriteDateTime(val, dest);
		}
		{
			global::System.Int32 val = instance.PaymentCount;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.ProductKey;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.PurchaseCount;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.PurchaseGroupCount;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.DateTime val = instance.ResetFreeTime;
			ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
			BclHelpers.WriteDateTime(val, dest);
		}
	}

	/// <summary>
	/// Mirrors the Write above field for field. A field 10 or higher, or any number not listed,
	/// falls through to the skip branch.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket Read(global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket instance, ProtoReader source)
	{
		int field;
		while((field = source.ReadFieldHeader()) > 0) switch(field)
			{
				case 1: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket(), source); } 
instance.ChangeCostExpireTime = BclHelpers.ReadDateTime(source);
 break;
				case 2: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket(), source); } 
instance.ChangeCostPurchaseCount = source.ReadInt32();
 break;
				case 3: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket(), source); } 
instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
 break;
				case 4: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket(), source); } 
instance.ExpirePurchaseTime = BclHelpers.ReadDateTime(source);
 break;
				case 5: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket(), source); } 
instance.PaymentCount = source.ReadInt32();
 break;
				case 6: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket(), source); } 
instance.ProductKey = source.ReadInt32();
 break;
				// Fields 7 and 8 hold PurchaseCount and PurchaseGroupCount. In the coin answer
				// these two use field numbers 10 and 11.
				case 7: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket(), source); } 
instance.PurchaseCount = source.ReadInt32();
 break;
				case 8: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket(), source); } 
instance.PurchaseGroupCount = source.ReadInt32();
 break;
				case 9: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket(), source); } 
instance.ResetFreeTime = BclHelpers.ReadDateTime(source);
 break;
				default: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket(), source); } 
source.SkipField(); break;
			}
		if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCBuyPackageItemAnsPacket(), source); }
		return instance;
	}

	/// <summary>
	/// Sends ProductKey as field 1 and Step as field 2. A packet with both values zero serializes
	/// to an empty body.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket instance, ProtoWriter dest)
	{
		if(instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket), instance.GetType());
		{
			global::System.Int32 val = instance.ProductKey;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.Step;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
	}

	/// <summary>
	/// The result has ProductKey and Step at zero unless the stream carries nonzero values for
	/// them.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket Read(global::M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket instance, ProtoReader source)
	{
		int field;
		while((field = source.ReadFieldHeader()) > 0) switch(field)
			{
				case 1: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket(), source); } 
instance.ProductKey = source.ReadInt32();
 break;
				case 2: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket(), source); } 
instance.Step = source.ReadInt32();
 break;
				default: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket(), source); } 
source.SkipField(); break;
			}
		if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket(), source); }
		return instance;
	}

	/// <summary>
	/// The answer puts ErrorCode first and shifts ProductKey and Step to fields 2 and 3. Reading a
	/// request body with this Read would therefore put ProductKey into ErrorCode.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCPackageItemCondRewardAnsPacket instance, ProtoWriter dest)
	{
		if(instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCPackageItemCondRewardAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCPackageItemCondRewardAnsPacket), instance.GetType());
		{
			global::SytaVia.ContentsErrorCode val = instance.ErrorCode;
			if (val != default(global::SytaVia.ContentsErrorCode))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)val, dest);
			}
		}
		{
			global::System.Int32 val = instance.ProductKey;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			global::System.Int32 val = instance.Step;
			if (val != default(global::System.Int32))
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(val, dest);
			}
		}
	}

	/// <summary>
	/// Field 1 is cast to ContentsErrorCode without validation, and fields 2 and 3 are plain Int32
	/// reads.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCPackageItemCondRewardAnsPacket Read(global::M2Share.Packet.CGPacket.GCPackageItemCondRewardAnsPacket instance, ProtoReader source)
	{
		int field;
		while((field = source.ReadFieldHeader()) > 0) switch(field)
			{
				case 1: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCPackageItemCondRewardAnsPacket(), source); } 
instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
 break;
				case 2: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCPackageItemCondRewardAnsPacket(), source); } 
instance.ProductKey = source.ReadInt32();
 break;
				case 3: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCPackageItemCondRewardAnsPacket(), source); } 
instance.Step = source.ReadInt32();
 break;
				default: if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCPackageItemCondRewardAnsPacket(), source); } 
source.SkipField(); break;
			}
		if(instance == null) { ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCPackageItemCondRewardAnsPacket(), source); }
		return instance;
	}

	/// <summary>
	/// Performs only the exact-type check and writes no fields. Any valid instance therefore
	/// produces a zero-length body.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGRandomShopItemListReqPacket instance, ProtoWriter dest)
	{
		if(instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGRandomShopItemListReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGRandomShopItemListReqPacket), instance.GetType());
	}

	#endregion
}
