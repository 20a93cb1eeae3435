/*
 * Encodes and decodes the land, harvest and help packets of the CGPacket set in protobuf wire
 * format, using protobuf-net's ProtoWriter and ProtoReader. Each packet type has a matching static
 * Write and Read overload on this partial TypeModel. Write emits fields in ascending field-number
 * order and leaves out default-valued ones. Read loops over field headers, creates the target
 * lazily and fills properties by field number. Nested values (land data, reward items, key/value
 * pairs, dates) are framed as length-delimited sub-items and passed to other Write/Read overloads
 * of the same class, so the field numbers used by Write and Read must stay in step.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Writes the harvest answer: fields 1 to 4 only when they are non-default, and field 5 always.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.GCTakeLandProductAnsPacket a, ProtoWriter b)
	{
		// Only the exact packet type is accepted, so an instance of a subclass makes
		// ThrowUnexpectedSubtype throw instead of being written as its base type.
		if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCTakeLandProductAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCTakeLandProductAnsPacket), a.GetType());
		}
		// Zero is the proto default and is left out, so the reader never assigns CurrProduce and
		// it keeps whatever the newly created packet holds.
		int currProduce = a.CurrProduce;
		if (currProduce != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(currProduce, b);
		}
		// SUCCESS acts as the default here, just as zero does for the ints, so a successful answer
		// carries no field 2.
		SytaVia.ContentsErrorCode errorCode = a.ErrorCode;
		if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32((int)errorCode, b);
		}
		// A null list writes nothing. Otherwise each pair becomes its own field-3 sub-item, so
		// three pairs give three consecutive field-3 records rather than one packed block.
		List<KeyValuePair<SytaVia.ItemCategory, int>> gainProduce = a.GainProduce;
		if (gainProduce != null)
		{
			foreach (KeyValuePair<SytaVia.ItemCategory, int> item in gainProduce)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				// StartSubItem opens a length-delimited frame that EndSubItem closes after the
				// KeyValuePair overload of Write has emitted the pair's own fields.
				SubItemToken token = ProtoWriter.StartSubItem(null, b);
				Write(item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		int index = a.Index;
		if (index != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(index, b);
		}
		// The completion time is written even at its default value, as a length-delimited DateTime
		// sub-message produced by BclHelpers.
		DateTime produceCompleteTime = a.ProduceCompleteTime;
		ProtoWriter.WriteFieldHeader(5, WireType.String, b);
		BclHelpers.WriteDateTime(produceCompleteTime, b);
	}
	/// <summary>
	/// Reads into a when one is passed in, otherwise builds a new packet. Fields may arrive in any
	/// order, and a later duplicate of a scalar field overwrites the earlier value.
	/// </summary>
	private static M2Share.Packet.CGPacket.GCTakeLandProductAnsPacket Read(M2Share.Packet.CGPacket.GCTakeLandProductAnsPacket a, ProtoReader b)
	{
		int num;
		// ReadFieldHeader returns zero or less at the end of the current message or sub-item, and
		// that ends the loop.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				// The packet is created only when the first field is seen and is registered with
				// NoteObject so the reader can track the instance; every case repeats the same
				// guard.
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCTakeLandProductAnsPacket(), b);
				}
				a.CurrProduce = b.ReadInt32();
				break;
			case 2:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCTakeLandProductAnsPacket(), b);
				}
				// The cast does not validate the number, so an error code that the enum does not
				// define is kept as its raw value.
				a.ErrorCode = (SytaVia.ContentsErrorCode)b.ReadInt32();
				break;
			case 3:
			{
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCTakeLandProductAnsPacket(), b);
				}
				// keyValuePairs1 remembers the packet's original list. An existing list is reused
				// and appended to, and a new one is created only when there is none.
				List<KeyValuePair<SytaVia.ItemCategory, int>> keyValuePairs = a.GainProduce;
				List<KeyValuePair<SytaVia.ItemCategory, int>> keyValuePairs1 = keyValuePairs;
				if (keyValuePairs == null)
				{
					keyValuePairs = new List<KeyValuePair<SytaVia.ItemCategory, int>>();
				}
				// Consecutive field-3 records are read in one pass: TryReadFieldHeader consumes
				// the next header and returns true only while that field has the same number.
				int fieldNumber = b.FieldNumber;
				do
				{
					List<KeyValuePair<SytaVia.ItemCategory, int>> keyValuePairs2 = keyValuePairs;
					// Each entry starts as a default pair and is filled by the KeyValuePair
					// overload of Read from the sub-item bounded by StartSubItem and EndSubItem.
					KeyValuePair<SytaVia.ItemCategory, int> keyValuePair = new KeyValuePair<SytaVia.ItemCategory, int>();
					KeyValuePair<SytaVia.ItemCategory, int> now = keyValuePair;
					SubItemToken token = ProtoReader.StartSubItem(b);
					KeyValuePair<SytaVia.ItemCategory, int> keyValuePair1 = CGPacketSerializer.Read(now, b);
					ProtoReader.EndSubItem(token, b);
					keyValuePairs2.Add(keyValuePair1);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// If the working list is still the packet's own list, the entries were appended in
				// place and nothing is reassigned; otherwise the new list is stored. Example:
				// GainProduce is null and two field-3 records arrive, so a fresh two-item list is
				// assigned to GainProduce.
				keyValuePairs1 = keyValuePairs1 == keyValuePairs ? null : keyValuePairs;
				if (keyValuePairs1 != null)
				{
					a.GainProduce = keyValuePairs1;
				}
				break;
			}
			case 4:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCTakeLandProductAnsPacket(), b);
				}
				a.Index = b.ReadInt32();
				break;
			case 5:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCTakeLandProductAnsPacket(), b);
				}
				a.ProduceCompleteTime = BclHelpers.ReadDateTime(b);
				break;
			// Unknown field numbers are skipped, so extra fields from a sender do not break this
			// reader.
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCTakeLandProductAnsPacket(), b);
				}
				b.SkipField();
				break;
			}
		}
		// An empty message still produces an instance, so this method never returns null.
		if (a == null)
		{
			ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCTakeLandProductAnsPacket(), b);
		}
		return a;
	}
	/// <summary>
	/// Field 1 is the only field, so a null LandData sends an empty message.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.GCLandUpdatePacket a, ProtoWriter b)
	{
		if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCLandUpdatePacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCLandUpdatePacket), a.GetType());
		}
		SytaVia.LandData landData = a.LandData;
		if (landData != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(landData, b);
			Write(landData, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}
	private static M2Share.Packet.CGPacket.GCLandUpdatePacket Read(M2Share.Packet.CGPacket.GCLandUpdatePacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandUpdatePacket(), b);
				}
				b.SkipField();
			}
			else
			{
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandUpdatePacket(), b);
				}
				// The current LandData is passed to the LandData overload of Read as its starting
				// value.
				SytaVia.LandData lD = a.LandData;
				SubItemToken token = ProtoReader.StartSubItem(b);
				SytaVia.LandData landDatum = CGPacketSerializer.Read(lD, b);
				ProtoReader.EndSubItem(token, b);
				SytaVia.LandData landData = landDatum;
				// Only a non-null result is stored, so reading never clears an existing LandData.
				if (landData != null)
				{
					a.LandData = landData;
				}
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandUpdatePacket(), b);
		}
		return a;
	}
	private static void Write(M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket a, ProtoWriter b)
	{
		if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket), a.GetType());
		}
		// A null name is left out, while an empty string is still written as field 1.
		string name = a.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(name, b);
		}
		// LAND_BLESS is treated as the default HelpType and is not written; a reader that gets no
		// field 2 keeps the packet's initial Type.
		SytaVia.HelpType type = a.Type;
		if (type != SytaVia.HelpType.LAND_BLESS)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32((int)type, b);
		}
		int value1 = a.Value1;
		if (value1 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(value1, b);
		}
		int value2 = a.Value2;
		if (value2 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(value2, b);
		}
		// ValueTime is always written as field 5, whatever its value.
		DateTime valueTime = a.ValueTime;
		ProtoWriter.WriteFieldHeader(5, WireType.String, b);
		BclHelpers.WriteDateTime(valueTime, b);
	}
	private static M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket Read(M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket(), b);
				}
				// The name is assigned only when ReadString returns a non-null string.
				string str = b.ReadString();
				if (str != null)
				{
					a.Name = str;
				}
				break;
			}
			case 2:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket(), b);
				}
				a.Type = (SytaVia.HelpType)b.ReadInt32();
				break;
			case 3:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket(), b);
				}
				a.Value1 = b.ReadInt32();
				break;
			case 4:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket(), b);
				}
				a.Value2 = b.ReadInt32();
				break;
			case 5:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket(), b);
				}
				a.ValueTime = BclHelpers.ReadDateTime(b);
				break;
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket(), b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCNotifyHelpAnsPacket(), b);
		}
		return a;
	}
	/// <summary>
	/// The request has no fields, so after the type check its body is empty.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.CGLandGetInstantCostReqPacket a, ProtoWriter b)
	{
		if (a.GetType() != typeof(M2Share.Packet.CGPacket.CGLandGetInstantCostReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGLandGetInstantCostReqPacket), a.GetType());
		}
	}
	private static M2Share.Packet.CGPacket.CGLandGetInstantCostReqPacket Read(M2Share.Packet.CGPacket.CGLandGetInstantCostReqPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			// Every incoming field is skipped; the loop only consumes the body and makes sure an
			// instance exists.
			if (a == null)
			{
				ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGLandGetInstantCostReqPacket(), b);
			}
			b.SkipField();
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGLandGetInstantCostReqPacket(), b);
		}
		return a;
	}
	private static void Write(M2Share.Packet.CGPacket.GCLandGetInstantCostAnsPacket a, ProtoWriter b)
	{
		if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCLandGetInstantCostAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCLandGetInstantCostAnsPacket), a.GetType());
		}
		SytaVia.ContentsErrorCode errorCode = a.ErrorCode;
		if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32((int)errorCode, b);
		}
		// RemainInstantHarvestCount is a short written with WriteInt16, and the reader uses
		// ReadInt16 to match. Zero is left out.
		short remainInstantHarvestCount = a.RemainInstantHarvestCount;
		if (remainInstantHarvestCount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt16(remainInstantHarvestCount, b);
		}
	}
	private static M2Share.Packet.CGPacket.GCLandGetInstantCostAnsPacket Read(M2Share.Packet.CGPacket.GCLandGetInstantCostAnsPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandGetInstantCostAnsPacket(), b);
				}
				a.ErrorCode = (SytaVia.ContentsErrorCode)b.ReadInt32();
				break;
			case 2:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandGetInstantCostAnsPacket(), b);
				}
				// Matches the WriteInt16 used for field 2 on the writing side.
				a.RemainInstantHarvestCount = b.ReadInt16();
				break;
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandGetInstantCostAnsPacket(), b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandGetInstantCostAnsPacket(), b);
		}
		return a;
	}
	private static void Write(M2Share.Packet.CGPacket.CGLandDetailInfoReqPacket a, ProtoWriter b)
	{
		if (a.GetType() != typeof(M2Share.Packet.CGPacket.CGLandDetailInfoReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGLandDetailInfoReqPacket), a.GetType());
		}
		int landIndex = a.LandIndex;
		if (landIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(landIndex, b);
		}
		// TargetPcId is 64-bit and goes through WriteInt64 and ReadInt64. Zero is left out.
		long targetPcId = a.TargetPcId;
		if (targetPcId != (long)0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(targetPcId, b);
		}
	}
	private static M2Share.Packet.CGPacket.CGLandDetailInfoReqPacket Read(M2Share.Packet.CGPacket.CGLandDetailInfoReqPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGLandDetailInfoReqPacket(), b);
				}
				a.LandIndex = b.ReadInt32();
				break;
			case 2:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGLandDetailInfoReqPacket(), b);
				}
				a.TargetPcId = b.ReadInt64();
				break;
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGLandDetailInfoReqPacket(), b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGLandDetailInfoReqPacket(), b);
		}
		return a;
	}
	private static void Write(M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket a, ProtoWriter b)
	{
		if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket), a.GetType());
		}
		// False is left out, so only true produces field 1.
		bool canHelpReq = a.CanHelpReq;
		if (canHelpReq)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteBoolean(canHelpReq, b);
		}
		SytaVia.ContentsErrorCode errorCode = a.ErrorCode;
		if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32((int)errorCode, b);
		}
		int increaseHarvestAmountByGuildSkill = a.IncreaseHarvestAmountByGuildSkill;
		if (increaseHarvestAmountByGuildSkill != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(increaseHarvestAmountByGuildSkill, b);
		}
		int landIndex = a.LandIndex;
		if (landIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(landIndex, b);
		}
		// ShieldFinishTime is always written as field 5, between the optional fields 4 and 6.
		DateTime shieldFinishTime = a.ShieldFinishTime;
		ProtoWriter.WriteFieldHeader(5, WireType.String, b);
		BclHelpers.WriteDateTime(shieldFinishTime, b);
		long targetPcId = a.TargetPcId;
		if (targetPcId != (long)0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt64(targetPcId, b);
		}
	}
	/// <summary>
	/// Uses the same field numbers as the Write overload above: 1 CanHelpReq, 2 ErrorCode, 3
	/// guild-skill bonus, 4 LandIndex, 5 shield time, 6 TargetPcId.
	/// </summary>
	private static M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket Read(M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket(), b);
				}
				a.CanHelpReq = b.ReadBoolean();
				break;
			case 2:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket(), b);
				}
				a.ErrorCode = (SytaVia.ContentsErrorCode)b.ReadInt32();
				break;
			case 3:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket(), b);
				}
				a.IncreaseHarvestAmountByGuildSkill = b.ReadInt32();
				break;
			case 4:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket(), b);
				}
				a.LandIndex = b.ReadInt32();
				break;
			case 5:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket(), b);
				}
				a.ShieldFinishTime = BclHelpers.ReadDateTime(b);
				break;
			case 6:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket(), b);
				}
				a.TargetPcId = b.ReadInt64();
				break;
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket(), b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCLandDetailInfoAnsPacket(), b);
		}
		return a;
	}
	private static void Write(M2Share.Packet.CGPacket.CGDisassmbleLandReqPacket a, ProtoWriter b)
	{
		if (a.GetType() != typeof(M2Share.Packet.CGPacket.CGDisassmbleLandReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGDisassmbleLandReqPacket), a.GetType());
		}
		int landIndex = a.LandIndex;
		if (landIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(landIndex, b);
		}
	}
	private static M2Share.Packet.CGPacket.CGDisassmbleLandReqPacket Read(M2Share.Packet.CGPacket.CGDisassmbleLandReqPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			// Field 1 is the only field read; anything else is skipped.
			if (num != 1)
			{
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGDisassmbleLandReqPacket(), b);
				}
				b.SkipField();
			}
			else
			{
				if (a == null)
				{
					ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGDisassmbleLandReqPacket(), b);
				}
				a.LandIndex = b.ReadInt32();
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGDisassmbleLandReqPacket(), b);
		}
		return a;
	}
	private static void Write(M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket a, ProtoWriter b)
	{
		if (a.GetType() != typeof(M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket), a.GetType());
		}
		SytaVia.ContentsErrorCode errorCode = a.ErrorCode;
		if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32((int)errorCode, b);
		}
		int landIndex = a.LandIndex;
		if (landIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(landIndex, b);
		}
		// The reward is a nested message under field 3 and is left out when null; the
		// SimpleRewardItem overload of Write supplies its body inside the sub-item frame.
		SytaVia.SimpleRewardItem simpleRewardItem = a.SimpleRewardItem;
		if (simpleRewardItem != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(simpleRewardItem, b);
			Write(simpleRewardItem, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}
}
