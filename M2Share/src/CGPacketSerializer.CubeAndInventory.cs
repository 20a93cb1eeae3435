/*
 * Protobuf-net serializers for cube-result, inventory-extension, depot-move, item-set-replacement
 * and ethereal-box packets, one Write and one Read per packet type. Each Write rejects subclasses,
 * then emits fields in ascending field-number order and writes a field only when it differs from
 * its default (zero, null or a named enum value). Each Read loops over field headers until
 * ReadFieldHeader returns zero or less. It creates the packet on the first field it meets,
 * registers it with NoteObject, and skips unknown field numbers. Every Read returns a non-null
 * packet, even for empty input. Repeated id fields accept both packed and unpacked encodings.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Emits fields 1 to 6, with enum values cast to Int32 varints. For example, ErrorCode SUCCESS
	/// with RewardAmount 5 and everything else at default produces only field 2 with value 5.
	/// </summary>
	private static void Write(GCCubeResultAnsPacket instance, ProtoWriter dest)
	{
		// Requires the exact runtime type. ThrowUnexpectedSubtype throws for a derived instance,
		// because this writer knows only these six properties and would silently drop a subclass's
		// extra data.
		if (instance.GetType() != typeof(GCCubeResultAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCCubeResultAnsPacket), instance.GetType());
		}
		var errorCode = instance.ErrorCode;
		// A field left out here is never assigned by Read. So a round trip only restores SUCCESS,
		// zero or NONE if a freshly constructed packet already holds that value.
		if (errorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
		var rewardAmount = instance.RewardAmount;
		if (rewardAmount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(rewardAmount, dest);
		}
		var rewardId = instance.RewardId;
		// RewardId is the only 64-bit field in this packet. Its varint can be up to ten bytes,
		// while the Int32 fields use fewer for small values.
		if (rewardId != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(rewardId, dest);
		}
		var rewardTableId = instance.RewardTableId;
		if (rewardTableId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(rewardTableId, dest);
		}
		var rewardType = instance.RewardType;
		if (rewardType != RewardType.NONE)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)rewardType, dest);
		}
		var type = instance.Type;
		if (type != ShopType.None)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)type, dest);
		}
	}

	/// <summary>
	/// The instance parameter is either an existing packet to merge fields into, or null, in which
	/// case the packet is created when the first field is read. Later occurrences of a field number
	/// overwrite earlier ones.
	/// </summary>
	private static GCCubeResultAnsPacket Read(GCCubeResultAnsPacket instance, ProtoReader source)
	{
		int fieldNumber;
		// ReadFieldHeader returns zero at the end of the message or sub-item, which ends the loop.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			ContentsErrorCode errorCode;
			switch (fieldNumber)
			{
			case 1:
				// Lazy creation is repeated in every branch, so whichever field arrives first
				// creates the packet. NoteObject registers the new object with the reader.
				if (instance == null)
				{
					instance = new GCCubeResultAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				// The cast does no range check, so a number with no matching ContentsErrorCode
				// member is stored as an undefined enum value rather than rejected.
				errorCode = (ContentsErrorCode)source.ReadInt32();
				instance.ErrorCode = errorCode;
				continue;
			case 2:
			{
				if (instance == null)
				{
					instance = new GCCubeResultAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var rewardAmount = source.ReadInt32();
				instance.RewardAmount = rewardAmount;
				continue;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new GCCubeResultAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var rewardId = source.ReadInt64();
				instance.RewardId = rewardId;
				continue;
			}
			case 4:
			{
				if (instance == null)
				{
					instance = new GCCubeResultAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var rewardTableId = source.ReadInt32();
				instance.RewardTableId = rewardTableId;
				continue;
			}
			case 5:
			{
				if (instance == null)
				{
					instance = new GCCubeResultAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var rewardType = (RewardType)source.ReadInt32();
				instance.RewardType = rewardType;
				continue;
			}
			case 6:
			{
				if (instance == null)
				{
					instance = new GCCubeResultAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var type = (ShopType)source.ReadInt32();
				instance.Type = type;
				continue;
			}
			}
			// Only unmatched field numbers reach this point, because every matched case ends with
			// continue. The packet is still created, and SkipField consumes the payload according
			// to its wire type so the next header is read at the right position.
			if (instance == null)
			{
				instance = new GCCubeResultAnsPacket();
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		// Handles a message with no fields at all: the result is a new packet with default
		// property values, never null.
		if (instance == null)
		{
			instance = new GCCubeResultAnsPacket();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Size is written with WriteInt16 under field 1. StorageType is omitted when it equals
	/// INVENTORY, so that value is the default for this packet.
	/// </summary>
	private static void Write(CGExtendInventoryReqPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(CGExtendInventoryReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGExtendInventoryReqPacket), instance.GetType());
		}
		var size = instance.Size;
		if (size != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt16(size, dest);
		}
		var storageType = instance.StorageType;
		if (storageType != StorageType.INVENTORY)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)storageType, dest);
		}
	}

	private static CGExtendInventoryReqPacket Read(CGExtendInventoryReqPacket instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			// These nested ifs select among field 1, field 2 and unknown fields, doing the same
			// work as the switch statements in the other Read methods.
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (instance == null)
					{
						instance = new CGExtendInventoryReqPacket();
						ProtoReader.NoteObject(instance, source);
					}
					source.SkipField();
				}
				else
				{
					if (instance == null)
					{
						instance = new CGExtendInventoryReqPacket();
						ProtoReader.NoteObject(instance, source);
					}
					var storageType = (StorageType)source.ReadInt32();
					instance.StorageType = storageType;
				}
			}
			else
			{
				if (instance == null)
				{
					instance = new CGExtendInventoryReqPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var size = source.ReadInt16();
				instance.Size = size;
			}
		}
		if (instance == null)
		{
			instance = new CGExtendInventoryReqPacket();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes four extension sizes as Int16 varints, plus the error code in field 2. Each is
	/// omitted when zero or SUCCESS.
	/// </summary>
	private static void Write(GCExtendInventoryAnsPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(GCExtendInventoryAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCExtendInventoryAnsPacket), instance.GetType());
		}
		var depotExtendSize = instance.DepotExtendSize;
		if (depotExtendSize != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt16(depotExtendSize, dest);
		}
		var errorCode = instance.ErrorCode;
		if (errorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
		var inventoryExtendSize = instance.InventoryExtendSize;
		if (inventoryExtendSize != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt16(inventoryExtendSize, dest);
		}
		var npcInvenExtendSize = instance.NpcInvenExtendSize;
		if (npcInvenExtendSize != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt16(npcInvenExtendSize, dest);
		}
		var npcStorageExtendSize = instance.NpcStorageExtendSize;
		if (npcStorageExtendSize != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt16(npcStorageExtendSize, dest);
		}
	}

	private static GCExtendInventoryAnsPacket Read(GCExtendInventoryAnsPacket instance, ProtoReader source)
	{
		int fieldNumber;
		// Same lazy-creation and skip pattern as the cube-result reader. Field numbers 1 to 5 here
		// must stay in step with the Write above.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			short depotExtendSize;
			switch (fieldNumber)
			{
			case 1:
				if (instance == null)
				{
					instance = new GCExtendInventoryAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				depotExtendSize = source.ReadInt16();
				instance.DepotExtendSize = depotExtendSize;
				continue;
			case 2:
			{
				if (instance == null)
				{
					instance = new GCExtendInventoryAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var errorCode = (ContentsErrorCode)source.ReadInt32();
				instance.ErrorCode = errorCode;
				continue;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new GCExtendInventoryAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var inventoryExtendSize = source.ReadInt16();
				instance.InventoryExtendSize = inventoryExtendSize;
				continue;
			}
			case 4:
			{
				if (instance == null)
				{
					instance = new GCExtendInventoryAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var npcInvenExtendSize = source.ReadInt16();
				instance.NpcInvenExtendSize = npcInvenExtendSize;
				continue;
			}
			case 5:
			{
				if (instance == null)
				{
					instance = new GCExtendInventoryAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var npcStorageExtendSize = source.ReadInt16();
				instance.NpcStorageExtendSize = npcStorageExtendSize;
				continue;
			}
			}
			if (instance == null)
			{
				instance = new GCExtendInventoryAnsPacket();
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (instance == null)
		{
			instance = new GCExtendInventoryAnsPacket();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	private static void Write(CGMoveToDepotReqPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(CGMoveToDepotReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGMoveToDepotReqPacket), instance.GetType());
		}
		// Holds the Dest property under another name, because the writer parameter is already
		// called dest.
		var dest2 = instance.Dest;
		if (dest2 != ItemInventoryType.INVENTORY)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)dest2, dest);
		}
		var itemIdList = instance.ItemIdList;
		// Each id gets its own field-2 header, so the list is written unpacked. A null list and an
		// empty list both produce no bytes, and the reader cannot tell them apart.
		if (itemIdList != null)
		{
			foreach (var value in itemIdList)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt64(value, dest);
			}
		}
	}

	private static CGMoveToDepotReqPacket Read(CGMoveToDepotReqPacket instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (instance == null)
					{
						instance = new CGMoveToDepotReqPacket();
						ProtoReader.NoteObject(instance, source);
					}
					source.SkipField();
				}
				else
				{
					if (instance == null)
					{
						instance = new CGMoveToDepotReqPacket();
						ProtoReader.NoteObject(instance, source);
					}
					// list2 remembers the packet's current list. If one exists, new ids are
					// appended to it in place. Otherwise a fresh list is built.
					var list = instance.ItemIdList;
					var list2 = list;
					if (list == null)
					{
						list = new List<long>();
					}
					// A non-String wire type means unpacked encoding. The first value is read,
					// then TryReadFieldHeader keeps consuming headers with the same field number.
					// For example, three consecutive field-2 varints are all read in one pass.
					if (source.WireType != WireType.String)
					{
						var fieldNumber2 = source.FieldNumber;
						do
						{
							list.Add(source.ReadInt64());
						}
						while (source.TryReadFieldHeader(fieldNumber2));
					}
					else
					{
						// String wire type means packed encoding: one length-delimited block of
						// varints, read until HasSubValue finds the block exhausted.
						var token = ProtoReader.StartSubItem(source);
						while (ProtoReader.HasSubValue(WireType.Variant, source))
						{
							list.Add(source.ReadInt64());
						}
						ProtoReader.EndSubItem(token, source);
					}
					// If the existing list was filled in place, list2 becomes null and the
					// property is left untouched. A newly created list is assigned to ItemIdList.
					list2 = ((list2 == list) ? null : list);
					if (list2 != null)
					{
						instance.ItemIdList = list2;
					}
				}
			}
			else
			{
				if (instance == null)
				{
					instance = new CGMoveToDepotReqPacket();
					ProtoReader.NoteObject(instance, source);
				}
				// The cast accepts any Int32, so undefined ItemInventoryType numbers are stored as
				// they are.
				var dest = (ItemInventoryType)source.ReadInt32();
				instance.Dest = dest;
			}
		}
		if (instance == null)
		{
			instance = new CGMoveToDepotReqPacket();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Only the error code is carried. A SUCCESS answer serializes to zero bytes.
	/// </summary>
	private static void Write(GCMoveToDepotAnsPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(GCMoveToDepotAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCMoveToDepotAnsPacket), instance.GetType());
		}
		var errorCode = instance.ErrorCode;
		if (errorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
	}

	private static GCMoveToDepotAnsPacket Read(GCMoveToDepotAnsPacket instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					instance = new GCMoveToDepotAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
			}
			else
			{
				if (instance == null)
				{
					instance = new GCMoveToDepotAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var errorCode = (ContentsErrorCode)source.ReadInt32();
				instance.ErrorCode = errorCode;
			}
		}
		if (instance == null)
		{
			instance = new GCMoveToDepotAnsPacket();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes SelectId, TargetItemId and UseTableId as fields 1 to 3, each skipped when zero.
	/// </summary>
	private static void Write(CGReplaceItemSetReqPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(CGReplaceItemSetReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGReplaceItemSetReqPacket), instance.GetType());
		}
		var selectId = instance.SelectId;
		if (selectId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(selectId, dest);
		}
		var targetItemId = instance.TargetItemId;
		if (targetItemId != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(targetItemId, dest);
		}
		var useTableId = instance.UseTableId;
		if (useTableId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(useTableId, dest);
		}
	}

	private static CGReplaceItemSetReqPacket Read(CGReplaceItemSetReqPacket instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			int selectId;
			switch (fieldNumber)
			{
			case 1:
				if (instance == null)
				{
					instance = new CGReplaceItemSetReqPacket();
					ProtoReader.NoteObject(instance, source);
				}
				selectId = source.ReadInt32();
				instance.SelectId = selectId;
				continue;
			case 2:
			{
				if (instance == null)
				{
					instance = new CGReplaceItemSetReqPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var targetItemId = source.ReadInt64();
				instance.TargetItemId = targetItemId;
				continue;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new CGReplaceItemSetReqPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var useTableId = source.ReadInt32();
				instance.UseTableId = useTableId;
				continue;
			}
			}
			if (instance == null)
			{
				instance = new CGReplaceItemSetReqPacket();
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (instance == null)
		{
			instance = new CGReplaceItemSetReqPacket();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	private static void Write(GCReplaceItemSetAnsPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(GCReplaceItemSetAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCReplaceItemSetAnsPacket), instance.GetType());
		}
		var equipItem = instance.EquipItem;
		if (equipItem != null)
		{
			// EquipItem is a nested message, so it uses the String (length-delimited) wire type.
			// StartSubItem and EndSubItem frame its bytes with a length prefix.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			var token = ProtoWriter.StartSubItem(equipItem, dest);
			// The nested fields are produced by the SimpleEquipItem overload of Write.
			Write((SimpleEquipItem)equipItem, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		var errorCode = instance.ErrorCode;
		if (errorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
		var gUIDString = instance.GUIDString;
		// Only null is skipped; any non-null string is written as field 3.
		if (gUIDString != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(gUIDString, dest);
		}
		var targetItemId = instance.TargetItemId;
		if (targetItemId != 0L)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt64(targetItemId, dest);
		}
	}

	private static GCReplaceItemSetAnsPacket Read(GCReplaceItemSetAnsPacket instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (instance == null)
				{
					instance = new GCReplaceItemSetAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				// Passing the current EquipItem lets the nested reader merge into it, so a
				// repeated field 1 combines with the earlier item instead of replacing it.
				var equipItem = instance.EquipItem;
				// StartSubItem limits reading to the nested item's length, and EndSubItem returns
				// the reader to the outer message.
				var token = ProtoReader.StartSubItem(source);
				// The result comes back as a SimpleEquipItem and is cast through object to the
				// EquipItem property type.
				var equipItem2 = (EquipItem)(object)Read((SimpleEquipItem)equipItem, source);
				ProtoReader.EndSubItem(token, source);
				var equipItem3 = equipItem2;
				// The property is replaced only when the nested read produced an object.
				if (equipItem3 != null)
				{
					instance.EquipItem = equipItem3;
				}
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					instance = new GCReplaceItemSetAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var errorCode = (ContentsErrorCode)source.ReadInt32();
				instance.ErrorCode = errorCode;
				continue;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new GCReplaceItemSetAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var gUIDString = source.ReadString();
				// The property is assigned only when ReadString returned a non-null value.
				if (gUIDString != null)
				{
					instance.GUIDString = gUIDString;
				}
				continue;
			}
			case 4:
			{
				if (instance == null)
				{
					instance = new GCReplaceItemSetAnsPacket();
					ProtoReader.NoteObject(instance, source);
				}
				var targetItemId = source.ReadInt64();
				instance.TargetItemId = targetItemId;
				continue;
			}
			}
			if (instance == null)
			{
				instance = new GCReplaceItemSetAnsPacket();
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (instance == null)
		{
			instance = new GCReplaceItemSetAnsPacket();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// ConsumedItemIdList is an array. Each element is written with its own field-1 header, as
	/// unpacked varints.
	/// </summary>
	private static void Write(CGCastEtherealBoxReqPacket instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(CGCastEtherealBoxReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGCastEtherealBoxReqPacket), instance.GetType());
		}
		var consumedItemIdList = instance.ConsumedItemIdList;
		if (consumedItemIdList != null)
		{
			var array = consumedItemIdList;
			for (var i = 0; i < array.Length; i++)
			{
				var value2 = array[i];
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt64(value2, dest);
			}
		}
	}

	private static CGCastEtherealBoxReqPacket Read(CGCastEtherealBoxReqPacket instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					instance = new CGCastEtherealBoxReqPacket();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
			}
			else
			{
				if (instance == null)
				{
					instance = new CGCastEtherealBoxReqPacket();
					ProtoReader.NoteObject(instance, source);
				}
				// Ids from this occurrence of field 1 are gathered first, because the array
				// property cannot grow in place.
				var list = new List<long>();
				int num;
				if (source.WireType != WireType.String)
				{
					num = source.FieldNumber;
					do
					{
						list.Add(source.ReadInt64());
					}
					while (source.TryReadFieldHeader(num));
				}
				else
				{
					var token = ProtoReader.StartSubItem(source);
					while (ProtoReader.HasSubValue(WireType.Variant, source))
					{
						list.Add(source.ReadInt64());
					}
					ProtoReader.EndSubItem(token, source);
				}
				// Builds a new array from the existing ids followed by the new ones. For example,
				// an existing array of 2 ids and 3 newly read ids give an array of 5, with the old
				// ids at 0 and 1 and the new ones at 2 to 4.
				var consumedItemIdList = instance.ConsumedItemIdList;
				// num is reused here to hold the existing array length, which is zero when the
				// property is null.
				num = ((consumedItemIdList != null) ? consumedItemIdList.Length : 0);
				var array = new long[num + list.Count];
				if (num != 0)
				{
					consumedItemIdList.CopyTo(array, 0);
				}
				list.CopyTo(array, num);
				if (array != null)
				{
					instance.ConsumedItemIdList = array;
				}
			}
		}
		// With no field 1 present, ConsumedItemIdList keeps whatever value a new packet is
		// constructed with.
		if (instance == null)
		{
			instance = new CGCastEtherealBoxReqPacket();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
}
