public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
	private static void Write(global::SytaVia.PcClassData obj, global::ProtoBuf.ProtoWriter writer)
	{
		// The check compares exact runtime types, so any subclass of PcClassData makes
		// ThrowUnexpectedSubtype throw, because no field for a derived type exists in this
		// message.
		if (obj.GetType() != typeof(global::SytaVia.PcClassData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.PcClassData), obj.GetType());
		}
		// Each field is written only when it is nonzero. An omitted field is never assigned on
		// read, so the property keeps whatever value the target object already had.
		global::SytaVia.ClassAttribute attrType = obj.AttrType;
		if (attrType != 0)
		{
			// Field 1 with wire type Variant makes the tag byte (1 << 3) | 0 = 0x08. The enum is
			// cast to int, so its numeric value goes on the wire, not its name.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)attrType, writer);
		}
		byte rebirthCount = obj.RebirthCount;
		if (rebirthCount != 0)
		{
			// RebirthCount 5 is written as tag (2 << 3) | 0 = 0x10, followed by the varint byte
			// 0x05.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(rebirthCount, writer);
		}
		global::SytaVia.SkillTreeType skillTreeType = obj.SkillTreeType;
		if (skillTreeType != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)skillTreeType, writer);
		}
	}

	/// <summary>
	/// Builds or fills a PcClassData from the reader's current message. If obj is passed in,
	/// incoming fields overwrite its properties in place, and fields that are absent leave it as it
	/// was.
	/// </summary>
	private static global::SytaVia.PcClassData Read(global::SytaVia.PcClassData obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, and that ends
		// the loop. Fields may arrive in any order. A repeated field number simply overwrites the
		// earlier value.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				// The instance is created lazily, on the first field that is read, and registered
				// with the reader through NoteObject. Every case repeats this guard because any
				// field may be the first one.
				if (obj == null)
				{
					global::SytaVia.PcClassData created = new global::SytaVia.PcClassData();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Casting an int to an enum does not validate it, so a number with no named member
				// is stored unchanged in AttrType.
				global::SytaVia.ClassAttribute attrType = (global::SytaVia.ClassAttribute)reader.ReadInt32();
				obj.AttrType = attrType;
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::SytaVia.PcClassData created = new global::SytaVia.PcClassData();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				byte rebirthCount = reader.ReadByte();
				obj.RebirthCount = rebirthCount;
				continue;
			}
			case 3:
			{
				if (obj == null)
				{
					global::SytaVia.PcClassData created = new global::SytaVia.PcClassData();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				global::SytaVia.SkillTreeType skillTreeType = (global::SytaVia.SkillTreeType)reader.ReadInt32();
				obj.SkillTreeType = skillTreeType;
				continue;
			}
			}
			// Field numbers not handled above still force the object into existence, then
			// SkipField discards their payload. Extra fields from a sender therefore do not break
			// the read.
			if (obj == null)
			{
				global::SytaVia.PcClassData created = new global::SytaVia.PcClassData();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		// An empty message, or one with only unknown fields, still yields a fresh object here, so
		// the method never returns null.
		if (obj == null)
		{
			global::SytaVia.PcClassData created = new global::SytaVia.PcClassData();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes NpcClassData as two optional varint fields. As with PcClassData, any subclass
	/// instance is rejected by the exact-type check.
	/// </summary>
	private static void Write(global::SytaVia.NpcClassData obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::SytaVia.NpcClassData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.NpcClassData), obj.GetType());
		}
		// WriteInt32 on a negative BreakLimitExp is encoded as a sign-extended 64-bit varint, so
		// -1 takes ten bytes, while a value such as 300 takes two (0xAC 0x02).
		int breakLimitExp = obj.BreakLimitExp;
		if (breakLimitExp != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(breakLimitExp, writer);
		}
		byte breakLimitLevel = obj.BreakLimitLevel;
		if (breakLimitLevel != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(breakLimitLevel, writer);
		}
	}

	/// <summary>
	/// Mirrors the NpcClassData Write above: field 1 goes to BreakLimitExp and field 2 to
	/// BreakLimitLevel. Unknown fields are skipped, and the result is never null.
	/// </summary>
	private static global::SytaVia.NpcClassData Read(global::SytaVia.NpcClassData obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::SytaVia.NpcClassData created = new global::SytaVia.NpcClassData();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int breakLimitExp = reader.ReadInt32();
				obj.BreakLimitExp = breakLimitExp;
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::SytaVia.NpcClassData created = new global::SytaVia.NpcClassData();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				byte breakLimitLevel = reader.ReadByte();
				obj.BreakLimitLevel = breakLimitLevel;
				continue;
			}
			}
			if (obj == null)
			{
				global::SytaVia.NpcClassData created = new global::SytaVia.NpcClassData();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			global::SytaVia.NpcClassData created = new global::SytaVia.NpcClassData();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// ItemSubStatInfo is only written as an element of EquipItem.ItemSubStatInfoList in this
	/// document, each time inside its own sub-item.
	/// </summary>
	private static void Write(global::SytaVia.ItemSubStatInfo obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::SytaVia.ItemSubStatInfo))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.ItemSubStatInfo), obj.GetType());
		}
		byte isLock = obj.IsLock;
		if (isLock != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(isLock, writer);
		}
		// The short is written as a varint through WriteInt16. A negative table id is therefore
		// sign-extended and takes ten bytes, like a negative int.
		short powerUpSubStatTableId = obj.PowerUpSubStatTableId;
		if (powerUpSubStatTableId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(powerUpSubStatTableId, writer);
		}
		int subStatTableId = obj.SubStatTableId;
		if (subStatTableId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(subStatTableId, writer);
		}
	}

	/// <summary>
	/// EquipItem's list reader calls this with a null obj, so each list element becomes a new
	/// ItemSubStatInfo. The object is created and registered even when the sub-item is empty.
	/// </summary>
	private static global::SytaVia.ItemSubStatInfo Read(global::SytaVia.ItemSubStatInfo obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::SytaVia.ItemSubStatInfo created = new global::SytaVia.ItemSubStatInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				byte isLock = reader.ReadByte();
				obj.IsLock = isLock;
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::SytaVia.ItemSubStatInfo created = new global::SytaVia.ItemSubStatInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				short powerUpSubStatTableId = reader.ReadInt16();
				obj.PowerUpSubStatTableId = powerUpSubStatTableId;
				continue;
			}
			case 3:
			{
				if (obj == null)
				{
					global::SytaVia.ItemSubStatInfo created = new global::SytaVia.ItemSubStatInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int subStatTableId = reader.ReadInt32();
				obj.SubStatTableId = subStatTableId;
				continue;
			}
			}
			if (obj == null)
			{
				global::SytaVia.ItemSubStatInfo created = new global::SytaVia.ItemSubStatInfo();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			global::SytaVia.ItemSubStatInfo created = new global::SytaVia.ItemSubStatInfo();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes a SimpleEquipItem that may really be an EquipItem. Derived data goes first, as a
	/// nested message under field 514, and the base fields 1–12 follow at the outer level in either
	/// case.
	/// </summary>
	private static void Write(global::SytaVia.SimpleEquipItem obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj is global::SytaVia.EquipItem)
		{
			global::SytaVia.EquipItem item = obj as global::SytaVia.EquipItem;
			// Field 514 with wire type String gives the tag value (514 << 3) | 2 = 4114, encoded
			// as the varint bytes 0x92 0x20.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(514, global::ProtoBuf.WireType.String, writer);
			// StartSubItem reserves a length prefix, and EndSubItem fills it in once the nested
			// EquipItem fields are written, so the token must be passed back to EndSubItem on the
			// same writer.
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			// This resolves to the EquipItem overload, which writes only EquipItem's own fields
			// 1–4 inside the sub-item. The shared base fields are written after EndSubItem, by the
			// code below.
			Write(item, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj.GetType() != typeof(global::SytaVia.SimpleEquipItem))
		{
			// Any type other than SimpleEquipItem or EquipItem reaches this branch, for example a
			// further subclass of SimpleEquipItem.
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.SimpleEquipItem), obj.GetType());
		}
		// These base fields are written for both SimpleEquipItem and EquipItem instances and sit
		// beside field 514, not inside it.
		int breakLimitCount = obj.BreakLimitCount;
		if (breakLimitCount != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(breakLimitCount, writer);
		}
		long equipOwner = obj.EquipOwner;
		if (equipOwner != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(equipOwner, writer);
		}
		byte equipSlot = obj.EquipSlot;
		if (equipSlot != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(equipSlot, writer);
		}
		// ExpireTime has no default check and is always written, even when it holds
		// default(DateTime). So field 4 is present in every encoded item.
		global::System.DateTime expireTime = obj.ExpireTime;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
		// BclHelpers.WriteDateTime encodes the DateTime as its own nested structure, which is why
		// field 4 uses wire type String rather than Variant.
		global::ProtoBuf.BclHelpers.WriteDateTime(expireTime, writer);
		byte grade = obj.Grade;
		if (grade != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(grade, writer);
		}
		long itemId = obj.ItemId;
		if (itemId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(itemId, writer);
		}
		int itemSetTableId = obj.ItemSetTableId;
		if (itemSetTableId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(itemSetTableId, writer);
		}
		int itemTableId = obj.ItemTableId;
		if (itemTableId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(itemTableId, writer);
		}
		short level = obj.Level;
		if (level != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(level, writer);
		}
		byte ownerType = obj.OwnerType;
		if (ownerType != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(ownerType, writer);
		}
		global::SytaVia.ItemPeriodType periodType = obj.PeriodType;
		if (periodType != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)periodType, writer);
		}
		global::SytaVia.ItemRarity rarity = obj.Rarity;
		if (rarity != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)rarity, writer);
		}
	}

	/// <summary>
	/// Reads a SimpleEquipItem and may return an EquipItem instead, if field 514 is present.
	/// Callers must use the returned reference, because the object held in obj can be replaced
	/// during the loop.
	/// </summary>
	private static global::SytaVia.SimpleEquipItem Read(global::SytaVia.SimpleEquipItem obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int breakLimitCount = reader.ReadInt32();
				obj.BreakLimitCount = breakLimitCount;
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				long equipOwner = reader.ReadInt64();
				obj.EquipOwner = equipOwner;
				continue;
			}
			case 3:
			{
				if (obj == null)
				{
					global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				byte equipSlot = reader.ReadByte();
				obj.EquipSlot = equipSlot;
				continue;
			}
			case 4:
			{
				if (obj == null)
				{
					global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// ReadDateTime consumes the nested structure that WriteDateTime produced. It must
				// stay paired with the writer's choice of wire type for field 4.
				global::System.DateTime expireTime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
				obj.ExpireTime = expireTime;
				continue;
			}
			case 5:
			{
				if (obj == null)
				{
					global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				byte grade = reader.ReadByte();
				obj.Grade = grade;
				continue;
			}
			case 6:
			{
				if (obj == null)
				{
					global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				long itemId = reader.ReadInt64();
				obj.ItemId = itemId;
				continue;
			}
			case 7:
			{
				if (obj == null)
				{
					global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int itemSetTableId = reader.ReadInt32();
				obj.ItemSetTableId = itemSetTableId;
				continue;
			}
			case 8:
			{
				if (obj == null)
				{
					global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int itemTableId = reader.ReadInt32();
				obj.ItemTableId = itemTableId;
				continue;
			}
			case 9:
			{
				if (obj == null)
				{
					global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				short level = reader.ReadInt16();
				obj.Level = level;
				continue;
			}
			case 10:
			{
				if (obj == null)
				{
					global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				byte ownerType = reader.ReadByte();
				obj.OwnerType = ownerType;
				continue;
			}
			case 11:
			{
				if (obj == null)
				{
					global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				global::SytaVia.ItemPeriodType periodType = (global::SytaVia.ItemPeriodType)reader.ReadInt32();
				obj.PeriodType = periodType;
				continue;
			}
			case 12:
			{
				if (obj == null)
				{
					global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				global::SytaVia.ItemRarity rarity = (global::SytaVia.ItemRarity)reader.ReadInt32();
				obj.Rarity = rarity;
				continue;
			}
			// Field 514 carries the EquipItem-specific data. It may arrive before or after base
			// fields have already created a plain SimpleEquipItem.
			case 514:
			{
				// If base fields were read first, the plain object cannot become an EquipItem in
				// place. A new EquipItem is created, and Merge carries over the values already
				// read, so obj then points at the derived instance.
				if (obj != null && !(obj is global::SytaVia.EquipItem))
				{
					global::SytaVia.EquipItem result = new global::SytaVia.EquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(result, reader);
					obj = (global::SytaVia.SimpleEquipItem)global::ProtoBuf.ProtoReader.Merge(reader, obj, result);
				}
				// When obj is still null, which is the usual case because Write emits field 514
				// first, this cast yields null. The EquipItem Read below then creates the instance
				// itself.
				global::SytaVia.EquipItem equipItem = (global::SytaVia.EquipItem)obj;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				// Reads EquipItem fields 1–4 from inside the sub-item. Base fields that come after
				// the sub-item are then assigned onto this same EquipItem through obj.
				global::SytaVia.EquipItem result2 = Read(equipItem, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				// Reassigning obj ensures the later cases and the final return work on the
				// EquipItem rather than on the original object.
				obj = result2;
				continue;
			}
			}
			// Unknown fields create a plain SimpleEquipItem when nothing exists yet. If field 514
			// arrives after that, the merge branch above upgrades it.
			if (obj == null)
			{
				global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			global::SytaVia.SimpleEquipItem created = new global::SytaVia.SimpleEquipItem();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes only EquipItem's own four fields. It is called from inside the field-514 sub-item,
	/// and the inherited fields are handled by the SimpleEquipItem writer.
	/// </summary>
	private static void Write(global::SytaVia.EquipItem obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::SytaVia.EquipItem))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.EquipItem), obj.GetType());
		}
		int exp = obj.Exp;
		if (exp != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(exp, writer);
		}
		byte invenType = obj.InvenType;
		if (invenType != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(invenType, writer);
		}
		global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo> itemSubStatInfoList = obj.ItemSubStatInfoList;
		// A null list writes nothing. An empty list also writes nothing, so on read the two cases
		// look the same and the property is left unassigned.
		if (itemSubStatInfoList != null)
		{
			global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo> itemSubStatInfoList2 = itemSubStatInfoList;
			using (global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo>.Enumerator enumerator = itemSubStatInfoList2.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::SytaVia.ItemSubStatInfo current = enumerator.Current;
					// Each element becomes its own field-3 record with tag byte (3 << 3) | 2 =
					// 0x1A, followed by a length prefix and the element's fields. Three sub-stats
					// therefore produce three 0x1A records.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
				}
			}
		}
		int mainStatTableId = obj.MainStatTableId;
		if (mainStatTableId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(mainStatTableId, writer);
		}
	}

	/// <summary>
	/// Reads EquipItem fields 1–4. It is called from SimpleEquipItem's field-514 case with either
	/// null or an existing EquipItem that new values are merged into.
	/// </summary>
	private static global::SytaVia.EquipItem Read(global::SytaVia.EquipItem obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::SytaVia.EquipItem created = new global::SytaVia.EquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int exp = reader.ReadInt32();
				obj.Exp = exp;
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::SytaVia.EquipItem created = new global::SytaVia.EquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				byte invenType = reader.ReadByte();
				obj.InvenType = invenType;
				continue;
			}
			case 3:
			{
				if (obj == null)
				{
					global::SytaVia.EquipItem created = new global::SytaVia.EquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// New elements are appended to any list the object already has. Reading into an
				// existing EquipItem therefore extends its sub-stat list and does not replace it.
				global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo> itemSubStatInfoList = obj.ItemSubStatInfoList;
				global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo> original = itemSubStatInfoList;
				if (itemSubStatInfoList == null)
				{
					itemSubStatInfoList = new global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo>();
				}
				// The field number is saved so the loop below can keep consuming consecutive
				// field-3 records without going back through the outer switch.
				int fieldNumber = reader.FieldNumber;
				// Each pass reads one length-delimited element into a new ItemSubStatInfo.
				// TryReadFieldHeader only advances when the next header is field 3 again, so any
				// other field ends the batch and is handled by the outer loop.
				do
				{
					global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo> list = itemSubStatInfoList;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::SytaVia.ItemSubStatInfo item = Read((global::SytaVia.ItemSubStatInfo)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// The property is assigned only when a new list was allocated here. An existing
				// list was already mutated in place. A second, non-adjacent run of field-3 records
				// finds that list and appends to it.
				global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo> value = ((object)original != itemSubStatInfoList) ? itemSubStatInfoList : null;
				if (value != null)
				{
					obj.ItemSubStatInfoList = value;
				}
				continue;
			}
			case 4:
			{
				if (obj == null)
				{
					global::SytaVia.EquipItem created = new global::SytaVia.EquipItem();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int mainStatTableId = reader.ReadInt32();
				obj.MainStatTableId = mainStatTableId;
				continue;
			}
			}
			if (obj == null)
			{
				global::SytaVia.EquipItem created = new global::SytaVia.EquipItem();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			global::SytaVia.EquipItem created = new global::SytaVia.EquipItem();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes BaseSkillData as two optional varints. SkillLevel is a byte, so any value above zero
	/// takes one varint byte if it is below 128 and two bytes otherwise.
	/// </summary>
	private static void Write(global::SytaVia.BaseSkillData obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::SytaVia.BaseSkillData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.BaseSkillData), obj.GetType());
		}
		int skillId = obj.SkillId;
		if (skillId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(skillId, writer);
		}
		byte skillLevel = obj.SkillLevel;
		if (skillLevel != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(skillLevel, writer);
		}
	}

	/// <summary>
	/// Reads BaseSkillData fields 1 and 2, skipping any others. Like the other readers, it returns
	/// a created object even for an empty message.
	/// </summary>
	private static global::SytaVia.BaseSkillData Read(global::SytaVia.BaseSkillData obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::SytaVia.BaseSkillData created = new global::SytaVia.BaseSkillData();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int skillId = reader.ReadInt32();
				obj.SkillId = skillId;
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::SytaVia.BaseSkillData created = new global::SytaVia.BaseSkillData();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				byte skillLevel = reader.ReadByte();
				obj.SkillLevel = skillLevel;
				continue;
			}
			}
			if (obj == null)
			{
				global::SytaVia.BaseSkillData created = new global::SytaVia.BaseSkillData();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			global::SytaVia.BaseSkillData created = new global::SytaVia.BaseSkillData();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes StageHistory as three optional int varints. A StageHistory whose fields are all zero
	/// produces an empty message body.
	/// </summary>
	private static void Write(global::SytaVia.StageHistory obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::SytaVia.StageHistory))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.StageHistory), obj.GetType());
		}
		int highestStageClearLevel = obj.HighestStageClearLevel;
		if (highestStageClearLevel != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(highestStageClearLevel, writer);
		}
		int stageClearCount = obj.StageClearCount;
		if (stageClearCount != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(stageClearCount, writer);
		}
		int stageId = obj.StageId;
		if (stageId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(stageId, writer);
		}
	}

	/// <summary>
	/// Reads the three StageHistory counters by field number. Any field left absent keeps its
	/// existing or constructor value.
	/// </summary>
	private static global::SytaVia.StageHistory Read(global::SytaVia.StageHistory obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::SytaVia.StageHistory created = new global::SytaVia.StageHistory();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int highestStageClearLevel = reader.ReadInt32();
				obj.HighestStageClearLevel = highestStageClearLevel;
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::SytaVia.StageHistory created = new global::SytaVia.StageHistory();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int stageClearCount = reader.ReadInt32();
				obj.StageClearCount = stageClearCount;
				continue;
			}
			case 3:
			{
				if (obj == null)
				{
					global::SytaVia.StageHistory created = new global::SytaVia.StageHistory();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int stageId = reader.ReadInt32();
				obj.StageId = stageId;
				continue;
			}
			}
			if (obj == null)
			{
				global::SytaVia.StageHistory created = new global::SytaVia.StageHistory();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			global::SytaVia.StageHistory created = new global::SytaVia.StageHistory();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes a SiteData whose Building is a nested message. It delegates to the BuildingDataBase
	/// overload, whose encoding is defined elsewhere in this partial class.
	/// </summary>
	private static void Write(global::SytaVia.SiteData obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::SytaVia.SiteData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.SiteData), obj.GetType());
		}
		global::SytaVia.BuildingDataBase building = obj.Building;
		// A null Building is omitted entirely. On read, the Building property is then never
		// assigned.
		if (building != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			// Unlike the field-514 sub-item, this passes the building instance to StartSubItem,
			// and the reserved length prefix is completed by EndSubItem after the nested write.
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(building, writer);
			Write(building, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		int index = obj.Index;
		if (index != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(index, writer);
		}
		bool opened = obj.Opened;
		// Only true is written, as tag 0x18 followed by 0x01. False is the omitted default and
		// leaves Opened unchanged on read.
		if (opened)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(opened, writer);
		}
	}

	/// <summary>
	/// Reads SiteData. An existing Building is passed to the nested reader so new fields are merged
	/// into that instance.
	/// </summary>
	private static global::SytaVia.SiteData Read(global::SytaVia.SiteData obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::SytaVia.SiteData created = new global::SytaVia.SiteData();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// The current Building, possibly null, is handed to the BuildingDataBase reader,
				// which returns the instance it filled or created.
				global::SytaVia.BuildingDataBase building = obj.Building;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				global::SytaVia.BuildingDataBase result = Read(building, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				global::SytaVia.BuildingDataBase building2 = result;
				// The property is only assigned when the nested reader returned an object. The
				// existing Building is not cleared by this path.
				if (building2 != null)
				{
					obj.Building = building2;
				}
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::SytaVia.SiteData created = new global::SytaVia.SiteData();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				int index = reader.ReadInt32();
				obj.Index = index;
				continue;
			}
			case 3:
			{
				if (obj == null)
				{
					global::SytaVia.SiteData created = new global::SytaVia.SiteData();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// ReadBoolean reads the varint written for field 3, so the value 0x01 produced by
				// the writer sets Opened to true.
				bool opened = reader.ReadBoolean();
				obj.Opened = opened;
				continue;
			}
			}
			if (obj == null)
			{
				global::SytaVia.SiteData created = new global::SytaVia.SiteData();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			// Skipping unknown fields here lets a SiteData message carry extra fields without
			// disturbing Building, Index or Opened.
			reader.SkipField();
		}
		if (obj == null)
		{
			global::SytaVia.SiteData created = new global::SytaVia.SiteData();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
}
