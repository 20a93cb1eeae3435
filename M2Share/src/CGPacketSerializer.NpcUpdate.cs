/*
 * Serializes NPC-related request and answer packets to and from the protobuf wire format, as one
 * part of a TypeModel subclass. Each Write first insists on the exact packet type, then emits
 * fields in ascending field-number order and leaves out values the reader can do without: a
 * SUCCESS error code, zero numbers, and null objects or collections. Each Read loops over field
 * headers until the message ends and creates the packet on the first field it sees, registering it
 * with NoteObject. Unknown fields are skipped, and an empty message still yields a fresh instance.
 * Nested NpcClassData values go through the BaseClassData overloads, and dictionary entries go
 * through the KeyValuePair overloads, each inside a sub-item token.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
		/// <summary>
		/// Reads a CGBreakLimitNpcReqPacket. Fields 1 and 2 are sets of int64 ids, and field 3 is
		/// NpcId. If the caller passes an instance whose sets are already filled, the ids read here
		/// are added to them, so this routine merges into the caller's object rather than replacing
		/// it.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket Read(global::M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket instance, ProtoBuf.ProtoReader source)
		{
			int field;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop. Fields may arrive in any order and may repeat.
			while((field = source.ReadFieldHeader()) > 0) switch(field) {
			case 1:
			{
				// The instance is created lazily, whichever field comes first. NoteObject records
				// it with the reader so later references can resolve to the same object. The same
				// block is repeated in every case so that no path can touch a null instance.
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				// The existing set is reused, so a field-1 block that appears twice accumulates
				// ids instead of discarding the first block.
				System.Collections.Generic.HashSet<long> list = instance.FeedNpcIdListInInven;
				System.Collections.Generic.HashSet<long> old = list;
				if (list == null)
				{
					list = new System.Collections.Generic.HashSet<long>();
				}
				// A non-String wire type means the unpacked form, where every id carries its own
				// header. TryReadFieldHeader only consumes the next header if it has the same
				// field number, so a run of entries is read in one pass. For example, headers for
				// field 1 with values 5, 7, 5 give the set {5, 7}, because the HashSet drops the
				// duplicate.
				if (source.WireType != ProtoBuf.WireType.String)
				{
					int num = source.FieldNumber;
					do
					{
						list.Add(source.ReadInt64());
					}
					while (source.TryReadFieldHeader(num));
				}
				else
				{
					// The String wire type means the packed form: one length-prefixed block of
					// varints. HasSubValue keeps returning true while bytes remain inside that
					// block, and EndSubItem then checks that the block was consumed exactly.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
					{
						list.Add(source.ReadInt64());
					}
					ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				// The property is only assigned when a new set was created here. When the caller's
				// set was reused, it has already been filled in place.
				if (old != list)
				{
					instance.FeedNpcIdListInInven = list;
				}
				break;
			}
			case 2:
			{
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				// Field 2 follows exactly the same packed-or-unpacked and merge rules as field 1,
				// but fills the storage set instead.
				System.Collections.Generic.HashSet<long> list = instance.FeedNpcIdListInStorage;
				System.Collections.Generic.HashSet<long> old = list;
				if (list == null)
				{
					list = new System.Collections.Generic.HashSet<long>();
				}
				if (source.WireType != ProtoBuf.WireType.String)
				{
					int num2 = source.FieldNumber;
					do
					{
						list.Add(source.ReadInt64());
					}
					while (source.TryReadFieldHeader(num2));
				}
				else
				{
					ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
					{
						list.Add(source.ReadInt64());
					}
					ProtoBuf.ProtoReader.EndSubItem(token2, source);
				}
				if (old != list)
				{
					instance.FeedNpcIdListInStorage = list;
				}
				break;
			}
			case 3:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				// A scalar field: if it appears more than once, the last value read wins.
				instance.NpcId = source.ReadInt64();
				break;
			default:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				// Fields with numbers this routine does not handle are stepped over, so newer
				// senders that add fields do not cause the read to fail.
				source.SkipField();
				break;
			}
			// Reached when the message had no fields at all. The caller still gets a non-null
			// packet with constructor defaults.
			if(instance == null)
			{
				global::M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket value;
				instance = value = new global::M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket();
				ProtoBuf.ProtoReader.NoteObject(value, source);
				instance = value;
			}
			return instance;
		}
		/// <summary>
		/// Writes GCCreateNpcAnsPacket. The exact-type check throws through ThrowUnexpectedSubtype
		/// for any subclass, since this routine would silently drop any fields a subclass adds.
		/// Only field 1, ErrorCode, exists.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCCreateNpcAnsPacket instance, ProtoBuf.ProtoWriter dest)
		{
			Type expected;
			Type actual = instance.GetType();
			if(actual != (expected = typeof(global::M2Share.Packet.CGPacket.GCCreateNpcAnsPacket))) TypeModel.ThrowUnexpectedSubtype(expected, actual);
			var errorCode = instance.ErrorCode;
			switch(errorCode) {
			// Every code except SUCCESS is written. A SUCCESS packet therefore produces an empty
			// message, and a reader that sees no field 1 leaves ErrorCode untouched.
			default:
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				// The enum goes on the wire as its int32 value in varint form. Under protobuf's
				// int32 rules a negative value takes ten bytes.
				ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, dest);
				break;
			case global::SytaVia.ContentsErrorCode.SUCCESS:
				break;
			}
		}
		private static global::M2Share.Packet.CGPacket.GCCreateNpcAnsPacket Read(global::M2Share.Packet.CGPacket.GCCreateNpcAnsPacket instance, ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader()) > 0) switch(field) {
			case 1:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCCreateNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCCreateNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				// The int read is cast straight to the enum without a range check, so any number
				// received becomes an ErrorCode value, including numbers with no named member.
				instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				break;
			default:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCCreateNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCCreateNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				source.SkipField();
				break;
			}
			if(instance == null)
			{
				global::M2Share.Packet.CGPacket.GCCreateNpcAnsPacket value;
				instance = value = new global::M2Share.Packet.CGPacket.GCCreateNpcAnsPacket();
				ProtoBuf.ProtoReader.NoteObject(value, source);
				instance = value;
			}
			return instance;
		}
		/// <summary>
		/// Writes GCUpdateNpcAnsPacket, whose only field is NpcClassData as field 1. A null
		/// NpcClassData writes nothing.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCUpdateNpcAnsPacket instance, ProtoBuf.ProtoWriter dest)
		{
			Type expected;
			Type actual = instance.GetType();
			if(actual != (expected = typeof(global::M2Share.Packet.CGPacket.GCUpdateNpcAnsPacket))) TypeModel.ThrowUnexpectedSubtype(expected, actual);
			global::SytaVia.NpcClassData npcClassData = instance.NpcClassData;
			if(npcClassData != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				// StartSubItem opens a length-prefixed block and EndSubItem closes it with the
				// final length. Every StartSubItem must be matched by its EndSubItem on the same
				// writer, in order. The cast picks the BaseClassData overload to write the nested
				// object.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(npcClassData, dest);
				Write((global::SytaVia.BaseClassData)npcClassData, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		private static global::M2Share.Packet.CGPacket.GCUpdateNpcAnsPacket Read(global::M2Share.Packet.CGPacket.GCUpdateNpcAnsPacket instance, ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader()) > 0) switch(field) {
			case 1:
			{
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCUpdateNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCUpdateNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				// The current NpcClassData, possibly null, is handed to the BaseClassData reader
				// so existing data is merged into rather than replaced. The cast back to
				// NpcClassData throws InvalidCastException if that reader returns some other
				// BaseClassData type.
				global::SytaVia.NpcClassData old = instance.NpcClassData;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				global::SytaVia.NpcClassData read = (global::SytaVia.NpcClassData)Read((global::SytaVia.BaseClassData)old, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				// NpcClassData is only assigned when the nested read produced an object, so a null
				// result leaves the property as it was.
				if (read != null)
				{
					instance.NpcClassData = read;
				}
				break;
			}
			default:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCUpdateNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCUpdateNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				source.SkipField();
				break;
			}
			if(instance == null)
			{
				global::M2Share.Packet.CGPacket.GCUpdateNpcAnsPacket value;
				instance = value = new global::M2Share.Packet.CGPacket.GCUpdateNpcAnsPacket();
				ProtoBuf.ProtoReader.NoteObject(value, source);
				instance = value;
			}
			return instance;
		}
		/// <summary>
		/// Writes GCDevelopNpcAnsPacket using the same ErrorCode-only layout as
		/// GCCreateNpcAnsPacket: field 1, omitted on SUCCESS.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCDevelopNpcAnsPacket instance, ProtoBuf.ProtoWriter dest)
		{
			Type expected;
			Type actual = instance.GetType();
			if(actual != (expected = typeof(global::M2Share.Packet.CGPacket.GCDevelopNpcAnsPacket))) TypeModel.ThrowUnexpectedSubtype(expected, actual);
			var errorCode = instance.ErrorCode;
			switch(errorCode) {
			default:
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, dest);
				break;
			case global::SytaVia.ContentsErrorCode.SUCCESS:
				break;
			}
		}
		/// <summary>
		/// Reads the matching layout. ErrorCode keeps its constructor value when field 1 is absent.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCDevelopNpcAnsPacket Read(global::M2Share.Packet.CGPacket.GCDevelopNpcAnsPacket instance, ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader()) > 0) switch(field) {
			case 1:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCDevelopNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCDevelopNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				break;
			default:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCDevelopNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCDevelopNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				source.SkipField();
				break;
			}
			if(instance == null)
			{
				global::M2Share.Packet.CGPacket.GCDevelopNpcAnsPacket value;
				instance = value = new global::M2Share.Packet.CGPacket.GCDevelopNpcAnsPacket();
				ProtoBuf.ProtoReader.NoteObject(value, source);
				instance = value;
			}
			return instance;
		}
		/// <summary>
		/// Writes GCPromotionNpcAnsPacket: ErrorCode as field 1, omitted on SUCCESS, then
		/// NpcClassData as a nested field 2 when not null. The two fields are independent, so an
		/// error answer can still carry class data.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket instance, ProtoBuf.ProtoWriter dest)
		{
			Type expected;
			Type actual = instance.GetType();
			if(actual != (expected = typeof(global::M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket))) TypeModel.ThrowUnexpectedSubtype(expected, actual);
			var errorCode = instance.ErrorCode;
			switch(errorCode) {
			default:
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, dest);
				break;
			case global::SytaVia.ContentsErrorCode.SUCCESS:
				break;
			}
			global::SytaVia.NpcClassData npcClassData = instance.NpcClassData;
			if(npcClassData != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(npcClassData, dest);
				Write((global::SytaVia.BaseClassData)npcClassData, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		/// <summary>
		/// Reads both fields of GCPromotionNpcAnsPacket. Field 2 merges into any existing
		/// NpcClassData in the same way as the update packet does.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket Read(global::M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket instance, ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader()) > 0) switch(field) {
			case 1:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				break;
			case 2:
			{
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				global::SytaVia.NpcClassData old = instance.NpcClassData;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				global::SytaVia.NpcClassData read = (global::SytaVia.NpcClassData)Read((global::SytaVia.BaseClassData)old, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (read != null)
				{
					instance.NpcClassData = read;
				}
				break;
			}
			default:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				source.SkipField();
				break;
			}
			if(instance == null)
			{
				global::M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket value;
				instance = value = new global::M2Share.Packet.CGPacket.GCPromotionNpcAnsPacket();
				ProtoBuf.ProtoReader.NoteObject(value, source);
				instance = value;
			}
			return instance;
		}
		/// <summary>
		/// Writes GCRetireNpcAnsPacket: ErrorCode as field 1, then each RetireItemMap entry as its
		/// own field-2 sub-message.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCRetireNpcAnsPacket instance, ProtoBuf.ProtoWriter dest)
		{
			Type expected;
			Type actual = instance.GetType();
			if(actual != (expected = typeof(global::M2Share.Packet.CGPacket.GCRetireNpcAnsPacket))) TypeModel.ThrowUnexpectedSubtype(expected, actual);
			var errorCode = instance.ErrorCode;
			switch(errorCode) {
			default:
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, dest);
				break;
			case global::SytaVia.ContentsErrorCode.SUCCESS:
				break;
			}
			System.Collections.Generic.Dictionary<int, int> retireItemMap = instance.RetireItemMap;
			if(retireItemMap != null)
			{
				// Every key/value pair becomes a separate length-prefixed entry written by the
				// KeyValuePair overload. Entry order follows the dictionary's enumeration order,
				// which the map type does not promise to keep stable.
				foreach(var value in retireItemMap)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					// Null is passed as the object because a KeyValuePair is a value type with no
					// identity to track.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(value, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		/// <summary>
		/// Reads GCRetireNpcAnsPacket. Map entries are added into any dictionary the instance
		/// already holds.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCRetireNpcAnsPacket Read(global::M2Share.Packet.CGPacket.GCRetireNpcAnsPacket instance, ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader()) > 0) switch(field) {
			case 1:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRetireNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCRetireNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				break;
			case 2:
			{
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRetireNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCRetireNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				System.Collections.Generic.Dictionary<int, int> map = instance.RetireItemMap;
				System.Collections.Generic.Dictionary<int, int> old = map;
				if (map == null)
				{
					map = new System.Collections.Generic.Dictionary<int, int>();
				}
				// Consecutive field-2 headers are read in one pass, one sub-message per entry. A
				// field-2 run that appears again later in the message goes back through this case
				// and adds to the same map.
				int num3 = source.FieldNumber;
				do
				{
					// Each entry starts from a default (0, 0) pair, so a part of the pair missing
					// from the sub-message stays 0.
					KeyValuePair<int, int> item = default(KeyValuePair<int, int>);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					KeyValuePair<int, int> item2 = Read(item, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<int, int>>)map).Add(item2);
				}
				while (source.TryReadFieldHeader(num3));
				// As with the sets above, the property is only reassigned when this call had to
				// create the dictionary.
				if (old != map)
				{
					instance.RetireItemMap = map;
				}
				break;
			}
			default:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCRetireNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCRetireNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				source.SkipField();
				break;
			}
			if(instance == null)
			{
				global::M2Share.Packet.CGPacket.GCRetireNpcAnsPacket value;
				instance = value = new global::M2Share.Packet.CGPacket.GCRetireNpcAnsPacket();
				ProtoBuf.ProtoReader.NoteObject(value, source);
				instance = value;
			}
			return instance;
		}
		/// <summary>
		/// Writes GCSellNpcAnsPacket: ErrorCode as field 1, omitted on SUCCESS, and SellPrice as
		/// field 2, omitted when it is 0.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCSellNpcAnsPacket instance, ProtoBuf.ProtoWriter dest)
		{
			Type expected;
			Type actual = instance.GetType();
			if(actual != (expected = typeof(global::M2Share.Packet.CGPacket.GCSellNpcAnsPacket))) TypeModel.ThrowUnexpectedSubtype(expected, actual);
			var errorCode = instance.ErrorCode;
			switch(errorCode) {
			default:
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, dest);
				break;
			case global::SytaVia.ContentsErrorCode.SUCCESS:
				break;
			}
			var sellPrice = instance.SellPrice;
			switch(sellPrice) {
			default:
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(sellPrice, dest);
				break;
			case 0:
				break;
			}
		}
		/// <summary>
		/// Reads both fields of GCSellNpcAnsPacket. A missing SellPrice leaves the constructor
		/// value, which only matches the sender when that value is 0.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCSellNpcAnsPacket Read(global::M2Share.Packet.CGPacket.GCSellNpcAnsPacket instance, ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader()) > 0) switch(field) {
			case 1:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCSellNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCSellNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				break;
			case 2:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCSellNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCSellNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				instance.SellPrice = source.ReadInt32();
				break;
			default:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCSellNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCSellNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				source.SkipField();
				break;
			}
			if(instance == null)
			{
				global::M2Share.Packet.CGPacket.GCSellNpcAnsPacket value;
				instance = value = new global::M2Share.Packet.CGPacket.GCSellNpcAnsPacket();
				ProtoBuf.ProtoReader.NoteObject(value, source);
				instance = value;
			}
			return instance;
		}
		/// <summary>
		/// Writes GCBreakLimitNpcAnsPacket with the same layout as the promotion answer: ErrorCode
		/// as field 1 and nested NpcClassData as field 2.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCBreakLimitNpcAnsPacket instance, ProtoBuf.ProtoWriter dest)
		{
			Type expected;
			Type actual = instance.GetType();
			if(actual != (expected = typeof(global::M2Share.Packet.CGPacket.GCBreakLimitNpcAnsPacket))) TypeModel.ThrowUnexpectedSubtype(expected, actual);
			var errorCode = instance.ErrorCode;
			switch(errorCode) {
			default:
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, dest);
				break;
			case global::SytaVia.ContentsErrorCode.SUCCESS:
				break;
			}
			global::SytaVia.NpcClassData npcClassData = instance.NpcClassData;
			if(npcClassData != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(npcClassData, dest);
				Write((global::SytaVia.BaseClassData)npcClassData, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		/// <summary>
		/// Reads the break-limit answer. Field 2 merges into any existing NpcClassData and is only
		/// assigned when non-null.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCBreakLimitNpcAnsPacket Read(global::M2Share.Packet.CGPacket.GCBreakLimitNpcAnsPacket instance, ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader()) > 0) switch(field) {
			case 1:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCBreakLimitNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCBreakLimitNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
				break;
			case 2:
			{
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCBreakLimitNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCBreakLimitNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				global::SytaVia.NpcClassData old = instance.NpcClassData;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				global::SytaVia.NpcClassData read = (global::SytaVia.NpcClassData)Read((global::SytaVia.BaseClassData)old, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (read != null)
				{
					instance.NpcClassData = read;
				}
				break;
			}
			default:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCBreakLimitNpcAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCBreakLimitNpcAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				source.SkipField();
				break;
			}
			if(instance == null)
			{
				global::M2Share.Packet.CGPacket.GCBreakLimitNpcAnsPacket value;
				instance = value = new global::M2Share.Packet.CGPacket.GCBreakLimitNpcAnsPacket();
				ProtoBuf.ProtoReader.NoteObject(value, source);
				instance = value;
			}
			return instance;
		}
		/// <summary>
		/// Writes GCNpcLevelUpAnsPacket as three scalars: Exp as an int32 in field 1, Level as an
		/// int16 in field 2, and NpcId as an int64 in field 3. Each one is omitted when it is 0.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket instance, ProtoBuf.ProtoWriter dest)
		{
			Type expected;
			Type actual = instance.GetType();
			if(actual != (expected = typeof(global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket))) TypeModel.ThrowUnexpectedSubtype(expected, actual);
			var exp = instance.Exp;
			switch(exp) {
			default:
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(exp, dest);
				break;
			case 0:
				break;
			}
			var level = instance.Level;
			switch(level) {
			default:
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				// Level is a 16-bit value but travels as an ordinary varint. The reader must
				// therefore use ReadInt16 for field 2 so the width matches.
				ProtoBuf.ProtoWriter.WriteInt16(level, dest);
				break;
			case 0:
				break;
			}
			var npcId = instance.NpcId;
			switch(npcId) {
			default:
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt64(npcId, dest);
				break;
			case 0:
				break;
			}
		}
		/// <summary>
		/// Reads the three level-up scalars. Any of them can be missing, in which case it keeps its
		/// constructor value.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket Read(global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket instance, ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader()) > 0) switch(field) {
			case 1:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				instance.Exp = source.ReadInt32();
				break;
			case 2:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				instance.Level = source.ReadInt16();
				break;
			case 3:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				instance.NpcId = source.ReadInt64();
				break;
			default:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				source.SkipField();
				break;
			}
			if(instance == null)
			{
				global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket value;
				instance = value = new global::M2Share.Packet.CGPacket.GCNpcLevelUpAnsPacket();
				ProtoBuf.ProtoReader.NoteObject(value, source);
				instance = value;
			}
			return instance;
		}
		/// <summary>
		/// Writes CGSetLandNpcReqPacket: LandIndex as field 1, omitted when 0, and NpcSlot as
		/// repeated field 2.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.CGSetLandNpcReqPacket instance, ProtoBuf.ProtoWriter dest)
		{
			Type expected;
			Type actual = instance.GetType();
			if(actual != (expected = typeof(global::M2Share.Packet.CGPacket.CGSetLandNpcReqPacket))) TypeModel.ThrowUnexpectedSubtype(expected, actual);
			var landIndex = instance.LandIndex;
			switch(landIndex) {
			default:
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(landIndex, dest);
				break;
			case 0:
				break;
			}
			long[] npcSlot = instance.NpcSlot;
			if(npcSlot != null)
			{
				// NpcSlot is written unpacked, with one header per element. Zero elements are
				// still written, unlike the scalar fields, so slot positions are kept. An empty
				// array writes nothing, exactly as a null one does.
				foreach(var value in npcSlot)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
					ProtoBuf.ProtoWriter.WriteInt64(value, dest);
				}
			}
		}
		/// <summary>
		/// Reads CGSetLandNpcReqPacket. Field 2 accepts both the packed and the unpacked form and
		/// appends to any array the instance already holds.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.CGSetLandNpcReqPacket Read(global::M2Share.Packet.CGPacket.CGSetLandNpcReqPacket instance, ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader()) > 0) switch(field) {
			case 1:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.CGSetLandNpcReqPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.CGSetLandNpcReqPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				instance.LandIndex = source.ReadInt32();
				break;
			case 2:
			{
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.CGSetLandNpcReqPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.CGSetLandNpcReqPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				// Values are first gathered into a temporary list because arrays cannot grow. The
				// list is then merged with the existing array.
				long[] old = instance.NpcSlot;
				List<long> list = new List<long>();
				if (source.WireType != ProtoBuf.WireType.String)
				{
					int num4 = source.FieldNumber;
					do
					{
						list.Add(source.ReadInt64());
					}
					while (source.TryReadFieldHeader(num4));
				}
				else
				{
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
					{
						list.Add(source.ReadInt64());
					}
					ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				// A null existing array counts as length 0, so nothing is copied from it.
				int oldLength = old == null ? 0 : old.Length;
				long[] merged = new long[oldLength + list.Count];
				if (oldLength != 0)
				{
					old.CopyTo(merged, 0);
				}
				// New values go after the old ones. For example, an old array [10, 20] and values
				// read [30] give [10, 20, 30], stored in a newly allocated array.
				list.CopyTo(merged, oldLength);
				// The property is always assigned. Even an empty packed block with a null old
				// array leaves NpcSlot as an empty array rather than null.
				instance.NpcSlot = merged;
				break;
			}
			default:
				if(instance == null)
				{
					global::M2Share.Packet.CGPacket.CGSetLandNpcReqPacket value;
					instance = value = new global::M2Share.Packet.CGPacket.CGSetLandNpcReqPacket();
					ProtoBuf.ProtoReader.NoteObject(value, source);
					instance = value;
				}
				source.SkipField();
				break;
			}
			if(instance == null)
			{
				global::M2Share.Packet.CGPacket.CGSetLandNpcReqPacket value;
				instance = value = new global::M2Share.Packet.CGPacket.CGSetLandNpcReqPacket();
				ProtoBuf.ProtoReader.NoteObject(value, source);
				instance = value;
			}
			return instance;
		}
}
