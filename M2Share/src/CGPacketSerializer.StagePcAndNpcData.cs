/*
 * Converts six message types to and from the protobuf wire format using protobuf-net's low-level
 * ProtoWriter and ProtoReader: stage PC and NPC data, break-in PC and NPC data, stage reward items
 * and guild NPC data. Each Write overload emits fields in ascending field-number order and leaves
 * out zero, default-enum and null values. Nested messages are framed with StartSubItem/EndSubItem
 * and handed to other Write and Read overloads of this partial class. Each Read loops over field
 * headers, creates its object on the first field, merges into any nested object already present
 * and skips unknown field numbers. When a message carries no fields at all, Read still returns a
 * new empty instance.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel {
  /// <summary>
  /// Field numbers 1 to 12 follow alphabetical property order and must match the Read overload
  /// below. A value left at zero or default is not written, so the reader leaves that property at
  /// its own default.
  /// </summary>
  private static void Write(SytaVia.StagePcData value, ProtoWriter writer) {
    // An instance of a derived type goes to ThrowUnexpectedSubtype instead of being written with
    // only the base fields.
    if (value.GetType() != typeof(SytaVia.StagePcData)) {
      ThrowUnexpectedSubtype(typeof(SytaVia.StagePcData), value.GetType());
    }
    // One token is reused for every nested message, so each StartSubItem must be closed by its
    // EndSubItem before the next one starts.
    SubItemToken token;

    SytaVia.AdminLevel adminInfo = value.AdminInfo;
    // The default of an enum is the member with value 0, so that level costs no bytes on the wire.
    if (adminInfo != default(SytaVia.AdminLevel)) {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)adminInfo, writer);
    }
    SytaVia.BaseCustomizeData customizeData = value.CustomizeData;
    if (customizeData != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      // WireType.String marks a length-delimited field. StartSubItem opens the length prefix and
      // EndSubItem completes it once the nested writer has finished.
      token = ProtoWriter.StartSubItem(customizeData, writer);
      Write(customizeData, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    SytaVia.Faction faction = value.Faction;
    if (faction != default(SytaVia.Faction)) {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)faction, writer);
    }
    int frameId = value.FrameId;
    if (frameId != 0) {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(frameId, writer);
    }
    SytaVia.Gender gender = value.Gender;
    if (gender != default(SytaVia.Gender)) {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)gender, writer);
    }
    string name = value.Name;
    // Only null is left out. An empty string is not null, so it is still written, as a header and
    // a zero length.
    if (name != null) {
      ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
      ProtoWriter.WriteString(name, writer);
    }
    SytaVia.PcCacheData pcCacheData = value.PcCacheData;
    if (pcCacheData != null) {
      ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
      token = ProtoWriter.StartSubItem(pcCacheData, writer);
      Write(pcCacheData, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    // The three PcCacheData properties share one nested writer but use fields 7, 8 and 9, so the
    // reader can put each one back into its own property.
    SytaVia.PcCacheData pcCacheDataSub1 = value.PcCacheDataSub1;
    if (pcCacheDataSub1 != null) {
      ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
      token = ProtoWriter.StartSubItem(pcCacheDataSub1, writer);
      Write(pcCacheDataSub1, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    SytaVia.PcCacheData pcCacheDataSub2 = value.PcCacheDataSub2;
    if (pcCacheDataSub2 != null) {
      ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
      token = ProtoWriter.StartSubItem(pcCacheDataSub2, writer);
      Write(pcCacheDataSub2, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    long pcId = value.PcId;
    // Int64 goes out as a varint. A negative id takes ten bytes, while a small positive id such as
    // 5 takes one.
    if (pcId != 0L) {
      ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
      ProtoWriter.WriteInt64(pcId, writer);
    }
    int personality = value.Personality;
    if (personality != 0) {
      ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
      ProtoWriter.WriteInt32(personality, writer);
    }
    int profileId = value.ProfileId;
    if (profileId != 0) {
      ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
      ProtoWriter.WriteInt32(profileId, writer);
    }
  }

  /// <summary>
  /// value may be null, or an existing object that the incoming fields are merged into.
  /// </summary>
  private static SytaVia.StagePcData Read(SytaVia.StagePcData value, ProtoReader reader) {
    int field;
    // ReadFieldHeader returns 0 at the end of the stream or at the end of the enclosing sub-item,
    // which ends the loop.
    while ((field = reader.ReadFieldHeader()) > 0) {
      // The object is created only once a field arrives and is registered with the reader through
      // NoteObject before any nested read.
      if (value == null) {
        value = new SytaVia.StagePcData();
        ProtoReader.NoteObject(value, reader);
      }
      SubItemToken token;
      switch (field) {
        case 1:
          // A cast from int to an enum does no range check, so a number with no named member is
          // stored unchanged.
          value.AdminInfo = (SytaVia.AdminLevel)reader.ReadInt32();
          break;
        case 2: {
          token = ProtoReader.StartSubItem(reader);
          // The current CustomizeData is passed in, so if field 2 appears twice the second copy
          // merges into the first instead of replacing it.
          SytaVia.BaseCustomizeData customizeData = Read(value.CustomizeData, reader);
          ProtoReader.EndSubItem(token, reader);
          // The property is assigned only when the nested read returns an object, so a null result
          // leaves the earlier value in place.
          if (customizeData != null) {
            value.CustomizeData = customizeData;
          }
          break;
        }
        case 3:
          value.Faction = (SytaVia.Faction)reader.ReadInt32();
          break;
        case 4:
          // For a scalar field that appears more than once, the last value read is the one kept.
          value.FrameId = reader.ReadInt32();
          break;
        case 5:
          value.Gender = (SytaVia.Gender)reader.ReadInt32();
          break;
        case 6: {
          string name = reader.ReadString();
          if (name != null) {
            value.Name = name;
          }
          break;
        }
        case 7: {
          token = ProtoReader.StartSubItem(reader);
          SytaVia.PcCacheData pcCacheData = Read(value.PcCacheData, reader);
          ProtoReader.EndSubItem(token, reader);
          if (pcCacheData != null) {
            value.PcCacheData = pcCacheData;
          }
          break;
        }
        case 8: {
          token = ProtoReader.StartSubItem(reader);
          SytaVia.PcCacheData pcCacheDataSub1 = Read(value.PcCacheDataSub1, reader);
          ProtoReader.EndSubItem(token, reader);
          if (pcCacheDataSub1 != null) {
            value.PcCacheDataSub1 = pcCacheDataSub1;
          }
          break;
        }
        case 9: {
          token = ProtoReader.StartSubItem(reader);
          SytaVia.PcCacheData pcCacheDataSub2 = Read(value.PcCacheDataSub2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (pcCacheDataSub2 != null) {
            value.PcCacheDataSub2 = pcCacheDataSub2;
          }
          break;
        }
        case 10:
          value.PcId = reader.ReadInt64();
          break;
        case 11:
          value.Personality = reader.ReadInt32();
          break;
        case 12:
          value.ProfileId = reader.ReadInt32();
          break;
        // An unknown field number is skipped whole, so a message carrying extra fields can still
        // be read.
        default:
          reader.SkipField();
          break;
      }
    }
    // An empty message, for example a zero-length nested StagePcData, produces a fresh default
    // object rather than null.
    if (value == null) {
      value = new SytaVia.StagePcData();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// NpcList is written as a repeated field 1 with one header per element, not packed. A null list
  /// and an empty list both produce no bytes.
  /// </summary>
  private static void Write(SytaVia.StageNpcData value, ProtoWriter writer) {
    if (value.GetType() != typeof(SytaVia.StageNpcData)) {
      ThrowUnexpectedSubtype(typeof(SytaVia.StageNpcData), value.GetType());
    }
    List<SytaVia.NpcCacheData> npcList = value.NpcList;
    if (npcList != null) {
      foreach (SytaVia.NpcCacheData npc in npcList) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(npc, writer);
        Write(npc, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    string ownerName = value.OwnerName;
    if (ownerName != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      ProtoWriter.WriteString(ownerName, writer);
    }
    long ownerPcId = value.OwnerPcId;
    if (ownerPcId != 0L) {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt64(ownerPcId, writer);
    }
  }

  /// <summary>
  /// Field 1 may come in runs or be interleaved with other fields. Either way every element ends up
  /// appended to the same list.
  /// </summary>
  private static SytaVia.StageNpcData Read(SytaVia.StageNpcData value, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      if (value == null) {
        value = new SytaVia.StageNpcData();
        ProtoReader.NoteObject(value, reader);
      }
      switch (field) {
        case 1: {
          // Incoming elements are appended to any existing list, so merging into a populated
          // object adds to it.
          List<SytaVia.NpcCacheData> original = value.NpcList;
          List<SytaVia.NpcCacheData> list = original ?? new List<SytaVia.NpcCacheData>();
          // TryReadFieldHeader consumes the next header only if it is this same field number. For
          // the sequence 1, 1, 2, both NPCs are added here and field 2 goes back to the outer
          // loop. For 1, 2, 1, case 1 runs twice and the second pass appends to the list set by
          // the first.
          int fieldNumber = reader.FieldNumber;
          do {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            // Null is passed so that each element is a new object and is never merged into an
            // earlier one.
            SytaVia.NpcCacheData npc = Read((SytaVia.NpcCacheData)null, reader);
            ProtoReader.EndSubItem(token, reader);
            list.Add(npc);
          } while (reader.TryReadFieldHeader(fieldNumber));
          // The property is assigned only when a new list was created. An existing list has
          // already been added to in place.
          if (!ReferenceEquals(original, list)) {
            value.NpcList = list;
          }
          break;
        }
        case 2: {
          string ownerName = reader.ReadString();
          if (ownerName != null) {
            value.OwnerName = ownerName;
          }
          break;
        }
        case 3:
          value.OwnerPcId = reader.ReadInt64();
          break;
        default:
          reader.SkipField();
          break;
      }
    }
    if (value == null) {
      value = new SytaVia.StageNpcData();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// The field numbers differ from those in StagePcData (here customize data is 1 and faction is
  /// 2), so the two messages cannot be read as each other.
  /// </summary>
  private static void Write(SytaVia.BreakInPcData value, ProtoWriter writer) {
    if (value.GetType() != typeof(SytaVia.BreakInPcData)) {
      ThrowUnexpectedSubtype(typeof(SytaVia.BreakInPcData), value.GetType());
    }
    SubItemToken token;

    SytaVia.BaseCustomizeData baseCustomizeData = value.BaseCustomizeData;
    if (baseCustomizeData != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      token = ProtoWriter.StartSubItem(baseCustomizeData, writer);
      Write(baseCustomizeData, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    SytaVia.Faction faction = value.Faction;
    if (faction != default(SytaVia.Faction)) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)faction, writer);
    }
    SytaVia.Gender gender = value.Gender;
    if (gender != default(SytaVia.Gender)) {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)gender, writer);
    }
    string name = value.Name;
    if (name != null) {
      ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
      ProtoWriter.WriteString(name, writer);
    }
    SytaVia.SimpleBattleObjInfo simpleBattleObjInfo = value.SimpleBattleObjInfo;
    if (simpleBattleObjInfo != null) {
      ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
      token = ProtoWriter.StartSubItem(simpleBattleObjInfo, writer);
      Write(simpleBattleObjInfo, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }

  /// <summary>
  /// The reader follows the same lazy-creation and merge rules as the StagePcData reader, using
  /// this message's field numbers 1 to 5.
  /// </summary>
  private static SytaVia.BreakInPcData Read(SytaVia.BreakInPcData value, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      if (value == null) {
        value = new SytaVia.BreakInPcData();
        ProtoReader.NoteObject(value, reader);
      }
      SubItemToken token;
      switch (field) {
        case 1: {
          token = ProtoReader.StartSubItem(reader);
          SytaVia.BaseCustomizeData baseCustomizeData = Read(value.BaseCustomizeData, reader);
          ProtoReader.EndSubItem(token, reader);
          if (baseCustomizeData != null) {
            value.BaseCustomizeData = baseCustomizeData;
          }
          break;
        }
        case 2:
          value.Faction = (SytaVia.Faction)reader.ReadInt32();
          break;
        case 3:
          value.Gender = (SytaVia.Gender)reader.ReadInt32();
          break;
        case 4: {
          string name = reader.ReadString();
          if (name != null) {
            value.Name = name;
          }
          break;
        }
        case 5: {
          token = ProtoReader.StartSubItem(reader);
          SytaVia.SimpleBattleObjInfo simpleBattleObjInfo = Read(value.SimpleBattleObjInfo, reader);
          ProtoReader.EndSubItem(token, reader);
          if (simpleBattleObjInfo != null) {
            value.SimpleBattleObjInfo = simpleBattleObjInfo;
          }
          break;
        }
        default:
          reader.SkipField();
          break;
      }
    }
    // With no fields read, a new empty BreakInPcData is returned instead of null.
    if (value == null) {
      value = new SytaVia.BreakInPcData();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// Seconds and percentage are plain int32 varints. A zero is left out, so a reader cannot tell a
  /// zero from an absent field.
  /// </summary>
  private static void Write(SytaVia.BreakInNpcData value, ProtoWriter writer) {
    if (value.GetType() != typeof(SytaVia.BreakInNpcData)) {
      ThrowUnexpectedSubtype(typeof(SytaVia.BreakInNpcData), value.GetType());
    }
    int breakInTimeSec = value.BreakInTimeSec;
    if (breakInTimeSec != 0) {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(breakInTimeSec, writer);
    }
    int hpPercent = value.HpPercent;
    if (hpPercent != 0) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(hpPercent, writer);
    }
    SytaVia.NpcCacheData npcCacheData = value.NpcCacheData;
    if (npcCacheData != null) {
      ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(npcCacheData, writer);
      Write(npcCacheData, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    int spawnDurationSec = value.SpawnDurationSec;
    if (spawnDurationSec != 0) {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(spawnDurationSec, writer);
    }
  }

  /// <summary>
  /// Field 3 merges into any NpcCacheData already present, while the three integer fields simply
  /// overwrite.
  /// </summary>
  private static SytaVia.BreakInNpcData Read(SytaVia.BreakInNpcData value, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      if (value == null) {
        value = new SytaVia.BreakInNpcData();
        ProtoReader.NoteObject(value, reader);
      }
      switch (field) {
        case 1:
          value.BreakInTimeSec = reader.ReadInt32();
          break;
        case 2:
          value.HpPercent = reader.ReadInt32();
          break;
        case 3: {
          SubItemToken token = ProtoReader.StartSubItem(reader);
          SytaVia.NpcCacheData npcCacheData = Read(value.NpcCacheData, reader);
          ProtoReader.EndSubItem(token, reader);
          if (npcCacheData != null) {
            value.NpcCacheData = npcCacheData;
          }
          break;
        }
        case 4:
          value.SpawnDurationSec = reader.ReadInt32();
          break;
        default:
          reader.SkipField();
          break;
      }
    }
    // With no fields read, a new empty BreakInNpcData is returned instead of null.
    if (value == null) {
      value = new SytaVia.BreakInNpcData();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// All three fields are varints: the enum category as int32, the amount as int32 and the id as
  /// int64.
  /// </summary>
  private static void Write(SytaVia.StageRewardItem value, ProtoWriter writer) {
    if (value.GetType() != typeof(SytaVia.StageRewardItem)) {
      ThrowUnexpectedSubtype(typeof(SytaVia.StageRewardItem), value.GetType());
    }
    SytaVia.ItemCategory itemCategory = value.ItemCategory;
    if (itemCategory != default(SytaVia.ItemCategory)) {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32((int)itemCategory, writer);
    }
    int rewardAmount = value.RewardAmount;
    if (rewardAmount != 0) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(rewardAmount, writer);
    }
    long rewardId = value.RewardId;
    if (rewardId != 0L) {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt64(rewardId, writer);
    }
  }

  /// <summary>
  /// Each field is a scalar, so a repeated field number just overwrites, with the last value read
  /// kept.
  /// </summary>
  private static SytaVia.StageRewardItem Read(SytaVia.StageRewardItem value, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      if (value == null) {
        value = new SytaVia.StageRewardItem();
        ProtoReader.NoteObject(value, reader);
      }
      switch (field) {
        case 1:
          value.ItemCategory = (SytaVia.ItemCategory)reader.ReadInt32();
          break;
        case 2:
          value.RewardAmount = reader.ReadInt32();
          break;
        case 3:
          value.RewardId = reader.ReadInt64();
          break;
        default:
          reader.SkipField();
          break;
      }
    }
    // An empty reward entry still comes back as an object, with a category of 0, an amount of 0
    // and an id of 0.
    if (value == null) {
      value = new SytaVia.StageRewardItem();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// MemberInfo is written through the SimplePcData overload, so only the fields that writer emits
  /// reach the wire.
  /// </summary>
  private static void Write(SytaVia.GuildNpcData value, ProtoWriter writer) {
    if (value.GetType() != typeof(SytaVia.GuildNpcData)) {
      ThrowUnexpectedSubtype(typeof(SytaVia.GuildNpcData), value.GetType());
    }
    SubItemToken token;

    SytaVia.GuildMemberInfo memberInfo = value.MemberInfo;
    if (memberInfo != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      token = ProtoWriter.StartSubItem(memberInfo, writer);
      // The upcast chooses the SimplePcData overload. Both sides of the framing use the same
      // object, memberInfo.
      Write((SytaVia.SimplePcData)memberInfo, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    SytaVia.NpcCacheData npcCacheData = value.NpcCacheData;
    if (npcCacheData != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      token = ProtoWriter.StartSubItem(npcCacheData, writer);
      Write(npcCacheData, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    int npcCombatPower = value.NpcCombatPower;
    if (npcCombatPower != 0) {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(npcCombatPower, writer);
    }
  }

  /// <summary>
  /// Field 1 is read back through the SimplePcData reader and then downcast to GuildMemberInfo.
  /// </summary>
  private static SytaVia.GuildNpcData Read(SytaVia.GuildNpcData value, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      if (value == null) {
        value = new SytaVia.GuildNpcData();
        ProtoReader.NoteObject(value, reader);
      }
      SubItemToken token;
      switch (field) {
        case 1: {
          token = ProtoReader.StartSubItem(reader);
          // The current MemberInfo is passed in upcast so it can be merged into. The downcast
          // succeeds only when the returned object is a GuildMemberInfo; any other object makes
          // the cast throw InvalidCastException.
          SytaVia.GuildMemberInfo memberInfo = (SytaVia.GuildMemberInfo)Read((SytaVia.SimplePcData)value.MemberInfo, reader);
          ProtoReader.EndSubItem(token, reader);
          if (memberInfo != null) {
            value.MemberInfo = memberInfo;
          }
          break;
        }
        case 2: {
          token = ProtoReader.StartSubItem(reader);
          SytaVia.NpcCacheData npcCacheData = Read(value.NpcCacheData, reader);
          ProtoReader.EndSubItem(token, reader);
          if (npcCacheData != null) {
            value.NpcCacheData = npcCacheData;
          }
          break;
        }
        case 3:
          // NpcCombatPower is a plain int32, so a zero read here looks the same as a missing
          // field.
          value.NpcCombatPower = reader.ReadInt32();
          break;
        default:
          reader.SkipField();
          break;
      }
    }
    // With no fields read, a new empty GuildNpcData is returned, and its MemberInfo and
    // NpcCacheData stay unset.
    if (value == null) {
      value = new SytaVia.GuildNpcData();
      ProtoReader.NoteObject(value, reader);
    }
    return value;
  }
}
