public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
{
/// <summary>
/// Decodes the async PvP start reply. When obj is null a new instance is built, and otherwise the
/// fields are merged into obj. Field 1 is a repeated player-info entry, field 2 is the error code
/// and field 3 is the stage id. The loop ends when ReadFieldHeader returns zero at the end of the
/// message.
/// </summary>
private static M2Share.Packet.CGPacket.GCStartAsyncPvpAnsPacket Read(M2Share.Packet.CGPacket.GCStartAsyncPvpAnsPacket obj, global::ProtoBuf.ProtoReader source) 
{
	int fieldNumber;
	while ((fieldNumber = source.ReadFieldHeader()) > 0)
	{
		switch (fieldNumber) {
		case 1: {
			// The instance is created and registered with NoteObject before any field is applied,
			// so the reader's object tracking sees it first.
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCStartAsyncPvpAnsPacket(), source);
			// An existing list on obj is reused and appended to, so merging into a populated
			// packet keeps its earlier entries.
			var __val = obj.AsyncBattlePlayerInfoList ?? new global::System.Collections.Generic.List<SytaVia.AsyncBattlePlayerInfo>();
			int __field = source.FieldNumber;
			// Repeated entries arrive one header per element. TryReadFieldHeader takes the next
			// header only if it carries the same field number, so this loop reads one consecutive
			// run. A later run of field 1 re-enters this case and appends to the same list.
			do {
			// Each entry is length-delimited. StartSubItem and EndSubItem must bracket the nested
			// Read so the reader stops at the entry's end.
			var __sub = global::ProtoBuf.ProtoReader.StartSubItem(source);
			// Passing null makes the nested Read build a fresh entry for each element instead of
			// merging into an existing one.
			var val = Read((SytaVia.AsyncBattlePlayerInfo)null, source);
			  global::ProtoBuf.ProtoReader.EndSubItem(__sub, source);
			__val.Add( val);
		} while (source.TryReadFieldHeader(__field));
			// The list is assigned back only when it was newly created above. A list already on
			// obj was filled in place and needs no setter call.
			var __assignVal = (__val==obj.AsyncBattlePlayerInfoList) ? null : __val;
			if (__assignVal!=null)
		{
				obj.AsyncBattlePlayerInfoList = __assignVal;
		}
			break;
		}
		case 2: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCStartAsyncPvpAnsPacket(), source);
			// The integer is cast straight to the enum, so a code this side does not define still
			// loads as an unnamed enum value.
			var val = (SytaVia.ContentsErrorCode)source.ReadInt32();
			obj.ErrorCode = val;
			break;
		}
		case 3: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCStartAsyncPvpAnsPacket(), source);
			var val = source.ReadInt32();
			obj.StageId = val;
			break;
		}
		// Unknown field numbers are skipped rather than rejected. The object is still created
		// here, so a message holding only unknown fields gives a non-null result.
		default: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCStartAsyncPvpAnsPacket(), source);
			source.SkipField();
			break;
		}
		}
	}
	// A message with no fields at all still returns a default instance, never null.
	if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCStartAsyncPvpAnsPacket(), source);
	return obj;
}

/// <summary>
/// Writes the async PvP end request, whose only member is the battle result in field 1.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket obj, global::ProtoBuf.ProtoWriter dest) 
{
	// Only the exact type is accepted. A subclass instance throws rather than being written as its
	// base type and losing its extra members.
	if (((object)obj).GetType() != typeof(M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket), ((object)obj).GetType());
	var val = obj.BattleResult;
		// A battle result of zero is left off the wire. A reader that gets no field 1 keeps the
		// enum default, which is also zero, so the two sides agree.
		if (val != (SytaVia.BattleResult)0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest); }
}

