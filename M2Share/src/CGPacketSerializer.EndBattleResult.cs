/*
 * Hand-written protobuf-net encoders and decoders for several message types, kept as private
 * static members of a partial TypeModel subclass. Each Write emits fields in ascending
 * field-number order and skips values equal to zero, false or null, but writes DateTime fields
 * every time. Each Read loops over field headers until the reader reports no more fields. It
 * creates the target object only when needed, registers it with NoteObject, and skips any field
 * number it does not know. EndBattleResultData is a base type whose subtypes travel as nested
 * sub-items under field numbers 699, 745, 1133 and 1358, so its Write and Read route data through
 * the matching subtype routines.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel {
	/// <summary>
	/// Decodes field 1 into BeginUtcTime, 2 into Id, 3 into LastUtcTime and 4 into RemainCount. A
	/// non-null caller instance is updated in place; otherwise the object is created lazily.
	/// </summary>
	private static global::SytaVia.ProvideCount Read(global::SytaVia.ProvideCount instance, global::ProtoBuf.ProtoReader source) {
		int num;
		// ReadFieldHeader returns 0 once the current message or sub-item is used up, which ends
		// the loop. Fields may arrive in any order, and a repeated field overwrites the earlier
		// value.
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num == 1) {
				// Every branch repeats this null guard, so the object is created on whichever
				// field comes first. The caller's own instance is never replaced.
				if (instance == null) {
					var instance2 = new global::SytaVia.ProvideCount();
					global::ProtoBuf.ProtoReader.NoteObject(instance2, source);
					instance = instance2;
				}
				// BclHelpers.ReadDateTime decodes the protobuf-net BCL DateTime encoding, the same
				// form that BclHelpers.WriteDateTime produces in the writers below.
				System.DateTime item = global::ProtoBuf.BclHelpers.ReadDateTime(source);
				instance.BeginUtcTime = item;
				continue;
			}
			if (num == 2) {
				if (instance == null) {
					var instance3 = new global::SytaVia.ProvideCount();
					global::ProtoBuf.ProtoReader.NoteObject(instance3, source);
					instance = instance3;
				}
				int item2 = source.ReadInt32();
				instance.Id = item2;
				continue;
			}
			if (num == 3) {
				if (instance == null) {
					var instance4 = new global::SytaVia.ProvideCount();
					global::ProtoBuf.ProtoReader.NoteObject(instance4, source);
					instance = instance4;
				}
				System.DateTime item3 = global::ProtoBuf.BclHelpers.ReadDateTime(source);
				instance.LastUtcTime = item3;
				continue;
			}
			if (num == 4) {
				if (instance == null) {
					var instance5 = new global::SytaVia.ProvideCount();
					global::ProtoBuf.ProtoReader.NoteObject(instance5, source);
					instance = instance5;
				}
				int item4 = source.ReadInt32();
				instance.RemainCount = item4;
				continue;
			}
			// For an unrecognised field number the object is still created, and SkipField then
			// consumes that field's payload. This keeps the next header read aligned, so unknown
			// fields from a newer sender are tolerated.
			if (instance == null) {
				var instance6 = new global::SytaVia.ProvideCount();
				global::ProtoBuf.ProtoReader.NoteObject(instance6, source);
				instance = instance6;
			}
			source.SkipField();
		}
		// An empty message reaches here with instance still null, so the method returns a fresh
		// default object and never null.
		if (instance == null) {
			var instance7 = new global::SytaVia.ProvideCount();
			global::ProtoBuf.ProtoReader.NoteObject(instance7, source);
			instance = instance7;
		}
		return instance;
	}
	/// <summary>
	/// Encodes fields 1 to 11 in order, leaving out any field whose value is the type's default,
	/// except CreateTime.
	/// </summary>
	private static void Write(global::SytaVia.LandEventOccurInfo instance, global::ProtoBuf.ProtoWriter dest) {
		// This type has no subtype fields in the model, so an instance of a derived class cannot
		// be represented and is rejected here.
		if (instance.GetType() != typeof(global::SytaVia.LandEventOccurInfo)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.LandEventOccurInfo), instance.GetType());
		}
		global::SytaVia.LandEventBroadcastType b = instance.BctType;
		// The enum is compared and written through its int value. A zero value is omitted, and on
		// read the property keeps whatever the constructor gave it.
		if ((int)b != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)b, dest);
		}
		// CreateTime is written even when it holds default(DateTime). It uses the String wire type
		// because the BCL DateTime form is a length-delimited nested message.
		global::System.DateTime c = instance.CreateTime;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
		global::ProtoBuf.BclHelpers.WriteDateTime(c, dest);
		byte d = instance.LandEventLevel;
		// The byte is widened to int only for the zero test. WriteByte still emits it as a varint,
		// so 0 is omitted and a value such as 5 becomes a one-byte varint after the header.
		if ((int)d != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteByte(d, dest);
		}
		long e = instance.LandEventSequence;
		if (e != 0L) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(e, dest);
		}
		int f = instance.LandTableId;
		if (f != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(f, dest);
		}
		int g = instance.MainClassId;
		if (g != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(g, dest);
		}
		short h = instance.MainClassLv;
		if ((int)h != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt16(h, dest);
		}
		// A null Name is left out, but an empty string is not null and is still written as a
		// zero-length field 8.
		string i = instance.Name;
		if (i != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(i, dest);
		}
		long j = instance.OwnerId;
		if (j != 0L) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(j, dest);
		}
		// Type goes out as field 10, using the same int-cast and skip-on-zero rule as BctType in
		// field 1.
		global::SytaVia.LandEventStageType k = instance.Type;
		if ((int)k != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)k, dest);
		}
		// VipLevel, like MainClassLv in field 7, is a short written with WriteInt16 only when it
		// is non-zero.
		short l = instance.VipLevel;
		if ((int)l != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt16(l, dest);
		}
	}
	/// <summary>
	/// Mirror of the LandEventOccurInfo writer: field numbers 1 to 11 map back onto the same
	/// properties, and each value is read with the matching width.
	/// </summary>
	private static global::SytaVia.LandEventOccurInfo Read(global::SytaVia.LandEventOccurInfo instance, global::ProtoBuf.ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num == 1) {
				if (instance == null) {
					var instance2 = new global::SytaVia.LandEventOccurInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance2, source);
					instance = instance2;
				}
				// The int read from the wire is cast to the enum with no range check, so a number
				// outside the declared members is stored as is.
				global::SytaVia.LandEventBroadcastType item = (global::SytaVia.LandEventBroadcastType)source.ReadInt32();
				instance.BctType = item;
				continue;
			}
			if (num == 2) {
				if (instance == null) {
					var instance3 = new global::SytaVia.LandEventOccurInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance3, source);
					instance = instance3;
				}
				System.DateTime item2 = global::ProtoBuf.BclHelpers.ReadDateTime(source);
				instance.CreateTime = item2;
				continue;
			}
			if (num == 3) {
				if (instance == null) {
					var instance4 = new global::SytaVia.LandEventOccurInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance4, source);
					instance = instance4;
				}
				byte item3 = source.ReadByte();
				instance.LandEventLevel = item3;
				continue;
			}
			if (num == 4) {
				if (instance == null) {
					var instance5 = new global::SytaVia.LandEventOccurInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance5, source);
					instance = instance5;
				}
				long item4 = source.ReadInt64();
				instance.LandEventSequence = item4;
				continue;
			}
			if (num == 5) {
				if (instance == null) {
					var instance6 = new global::SytaVia.LandEventOccurInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance6, source);
					instance = instance6;
				}
				int item5 = source.ReadInt32();
				instance.LandTableId = item5;
				continue;
			}
			if (num == 6) {
				if (instance == null) {
					var instance7 = new global::SytaVia.LandEventOccurInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance7, source);
					instance = instance7;
				}
				int item6 = source.ReadInt32();
				instance.MainClassId = item6;
				continue;
			}
			if (num == 7) {
				if (instance == null) {
					var instance8 = new global::SytaVia.LandEventOccurInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance8, source);
					instance = instance8;
				}
				short item7 = source.ReadInt16();
				instance.MainClassLv = item7;
				continue;
			}
			if (num == 8) {
				if (instance == null) {
					var instance9 = new global::SytaVia.LandEventOccurInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance9, source);
					instance = instance9;
				}
				// ReadString's result is checked against null before it is assigned, so a null
				// result never overwrites an existing Name.
				string item8 = source.ReadString();
				if (item8 != null) {
					instance.Name = item8;
				}
				continue;
			}
			if (num == 9) {
				if (instance == null) {
					var instance10 = new global::SytaVia.LandEventOccurInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance10, source);
					instance = instance10;
				}
				long item9 = source.ReadInt64();
				instance.OwnerId = item9;
				continue;
			}
			if (num == 10) {
				if (instance == null) {
					var instance11 = new global::SytaVia.LandEventOccurInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance11, source);
					instance = instance11;
				}
				global::SytaVia.LandEventStageType item10 = (global::SytaVia.LandEventStageType)source.ReadInt32();
				instance.Type = item10;
				continue;
			}
			if (num == 11) {
				if (instance == null) {
					var instance12 = new global::SytaVia.LandEventOccurInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance12, source);
					instance = instance12;
				}
				short item11 = source.ReadInt16();
				instance.VipLevel = item11;
				continue;
			}
			// Unknown field numbers are skipped here just as in the ProvideCount reader.
			if (instance == null) {
				var instance13 = new global::SytaVia.LandEventOccurInfo();
				global::ProtoBuf.ProtoReader.NoteObject(instance13, source);
				instance = instance13;
			}
			source.SkipField();
		}
		// An empty LandEventOccurInfo payload yields a new default object.
		if (instance == null) {
			var instance14 = new global::SytaVia.LandEventOccurInfo();
			global::ProtoBuf.ProtoReader.NoteObject(instance14, source);
			instance = instance14;
		}
		return instance;
	}
	/// <summary>
	/// Encodes FirstActivation as field 1 and TargetKey as field 2, and rejects derived types. For
	/// example, FirstActivation false with TargetKey 0 produces an empty message body.
	/// </summary>
	private static void Write(global::SytaVia.AttackTargetInfo instance, global::ProtoBuf.ProtoWriter dest) {
		if (instance.GetType() != typeof(global::SytaVia.AttackTargetInfo)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.AttackTargetInfo), instance.GetType());
		}
		bool b = instance.FirstActivation;
		// A bool is written only when true, so false never appears on the wire and reads back as
		// the default.
		if (b) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(b, dest);
		}
		byte c = instance.TargetKey;
		if ((int)c != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteByte(c, dest);
		}
	}
	/// <summary>
	/// Reads field 1 as a bool and field 2 as a byte into AttackTargetInfo, and skips everything
	/// else.
	/// </summary>
	private static global::SytaVia.AttackTargetInfo Read(global::SytaVia.AttackTargetInfo instance, global::ProtoBuf.ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num == 1) {
				if (instance == null) {
					var instance2 = new global::SytaVia.AttackTargetInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance2, source);
					instance = instance2;
				}
				bool item = source.ReadBoolean();
				instance.FirstActivation = item;
				continue;
			}
			if (num == 2) {
				if (instance == null) {
					var instance3 = new global::SytaVia.AttackTargetInfo();
					global::ProtoBuf.ProtoReader.NoteObject(instance3, source);
					instance = instance3;
				}
				byte item2 = source.ReadByte();
				instance.TargetKey = item2;
				continue;
			}
			if (instance == null) {
				var instance4 = new global::SytaVia.AttackTargetInfo();
				global::ProtoBuf.ProtoReader.NoteObject(instance4, source);
				instance = instance4;
			}
			source.SkipField();
		}
		if (instance == null) {
			var instance5 = new global::SytaVia.AttackTargetInfo();
			global::ProtoBuf.ProtoReader.NoteObject(instance5, source);
			instance = instance5;
		}
		return instance;
	}
	/// <summary>
	/// The subtype, if there is one, is written first as a nested sub-item, and the base fields 1
	/// to 7 follow at the outer level. An EndPveBattleResultData therefore produces field 745
	/// holding its own fields, then the base fields.
	/// </summary>
	private static void Write(global::SytaVia.EndBattleResultData instance, global::ProtoBuf.ProtoWriter dest) {
		// The as-cast runs before the is-test. value is null for other types, but it is only used
		// inside the branch where the test succeeded.
		global::SytaVia.EndPvpBattleResultData value = instance as global::SytaVia.EndPvpBattleResultData;
		global::ProtoBuf.SubItemToken token;
		if (instance is global::SytaVia.EndPvpBattleResultData) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(699, global::ProtoBuf.WireType.String, dest);
			// StartSubItem with a null object opens a length-prefixed block, and EndSubItem closes
			// it. The subtype Write must run between the two so its bytes fall inside the prefix.
			token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(value, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		} else {
			global::SytaVia.EndPveBattleResultData value2 = instance as global::SytaVia.EndPveBattleResultData;
			if (instance is global::SytaVia.EndPveBattleResultData) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(745, global::ProtoBuf.WireType.String, dest);
				token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
				Write(value2, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			} else {
				global::SytaVia.EndBattleFieldResultData value3 = instance as global::SytaVia.EndBattleFieldResultData;
				if (instance is global::SytaVia.EndBattleFieldResultData) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1133, global::ProtoBuf.WireType.String, dest);
					token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(value3, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				} else {
					global::SytaVia.EndGuildWarResultData value4 = instance as global::SytaVia.EndGuildWarResultData;
					if (instance is global::SytaVia.EndGuildWarResultData) {
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1358, global::ProtoBuf.WireType.String, dest);
						token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
						Write(value4, dest);
						global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
					} else {
						// Reached when no known subtype matched. Only the exact base type may
						// continue; any other derived class throws before the base fields are
						// written.
						if (instance.GetType() != typeof(global::SytaVia.EndBattleResultData)) {
							global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.EndBattleResultData), instance.GetType());
						}
					}
				}
			}
		}
		// Connect follows the same rule as other bools: it is written only when true.
		bool b = instance.Connect;
		if (b) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(b, dest);
		}
		// EndTime is always written, as is StartTime in field 7, so every base message carries
		// both timestamps, even default ones.
		global::System.DateTime c = instance.EndTime;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
		global::ProtoBuf.BclHelpers.WriteDateTime(c, dest);
		string d = instance.GroupName;
		if (d != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(d, dest);
		}
		string e = instance.Name;
		if (e != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(e, dest);
		}
		// PcId goes out as a 64-bit varint only when it is non-zero.
		long f = instance.PcId;
		if (f != 0L) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(f, dest);
		}
		// Result is written as its int value only when that value is non-zero.
		global::SytaVia.BattleResult g = instance.Result;
		if ((int)g != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)g, dest);
		}
		global::System.DateTime h = instance.StartTime;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
		global::ProtoBuf.BclHelpers.WriteDateTime(h, dest);
	}
	/// <summary>
	/// Reads fields 1 to 7 into whatever object instance currently refers to. The four subtype
	/// field numbers can switch that object to the matching subtype before its nested block is
	/// decoded.
	/// </summary>
	private static global::SytaVia.EndBattleResultData Read(global::SytaVia.EndBattleResultData instance, global::ProtoBuf.ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num == 1) {
				if (instance == null) {
					var instance2 = new global::SytaVia.EndBattleResultData();
					global::ProtoBuf.ProtoReader.NoteObject(instance2, source);
					instance = instance2;
				}
				bool item = source.ReadBoolean();
				instance.Connect = item;
				continue;
			}
			if (num == 2) {
				if (instance == null) {
					var instance3 = new global::SytaVia.EndBattleResultData();
					global::ProtoBuf.ProtoReader.NoteObject(instance3, source);
					instance = instance3;
				}
				System.DateTime item2 = global::ProtoBuf.BclHelpers.ReadDateTime(source);
				instance.EndTime = item2;
				continue;
			}
			if (num == 3) {
				if (instance == null) {
					var instance4 = new global::SytaVia.EndBattleResultData();
					global::ProtoBuf.ProtoReader.NoteObject(instance4, source);
					instance = instance4;
				}
				string item3 = source.ReadString();
				if (item3 != null) {
					instance.GroupName = item3;
				}
				continue;
			}
			if (num == 4) {
				if (instance == null) {
					var instance5 = new global::SytaVia.EndBattleResultData();
					global::ProtoBuf.ProtoReader.NoteObject(instance5, source);
					instance = instance5;
				}
				string item4 = source.ReadString();
				if (item4 != null) {
					instance.Name = item4;
				}
				continue;
			}
			if (num == 5) {
				if (instance == null) {
					var instance6 = new global::SytaVia.EndBattleResultData();
					global::ProtoBuf.ProtoReader.NoteObject(instance6, source);
					instance = instance6;
				}
				long item5 = source.ReadInt64();
				instance.PcId = item5;
				continue;
			}
			if (num == 6) {
				if (instance == null) {
					var instance7 = new global::SytaVia.EndBattleResultData();
					global::ProtoBuf.ProtoReader.NoteObject(instance7, source);
					instance = instance7;
				}
				global::SytaVia.BattleResult item6 = (global::SytaVia.BattleResult)source.ReadInt32();
				instance.Result = item6;
				continue;
			}
			if (num == 7) {
				if (instance == null) {
					var instance8 = new global::SytaVia.EndBattleResultData();
					global::ProtoBuf.ProtoReader.NoteObject(instance8, source);
					instance = instance8;
				}
				System.DateTime item7 = global::ProtoBuf.BclHelpers.ReadDateTime(source);
				instance.StartTime = item7;
				continue;
			}
			// Field 699 carries an EndPvpBattleResultData sub-item.
			if (num == 699) {
				// If a base object was already built from earlier fields, a new Pvp object is
				// created. ProtoReader.Merge then carries the data read so far into it, and it
				// replaces instance.
				if (instance != null && !(instance is global::SytaVia.EndPvpBattleResultData)) {
					var pvpData = new global::SytaVia.EndPvpBattleResultData();
					global::ProtoBuf.ProtoReader.NoteObject(pvpData, source);
					instance = (global::SytaVia.EndBattleResultData)global::ProtoBuf.ProtoReader.Merge(source, instance, pvpData);
				}
				// When instance is still null, the cast gives null and the subtype Read creates
				// the object. When it is already a Pvp object, it is reused unchanged.
				global::SytaVia.EndPvpBattleResultData instance2 = (global::SytaVia.EndPvpBattleResultData)instance;
				// The sub-item token limits the nested Read to the length-prefixed block, so it
				// stops at the block's end instead of consuming the outer base fields.
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::SytaVia.EndPvpBattleResultData instance3 = Read(instance2, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				// The result is stored back because the subtype Read may have created a new
				// object, which must receive any base fields that follow.
				instance = instance3;
				continue;
			}
			// Field 745 holds EndPveBattleResultData and follows the same merge-then-read steps as
			// field 699.
			if (num == 745) {
				// Example: with Name in field 4 first and then field 745, Name lands on a plain
				// base object, which is merged into a new PvE object before the PvE fields are
				// read.
				if (instance != null && !(instance is global::SytaVia.EndPveBattleResultData)) {
					var pveData = new global::SytaVia.EndPveBattleResultData();
					global::ProtoBuf.ProtoReader.NoteObject(pveData, source);
					instance = (global::SytaVia.EndBattleResultData)global::ProtoBuf.ProtoReader.Merge(source, instance, pveData);
				}
				global::SytaVia.EndPveBattleResultData instance4 = (global::SytaVia.EndPveBattleResultData)instance;
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::SytaVia.EndPveBattleResultData instance5 = Read(instance4, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
				instance = instance5;
				continue;
			}
			// Field 1133 holds EndBattleFieldResultData, handled with the same switch-and-merge
			// pattern.
			if (num == 1133) {
				if (instance != null && !(instance is global::SytaVia.EndBattleFieldResultData)) {
					var fieldData = new global::SytaVia.EndBattleFieldResultData();
					global::ProtoBuf.ProtoReader.NoteObject(fieldData, source);
					instance = (global::SytaVia.EndBattleResultData)global::ProtoBuf.ProtoReader.Merge(source, instance, fieldData);
				}
				global::SytaVia.EndBattleFieldResultData instance6 = (global::SytaVia.EndBattleFieldResultData)instance;
				global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::SytaVia.EndBattleFieldResultData instance7 = Read(instance6, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
				instance = instance7;
				continue;
			}
			// Field 1358 holds EndGuildWarResultData. Once a subtype has been chosen, later base
			// fields in the loop are assigned to that subtype object.
			if (num == 1358) {
				if (instance != null && !(instance is global::SytaVia.EndGuildWarResultData)) {
					var guildWarData = new global::SytaVia.EndGuildWarResultData();
					global::ProtoBuf.ProtoReader.NoteObject(guildWarData, source);
					instance = (global::SytaVia.EndBattleResultData)global::ProtoBuf.ProtoReader.Merge(source, instance, guildWarData);
				}
				global::SytaVia.EndGuildWarResultData instance8 = (global::SytaVia.EndGuildWarResultData)instance;
				global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::SytaVia.EndGuildWarResultData instance9 = Read(instance8, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
				instance = instance9;
				continue;
			}
			// Any other field number creates a base object if needed and is then skipped.
			if (instance == null) {
				var instance10 = new global::SytaVia.EndBattleResultData();
				global::ProtoBuf.ProtoReader.NoteObject(instance10, source);
				instance = instance10;
			}
			source.SkipField();
		}
		// With no fields at all the result is a plain EndBattleResultData, not one of its
		// subtypes.
		if (instance == null) {
			var instance11 = new global::SytaVia.EndBattleResultData();
			global::ProtoBuf.ProtoReader.NoteObject(instance11, source);
			instance = instance11;
		}
		return instance;
	}
	/// <summary>
	/// Encodes the battlefield subtype's own fields 1 to 5. It is called from inside the field 1133
	/// sub-item, and derived types are rejected.
	/// </summary>
	private static void Write(global::SytaVia.EndBattleFieldResultData instance, global::ProtoBuf.ProtoWriter dest) {
		if (instance.GetType() != typeof(global::SytaVia.EndBattleFieldResultData)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.EndBattleFieldResultData), instance.GetType());
		}
		// Null strings are omitted, both here and for MailString in field 5.
		string b = instance.ClearReward;
		if (b != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(b, dest);
		}
		// ClearRewardAmount and GainPoint are 32-bit varints written only when they are non-zero.
		int c = instance.ClearRewardAmount;
		if (c != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(c, dest);
		}
		int d = instance.GainPoint;
		if (d != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(d, dest);
		}
		// GuildId is written as a 64-bit varint and omitted when it is 0.
		long e = instance.GuildId;
		if (e != 0L) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(e, dest);
		}
		string f = instance.MailString;
		if (f != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(f, dest);
		}
	}
	/// <summary>
	/// Decodes the battlefield fields 1 to 5. The caller passes the object chosen or merged in the
	/// base Read, so values land on that object.
	/// </summary>
	private static global::SytaVia.EndBattleFieldResultData Read(global::SytaVia.EndBattleFieldResultData instance, global::ProtoBuf.ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num == 1) {
				if (instance == null) {
					var instance2 = new global::SytaVia.EndBattleFieldResultData();
					global::ProtoBuf.ProtoReader.NoteObject(instance2, source);
					instance = instance2;
				}
				// As with other strings, a null result leaves ClearReward untouched.
				string item = source.ReadString();
				if (item != null) {
					instance.ClearReward = item;
				}
				continue;
			}
			if (num == 2) {
				if (instance == null) {
					var instance3 = new global::SytaVia.EndBattleFieldResultData();
					global::ProtoBuf.ProtoReader.NoteObject(instance3, source);
					instance = instance3;
				}
				int item2 = source.ReadInt32();
				instance.ClearRewardAmount = item2;
				continue;
			}
			if (num == 3) {
				if (instance == null) {
					var instance4 = new global::SytaVia.EndBattleFieldResultData();
					global::ProtoBuf.ProtoReader.NoteObject(instance4, source);
					instance = instance4;
				}
				int item3 = source.ReadInt32();
				instance.GainPoint = item3;
				continue;
			}
			if (num == 4) {
				if (instance == null) {
					var instance5 = new global::SytaVia.EndBattleFieldResultData();
					global::ProtoBuf.ProtoReader.NoteObject(instance5, source);
					instance = instance5;
				}
				// GuildId is read back at full 64-bit width, matching WriteInt64 in the writer.
				long item4 = source.ReadInt64();
				instance.GuildId = item4;
				continue;
			}
			if (num == 5) {
				if (instance == null) {
					var instance6 = new global::SytaVia.EndBattleFieldResultData();
					global::ProtoBuf.ProtoReader.NoteObject(instance6, source);
					instance = instance6;
				}
				string item5 = source.ReadString();
				if (item5 != null) {
					instance.MailString = item5;
				}
				continue;
			}
			// Unrecognised fields inside the 1133 sub-item are skipped, and the sub-item bounds
			// keep them from reaching the outer message.
			if (instance == null) {
				var instance7 = new global::SytaVia.EndBattleFieldResultData();
				global::ProtoBuf.ProtoReader.NoteObject(instance7, source);
				instance = instance7;
			}
			source.SkipField();
		}
		// An empty 1133 sub-item still produces an EndBattleFieldResultData object.
		if (instance == null) {
			var instance8 = new global::SytaVia.EndBattleFieldResultData();
			global::ProtoBuf.ProtoReader.NoteObject(instance8, source);
			instance = instance8;
		}
		return instance;
	}
	/// <summary>
	/// Encodes the PvP subtype's fields 1 to 7 inside the field 699 sub-item, omitting zero and
	/// false values and rejecting derived types.
	/// </summary>
	private static void Write(global::SytaVia.EndPvpBattleResultData instance, global::ProtoBuf.ProtoWriter dest) {
		if (instance.GetType() != typeof(global::SytaVia.EndPvpBattleResultData)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.EndPvpBattleResultData), instance.GetType());
		}
		// CurrTier is widened to int for the zero test, then written as a byte varint.
		byte b = instance.CurrTier;
		if ((int)b != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteByte(b, dest);
		}
		// The point counters in fields 2, 3, 4 and 6 are each written only when non-zero, so a
		// match with no point changes adds no bytes for them.
		int c = instance.GainGloryPoint;
		if (c != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(c, dest);
		}
		int d = instance.GainPvpPoint;
		if (d != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(d, dest);
		}
		int e = instance.GloryPoint;
		if (e != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(e, dest);
		}
		// OneVsOne is present on the wire only when true.
		bool f = instance.OneVsOne;
		if (f) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(f, dest);
		}
		int g = instance.PvpPoint;
		if (g != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(g, dest);
		}
		// TierChangeType is omitted when 0, so its default reads back as 0.
		byte h = instance.TierChangeType;
		if ((int)h != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteByte(h, dest);
		}
	}
}
