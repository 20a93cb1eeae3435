/*
 * Serializes SharedStat and a few related SytaVia types to and from the protobuf wire format using
 * protobuf-net's ProtoWriter and ProtoReader. The code is a set of paired Write and Read overloads
 * inside the CGPacketSerializer type model. SharedStat's Write emits each nonzero stat under fixed
 * field numbers 1 to 38 and nests BonusStats as a length-delimited sub-message through the
 * SharedBonusStatSet overload. Its Read walks field headers until the reader reports zero,
 * creating the instance only when needed. The other pairs carry no fields: Write only checks the
 * exact runtime type and Read skips every field, so each Write and Read must agree on field
 * numbers and wire types.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using SytaVia;
#pragma warning disable CS1591
#pragma warning disable CS0612
#pragma warning disable CS3021

public sealed partial class CGPacketSerializer : TypeModel {

	/// <summary>
	/// Writes only the stats that differ from their zero default, in ascending field number, so an
	/// all-zero SharedStat with no BonusStats produces an empty message. The value must be
	/// non-null, because GetType is called on it before anything else.
	/// </summary>
	private static void Write(SytaVia.SharedStat value, ProtoBuf.ProtoWriter writer)
	{
		// The comparison is exact rather than an "is" test, so any subclass of SharedStat is
		// rejected here instead of being written as if it were the base type.
		if(((object)value).GetType() != typeof(SytaVia.SharedStat))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SharedStat), ((object)value).GetType());
		}
		int num;
		// A zero value is skipped entirely. On reading, an absent field leaves the property as the
		// target instance already had it, so zero and "not sent" look the same on the wire.
		if((num = value.ACC) != 0)
		{
			// Varint header for field 1 is (1 << 3) | 0 = 0x08, so ACC = 5 becomes the two bytes
			// 0x08 0x05. A negative int32 is sign-extended and takes ten varint bytes.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.ATK) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		float num2;
		// ATK_DELAY is the one float stat, compared against 0f. Negative zero equals 0f and is
		// omitted, while NaN is not equal to zero and is written.
		if((num2 = value.ATK_DELAY) != 0f)
		{
			// Fixed32 writes the float as four little-endian bytes after the header (3 << 3) | 5 =
			// 0x1D, and the Read branch for field 3 must use ReadSingle to match.
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(num2, writer);
		}
		if((num = value.ATK_SPEED) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.BLK) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		SytaVia.SharedBonusStatSet sharedBonusStatSet;
		// A null BonusStats writes nothing for field 6. Reading then leaves whatever BonusStats
		// the target instance already holds.
		if((sharedBonusStatSet = value.BonusStats) != null)
		{
			// WireType.String means length-delimited: the nested bonus set is framed by a length
			// prefix rather than a terminator.
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			// StartSubItem and EndSubItem must stay paired around the nested Write; the token
			// returned here is what EndSubItem uses to close the length-delimited block.
			SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(sharedBonusStatSet, writer);
			Write(sharedBonusStatSet, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		// Fields 7 through 38 all follow the int32 pattern, and the field numbers track the
		// alphabetical order of the property names. The Read branches below must keep exactly the
		// same numbers.
		if((num = value.CRI) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.CRI_DMG_RATE) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.CRI_RESISTANCE) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.CUR_HP) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.CUR_RUNE) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.DEF) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.DEF_PENETRATION) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.EVA) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.FOOD_GATHERING_SPEED) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.HATE_RATE) != 0)
		{
			// Field 16 is the first whose header no longer fits in one byte: 16 << 3 = 128 encodes
			// as 0x80 0x01. Every field from here to 38 costs two header bytes.
			ProtoBuf.ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.HEAL_BONUS_RATE) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.HEAL_BY_DMG_RATE) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.HP_REGEN) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.INCREASE_FOOD_GATHERING) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.INCREASE_RESOURCE_GATHERING) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.MAX_HP) != 0)
		{
			// MAX_HP uses field 22, header (22 << 3) | 0 = 176, which encodes as 0xB0 0x01.
			ProtoBuf.ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.MAX_RUNE) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.MV_SPEED) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(24, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.NO_DEF_RATE) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.NO_DEF_RATE_RESISTANCE) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(26, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.PARRY) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.PVP_ATK) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(28, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.PVP_DEF) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(29, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.RECEIVE_HEAL_BONUS_RATE) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(30, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.RESISTANCE) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(31, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.RESOURCE_GATHERING_SPEED) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(32, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.SKILL_ACC) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(33, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.SKILL_DMG_RATE) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(34, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.SUB_MAX_HP_REGEN) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(35, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.TOWNBATTLE_ATK) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(36, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.TOWNBATTLE_DEF) != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(37, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		if((num = value.TREASURE_CHEST) != 0)
		{
			// TREASURE_CHEST is the highest field number, 38. Read treats anything above it as
			// unknown and skips it.
			ProtoBuf.ProtoWriter.WriteFieldHeader(38, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
	}
	/// <summary>
	/// Fills an existing SharedStat when one is passed in, merging sent fields over its current
	/// values, or builds a new one when value is null. The result is never null. If a field number
	/// repeats, the later value overwrites the earlier one, except BonusStats, which is merged.
	/// </summary>
	private static SytaVia.SharedStat Read(SytaVia.SharedStat value, ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
		// ends the loop. A positive number selects the branch below.
		while((num = reader.ReadFieldHeader()) > 0)
		{
			if(num == 1)
			{
				// Every branch repeats this null check so that whichever field arrives first
				// creates the instance. NoteObject registers the new object with the reader before
				// any property is set on it.
				if(value == null)
				{
					SytaVia.SharedStat sharedStat;
					ProtoBuf.ProtoReader.NoteObject(sharedStat = new SytaVia.SharedStat(), reader);
					value = sharedStat;
				}
				// ReadInt32 decodes the varint into 32 bits. The ten-byte encoding of a negative
				// value written by Write comes back as the original negative number.
				int num2 = reader.ReadInt32();
				value.ACC = num2;
			}

			else if(num == 2)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat2;
					ProtoBuf.ProtoReader.NoteObject(sharedStat2 = new SytaVia.SharedStat(), reader);
					value = sharedStat2;
				}
				int num2 = reader.ReadInt32();
				value.ATK = num2;
			}

			else if(num == 3)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat3;
					ProtoBuf.ProtoReader.NoteObject(sharedStat3 = new SytaVia.SharedStat(), reader);
					value = sharedStat3;
				}
				// Field 3 is read as a four-byte float to match the Fixed32 encoding used on the
				// write side.
				float num3 = reader.ReadSingle();
				value.ATK_DELAY = num3;
			}

			else if(num == 4)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat4;
					ProtoBuf.ProtoReader.NoteObject(sharedStat4 = new SytaVia.SharedStat(), reader);
					value = sharedStat4;
				}
				int num2 = reader.ReadInt32();
				value.ATK_SPEED = num2;
			}

			else if(num == 5)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat5;
					ProtoBuf.ProtoReader.NoteObject(sharedStat5 = new SytaVia.SharedStat(), reader);
					value = sharedStat5;
				}
				int num2 = reader.ReadInt32();
				value.BLK = num2;
			}

			else if(num == 6)
			{
				// Field 6 carries the nested bonus set. The instance is created first because its
				// current BonusStats is needed below.
				if(value == null)
				{
					SytaVia.SharedStat sharedStat6;
					ProtoBuf.ProtoReader.NoteObject(sharedStat6 = new SytaVia.SharedStat(), reader);
					value = sharedStat6;
				}
				SytaVia.SharedBonusStatSet sharedBonusStatSet;
				// Passing the existing BonusStats into the nested Read makes a repeated field 6
				// merge into the same object instead of replacing it. For example, two field-6
				// blocks setting different bonus fields leave both set.
				sharedBonusStatSet = value.BonusStats;
				SytaVia.SharedBonusStatSet sharedBonusStatSet2;
				// StartSubItem reads the length prefix and limits the reader to that many bytes,
				// so the nested Read's loop stops at the block's end. EndSubItem then checks and
				// restores the outer position.
				SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				sharedBonusStatSet2 = Read(sharedBonusStatSet, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				SytaVia.SharedBonusStatSet sharedBonusStatSet3 = sharedBonusStatSet2;
				// The property is assigned only when the nested Read returned a non-null set, so
				// an existing BonusStats reference is never cleared here.
				if(sharedBonusStatSet3 != null)
				{
					value.BonusStats = sharedBonusStatSet3;
				}
			}

			else if(num == 7)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat7;
					ProtoBuf.ProtoReader.NoteObject(sharedStat7 = new SytaVia.SharedStat(), reader);
					value = sharedStat7;
				}
				int num2 = reader.ReadInt32();
				value.CRI = num2;
			}

			else if(num == 8)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat8;
					ProtoBuf.ProtoReader.NoteObject(sharedStat8 = new SytaVia.SharedStat(), reader);
					value = sharedStat8;
				}
				int num2 = reader.ReadInt32();
				value.CRI_DMG_RATE = num2;
			}

			else if(num == 9)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat9;
					ProtoBuf.ProtoReader.NoteObject(sharedStat9 = new SytaVia.SharedStat(), reader);
					value = sharedStat9;
				}
				int num2 = reader.ReadInt32();
				value.CRI_RESISTANCE = num2;
			}

			else if(num == 10)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat10;
					ProtoBuf.ProtoReader.NoteObject(sharedStat10 = new SytaVia.SharedStat(), reader);
					value = sharedStat10;
				}
				int num2 = reader.ReadInt32();
				value.CUR_HP = num2;
			}

			else if(num == 11)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat11;
					ProtoBuf.ProtoReader.NoteObject(sharedStat11 = new SytaVia.SharedStat(), reader);
					value = sharedStat11;
				}
				int num2 = reader.ReadInt32();
				value.CUR_RUNE = num2;
			}

			else if(num == 12)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat12;
					ProtoBuf.ProtoReader.NoteObject(sharedStat12 = new SytaVia.SharedStat(), reader);
					value = sharedStat12;
				}
				int num2 = reader.ReadInt32();
				value.DEF = num2;
			}

			else if(num == 13)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat13;
					ProtoBuf.ProtoReader.NoteObject(sharedStat13 = new SytaVia.SharedStat(), reader);
					value = sharedStat13;
				}
				int num2 = reader.ReadInt32();
				value.DEF_PENETRATION = num2;
			}

			else if(num == 14)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat14;
					ProtoBuf.ProtoReader.NoteObject(sharedStat14 = new SytaVia.SharedStat(), reader);
					value = sharedStat14;
				}
				int num2 = reader.ReadInt32();
				value.EVA = num2;
			}

			else if(num == 15)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat15;
					ProtoBuf.ProtoReader.NoteObject(sharedStat15 = new SytaVia.SharedStat(), reader);
					value = sharedStat15;
				}
				int num2 = reader.ReadInt32();
				value.FOOD_GATHERING_SPEED = num2;
			}

			else if(num == 16)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat16;
					ProtoBuf.ProtoReader.NoteObject(sharedStat16 = new SytaVia.SharedStat(), reader);
					value = sharedStat16;
				}
				int num2 = reader.ReadInt32();
				value.HATE_RATE = num2;
			}

			else if(num == 17)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat17;
					ProtoBuf.ProtoReader.NoteObject(sharedStat17 = new SytaVia.SharedStat(), reader);
					value = sharedStat17;
				}
				int num2 = reader.ReadInt32();
				value.HEAL_BONUS_RATE = num2;
			}

			else if(num == 18)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat18;
					ProtoBuf.ProtoReader.NoteObject(sharedStat18 = new SytaVia.SharedStat(), reader);
					value = sharedStat18;
				}
				int num2 = reader.ReadInt32();
				value.HEAL_BY_DMG_RATE = num2;
			}

			else if(num == 19)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat19;
					ProtoBuf.ProtoReader.NoteObject(sharedStat19 = new SytaVia.SharedStat(), reader);
					value = sharedStat19;
				}
				int num2 = reader.ReadInt32();
				value.HP_REGEN = num2;
			}

			else if(num == 20)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat20;
					ProtoBuf.ProtoReader.NoteObject(sharedStat20 = new SytaVia.SharedStat(), reader);
					value = sharedStat20;
				}
				int num2 = reader.ReadInt32();
				value.INCREASE_FOOD_GATHERING = num2;
			}

			else if(num == 21)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat21;
					ProtoBuf.ProtoReader.NoteObject(sharedStat21 = new SytaVia.SharedStat(), reader);
					value = sharedStat21;
				}
				int num2 = reader.ReadInt32();
				value.INCREASE_RESOURCE_GATHERING = num2;
			}

			else if(num == 22)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat22;
					ProtoBuf.ProtoReader.NoteObject(sharedStat22 = new SytaVia.SharedStat(), reader);
					value = sharedStat22;
				}
				int num2 = reader.ReadInt32();
				value.MAX_HP = num2;
			}

			else if(num == 23)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat23;
					ProtoBuf.ProtoReader.NoteObject(sharedStat23 = new SytaVia.SharedStat(), reader);
					value = sharedStat23;
				}
				int num2 = reader.ReadInt32();
				value.MAX_RUNE = num2;
			}

			else if(num == 24)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat24;
					ProtoBuf.ProtoReader.NoteObject(sharedStat24 = new SytaVia.SharedStat(), reader);
					value = sharedStat24;
				}
				int num2 = reader.ReadInt32();
				value.MV_SPEED = num2;
			}

			else if(num == 25)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat25;
					ProtoBuf.ProtoReader.NoteObject(sharedStat25 = new SytaVia.SharedStat(), reader);
					value = sharedStat25;
				}
				int num2 = reader.ReadInt32();
				value.NO_DEF_RATE = num2;
			}

			else if(num == 26)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat26;
					ProtoBuf.ProtoReader.NoteObject(sharedStat26 = new SytaVia.SharedStat(), reader);
					value = sharedStat26;
				}
				int num2 = reader.ReadInt32();
				value.NO_DEF_RATE_RESISTANCE = num2;
			}

			else if(num == 27)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat27;
					ProtoBuf.ProtoReader.NoteObject(sharedStat27 = new SytaVia.SharedStat(), reader);
					value = sharedStat27;
				}
				int num2 = reader.ReadInt32();
				value.PARRY = num2;
			}

			else if(num == 28)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat28;
					ProtoBuf.ProtoReader.NoteObject(sharedStat28 = new SytaVia.SharedStat(), reader);
					value = sharedStat28;
				}
				int num2 = reader.ReadInt32();
				value.PVP_ATK = num2;
			}

			else if(num == 29)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat29;
					ProtoBuf.ProtoReader.NoteObject(sharedStat29 = new SytaVia.SharedStat(), reader);
					value = sharedStat29;
				}
				int num2 = reader.ReadInt32();
				value.PVP_DEF = num2;
			}

			else if(num == 30)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat30;
					ProtoBuf.ProtoReader.NoteObject(sharedStat30 = new SytaVia.SharedStat(), reader);
					value = sharedStat30;
				}
				int num2 = reader.ReadInt32();
				value.RECEIVE_HEAL_BONUS_RATE = num2;
			}

			else if(num == 31)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat31;
					ProtoBuf.ProtoReader.NoteObject(sharedStat31 = new SytaVia.SharedStat(), reader);
					value = sharedStat31;
				}
				int num2 = reader.ReadInt32();
				value.RESISTANCE = num2;
			}

			else if(num == 32)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat32;
					ProtoBuf.ProtoReader.NoteObject(sharedStat32 = new SytaVia.SharedStat(), reader);
					value = sharedStat32;
				}
				int num2 = reader.ReadInt32();
				value.RESOURCE_GATHERING_SPEED = num2;
			}

			else if(num == 33)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat33;
					ProtoBuf.ProtoReader.NoteObject(sharedStat33 = new SytaVia.SharedStat(), reader);
					value = sharedStat33;
				}
				int num2 = reader.ReadInt32();
				value.SKILL_ACC = num2;
			}

			else if(num == 34)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat34;
					ProtoBuf.ProtoReader.NoteObject(sharedStat34 = new SytaVia.SharedStat(), reader);
					value = sharedStat34;
				}
				int num2 = reader.ReadInt32();
				value.SKILL_DMG_RATE = num2;
			}

			else if(num == 35)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat35;
					ProtoBuf.ProtoReader.NoteObject(sharedStat35 = new SytaVia.SharedStat(), reader);
					value = sharedStat35;
				}
				int num2 = reader.ReadInt32();
				value.SUB_MAX_HP_REGEN = num2;
			}

			else if(num == 36)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat36;
					ProtoBuf.ProtoReader.NoteObject(sharedStat36 = new SytaVia.SharedStat(), reader);
					value = sharedStat36;
				}
				int num2 = reader.ReadInt32();
				value.TOWNBATTLE_ATK = num2;
			}

			else if(num == 37)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat37;
					ProtoBuf.ProtoReader.NoteObject(sharedStat37 = new SytaVia.SharedStat(), reader);
					value = sharedStat37;
				}
				int num2 = reader.ReadInt32();
				value.TOWNBATTLE_DEF = num2;
			}

			else if(num == 38)
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat38;
					ProtoBuf.ProtoReader.NoteObject(sharedStat38 = new SytaVia.SharedStat(), reader);
					value = sharedStat38;
				}
				int num2 = reader.ReadInt32();
				value.TREASURE_CHEST = num2;
			}

			else
			{
				if(value == null)
				{
					SytaVia.SharedStat sharedStat39;
					ProtoBuf.ProtoReader.NoteObject(sharedStat39 = new SytaVia.SharedStat(), reader);
					value = sharedStat39;
				}
				reader.SkipField();
			}
		}
		// Reached when no field arrived at all, for example an empty message from an all-zero
		// Write, so the caller still receives a fresh instance with constructor defaults.
		if(value == null)
		{
			SytaVia.SharedStat sharedStat40;
			ProtoBuf.ProtoReader.NoteObject(sharedStat40 = new SytaVia.SharedStat(), reader);
			value = sharedStat40;
		}
		return value;
	}

	/// <summary>
	/// Writes no fields for SharedAdditionalStatList; after the exact-type check, the list always
	/// serializes as an empty message, whatever it contains.
	/// </summary>
	private static void Write(SytaVia.SharedAdditionalStatList value, ProtoBuf.ProtoWriter writer)
	{
		if(((object)value).GetType() != typeof(SytaVia.SharedAdditionalStatList))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SharedAdditionalStatList), ((object)value).GetType());
		}
	}
	/// <summary>
	/// Skips every incoming field, so any content is discarded. It returns the passed instance
	/// unchanged, or a new registered one when value is null, whether or not fields were present.
	/// </summary>
	private static SytaVia.SharedAdditionalStatList Read(SytaVia.SharedAdditionalStatList value, ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num = reader.ReadFieldHeader()) > 0)
		{
			if(value == null)
			{
				SytaVia.SharedAdditionalStatList sharedAdditionalStatList;
				ProtoBuf.ProtoReader.NoteObject(sharedAdditionalStatList = new SytaVia.SharedAdditionalStatList(), reader);
				value = sharedAdditionalStatList;
			}
			reader.SkipField();
		}
		if(value == null)
		{
			SytaVia.SharedAdditionalStatList sharedAdditionalStatList2;
			ProtoBuf.ProtoReader.NoteObject(sharedAdditionalStatList2 = new SytaVia.SharedAdditionalStatList(), reader);
			value = sharedAdditionalStatList2;
		}
		return value;
	}

	/// <summary>
	/// As with the list, only the exact runtime type is checked and nothing is written, so a key
	/// contributes zero bytes inside its enclosing block.
	/// </summary>
	private static void Write(SytaVia.SharedAdditionalStatKey value, ProtoBuf.ProtoWriter writer)
	{
		if(((object)value).GetType() != typeof(SytaVia.SharedAdditionalStatKey))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SharedAdditionalStatKey), ((object)value).GetType());
		}
	}
	/// <summary>
	/// Never constructs a SharedAdditionalStatKey. If value is null when a field arrives or when
	/// the message ends, ThrowCannotCreateInstance raises an error, so callers must supply an
	/// existing key. Given one, it skips all fields and returns it as is.
	/// </summary>
	private static SytaVia.SharedAdditionalStatKey Read(SytaVia.SharedAdditionalStatKey value, ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num = reader.ReadFieldHeader()) > 0)
		{
			if(value == null)
			{
				ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(SytaVia.SharedAdditionalStatKey));
				value = default(SytaVia.SharedAdditionalStatKey);
			}
			reader.SkipField();
		}
		if(value == null)
		{
			ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(SytaVia.SharedAdditionalStatKey));
			value = default(SytaVia.SharedAdditionalStatKey);
		}
		return value;
	}

	/// <summary>
	/// The only accepted implementation is SharedAdditionalStatKeyComparer. For any other
	/// implementation the GetType check fails, because GetType never returns an interface type, and
	/// ThrowUnexpectedSubtype is called.
	/// </summary>
	private static void Write(System.Collections.Generic.IEqualityComparer<SytaVia.SharedAdditionalStatKey> value, ProtoBuf.ProtoWriter writer)
	{
		SytaVia.SharedAdditionalStatKeyComparer sharedAdditionalStatKeyComparer;
		if(!((object)value is SytaVia.SharedAdditionalStatKeyComparer))
		{
			if(((object)value).GetType() != typeof(System.Collections.Generic.IEqualityComparer<SytaVia.SharedAdditionalStatKey>))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(System.Collections.Generic.IEqualityComparer<SytaVia.SharedAdditionalStatKey>), ((object)value).GetType());
			}
			return;
		}
		// Field 929 tags the comparer as a nested sub-message. Its header (929 << 3) | 2 = 7434
		// encodes as the varint bytes 0x8A 0x3A.
		ProtoBuf.ProtoWriter.WriteFieldHeader(929, WireType.String, writer);
		SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
		// The comparer's own Write emits no fields, so the whole output for a comparer is 0x8A
		// 0x3A followed by a zero length byte.
		Write(sharedAdditionalStatKeyComparer = (SytaVia.SharedAdditionalStatKeyComparer)value, writer);
		ProtoBuf.ProtoWriter.EndSubItem(token, writer);
	}
	/// <summary>
	/// Rebuilds an IEqualityComparer for SharedAdditionalStatKey from field 929. Without that
	/// field, a null value raises ThrowCannotCreateInstance, and a non-null value is returned after
	/// its fields are skipped.
	/// </summary>
	private static System.Collections.Generic.IEqualityComparer<SytaVia.SharedAdditionalStatKey> Read(System.Collections.Generic.IEqualityComparer<SytaVia.SharedAdditionalStatKey> value, ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num = reader.ReadFieldHeader()) > 0)
		{
			if(num == 929)
			{
				// A comparer of some other type is copied into a new
				// SharedAdditionalStatKeyComparer with ProtoReader.Merge, so the cast below always
				// sees the concrete type. A null value skips this step and stays null for the
				// cast.
				if(value != null && !((object)value is SytaVia.SharedAdditionalStatKeyComparer))
				{
					System.Collections.Generic.IEqualityComparer<SytaVia.SharedAdditionalStatKey> equalityComparer;
					ProtoBuf.ProtoReader.NoteObject(equalityComparer = new SytaVia.SharedAdditionalStatKeyComparer(), reader);
					value = (System.Collections.Generic.IEqualityComparer<SytaVia.SharedAdditionalStatKey>)ProtoBuf.ProtoReader.Merge(reader, (object)value, (object)equalityComparer);
				}
				SytaVia.SharedAdditionalStatKeyComparer sharedAdditionalStatKeyComparer;
				// When value is null the cast yields null, and the nested Read then creates and
				// registers a new comparer.
				sharedAdditionalStatKeyComparer = (SytaVia.SharedAdditionalStatKeyComparer)(object)value;
				SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				SytaVia.SharedAdditionalStatKeyComparer sharedAdditionalStatKeyComparer2;
				value = (System.Collections.Generic.IEqualityComparer<SytaVia.SharedAdditionalStatKey>)(sharedAdditionalStatKeyComparer2 = Read(sharedAdditionalStatKeyComparer, reader));
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
			}
			else
			{
				// Fields other than 929 are skipped only when a comparer already exists. Otherwise
				// there is no type to construct and the error is raised before skipping.
				if(value == null)
				{
					ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(System.Collections.Generic.IEqualityComparer<SytaVia.SharedAdditionalStatKey>));
					value = default(System.Collections.Generic.IEqualityComparer<SytaVia.SharedAdditionalStatKey>);
				}
				reader.SkipField();
			}
		}
		// An empty message with no existing comparer ends here with ThrowCannotCreateInstance
		// rather than returning null.
		if(value == null)
		{
			ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(System.Collections.Generic.IEqualityComparer<SytaVia.SharedAdditionalStatKey>));
			value = default(System.Collections.Generic.IEqualityComparer<SytaVia.SharedAdditionalStatKey>);
		}
		return value;
	}

	/// <summary>
	/// Same exact-type check with no fields written, which is why the field-929 block above is
	/// always empty.
	/// </summary>
	private static void Write(SytaVia.SharedAdditionalStatKeyComparer value, ProtoBuf.ProtoWriter writer)
	{
		if(((object)value).GetType() != typeof(SytaVia.SharedAdditionalStatKeyComparer))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SharedAdditionalStatKeyComparer), ((object)value).GetType());
		}
	}
	/// <summary>
	/// Skips all fields and returns the given comparer, or a newly created and registered one when
	/// none was passed, so the field-929 path always produces a usable object.
	/// </summary>
	private static SytaVia.SharedAdditionalStatKeyComparer Read(SytaVia.SharedAdditionalStatKeyComparer value, ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num = reader.ReadFieldHeader()) > 0)
		{
			if(value == null)
			{
				SytaVia.SharedAdditionalStatKeyComparer sharedAdditionalStatKeyComparer;
				ProtoBuf.ProtoReader.NoteObject(sharedAdditionalStatKeyComparer = new SytaVia.SharedAdditionalStatKeyComparer(), reader);
				value = sharedAdditionalStatKeyComparer;
			}
			reader.SkipField();
		}
		if(value == null)
		{
			SytaVia.SharedAdditionalStatKeyComparer sharedAdditionalStatKeyComparer2;
			ProtoBuf.ProtoReader.NoteObject(sharedAdditionalStatKeyComparer2 = new SytaVia.SharedAdditionalStatKeyComparer(), reader);
			value = sharedAdditionalStatKeyComparer2;
		}
		return value;
	}

	/// <summary>
	/// Checks the exact runtime type and writes nothing, so SharedAdditionalStatData serializes as
	/// an empty message.
	/// </summary>
	private static void Write(SytaVia.SharedAdditionalStatData value, ProtoBuf.ProtoWriter writer)
	{
		if(((object)value).GetType() != typeof(SytaVia.SharedAdditionalStatData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SharedAdditionalStatData), ((object)value).GetType());
		}
	}
	/// <summary>
	/// Like the key's Read, it cannot create an instance: a null value raises
	/// ThrowCannotCreateInstance, either at the first field or at the end of the message. An
	/// existing value is returned with all fields skipped.
	/// </summary>
	private static SytaVia.SharedAdditionalStatData Read(SytaVia.SharedAdditionalStatData value, ProtoBuf.ProtoReader reader)
	{
		int num;
		while((num = reader.ReadFieldHeader()) > 0)
		{
			if(value == null)
			{
				ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(SytaVia.SharedAdditionalStatData));
				value = default(SytaVia.SharedAdditionalStatData);
			}
			reader.SkipField();
		}
		if(value == null)
		{
			ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(SytaVia.SharedAdditionalStatData));
			value = default(SytaVia.SharedAdditionalStatData);
		}
		return value;
	}

	/// <summary>
	/// Only verifies that the runtime type is exactly BaseApplyEffectSkillInfo, calling
	/// ThrowUnexpectedSubtype for derived types. No fields are emitted.
	/// </summary>
	private static void Write(SytaVia.BaseApplyEffectSkillInfo value, ProtoBuf.ProtoWriter writer)
	{
		if(((object)value).GetType() != typeof(SytaVia.BaseApplyEffectSkillInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BaseApplyEffectSkillInfo), ((object)value).GetType());
		}
	}
}