/// <summary>
/// Reads the end request back. It follows the same merge, skip and non-null rules as the
/// start-reply reader above.
/// </summary>
private static M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket Read(M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket obj, global::ProtoBuf.ProtoReader source) 
{
	int fieldNumber;
	while ((fieldNumber = source.ReadFieldHeader()) > 0)
	{
		switch (fieldNumber) {
		case 1: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket(), source);
			var val = (SytaVia.BattleResult)source.ReadInt32();
			obj.BattleResult = val;
			break;
		}
		default: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket(), source);
			source.SkipField();
			break;
		}
		}
	}
	if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGEndAsyncPvpReqPacket(), source);
	return obj;
}

/// <summary>
/// Writes the async PvP end reply. Fields 1 to 9 go out in ascending order, and each one is omitted
/// when it holds its default value of zero, or null for the reward string.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket obj, global::ProtoBuf.ProtoWriter dest) 
{
	if (((object)obj).GetType() != typeof(M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket), ((object)obj).GetType());
	var val = obj.BattleResult;
		if (val != (SytaVia.BattleResult)0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest); }
	var val_CurrPvpPoint = obj.CurrPvpPoint;
		if (val_CurrPvpPoint != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt32(val_CurrPvpPoint, dest); }
	var val_CurrTier = obj.CurrTier;
		// CurrTier is a byte written as a varint. Case 3 of the reader takes it back with
		// ReadByte, so the value round-trips unchanged.
		if (val_CurrTier != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteByte(val_CurrTier, dest); }
	var val_ErrorCode = obj.ErrorCode;
		if (val_ErrorCode != (SytaVia.ContentsErrorCode)0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt32((int)val_ErrorCode, dest); }
	var val_GainPvpPoint = obj.GainPvpPoint;
		if (val_GainPvpPoint != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt32(val_GainPvpPoint, dest); }
	var val_Reward = obj.Reward;
		// A null reward is omitted, but an empty string is still written as a zero-length field.
		if (val_Reward!=null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(val_Reward, dest); }
	var val_RewardCount = obj.RewardCount;
		if (val_RewardCount != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt32(val_RewardCount, dest); }
	var val_StageId = obj.StageId;
		if (val_StageId != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt32(val_StageId, dest); }
	var val_TierChangeType = obj.TierChangeType;
		if (val_TierChangeType != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteByte(val_TierChangeType, dest); }
}

/// <summary>
/// Reads the end reply. Members whose fields are absent keep whatever a merged obj already held; on
/// a new instance they stay at their defaults.
/// </summary>
private static M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket Read(M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket obj, global::ProtoBuf.ProtoReader source) 
{
	int fieldNumber;
	while ((fieldNumber = source.ReadFieldHeader()) > 0)
	{
		switch (fieldNumber) {
		case 1: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket(), source);
			var val = (SytaVia.BattleResult)source.ReadInt32();
			obj.BattleResult = val;
			break;
		}
		case 2: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket(), source);
			var val = source.ReadInt32();
			obj.CurrPvpPoint = val;
			break;
		}
		case 3: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket(), source);
			var val = source.ReadByte();
			obj.CurrTier = val;
			break;
		}
		case 4: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket(), source);
			var val = (SytaVia.ContentsErrorCode)source.ReadInt32();
			obj.ErrorCode = val;
			break;
		}
		case 5: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket(), source);
			var val = source.ReadInt32();
			obj.GainPvpPoint = val;
			break;
		}
		case 6: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket(), source);
			var val = source.ReadString();
			// The reward is assigned only when the read string is non-null, so a read cannot clear
			// a value already present on a merged object.
			if (val!=null)
			obj.Reward = val;
			break;
		}
		case 7: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket(), source);
			var val = source.ReadInt32();
			obj.RewardCount = val;
			break;
		}
		case 8: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket(), source);
			var val = source.ReadInt32();
			obj.StageId = val;
			break;
		}
		case 9: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket(), source);
			var val = source.ReadByte();
			obj.TierChangeType = val;
			break;
		}
		default: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket(), source);
			source.SkipField();
			break;
		}
		}
	}
	if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCEndAsyncPvpAnsPacket(), source);
	return obj;
}

