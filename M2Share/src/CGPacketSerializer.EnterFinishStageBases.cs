/*
 * Protobuf-net serialization for two message families that share base fields, each with several
 * known subtypes: stage-entry requests and stage-finish answers. Each Write sends the concrete
 * subtype first as a nested sub-message under a field number reserved for that subtype, then the
 * base type's own fields. Each Read loops over field headers. A subtype header creates or upgrades
 * the instance, and base fields are then merged into it. Because the base types are never created
 * directly, the subtype header must come before any base field, or reading throws.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::ProtoBuf;
using pbm = global::ProtoBuf.Meta;
using scg = global::System.Collections.Generic;
using M2Share.Packet.CGPacket;
  #region Messages
  public sealed partial class CGPacketSerializer : pbm::TypeModel {

    /// <summary>
    /// Picks the one subtype branch that matches the runtime type and writes it as a
    /// length-delimited sub-message under that subtype's field number. For example, a
    /// CGEnterStageReqPacket goes under field 964, whose key is (964 &lt;&lt; 3) | 2 = 7714, a
    /// two-byte varint. The base fields follow after EndSubItem closes the nested part, so on the
    /// wire they sit outside it.
    /// </summary>
    private static void Write(global::SytaVia.EnterStageReqBase obj, pb::ProtoWriter writer) {
      // The branches are tested in order with "is", so a type that derives from two of the listed
      // types would match the first one.
      if(obj is global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket) {
        pb::ProtoWriter.WriteFieldHeader(822, pb::WireType.String, writer);
        pb::SubItemToken token = pb::ProtoWriter.StartSubItem(null, writer);
        Write((global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket)obj, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      } else if(obj is global::M2Share.Packet.CGPacket.CGEnterStageReqPacket) {
        pb::ProtoWriter.WriteFieldHeader(964, pb::WireType.String, writer);
        pb::SubItemToken token = pb::ProtoWriter.StartSubItem(null, writer);
        Write((global::M2Share.Packet.CGPacket.CGEnterStageReqPacket)obj, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      } else if(obj is global::M2Share.Packet.CGPacket.CGStartTownBattleReqPacket) {
        pb::ProtoWriter.WriteFieldHeader(1004, pb::WireType.String, writer);
        pb::SubItemToken token = pb::ProtoWriter.StartSubItem(null, writer);
        Write((global::M2Share.Packet.CGPacket.CGStartTownBattleReqPacket)obj, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      } else if(obj is global::M2Share.Packet.CGPacket.CGStartTownBattleTutorialReqPacket) {
        pb::ProtoWriter.WriteFieldHeader(1013, pb::WireType.String, writer);
        pb::SubItemToken token = pb::ProtoWriter.StartSubItem(null, writer);
        Write((global::M2Share.Packet.CGPacket.CGStartTownBattleTutorialReqPacket)obj, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      } else if(obj is global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket) {
        pb::ProtoWriter.WriteFieldHeader(1105, pb::WireType.String, writer);
        pb::SubItemToken token = pb::ProtoWriter.StartSubItem(null, writer);
        Write((global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket)obj, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      } else if(obj is global::M2Share.Packet.CGPacket.CGEnterWorldBossReqPacket) {
        pb::ProtoWriter.WriteFieldHeader(1272, pb::WireType.String, writer);
        pb::SubItemToken token = pb::ProtoWriter.StartSubItem(null, writer);
        Write((global::M2Share.Packet.CGPacket.CGEnterWorldBossReqPacket)obj, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      } else {
        // An instance of exactly the base type writes no subtype header and goes straight to the
        // base fields. Any other unlisted subtype throws here, so a new subtype must get its own
        // branch and field number in both Write and Read.
        if(obj.GetType() != typeof(global::SytaVia.EnterStageReqBase))
          pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.EnterStageReqBase), obj.GetType());
      }
      // A null list writes nothing, and so does an empty one. Both read back as an untouched
      // property: null stays null and is not turned into an empty list. Each id gets its own
      // field-1 header, so the output is unpacked, which the reader also accepts.
      if(obj.GuildMemberPcIdList != null) {
        scg::List<long> guildMemberPcIds = obj.GuildMemberPcIdList;
        scg::List<long>.Enumerator guildMemberEnumerator = guildMemberPcIds.GetEnumerator();
 // The try/finally disposes the struct enumerator. If the list is changed while it is being
 // written, the enumerator throws and the output is left incomplete.
 try{
 while (guildMemberEnumerator.MoveNext()) {
          long guildMemberPcId = guildMemberEnumerator.Current;
          // A long is written as a plain varint, not zigzag-encoded, so a negative id takes ten
          // bytes.
          pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, writer);
          pb::ProtoWriter.WriteInt64(guildMemberPcId, writer);
        }
 } finally { guildMemberEnumerator.Dispose(); }
      }
      // The same unpacked repeated encoding as field 1, here under field 2 for the NPC id list.
      if(obj.NpcIdList != null) {
        scg::List<long> npcIds = obj.NpcIdList;
        scg::List<long>.Enumerator npcEnumerator = npcIds.GetEnumerator();
 try{
 while (npcEnumerator.MoveNext()) {
          long npcId = npcEnumerator.Current;
          pb::ProtoWriter.WriteFieldHeader(2, pb::WireType.Variant, writer);
          pb::ProtoWriter.WriteInt64(npcId, writer);
        }
 } finally { npcEnumerator.Dispose(); }
      }
      // The class list uses foreach instead of an explicit enumerator, but the output is the same
      // kind: one field-3 header plus an int32 varint per element.
      if(obj.PcClassList != null) {
        scg::List<int> pcClasses = obj.PcClassList;
        foreach(int pcClass in pcClasses) {
          pb::ProtoWriter.WriteFieldHeader(3, pb::WireType.Variant, writer);
          pb::ProtoWriter.WriteInt32(pcClass, writer);
        }
      }
    }

    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which marks the end of this message or
    /// sub-message. The result is the instance built so far, possibly replaced by a subtype
    /// instance. For example, the bytes for a CGEnterStageReqPacket with NpcIdList [5, 7] yield tag
    /// 964 first, which makes obj the subtype. Then tag 2 yields 5, and TryReadFieldHeader(2)
    /// consumes the second header and yields 7.
    /// </summary>
    private static global::SytaVia.EnterStageReqBase Read(global::SytaVia.EnterStageReqBase obj, pb::ProtoReader reader) {
      int tag;
      while((tag = reader.ReadFieldHeader()) > 0)
      switch(tag) {
        case 1: {  // 字段(field) 1, 整数(varint)
          // The base type cannot be created, so a base field that arrives before any subtype
          // header fails here. The library call throws, and the assignment after it only satisfies
          // flow analysis.
          if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.EnterStageReqBase));obj = null;}
          // Values are added to the list the instance already has, so merging into a filled object
          // appends; it does not replace, and duplicates are kept.
          scg::List<long> list = obj.GuildMemberPcIdList;
          scg::List<long> original = list;
          if (list == null) {
            list = new scg::List<long>();
          }
          // Both encodings are accepted. An unpacked varint field reads values until the next
          // header has a different number. A length-delimited field is a packed block, read until
          // the sub-item's bytes run out.
          if(reader.WireType != pb::WireType.String) {
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(fieldNumber));
          } else {
            // In the packed form, one length prefix covers all values. HasSubValue stops at that
            // boundary, and EndSubItem checks that the reader landed exactly on it.
            pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
            while (pb::ProtoReader.HasSubValue(pb::WireType.Variant, reader)) {
              list.Add(reader.ReadInt64());
            }
            pb::ProtoReader.EndSubItem(token, reader);
          }
          // The property is assigned only when a new list was created because it was null. An
          // existing list was filled in place and needs no setter call.
          original = ReferenceEquals(original, list) ? null : list;
          if(original != null) obj.GuildMemberPcIdList = original;
          continue;
        }
        // Field 2 follows the same pattern as field 1, filling NpcIdList with int64 values from
        // either the packed or the unpacked form.
        case 2: {  // 字段(field) 2, 整数(varint)
          if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.EnterStageReqBase));obj = null;}
          scg::List<long> list = obj.NpcIdList;
          scg::List<long> original = list;
          if (list == null) {
            list = new scg::List<long>();
          }
          if(reader.WireType != pb::WireType.String) {
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(fieldNumber));
          } else {
            pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
            while (pb::ProtoReader.HasSubValue(pb::WireType.Variant, reader)) {
              list.Add(reader.ReadInt64());
            }
            pb::ProtoReader.EndSubItem(token, reader);
          }
          original = ReferenceEquals(original, list) ? null : list;
          if(original != null) obj.NpcIdList = original;
          continue;
        }
        // Field 3 follows the same pattern, but values are read as int32 into PcClassList,
        // matching WriteInt32 on the write side.
        case 3: {  // 字段(field) 3, 整数(varint)
          if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.EnterStageReqBase));obj = null;}
          scg::List<int> list = obj.PcClassList;
          scg::List<int> original = list;
          if (list == null) {
            list = new scg::List<int>();
          }
          if(reader.WireType != pb::WireType.String) {
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt32());
            } while (reader.TryReadFieldHeader(fieldNumber));
          } else {
            pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
            while (pb::ProtoReader.HasSubValue(pb::WireType.Variant, reader)) {
              list.Add(reader.ReadInt32());
            }
            pb::ProtoReader.EndSubItem(token, reader);
          }
          original = ReferenceEquals(original, list) ? null : list;
          if(original != null) obj.PcClassList = original;
          continue;
        }
        // A subtype header decides the concrete type. If a different, already-created instance
        // exists, a new subtype instance is made, registered with the reader, and given the
        // existing data through Merge before its own fields are read.
        case 822: {  // 字段(field) 822, 字符串(前缀长度加字符串)
          // When obj is null, nothing is created here. The null cast below passes null to the
          // subtype reader, which supplies the instance it returns.
          if(obj != null && !(obj is global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket)) {
            global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket created = new global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket();
            pb::ProtoReader.NoteObject(created, reader);
            obj = (global::SytaVia.EnterStageReqBase)pb::ProtoReader.Merge(reader, obj, created);
          }
          // This cast cannot fail: obj is null, already this subtype, or the freshly merged
          // instance from the branch above.
          global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket current = (global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket)obj;
          pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
          // The subtype's own fields live inside this nested sub-message. The base fields that
          // follow it in the stream are read by this loop into the returned instance.
          global::M2Share.Packet.CGPacket.CGStartTownBattlePracticeReqPacket result = Read(current, reader);
          pb::ProtoReader.EndSubItem(token, reader);
          // Replacing obj means any later base fields in this loop are written onto the subtype
          // instance.
          obj = result;
          continue;
        }
        // The same upgrade-and-nest pattern for field 964 and CGEnterStageReqPacket.
        case 964: {  // 字段(field) 964, 字符串(前缀长度加字符串)
          if(obj != null && !(obj is global::M2Share.Packet.CGPacket.CGEnterStageReqPacket)) {
            global::M2Share.Packet.CGPacket.CGEnterStageReqPacket created = new global::M2Share.Packet.CGPacket.CGEnterStageReqPacket();
            pb::ProtoReader.NoteObject(created, reader);
            obj = (global::SytaVia.EnterStageReqBase)pb::ProtoReader.Merge(reader, obj, created);
          }
          global::M2Share.Packet.CGPacket.CGEnterStageReqPacket current = (global::M2Share.Packet.CGPacket.CGEnterStageReqPacket)obj;
          pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
          global::M2Share.Packet.CGPacket.CGEnterStageReqPacket result = Read(current, reader);
          pb::ProtoReader.EndSubItem(token, reader);
          obj = result;
          continue;
        }
        // The same pattern for field 1004 and CGStartTownBattleReqPacket.
        case 1004: {  // 字段(field) 1004, 字符串(前缀长度加字符串)
          if(obj != null && !(obj is global::M2Share.Packet.CGPacket.CGStartTownBattleReqPacket)) {
            global::M2Share.Packet.CGPacket.CGStartTownBattleReqPacket created = new global::M2Share.Packet.CGPacket.CGStartTownBattleReqPacket();
            pb::ProtoReader.NoteObject(created, reader);
            obj = (global::SytaVia.EnterStageReqBase)pb::ProtoReader.Merge(reader, obj, created);
          }
          global::M2Share.Packet.CGPacket.CGStartTownBattleReqPacket current = (global::M2Share.Packet.CGPacket.CGStartTownBattleReqPacket)obj;
          pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
          global::M2Share.Packet.CGPacket.CGStartTownBattleReqPacket result = Read(current, reader);
          pb::ProtoReader.EndSubItem(token, reader);
          obj = result;
          continue;
        }
        // The same pattern for field 1013 and CGStartTownBattleTutorialReqPacket.
        case 1013: {  // 字段(field) 1013, 字符串(前缀长度加字符串)
          if(obj != null && !(obj is global::M2Share.Packet.CGPacket.CGStartTownBattleTutorialReqPacket)) {
            global::M2Share.Packet.CGPacket.CGStartTownBattleTutorialReqPacket created = new global::M2Share.Packet.CGPacket.CGStartTownBattleTutorialReqPacket();
            pb::ProtoReader.NoteObject(created, reader);
            obj = (global::SytaVia.EnterStageReqBase)pb::ProtoReader.Merge(reader, obj, created);
          }
          global::M2Share.Packet.CGPacket.CGStartTownBattleTutorialReqPacket current = (global::M2Share.Packet.CGPacket.CGStartTownBattleTutorialReqPacket)obj;
          pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
          global::M2Share.Packet.CGPacket.CGStartTownBattleTutorialReqPacket result = Read(current, reader);
          pb::ProtoReader.EndSubItem(token, reader);
          obj = result;
          continue;
        }
        // The same pattern for field 1105 and CGAbyssalEnterStageReqPacket.
        case 1105: {  // 字段(field) 1105, 字符串(前缀长度加字符串)
          if(obj != null && !(obj is global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket)) {
            global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket created = new global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket();
            pb::ProtoReader.NoteObject(created, reader);
            obj = (global::SytaVia.EnterStageReqBase)pb::ProtoReader.Merge(reader, obj, created);
          }
          global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket current = (global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket)obj;
          pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
          global::M2Share.Packet.CGPacket.CGAbyssalEnterStageReqPacket result = Read(current, reader);
          pb::ProtoReader.EndSubItem(token, reader);
          obj = result;
          continue;
        }
        // The same pattern for field 1272 and CGEnterWorldBossReqPacket.
        case 1272: {  // 字段(field) 1272, 字符串(前缀长度加字符串)
          if(obj != null && !(obj is global::M2Share.Packet.CGPacket.CGEnterWorldBossReqPacket)) {
            global::M2Share.Packet.CGPacket.CGEnterWorldBossReqPacket created = new global::M2Share.Packet.CGPacket.CGEnterWorldBossReqPacket();
            pb::ProtoReader.NoteObject(created, reader);
            obj = (global::SytaVia.EnterStageReqBase)pb::ProtoReader.Merge(reader, obj, created);
          }
          global::M2Share.Packet.CGPacket.CGEnterWorldBossReqPacket current = (global::M2Share.Packet.CGPacket.CGEnterWorldBossReqPacket)obj;
          pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
          global::M2Share.Packet.CGPacket.CGEnterWorldBossReqPacket result = Read(current, reader);
          pb::ProtoReader.EndSubItem(token, reader);
          obj = result;
          continue;
        }
        default:
          // Unknown field numbers are skipped, not rejected, but only once an instance exists. An
          // unknown field before the subtype header therefore throws, just as a known base field
          // would.
          if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.EnterStageReqBase));obj = null;}reader.SkipField();
          continue;
      }
      // An empty message has no subtype header, so obj is still null here (unless the caller
      // passed an instance), and reading throws.
      if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.EnterStageReqBase));obj = null;}
      return obj;
    }

    /// <summary>
    /// Writes the finish-answer hierarchy in the same order as the entry requests: the subtype
    /// sub-message first, then the base fields 1 to 7.
    /// </summary>
    private static void Write(global::SytaVia.FinishStageAnsBase obj, pb::ProtoWriter writer) {
      // A GCFinishStageNotifyPacket goes under field 977 and a GCAbyssalFinishStageAnsPacket under
      // field 1108.
      if(obj is global::M2Share.Packet.CGPacket.GCFinishStageNotifyPacket) {
        pb::ProtoWriter.WriteFieldHeader(977, pb::WireType.String, writer);
        pb::SubItemToken token = pb::ProtoWriter.StartSubItem(null, writer);
        Write((global::M2Share.Packet.CGPacket.GCFinishStageNotifyPacket)obj, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      } else if(obj is global::M2Share.Packet.CGPacket.GCAbyssalFinishStageAnsPacket) {
        pb::ProtoWriter.WriteFieldHeader(1108, pb::WireType.String, writer);
        pb::SubItemToken token = pb::ProtoWriter.StartSubItem(null, writer);
        Write((global::M2Share.Packet.CGPacket.GCAbyssalFinishStageAnsPacket)obj, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      } else {
        // Only the exact base type may go without a subtype header. Any other unlisted subtype
        // throws.
        if(obj.GetType() != typeof(global::SytaVia.FinishStageAnsBase))
          pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.FinishStageAnsBase), obj.GetType());
      }
      // Each bonus is written as its own length-delimited sub-message under field 1. Message
      // elements cannot be packed, so the reader's loop for this field has no packed branch.
      if(obj.AdditionalBonusDataList != null) {
        scg::List<global::SytaVia.AdditionalBonusData> bonuses = obj.AdditionalBonusDataList;
        scg::List<global::SytaVia.AdditionalBonusData>.Enumerator bonusEnumerator = bonuses.GetEnumerator();
 try{
 while (bonusEnumerator.MoveNext()) {
          global::SytaVia.AdditionalBonusData bonus = bonusEnumerator.Current;
          pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.String, writer);
          // Unlike the subtype headers, this call passes the element itself rather than null to
          // StartSubItem.
          pb::SubItemToken bonusToken = pb::ProtoWriter.StartSubItem(bonus, writer);
          Write(bonus, writer);
          pb::ProtoWriter.EndSubItem(bonusToken, writer);
        }
 } finally { bonusEnumerator.Dispose(); }
      }
      // NPC bonuses use the same element type and encoding as field 1, only under field 2, so the
      // two lists stay separate on the wire.
      if(obj.AdditionalNpcBonusDataList != null) {
        scg::List<global::SytaVia.AdditionalBonusData> npcBonuses = obj.AdditionalNpcBonusDataList;
        scg::List<global::SytaVia.AdditionalBonusData>.Enumerator npcBonusEnumerator = npcBonuses.GetEnumerator();
 try{
 while (npcBonusEnumerator.MoveNext()) {
          global::SytaVia.AdditionalBonusData npcBonus = npcBonusEnumerator.Current;
          pb::ProtoWriter.WriteFieldHeader(2, pb::WireType.String, writer);
          pb::SubItemToken npcBonusToken = pb::ProtoWriter.StartSubItem(npcBonus, writer);
          Write(npcBonus, writer);
          pb::ProtoWriter.EndSubItem(npcBonusToken, writer);
        }
 } finally { npcBonusEnumerator.Dispose(); }
      }
      // Boost NPC ids use the unpacked int64 form, like the id lists of the request type.
      if(obj.BoostNpcIdList != null) {
        scg::List<long> boostNpcIds = obj.BoostNpcIdList;
        foreach(long boostNpcId in boostNpcIds) {
          pb::ProtoWriter.WriteFieldHeader(3, pb::WireType.Variant, writer);
          pb::ProtoWriter.WriteInt64(boostNpcId, writer);
        }
      }
      {
        // Zero-valued scalars are left out. A reason of 0 writes nothing and reads back as
        // whatever value the target instance already holds, which for a new object is 0.
        global::SytaVia.StageFinishReason finishReason = obj.FinishReason;
        // The enum is sent as its int32 value, so a value outside the declared members still
        // round-trips as a plain number.
        if(finishReason != (global::SytaVia.StageFinishReason)0) {
          pb::ProtoWriter.WriteFieldHeader(4, pb::WireType.Variant, writer);
          pb::ProtoWriter.WriteInt32((int)finishReason, writer);
        }
      }
      {
        // Zero exp is left out on the same default-value rule, so a missing field 5 means 0. A
        // negative value is written as a ten-byte varint, because WriteInt32 sign-extends it.
        int gainExp = obj.GainExp;
        if(gainExp != 0) {
          pb::ProtoWriter.WriteFieldHeader(5, pb::WireType.Variant, writer);
          pb::ProtoWriter.WriteInt32(gainExp, writer);
        }
      }
      {
        // NPC exp follows the same zero-skipping rule, under field 6.
        int gainNpcExp = obj.GainNpcExp;
        if(gainNpcExp != 0) {
          pb::ProtoWriter.WriteFieldHeader(6, pb::WireType.Variant, writer);
          pb::ProtoWriter.WriteInt32(gainNpcExp, writer);
        }
      }
      // Each dictionary entry becomes one field-7 sub-message that holds one key and its item
      // list. The order follows the dictionary's enumeration order.
      if(obj.RewardObjectDic != null) {
        scg::Dictionary<global::SytaVia.StageFinishRewardType, scg::List<global::SytaVia.StageRewardItem>> rewards = obj.RewardObjectDic;
        foreach(scg::KeyValuePair<global::SytaVia.StageFinishRewardType, scg::List<global::SytaVia.StageRewardItem>> reward in rewards) {
          pb::ProtoWriter.WriteFieldHeader(7, pb::WireType.String, writer);
          // The key/value pair is a struct with no object identity, so null is passed as the
          // instance for the nested entry.
          pb::SubItemToken rewardToken = pb::ProtoWriter.StartSubItem(null, writer);
          Write(reward, writer);
          pb::ProtoWriter.EndSubItem(rewardToken, writer);
        }
      }
    }

    /// <summary>
    /// Reads finish answers with the same rules as the entry-request reader. Base fields need an
    /// instance created by a prior 977 or 1108 header, lists and the dictionary are appended into
    /// in place, and unknown fields are skipped.
    /// </summary>
    private static global::SytaVia.FinishStageAnsBase Read(global::SytaVia.FinishStageAnsBase obj, pb::ProtoReader reader) {
      int tag;
      while((tag = reader.ReadFieldHeader()) > 0)
      switch(tag) {
        // Bonus elements are read one sub-message at a time. Consecutive field-1 headers are taken
        // in a single pass, and a later field-1 run is appended to the same list.
        case 1: {  // 字段(field) 1, 字符串(前缀长度加字符串)
          if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));obj = null;}
          scg::List<global::SytaVia.AdditionalBonusData> list = obj.AdditionalBonusDataList;
          scg::List<global::SytaVia.AdditionalBonusData> original = list;
          if (list == null) {
            list = new scg::List<global::SytaVia.AdditionalBonusData>();
          }
          {
            // TryReadFieldHeader only consumes the next header if it has this number. Otherwise
            // the header is left for the outer loop's switch.
            int fieldNumber = reader.FieldNumber;
            do {
              pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
              // Each element is read from null, so every bonus is a new object rather than a merge
              // into an existing one.
              global::SytaVia.AdditionalBonusData item = Read((global::SytaVia.AdditionalBonusData)null, reader);
              pb::ProtoReader.EndSubItem(token, reader);
              list.Add(item);
            } while (reader.TryReadFieldHeader(fieldNumber));
          }
          // The setter is only called when the list was created here. An existing list already
          // holds the new items.
          original = ReferenceEquals(original, list) ? null : list;
          if(original != null) obj.AdditionalBonusDataList = original;
          continue;
        }
        // The same element-by-element reading as field 1, into AdditionalNpcBonusDataList.
        case 2: {  // 字段(field) 2, 字符串(前缀长度加字符串)
          if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));obj = null;}
          scg::List<global::SytaVia.AdditionalBonusData> list = obj.AdditionalNpcBonusDataList;
          scg::List<global::SytaVia.AdditionalBonusData> original = list;
          if (list == null) {
            list = new scg::List<global::SytaVia.AdditionalBonusData>();
          }
          {
            int fieldNumber = reader.FieldNumber;
            do {
              pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
              global::SytaVia.AdditionalBonusData item = Read((global::SytaVia.AdditionalBonusData)null, reader);
              pb::ProtoReader.EndSubItem(token, reader);
              list.Add(item);
            } while (reader.TryReadFieldHeader(fieldNumber));
          }
          original = ReferenceEquals(original, list) ? null : list;
          if(original != null) obj.AdditionalNpcBonusDataList = original;
          continue;
        }
        // Boost NPC ids accept both the packed and the unpacked int64 form.
        case 3: {  // 字段(field) 3, 整数(varint)
          if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));obj = null;}
          scg::List<long> list = obj.BoostNpcIdList;
          scg::List<long> original = list;
          if (list == null) {
            list = new scg::List<long>();
          }
          // A length-delimited wire type means a packed block. Any other wire type is read as one
          // varint per header.
          if(reader.WireType != pb::WireType.String) {
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(fieldNumber));
          } else {
            pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
            while (pb::ProtoReader.HasSubValue(pb::WireType.Variant, reader)) {
              list.Add(reader.ReadInt64());
            }
            pb::ProtoReader.EndSubItem(token, reader);
          }
          original = ReferenceEquals(original, list) ? null : list;
          if(original != null) obj.BoostNpcIdList = original;
          continue;
        }
        // Scalar fields overwrite the current value, so if a field appears twice, the last one
        // wins.
        case 4:  // 字段(field) 4, 整数(varint)
          if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));obj = null;}{
            // The int32 is cast straight to the enum with no range check, so unknown numbers are
            // kept as they are.
            global::SytaVia.StageFinishReason finishReason = (global::SytaVia.StageFinishReason)reader.ReadInt32();
            obj.FinishReason = finishReason;
          }
          continue;
        // Field 5 overwrites GainExp with the int32 read from the stream.
        case 5:  // 字段(field) 5, 整数(varint)
          if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));obj = null;}{
            int gainExp = reader.ReadInt32();
            obj.GainExp = gainExp;
          }
          continue;
        // Field 6 overwrites GainNpcExp in the same way.
        case 6:  // 字段(field) 6, 整数(varint)
          if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));obj = null;}{
            int gainNpcExp = reader.ReadInt32();
            obj.GainNpcExp = gainNpcExp;
          }
          continue;
        // Reward entries are added to the existing dictionary or to a new one. ICollection.Add on
        // a Dictionary throws on a duplicate key, so two field-7 entries with the same reward type
        // make the read fail instead of replacing the first.
        case 7: {  // 字段(field) 7, 字符串(前缀长度加字符串)
          if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));obj = null;}
          scg::Dictionary<global::SytaVia.StageFinishRewardType, scg::List<global::SytaVia.StageRewardItem>> dictionary = obj.RewardObjectDic;
          scg::Dictionary<global::SytaVia.StageFinishRewardType, scg::List<global::SytaVia.StageRewardItem>> original = dictionary;
          if (dictionary == null) {
            dictionary = new scg::Dictionary<global::SytaVia.StageFinishRewardType, scg::List<global::SytaVia.StageRewardItem>>();
          }
          {
            int fieldNumber = reader.FieldNumber;
            do {
              // Each pair starts as the default pair, with key 0 and a null list, and the pair
              // reader returns the filled pair. This is needed because KeyValuePair is immutable
              // and cannot be filled in place.
              scg::KeyValuePair<global::SytaVia.StageFinishRewardType, scg::List<global::SytaVia.StageRewardItem>> empty = default(scg::KeyValuePair<global::SytaVia.StageFinishRewardType, scg::List<global::SytaVia.StageRewardItem>>);
              scg::KeyValuePair<global::SytaVia.StageFinishRewardType, scg::List<global::SytaVia.StageRewardItem>> current = empty;
              pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
              scg::KeyValuePair<global::SytaVia.StageFinishRewardType, scg::List<global::SytaVia.StageRewardItem>> entry = Read(current, reader);
              pb::ProtoReader.EndSubItem(token, reader);
              ((scg::ICollection<scg::KeyValuePair<global::SytaVia.StageFinishRewardType, scg::List<global::SytaVia.StageRewardItem>>>)dictionary).Add(entry);
            } while (reader.TryReadFieldHeader(fieldNumber));
          }
          // The dictionary is stored back only when it was created here because the property was
          // null.
          original = ReferenceEquals(original, dictionary) ? null : dictionary;
          if(original != null) obj.RewardObjectDic = original;
          continue;
        }
        // The subtype upgrade for field 977. Any base fields already read are merged into the new
        // GCFinishStageNotifyPacket before its own sub-message is read.
        case 977: {  // 字段(field) 977, 字符串(前缀长度加字符串)
          if(obj != null && !(obj is global::M2Share.Packet.CGPacket.GCFinishStageNotifyPacket)) {
            global::M2Share.Packet.CGPacket.GCFinishStageNotifyPacket created = new global::M2Share.Packet.CGPacket.GCFinishStageNotifyPacket();
            pb::ProtoReader.NoteObject(created, reader);
            obj = (global::SytaVia.FinishStageAnsBase)pb::ProtoReader.Merge(reader, obj, created);
          }
          global::M2Share.Packet.CGPacket.GCFinishStageNotifyPacket current = (global::M2Share.Packet.CGPacket.GCFinishStageNotifyPacket)obj;
          pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
          global::M2Share.Packet.CGPacket.GCFinishStageNotifyPacket result = Read(current, reader);
          pb::ProtoReader.EndSubItem(token, reader);
          obj = result;
          continue;
        }
        // The same upgrade for field 1108 and GCAbyssalFinishStageAnsPacket.
        case 1108: {  // 字段(field) 1108, 字符串(前缀长度加字符串)
          if(obj != null && !(obj is global::M2Share.Packet.CGPacket.GCAbyssalFinishStageAnsPacket)) {
            global::M2Share.Packet.CGPacket.GCAbyssalFinishStageAnsPacket created = new global::M2Share.Packet.CGPacket.GCAbyssalFinishStageAnsPacket();
            pb::ProtoReader.NoteObject(created, reader);
            obj = (global::SytaVia.FinishStageAnsBase)pb::ProtoReader.Merge(reader, obj, created);
          }
          global::M2Share.Packet.CGPacket.GCAbyssalFinishStageAnsPacket current = (global::M2Share.Packet.CGPacket.GCAbyssalFinishStageAnsPacket)obj;
          pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
          global::M2Share.Packet.CGPacket.GCAbyssalFinishStageAnsPacket result = Read(current, reader);
          pb::ProtoReader.EndSubItem(token, reader);
          obj = result;
          continue;
        }
        default:
          // Unknown fields are skipped only after an instance exists. Before the subtype header
          // they throw instead.
          if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));obj = null;}reader.SkipField();
          continue;
      }
      // A message with no fields, or with only fields that never made an instance, ends with obj
      // still null and throws, since the base answer type cannot be created on its own.
      if(obj == null) {pb::Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));obj = null;}
      return obj;
    }

  }

  #endregion
  

#endregion Designer generated code
