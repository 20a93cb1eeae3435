/*
 * Converts a set of realtime-match, event-open-data and async PvP packet classes to and from the
 * protobuf wire format, as part of the partial CGPacketSerializer TypeModel. Each Write first
 * rejects any subclass of the packet type, then emits fields under fixed field numbers, and skips
 * scalar fields holding their default value. Each Read loops over field headers until the reader
 * reports the end of the message. It creates the packet lazily on its first field, skips unknown
 * field numbers, and still returns a fresh instance when no field arrives. Nested values such as
 * map entries and player info are framed with StartSubItem and EndSubItem around calls to the
 * matching Read or Write overload, so every writer and reader pair must agree on field numbers and
 * wire types.
 */
#pragma warning disable CS1591, CS0612, CS3021
using ProtoBuf.Meta;
using ProtoBuf;
	public sealed partial class CGPacketSerializer : TypeModel
	{
		/// <summary>
		/// Decodes field 1 as an int32 cast straight to ContentsErrorCode, so any integer,
		/// including one with no named member, is stored unchanged. A caller may pass an existing
		/// packet to merge into, or null to have one created.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCRealtimeMatchErrorPacket Read(global::M2Share.Packet.CGPacket.GCRealtimeMatchErrorPacket obj, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			// ReadFieldHeader returns 0 at the end of the current message, which ends the loop; a
			// positive value is the field number of the next field.
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					case 1:
						// The packet is created only when a field actually arrives, and NoteObject
						// registers the new instance with the reader before its fields are filled.
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchErrorPacket(); ProtoReader.NoteObject(obj, source); }
						global::SytaVia.ContentsErrorCode ErrorCode;
						ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
						obj.ErrorCode = ErrorCode;
						break;
					default:
						// Unknown field numbers are skipped rather than rejected, so a message
						// carrying extra fields still decodes; the packet is created here too, so
						// such a message still yields an instance.
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchErrorPacket(); ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
				}
			}
			// A message with no fields at all still produces a non-null packet with default
			// property values, so callers never receive null from this method.
			if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchErrorPacket(); ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		/// <summary>
		/// Only the exact GCRealtimeMatchMatchingNotiPacket type is accepted, because this writer
		/// knows only that type's fields; a subclass throws through ThrowUnexpectedSubtype.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCRealtimeMatchMatchingNotiPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchMatchingNotiPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchMatchingNotiPacket), obj.GetType());
			}
			global::System.DateTime MatchingTime;
			MatchingTime = obj.MatchingTime;
			// MatchingTime is written unconditionally, even at DateTime's default, and is encoded
			// by BclHelpers as a length-delimited value, so the reader must decode field 1 with
			// BclHelpers.ReadDateTime.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			BclHelpers.WriteDateTime(MatchingTime, dest);
			global::SytaVia.RealtimeMatchType RealtimeMatchType;
			RealtimeMatchType = obj.RealtimeMatchType;
			// A zero enum value is omitted. For example, RealtimeMatchType 0 writes nothing, while
			// 3 writes header 2 followed by varint 3; on read a missing field leaves the property
			// at whatever the target object already held.
			if(RealtimeMatchType != default(global::SytaVia.RealtimeMatchType))
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)RealtimeMatchType, dest);
			}
		}
		private static global::M2Share.Packet.CGPacket.GCRealtimeMatchMatchingNotiPacket Read(global::M2Share.Packet.CGPacket.GCRealtimeMatchMatchingNotiPacket obj, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					case 1:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchMatchingNotiPacket(); ProtoReader.NoteObject(obj, source); }
						global::System.DateTime MatchingTime;
						// Mirrors the writer: field 1 is read with the same BclHelpers DateTime
						// encoding used at write time.
						MatchingTime = BclHelpers.ReadDateTime(source);
						obj.MatchingTime = MatchingTime;
						break;
					case 2:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchMatchingNotiPacket(); ProtoReader.NoteObject(obj, source); }
						global::SytaVia.RealtimeMatchType RealtimeMatchType;
						// The int32 is cast without validation, so values outside the enum's named
						// members pass through.
						RealtimeMatchType = (global::SytaVia.RealtimeMatchType)source.ReadInt32();
						obj.RealtimeMatchType = RealtimeMatchType;
						break;
					default:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchMatchingNotiPacket(); ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
				}
			}
			if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchMatchingNotiPacket(); ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		/// <summary>
		/// Writes the request's single Type value as field 1, and only when it is nonzero.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.CGRealtimeMatchConfirmMatchingReqPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGRealtimeMatchConfirmMatchingReqPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGRealtimeMatchConfirmMatchingReqPacket), obj.GetType());
			}
			global::SytaVia.RealTimeConfirmType Type;
			Type = obj.Type;
			// Comparing the value cast to int against zero has the same effect as comparing
			// against the enum default; a zero Type produces an empty message.
			if((int)Type != default(int))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)Type, dest);
			}
		}
		private static global::M2Share.Packet.CGPacket.CGRealtimeMatchConfirmMatchingReqPacket Read(global::M2Share.Packet.CGPacket.CGRealtimeMatchConfirmMatchingReqPacket obj, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					case 1:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.CGRealtimeMatchConfirmMatchingReqPacket(); ProtoReader.NoteObject(obj, source); }
						global::SytaVia.RealTimeConfirmType Type;
						Type = (global::SytaVia.RealTimeConfirmType)source.ReadInt32();
						obj.Type = Type;
						break;
					default:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.CGRealtimeMatchConfirmMatchingReqPacket(); ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
				}
			}
			if(obj == null) { obj = new global::M2Share.Packet.CGPacket.CGRealtimeMatchConfirmMatchingReqPacket(); ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		/// <summary>
		/// Writes ErrorCode as field 1 and Type as field 2, each only when nonzero, so an answer
		/// with both at zero serializes to an empty message.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCRealtimeMatchConfirmMatchingAnsPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchConfirmMatchingAnsPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchConfirmMatchingAnsPacket), obj.GetType());
			}
			global::SytaVia.ContentsErrorCode ErrorCode;
			ErrorCode = obj.ErrorCode;
			if(ErrorCode != default(global::SytaVia.ContentsErrorCode))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)ErrorCode, dest);
			}
			global::SytaVia.RealTimeConfirmType Type;
			Type = obj.Type;
			if((int)Type != default(int))
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)Type, dest);
			}
		}
		/// <summary>
		/// Reads back the two fields written above; a field absent from the message leaves the
		/// corresponding property unchanged.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCRealtimeMatchConfirmMatchingAnsPacket Read(global::M2Share.Packet.CGPacket.GCRealtimeMatchConfirmMatchingAnsPacket obj, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					case 1:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchConfirmMatchingAnsPacket(); ProtoReader.NoteObject(obj, source); }
						global::SytaVia.ContentsErrorCode ErrorCode;
						ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
						obj.ErrorCode = ErrorCode;
						break;
					case 2:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchConfirmMatchingAnsPacket(); ProtoReader.NoteObject(obj, source); }
						global::SytaVia.RealTimeConfirmType Type;
						Type = (global::SytaVia.RealTimeConfirmType)source.ReadInt32();
						obj.Type = Type;
						break;
					default:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchConfirmMatchingAnsPacket(); ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
				}
			}
			if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchConfirmMatchingAnsPacket(); ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		/// <summary>
		/// Writes Kind as field 1 only when it is nonzero.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCRealtimeMatchReRegisterNotiPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchReRegisterNotiPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchReRegisterNotiPacket), obj.GetType());
			}
			global::SytaVia.RealTimeBattleKind Kind;
			Kind = obj.Kind;
			if(Kind != default(global::SytaVia.RealTimeBattleKind))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)Kind, dest);
			}
		}
		/// <summary>
		/// Decodes field 1 into Kind with an unchecked int32 cast.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCRealtimeMatchReRegisterNotiPacket Read(global::M2Share.Packet.CGPacket.GCRealtimeMatchReRegisterNotiPacket obj, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					case 1:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchReRegisterNotiPacket(); ProtoReader.NoteObject(obj, source); }
						global::SytaVia.RealTimeBattleKind Kind;
						Kind = (global::SytaVia.RealTimeBattleKind)source.ReadInt32();
						obj.Kind = Kind;
						break;
					default:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchReRegisterNotiPacket(); ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
				}
			}
			if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchReRegisterNotiPacket(); ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		/// <summary>
		/// Writes ReRegister as field 1 only when true, and RealtimeMatchType as field 2 only when
		/// nonzero.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCRealtimeMatchStartMatchingNotiPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchStartMatchingNotiPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRealtimeMatchStartMatchingNotiPacket), obj.GetType());
			}
			bool ReRegister;
			ReRegister = obj.ReRegister;
			// A false flag is not written; the reader then leaves ReRegister at its existing
			// value, false on a freshly created packet.
			if(ReRegister != default(bool))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(ReRegister, dest);
			}
			global::SytaVia.RealtimeMatchType RealtimeMatchType;
			RealtimeMatchType = obj.RealtimeMatchType;
			if(RealtimeMatchType != default(global::SytaVia.RealtimeMatchType))
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)RealtimeMatchType, dest);
			}
		}
		/// <summary>
		/// Reads the flag from field 1 and the match type from field 2, in whatever order they
		/// arrive.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCRealtimeMatchStartMatchingNotiPacket Read(global::M2Share.Packet.CGPacket.GCRealtimeMatchStartMatchingNotiPacket obj, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					case 1:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchStartMatchingNotiPacket(); ProtoReader.NoteObject(obj, source); }
						bool ReRegister;
						ReRegister = source.ReadBoolean();
						obj.ReRegister = ReRegister;
						break;
					case 2:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchStartMatchingNotiPacket(); ProtoReader.NoteObject(obj, source); }
						global::SytaVia.RealtimeMatchType RealtimeMatchType;
						RealtimeMatchType = (global::SytaVia.RealtimeMatchType)source.ReadInt32();
						obj.RealtimeMatchType = RealtimeMatchType;
						break;
					default:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchStartMatchingNotiPacket(); ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
				}
			}
			if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCRealtimeMatchStartMatchingNotiPacket(); ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		/// <summary>
		/// The request carries no fields, so after the subtype check nothing is written and the
		/// encoded message is empty.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.CGEventOpenDataReqPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGEventOpenDataReqPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGEventOpenDataReqPacket), obj.GetType());
			}
		}
		/// <summary>
		/// Every field is skipped, so the result is either the passed-in packet unchanged or a new
		/// default instance.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.CGEventOpenDataReqPacket Read(global::M2Share.Packet.CGPacket.CGEventOpenDataReqPacket obj, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					default:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.CGEventOpenDataReqPacket(); ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
				}
			}
			if(obj == null) { obj = new global::M2Share.Packet.CGPacket.CGEventOpenDataReqPacket(); ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		
		/// <summary>
		/// Writes each dictionary entry as a separate field-1 record. The key is a (DayOfWeek,
		/// StageType) pair and the value a pair of int arrays, and the Write overload for the entry
		/// type encodes the entry inside a length-delimited sub-message.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCEventOpenDataAnsPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCEventOpenDataAnsPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCEventOpenDataAnsPacket), obj.GetType());
			}
			global::System.Collections.Generic.Dictionary<global::System.Collections.Generic.KeyValuePair<global::System.DayOfWeek, global::SytaVia.StageType>, global::System.Collections.Generic.KeyValuePair<int[], int[]>> EventOpenBattleFieldDataMap;
			EventOpenBattleFieldDataMap = obj.EventOpenBattleFieldDataMap;
			// A null map and an empty map both emit no field 1, so a reader cannot tell the two
			// apart.
			if(EventOpenBattleFieldDataMap != null)
			{
				using (global::System.Collections.Generic.Dictionary<global::System.Collections.Generic.KeyValuePair<global::System.DayOfWeek, global::SytaVia.StageType>, global::System.Collections.Generic.KeyValuePair<int[], int[]>>.Enumerator FieldValues = EventOpenBattleFieldDataMap.GetEnumerator())
				{
					while (FieldValues.MoveNext())
					{
							global::System.Collections.Generic.KeyValuePair<global::System.Collections.Generic.KeyValuePair<global::System.DayOfWeek, global::SytaVia.StageType>, global::System.Collections.Generic.KeyValuePair<int[], int[]>> item = FieldValues.Current;
							ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
									// The entry is a struct, and null rather than the entry is
									// passed as the sub-item instance; the token must be handed
									// back to EndSubItem to close the length prefix.
									SubItemToken _0 = ProtoWriter.StartSubItem(null, dest);
									Write(item, dest);
									ProtoWriter.EndSubItem(_0, dest);
					}
				}
			}
		}
		/// <summary>
		/// Fills EventOpenBattleFieldDataMap from repeated field-1 entries, reusing a map already
		/// present on the packet and creating one only when the property is null.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.GCEventOpenDataAnsPacket Read(global::M2Share.Packet.CGPacket.GCEventOpenDataAnsPacket obj, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					case 1:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCEventOpenDataAnsPacket(); ProtoReader.NoteObject(obj, source); }
						global::System.Collections.Generic.Dictionary<global::System.Collections.Generic.KeyValuePair<global::System.DayOfWeek, global::SytaVia.StageType>, global::System.Collections.Generic.KeyValuePair<int[], int[]>> EventOpenBattleFieldDataMap;
						EventOpenBattleFieldDataMap = obj.EventOpenBattleFieldDataMap;
						global::System.Collections.Generic.Dictionary<global::System.Collections.Generic.KeyValuePair<global::System.DayOfWeek, global::SytaVia.StageType>, global::System.Collections.Generic.KeyValuePair<int[], int[]>> ___EventOpenBattleFieldDataMap_outer = EventOpenBattleFieldDataMap;
						// The original reference is kept first so that the code can later tell
						// whether a new map had to be created.
						if(EventOpenBattleFieldDataMap == null) EventOpenBattleFieldDataMap = new global::System.Collections.Generic.Dictionary<global::System.Collections.Generic.KeyValuePair<global::System.DayOfWeek, global::SytaVia.StageType>, global::System.Collections.Generic.KeyValuePair<int[], int[]>>();
						// The current field number is captured so that the do-while can consume a
						// run of consecutive field-1 entries with TryReadFieldHeader. Entries
						// separated by other fields are picked up by later passes of the outer
						// loop and added to the same map.
						int _EventOpenBattleFieldDataMap_fieldNumber = source.FieldNumber;
						// Each entry is decoded inside its own sub-item and added through
						// ICollection.Add. On a Dictionary this throws when the key is already
						// present, so two entries with the same (DayOfWeek, StageType) key, or a
						// key already in a reused map, fail the read.
						do {
							global::System.Collections.Generic.Dictionary<global::System.Collections.Generic.KeyValuePair<global::System.DayOfWeek, global::SytaVia.StageType>, global::System.Collections.Generic.KeyValuePair<int[], int[]>> dict_EventOpenBattleFieldDataMap = EventOpenBattleFieldDataMap;
							global::System.Collections.Generic.KeyValuePair<global::System.Collections.Generic.KeyValuePair<global::System.DayOfWeek, global::SytaVia.StageType>, global::System.Collections.Generic.KeyValuePair<int[], int[]>> val_EventOpenBattleFieldDataMap = default(global::System.Collections.Generic.KeyValuePair<global::System.Collections.Generic.KeyValuePair<global::System.DayOfWeek, global::SytaVia.StageType>, global::System.Collections.Generic.KeyValuePair<int[], int[]>>);
							// StartSubItem and EndSubItem bound the entry's bytes, so the entry
							// Read stops at the sub-message end rather than consuming the rest of
							// the packet.
							SubItemToken _ = ProtoReader.StartSubItem(source);
							val_EventOpenBattleFieldDataMap = Read(val_EventOpenBattleFieldDataMap, source);
							ProtoReader.EndSubItem(_, source);
							((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<global::System.Collections.Generic.KeyValuePair<global::System.DayOfWeek, global::SytaVia.StageType>, global::System.Collections.Generic.KeyValuePair<int[], int[]>>>)dict_EventOpenBattleFieldDataMap).Add(val_EventOpenBattleFieldDataMap);
						} while (source.TryReadFieldHeader(_EventOpenBattleFieldDataMap_fieldNumber));
						// The property is assigned only when a new map was created; an existing
						// map has already been filled in place.
						if (___EventOpenBattleFieldDataMap_outer != EventOpenBattleFieldDataMap)
						{
							obj.EventOpenBattleFieldDataMap = EventOpenBattleFieldDataMap;
						}
						break;
					default:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCEventOpenDataAnsPacket(); ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
				}
			}
			if(obj == null) { obj = new global::M2Share.Packet.CGPacket.GCEventOpenDataAnsPacket(); ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		/// <summary>
		/// NpcIdList and PcClassIdList are written unpacked, one header per element, and null lists
		/// are skipped. Elements equal to zero are still written, so the list {5, 0} yields two
		/// field-1 varints, 5 and 0. StageId goes to field 3 only when nonzero.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.CGStartAsyncPvpReqPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGStartAsyncPvpReqPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGStartAsyncPvpReqPacket), obj.GetType());
			}
			global::System.Collections.Generic.List<long> NpcIdList;
			NpcIdList = obj.NpcIdList;
			if(NpcIdList != null)
			{
				using (global::System.Collections.Generic.List<long>.Enumerator FieldValues = NpcIdList.GetEnumerator())
				{
					while (FieldValues.MoveNext())
					{
							long item = FieldValues.Current;
							ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
							ProtoWriter.WriteInt64(item, dest);
					}
				}
			}
			global::System.Collections.Generic.List<int> PcClassIdList;
			PcClassIdList = obj.PcClassIdList;
			if(PcClassIdList != null)
			{
				using (global::System.Collections.Generic.List<int>.Enumerator FieldValues_ = PcClassIdList.GetEnumerator())
				{
					while (FieldValues_.MoveNext())
					{
							int item = FieldValues_.Current;
							ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
							ProtoWriter.WriteInt32(item, dest);
					}
				}
			}
			int StageId;
			StageId = obj.StageId;
			if(StageId != default(int))
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(StageId, dest);
			}
		}
		/// <summary>
		/// Decoded elements are appended to any list already on the packet rather than replacing
		/// it, so merging into an existing packet accumulates ids.
		/// </summary>
		private static global::M2Share.Packet.CGPacket.CGStartAsyncPvpReqPacket Read(global::M2Share.Packet.CGPacket.CGStartAsyncPvpReqPacket obj, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					case 1:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.CGStartAsyncPvpReqPacket(); ProtoReader.NoteObject(obj, source); }
						global::System.Collections.Generic.List<long> NpcIdList;
						NpcIdList = obj.NpcIdList;
						global::System.Collections.Generic.List<long> ___NpcIdList_outer = NpcIdList;
						if(NpcIdList == null) NpcIdList = new global::System.Collections.Generic.List<long>();
						// Both encodings are accepted. A varint wire type means one element per
						// header, read in a run of repeated headers, while a length-delimited wire
						// type means a packed block of varints.
						if(source.WireType != WireType.String)
						{
							int _NpcIdList_fieldNumber = source.FieldNumber;
							do {
								NpcIdList.Add(source.ReadInt64());
							} while (source.TryReadFieldHeader(_NpcIdList_fieldNumber));
						}
						else
						{
							SubItemToken _NpcIdList_token = ProtoReader.StartSubItem(source);
							// HasSubValue keeps returning true until the packed block's length is
							// used up, so each varint inside it becomes one list element.
							while (ProtoReader.HasSubValue(WireType.Variant, source))
							{
								NpcIdList.Add(source.ReadInt64());
							}
							ProtoReader.EndSubItem(_NpcIdList_token, source);
						}
						// The list is stored back only when a new one was created, because an
						// existing list has already been appended to in place.
						if (___NpcIdList_outer != NpcIdList)
						{
							obj.NpcIdList = NpcIdList;
						}
						break;
					case 2:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.CGStartAsyncPvpReqPacket(); ProtoReader.NoteObject(obj, source); }
						global::System.Collections.Generic.List<int> PcClassIdList;
						PcClassIdList = obj.PcClassIdList;
						global::System.Collections.Generic.List<int> ___PcClassIdList_outer = PcClassIdList;
						if(PcClassIdList == null) PcClassIdList = new global::System.Collections.Generic.List<int>();
						// Same two-way handling as field 1, with int32 elements.
						if(source.WireType != WireType.String)
						{
							int _PcClassIdList_fieldNumber = source.FieldNumber;
							do {
								PcClassIdList.Add(source.ReadInt32());
							} while (source.TryReadFieldHeader(_PcClassIdList_fieldNumber));
						}
						else
						{
							SubItemToken _PcClassIdList_token = ProtoReader.StartSubItem(source);
							while (ProtoReader.HasSubValue(WireType.Variant, source))
							{
								PcClassIdList.Add(source.ReadInt32());
							}
							ProtoReader.EndSubItem(_PcClassIdList_token, source);
						}
						// Stored back only when a new list was created.
						if (___PcClassIdList_outer != PcClassIdList)
						{
							obj.PcClassIdList = PcClassIdList;
						}
						break;
					case 3:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.CGStartAsyncPvpReqPacket(); ProtoReader.NoteObject(obj, source); }
						int StageId;
						// StageId is read as a plain int32 and overwrites any prior value.
						StageId = source.ReadInt32();
						obj.StageId = StageId;
						break;
					default:
						if(obj == null) { obj = new global::M2Share.Packet.CGPacket.CGStartAsyncPvpReqPacket(); ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
				}
			}
			if(obj == null) { obj = new global::M2Share.Packet.CGPacket.CGStartAsyncPvpReqPacket(); ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		/// <summary>
		/// Writes each AsyncBattlePlayerInfo as a field-1 sub-message through its own Write
		/// overload, then ErrorCode as field 2 and StageId as field 3, each only when nonzero. A
		/// null list writes no field 1.
		/// </summary>
		private static void Write(global::M2Share.Packet.CGPacket.GCStartAsyncPvpAnsPacket obj, ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCStartAsyncPvpAnsPacket))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCStartAsyncPvpAnsPacket), obj.GetType());
			}
			global::System.Collections.Generic.List<global::SytaVia.AsyncBattlePlayerInfo> AsyncBattlePlayerInfoList;
			AsyncBattlePlayerInfoList = obj.AsyncBattlePlayerInfoList;
			if(AsyncBattlePlayerInfoList != null)
			{
				using (global::System.Collections.Generic.List<global::SytaVia.AsyncBattlePlayerInfo>.Enumerator FieldValues = AsyncBattlePlayerInfoList.GetEnumerator())
				{
					while (FieldValues.MoveNext())
					{
							global::SytaVia.AsyncBattlePlayerInfo item = FieldValues.Current;
							ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
									// Unlike the map entries above, the player info object itself
									// is passed to StartSubItem, and the returned token must close
									// the same sub-item.
									SubItemToken _0 = ProtoWriter.StartSubItem(item, dest);
									Write(item, dest);
									ProtoWriter.EndSubItem(_0, dest);
					}
				}
			}
			global::SytaVia.ContentsErrorCode ErrorCode;
			ErrorCode = obj.ErrorCode;
			if(ErrorCode != default(global::SytaVia.ContentsErrorCode))
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)ErrorCode, dest);
			}
			int StageId;
			StageId = obj.StageId;
			if(StageId != default(int))
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(StageId, dest);
			}
		}
	}
#pragma warning restore CS1591, CS0612, CS3021