/// <summary>
/// Writes the realtime-match class change request as two repeated 64-bit lists: NPC ids in field 1
/// and PC class ids in field 2. A null or empty list writes nothing.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.CGRealtimeMatchChangeClassReqPacket obj, global::ProtoBuf.ProtoWriter dest) 
{
	if (((object)obj).GetType() != typeof(M2Share.Packet.CGPacket.CGRealtimeMatchChangeClassReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGRealtimeMatchChangeClassReqPacket), ((object)obj).GetType());
	var val = obj.NpcIdList; if (val != null)
	{
		foreach (var item in val) {
			// Lists are written unpacked, with one header per element. For example, {5, 7} becomes
			// two separate field-1 entries, each with its own Variant header.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt64(item, dest);
		}
	}
	var val_PcClassIdList = obj.PcClassIdList; if (val_PcClassIdList != null)
	{
		foreach (var item in val_PcClassIdList) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt64(item, dest);
		}
	}
}

/// <summary>
/// Reads the class change request. Each list accepts both the unpacked form this file's writer
/// produces and the packed form.
/// </summary>
private static M2Share.Packet.CGPacket.CGRealtimeMatchChangeClassReqPacket Read(M2Share.Packet.CGPacket.CGRealtimeMatchChangeClassReqPacket obj, global::ProtoBuf.ProtoReader source) 
{
	int fieldNumber;
	while ((fieldNumber = source.ReadFieldHeader()) > 0)
	{
		switch (fieldNumber) {
		case 1: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGRealtimeMatchChangeClassReqPacket(), source);
			var __val = obj.NpcIdList ?? new global::System.Collections.Generic.List<System.Int64>();
			// A WireType of String means a packed block: one length-delimited run of varints. Any
			// other wire type is the unpacked form, where each header carries one value.
			if (source.WireType != global::ProtoBuf.WireType.String) { int __field = source.FieldNumber; do {
						__val.Add(source.ReadInt64());
					} while (source.TryReadFieldHeader(__field)); 
			} else { var __sub = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// Varints are read until the packed block's length is used up, so an empty
						// block adds nothing to the list.
						while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
						__val.Add(source.ReadInt64());
						  global::ProtoBuf.ProtoReader.EndSubItem(__sub, source);}
			// As with the other lists, the setter is called only when a new list replaced a null
			// one.
			var __assignVal = (__val==obj.NpcIdList) ? null : __val;
			if (__assignVal!=null)
		{
				obj.NpcIdList = __assignVal;
		}
			break;
		}
		case 2: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGRealtimeMatchChangeClassReqPacket(), source);
			var __val = obj.PcClassIdList ?? new global::System.Collections.Generic.List<System.Int64>();
			if (source.WireType != global::ProtoBuf.WireType.String) { int __field = source.FieldNumber; do {
						__val.Add(source.ReadInt64());
					} while (source.TryReadFieldHeader(__field)); 
			} else { var __sub = global::ProtoBuf.ProtoReader.StartSubItem(source);
						while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
						__val.Add(source.ReadInt64());
						  global::ProtoBuf.ProtoReader.EndSubItem(__sub, source);}
			var __assignVal = (__val==obj.PcClassIdList) ? null : __val;
			if (__assignVal!=null)
		{
				obj.PcClassIdList = __assignVal;
		}
			break;
		}
		default: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGRealtimeMatchChangeClassReqPacket(), source);
			source.SkipField();
			break;
		}
		}
	}
	if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.CGRealtimeMatchChangeClassReqPacket(), source);
	return obj;
}

/// <summary>
/// Writes the class change reply, which carries only the error code in field 1 and omits it when
/// zero.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.GCRealtimeMatchChangeClassAnsPacket obj, global::ProtoBuf.ProtoWriter dest) 
{
	if (((object)obj).GetType() != typeof(M2Share.Packet.CGPacket.GCRealtimeMatchChangeClassAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRealtimeMatchChangeClassAnsPacket), ((object)obj).GetType());
	var val = obj.ErrorCode;
		if (val != (SytaVia.ContentsErrorCode)0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest); }
}

