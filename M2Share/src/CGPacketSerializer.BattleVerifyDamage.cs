/*
 * Hand-written protobuf-net serializers for the battle verification messages and a count record
 * with UTC times, written as static Read and Write overloads on the partial TypeModel. Each Write
 * accepts only the exact runtime type, then emits fields in ascending number order, skips most
 * zero, false, default-enum and null values, and writes each list element under its own repeated
 * header. Each Read loops over field headers until the reader reports 0. It creates the target
 * object on first need, registers it with NoteObject, and skips unknown field numbers. Nested
 * messages and list items sit between StartSubItem/EndSubItem tokens and go to the matching
 * overload, including the ObjectKey ones.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using SytaVia;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Reads the skill-usage message. Field 1 is a repeated sub-message appended to
	/// BattleVerifyUseSkillInfoList, and field 2 is the StageObjectKey. When obj is passed in, the
	/// fields are merged into it rather than replacing it.
	/// </summary>
	private static BattleVerifyUseSkillInfos Read(BattleVerifyUseSkillInfos obj, ProtoReader reader)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop. Every case uses continue to fetch the next header.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					// The object is created lazily on the first field, and NoteObject registers
					// the new instance with the reader before any nested data is read into it.
					if (obj == null)
					{
						BattleVerifyUseSkillInfos newObj = new BattleVerifyUseSkillInfos();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					List<BattleVerifyUseSkillInfo> field = obj.BattleVerifyUseSkillInfoList;
					var list = field;
					// An existing list is kept and appended to. A fresh list is made only when the
					// property was null, and the ReferenceEquals check below assigns it back only
					// in that case.
					if (field == null)
					{
						field = new List<BattleVerifyUseSkillInfo>();
					}
					// Entries are read one item per header, and TryReadFieldHeader consumes the
					// next header only if it carries the same number. Example: three consecutive
					// field-1 entries take one ReadFieldHeader and two successful
					// TryReadFieldHeader calls, adding three items; a following field-2 header
					// makes TryReadFieldHeader return false and is left for the outer loop.
					int lastFieldNumber = reader.FieldNumber;
					do
					{
						List<BattleVerifyUseSkillInfo> tmpByRef = field;
						SubItemToken token2 = ProtoReader.StartSubItem(reader);
						// Each item is read with null, so a new BattleVerifyUseSkillInfo is
						// created for each element rather than merged into an earlier one.
						BattleVerifyUseSkillInfo item = Read((BattleVerifyUseSkillInfo) null, reader);
						ProtoReader.EndSubItem(token2, reader);
						tmpByRef.Add(item);
					} while (reader.TryReadFieldHeader(lastFieldNumber));

					// If field-1 entries are split by other fields, this case runs again and
					// appends to the same list, because the property now holds it.
					list = ReferenceEquals(list, field) ? null : field;
					if (list != null)
					{
						obj.BattleVerifyUseSkillInfoList = list;
					}
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						BattleVerifyUseSkillInfos newObj = new BattleVerifyUseSkillInfos();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					StageObjectKey field = obj.StageObjectKey;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					// The existing key is passed in so that nested fields merge into it. The cast
					// needs the returned ObjectKey to be a StageObjectKey at runtime; any other
					// type raises InvalidCastException.
					StageObjectKey tmpByRef = (StageObjectKey) Read((ObjectKey) field, reader);
					ProtoReader.EndSubItem(token2, reader);
					StageObjectKey item = tmpByRef;
					// A null result leaves the current key untouched.
					if (item != null)
					{
						obj.StageObjectKey = item;
					}
					continue;
				}
				default:
				{
					if (obj == null)
					{
						BattleVerifyUseSkillInfos newObj = new BattleVerifyUseSkillInfos();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					// Unknown field numbers are skipped, so data carrying extra fields still
					// reads.
					reader.SkipField();
					continue;
				}
				}
		}

				// This covers an empty message with no object passed in, so the method never
				// returns null.
				if (obj == null)
				{
					BattleVerifyUseSkillInfos newObj = new BattleVerifyUseSkillInfos();
					ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
				}
		return obj;
	}

	/// <summary>
	/// Writes SkillId as field 1 and UsedCount as field 2, each as a varint and only when non-zero.
	/// When both are zero the sub-message is empty.
	/// </summary>
	private static void Write(BattleVerifyUseSkillInfo obj, ProtoWriter writer)
	{
		// Only the exact type is accepted; a derived instance makes ThrowUnexpectedSubtype raise
		// an error instead of being written.
		if (obj.GetType() != typeof(BattleVerifyUseSkillInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleVerifyUseSkillInfo), obj.GetType());
		}
		int skillId = obj.SkillId;
		if (skillId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(skillId, writer);
		}
		int usedCount = obj.UsedCount;
		if (usedCount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(usedCount, writer);
		}
	}

	/// <summary>
	/// Mirrors the Write above: field 1 sets SkillId and field 2 sets UsedCount. An absent field
	/// leaves its property as it was on the object.
	/// </summary>
	private static BattleVerifyUseSkillInfo Read(BattleVerifyUseSkillInfo obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if (obj == null)
					{
						BattleVerifyUseSkillInfo newObj = new BattleVerifyUseSkillInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					int value = reader.ReadInt32();
					obj.SkillId = value;
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						BattleVerifyUseSkillInfo newObj = new BattleVerifyUseSkillInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					int value = reader.ReadInt32();
					obj.UsedCount = value;
					continue;
				}
				default:
				{
					if (obj == null)
					{
						BattleVerifyUseSkillInfo newObj = new BattleVerifyUseSkillInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					reader.SkipField();
					continue;
				}
				}
		}

				if (obj == null)
				{
					BattleVerifyUseSkillInfo newObj = new BattleVerifyUseSkillInfo();
					ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
				}
		return obj;
	}

	/// <summary>
	/// Writes the damage record as fields 1 to 15. The affect-skill lists and keys go out as
	/// length-delimited sub-messages, the passive-skill id lists as unpacked repeated varints, and
	/// the scalars only when they differ from zero, false or the enum default.
	/// </summary>
	private static void Write(BattleVerifyDamageInfo obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(BattleVerifyDamageInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleVerifyDamageInfo), obj.GetType());
		}
		List<BattleVerifyAffectSkillInfo> field = obj.AttackerAffectSkillList;
		// A null list and an empty list both write nothing, so the reader cannot tell them apart;
		// either way the property on a new object stays as constructed.
		if (field != null)
		{
			List<BattleVerifyAffectSkillInfo> list = field;
            using (var enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    BattleVerifyAffectSkillInfo info = enumerator.Current;
                    // Each element gets its own field-1 header, which gives the repeated layout
                    // that the do/while loop in the matching Read consumes.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(info, writer);
                    Write(info, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
			}
		}
		ObjectKey field2 = obj.AttackerKey;
		if (field2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token2 = ProtoWriter.StartSubItem(field2, writer);
			Write(field2, writer);
			ProtoWriter.EndSubItem(token2, writer);
		}
		// The ids are written one header per value, not packed; the reader accepts both forms.
		List<int> field3 = obj.AttackerNotAvailablePassiveSkillList;
		if (field3 != null)
		{
			List<int> list2 = field3;
            using (var enumerator2 = list2.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    int skillId = enumerator2.Current;
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(skillId, writer);
                }
            }
		}
		// WriteInt32 uses standard int32 varint encoding, so a value under 128 takes one byte
		// while a negative damage is sign-extended to ten bytes.
		int damage = obj.Damage;
		if (damage != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(damage, writer);
		}
		int damagePercent = obj.DamagePercent;
		if (damagePercent != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(damagePercent, writer);
		}
		// Only true is written; false is the absent state.
		bool firstActivation = obj.FirstActivation;
		if (firstActivation)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(firstActivation, writer);
		}
		int postSeed = obj.PostSeed;
		if (postSeed != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(postSeed, writer);
		}
		int seedUpdateCount = obj.SeedUpdateCount;
		if (seedUpdateCount != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(seedUpdateCount, writer);
		}
		// The target side mirrors the attacker side: affect skills go in field 9, the key in field
		// 10 and the unavailable passive ids in field 11.
		List<BattleVerifyAffectSkillInfo> field4 = obj.TargetAffectSkillList;
		if (field4 != null)
		{
            List<BattleVerifyAffectSkillInfo> list3 = field4;
            using (var enumerator3 = list3.GetEnumerator())
            {
                while (enumerator3.MoveNext())
                {
                    BattleVerifyAffectSkillInfo info = enumerator3.Current;
                    ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                    SubItemToken token2 = ProtoWriter.StartSubItem(info, writer);
                    Write(info, writer);
                    ProtoWriter.EndSubItem(token2, writer);
                }
            }
		}
		ObjectKey field5 = obj.TargetKey;
		if (field5 != null)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			SubItemToken token3 = ProtoWriter.StartSubItem(field5, writer);
			Write(field5, writer);
			ProtoWriter.EndSubItem(token3, writer);
		}
		List<int> field6 = obj.TargetNotAvailablePassiveSkillList;
		if (field6 != null)
		{
			List<int> list4 = field6;
            using (var enumerator4 = list4.GetEnumerator())
            {
                while (enumerator4.MoveNext())
                {
                    int skillId = enumerator4.Current;
                    ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(skillId, writer);
                }
            }
		}
		// The enum is sent as its underlying int. The default member is omitted, so on read Type
		// is not assigned.
		AttackResult field7 = obj.Type;
		if (field7 != default(AttackResult))
		{
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int) field7, writer);
		}
		byte effectIndex = obj.UseSkillEffectIndex;
		if (effectIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
			ProtoWriter.WriteByte(effectIndex, writer);
		}
		int useSkillId = obj.UseSkillId;
		if (useSkillId != 0)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
			ProtoWriter.WriteInt32(useSkillId, writer);
		}
		int usedSeed = obj.UsedSeed;
		if (usedSeed != 0)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
			ProtoWriter.WriteInt32(usedSeed, writer);
		}
	}

	/// <summary>
	/// Reads BattleVerifyDamageInfo field by field. The two affect-skill lists and the two
	/// passive-id lists append to any list already on the object, and the two keys merge into
	/// existing ones.
	/// </summary>
	private static BattleVerifyDamageInfo Read(BattleVerifyDamageInfo obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					List<BattleVerifyAffectSkillInfo> field = obj.AttackerAffectSkillList;
					var list = field;
					if (field == null)
					{
						field = new List<BattleVerifyAffectSkillInfo>();
					}
					int lastFieldNumber = reader.FieldNumber;
					do
					{
						List<BattleVerifyAffectSkillInfo> tmpByRef = field;
						SubItemToken token2 = ProtoReader.StartSubItem(reader);
						BattleVerifyAffectSkillInfo item = Read((BattleVerifyAffectSkillInfo) null, reader);
						ProtoReader.EndSubItem(token2, reader);
						tmpByRef.Add(item);
					} while (reader.TryReadFieldHeader(lastFieldNumber));

					list = ReferenceEquals(list, field) ? null : field;
					if (list != null)
					{
						obj.AttackerAffectSkillList = list;
					}
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					// The current AttackerKey is handed to the ObjectKey reader so that nested
					// fields merge into it. A non-null result replaces the property.
					var field = obj.AttackerKey;
					var token2 = ProtoReader.StartSubItem(reader);
					var tmpByRef = Read(field, reader);
					ProtoReader.EndSubItem(token2, reader);
					var item = tmpByRef;
					if (item != null)
					{
						obj.AttackerKey = item;
					}
					continue;
				}
				case 3:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					List<int> field = obj.AttackerNotAvailablePassiveSkillList;
					List<int> list = field;
					if (field == null)
					{
						field = new List<int>();
					}
					// Field 3 may arrive in either layout. A varint wire type means one header per
					// id, read with the same TryReadFieldHeader loop as the message lists. A
					// String wire type means a packed block whose length bounds the sub-item.
					if (reader.WireType != WireType.String)
					{
						int lastFieldNumber = reader.FieldNumber;
						do
						{
							field.Add(reader.ReadInt32());
						} while (reader.TryReadFieldHeader(lastFieldNumber));
					}
					else
					{
						// In the packed form HasSubValue returns false once the block's bytes are
						// used up. Example: a block holding the varints 5 and 300 adds 5, then
						// 300, then stops, appending two entries after any the list already had.
						SubItemToken packedToken = ProtoReader.StartSubItem(reader);
						while (true)
						{
							if (!ProtoReader.HasSubValue(WireType.Variant, reader))
							{
								break;
							}
							field.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(packedToken, reader);
					}
					list = ReferenceEquals(list, field) ? null : field;
					if (list != null)
					{
						obj.AttackerNotAvailablePassiveSkillList = list;
					}
					continue;
				}
				case 4:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					// Scalars are assigned as read, so a later repeat of the same field number
					// overwrites an earlier value.
					int value = reader.ReadInt32();
					obj.Damage = value;
					continue;
				}
				case 5:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					int value = reader.ReadInt32();
					obj.DamagePercent = value;
					continue;
				}
				case 6:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					bool value = reader.ReadBoolean();
					obj.FirstActivation = value;
					continue;
				}
				case 7:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					int value = reader.ReadInt32();
					obj.PostSeed = value;
					continue;
				}
				case 8:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					int value = reader.ReadInt32();
					obj.SeedUpdateCount = value;
					continue;
				}
				case 9:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					// Like field 1, entries are appended to an existing TargetAffectSkillList, and
					// each element is read into a new object.
					List<BattleVerifyAffectSkillInfo> field = obj.TargetAffectSkillList;
					List<BattleVerifyAffectSkillInfo> list = field;
					if (field == null)
					{
						field = new List<BattleVerifyAffectSkillInfo>();
					}
					int lastFieldNumber = reader.FieldNumber;
					do
					{
						List<BattleVerifyAffectSkillInfo> tmpByRef = field;
						SubItemToken token2 = ProtoReader.StartSubItem(reader);
						BattleVerifyAffectSkillInfo item = Read((BattleVerifyAffectSkillInfo) null, reader);
						ProtoReader.EndSubItem(token2, reader);
						tmpByRef.Add(item);
					} while (reader.TryReadFieldHeader(lastFieldNumber));
					list = ReferenceEquals(list, field) ? null : field;
					if (list != null)
					{
						obj.TargetAffectSkillList = list;
					}
					continue;
				}
				case 10:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					var field = obj.TargetKey;
					var token2 = ProtoReader.StartSubItem(reader);
					var tmpByRef = Read(field, reader);
					ProtoReader.EndSubItem(token2, reader);
					var item = tmpByRef;
					if (item != null)
					{
						obj.TargetKey = item;
					}
					continue;
				}
				case 11:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					List<int> field = obj.TargetNotAvailablePassiveSkillList;
					List<int> list = field;
					if (field == null)
					{
						field = new List<int>();
					}
					// The same two layouts as field 3 are accepted for the target's unavailable
					// passive ids.
					if (reader.WireType != WireType.String)
					{
						int lastFieldNumber = reader.FieldNumber;
						do
						{
							field.Add(reader.ReadInt32());
						} while (reader.TryReadFieldHeader(lastFieldNumber));
					}
					else
					{
						SubItemToken packedToken = ProtoReader.StartSubItem(reader);
						while (true)
						{
							if (!ProtoReader.HasSubValue(WireType.Variant, reader))
							{
								break;
							}
							field.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(packedToken, reader);
					}
					list = ReferenceEquals(list, field) ? null : field;
					if (list != null)
					{
						obj.TargetNotAvailablePassiveSkillList = list;
					}
					continue;
				}
				case 12:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					// No range check is made: any int, including one with no named AttackResult
					// member, is cast and stored.
					int value = reader.ReadInt32();
					AttackResult attackResult = (AttackResult) value;
					obj.Type = attackResult;
					continue;
				}
				case 13:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					byte value = reader.ReadByte();
					obj.UseSkillEffectIndex = value;
					continue;
				}
				case 14:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					int value = reader.ReadInt32();
					obj.UseSkillId = value;
					continue;
				}
				case 15:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					int value = reader.ReadInt32();
					obj.UsedSeed = value;
					continue;
				}
				default:
				{
					if (obj == null)
					{
						BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					reader.SkipField();
					continue;
				}
				}
		}

				// This covers an empty message with no object passed in, so the caller always gets
				// an instance.
				if (obj == null)
				{
					BattleVerifyDamageInfo newObj = new BattleVerifyDamageInfo();
					ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
				}
		return obj;
	}

	/// <summary>
	/// Writes the caster key as a field-1 sub-message, then UseSkillEffectIndex and UseSkillId as
	/// varints when non-zero.
	/// </summary>
	private static void Write(BattleVerifyAffectSkillInfo obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(BattleVerifyAffectSkillInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleVerifyAffectSkillInfo), obj.GetType());
		}
		ObjectKey field = obj.CasterKey;
		if (field != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(field, writer);
			Write(field, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		byte effectIndex = obj.UseSkillEffectIndex;
		if (effectIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteByte(effectIndex, writer);
		}
		int useSkillId = obj.UseSkillId;
		if (useSkillId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(useSkillId, writer);
		}
	}

	/// <summary>
	/// Reads the fields written above. CasterKey merges into the existing key, while the list
	/// readers pass null so that each element is a fresh object.
	/// </summary>
	private static BattleVerifyAffectSkillInfo Read(BattleVerifyAffectSkillInfo obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if (obj == null)
					{
						BattleVerifyAffectSkillInfo newObj = new BattleVerifyAffectSkillInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					// The existing CasterKey is passed to the ObjectKey reader. A null result
					// keeps it, and any other result replaces it.
					ObjectKey field = obj.CasterKey;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					ObjectKey tmpByRef = Read(field, reader);
					ProtoReader.EndSubItem(token2, reader);
					ObjectKey item = tmpByRef;
					if (item != null)
					{
						obj.CasterKey = item;
					}
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						BattleVerifyAffectSkillInfo newObj = new BattleVerifyAffectSkillInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					byte value = reader.ReadByte();
					obj.UseSkillEffectIndex = value;
					continue;
				}
				case 3:
				{
					if (obj == null)
					{
						BattleVerifyAffectSkillInfo newObj = new BattleVerifyAffectSkillInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					int value = reader.ReadInt32();
					obj.UseSkillId = value;
					continue;
				}
				default:
				{
					if (obj == null)
					{
						BattleVerifyAffectSkillInfo newObj = new BattleVerifyAffectSkillInfo();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					reader.SkipField();
					continue;
				}
				}
		}

				if (obj == null)
				{
					BattleVerifyAffectSkillInfo newObj = new BattleVerifyAffectSkillInfo();
					ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
				}
		return obj;
	}

	/// <summary>
	/// Writes each caster key as its own field-1 sub-message and the target key as field 2, both
	/// through the ObjectKey writer by upcasting the StageObjectKey.
	/// </summary>
	private static void Write(BattleVerifyGather obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(BattleVerifyGather))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleVerifyGather), obj.GetType());
		}
		List<StageObjectKey> field = obj.CasterKeys;
		if (field != null)
		{
			List<StageObjectKey> list = field;
			using (var enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					StageObjectKey casterKey = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(casterKey, writer);
					Write((ObjectKey) casterKey, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		StageObjectKey field2 = obj.TargetKey;
		if (field2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token2 = ProtoWriter.StartSubItem(field2, writer);
			Write((ObjectKey) field2, writer);
			ProtoWriter.EndSubItem(token2, writer);
		}
	}

	/// <summary>
	/// Reads caster keys into CasterKeys, appending to an existing list, and merges field 2 into
	/// TargetKey.
	/// </summary>
	private static BattleVerifyGather Read(BattleVerifyGather obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if (obj == null)
					{
						BattleVerifyGather newObj = new BattleVerifyGather();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					List<StageObjectKey> field = obj.CasterKeys;
					List<StageObjectKey> list = field;
					if (field == null)
					{
						field = new List<StageObjectKey>();
					}
					int lastFieldNumber = reader.FieldNumber;
					do
					{
						List<StageObjectKey> tmpByRef = field;
						SubItemToken token2 = ProtoReader.StartSubItem(reader);
						// Items are read from a null ObjectKey and cast to StageObjectKey; the
						// cast raises InvalidCastException if another runtime type comes back.
						StageObjectKey item = (StageObjectKey) Read((ObjectKey) null, reader);
						ProtoReader.EndSubItem(token2, reader);
						tmpByRef.Add(item);
					} while (reader.TryReadFieldHeader(lastFieldNumber));
					list = ReferenceEquals(list, field) ? null : field;
					if (list != null)
					{
						obj.CasterKeys = list;
					}
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						BattleVerifyGather newObj = new BattleVerifyGather();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					StageObjectKey field = obj.TargetKey;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					// The current TargetKey is passed in for merging; a null result leaves it as
					// it was.
					StageObjectKey tmpByRef = (StageObjectKey) Read((ObjectKey) field, reader);
					ProtoReader.EndSubItem(token2, reader);
					StageObjectKey item = tmpByRef;
					if (item != null)
					{
						obj.TargetKey = item;
					}
					continue;
				}
				default:
				{
					if (obj == null)
					{
						BattleVerifyGather newObj = new BattleVerifyGather();
						ProtoReader.NoteObject(newObj, reader);
						obj = newObj;
					}
					reader.SkipField();
					continue;
				}
				}
		}

				if (obj == null)
				{
					BattleVerifyGather newObj = new BattleVerifyGather();
					ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
				}
		return obj;
	}

	/// <summary>
	/// Writes BeginUtcTime and LastUtcTime every time, while Id and RemainCount are written only
	/// when non-zero.
	/// </summary>
	private static void Write(ProvideCount obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(ProvideCount))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProvideCount), obj.GetType());
		}
		// Unlike the numeric fields, the DateTime has no default check and goes out through
		// BclHelpers.WriteDateTime under a String header, so even a default DateTime produces
		// field 1.
		DateTime field = obj.BeginUtcTime;
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
		BclHelpers.WriteDateTime(field, writer);
		int field2 = obj.Id;
		if (field2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(field2, writer);
		}
		DateTime field3 = obj.LastUtcTime;
		ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
		BclHelpers.WriteDateTime(field3, writer);
		// A RemainCount of zero is omitted, so a reader leaves its property unset rather than
		// writing zero into it.
		int field4 = obj.RemainCount;
		if (field4 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(field4, writer);
		}
	}
}
