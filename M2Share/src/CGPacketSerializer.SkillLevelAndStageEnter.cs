/*
 * Converts a set of skill, stage and dungeon-key packets to and from the protobuf wire format by
 * hand, as Write and Read overloads on a partial TypeModel. Each Write rejects subclasses, then
 * emits fields in ascending field-number order and leaves out any field equal to its default
 * (zero, false, the enum's zero value, or a null list). Each Read loops over field headers until
 * none remain, creates the packet on the first field it sees, registers it with NoteObject and
 * skips unknown field numbers. Repeated scalar fields are written unpacked but read in either
 * packed or unpacked form. Pairs in a list are nested sub-items handled by the KeyValuePair
 * overloads of Write and Read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;
using M2Share.Packet.CGPacket;
		
	public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Writes fields 1 to 3 as varints; the two enums are cast to int before writing, so the
		/// wire holds their numeric values, not their names.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCResetSkillTreeAnsPacket obj, ProtoWriter writer) {
			// The exact-type check rejects derived packets, whose extra members this writer has no
			// code to emit.
			if(obj.GetType()!=typeof(M2Share.Packet.CGPacket.GCResetSkillTreeAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCResetSkillTreeAnsPacket), obj.GetType());
			int num2 = obj.ClassId;
			// Zero is left out, so the reader sees no field 1 and ClassId stays at its default;
			// for ClassId = 7 the bytes are tag 0x08 (field 1 shifted left 3, wire type 0)
			// followed by 0x07.
			if(num2 != 0) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num2, writer);
			}
			SytaVia.ContentsErrorCode num3 = obj.ErrorCode;
			// An enum equal to its zero value is skipped just like a zero int, so the reader
			// cannot tell it from an absent field.
			if(num3 != default(SytaVia.ContentsErrorCode)) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32((int)num3, writer);
			}
			SytaVia.SkillTreeType num4 = obj.Type;
			if(num4 != default(SytaVia.SkillTreeType)) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt32((int)num4, writer);
			}
			
		}
		/// <summary>
		/// Fills obj if one is passed in, otherwise builds a new packet; fields are handled as they
		/// arrive, so any order is accepted and a repeated scalar keeps the last value read.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCResetSkillTreeAnsPacket Read(M2Share.Packet.CGPacket.GCResetSkillTreeAnsPacket obj, ProtoReader reader) {
			int field;
			// ReadFieldHeader returns 0 at the end of the message, which ends the loop.
			while((field=reader.ReadFieldHeader())>0)	switch(field) {
				case 1:
					// The packet is created only when needed and handed to NoteObject before any
					// member is set, so the reader has it registered first.
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCResetSkillTreeAnsPacket(), reader);
					obj.ClassId = reader.ReadInt32();
					continue;
				case 2:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCResetSkillTreeAnsPacket(), reader);
					// The raw int32 is cast without a range check, so a number outside the enum's
					// named values is stored as is.
					obj.ErrorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
					continue;
				case 3:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCResetSkillTreeAnsPacket(), reader);
					obj.Type = (SytaVia.SkillTreeType)reader.ReadInt32();
					continue;
				default:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCResetSkillTreeAnsPacket(), reader);
					// Unknown field numbers are skipped by their wire type instead of failing, so
					// a message with extra fields still reads.
					reader.SkipField();
					continue;
			}
			// A message with no fields never enters the loop, so the packet is built here; Read
			// therefore never returns null.
			if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCResetSkillTreeAnsPacket(), reader);
			return obj;
		}
		/// <summary>
		/// Same pattern as the reset answer: three int32 fields, each omitted when zero.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.CGDetermineSkillLevelReqPacket obj, ProtoWriter writer) {
			if(obj.GetType()!=typeof(M2Share.Packet.CGPacket.CGDetermineSkillLevelReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGDetermineSkillLevelReqPacket), obj.GetType());
			int num2 = obj.ClassId;
			if(num2 != 0) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num2, writer);
			}
			int num3 = obj.DetermineItemId;
			if(num3 != 0) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num3, writer);
			}
			int num4 = obj.SkillId;
			if(num4 != 0) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num4, writer);
			}
			
		}
		/// <summary>
		/// Mirrors the writer above; fields 1 to 3 map to ClassId, DetermineItemId and SkillId.
		/// </summary>
		private static M2Share.Packet.CGPacket.CGDetermineSkillLevelReqPacket Read(M2Share.Packet.CGPacket.CGDetermineSkillLevelReqPacket obj, ProtoReader reader) {
			int field;
			while((field=reader.ReadFieldHeader())>0)	switch(field) {
				case 1:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGDetermineSkillLevelReqPacket(), reader);
					obj.ClassId = reader.ReadInt32();
					continue;
				case 2:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGDetermineSkillLevelReqPacket(), reader);
					obj.DetermineItemId = reader.ReadInt32();
					continue;
				case 3:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGDetermineSkillLevelReqPacket(), reader);
					obj.SkillId = reader.ReadInt32();
					continue;
				default:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGDetermineSkillLevelReqPacket(), reader);
					reader.SkipField();
					continue;
			}
			if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGDetermineSkillLevelReqPacket(), reader);
			return obj;
		}
		private static void Write(M2Share.Packet.CGPacket.GCDetermineSkillLevelAnsPacket obj, ProtoWriter writer) {
			if(obj.GetType()!=typeof(M2Share.Packet.CGPacket.GCDetermineSkillLevelAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCDetermineSkillLevelAnsPacket), obj.GetType());
			// Field 1 here is a 64-bit id read and written with the Int64 calls, unlike the 32-bit
			// ClassId in the request, so both sides must treat it as int64.
			long num2 = obj.ClassDbId;
			if(num2 != 0L) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt64(num2, writer);
			}
			SytaVia.ContentsErrorCode num3 = obj.ErrorCode;
			if(num3 != default(SytaVia.ContentsErrorCode)) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32((int)num3, writer);
			}
			int num4 = obj.SkillId;
			if(num4 != 0) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num4, writer);
			}
			// SkillLevel is a byte but still travels as a varint; level 0 is omitted and reads
			// back as 0.
			byte num5 = obj.SkillLevel;
			if(num5 != 0) {
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteByte(num5, writer);
			}
			
		}
		private static M2Share.Packet.CGPacket.GCDetermineSkillLevelAnsPacket Read(M2Share.Packet.CGPacket.GCDetermineSkillLevelAnsPacket obj, ProtoReader reader) {
			int field;
			while((field=reader.ReadFieldHeader())>0)	switch(field) {
				case 1:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCDetermineSkillLevelAnsPacket(), reader);
					obj.ClassDbId = reader.ReadInt64();
					continue;
				case 2:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCDetermineSkillLevelAnsPacket(), reader);
					obj.ErrorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
					continue;
				case 3:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCDetermineSkillLevelAnsPacket(), reader);
					obj.SkillId = reader.ReadInt32();
					continue;
				case 4:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCDetermineSkillLevelAnsPacket(), reader);
					obj.SkillLevel = reader.ReadByte();
					continue;
				default:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCDetermineSkillLevelAnsPacket(), reader);
					reader.SkipField();
					continue;
			}
			if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCDetermineSkillLevelAnsPacket(), reader);
			return obj;
		}
		/// <summary>
		/// Both lists are written one element per header, not packed; a null list and an empty list
		/// both write nothing, so a reader cannot tell them apart.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.GCPcSkillListNotifyPacket obj, ProtoWriter writer) {
			if(obj.GetType()!=typeof(M2Share.Packet.CGPacket.GCPcSkillListNotifyPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCPcSkillListNotifyPacket), obj.GetType());
			List<int> lst2 = obj.AddSkillIdList;
			// With AddSkillIdList = [10, 20] this emits tag 0x08, 10, then tag 0x08, 20.
			if(lst2 != null) foreach(int i2 in lst2) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(i2, writer);
			}
			List<KeyValuePair<int, int>> lst3 = obj.ChangeSkillIdList;
			if(lst3 != null) foreach(KeyValuePair<int, int> i3 in lst3) {
				// StartSubItem opens a length-prefixed block that EndSubItem closes with the token
				// it returned, so the three calls must stay paired and in this order for each
				// pair.
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
				Write(i3, writer);
				ProtoWriter.EndSubItem(token2, writer);
			}
			long num4 = obj.ClassDbId;
			if(num4 != 0L) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt64(num4, writer);
			}
			
		}
		/// <summary>
		/// Reads field 1 as a list of ints, field 2 as a list of nested pairs and field 3 as a
		/// 64-bit id.
		/// </summary>
		private static M2Share.Packet.CGPacket.GCPcSkillListNotifyPacket Read(M2Share.Packet.CGPacket.GCPcSkillListNotifyPacket obj, ProtoReader reader) {
			int field;
			while((field=reader.ReadFieldHeader())>0)	switch(field) {
				case 1:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCPcSkillListNotifyPacket(), reader);
					// lst3 keeps the list the packet already had, so the code can tell afterwards
					// whether it created a new one.
					List<int> lst6, lst2 = obj.AddSkillIdList, lst3 = lst2;
					if(lst2 == null) lst2 = new List<int>();
					// A length-delimited wire type means a packed block of varints; any other wire
					// type means unpacked values, each with its own header.
					if(reader.WireType != WireType.String) {
						int field0 = reader.FieldNumber;
						// TryReadFieldHeader consumes the next header only if it carries the same
						// field number, so a run of adjacent values is read in one pass; a later,
						// separated value enters this case again and appends to the same list.
						do lst2.Add(reader.ReadInt32()); while(reader.TryReadFieldHeader(field0));
					} else {
						SubItemToken token0 = ProtoReader.StartSubItem(reader);
						while(ProtoReader.HasSubValue(WireType.Variant, reader)) lst2.Add(reader.ReadInt32());
						ProtoReader.EndSubItem(token0, reader);
					}
					// The list is assigned only when it was newly created; an existing list is
					// appended to in place, so if it held [1] and the stream carries 2 and 3, the
					// result is [1, 2, 3].
					lst6 = (lst3==lst2)?null:lst2;
					if(lst6 != null) obj.AddSkillIdList = lst6;
					continue;
				case 2:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCPcSkillListNotifyPacket(), reader);
					List<KeyValuePair<int, int>> lst7, lst4 = obj.ChangeSkillIdList, lst5 = lst4;
					if(lst4 == null) lst4 = new List<KeyValuePair<int, int>>();
					// Pairs are always nested messages, so there is no packed branch; each pass of
					// the loop reads one length-delimited pair.
					int field1 = reader.FieldNumber;
					do {
						SubItemToken token1 = ProtoReader.StartSubItem(reader);
						// Each pair is read by the KeyValuePair overload of Read, starting from a
						// default pair.
						lst4.Add(Read(new KeyValuePair<int, int>(), reader));
						ProtoReader.EndSubItem(token1, reader);
					} while (reader.TryReadFieldHeader(field1));
					lst7 = (lst5==lst4)?null:lst4;
					if(lst7 != null) obj.ChangeSkillIdList = lst7;
					continue;
				case 3:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCPcSkillListNotifyPacket(), reader);
					obj.ClassDbId = reader.ReadInt64();
					continue;
				default:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCPcSkillListNotifyPacket(), reader);
					reader.SkipField();
					continue;
			}
			if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCPcSkillListNotifyPacket(), reader);
			return obj;
		}
		/// <summary>
		/// Writes six fields, numbered 1 to 6; booleans are written only when true, so false is
		/// sent as an absent field.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.CGEnterStageReqPacket obj, ProtoWriter writer) {
			if(obj.GetType()!=typeof(M2Share.Packet.CGPacket.CGEnterStageReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGEnterStageReqPacket), obj.GetType());
			bool flag2 = obj.AutoPlay;
			if(flag2) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(flag2, writer);
			}
			// BuffIndex is written only when nonzero, so index 0 and a missing field read back the
			// same.
			short num3 = obj.BuffIndex;
			if(num3 != 0) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt16(num3, writer);
			}
			bool flag4 = obj.IsContinuousBattle;
			if(flag4) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(flag4, writer);
			}
			// Fields 4 and 5 are 64-bit values and go through WriteInt64.
			long num5 = obj.LandEventSequence;
			if(num5 != 0L) {
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteInt64(num5, writer);
			}
			long num6 = obj.LandOwnerId;
			if(num6 != 0L) {
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				ProtoWriter.WriteInt64(num6, writer);
			}
			int num7 = obj.StageId;
			if(num7 != 0) {
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num7, writer);
			}
			
		}
		/// <summary>
		/// Mirrors the writer above; each of fields 1 to 6 sets one member, and a false bool or
		/// zero number simply never arrives.
		/// </summary>
		private static M2Share.Packet.CGPacket.CGEnterStageReqPacket Read(M2Share.Packet.CGPacket.CGEnterStageReqPacket obj, ProtoReader reader) {
			int field;
			while((field=reader.ReadFieldHeader())>0)	switch(field) {
				case 1:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGEnterStageReqPacket(), reader);
					obj.AutoPlay = reader.ReadBoolean();
					continue;
				case 2:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGEnterStageReqPacket(), reader);
					obj.BuffIndex = reader.ReadInt16();
					continue;
				case 3:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGEnterStageReqPacket(), reader);
					obj.IsContinuousBattle = reader.ReadBoolean();
					continue;
				case 4:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGEnterStageReqPacket(), reader);
					obj.LandEventSequence = reader.ReadInt64();
					continue;
				case 5:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGEnterStageReqPacket(), reader);
					obj.LandOwnerId = reader.ReadInt64();
					continue;
				case 6:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGEnterStageReqPacket(), reader);
					obj.StageId = reader.ReadInt32();
					continue;
				default:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGEnterStageReqPacket(), reader);
					reader.SkipField();
					continue;
			}
			if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGEnterStageReqPacket(), reader);
			return obj;
		}
		private static void Write(M2Share.Packet.CGPacket.CGFinishStageReqPacket obj, ProtoWriter writer) {
			if(obj.GetType()!=typeof(M2Share.Packet.CGPacket.CGFinishStageReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGFinishStageReqPacket), obj.GetType());
			// Enemy ids are written unpacked, one header per element; the matching Read accepts
			// this form and the packed one.
			List<long> lst2 = obj.BreakInEnemyIdList;
			if(lst2 != null) foreach(long i2 in lst2) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt64(i2, writer);
			}
			// ClearLevel is a byte sent as a varint and omitted when 0.
			byte num3 = obj.ClearLevel;
			if(num3 != 0) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteByte(num3, writer);
			}
			// FinishReason is written as its int value and omitted when it equals the enum's zero
			// value.
			SytaVia.StageFinishReason num4 = obj.FinishReason;
			if(num4 != default(SytaVia.StageFinishReason)) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt32((int)num4, writer);
			}
			
		}
		/// <summary>
		/// Reads a list of 64-bit ids, a byte level and an enum reason.
		/// </summary>
		private static M2Share.Packet.CGPacket.CGFinishStageReqPacket Read(M2Share.Packet.CGPacket.CGFinishStageReqPacket obj, ProtoReader reader) {
			int field;
			while((field=reader.ReadFieldHeader())>0)	switch(field) {
				case 1:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGFinishStageReqPacket(), reader);
					// Same list handling as the skill list reader: appends to an existing list, or
					// assigns a new one only if there was none.
					List<long> lst4, lst2 = obj.BreakInEnemyIdList, lst3 = lst2;
					if(lst2 == null) lst2 = new List<long>();
					if(reader.WireType != WireType.String) {
						int field0 = reader.FieldNumber;
						do lst2.Add(reader.ReadInt64()); while(reader.TryReadFieldHeader(field0));
					} else {
						SubItemToken token0 = ProtoReader.StartSubItem(reader);
						while(ProtoReader.HasSubValue(WireType.Variant, reader)) lst2.Add(reader.ReadInt64());
						ProtoReader.EndSubItem(token0, reader);
					}
					lst4 = (lst3==lst2)?null:lst2;
					if(lst4 != null) obj.BreakInEnemyIdList = lst4;
					continue;
				case 2:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGFinishStageReqPacket(), reader);
					obj.ClearLevel = reader.ReadByte();
					continue;
				case 3:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGFinishStageReqPacket(), reader);
					obj.FinishReason = (SytaVia.StageFinishReason)reader.ReadInt32();
					continue;
				default:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGFinishStageReqPacket(), reader);
					reader.SkipField();
					continue;
			}
			if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGFinishStageReqPacket(), reader);
			return obj;
		}
		/// <summary>
		/// The type has no fields to write, so after the subtype check the message body is empty.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.CGFullStageHistoryReqPacket obj, ProtoWriter writer) {
			if(obj.GetType()!=typeof(M2Share.Packet.CGPacket.CGFullStageHistoryReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGFullStageHistoryReqPacket), obj.GetType());
		}
		private static M2Share.Packet.CGPacket.CGFullStageHistoryReqPacket Read(M2Share.Packet.CGPacket.CGFullStageHistoryReqPacket obj, ProtoReader reader) {
			int field;
			// Any field that arrives is unknown to this type and skipped, so no switch is needed.
			while((field=reader.ReadFieldHeader())>0) {
				if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGFullStageHistoryReqPacket(), reader);
				reader.SkipField();
				continue;
			}
			// An empty body still produces a packet here, so the result is never null.
			if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGFullStageHistoryReqPacket(), reader);
			return obj;
		}
		/// <summary>
		/// Writes a single int32 on field 1, omitted when it is zero.
		/// </summary>
		private static void Write(M2Share.Packet.CGPacket.CGRefillDungeonKeyReqPacket obj, ProtoWriter writer) {
			if(obj.GetType()!=typeof(M2Share.Packet.CGPacket.CGRefillDungeonKeyReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGRefillDungeonKeyReqPacket), obj.GetType());
			int num2 = obj.ItemTableId;
			if(num2 != 0) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(num2, writer);
			}
			
		}
		/// <summary>
		/// Reads field 1 into ItemTableId; every other field number is skipped.
		/// </summary>
		private static M2Share.Packet.CGPacket.CGRefillDungeonKeyReqPacket Read(M2Share.Packet.CGPacket.CGRefillDungeonKeyReqPacket obj, ProtoReader reader) {
			int field;
			while((field=reader.ReadFieldHeader())>0)	switch(field) {
				case 1:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGRefillDungeonKeyReqPacket(), reader);
					obj.ItemTableId = reader.ReadInt32();
					continue;
				default:
					if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGRefillDungeonKeyReqPacket(), reader);
					reader.SkipField();
					continue;
			}
			if(obj==null) ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGRefillDungeonKeyReqPacket(), reader);
			return obj;
		}
	}