private static M2Share.Packet.CGPacket.GCRealtimeMatchChangeClassAnsPacket Read(M2Share.Packet.CGPacket.GCRealtimeMatchChangeClassAnsPacket obj, global::ProtoBuf.ProtoReader source) 
{
	int fieldNumber;
	while ((fieldNumber = source.ReadFieldHeader()) > 0)
	{
		switch (fieldNumber) {
		case 1: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCRealtimeMatchChangeClassAnsPacket(), source);
			var val = (SytaVia.ContentsErrorCode)source.ReadInt32();
			obj.ErrorCode = val;
			break;
		}
		default: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCRealtimeMatchChangeClassAnsPacket(), source);
			source.SkipField();
			break;
		}
		}
	}
	if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCRealtimeMatchChangeClassAnsPacket(), source);
	return obj;
}

/// <summary>
/// Writes the matching-condition notice. It holds a nested condition message in field 1 and a byte
/// index in field 2.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.GCMatchingConditionNotiPacket obj, global::ProtoBuf.ProtoWriter dest) 
{
	if (((object)obj).GetType() != typeof(M2Share.Packet.CGPacket.GCMatchingConditionNotiPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCMatchingConditionNotiPacket), ((object)obj).GetType());
	var val = obj.MatchingCondition; if (val != null)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
		// The nested condition is written as a length-delimited sub-message. The token from
		// StartSubItem must be passed to EndSubItem so that the nested length is closed.
		var __token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest); 
		Write(val, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(__token, dest);
	}
	var val_OwnIndex = obj.OwnIndex;
		// An OwnIndex of zero is omitted and reads back as zero.
		if (val_OwnIndex != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteByte(val_OwnIndex, dest); }
}

private static M2Share.Packet.CGPacket.GCMatchingConditionNotiPacket Read(M2Share.Packet.CGPacket.GCMatchingConditionNotiPacket obj, global::ProtoBuf.ProtoReader source) 
{
	int fieldNumber;
	while ((fieldNumber = source.ReadFieldHeader()) > 0)
	{
		switch (fieldNumber) {
		case 1: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCMatchingConditionNotiPacket(), source);
			// The current condition is passed to the nested Read, so a merged object has its
			// existing condition updated rather than replaced.
			var __val = obj.MatchingCondition;
			var val = global::ProtoBuf.ProtoReader.StartSubItem(source);
			 SytaVia.MatchingCondition __assignVal = Read(__val, source);
		  global::ProtoBuf.ProtoReader.EndSubItem(val, source);
			// The result is assigned only when the nested Read returns non-null.
			if (__assignVal!=null)
				obj.MatchingCondition = __assignVal;
			break;
		}
		case 2: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCMatchingConditionNotiPacket(), source);
			var val = source.ReadByte();
			obj.OwnIndex = val;
			break;
		}
		default: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCMatchingConditionNotiPacket(), source);
			source.SkipField();
			break;
		}
		}
	}
	if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCMatchingConditionNotiPacket(), source);
	return obj;
}

/// <summary>
/// Writes the PvE reward notice. The dictionary is sent as repeated field 3, with one key/value
/// sub-message per pair.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.GCPveRewardNotiPacket obj, global::ProtoBuf.ProtoWriter dest) 
{
	if (((object)obj).GetType() != typeof(M2Share.Packet.CGPacket.GCPveRewardNotiPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCPveRewardNotiPacket), ((object)obj).GetType());
	var val = obj.ErrorCode;
		if (val != (SytaVia.ContentsErrorCode)0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest); }
	var val_GainRubit = obj.GainRubit;
		if (val_GainRubit != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt32(val_GainRubit, dest); }
	var val_RewardObjectDic = obj.RewardObjectDic; if (val_RewardObjectDic != null)
	{
		// Pairs go out in the dictionary's enumeration order, with one field-3 header per pair.
		foreach (System.Collections.Generic.KeyValuePair<SytaVia.StageFinishRewardType, System.Collections.Generic.List<SytaVia.StageRewardItem>> pair in val_RewardObjectDic) { 
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
		// No object instance is handed to StartSubItem here, because the pair is a value and not a
		// tracked object.
		var __token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest); 
		Write(pair, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(__token, dest);
		}
	}
}

