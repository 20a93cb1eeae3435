/*
 * Converts the break-in enemy history packets and the town battle practice packets to and from
 * protobuf wire format, using per-type Read and Write overloads on this TypeModel. Every Write
 * first rejects subclass instances. It then emits fields in ascending number order and leaves out
 * top-level values that are zero, null or SUCCESS, so every Read must cope with absent fields.
 * Every Read loops over field headers and creates its object on the first header, or after the
 * loop if there was none, registering it with NoteObject. It skips unknown field numbers. Nested
 * records and list entries are framed with StartSubItem/EndSubItem and are handled by the
 * SimplePcData, BaseSkillData, TownBattleObjectBase and KeyValuePair overloads.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel {
	/// <summary>
	/// Fills the object passed in, which is null on a fresh read, and understands only field 1. A
	/// new instance is made at most once, so the caller always gets a non-null packet even from an
	/// empty payload.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGBreakInEnemyHistoryReqPacket Read(global::M2Share.Packet.CGPacket.CGBreakInEnemyHistoryReqPacket obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop. Positive values are field numbers.
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.CGBreakInEnemyHistoryReqPacket();
						// The new instance is registered with the reader's object tracking right
						// after construction, before any of its fields are decoded.
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					// Field 1 holds a DateTime in protobuf-net's BCL encoding, so BclHelpers
					// decodes it rather than a plain integer read.
					obj.LastHistoryTime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
					break;
				default:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.CGBreakInEnemyHistoryReqPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					// Unknown field numbers are skipped rather than rejected, so a sender with
					// extra fields still decodes. The object is created first so the result stays
					// non-null.
					reader.SkipField();
					break;
			}
		}
		// Reached only when the message carried no fields at all. An empty packet is returned
		// instead of null.
		if (obj == null) {
			obj = new global::M2Share.Packet.CGPacket.CGBreakInEnemyHistoryReqPacket();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes each history entry as repeated field 1, then the error code as field 2.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryAnsPacket obj, global::ProtoBuf.ProtoWriter writer) {
		// Only the exact type is accepted, because this overload knows only that type's members. A
		// subclass instance makes ThrowUnexpectedSubtype throw.
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryAnsPacket)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryAnsPacket), obj.GetType());
		}
		List<BreakInEnemyHistory> BreakInEnemyHistoryList = obj.BreakInEnemyHistoryList;
		// A null list and an empty list both write nothing, and both leave the reader's list
		// property untouched.
		if (BreakInEnemyHistoryList != null) {
			foreach (global::SytaVia.BreakInEnemyHistory item in BreakInEnemyHistoryList) {
				// Each entry is its own length-delimited field-1 record, not a packed block. Three
				// entries produce three field-1 headers, each followed by a sub-item.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				// Entries go through the SimplePcData overload, so only what that overload emits
				// for the base type reaches the wire.
				Write((global::SytaVia.SimplePcData) item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		global::SytaVia.ContentsErrorCode ErrorCode = obj.ErrorCode;
		// SUCCESS is omitted. A reader that sees no field 2 keeps whatever ErrorCode the new
		// object starts with.
		if (ErrorCode != global::SytaVia.ContentsErrorCode.SUCCESS) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int) ErrorCode, writer);
		}
	}

	private static global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryAnsPacket Read(global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryAnsPacket obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					// The original reference is kept so that, after reading, the code can tell
					// whether the list already existed or was created here.
					global::System.Collections.Generic.List<global::SytaVia.BreakInEnemyHistory> BreakInEnemyHistoryList = obj.BreakInEnemyHistoryList;
					global::System.Collections.Generic.List<global::SytaVia.BreakInEnemyHistory> AddedBreakInEnemyHistoryList = BreakInEnemyHistoryList;
					if (BreakInEnemyHistoryList == null) {
						BreakInEnemyHistoryList = new List<BreakInEnemyHistory>();
					}
					// The current field number is captured so the do/while can keep consuming
					// consecutive entries that carry that same number.
					int BreakInEnemyHistoryListField = reader.FieldNumber;
					do {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each entry is built from null by the SimplePcData reader and then cast.
						// The cast throws InvalidCastException if that reader returns an object
						// that is not a BreakInEnemyHistory.
						global::SytaVia.BreakInEnemyHistory AddedBreakInEnemyHistory = (global::SytaVia.BreakInEnemyHistory) Read((global::SytaVia.SimplePcData) null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						BreakInEnemyHistoryList.Add(AddedBreakInEnemyHistory);
					} while (reader.TryReadFieldHeader(BreakInEnemyHistoryListField));
					// If the property was null, a fresh list was filled, the two references
					// differ, and that list is assigned. If a list already existed, entries were
					// appended in place and nothing is reassigned. A later, non-adjacent field 1
					// appends to the same list.
					AddedBreakInEnemyHistoryList = ((object) AddedBreakInEnemyHistoryList == (object) BreakInEnemyHistoryList) ? null : BreakInEnemyHistoryList;
					if (AddedBreakInEnemyHistoryList != null) {
						obj.BreakInEnemyHistoryList = AddedBreakInEnemyHistoryList;
					}
					break;
				case 2:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					// The enum is read as a raw int32 and cast without a range check, so a number
					// with no named member still lands in ErrorCode.
					global::SytaVia.ContentsErrorCode ErrorCode = (global::SytaVia.ContentsErrorCode) reader.ReadInt32();
					obj.ErrorCode = ErrorCode;
					break;
				default:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (obj == null) {
			obj = new global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryAnsPacket();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes the enemy count as field 1 and the target name as field 2, leaving out each when it
	/// is zero or null.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryNotiPacket obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryNotiPacket)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryNotiPacket), obj.GetType());
		}
		byte EnemyCount = obj.EnemyCount;
		if (EnemyCount != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			// A byte travels as a varint. For example, 5 takes one byte after the header and 200
			// takes two.
			global::ProtoBuf.ProtoWriter.WriteByte(EnemyCount, writer);
		}
		string TargetName = obj.TargetName;
		// Only null is skipped. An empty string still writes a header followed by a zero length.
		if (TargetName != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(TargetName, writer);
		}
	}

	/// <summary>
	/// Mirrors the writer above. A missing field leaves that property at the new object's initial
	/// value.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryNotiPacket Read(global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryNotiPacket obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryNotiPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					byte EnemyCount = reader.ReadByte();
					obj.EnemyCount = EnemyCount;
					break;
				case 2:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryNotiPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					string TargetName = reader.ReadString();
					// The null check keeps any existing TargetName if the reader yields null.
					if (TargetName != null) {
						obj.TargetName = TargetName;
					}
					break;
				default:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryNotiPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (obj == null) {
			obj = new global::M2Share.Packet.CGPacket.GCBreakInEnemyHistoryNotiPacket();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes the single history as sub-item field 1 and writes nothing when History is null.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCBreakInEnemyRevengeDoneNotifyPacket obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCBreakInEnemyRevengeDoneNotifyPacket)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCBreakInEnemyRevengeDoneNotifyPacket), obj.GetType());
		}
		global::SytaVia.BreakInEnemyHistory History = obj.History;
		if (History != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(History, writer);
			// The history goes through the SimplePcData overload, matching the cast-back in the
			// reader below.
			Write((global::SytaVia.SimplePcData) History, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}

	private static global::M2Share.Packet.CGPacket.GCBreakInEnemyRevengeDoneNotifyPacket Read(global::M2Share.Packet.CGPacket.GCBreakInEnemyRevengeDoneNotifyPacket obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCBreakInEnemyRevengeDoneNotifyPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					// The existing History is handed to the reader, so a repeated field 1 merges
					// into that object instead of replacing it.
					global::SytaVia.BreakInEnemyHistory History = obj.History;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// The cast throws InvalidCastException if the SimplePcData reader returns an
					// object of another type.
					global::SytaVia.BreakInEnemyHistory AddedHistory = (global::SytaVia.BreakInEnemyHistory) Read((global::SytaVia.SimplePcData) History, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					// The property is updated only with a non-null result, so an earlier value
					// survives a null return.
					if (AddedHistory != null) {
						obj.History = AddedHistory;
					}
					break;
				default:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCBreakInEnemyRevengeDoneNotifyPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (obj == null) {
			obj = new global::M2Share.Packet.CGPacket.GCBreakInEnemyRevengeDoneNotifyPacket();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Carries only TargetId, as a field-1 varint.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGSearchTownBattlePracticeReqPacket obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGSearchTownBattlePracticeReqPacket)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGSearchTownBattlePracticeReqPacket), obj.GetType());
		}
		long TargetId = obj.TargetId;
		if (TargetId != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			// As a plain int64 varint, a negative id costs ten bytes. Zero is not written and
			// reads back as the object's initial value.
			global::ProtoBuf.ProtoWriter.WriteInt64(TargetId, writer);
		}
	}

	/// <summary>
	/// Decoding reads field 1 as an int64 and skips everything else.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGSearchTownBattlePracticeReqPacket Read(global::M2Share.Packet.CGPacket.CGSearchTownBattlePracticeReqPacket obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.CGSearchTownBattlePracticeReqPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					long TargetId = reader.ReadInt64();
					obj.TargetId = TargetId;
					break;
				default:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.CGSearchTownBattlePracticeReqPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (obj == null) {
			obj = new global::M2Share.Packet.CGPacket.CGSearchTownBattlePracticeReqPacket();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes, in field order 1 to 9, three repeated sub-item lists (building skills, enemy skill
	/// pairs, spawn entries), the target's player data as one sub-item, and scalars left out when
	/// zero or SUCCESS.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket), obj.GetType());
		}
		List<BaseSkillData> BuildingSkillList = obj.BuildingSkillList;
		if (BuildingSkillList != null) {
			foreach (global::SytaVia.BaseSkillData item in BuildingSkillList) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				// Each BaseSkillData is framed as its own field-1 sub-item. A null list writes
				// none.
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		int CombatPowerAverage = obj.CombatPowerAverage;
		if (CombatPowerAverage != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(CombatPowerAverage, writer);
		}
		List<KeyValuePair<InstageBuffTarget, BaseSkillData>> EnemySkillList = obj.EnemySkillList;
		if (EnemySkillList != null) {
			foreach (System.Collections.Generic.KeyValuePair<global::SytaVia.InstageBuffTarget, global::SytaVia.BaseSkillData> item in EnemySkillList) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				// The list holds KeyValuePair structs, so null is passed where the other sub-items
				// pass the object being written.
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				// The KeyValuePair overload writes the buff target and skill inside this sub-item.
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		global::SytaVia.ContentsErrorCode ErrorCode = obj.ErrorCode;
		if (ErrorCode != global::SytaVia.ContentsErrorCode.SUCCESS) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int) ErrorCode, writer);
		}
		List<TownBattleObjectBase> SpawnInfoList = obj.SpawnInfoList;
		if (SpawnInfoList != null) {
			foreach (global::SytaVia.TownBattleObjectBase item in SpawnInfoList) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				// Spawn entries go through the TownBattleObjectBase overload, so only the members
				// that overload writes are sent.
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		global::SytaVia.SimplePcData TargetPcData = obj.TargetPcData;
		if (TargetPcData != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(TargetPcData, writer);
			// TargetPcData is a single field-6 sub-item, not a list.
			Write(TargetPcData, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		short TargetTownLevel = obj.TargetTownLevel;
		if (TargetTownLevel != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			// Shorts ride as varints. For example, a TownSetId of 12 costs one header byte and one
			// value byte.
			global::ProtoBuf.ProtoWriter.WriteInt16(TargetTownLevel, writer);
		}
		short TownSetId = obj.TownSetId;
		if (TownSetId != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(TownSetId, writer);
		}
		int lowerPvpTierID = obj.lowerPvpTierID;
		if (lowerPvpTierID != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(lowerPvpTierID, writer);
		}
	}

	/// <summary>
	/// Each repeated field uses the same accumulate-then-assign scheme as the history list above.
	/// Field 6 merges into any existing TargetPcData.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket Read(global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					List<BaseSkillData> BuildingSkillList = obj.BuildingSkillList;
					List<BaseSkillData> AddedBuildingSkillList = BuildingSkillList;
					if (BuildingSkillList == null) {
						BuildingSkillList = new List<BaseSkillData>();
					}
					// Captured so consecutive field-1 entries are read without going back to the
					// outer switch.
					int BuildingSkillListField = reader.FieldNumber;
					do {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::SytaVia.BaseSkillData AddedBuildingSkill = Read((global::SytaVia.BaseSkillData) null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						BuildingSkillList.Add(AddedBuildingSkill);
					} while (reader.TryReadFieldHeader(BuildingSkillListField));
					// A new list is assigned only if the property was null. Otherwise entries were
					// appended to the existing list.
					AddedBuildingSkillList = ((object) AddedBuildingSkillList == (object) BuildingSkillList) ? null : BuildingSkillList;
					if (AddedBuildingSkillList != null) {
						obj.BuildingSkillList = AddedBuildingSkillList;
					}
					break;
				case 2:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					int CombatPowerAverage = reader.ReadInt32();
					obj.CombatPowerAverage = CombatPowerAverage;
					break;
				case 3:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					List<KeyValuePair<InstageBuffTarget, BaseSkillData>> EnemySkillList = obj.EnemySkillList;
					List<KeyValuePair<InstageBuffTarget, BaseSkillData>> AddedEnemySkillList = EnemySkillList;
					if (EnemySkillList == null) {
						EnemySkillList = new List<KeyValuePair<InstageBuffTarget, BaseSkillData>>();
					}
					int EnemySkillListField = reader.FieldNumber;
					do {
						// KeyValuePair is immutable, so a default pair is passed in and the reader
						// returns a new pair, which is what gets added.
						System.Collections.Generic.KeyValuePair<global::SytaVia.InstageBuffTarget, global::SytaVia.BaseSkillData> AddedEnemySkill = default(System.Collections.Generic.KeyValuePair<global::SytaVia.InstageBuffTarget, global::SytaVia.BaseSkillData>);
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						System.Collections.Generic.KeyValuePair<global::SytaVia.InstageBuffTarget, global::SytaVia.BaseSkillData> AddedEnemySkill1 = Read(AddedEnemySkill, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						EnemySkillList.Add(AddedEnemySkill1);
					} while (reader.TryReadFieldHeader(EnemySkillListField));
					// Same rule as the other lists: a freshly created list is assigned, while an
					// existing one was filled in place.
					AddedEnemySkillList = ((object) AddedEnemySkillList == (object) EnemySkillList) ? null : EnemySkillList;
					if (AddedEnemySkillList != null) {
						obj.EnemySkillList = AddedEnemySkillList;
					}
					break;
				case 4:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					// The raw int32 is cast without checking it against the named ErrorCode
					// members.
					global::SytaVia.ContentsErrorCode ErrorCode = (global::SytaVia.ContentsErrorCode) reader.ReadInt32();
					obj.ErrorCode = ErrorCode;
					break;
				case 5:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					List<TownBattleObjectBase> SpawnInfoList = obj.SpawnInfoList;
					List<TownBattleObjectBase> AddedSpawnInfoList = SpawnInfoList;
					if (SpawnInfoList == null) {
						SpawnInfoList = new List<TownBattleObjectBase>();
					}
					int SpawnInfoListField = reader.FieldNumber;
					do {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each entry is read from null by the TownBattleObjectBase reader, so a
						// new object is made for every spawn record.
						global::SytaVia.TownBattleObjectBase AddedSpawnInfo = Read((global::SytaVia.TownBattleObjectBase) null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						SpawnInfoList.Add(AddedSpawnInfo);
					} while (reader.TryReadFieldHeader(SpawnInfoListField));
					AddedSpawnInfoList = ((object) AddedSpawnInfoList == (object) SpawnInfoList) ? null : SpawnInfoList;
					if (AddedSpawnInfoList != null) {
						obj.SpawnInfoList = AddedSpawnInfoList;
					}
					break;
				case 6:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					global::SytaVia.SimplePcData TargetPcData = obj.TargetPcData;
					global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Passing the current TargetPcData lets a second field 6 merge into it rather
					// than replace it.
					global::SytaVia.SimplePcData AddedTargetPcData = Read(TargetPcData, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
					if (AddedTargetPcData != null) {
						obj.TargetPcData = AddedTargetPcData;
					}
					break;
				case 7:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					// Fields 7 and 8 are read as shorts, matching WriteInt16 in the writer.
					short TargetTownLevel = reader.ReadInt16();
					obj.TargetTownLevel = TargetTownLevel;
					break;
				case 8:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					short TownSetId = reader.ReadInt16();
					obj.TownSetId = TownSetId;
					break;
				case 9:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					// Field 9 is read as an int32, matching WriteInt32 in the writer.
					int lowerPvpTierID = reader.ReadInt32();
					obj.lowerPvpTierID = lowerPvpTierID;
					break;
				default:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (obj == null) {
			obj = new global::M2Share.Packet.CGPacket.GCSearchTownBattlePracticeAnsPacket();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Uses the same layout as the search request: TargetId as field 1, left out when 0.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket), obj.GetType());
		}
		long TargetId = obj.TargetId;
		if (TargetId != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(TargetId, writer);
		}
	}

	/// <summary>
	/// Decodes field 1 into TargetId, skips unknown fields and returns an empty packet for an empty
	/// payload.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket Read(global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket obj, global::ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					long TargetId = reader.ReadInt64();
					obj.TargetId = TargetId;
					break;
				default:
					if (obj == null) {
						obj = new global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket();
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (obj == null) {
			obj = new global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}
}
