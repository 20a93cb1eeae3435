/*
 * Serializes and deserializes the equip, unequip, equip-list and multi-cube packets with
 * protobuf-net. Each Write first rejects subclasses of its exact packet type. It then emits only
 * fields that are nonzero or non-null, in ascending field-number order. Each Read loops over field
 * headers and switches on the field number. It creates the target object only when it needs one,
 * registering it with NoteObject before assigning members, and skips unknown fields. List fields
 * go out as repeated length-delimited sub-items, one per element. On read, those sub-items are
 * appended to whatever list the target already holds. Nothing is shared between calls except the
 * ProtoReader or ProtoWriter passed in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SytaVia;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;

#pragma warning disable CS1591, CS0612, NX1713, CS3021

public sealed partial class CGPacketSerializer : TypeModel
	{
		/// <summary>
		/// Fills a CGEquipItemReqPacket from the stream: field 1 is EquipOwner (int64), 2 is
		/// EquipSlot (byte), 3 is ItemId (int64) and 4 is Type (enum sent as int32). A non-null
		/// value is merged into, so members whose fields are absent from the stream keep their
		/// current values.
		/// </summary>
		private static M2Share.Packet.CGPacket.CGEquipItemReqPacket Read(M2Share.Packet.CGPacket.CGEquipItemReqPacket value, ProtoReader source)
		{
			int num;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop; real field numbers are always positive.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					// The instance is created only when the first field arrives, and NoteObject
					// registers it with the reader before any member is set. Every branch repeats
					// this, so whichever field comes first triggers the creation.
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGEquipItemReqPacket obj = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGEquipItemReqPacket());
						ProtoReader.NoteObject(obj, source);
						value = obj;
					}
					long num2 = source.ReadInt64();
					value.EquipOwner = num2;
					break;
				}
				case 2:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGEquipItemReqPacket obj2 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGEquipItemReqPacket());
						ProtoReader.NoteObject(obj2, source);
						value = obj2;
					}
					// The varint for field 2 is read straight into a byte-sized member.
					byte b = source.ReadByte();
					value.EquipSlot = b;
					break;
				}
				case 3:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGEquipItemReqPacket obj3 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGEquipItemReqPacket());
						ProtoReader.NoteObject(obj3, source);
						value = obj3;
					}
					long num2 = source.ReadInt64();
					value.ItemId = num2;
					break;
				}
				case 4:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGEquipItemReqPacket obj4 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGEquipItemReqPacket());
						ProtoReader.NoteObject(obj4, source);
						value = obj4;
					}
					// Casting the int32 to EquipOwnerType does not check the value, so numbers
					// with no named enum member are stored as they are.
					global::SytaVia.EquipOwnerType type = (EquipOwnerType)source.ReadInt32();
					value.Type = type;
					break;
				}
				// Unknown field numbers are skipped using the wire type from their header, so a
				// message with extra fields still parses; those fields are dropped.
				default:
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGEquipItemReqPacket obj5 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGEquipItemReqPacket());
						ProtoReader.NoteObject(obj5, source);
						value = obj5;
					}
					source.SkipField();
					break;
				}
			}
			// When the stream holds no fields and value was null, a new registered instance is
			// still returned, so a null argument never produces a null result.
			if (value == null)
			{
				global::M2Share.Packet.CGPacket.CGEquipItemReqPacket obj6 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGEquipItemReqPacket());
				ProtoReader.NoteObject(obj6, source);
				value = obj6;
			}
			return value;
		}

		/// <summary>
		/// Writes a GCEquipItemAnsPacket. The exact-type check throws for any subclass, because a
		/// subclass's extra members would otherwise be silently lost.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCEquipItemAnsPacket value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(global::M2Share.Packet.CGPacket.GCEquipItemAnsPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCEquipItemAnsPacket), ((object)value).GetType());
			}
			SytaVia.ContentsErrorCode errorCode = value.ErrorCode;
			// Zero is the protobuf default, so it is not sent: an ErrorCode of 0 produces an empty
			// message. On read, ErrorCode then keeps whatever the target instance already holds.
			if (errorCode != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)errorCode, dest);
			}
		}

		/// <summary>
		/// Reads a GCEquipItemAnsPacket. With only field 1 known, an if/continue replaces the
		/// switch; any other field number falls through to SkipField.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCEquipItemAnsPacket Read(M2Share.Packet.CGPacket.GCEquipItemAnsPacket value, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCEquipItemAnsPacket obj = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCEquipItemAnsPacket());
						ProtoReader.NoteObject(obj, source);
						value = obj;
					}
					global::SytaVia.ContentsErrorCode errorCode = (ContentsErrorCode)source.ReadInt32();
					value.ErrorCode = errorCode;
					continue;
				}
				if (value == null)
				{
					global::M2Share.Packet.CGPacket.GCEquipItemAnsPacket obj2 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCEquipItemAnsPacket());
					ProtoReader.NoteObject(obj2, source);
					value = obj2;
				}
				source.SkipField();
			}
			if (value == null)
			{
				global::M2Share.Packet.CGPacket.GCEquipItemAnsPacket obj3 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCEquipItemAnsPacket());
				ProtoReader.NoteObject(obj3, source);
				value = obj3;
			}
			return value;
		}

		/// <summary>
		/// Writes a CGEquipItemListReqPacket: field 1 is EquipList, 2 is EquipOwner (int64), 3 is
		/// Type (int32 enum) and 4 is UnEquipList.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.CGEquipItemListReqPacket value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket), ((object)value).GetType());
			}
			// A null list writes nothing, and so does an empty one; on the wire the two cases
			// cannot be told apart.
			List<KeyValuePair<long, byte>> equipList = value.EquipList;
			if (equipList != null)
			{
				List<KeyValuePair<long, byte>> list = equipList;
				foreach (KeyValuePair<long, byte> item in list)
				{
					// Each pair is its own length-delimited sub-message under a repeated field 1
					// header, not a packed array; the pair itself is written by the
					// KeyValuePair<long, byte> overload.
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					// The token from StartSubItem must go back to EndSubItem so the writer can
					// complete the length prefix; every start must be matched, in nesting order.
					SubItemToken token = ProtoWriter.StartSubItem(null, dest);
					Write(item, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			// Field 2 sits between the two lists because fields are emitted by number, not in the
			// order the lists relate to each other.
			long equipOwner = value.EquipOwner;
			if (equipOwner != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt64(equipOwner, dest);
			}
			global::SytaVia.EquipOwnerType type = value.Type;
			if (type != 0)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)type, dest);
			}
			List<KeyValuePair<long, byte>> unEquipList = value.UnEquipList;
			if (unEquipList != null)
			{
				List<KeyValuePair<long, byte>> list2 = unEquipList;
				foreach (KeyValuePair<long, byte> item2 in list2)
				{
					// UnEquipList uses the same repeated sub-message layout as EquipList, under
					// field number 4.
					ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
					SubItemToken token2 = ProtoWriter.StartSubItem(null, dest);
					Write(item2, dest);
					ProtoWriter.EndSubItem(token2, dest);
				}
			}
		}

		/// <summary>
		/// Reads a CGEquipItemListReqPacket using the same field numbers as the matching Write.
		/// </summary>
		private static M2Share.Packet.CGPacket.CGEquipItemListReqPacket Read(M2Share.Packet.CGPacket.CGEquipItemListReqPacket value, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket obj = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket());
						ProtoReader.NoteObject(obj, source);
						value = obj;
					}
					List<KeyValuePair<long, byte>> equipList = value.EquipList;
					// An existing list is reused and appended to, so reading into a populated
					// instance merges: 2 pairs already present plus 3 on the wire gives 5.
					List<KeyValuePair<long, byte>> list = ((equipList == null) ? new List<KeyValuePair<long, byte>>() : equipList);
					// The current field number is saved so TryReadFieldHeader keeps consuming
					// headers while they repeat it. It stops at the first different header without
					// consuming it, leaving that header for the outer loop.
					int fieldNumber = source.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						// Each pair starts from default(KeyValuePair<long, byte>), which is (0,
						// 0), so a key or value missing from the sub-message stays 0.
						KeyValuePair<long, byte> item = Read(default(KeyValuePair<long, byte>), source);
						ProtoReader.EndSubItem(token, source);
						list.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					// The property is set only when a new list was created; an existing list was
					// filled in place and needs no assignment.
					if (equipList != list)
					{
						value.EquipList = list;
					}
					break;
				}
				case 2:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket obj3 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket());
						ProtoReader.NoteObject(obj3, source);
						value = obj3;
					}
					long num2 = source.ReadInt64();
					value.EquipOwner = num2;
					break;
				}
				case 3:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket obj4 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket());
						ProtoReader.NoteObject(obj4, source);
						value = obj4;
					}
					global::SytaVia.EquipOwnerType type = (EquipOwnerType)source.ReadInt32();
					value.Type = type;
					break;
				}
				case 4:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket obj5 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket());
						ProtoReader.NoteObject(obj5, source);
						value = obj5;
					}
					List<KeyValuePair<long, byte>> unEquipList = value.UnEquipList;
					// Same append-or-create handling as case 1. If field 4 elements are
					// interleaved with other fields, this case runs again and keeps appending to
					// the same list.
					List<KeyValuePair<long, byte>> list = ((unEquipList == null) ? new List<KeyValuePair<long, byte>>() : unEquipList);
					int fieldNumber = source.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						KeyValuePair<long, byte> item = Read(default(KeyValuePair<long, byte>), source);
						ProtoReader.EndSubItem(token, source);
						list.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					if (unEquipList != list)
					{
						value.UnEquipList = list;
					}
					break;
				}
				default:
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket obj7 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket());
						ProtoReader.NoteObject(obj7, source);
						value = obj7;
					}
					source.SkipField();
					break;
				}
			}
			if (value == null)
			{
				global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket obj8 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGEquipItemListReqPacket());
				ProtoReader.NoteObject(obj8, source);
				value = obj8;
			}
			return value;
		}

		/// <summary>
		/// Writes a GCEquipItemListAnsPacket as three error-code and error-index pairs in fields 1
		/// to 6, each left out when zero. For example, EquipErrorCode 5 with EquipErrorIndex 0
		/// sends only field 1, so on the reading side an index of 0 and an absent index look the
		/// same.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCEquipItemListAnsPacket value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket), ((object)value).GetType());
			}
			SytaVia.ContentsErrorCode equipErrorCode = value.EquipErrorCode;
			if (equipErrorCode != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)equipErrorCode, dest);
			}
			int equipErrorIndex = value.EquipErrorIndex;
			if (equipErrorIndex != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				// Under protobuf varint encoding a negative int32 is sign-extended to 64 bits, so
				// an index of -1 takes ten bytes, while 3 takes one.
				ProtoWriter.WriteInt32(equipErrorIndex, dest);
			}
			SytaVia.ContentsErrorCode errorCode = value.ErrorCode;
			if (errorCode != 0)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)errorCode, dest);
			}
			int errorIndex = value.ErrorIndex;
			if (errorIndex != 0)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteInt32(errorIndex, dest);
			}
			SytaVia.ContentsErrorCode unEquipErrorCode = value.UnEquipErrorCode;
			if (unEquipErrorCode != 0)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)unEquipErrorCode, dest);
			}
			int unEquipErrorIndex = value.UnEquipErrorIndex;
			if (unEquipErrorIndex != 0)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt32(unEquipErrorIndex, dest);
			}
		}

		/// <summary>
		/// Reads a GCEquipItemListAnsPacket. Fields 1, 3 and 5 are cast to ContentsErrorCode
		/// without checking the value; fields 2, 4 and 6 are plain int32.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCEquipItemListAnsPacket Read(M2Share.Packet.CGPacket.GCEquipItemListAnsPacket value, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket obj = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket());
						ProtoReader.NoteObject(obj, source);
						value = obj;
					}
					global::SytaVia.ContentsErrorCode equipErrorCode = (ContentsErrorCode)source.ReadInt32();
					value.EquipErrorCode = equipErrorCode;
					break;
				}
				case 2:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket obj2 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket());
						ProtoReader.NoteObject(obj2, source);
						value = obj2;
					}
					int equipErrorIndex = source.ReadInt32();
					value.EquipErrorIndex = equipErrorIndex;
					break;
				}
				case 3:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket obj3 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket());
						ProtoReader.NoteObject(obj3, source);
						value = obj3;
					}
					global::SytaVia.ContentsErrorCode errorCode = (ContentsErrorCode)source.ReadInt32();
					value.ErrorCode = errorCode;
					break;
				}
				case 4:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket obj4 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket());
						ProtoReader.NoteObject(obj4, source);
						value = obj4;
					}
					int errorIndex = source.ReadInt32();
					value.ErrorIndex = errorIndex;
					break;
				}
				case 5:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket obj5 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket());
						ProtoReader.NoteObject(obj5, source);
						value = obj5;
					}
					global::SytaVia.ContentsErrorCode unEquipErrorCode = (ContentsErrorCode)source.ReadInt32();
					value.UnEquipErrorCode = unEquipErrorCode;
					break;
				}
				case 6:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket obj6 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket());
						ProtoReader.NoteObject(obj6, source);
						value = obj6;
					}
					int unEquipErrorIndex = source.ReadInt32();
					value.UnEquipErrorIndex = unEquipErrorIndex;
					break;
				}
				default:
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket obj7 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket());
						ProtoReader.NoteObject(obj7, source);
						value = obj7;
					}
					source.SkipField();
					break;
				}
			}
			if (value == null)
			{
				global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket obj8 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCEquipItemListAnsPacket());
				ProtoReader.NoteObject(obj8, source);
				value = obj8;
			}
			return value;
		}

		/// <summary>
		/// Writes a CGUnequipItemReqPacket: field 1 is ClassEquipSlot (byte), 2 is EquipOwner
		/// (int64) and 3 is Type. Field numbers belong to each message, so EquipOwner is field 2
		/// here but field 1 in CGEquipItemReqPacket.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.CGUnequipItemReqPacket value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(global::M2Share.Packet.CGPacket.CGUnequipItemReqPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGUnequipItemReqPacket), ((object)value).GetType());
			}
			byte classEquipSlot = value.ClassEquipSlot;
			if (classEquipSlot != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				// The byte goes out as a one-field varint; values up to 127 take one byte and 128
				// to 255 take two.
				ProtoWriter.WriteByte(classEquipSlot, dest);
			}
			long equipOwner = value.EquipOwner;
			if (equipOwner != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt64(equipOwner, dest);
			}
			global::SytaVia.EquipOwnerType type = value.Type;
			if (type != 0)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)type, dest);
			}
		}

		/// <summary>
		/// Reads a CGUnequipItemReqPacket with the field numbers used by the matching Write; absent
		/// fields leave the target's members untouched.
		/// </summary>
		private static M2Share.Packet.CGPacket.CGUnequipItemReqPacket Read(M2Share.Packet.CGPacket.CGUnequipItemReqPacket value, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGUnequipItemReqPacket obj = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGUnequipItemReqPacket());
						ProtoReader.NoteObject(obj, source);
						value = obj;
					}
					byte classEquipSlot = source.ReadByte();
					value.ClassEquipSlot = classEquipSlot;
					break;
				}
				case 2:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGUnequipItemReqPacket obj2 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGUnequipItemReqPacket());
						ProtoReader.NoteObject(obj2, source);
						value = obj2;
					}
					long num2 = source.ReadInt64();
					value.EquipOwner = num2;
					break;
				}
				case 3:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGUnequipItemReqPacket obj3 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGUnequipItemReqPacket());
						ProtoReader.NoteObject(obj3, source);
						value = obj3;
					}
					global::SytaVia.EquipOwnerType type = (EquipOwnerType)source.ReadInt32();
					value.Type = type;
					break;
				}
				default:
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGUnequipItemReqPacket obj4 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGUnequipItemReqPacket());
						ProtoReader.NoteObject(obj4, source);
						value = obj4;
					}
					source.SkipField();
					break;
				}
			}
			if (value == null)
			{
				global::M2Share.Packet.CGPacket.CGUnequipItemReqPacket obj5 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGUnequipItemReqPacket());
				ProtoReader.NoteObject(obj5, source);
				value = obj5;
			}
			return value;
		}

		/// <summary>
		/// Writes a GCUnequipItemAnsPacket: only ErrorCode as field 1, left out when it is zero.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCUnequipItemAnsPacket value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(global::M2Share.Packet.CGPacket.GCUnequipItemAnsPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCUnequipItemAnsPacket), ((object)value).GetType());
			}
			SytaVia.ContentsErrorCode errorCode = value.ErrorCode;
			if (errorCode != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)errorCode, dest);
			}
		}

		/// <summary>
		/// Reads a GCUnequipItemAnsPacket with the same single-field if/continue layout used for
		/// GCEquipItemAnsPacket.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCUnequipItemAnsPacket Read(M2Share.Packet.CGPacket.GCUnequipItemAnsPacket value, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCUnequipItemAnsPacket obj = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCUnequipItemAnsPacket());
						ProtoReader.NoteObject(obj, source);
						value = obj;
					}
					global::SytaVia.ContentsErrorCode errorCode = (ContentsErrorCode)source.ReadInt32();
					value.ErrorCode = errorCode;
					continue;
				}
				if (value == null)
				{
					global::M2Share.Packet.CGPacket.GCUnequipItemAnsPacket obj2 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCUnequipItemAnsPacket());
					ProtoReader.NoteObject(obj2, source);
					value = obj2;
				}
				source.SkipField();
			}
			if (value == null)
			{
				global::M2Share.Packet.CGPacket.GCUnequipItemAnsPacket obj3 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCUnequipItemAnsPacket());
				ProtoReader.NoteObject(obj3, source);
				value = obj3;
			}
			return value;
		}

		/// <summary>
		/// Writes a CGUseManyCubeItemReqPacket: Count, ItemTableId and SelectIndex as int32 fields
		/// 1 to 3. A SelectIndex of 0 is not sent, so it reads back as whatever the target already
		/// holds.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(global::M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket), ((object)value).GetType());
			}
			int count = value.Count;
			if (count != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(count, dest);
			}
			int itemTableId = value.ItemTableId;
			if (itemTableId != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32(itemTableId, dest);
			}
			int selectIndex = value.SelectIndex;
			if (selectIndex != 0)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(selectIndex, dest);
			}
		}

		/// <summary>
		/// Reads a CGUseManyCubeItemReqPacket; each of the three int32 fields is assigned directly,
		/// with no range check.
		/// </summary>
		private static M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket Read(M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket value, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket obj = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket());
						ProtoReader.NoteObject(obj, source);
						value = obj;
					}
					int count = source.ReadInt32();
					value.Count = count;
					break;
				}
				case 2:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket obj2 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket());
						ProtoReader.NoteObject(obj2, source);
						value = obj2;
					}
					int itemTableId = source.ReadInt32();
					value.ItemTableId = itemTableId;
					break;
				}
				case 3:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket obj3 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket());
						ProtoReader.NoteObject(obj3, source);
						value = obj3;
					}
					int selectIndex = source.ReadInt32();
					value.SelectIndex = selectIndex;
					break;
				}
				default:
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket obj4 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket());
						ProtoReader.NoteObject(obj4, source);
						value = obj4;
					}
					source.SkipField();
					break;
				}
			}
			if (value == null)
			{
				global::M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket obj5 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket());
				ProtoReader.NoteObject(obj5, source);
				value = obj5;
			}
			return value;
		}

		/// <summary>
		/// Writes a GCUseManyCubeItemAnsPacket: ErrorCode in field 1, each ResultList entry as a
		/// field 2 sub-message, and Type (ShopType) in field 3.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(global::M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket), ((object)value).GetType());
			}
			SytaVia.ContentsErrorCode errorCode = value.ErrorCode;
			if (errorCode != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)errorCode, dest);
			}
			List<global::M2Share.Packet.CGPacket.GCCubeResultAnsPacket> resultList = value.ResultList;
			if (resultList != null)
			{
				List<global::M2Share.Packet.CGPacket.GCCubeResultAnsPacket> list = resultList;
				foreach (global::M2Share.Packet.CGPacket.GCCubeResultAnsPacket item in list)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					// Unlike the pair lists, the element itself is handed to StartSubItem, because
					// these entries are reference-type objects.
					SubItemToken token = ProtoWriter.StartSubItem(item, dest);
					// The cast selects the PacketBase overload, so each result is written through
					// the base-type serializer rather than one specific to GCCubeResultAnsPacket.
					Write((SytaVia.PacketBase)item, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			global::SytaVia.ShopType type = value.Type;
			if (type != 0)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)type, dest);
			}
		}

		private static M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket Read(M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket value, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket obj = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket());
						ProtoReader.NoteObject(obj, source);
						value = obj;
					}
					global::SytaVia.ContentsErrorCode errorCode = (ContentsErrorCode)source.ReadInt32();
					value.ErrorCode = errorCode;
					break;
				}
				case 2:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket obj2 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket());
						ProtoReader.NoteObject(obj2, source);
						value = obj2;
					}
					List<global::M2Share.Packet.CGPacket.GCCubeResultAnsPacket> resultList = value.ResultList;
					// As with the other lists, entries are appended to an existing ResultList, or
					// to a new list that is assigned once the loop ends.
					List<global::M2Share.Packet.CGPacket.GCCubeResultAnsPacket> list = ((resultList == null) ? new List<global::M2Share.Packet.CGPacket.GCCubeResultAnsPacket>() : resultList);
					int fieldNumber = source.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						// Each element is read through the PacketBase overload starting from null,
						// then cast. If the decoded object is some other PacketBase subtype, the
						// cast throws InvalidCastException.
						global::M2Share.Packet.CGPacket.GCCubeResultAnsPacket item = (global::M2Share.Packet.CGPacket.GCCubeResultAnsPacket)Read((global::SytaVia.PacketBase)null, source);
						ProtoReader.EndSubItem(token, source);
						list.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					if (resultList != list)
					{
						value.ResultList = list;
					}
					break;
				}
				case 3:
				{
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket obj3 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket());
						ProtoReader.NoteObject(obj3, source);
						value = obj3;
					}
					// ShopType comes from an unchecked int32 cast, so unnamed values are kept.
					global::SytaVia.ShopType type = (ShopType)source.ReadInt32();
					value.Type = type;
					break;
				}
				default:
					if (value == null)
					{
						global::M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket obj4 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket());
						ProtoReader.NoteObject(obj4, source);
						value = obj4;
					}
					source.SkipField();
					break;
				}
			}
			// As in the other readers, an empty stream still returns a new registered instance,
			// never null.
			if (value == null)
			{
				global::M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket obj5 = ((value != null) ? value : new global::M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket());
				ProtoReader.NoteObject(obj5, source);
				value = obj5;
			}
			return value;
		}
	}
