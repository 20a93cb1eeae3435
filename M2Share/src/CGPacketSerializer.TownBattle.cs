/*
 * Encodes and decodes the town battle request and answer packets in the protobuf wire format,
 * using protobuf-net's ProtoWriter and ProtoReader, as one part of the CGPacketSerializer type
 * model. Each Write method first rejects subclasses of its exact packet type. It then emits, in
 * ascending field-number order, only the fields whose values differ from a skipped default. Each
 * Read method loops over field headers until the current message ends and dispatches on the field
 * number. Nested messages and list elements go to other Read or Write overloads, bracketed by
 * StartSubItem and EndSubItem. The field numbers and wire types in a Write must match those in the
 * paired Read, or values are skipped or land in the wrong property.
 */
using System;
using System.Collections.Generic;
using global::System.Diagnostics;
using global::System.IO;
using global::System.Runtime.CompilerServices;
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class CGPacketSerializer
	: TypeModel
{
	/// <summary>
	/// Builds or fills a search-target answer. Fields 1 and 6 are repeated sub-messages and field 7
	/// is one nested message; the rest are scalars assigned directly, so a scalar that appears
	/// twice keeps its last value.
	/// </summary>
	private static M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket Read(M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket instance, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
		// ends the loop; any positive value is the field number of the next header.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// The packet is created only when the first field is seen, so a caller's instance
				// is filled in place. NoteObject registers a newly made object with the reader
				// before any field is read into it.
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket packet = (instance = new M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet, reader);
				}
				List<SytaVia.BaseSkillData> list;
				// An existing list on the instance is reused, so merging appends to it. list2
				// keeps the original reference so the setter below runs only when a new list had
				// to be created.
				List<SytaVia.BaseSkillData> baseSkillList = (list = instance.BuildingSkillList);
				List<SytaVia.BaseSkillData> list2 = baseSkillList;
				if (baseSkillList == null)
				{
					list = new List<SytaVia.BaseSkillData>();
				}
				// The field number is captured so TryReadFieldHeader can keep consuming
				// consecutive entries with that same number; each entry is one length-delimited
				// BaseSkillData.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<SytaVia.BaseSkillData> list4 = list;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Passing null makes every element a fresh object rather than a merge into an
					// earlier entry.
					SytaVia.BaseSkillData baseSkillData = CGPacketSerializer.Read((SytaVia.BaseSkillData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list4.Add(baseSkillData);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if (list2 != list)
				{
					instance.BuildingSkillList = list;
				}
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket packet2 = (instance = new M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet2, reader);
				}
				int num2 = reader.ReadInt32();
				instance.CombatPowerAverage = num2;
			}
			else if (num == 3)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket packet3 = (instance = new M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet3, reader);
				}
				// A cast from int does not validate, so an error number that names no
				// ContentsErrorCode member is kept as that raw value rather than rejected.
				SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
				instance.ErrorCode = errorCode;
			}
			else if (num == 4)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket packet4 = (instance = new M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet4, reader);
				}
				bool isTutorial = reader.ReadBoolean();
				instance.IsTutorial = isTutorial;
			}
			else if (num == 5)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket packet5 = (instance = new M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet5, reader);
				}
				long revengeTargetID = reader.ReadInt64();
				instance.RevengeTargetID = revengeTargetID;
			}
			else if (num == 6)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket packet6 = (instance = new M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet6, reader);
				}
				List<SytaVia.TownBattleObjectBase> list5;
				// Same reuse-and-append pattern as field 1, here for TownBattleObjectBase entries,
				// each read into a fresh object.
				List<SytaVia.TownBattleObjectBase> spawnInfoList = (list5 = instance.SpawnInfoList);
				List<SytaVia.TownBattleObjectBase> list6 = spawnInfoList;
				if (spawnInfoList == null)
				{
					list5 = new List<SytaVia.TownBattleObjectBase>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					List<SytaVia.TownBattleObjectBase> list8 = list5;
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					SytaVia.TownBattleObjectBase townBattleObjectBase = CGPacketSerializer.Read((SytaVia.TownBattleObjectBase)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
					list8.Add(townBattleObjectBase);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				if (list6 != list5)
				{
					instance.SpawnInfoList = list5;
				}
			}
			else if (num == 7)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket packet7 = (instance = new M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet7, reader);
				}
				// The current TargetPcData is passed in, so a second field 7 merges into it
				// instead of replacing it. The result is assigned only when non-null.
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				SytaVia.SimplePcData simplePcData = CGPacketSerializer.Read(instance.TargetPcData, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				if (simplePcData != null)
				{
					instance.TargetPcData = simplePcData;
				}
			}
			else if (num == 8)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket packet8 = (instance = new M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet8, reader);
				}
				short targetTownLevel = reader.ReadInt16();
				instance.TargetTownLevel = targetTownLevel;
			}
			else if (num == 9)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket packet9 = (instance = new M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet9, reader);
				}
				short townSetId = reader.ReadInt16();
				instance.TownSetId = townSetId;
			}
			else if (num == 10)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket packet10 = (instance = new M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet10, reader);
				}
				int lowerPvpTierID = reader.ReadInt32();
				instance.lowerPvpTierID = lowerPvpTierID;
			}
			else
			{
				// Any field number without a branch is skipped according to its wire type, so
				// extra fields are passed over rather than rejected. The packet is still created
				// first.
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket packet11 = (instance = new M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet11, reader);
				}
				reader.SkipField();
			}
		}
		// Reached with a null instance when the message had no fields, for example a zero-length
		// sub-item. A new empty packet is returned instead of null.
		if (instance == null)
		{
			M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket packet12 = (instance = new M2Share.Packet.CGPacket.GCSearchTownBattleTargetAnsPacket());
			global::ProtoBuf.ProtoReader.NoteObject(packet12, reader);
		}
		return instance;
	}

	/// <summary>
	/// The start request has no fields, so after the type check nothing is written and its encoded
	/// body is zero bytes long.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.CGStartTownBattleReqPacket instance, global::ProtoBuf.ProtoWriter writer)
	{
		// GetType is compared for exact equality. A subclass throws through ThrowUnexpectedSubtype
		// instead of being written with only this type's fields.
		if (instance.GetType() != typeof(M2Share.Packet.CGPacket.CGStartTownBattleReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGStartTownBattleReqPacket), instance.GetType());
		}
	}

	/// <summary>
	/// Skips every field it meets, so any content a sender puts in this message is discarded and an
	/// empty request is returned.
	/// </summary>
	private static M2Share.Packet.CGPacket.CGStartTownBattleReqPacket Read(M2Share.Packet.CGPacket.CGStartTownBattleReqPacket instance, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				M2Share.Packet.CGPacket.CGStartTownBattleReqPacket packet = (instance = new M2Share.Packet.CGPacket.CGStartTownBattleReqPacket());
				global::ProtoBuf.ProtoReader.NoteObject(packet, reader);
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			M2Share.Packet.CGPacket.CGStartTownBattleReqPacket packet2 = (instance = new M2Share.Packet.CGPacket.CGStartTownBattleReqPacket());
			global::ProtoBuf.ProtoReader.NoteObject(packet2, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes the start answer as up to five fields. Null references and a SUCCESS error code are
	/// left out entirely, so the reader does not touch those properties.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket instance, global::ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket), instance.GetType());
		}
		SytaVia.BaseCustomizeData customizeData = instance.CustomizeData;
		if (customizeData != null)
		{
			// Field 1 with wire type String gives the tag byte (1 << 3) | 2 = 0x0A. StartSubItem
			// and EndSubItem bracket the nested write so the writer can prefix it with its length.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(customizeData, writer);
			CGPacketSerializer.Write(customizeData, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		SytaVia.ContentsErrorCode errorCode = instance.ErrorCode;
		// A SUCCESS error code is omitted. On the reading side ErrorCode then stays at whatever
		// value the filled packet already had.
		if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			// Enums are sent as their int value in a varint; under the protobuf int32 encoding a
			// negative value would take ten bytes.
			int num = (int)errorCode;
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		List<SytaVia.BaseSkillData> friendSkillList = instance.FriendSkillList;
		if (friendSkillList != null)
		{
			List<SytaVia.BaseSkillData> list = friendSkillList;
			// Each element gets its own field 3 header, so a list of three skills emits three
			// tag-length-body records. An empty list writes nothing, which reads back as an absent
			// field and leaves the reader's list unchanged.
			for (int i = 0; i < list.Count; i++)
			{
				SytaVia.BaseSkillData baseSkillData = list[i];
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(baseSkillData, writer);
				CGPacketSerializer.Write(baseSkillData, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
			}
		}
		byte[] guildSkillLv = instance.GuildSkillLv;
		if (guildSkillLv != null)
		{
			// The array is written length-prefixed as field 4. An empty but non-null array still
			// writes a header with length 0, while a null one writes nothing.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteBytes(guildSkillLv, writer);
		}
		List<SytaVia.SimpleBattleObjInfo> simpleBattleObjInfoList = instance.SimpleBattleObjInfoList;
		if (simpleBattleObjInfoList != null)
		{
			List<SytaVia.SimpleBattleObjInfo> list2 = simpleBattleObjInfoList;
			// Same per-element layout as field 3, under field 5, for SimpleBattleObjInfo entries.
			for (int j = 0; j < list2.Count; j++)
			{
				SytaVia.SimpleBattleObjInfo simpleBattleObjInfo = list2[j];
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(simpleBattleObjInfo, writer);
				CGPacketSerializer.Write(simpleBattleObjInfo, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
			}
		}
	}

	/// <summary>
	/// Maps field numbers 1 to 5 back to the properties that Write above used, merging into the
	/// instance when one is given.
	/// </summary>
	private static M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket Read(M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket instance, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket packet = (instance = new M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet, reader);
				}
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				// The current CustomizeData is passed in, so a repeated field 1 merges into the
				// same object.
				SytaVia.BaseCustomizeData baseCustomizeData = CGPacketSerializer.Read(instance.CustomizeData, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				if (baseCustomizeData != null)
				{
					instance.CustomizeData = baseCustomizeData;
				}
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket packet2 = (instance = new M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet2, reader);
				}
				SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
				instance.ErrorCode = errorCode;
			}
			else if (num == 3)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket packet3 = (instance = new M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet3, reader);
				}
				List<SytaVia.BaseSkillData> list;
				// FriendSkillList keeps any entries it already held, and the skills read here are
				// added after them.
				List<SytaVia.BaseSkillData> friendSkillList = (list = instance.FriendSkillList);
				List<SytaVia.BaseSkillData> list2 = friendSkillList;
				if (friendSkillList == null)
				{
					list = new List<SytaVia.BaseSkillData>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					List<SytaVia.BaseSkillData> list4 = list;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					SytaVia.BaseSkillData baseSkillData = CGPacketSerializer.Read((SytaVia.BaseSkillData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list4.Add(baseSkillData);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				if (list2 != list)
				{
					instance.FriendSkillList = list;
				}
			}
			else if (num == 4)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket packet4 = (instance = new M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet4, reader);
				}
				// AppendBytes joins the new bytes onto the existing GuildSkillLv array. A packet
				// with field 4 twice, 3 bytes then 2, ends with one 5-byte array rather than only
				// the last chunk.
				byte[] array = global::ProtoBuf.ProtoReader.AppendBytes(instance.GuildSkillLv, reader);
				if (array != null)
				{
					instance.GuildSkillLv = array;
				}
			}
			else if (num == 5)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket packet5 = (instance = new M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet5, reader);
				}
				List<SytaVia.SimpleBattleObjInfo> list5;
				// Same reuse-and-append pattern for SimpleBattleObjInfoList, with each element
				// read into a fresh object.
				List<SytaVia.SimpleBattleObjInfo> simpleBattleObjInfoList = (list5 = instance.SimpleBattleObjInfoList);
				List<SytaVia.SimpleBattleObjInfo> list6 = simpleBattleObjInfoList;
				if (simpleBattleObjInfoList == null)
				{
					list5 = new List<SytaVia.SimpleBattleObjInfo>();
				}
				int fieldNumber3 = reader.FieldNumber;
				do
				{
					List<SytaVia.SimpleBattleObjInfo> list8 = list5;
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					SytaVia.SimpleBattleObjInfo simpleBattleObjInfo = CGPacketSerializer.Read((SytaVia.SimpleBattleObjInfo)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
					list8.Add(simpleBattleObjInfo);
				}
				while (reader.TryReadFieldHeader(fieldNumber3));
				if (list6 != list5)
				{
					instance.SimpleBattleObjInfoList = list5;
				}
			}
			else
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket packet6 = (instance = new M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet6, reader);
				}
				// Unmatched numbers, such as 6 and above here, are skipped by wire type.
				reader.SkipField();
			}
		}
		// An empty message with a null instance still yields a new packet.
		if (instance == null)
		{
			M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket packet7 = (instance = new M2Share.Packet.CGPacket.GCStartTownBattleAnsPacket());
			global::ProtoBuf.ProtoReader.NoteObject(packet7, reader);
		}
		return instance;
	}

	/// <summary>
	/// Sends the end request as at most two varint fields: the finish reason unless it is GIVE_UP,
	/// and the cheat flag only when it is true.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.CGEndTownBattleReqPacket instance, global::ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(M2Share.Packet.CGPacket.CGEndTownBattleReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGEndTownBattleReqPacket), instance.GetType());
		}
		SytaVia.StageFinishReason finishReason = instance.FinishReason;
		// GIVE_UP is the omitted value for field 1. A give-up request with IsCheat false encodes
		// as zero bytes, and reading it back assigns neither property.
		if (finishReason != SytaVia.StageFinishReason.GIVE_UP)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			int num = (int)finishReason;
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		bool isCheat = instance.IsCheat;
		if (isCheat)
		{
			// The tag for field 2 as a varint is (2 << 3) | 0 = 0x10, followed by the byte 0x01
			// for true.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isCheat, writer);
		}
	}

	/// <summary>
	/// Reads the finish reason and cheat flag in whatever order they arrive; a later duplicate
	/// overwrites an earlier one.
	/// </summary>
	private static M2Share.Packet.CGPacket.CGEndTownBattleReqPacket Read(M2Share.Packet.CGPacket.CGEndTownBattleReqPacket instance, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.CGEndTownBattleReqPacket packet = (instance = new M2Share.Packet.CGPacket.CGEndTownBattleReqPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet, reader);
				}
				// The cast keeps any int, including numbers that name no StageFinishReason member.
				SytaVia.StageFinishReason finishReason = (SytaVia.StageFinishReason)reader.ReadInt32();
				instance.FinishReason = finishReason;
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.CGEndTownBattleReqPacket packet2 = (instance = new M2Share.Packet.CGPacket.CGEndTownBattleReqPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet2, reader);
				}
				bool isCheat = reader.ReadBoolean();
				instance.IsCheat = isCheat;
			}
			else
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.CGEndTownBattleReqPacket packet3 = (instance = new M2Share.Packet.CGPacket.CGEndTownBattleReqPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet3, reader);
				}
				reader.SkipField();
			}
		}
		if (instance == null)
		{
			M2Share.Packet.CGPacket.CGEndTownBattleReqPacket packet4 = (instance = new M2Share.Packet.CGPacket.CGEndTownBattleReqPacket());
			global::ProtoBuf.ProtoReader.NoteObject(packet4, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes up to eleven fields of the end answer in number order. Each scalar equal to zero,
	/// false, SUCCESS or GIVE_UP is omitted, and the reward info and plunder list are omitted when
	/// null.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket instance, global::ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket), instance.GetType());
		}
		SytaVia.RewardTableIdAmountInfo addRewardInfo = instance.AddRewardInfo;
		if (addRewardInfo != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(addRewardInfo, writer);
			CGPacketSerializer.Write(addRewardInfo, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		byte clearLevel = instance.ClearLevel;
		// Byte properties go out as varints, so a ClearLevel of 3 is the two bytes 0x10 0x03 and a
		// ClearLevel of 0 writes nothing.
		if (clearLevel != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(clearLevel, writer);
		}
		byte currTier = instance.CurrTier;
		if (currTier != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(currTier, writer);
		}
		int currTownBattlePoint = instance.CurrTownBattlePoint;
		if (currTownBattlePoint != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(currTownBattlePoint, writer);
		}
		int destroyRewardCount = instance.DestroyRewardCount;
		if (destroyRewardCount != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(destroyRewardCount, writer);
		}
		SytaVia.ContentsErrorCode errorCode = instance.ErrorCode;
		// This packet carries the error code in field 6, not field 2 as the start answer does;
		// each packet numbers its fields independently.
		if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			int num = (int)errorCode;
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		SytaVia.StageFinishReason finishReason = instance.FinishReason;
		// GIVE_UP is omitted under field 7, as it is in the end request.
		if (finishReason != SytaVia.StageFinishReason.GIVE_UP)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			int num2 = (int)finishReason;
			global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
		}
		bool isTutorial = instance.IsTutorial;
		if (isTutorial)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isTutorial, writer);
		}
		List<SytaVia.PlunderInfo> plunderInfoList = instance.PlunderInfoList;
		if (plunderInfoList != null)
		{
			List<SytaVia.PlunderInfo> list = plunderInfoList;
			// Each plunder entry becomes its own field 9 record. List order is kept on the wire
			// and restored by the reader's Add calls.
			for (int i = 0; i < list.Count; i++)
			{
				SytaVia.PlunderInfo plunderInfo = list[i];
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(plunderInfo, writer);
				CGPacketSerializer.Write(plunderInfo, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
			}
		}
		byte tierChangeType = instance.TierChangeType;
		if (tierChangeType != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(tierChangeType, writer);
		}
		// A negative TownBattlePointDiff, for example -20, is non-zero and so is written; as a
		// protobuf int32 varint it takes ten bytes after the tag (11 << 3) | 0 = 0x58.
		int townBattlePointDiff = instance.TownBattlePointDiff;
		if (townBattlePointDiff != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(townBattlePointDiff, writer);
		}
	}

	/// <summary>
	/// Maps field numbers 1 to 11 back to the same properties that Write above used; scalars are
	/// overwritten and the nested reward info and plunder list are merged.
	/// </summary>
	private static M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket Read(M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket instance, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet, reader);
				}
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				// Merges into the current AddRewardInfo when the field repeats or when the caller
				// passed a packet that already had one.
				SytaVia.RewardTableIdAmountInfo rewardTableIdAmountInfo = CGPacketSerializer.Read(instance.AddRewardInfo, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				if (rewardTableIdAmountInfo != null)
				{
					instance.AddRewardInfo = rewardTableIdAmountInfo;
				}
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet2 = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet2, reader);
				}
				byte clearLevel = reader.ReadByte();
				instance.ClearLevel = clearLevel;
			}
			else if (num == 3)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet3 = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet3, reader);
				}
				byte currTier = reader.ReadByte();
				instance.CurrTier = currTier;
			}
			else if (num == 4)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet4 = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet4, reader);
				}
				int currTownBattlePoint = reader.ReadInt32();
				instance.CurrTownBattlePoint = currTownBattlePoint;
			}
			else if (num == 5)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet5 = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet5, reader);
				}
				int destroyRewardCount = reader.ReadInt32();
				instance.DestroyRewardCount = destroyRewardCount;
			}
			else if (num == 6)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet6 = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet6, reader);
				}
				SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
				instance.ErrorCode = errorCode;
			}
			else if (num == 7)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet7 = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet7, reader);
				}
				SytaVia.StageFinishReason finishReason = (SytaVia.StageFinishReason)reader.ReadInt32();
				instance.FinishReason = finishReason;
			}
			else if (num == 8)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet8 = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet8, reader);
				}
				bool isTutorial = reader.ReadBoolean();
				instance.IsTutorial = isTutorial;
			}
			else if (num == 9)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet9 = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet9, reader);
				}
				List<SytaVia.PlunderInfo> list;
				// PlunderInfoList keeps its existing entries and new ones are appended; the setter
				// runs only when the list was created here.
				List<SytaVia.PlunderInfo> plunderInfoList = (list = instance.PlunderInfoList);
				List<SytaVia.PlunderInfo> list2 = plunderInfoList;
				if (plunderInfoList == null)
				{
					list = new List<SytaVia.PlunderInfo>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					List<SytaVia.PlunderInfo> list4 = list;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					SytaVia.PlunderInfo plunderInfo = CGPacketSerializer.Read((SytaVia.PlunderInfo)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list4.Add(plunderInfo);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				if (list2 != list)
				{
					instance.PlunderInfoList = list;
				}
			}
			else if (num == 10)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet10 = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet10, reader);
				}
				byte tierChangeType = reader.ReadByte();
				instance.TierChangeType = tierChangeType;
			}
			else if (num == 11)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet11 = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet11, reader);
				}
				int townBattlePointDiff = reader.ReadInt32();
				instance.TownBattlePointDiff = townBattlePointDiff;
			}
			else
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet12 = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
					global::ProtoBuf.ProtoReader.NoteObject(packet12, reader);
				}
				// Field numbers above 11, or any other unmatched ones, are skipped by wire type.
				reader.SkipField();
			}
		}
		// With a null instance and an empty message, a new packet with no fields set is returned
		// rather than null.
		if (instance == null)
		{
			M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket packet13 = (instance = new M2Share.Packet.CGPacket.GCEndTownBattleAnsPacket());
			global::ProtoBuf.ProtoReader.NoteObject(packet13, reader);
		}
		return instance;
	}
}
