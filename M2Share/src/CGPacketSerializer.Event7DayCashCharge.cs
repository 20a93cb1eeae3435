/*
 * Hand-written protobuf-net serializers for several request and answer packets: achievement
 * objective counts, scenario quest start, a seven-day cash charge event and a first payment event.
 * Each packet type has a Write that emits its non-default members as numbered fields and a Read
 * that walks field headers until the message ends, creating the packet the first time it is
 * needed. Map members are written one entry at a time through the KeyValuePair overloads of Write
 * and Read, each inside a length-prefixed sub-item. The HashSet member accepts both packed and
 * unpacked encodings. For each packet, Write and Read must agree on field numbers and wire types,
 * or values land in the wrong members or are skipped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using M2Share.Packet.CGPacket;
using SytaVia;

public sealed partial class CGPacketSerializer : TypeModel {
	/// <summary>
	/// Writes each set element as its own field 1 varint, unpacked. A set holding three values
	/// gives three header bytes of 8, each followed by its value. A null set returns early, so no
	/// field 1 reaches the reader.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket instance, ProtoWriter writer) {
		Type type = instance.GetType();
		// Only the exact packet type is accepted; a derived instance throws through
		// ThrowUnexpectedSubtype before any byte is written.
		if (type != typeof(M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket), instance.GetType());
		}
		HashSet<SytaVia.QuestObjectiveType> Types = instance.Types;
		if (Types == null)
		{
			return;
		}
		foreach (SytaVia.QuestObjectiveType hashSetItem in Types)
		{
			ProtoWriter field = writer;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, field);
			// Enum values go out as their int value, and the HashSet's enumeration order decides
			// their order on the wire.
			ProtoWriter.WriteInt32((int)hashSetItem, field);
		}
	}
	/// <summary>
	/// Loops until ReadFieldHeader returns 0 at the end of the message. Passing an existing
	/// instance merges the stream into it; passing null makes Read create one on the first field or
	/// at the end.
	/// </summary>
	private static CGAchievementObjectiveCountReqPacket Read(CGAchievementObjectiveCountReqPacket instance, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						// The packet is created lazily and registered with NoteObject before any
						// member is set, so the reader's bookkeeping refers to the same object
						// that is returned.
						if (instance == null)
						{
							M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket obj = new M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket();
							ProtoReader.NoteObject(obj, reader);
							instance = obj;
						}
						HashSet<SytaVia.QuestObjectiveType> Types = instance.Types;
						// set keeps the original reference so the code can tell afterwards whether
						// a new HashSet had to be created.
						HashSet<SytaVia.QuestObjectiveType> set = Types;
						if (Types == null)
						{
							Types = new HashSet<SytaVia.QuestObjectiveType>();
						}
						// WireType.String here means a packed run: one length prefix followed by
						// back-to-back varints, read until the sub-item is used up. The else
						// branch takes the unpacked form that Write produces, so both encodings
						// decode to the same set.
						if (reader.WireType == WireType.String)
						{
							SubItemToken token = ProtoReader.StartSubItem(reader);
							while (ProtoReader.HasSubValue(WireType.Variant, reader))
							{
								// HashSet.Add ignores values already present, so the values 2, 2,
								// 5 on the wire leave a set of two elements.
								Types.Add((SytaVia.QuestObjectiveType)reader.ReadInt32());
							}
							ProtoReader.EndSubItem(token, reader);
						}
						else
						{
							// TryReadFieldHeader consumes the next header only when it is field 1
							// again, so consecutive unpacked entries are read in this inner loop.
							// Any other header is left for the outer while.
							int fieldNumber = reader.FieldNumber;
							do
							{
								Types.Add((SytaVia.QuestObjectiveType)reader.ReadInt32());
							}
							while (reader.TryReadFieldHeader(fieldNumber));
						}
						// Only a newly created set is assigned back, because an existing set has
						// already been filled in place. A later, non-adjacent field 1 re-enters
						// this case and appends to the same set.
						if (set != Types)
						{
							instance.Types = Types;
						}
						continue;
					}
			}
			// An unknown field number still forces the packet to exist, and SkipField then
			// discards the value according to its wire type, so messages carrying extra fields
			// still decode.
			if (instance == null)
			{
				M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket obj = new M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket();
				ProtoReader.NoteObject(obj, reader);
				instance = obj;
			}
			reader.SkipField();
		}
		// An empty message never enters the loop, and this step makes Read return a new packet
		// rather than null.
		if (instance == null)
		{
			M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket obj = new M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket();
			ProtoReader.NoteObject(obj, reader);
			instance = obj;
		}
		return instance;
	}
	
	/// <summary>
	/// Each map entry becomes a field 1 with wire type String (header byte 10). That is a
	/// length-prefixed sub-message whose body is written by the KeyValuePair overload of Write. A
	/// null map writes nothing.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.GCAchievementObjectiveCountAnsPacket instance, ProtoWriter writer) {
		Type type = instance.GetType();
		if (type != typeof(M2Share.Packet.CGPacket.GCAchievementObjectiveCountAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCAchievementObjectiveCountAnsPacket), instance.GetType());
		}
		Dictionary<QuestObjectiveType, int> Results = instance.Results;
		if (Results == null)
		{
			return;
		}
		foreach (KeyValuePair<QuestObjectiveType, int> Result in Results)
		{
			ProtoWriter field = writer;
			ProtoWriter.WriteFieldHeader(1, WireType.String, field);
			// The token from StartSubItem must be handed to EndSubItem after the entry body, so
			// the sub-message length can be completed before the next entry starts.
			SubItemToken token = ProtoWriter.StartSubItem(null, field);
			Write(Result, field);
			ProtoWriter.EndSubItem(token, field);
		}
	}
	/// <summary>
	/// Only field 1 is recognised. Each occurrence carries one map entry as a length-prefixed
	/// sub-message, and every other field is skipped.
	/// </summary>
	private static GCAchievementObjectiveCountAnsPacket Read(GCAchievementObjectiveCountAnsPacket instance, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCAchievementObjectiveCountAnsPacket obj = new M2Share.Packet.CGPacket.GCAchievementObjectiveCountAnsPacket();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				Dictionary<QuestObjectiveType, int> Results = instance.Results;
				Dictionary<QuestObjectiveType, int> dictionary = Results;
				if (Results == null)
				{
					Results = new Dictionary<QuestObjectiveType, int>();
				}
				// The field number is captured so TryReadFieldHeader can keep reading entries
				// while the following headers repeat it.
				int fieldNumber = reader.FieldNumber;
				do
				{
					Dictionary<QuestObjectiveType, int> obj3 = Results;

					// Each entry starts from a default pair and is decoded by the KeyValuePair
					// overload of Read between StartSubItem and EndSubItem.
					KeyValuePair<QuestObjectiveType, int> value = default(KeyValuePair<QuestObjectiveType, int>);
					KeyValuePair<QuestObjectiveType, int> keyValue = value;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					KeyValuePair<QuestObjectiveType, int> item1 = Read(keyValue, reader);
					ProtoReader.EndSubItem(token2, reader);
					// Dictionary.Add throws ArgumentException when a key is already present. A key
					// repeated in one message, or a key the passed-in map already holds, stops the
					// read, whereas the HashSet path above silently drops duplicates.
					obj3.Add(item1.Key, item1.Value);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// As with the set, the map is assigned back only when it had to be created here.
				if (dictionary != Results)
				{
					instance.Results = Results;
				}
				continue;
			}
			if (instance == null)
			{
				M2Share.Packet.CGPacket.GCAchievementObjectiveCountAnsPacket obj = new M2Share.Packet.CGPacket.GCAchievementObjectiveCountAnsPacket();
				ProtoReader.NoteObject(obj, reader);
				instance = obj;
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			M2Share.Packet.CGPacket.GCAchievementObjectiveCountAnsPacket obj = new M2Share.Packet.CGPacket.GCAchievementObjectiveCountAnsPacket();
			ProtoReader.NoteObject(obj, reader);
			instance = obj;
		}
		return instance;
	}
	
	/// <summary>
	/// A ScenarioId of 0 is not written. Any other value, such as 42, goes out as header byte 8
	/// followed by varint 42.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.CGStartScenarioQuestReqPacket instance, ProtoWriter writer) {
		Type type = instance.GetType();
		if (type != typeof(M2Share.Packet.CGPacket.CGStartScenarioQuestReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGStartScenarioQuestReqPacket), instance.GetType());
		}
		int ScenarioId = instance.ScenarioId;
		if (ScenarioId != 0)
		{
			ProtoWriter field = writer;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, field);
			ProtoWriter.WriteInt32(ScenarioId, field);
		}
	}
	/// <summary>
	/// If field 1 appears more than once, each occurrence overwrites the last, so the final
	/// ScenarioId in the stream wins.
	/// </summary>
	private static CGStartScenarioQuestReqPacket Read(CGStartScenarioQuestReqPacket instance, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.CGStartScenarioQuestReqPacket obj = new M2Share.Packet.CGPacket.CGStartScenarioQuestReqPacket();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				int ScenarioId = reader.ReadInt32();
				instance.ScenarioId = ScenarioId;
				continue;
			}
			if (instance == null)
			{
				M2Share.Packet.CGPacket.CGStartScenarioQuestReqPacket obj = new M2Share.Packet.CGPacket.CGStartScenarioQuestReqPacket();
				ProtoReader.NoteObject(obj, reader);
				instance = obj;
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			M2Share.Packet.CGPacket.CGStartScenarioQuestReqPacket obj = new M2Share.Packet.CGPacket.CGStartScenarioQuestReqPacket();
			ProtoReader.NoteObject(obj, reader);
			instance = obj;
		}
		return instance;
	}
	
	/// <summary>
	/// SUCCESS is the value that is left out for ErrorCode, and 0 for ScenarioId. A success answer
	/// with ScenarioId 0 therefore encodes to an empty message.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.GCStartScenarioQuestAnsPacket instance, ProtoWriter writer) {
		Type type = instance.GetType();
		if (type != typeof(M2Share.Packet.CGPacket.GCStartScenarioQuestAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCStartScenarioQuestAnsPacket), instance.GetType());
		}
		ContentsErrorCode ErrorCode = instance.ErrorCode;
		if (ErrorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter field = writer;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, field);
			ProtoWriter.WriteInt32((int)ErrorCode, field);
		}
		int ScenarioId = instance.ScenarioId;
		if (ScenarioId != 0)
		{
			ProtoWriter field2 = writer;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, field2);
			ProtoWriter.WriteInt32(ScenarioId, field2);
		}
	}
	/// <summary>
	/// Field order in the stream does not matter; each case sets its member and continues the loop.
	/// </summary>
	private static GCStartScenarioQuestAnsPacket Read(GCStartScenarioQuestAnsPacket instance, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCStartScenarioQuestAnsPacket obj = new M2Share.Packet.CGPacket.GCStartScenarioQuestAnsPacket();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				// The int is cast to ContentsErrorCode without checking that it is a defined
				// member, so an unknown code is kept as its raw number.
				ContentsErrorCode ErrorCode = (ContentsErrorCode)reader.ReadInt32();
				instance.ErrorCode = ErrorCode;
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCStartScenarioQuestAnsPacket obj = new M2Share.Packet.CGPacket.GCStartScenarioQuestAnsPacket();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				int ScenarioId = reader.ReadInt32();
				instance.ScenarioId = ScenarioId;
				continue;
			}
			}
			if (instance == null)
			{
				M2Share.Packet.CGPacket.GCStartScenarioQuestAnsPacket obj = new M2Share.Packet.CGPacket.GCStartScenarioQuestAnsPacket();
				ProtoReader.NoteObject(obj, reader);
				instance = obj;
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			M2Share.Packet.CGPacket.GCStartScenarioQuestAnsPacket obj = new M2Share.Packet.CGPacket.GCStartScenarioQuestAnsPacket();
			ProtoReader.NoteObject(obj, reader);
			instance = obj;
		}
		return instance;
	}
	
	/// <summary>
	/// The request has no members: only the exact-type check runs, and the message body stays
	/// empty.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.CGEvent7DayCashChargeInfoReqPacket instance, ProtoWriter writer) {
		Type type = instance.GetType();
		if (type != typeof(M2Share.Packet.CGPacket.CGEvent7DayCashChargeInfoReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGEvent7DayCashChargeInfoReqPacket), instance.GetType());
		}
	}
	/// <summary>
	/// Every field present is skipped, so the returned packet never takes data from the stream. It
	/// is still non-null when the message is empty.
	/// </summary>
	private static CGEvent7DayCashChargeInfoReqPacket Read(CGEvent7DayCashChargeInfoReqPacket instance, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				M2Share.Packet.CGPacket.CGEvent7DayCashChargeInfoReqPacket obj = new M2Share.Packet.CGPacket.CGEvent7DayCashChargeInfoReqPacket();
				ProtoReader.NoteObject(obj, reader);
				instance = obj;
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			M2Share.Packet.CGPacket.CGEvent7DayCashChargeInfoReqPacket obj = new M2Share.Packet.CGPacket.CGEvent7DayCashChargeInfoReqPacket();
			ProtoReader.NoteObject(obj, reader);
			instance = obj;
		}
		return instance;
	}
	
	/// <summary>
	/// Up to three parts are written: a non-SUCCESS error code as field 1, one length-prefixed
	/// field 2 per map entry, and field 3 only when IsReceiveStraightReward is true. A success
	/// answer with a null or empty map and a false flag writes zero bytes.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket instance, ProtoWriter writer) {
		Type type = instance.GetType();
		if (type != typeof(M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket), instance.GetType());
		}
		ContentsErrorCode ErrorCode = instance.ErrorCode;
		if (ErrorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter field = writer;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, field);
			ProtoWriter.WriteInt32((int)ErrorCode, field);
		}
		Dictionary<int, Event7DayCashCharge> Event7DayCashChargeMap = instance.Event7DayCashChargeMap;
		if (Event7DayCashChargeMap != null)
		{
			foreach (KeyValuePair<int, Event7DayCashCharge> item in Event7DayCashChargeMap)
			{
				ProtoWriter field2 = writer;
				// Header byte 18 stands for field 2 with wire type String; the entry body comes
				// from the KeyValuePair overload of Write.
				ProtoWriter.WriteFieldHeader(2, WireType.String, field2);
				SubItemToken token = ProtoWriter.StartSubItem(null, field2);
				Write(item, field2);
				ProtoWriter.EndSubItem(token, field2);
			}
		}
		bool IsReceiveStraightReward = instance.IsReceiveStraightReward;
		// false is skipped, so a true flag is the only value of this field that ever appears on
		// the wire.
		if (IsReceiveStraightReward)
		{
			ProtoWriter field3 = writer;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, field3);
			ProtoWriter.WriteBoolean(IsReceiveStraightReward, field3);
		}
	}
	/// <summary>
	/// Fields 1 and 3 overwrite their members each time they occur, while field 2 accumulates map
	/// entries across every occurrence.
	/// </summary>
	private static GCEvent7DayCashChargeInfoAnsPacket Read(GCEvent7DayCashChargeInfoAnsPacket instance, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				ContentsErrorCode ErrorCode = (ContentsErrorCode)reader.ReadInt32();
				instance.ErrorCode = ErrorCode;
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				Dictionary<int, Event7DayCashCharge> Event7DayCashChargeMap = instance.Event7DayCashChargeMap;
				Dictionary<int, Event7DayCashCharge> dictionary = Event7DayCashChargeMap;
				if (Event7DayCashChargeMap == null)
				{
					Event7DayCashChargeMap = new Dictionary<int, Event7DayCashCharge>();
				}
				// Adjacent field 2 entries are read in one pass through the inner do/while.
				// Entries separated by other fields re-enter this case and add to the same map.
				int fieldNumber = reader.FieldNumber;
				do
				{
					Dictionary<int, Event7DayCashCharge> obj3 = Event7DayCashChargeMap;

					KeyValuePair<int, Event7DayCashCharge> value = default(KeyValuePair<int, Event7DayCashCharge>);
					KeyValuePair<int, Event7DayCashCharge> keyValue = value;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					KeyValuePair<int, Event7DayCashCharge> item1 = Read(keyValue, reader);
					ProtoReader.EndSubItem(token2, reader);
					// A key that is already present makes Dictionary.Add throw instead of
					// replacing the entry.
					obj3.Add(item1.Key, item1.Value);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// A map that already existed on the passed-in packet is filled in place and is not
				// reassigned.
				if (dictionary != Event7DayCashChargeMap)
				{
					instance.Event7DayCashChargeMap = Event7DayCashChargeMap;
				}
				continue;
			}
			case 3:
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				bool IsReceiveStraightReward = reader.ReadBoolean();
				instance.IsReceiveStraightReward = IsReceiveStraightReward;
				continue;
			}
			}
			if (instance == null)
			{
				M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket();
				ProtoReader.NoteObject(obj, reader);
				instance = obj;
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeInfoAnsPacket();
			ProtoReader.NoteObject(obj, reader);
			instance = obj;
		}
		return instance;
	}
	
	/// <summary>
	/// Day 0 and a false IsStraightReward are omitted. Day 3 with the flag set encodes as the bytes
	/// 8, 3, 16, 1.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket instance, ProtoWriter writer) {
		Type type = instance.GetType();
		if (type != typeof(M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket), instance.GetType());
		}
		int Day = instance.Day;
		if (Day != 0)
		{
			ProtoWriter field = writer;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, field);
			ProtoWriter.WriteInt32(Day, field);
		}
		bool IsStraightReward = instance.IsStraightReward;
		if (IsStraightReward)
		{
			ProtoWriter field2 = writer;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, field2);
			ProtoWriter.WriteBoolean(IsStraightReward, field2);
		}
	}
	/// <summary>
	/// Reads Day from field 1 and IsStraightReward from field 2, which mirrors the numbering used
	/// by Write above.
	/// </summary>
	private static CGEvent7DayCashChargeCompleteReqPacket Read(CGEvent7DayCashChargeCompleteReqPacket instance, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket obj = new M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				int Day = reader.ReadInt32();
				instance.Day = Day;
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket obj = new M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				bool IsStraightReward = reader.ReadBoolean();
				instance.IsStraightReward = IsStraightReward;
				continue;
			}
			}
			if (instance == null)
			{
				M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket obj = new M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket();
				ProtoReader.NoteObject(obj, reader);
				instance = obj;
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket obj = new M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket();
			ProtoReader.NoteObject(obj, reader);
			instance = obj;
		}
		return instance;
	}
	
	/// <summary>
	/// The numbering here differs from the request: Day is field 1, ErrorCode field 2 and
	/// IsStraightReward field 3. Bytes written by this method must be read with the matching answer
	/// Read, not the request's.
	/// </summary>
	private static void Write(M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket instance, ProtoWriter writer) {
		Type type = instance.GetType();
		if (type != typeof(M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket), instance.GetType());
		}
		int Day = instance.Day;
		if (Day != 0)
		{
			ProtoWriter field = writer;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, field);
			ProtoWriter.WriteInt32(Day, field);
		}
		ContentsErrorCode ErrorCode = instance.ErrorCode;
		if (ErrorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter field2 = writer;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, field2);
			ProtoWriter.WriteInt32((int)ErrorCode, field2);
		}
		bool IsStraightReward = instance.IsStraightReward;
		if (IsStraightReward)
		{
			ProtoWriter field3 = writer;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, field3);
			ProtoWriter.WriteBoolean(IsStraightReward, field3);
		}
	}
	/// <summary>
	/// Matches the answer's Write: field 2 is decoded as ContentsErrorCode and field 3 as a
	/// boolean. A swapped order on either side would silently put values into the wrong members.
	/// </summary>
	private static GCEvent7DayCashChargeCompleteAnsPacket Read(GCEvent7DayCashChargeCompleteAnsPacket instance, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket();
                            ProtoReader.NoteObject(obj, reader);
                            instance = obj;
                        }
                        int Day = reader.ReadInt32();
                        instance.Day = Day;
                        continue;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket();
                            ProtoReader.NoteObject(obj, reader);
                            instance = obj;
                        }
                        // As in the other answers, an undefined error code number is accepted as
                        // is by the enum cast.
                        ContentsErrorCode ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                        instance.ErrorCode = ErrorCode;
                        continue;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket();
                            ProtoReader.NoteObject(obj, reader);
                            instance = obj;
                        }
                        bool IsStraightReward = reader.ReadBoolean();
                        instance.IsStraightReward = IsStraightReward;
                        continue;
                    }
            }
            if (instance == null)
            {
                M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket();
                ProtoReader.NoteObject(obj, reader);
                instance = obj;
            }
            reader.SkipField();
        }
        if (instance == null)
        {
            M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteAnsPacket();
            ProtoReader.NoteObject(obj, reader);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// Carries only Day, so a notify with Day 0 produces an empty message.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteNotifyPacket instance, ProtoWriter writer) {
        Type type = instance.GetType();
        if (type != typeof(M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteNotifyPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteNotifyPacket), instance.GetType());
        }
        int Day = instance.Day;
        if (Day != 0)
        {
            ProtoWriter field = writer;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, field);
            ProtoWriter.WriteInt32(Day, field);
        }
    }
    /// <summary>
    /// A missing field 1 leaves Day as the new packet holds it, and extra fields are skipped.
    /// </summary>
    private static GCEvent7DayCashChargeCompleteNotifyPacket Read(GCEvent7DayCashChargeCompleteNotifyPacket instance, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null)
                {
                    M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteNotifyPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteNotifyPacket();
                    ProtoReader.NoteObject(obj, reader);
                    instance = obj;
                }
                int Day = reader.ReadInt32();
                instance.Day = Day;
                continue;
            }
            if (instance == null)
            {
                M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteNotifyPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteNotifyPacket();
                ProtoReader.NoteObject(obj, reader);
                instance = obj;
            }
            reader.SkipField();
        }
        if (instance == null)
        {
            M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteNotifyPacket obj = new M2Share.Packet.CGPacket.GCEvent7DayCashChargeCompleteNotifyPacket();
            ProtoReader.NoteObject(obj, reader);
            instance = obj;
        }
        return instance;
    }

    /// <summary>
    /// ErrorCode is field 1 and Id is field 2; SUCCESS and an Id of 0 are left out.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket instance, ProtoWriter writer) {
        Type type = instance.GetType();
        if (type != typeof(M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket), instance.GetType());
        }
        ContentsErrorCode ErrorCode = instance.ErrorCode;
        if (ErrorCode != ContentsErrorCode.SUCCESS)
        {
            ProtoWriter field = writer;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, field);
            ProtoWriter.WriteInt32((int)ErrorCode, field);
        }
        int Id = instance.Id;
        if (Id != 0)
        {
            ProtoWriter field2 = writer;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, field2);
            ProtoWriter.WriteInt32(Id, field2);
        }
    }
    /// <summary>
    /// Mirrors the Write above, field for field. A repeated field overwrites the earlier value, and
    /// any other field number is skipped after the packet has been created.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket Read(M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket instance, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket obj = new M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket();
                            ProtoReader.NoteObject(obj, reader);
                            instance = obj;
                        }
                        ContentsErrorCode ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                        instance.ErrorCode = ErrorCode;
                        continue;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket obj = new M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket();
                            ProtoReader.NoteObject(obj, reader);
                            instance = obj;
                        }
                        int Id = reader.ReadInt32();
                        instance.Id = Id;
                        continue;
                    }
            }
            if (instance == null)
            {
                M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket obj = new M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket();
                ProtoReader.NoteObject(obj, reader);
                instance = obj;
            }
            reader.SkipField();
        }
        if (instance == null)
        {
            M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket obj = new M2Share.Packet.CGPacket.GCFirstPaymentEventInfoAnsPacket();
            ProtoReader.NoteObject(obj, reader);
            instance = obj;
        }
        return instance;
    }
}