private static M2Share.Packet.CGPacket.GCPveRewardNotiPacket Read(M2Share.Packet.CGPacket.GCPveRewardNotiPacket obj, global::ProtoBuf.ProtoReader source) 
{
	int fieldNumber;
	while ((fieldNumber = source.ReadFieldHeader()) > 0)
	{
		switch (fieldNumber) {
		case 1: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCPveRewardNotiPacket(), source);
			var val = (SytaVia.ContentsErrorCode)source.ReadInt32();
			obj.ErrorCode = val;
			break;
		}
		case 2: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCPveRewardNotiPacket(), source);
			var val = source.ReadInt32();
			obj.GainRubit = val;
			break;
		}
		case 3: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCPveRewardNotiPacket(), source);
			// An existing dictionary on obj is reused and added to, which mirrors the list
			// handling above.
			var __val = obj.RewardObjectDic ?? new global::System.Collections.Generic.Dictionary<SytaVia.StageFinishRewardType, System.Collections.Generic.List<SytaVia.StageRewardItem>>();
			int __field = source.FieldNumber;
			do {
			var __sub = global::ProtoBuf.ProtoReader.StartSubItem(source);
			// Each entry is decoded from a default pair inside its own sub-item bracket, then
			// split into key and value.
			global::System.Collections.Generic.KeyValuePair<SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<SytaVia.StageRewardItem>> val = Read(default(global::System.Collections.Generic.KeyValuePair<SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<SytaVia.StageRewardItem>>), source);
			  global::ProtoBuf.ProtoReader.EndSubItem(__sub, source);
			// Dictionary.Add throws on a duplicate key. A key repeated in the stream, or one
			// already present in a merged dictionary, therefore fails the read.
			__val.Add(val.Key, val.Value);
		} while (source.TryReadFieldHeader(__field));
			// The dictionary is assigned back only when a new one was created for a null member.
			var __assignVal = (__val==obj.RewardObjectDic) ? null : __val;
			if (__assignVal!=null)
		{
				obj.RewardObjectDic = __assignVal;
		}
			break;
		}
		default: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCPveRewardNotiPacket(), source);
			source.SkipField();
			break;
		}
		}
	}
	if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCPveRewardNotiPacket(), source);
	return obj;
}

/// <summary>
/// The event-close cancel reply has no members, so after the type check nothing is written and the
/// message is empty on the wire.
/// </summary>
private static void Write(M2Share.Packet.CGPacket.GCMatchingCancelForEventCloseAnsPacket obj, global::ProtoBuf.ProtoWriter dest) 
{
	if (((object)obj).GetType() != typeof(M2Share.Packet.CGPacket.GCMatchingCancelForEventCloseAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCMatchingCancelForEventCloseAnsPacket), ((object)obj).GetType());
}

/// <summary>
/// Reads the cancel reply. The type defines no fields, so any content sent is skipped and ignored.
/// </summary>
private static M2Share.Packet.CGPacket.GCMatchingCancelForEventCloseAnsPacket Read(M2Share.Packet.CGPacket.GCMatchingCancelForEventCloseAnsPacket obj, global::ProtoBuf.ProtoReader source) 
{
	int fieldNumber;
	while ((fieldNumber = source.ReadFieldHeader()) > 0)
	{
		switch (fieldNumber) {
		// The only label is default, so every field number is skipped, yet the instance is still
		// created and registered.
		default: {
			if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCMatchingCancelForEventCloseAnsPacket(), source);
			source.SkipField();
			break;
		}
		}
	}
	if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new M2Share.Packet.CGPacket.GCMatchingCancelForEventCloseAnsPacket(), source);
	return obj;
}
}
