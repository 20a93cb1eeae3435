/*
 * Converts a BasicInfo record, and the class records it contains, to and from the protobuf wire
 * format using protobuf-net's low-level ProtoWriter and ProtoReader. Each Write sends one record's
 * fields by number, and each Read rebuilds the record from those numbers, so the numbers used in a
 * Write must match the branches of the Read for the same type. Nested records are framed with
 * StartSubItem/EndSubItem pairs and handled by the sibling Write/Read overloads. BaseClassData is
 * polymorphic: PcClassData and NpcClassData are carried in wrapper fields 512 and 513, and Read
 * swaps the instance over to the right subtype when it meets one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Emits every BasicInfo field in ascending field-number order, 1 to 24. Scalars and strings are
  /// skipped when they hold their default, while the two DateTime fields are always written.
  /// Collections are written as repeated entries, one framed sub-message per element, and nothing
  /// is written for them when they are null or empty.
  /// </summary>
  private static void Write(global::SytaVia.BasicInfo value, ProtoBuf.ProtoWriter writer) {
    // Only the exact BasicInfo type is accepted; a derived instance throws instead of silently
    // losing its extra fields.
    if (value.GetType() != typeof(global::SytaVia.BasicInfo))
    {
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.BasicInfo), value.GetType());
    }

    ProtoBuf.SubItemToken token;

    // A zero count is left off the wire, and Read then never sets the property, so the receiver
    // keeps its own default. For example, 0 writes nothing, and 5 writes header 1 followed by
    // varint 5.
    int cashCompletionCount = value.CashCompletionCount;
    if (cashCompletionCount != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(cashCompletionCount, writer);
    }

    int chargedTotalCash = value.ChargedTotalCash;
    if (chargedTotalCash != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(chargedTotalCash, writer);
    }

    // Unlike the integer fields, CreationTime has no default check, so field 3 is present in every
    // encoded BasicInfo.
    global::System.DateTime creationTime = value.CreationTime;
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
    ProtoBuf.BclHelpers.WriteDateTime(creationTime, writer);

    // The property is typed QuestData, but it is written through the SimpleQuestData overload, so
    // the instance must be a SimpleQuestData or the explicit cast throws InvalidCastException.
    global::SytaVia.QuestData currentStoryPcQuest = value.CurrentStoryPcQuest;
    if (currentStoryPcQuest != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
      token = ProtoBuf.ProtoWriter.StartSubItem(currentStoryPcQuest, writer);
      Write((global::SytaVia.SimpleQuestData)currentStoryPcQuest, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }

    global::SytaVia.QuestData currentStoryTownQuest = value.CurrentStoryTownQuest;
    if (currentStoryTownQuest != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
      token = ProtoBuf.ProtoWriter.StartSubItem(currentStoryTownQuest, writer);
      Write((global::SytaVia.SimpleQuestData)currentStoryTownQuest, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }

    global::SytaVia.BaseCustomizeData customizeData = value.CustomizeData;
    if (customizeData != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
      token = ProtoBuf.ProtoWriter.StartSubItem(customizeData, writer);
      Write(customizeData, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }

    short depotExtendSize = value.DepotExtendSize;
    if (depotExtendSize != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt16(depotExtendSize, writer);
    }

    global::System.DateTime goddessExpireTime = value.GoddessExpireTime;
    ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
    ProtoBuf.BclHelpers.WriteDateTime(goddessExpireTime, writer);

    // Each dictionary entry becomes its own field-9 sub-message. Null is passed as the sub-item
    // object because a KeyValuePair is a struct and has no identity to track.
    global::System.Collections.Generic.Dictionary<global::SytaVia.GreetingType, string> greetingMap = value.GreetingMap;
    if (greetingMap != null)
    {
      foreach (global::System.Collections.Generic.KeyValuePair<global::SytaVia.GreetingType, string> greeting in greetingMap)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
        Write(greeting, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }

    // The enum goes out as its underlying int32 value, and only when it is not the zero member.
    global::SytaVia.GuildPosition guildPosition = value.GuildPosition;
    if (guildPosition != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32((int)guildPosition, writer);
    }

    // The list is not packed: every element repeats header 11 with its own length-prefixed body.
    // An empty list and a null list therefore produce the same bytes.
    global::System.Collections.Generic.List<global::SytaVia.InvenTownSetInfo> invenTownSetInfoList = value.InvenTownSetInfoList;
    if (invenTownSetInfoList != null)
    {
      foreach (global::SytaVia.InvenTownSetInfo invenTownSetInfo in invenTownSetInfoList)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(invenTownSetInfo, writer);
        Write(invenTownSetInfo, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }

    short inventoryExtendSize = value.InventoryExtendSize;
    if (inventoryExtendSize != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt16(inventoryExtendSize, writer);
    }

    int maxAp = value.MaxAp;
    if (maxAp != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(maxAp, writer);
    }

    short maxInventory = value.MaxInventory;
    if (maxInventory != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt16(maxInventory, writer);
    }

    short npcInvenExtendSize = value.NpcInvenExtendSize;
    if (npcInvenExtendSize != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt16(npcInvenExtendSize, writer);
    }

    short npcStorageExtendSize = value.NpcStorageExtendSize;
    if (npcStorageExtendSize != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt16(npcStorageExtendSize, writer);
    }

    global::System.Collections.Generic.List<global::SytaVia.PcClassData> pcClassDataList = value.PcClassData;
    if (pcClassDataList != null)
    {
      foreach (global::SytaVia.PcClassData pcClassData in pcClassDataList)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(pcClassData, writer);
        // The cast picks the polymorphic BaseClassData writer, which wraps the
        // PcClassData-specific fields in field 512 before the base fields. The Read for field 17
        // relies on that wrapper.
        Write((global::SytaVia.BaseClassData)pcClassData, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }

    int personality = value.Personality;
    if (personality != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(personality, writer);
    }

    int randomQuestClearCount = value.RandomQuestClearCount;
    if (randomQuestClearCount != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(randomQuestClearCount, writer);
    }

    int randomQuestRefreshCount = value.RandomQuestRefreshCount;
    if (randomQuestRefreshCount != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(randomQuestRefreshCount, writer);
    }

    int resetOutPostQuestCount = value.ResetOutPostQuestCount;
    if (resetOutPostQuestCount != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(resetOutPostQuestCount, writer);
    }

    // Only null is skipped; an empty string is still written as a zero-length field 22.
    string townName = value.TownName;
    if (townName != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(townName, writer);
    }

    short townSetId = value.TownSetId;
    if (townSetId != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt16(townSetId, writer);
    }

    // Same framing as the greeting map: one field-24 sub-message per key/value pair.
    global::System.Collections.Generic.Dictionary<int, bool> tutorialIdMap = value.TutorialIdMap;
    if (tutorialIdMap != null)
    {
      foreach (global::System.Collections.Generic.KeyValuePair<int, bool> tutorial in tutorialIdMap)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
        Write(tutorial, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
  }

  /// <summary>
  /// Parses fields until the current message or sub-item ends and applies each one to value. When
  /// the caller passes an existing instance, the data is merged into it rather than replacing it.
  /// Field order does not matter, and a repeated scalar field simply overwrites the earlier value.
  /// </summary>
  private static global::SytaVia.BasicInfo Read(global::SytaVia.BasicInfo value, ProtoBuf.ProtoReader reader) {
    int field;
    // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
    // loop.
    while ((field = reader.ReadFieldHeader()) > 0) {
      if (field == 1)
      {
        // The instance is created on the first field of any kind, and NoteObject registers it with
        // the reader. Each branch repeats this check because the fields can arrive in any order.
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.CashCompletionCount = reader.ReadInt32();
      }
      else if (field == 2)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.ChargedTotalCash = reader.ReadInt32();
      }
      else if (field == 3)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.CreationTime = ProtoBuf.BclHelpers.ReadDateTime(reader);
      }
      else if (field == 4)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        // The current quest is passed in, so the sub-message merges into it instead of building a
        // new object. The same InvalidCastException rule as in Write applies if it is not a
        // SimpleQuestData.
        global::SytaVia.QuestData existing = value.CurrentStoryPcQuest;
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
        global::SytaVia.QuestData quest = (global::SytaVia.QuestData)Read((global::SytaVia.SimpleQuestData)existing, reader);
        ProtoBuf.ProtoReader.EndSubItem(token, reader);
        // The property is only replaced when the nested Read returned an object; otherwise the
        // existing value stays.
        if (quest != null)
        {
          value.CurrentStoryPcQuest = quest;
        }
      }
      else if (field == 5)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        global::SytaVia.QuestData existing = value.CurrentStoryTownQuest;
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
        global::SytaVia.QuestData quest = (global::SytaVia.QuestData)Read((global::SytaVia.SimpleQuestData)existing, reader);
        ProtoBuf.ProtoReader.EndSubItem(token, reader);
        if (quest != null)
        {
          value.CurrentStoryTownQuest = quest;
        }
      }
      else if (field == 6)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        global::SytaVia.BaseCustomizeData existing = value.CustomizeData;
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
        global::SytaVia.BaseCustomizeData customizeData = Read(existing, reader);
        ProtoBuf.ProtoReader.EndSubItem(token, reader);
        if (customizeData != null)
        {
          value.CustomizeData = customizeData;
        }
      }
      else if (field == 7)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.DepotExtendSize = reader.ReadInt16();
      }
      else if (field == 8)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.GoddessExpireTime = ProtoBuf.BclHelpers.ReadDateTime(reader);
      }
      else if (field == 9)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        // The map is built into the existing dictionary when there is one; otherwise a fresh
        // dictionary is created. newMap keeps the original reference so the code can tell later
        // which case happened.
        global::System.Collections.Generic.Dictionary<global::SytaVia.GreetingType, string> greetingMap = value.GreetingMap;
        global::System.Collections.Generic.Dictionary<global::SytaVia.GreetingType, string> newMap = greetingMap;
        if (greetingMap == null) greetingMap = new global::System.Collections.Generic.Dictionary<global::SytaVia.GreetingType, string>();
        // FieldNumber is saved so the do/while can keep consuming consecutive entries that carry
        // the same number, 9, without returning to the outer loop.
        int fieldNumber = reader.FieldNumber;
        // Entries are added through ICollection<KeyValuePair>.Add, which throws ArgumentException
        // on a duplicate key. That covers a key repeated in the stream as well as a key already
        // present in a dictionary being merged into.
        do {
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::System.Collections.Generic.KeyValuePair<global::SytaVia.GreetingType, string> greeting = Read(default(global::System.Collections.Generic.KeyValuePair<global::SytaVia.GreetingType, string>), reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<global::SytaVia.GreetingType, string>>)greetingMap).Add(greeting);
        } while (reader.TryReadFieldHeader(fieldNumber));
        // Assignment is needed only when a new dictionary was created. An existing map non-null
        // was filled in place, so newMap becomes null and the setter is skipped. An original null
        // map leads to the fresh dictionary being assigned.
        newMap = (object)newMap == (object)greetingMap ? null : greetingMap;
        if (newMap != null)
        {
          value.GreetingMap = newMap;
        }
      }
      else if (field == 10)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        // Any int32 is cast straight to the enum; values with no named member are kept as they
        // are.
        value.GuildPosition = (global::SytaVia.GuildPosition)reader.ReadInt32();
      }
      else if (field == 11)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        // New items are appended to any list already present, so merging into a populated
        // BasicInfo extends the list rather than replacing it.
        global::System.Collections.Generic.List<global::SytaVia.InvenTownSetInfo> list = value.InvenTownSetInfoList;
        global::System.Collections.Generic.List<global::SytaVia.InvenTownSetInfo> newList = list;
        if (list == null) list = new global::System.Collections.Generic.List<global::SytaVia.InvenTownSetInfo>();
        int fieldNumber = reader.FieldNumber;
        do {
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          // Each element is read from null, so the nested Read always allocates a fresh
          // InvenTownSetInfo.
          global::SytaVia.InvenTownSetInfo item = Read((global::SytaVia.InvenTownSetInfo)null, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          list.Add(item);
        } while (reader.TryReadFieldHeader(fieldNumber));
        newList = (object)newList == (object)list ? null : list;
        if (newList != null)
        {
          value.InvenTownSetInfoList = newList;
        }
      }
      else if (field == 12)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.InventoryExtendSize = reader.ReadInt16();
      }
      else if (field == 13)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.MaxAp = reader.ReadInt32();
      }
      else if (field == 14)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.MaxInventory = reader.ReadInt16();
      }
      else if (field == 15)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.NpcInvenExtendSize = reader.ReadInt16();
      }
      else if (field == 16)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.NpcStorageExtendSize = reader.ReadInt16();
      }
      else if (field == 17)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        global::System.Collections.Generic.List<global::SytaVia.PcClassData> list = value.PcClassData;
        global::System.Collections.Generic.List<global::SytaVia.PcClassData> newList = list;
        if (list == null) list = new global::System.Collections.Generic.List<global::SytaVia.PcClassData>();
        int fieldNumber = reader.FieldNumber;
        do {
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          // Reading through the BaseClassData overload lets the 512 wrapper turn the entry into a
          // PcClassData. If an entry does not resolve to that subtype, the cast back throws
          // InvalidCastException.
          global::SytaVia.PcClassData item = (global::SytaVia.PcClassData)Read((global::SytaVia.BaseClassData)null, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          list.Add(item);
        } while (reader.TryReadFieldHeader(fieldNumber));
        newList = (object)newList == (object)list ? null : list;
        if (newList != null)
        {
          value.PcClassData = newList;
        }
      }
      else if (field == 18)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.Personality = reader.ReadInt32();
      }
      else if (field == 19)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.RandomQuestClearCount = reader.ReadInt32();
      }
      else if (field == 20)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.RandomQuestRefreshCount = reader.ReadInt32();
      }
      else if (field == 21)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.ResetOutPostQuestCount = reader.ReadInt32();
      }
      else if (field == 22)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        // A string that was read replaces the current town name, so the last occurrence of field
        // 22 wins.
        string townName = reader.ReadString();
        if (townName != null)
        {
          value.TownName = townName;
        }
      }
      else if (field == 23)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.TownSetId = reader.ReadInt16();
      }
      else if (field == 24)
      {
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        // Same append-and-assign logic as the greeting map, with the same duplicate-key exception
        // on Add.
        global::System.Collections.Generic.Dictionary<int, bool> tutorialIdMap = value.TutorialIdMap;
        global::System.Collections.Generic.Dictionary<int, bool> newMap = tutorialIdMap;
        if (tutorialIdMap == null) tutorialIdMap = new global::System.Collections.Generic.Dictionary<int, bool>();
        int fieldNumber = reader.FieldNumber;
        do {
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::System.Collections.Generic.KeyValuePair<int, bool> tutorial = Read(default(global::System.Collections.Generic.KeyValuePair<int, bool>), reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, bool>>)tutorialIdMap).Add(tutorial);
        } while (reader.TryReadFieldHeader(fieldNumber));
        newMap = (object)newMap == (object)tutorialIdMap ? null : tutorialIdMap;
        if (newMap != null)
        {
          value.TutorialIdMap = newMap;
        }
      }
      else
      {
        // Even an unknown field forces the instance into existence. SkipField then discards the
        // payload according to its wire type, so data from other field numbers is tolerated.
        if (value == null)
        {
          value = new global::SytaVia.BasicInfo();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        reader.SkipField();
      }
    }
    // With no fields at all, such as a zero-length sub-item, an empty BasicInfo is still returned,
    // so this method never returns null.
    if (value == null)
    {
      value = new global::SytaVia.BasicInfo();
      ProtoBuf.ProtoReader.NoteObject(value, reader);
    }

    return value;
  }

  /// <summary>
  /// Writes the subtype wrapper first and then the fields shared by all class data. A PcClassData
  /// gets field 512 and an NpcClassData gets field 513, each holding the subtype's own fields in a
  /// nested sub-message.
  /// </summary>
  private static void Write(global::SytaVia.BaseClassData value, ProtoBuf.ProtoWriter writer) {
    ProtoBuf.SubItemToken token;
    global::SytaVia.PcClassData pcClassData = value as global::SytaVia.PcClassData;
    if (pcClassData != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(512, ProtoBuf.WireType.String, writer);
      // The outer object was already handed to StartSubItem by the caller, so the wrapper passes
      // null rather than registering the same instance twice.
      token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
      Write(pcClassData, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    else
    {
      global::SytaVia.NpcClassData npcClassData = value as global::SytaVia.NpcClassData;
      if (npcClassData != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(513, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
        Write(npcClassData, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      else
      {
        // Only a plain BaseClassData can pass through with no wrapper; any other derived type
        // throws here, before any base field is written.
        if (value.GetType() != typeof(global::SytaVia.BaseClassData))
        {
          ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.BaseClassData), value.GetType());
        }
      }
    }

    // The base fields go out at the outer level after the wrapper, using their own numbers 1 to 6,
    // as siblings of field 512 or 513.
    int classId = value.ClassId;
    if (classId != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(classId, writer);
    }

    int exp = value.Exp;
    if (exp != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(exp, writer);
    }

    // The byte is written as a varint; a grade of 200, for example, takes two bytes on the wire.
    byte grade = value.Grade;
    if (grade != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteByte(grade, writer);
    }

    // Id is the only 64-bit field here and is skipped when it is 0L.
    long id = value.Id;
    if (id != 0L)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt64(id, writer);
    }

    short level = value.Level;
    if (level != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt16(level, writer);
    }

    // Each skill is written through the BaseSkillData overload, one field-6 sub-message per
    // element.
    global::System.Collections.Generic.List<global::SytaVia.BaseSkillData> skillDataList = value.SkillDataList;
    if (skillDataList != null)
    {
      foreach (global::SytaVia.BaseSkillData skillData in skillDataList)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(skillData, writer);
        Write(skillData, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
  }

  /// <summary>
  /// Reads base fields and subtype wrappers in any order. The value ends up as a PcClassData or
  /// NpcClassData when field 512 or 513 is seen, and otherwise as a plain BaseClassData.
  /// </summary>
  private static global::SytaVia.BaseClassData Read(global::SytaVia.BaseClassData value, ProtoBuf.ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      // Base fields met before any wrapper create a plain BaseClassData; a later wrapper converts
      // that instance instead of losing what was already read.
      if (field == 1)
      {
        if (value == null)
        {
          value = new global::SytaVia.BaseClassData();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.ClassId = reader.ReadInt32();
      }
      else if (field == 2)
      {
        if (value == null)
        {
          value = new global::SytaVia.BaseClassData();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.Exp = reader.ReadInt32();
      }
      else if (field == 3)
      {
        if (value == null)
        {
          value = new global::SytaVia.BaseClassData();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.Grade = reader.ReadByte();
      }
      else if (field == 4)
      {
        if (value == null)
        {
          value = new global::SytaVia.BaseClassData();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.Id = reader.ReadInt64();
      }
      else if (field == 5)
      {
        if (value == null)
        {
          value = new global::SytaVia.BaseClassData();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        value.Level = reader.ReadInt16();
      }
      else if (field == 6)
      {
        if (value == null)
        {
          value = new global::SytaVia.BaseClassData();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        // Skills are appended to any existing list; each element is read from null, so the nested
        // Read creates it.
        global::System.Collections.Generic.List<global::SytaVia.BaseSkillData> list = value.SkillDataList;
        global::System.Collections.Generic.List<global::SytaVia.BaseSkillData> newList = list;
        if (list == null) list = new global::System.Collections.Generic.List<global::SytaVia.BaseSkillData>();
        int fieldNumber = reader.FieldNumber;
        do {
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::SytaVia.BaseSkillData skillData = Read((global::SytaVia.BaseSkillData)null, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          list.Add(skillData);
        } while (reader.TryReadFieldHeader(fieldNumber));
        newList = (object)newList == (object)list ? null : list;
        if (newList != null)
        {
          value.SkillDataList = newList;
        }
      }
      else if (field == 512)
      {
        // A base instance that is not yet the right subtype is replaced by a new PcClassData.
        // ProtoReader.Merge carries the fields already read over to it, so a ClassId read before
        // the wrapper still ends up on the result.
        if (value != null && !(value is global::SytaVia.PcClassData))
        {
          global::SytaVia.PcClassData derived = new global::SytaVia.PcClassData();
          ProtoBuf.ProtoReader.NoteObject(derived, reader);
          value = (global::SytaVia.BaseClassData)ProtoBuf.ProtoReader.Merge(reader, value, derived);
        }
        // At this point value is either null or already a PcClassData, so the cast cannot fail.
        // With null, the nested Read allocates the instance itself.
        global::SytaVia.PcClassData existing = (global::SytaVia.PcClassData)value;
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
        global::SytaVia.PcClassData result = Read(existing, reader);
        ProtoBuf.ProtoReader.EndSubItem(token, reader);
        // value now points at the derived object, so any base fields that follow are set on the
        // PcClassData itself.
        value = result;
      }
      else if (field == 513)
      {
        // Same conversion as for 512, but toward NpcClassData; an existing PcClassData would also
        // be replaced and merged.
        if (value != null && !(value is global::SytaVia.NpcClassData))
        {
          global::SytaVia.NpcClassData derived = new global::SytaVia.NpcClassData();
          ProtoBuf.ProtoReader.NoteObject(derived, reader);
          value = (global::SytaVia.BaseClassData)ProtoBuf.ProtoReader.Merge(reader, value, derived);
        }
        global::SytaVia.NpcClassData existing = (global::SytaVia.NpcClassData)value;
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
        global::SytaVia.NpcClassData result = Read(existing, reader);
        ProtoBuf.ProtoReader.EndSubItem(token, reader);
        value = result;
      }
      else
      {
        if (value == null)
        {
          value = new global::SytaVia.BaseClassData();
          ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        // Unknown numbers, including unused subtype tags, are skipped after the instance has been
        // created.
        reader.SkipField();
      }
    }
    // An empty message still yields a plain BaseClassData, so callers never receive null from this
    // overload.
    if (value == null)
    {
      value = new global::SytaVia.BaseClassData();
      ProtoBuf.ProtoReader.NoteObject(value, reader);
    }

    return value;
  }

}
