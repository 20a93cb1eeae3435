/*
 * Converts quest, achievement, name-check option, announcement and broadcast objects to and from
 * the protobuf wire format, using protobuf-net's ProtoWriter and ProtoReader. Each Write first
 * insists on the exact runtime type. It then emits only the fields that differ from their
 * defaults, each under a fixed field number. Each Read loops over field headers until the current
 * message or sub-item ends, assigns the matching property and skips unknown tags. It creates and
 * registers the target object on first use, so an empty message still yields a fresh object.
 * Nested values (map entries, subtype payloads, reward objects) are bracketed by
 * StartSubItem/EndSubItem and delegate to the overload of Write or Read for their type.
 * BroadCastObject carries its subtypes as extra high-numbered fields, and Read upgrades the object
 * to the subtype when one appears.
 */
using SytaVia;
using M2Share;
using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Fills a QuestMissionData from fields 1 to 4, reusing the instance passed in if it is not
    /// null. Fields absent from the stream keep whatever value the instance already had, so passing
    /// an existing object merges the incoming fields into it.
    /// </summary>
    private static QuestMissionData Read(QuestMissionData instance, ProtoReader reader)
    {
        int tag;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; fields may arrive in any order, and a repeated tag simply overwrites the earlier
        // value.
        while ((tag = reader.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                {
                    // The object is created lazily inside each case rather than once up front, so
                    // an instance supplied by the caller is never replaced; NoteObject registers
                    // the new object with the reader before any of its fields are set.
                    if (instance == null)
                    {
                        QuestMissionData questMissionData;
                        questMissionData = new QuestMissionData();
                        ProtoReader.NoteObject(questMissionData, reader);
                        instance = questMissionData;
                    }
                    // Field 1 is a varint boolean; on the wire its header byte is (1 << 3) | 0 =
                    // 0x08, followed by 0x01 for true.
                    bool complete = reader.ReadBoolean();
                    instance.Complete = complete;
                    break;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        QuestMissionData questMissionData1;
                        questMissionData1 = new QuestMissionData();
                        ProtoReader.NoteObject(questMissionData1, reader);
                        instance = questMissionData1;
                    }
                    int id = reader.ReadInt32();
                    instance.Id = id;
                    break;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        QuestMissionData questMissionData2;
                        questMissionData2 = new QuestMissionData();
                        ProtoReader.NoteObject(questMissionData2, reader);
                        instance = questMissionData2;
                    }
                    int objectiveId = reader.ReadInt32();
                    instance.ObjectiveId = objectiveId;
                    break;
                }
                case 4:
                {
                    if (instance == null)
                    {
                        QuestMissionData questMissionData3;
                        questMissionData3 = new QuestMissionData();
                        ProtoReader.NoteObject(questMissionData3, reader);
                        instance = questMissionData3;
                    }
                    bool receiveReward = reader.ReadBoolean();
                    instance.ReceiveReward = receiveReward;
                    break;
                }
                // Unknown field numbers are consumed with SkipField instead of failing, so a
                // message carrying extra fields still parses; the instance is still created so
                // that even a message made only of unknown fields yields an object.
                default:
                {
                    if (instance == null)
                    {
                        QuestMissionData questMissionData4;
                        questMissionData4 = new QuestMissionData();
                        ProtoReader.NoteObject(questMissionData4, reader);
                        instance = questMissionData4;
                    }
                    reader.SkipField();
                    break;
                }
            }
        }
        // Reached when the stream held no field headers at all, for example a zero-length
        // sub-item; the caller then gets a default QuestMissionData rather than null.
        if (instance == null)
        {
            QuestMissionData questMissionData5;
            questMissionData5 = new QuestMissionData();
            ProtoReader.NoteObject(questMissionData5, reader);
            instance = questMissionData5;
        }
        return instance;
    }

    /// <summary>
    /// Writes QuestAccumulateData as up to three varint fields. A field whose value is 0 is left
    /// out entirely, which the matching Read reproduces because an absent field leaves the property
    /// at its default of 0.
    /// </summary>
    private static void Write(QuestAccumulateData instance, ProtoWriter writer)
    {
        // Only the exact type is accepted; an instance of a derived class throws here instead of
        // silently losing the derived fields.
        if (instance.GetType() != typeof(QuestAccumulateData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(QuestAccumulateData), instance.GetType());
        }
        int id = instance.Id;
        // Zero is omitted, so an object with Id = 0, LastReceivedCount = 0 and ObjectiveCount = 0
        // serialises to zero bytes. A negative int is still written, as a ten-byte varint under
        // the standard int32 encoding.
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(id, writer);
        }
        int lastReceivedCount = instance.LastReceivedCount;
        if (lastReceivedCount != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(lastReceivedCount, writer);
        }
        int objectiveCount = instance.ObjectiveCount;
        if (objectiveCount != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(objectiveCount, writer);
        }
    }

    /// <summary>
    /// Reverse of the Write above: tags 1, 2 and 3 map to Id, LastReceivedCount and ObjectiveCount,
    /// anything else is skipped, and a message with no fields produces a new zero-valued object.
    /// </summary>
    private static QuestAccumulateData Read(QuestAccumulateData instance, ProtoReader reader)
    {
        int tag;
        while ((tag = reader.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        QuestAccumulateData questAccumulateData;
                        questAccumulateData = new QuestAccumulateData();
                        ProtoReader.NoteObject(questAccumulateData, reader);
                        instance = questAccumulateData;
                    }
                    int id = reader.ReadInt32();
                    instance.Id = id;
                    break;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        QuestAccumulateData questAccumulateData1;
                        questAccumulateData1 = new QuestAccumulateData();
                        ProtoReader.NoteObject(questAccumulateData1, reader);
                        instance = questAccumulateData1;
                    }
                    int lastReceivedCount = reader.ReadInt32();
                    instance.LastReceivedCount = lastReceivedCount;
                    break;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        QuestAccumulateData questAccumulateData2;
                        questAccumulateData2 = new QuestAccumulateData();
                        ProtoReader.NoteObject(questAccumulateData2, reader);
                        instance = questAccumulateData2;
                    }
                    int objectiveCount = reader.ReadInt32();
                    instance.ObjectiveCount = objectiveCount;
                    break;
                }
                default:
                {
                    if (instance == null)
                    {
                        QuestAccumulateData questAccumulateData3;
                        questAccumulateData3 = new QuestAccumulateData();
                        ProtoReader.NoteObject(questAccumulateData3, reader);
                        instance = questAccumulateData3;
                    }
                    reader.SkipField();
                    break;
                }
            }
        }
        if (instance == null)
        {
            QuestAccumulateData questAccumulateData4;
            questAccumulateData4 = new QuestAccumulateData();
            ProtoReader.NoteObject(questAccumulateData4, reader);
            instance = questAccumulateData4;
        }
        return instance;
    }

    /// <summary>
    /// Writes an AchievementGroupData: the Group enum as its integer value, and the ResetTime using
    /// protobuf-net's BclHelpers DateTime format nested under field 2.
    /// </summary>
    private static void Write(AchievementGroupData instance, ProtoWriter writer)
    {
        if (instance.GetType() != typeof(AchievementGroupData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(AchievementGroupData), instance.GetType());
        }
        QuestSubType group = instance.Group;
        // QuestSubType.NONE is treated as the default and not written; any other member is sent as
        // its underlying int.
        if (group != QuestSubType.NONE)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)group, writer);
        }
        // Unlike the numeric fields, ResetTime has no default check, so field 2 is always present
        // even when it holds DateTime's default value.
        DateTime resetTime = instance.ResetTime;
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        BclHelpers.WriteDateTime(resetTime, writer);
    }

    /// <summary>
    /// Rebuilds an AchievementGroupData from field 1 (Group) and field 2 (ResetTime); other tags
    /// are skipped.
    /// </summary>
    private static AchievementGroupData Read(AchievementGroupData instance, ProtoReader reader)
    {
        int tag;
        while ((tag = reader.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        AchievementGroupData achievementGroupDatum;
                        achievementGroupDatum = new AchievementGroupData();
                        ProtoReader.NoteObject(achievementGroupDatum, reader);
                        instance = achievementGroupDatum;
                    }
                    // The integer is cast straight to the enum with no range check, so a number
                    // with no matching QuestSubType member is stored as-is.
                    QuestSubType group = (QuestSubType)reader.ReadInt32();
                    instance.Group = group;
                    break;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        AchievementGroupData achievementGroupDatum1;
                        achievementGroupDatum1 = new AchievementGroupData();
                        ProtoReader.NoteObject(achievementGroupDatum1, reader);
                        instance = achievementGroupDatum1;
                    }
                    // BclHelpers.ReadDateTime consumes the nested block written by
                    // BclHelpers.WriteDateTime in the Write above, so both sides must keep using
                    // the same helper.
                    DateTime resetTime = BclHelpers.ReadDateTime(reader);
                    instance.ResetTime = resetTime;
                    break;
                }
                default:
                {
                    if (instance == null)
                    {
                        AchievementGroupData achievementGroupDatum2;
                        achievementGroupDatum2 = new AchievementGroupData();
                        ProtoReader.NoteObject(achievementGroupDatum2, reader);
                        instance = achievementGroupDatum2;
                    }
                    reader.SkipField();
                    break;
                }
            }
        }
        if (instance == null)
        {
            AchievementGroupData achievementGroupDatum3;
            achievementGroupDatum3 = new AchievementGroupData();
            ProtoReader.NoteObject(achievementGroupDatum3, reader);
            instance = achievementGroupDatum3;
        }
        return instance;
    }

    /// <summary>
    /// Writes the four options of a CheckCharacterOption. The three booleans are written only when
    /// true, and the space rule only when it is not CheckValidSpaceType.ALLOW.
    /// </summary>
    private static void Write(CheckCharacterOption instance, ProtoWriter writer)
    {
        if (instance.GetType() != typeof(CheckCharacterOption))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CheckCharacterOption), instance.GetType());
        }
        bool allowConsonant = instance.AllowConsonant;
        // False is the default and is omitted, so an option object with every flag off and ALLOW
        // as the space rule produces an empty message.
        if (allowConsonant)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(allowConsonant, writer);
        }
        bool allowLineBreak = instance.AllowLineBreak;
        if (allowLineBreak)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(allowLineBreak, writer);
        }
        bool allowSpecialLetter = instance.AllowSpecialLetter;
        if (allowSpecialLetter)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(allowSpecialLetter, writer);
        }
        CheckValidSpaceType checkValidSpaceType = instance.CheckValidSpaceType;
        // ALLOW is the value treated as the default here; changing which enum member is skipped
        // would change what an absent field 4 means to the Read below.
        if (checkValidSpaceType != CheckValidSpaceType.ALLOW)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)checkValidSpaceType, writer);
        }
    }

    /// <summary>
    /// Reads CheckCharacterOption fields 1 to 4 into a new or supplied instance. Flags missing from
    /// the stream keep their current value, which is false on a freshly created object.
    /// </summary>
    private static CheckCharacterOption Read(CheckCharacterOption instance, ProtoReader reader)
    {
        int tag;
        while ((tag = reader.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        CheckCharacterOption checkCharacterOption;
                        checkCharacterOption = new CheckCharacterOption();
                        ProtoReader.NoteObject(checkCharacterOption, reader);
                        instance = checkCharacterOption;
                    }
                    bool allowConsonant = reader.ReadBoolean();
                    instance.AllowConsonant = allowConsonant;
                    break;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        CheckCharacterOption checkCharacterOption1;
                        checkCharacterOption1 = new CheckCharacterOption();
                        ProtoReader.NoteObject(checkCharacterOption1, reader);
                        instance = checkCharacterOption1;
                    }
                    bool allowLineBreak = reader.ReadBoolean();
                    instance.AllowLineBreak = allowLineBreak;
                    break;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        CheckCharacterOption checkCharacterOption2;
                        checkCharacterOption2 = new CheckCharacterOption();
                        ProtoReader.NoteObject(checkCharacterOption2, reader);
                        instance = checkCharacterOption2;
                    }
                    bool allowSpecialLetter = reader.ReadBoolean();
                    instance.AllowSpecialLetter = allowSpecialLetter;
                    break;
                }
                case 4:
                {
                    if (instance == null)
                    {
                        CheckCharacterOption checkCharacterOption3;
                        checkCharacterOption3 = new CheckCharacterOption();
                        ProtoReader.NoteObject(checkCharacterOption3, reader);
                        instance = checkCharacterOption3;
                    }
                    // As with the other enums, the int is cast without validation.
                    CheckValidSpaceType checkValidSpaceType = (CheckValidSpaceType)reader.ReadInt32();
                    instance.CheckValidSpaceType = checkValidSpaceType;
                    break;
                }
                default:
                {
                    if (instance == null)
                    {
                        CheckCharacterOption checkCharacterOption4;
                        checkCharacterOption4 = new CheckCharacterOption();
                        ProtoReader.NoteObject(checkCharacterOption4, reader);
                        instance = checkCharacterOption4;
                    }
                    reader.SkipField();
                    break;
                }
            }
        }
        if (instance == null)
        {
            CheckCharacterOption checkCharacterOption5;
            checkCharacterOption5 = new CheckCharacterOption();
            ProtoReader.NoteObject(checkCharacterOption5, reader);
            instance = checkCharacterOption5;
        }
        return instance;
    }

    /// <summary>
    /// Writes an AnnouncementMessageData with seven fields. The text is field 1, each map entry is
    /// a separate field 2 sub-message, EndTime is always written as field 3, and Interval, Key,
    /// Kind and StringId are varints written only when not at their defaults.
    /// </summary>
    private static void Write(AnnouncementMessageData instance, ProtoWriter writer)
    {
        if (instance.GetType() != typeof(AnnouncementMessageData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(AnnouncementMessageData), instance.GetType());
        }
        // A null CustomMessage is omitted, but an empty string is not null and is still written as
        // field 1 with length 0.
        string customMessage = instance.CustomMessage;
        if (customMessage != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(customMessage, writer);
        }
        // A null map writes nothing; an empty map also writes nothing because the loop has no
        // entries, so the reader cannot tell the two apart.
        System.Collections.Generic.Dictionary<string, string> dynamicParamsMap = instance.DynamicParamsMap;
        if (dynamicParamsMap != null)
        {
            // Each dictionary entry becomes its own field 2 record in enumeration order, which is
            // the repeated-message layout protobuf uses for maps.
            using (System.Collections.Generic.Dictionary<string, string>.Enumerator enumerator = dynamicParamsMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    System.Collections.Generic.KeyValuePair<string, string> keyValuePair = enumerator.Current;
                    // The entry's key and value are written by the KeyValuePair overload of Write
                    // inside a length-prefixed sub-item; passing null to StartSubItem means no
                    // object is associated with that block.
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken subItemToken = ProtoWriter.StartSubItem(null, writer);
                    CGPacketSerializer.Write(keyValuePair, writer);
                    ProtoWriter.EndSubItem(subItemToken, writer);
                }
            }
        }
        // EndTime is written unconditionally, so every serialised announcement carries field 3
        // even when EndTime holds its default value.
        DateTime endTime = instance.EndTime;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        BclHelpers.WriteDateTime(endTime, writer);
        int interval = instance.Interval;
        if (interval != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(interval, writer);
        }
        // Key is a 64-bit varint; 0 is skipped, and a negative Key costs ten bytes on the wire.
        long key = instance.Key;
        if (key != (long)0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt64(key, writer);
        }
        AnnoucementMessageKind kind = instance.Kind;
        // CHAT is the Kind treated as default and is not sent, so a reader that sees no field 6
        // leaves Kind at its default value.
        if (kind != AnnoucementMessageKind.CHAT)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)kind, writer);
        }
        int stringId = instance.StringId;
        if (stringId != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(stringId, writer);
        }
    }

    /// <summary>
    /// Reads an AnnouncementMessageData. Scalar fields overwrite the current value, while field 2
    /// entries are added into the existing DynamicParamsMap, or into a new one when the instance
    /// has none.
    /// </summary>
    private static AnnouncementMessageData Read(AnnouncementMessageData instance, ProtoReader reader)
    {
        int tag;
        while ((tag = reader.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        AnnouncementMessageData announcementMessageDatum;
                        announcementMessageDatum = new AnnouncementMessageData();
                        ProtoReader.NoteObject(announcementMessageDatum, reader);
                        instance = announcementMessageDatum;
                    }
                    // The property is assigned only when a string actually comes back, so a
                    // non-null result always replaces any earlier CustomMessage.
                    string str = reader.ReadString();
                    if (str != null)
                    {
                        instance.CustomMessage = str;
                    }
                    break;
                }
                // Map entries: the current map is remembered so that entries are added in place
                // when a map already exists, and a new map is built only when the property is
                // null.
                case 2:
                {
                    if (instance == null)
                    {
                        AnnouncementMessageData announcementMessageDatum1;
                        announcementMessageDatum1 = new AnnouncementMessageData();
                        ProtoReader.NoteObject(announcementMessageDatum1, reader);
                        instance = announcementMessageDatum1;
                    }
                    System.Collections.Generic.Dictionary<string, string> dynamicParamsMap = instance.DynamicParamsMap;
                    System.Collections.Generic.Dictionary<string, string> originalMap = dynamicParamsMap;
                    if (dynamicParamsMap == null)
                    {
                        dynamicParamsMap = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    // The field number is captured so the loop below can keep reading entries
                    // while the next header is again field 2. For example, three consecutive
                    // entries are consumed in one pass through this case.
                    int fieldNumber = reader.FieldNumber;
                    // Each iteration reads one length-prefixed entry through the KeyValuePair
                    // overload of Read and adds it with ICollection.Add. Dictionary's Add throws
                    // on a key that is already present, so a stream repeating a key fails here
                    // instead of overwriting.
                    do
                    {
                        System.Collections.Generic.Dictionary<string, string> targetMap = dynamicParamsMap;
                        System.Collections.Generic.KeyValuePair<string, string> keyValuePair = new System.Collections.Generic.KeyValuePair<string, string>();
                        System.Collections.Generic.KeyValuePair<string, string> emptyPair = keyValuePair;
                        SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                        System.Collections.Generic.KeyValuePair<string, string> readPair = CGPacketSerializer.Read(emptyPair, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, string>>)targetMap).Add(readPair);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // If entries were added into the caller's existing map, it was mutated in
                    // place and the setter is skipped; only a newly created map is assigned. For
                    // example, a null map plus entries for keys "a" and "b" ends with a new
                    // two-entry dictionary on the instance.
                    System.Collections.Generic.Dictionary<string, string> previousMap = originalMap;
                    dynamicParamsMap = (object.ReferenceEquals(previousMap, dynamicParamsMap) ? null : dynamicParamsMap);
                    if (dynamicParamsMap != null)
                    {
                        instance.DynamicParamsMap = dynamicParamsMap;
                    }
                    break;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        AnnouncementMessageData announcementMessageDatum2;
                        announcementMessageDatum2 = new AnnouncementMessageData();
                        ProtoReader.NoteObject(announcementMessageDatum2, reader);
                        instance = announcementMessageDatum2;
                    }
                    // EndTime uses the same BclHelpers DateTime encoding the writer used for field
                    // 3.
                    DateTime endTime = BclHelpers.ReadDateTime(reader);
                    instance.EndTime = endTime;
                    break;
                }
                case 4:
                {
                    if (instance == null)
                    {
                        AnnouncementMessageData announcementMessageDatum3;
                        announcementMessageDatum3 = new AnnouncementMessageData();
                        ProtoReader.NoteObject(announcementMessageDatum3, reader);
                        instance = announcementMessageDatum3;
                    }
                    int num = reader.ReadInt32();
                    instance.Interval = num;
                    break;
                }
                case 5:
                {
                    if (instance == null)
                    {
                        AnnouncementMessageData announcementMessageDatum4;
                        announcementMessageDatum4 = new AnnouncementMessageData();
                        ProtoReader.NoteObject(announcementMessageDatum4, reader);
                        instance = announcementMessageDatum4;
                    }
                    long key = reader.ReadInt64();
                    instance.Key = key;
                    break;
                }
                case 6:
                {
                    if (instance == null)
                    {
                        AnnouncementMessageData announcementMessageDatum5;
                        announcementMessageDatum5 = new AnnouncementMessageData();
                        ProtoReader.NoteObject(announcementMessageDatum5, reader);
                        instance = announcementMessageDatum5;
                    }
                    // Kind is cast from the raw int without checking it against
                    // AnnoucementMessageKind's members.
                    AnnoucementMessageKind annoucementMessageKind = (AnnoucementMessageKind)reader.ReadInt32();
                    instance.Kind = annoucementMessageKind;
                    break;
                }
                case 7:
                {
                    if (instance == null)
                    {
                        AnnouncementMessageData announcementMessageDatum6;
                        announcementMessageDatum6 = new AnnouncementMessageData();
                        ProtoReader.NoteObject(announcementMessageDatum6, reader);
                        instance = announcementMessageDatum6;
                    }
                    int stringId = reader.ReadInt32();
                    instance.StringId = stringId;
                    break;
                }
                default:
                {
                    if (instance == null)
                    {
                        AnnouncementMessageData announcementMessageDatum7;
                        announcementMessageDatum7 = new AnnouncementMessageData();
                        ProtoReader.NoteObject(announcementMessageDatum7, reader);
                        instance = announcementMessageDatum7;
                    }
                    reader.SkipField();
                    break;
                }
            }
        }
        if (instance == null)
        {
            AnnouncementMessageData announcementMessageDatum8;
            announcementMessageDatum8 = new AnnouncementMessageData();
            ProtoReader.NoteObject(announcementMessageDatum8, reader);
            instance = announcementMessageDatum8;
        }
        return instance;
    }

    /// <summary>
    /// Writes a BroadCastObject or one of its subtypes. The subtype's own fields go first, as a
    /// nested message under the field number reserved for that subtype (542, 545, 546, 547, 1129,
    /// 1336 or 1368). The base Type field follows at the outer level as field 1.
    /// </summary>
    private static void Write(BroadCastObject instance, ProtoWriter writer)
    {
        // Tests run in this order and the first match wins, so a class derived from one of these
        // subtypes would take that branch. Each branch then delegates to the subtype's own
        // exact-type Write.
        if (instance is BroadCastRewardObject)
        {
            // Subtype field numbers use the length-delimited wire type; field 542's header is (542
            // << 3) | 2 = 4338, which as a varint is the two bytes 0xF2 0x21.
            ProtoWriter.WriteFieldHeader(542, WireType.String, writer);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(null, writer);
            CGPacketSerializer.Write((BroadCastRewardObject)instance, writer);
            ProtoWriter.EndSubItem(subItemToken, writer);
        }
        else if (instance is BroadCastVoice)
        {
            ProtoWriter.WriteFieldHeader(545, WireType.String, writer);
            SubItemToken subItemToken1 = ProtoWriter.StartSubItem(null, writer);
            CGPacketSerializer.Write((BroadCastVoice)instance, writer);
            ProtoWriter.EndSubItem(subItemToken1, writer);
        }
        else if (instance is BroadCastShareItem)
        {
            ProtoWriter.WriteFieldHeader(546, WireType.String, writer);
            SubItemToken subItemToken2 = ProtoWriter.StartSubItem(null, writer);
            CGPacketSerializer.Write((BroadCastShareItem)instance, writer);
            ProtoWriter.EndSubItem(subItemToken2, writer);
        }
        else if (instance is BroadCastGuildPromotion)
        {
            ProtoWriter.WriteFieldHeader(547, WireType.String, writer);
            SubItemToken subItemToken3 = ProtoWriter.StartSubItem(null, writer);
            CGPacketSerializer.Write((BroadCastGuildPromotion)instance, writer);
            ProtoWriter.EndSubItem(subItemToken3, writer);
        }
        else if (instance is BroadCastMatchInvite)
        {
            ProtoWriter.WriteFieldHeader(1129, WireType.String, writer);
            SubItemToken subItemToken4 = ProtoWriter.StartSubItem(null, writer);
            CGPacketSerializer.Write((BroadCastMatchInvite)instance, writer);
            ProtoWriter.EndSubItem(subItemToken4, writer);
        }
        else if (instance is BroadCastProudRank)
        {
            ProtoWriter.WriteFieldHeader(1336, WireType.String, writer);
            SubItemToken subItemToken5 = ProtoWriter.StartSubItem(null, writer);
            CGPacketSerializer.Write((BroadCastProudRank)instance, writer);
            ProtoWriter.EndSubItem(subItemToken5, writer);
        }
        else if (instance is BroadCastLandEvent)
        {
            ProtoWriter.WriteFieldHeader(1368, WireType.String, writer);
            SubItemToken subItemToken6 = ProtoWriter.StartSubItem(null, writer);
            CGPacketSerializer.Write((BroadCastLandEvent)instance, writer);
            ProtoWriter.EndSubItem(subItemToken6, writer);
        }
        else if (instance.GetType() != typeof(BroadCastObject))
        {
            // Reached only when none of the known subtypes matched: a plain BroadCastObject
            // passes, while any other derived type throws before anything else is written.
            TypeModel.ThrowUnexpectedSubtype(typeof(BroadCastObject), instance.GetType());
        }
        // The Type field belongs to the base class and is written for every subtype, after its
        // nested block; REWARD_OBJECT is the default and is left out.
        BroadCastObjectType type = instance.Type;
        if (type != BroadCastObjectType.REWARD_OBJECT)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)type, writer);
        }
    }

    /// <summary>
    /// Reads a BroadCastObject whose concrete class is decided by which subtype field appears.
    /// Field 1 sets Type on whatever object exists at that moment. Each subtype field reads its
    /// nested message into an instance of that subtype. Unknown tags are skipped, and a message
    /// with no subtype field yields a plain BroadCastObject.
    /// </summary>
    private static BroadCastObject Read(BroadCastObject instance, ProtoReader reader)
    {
        int tag;
        while ((tag = reader.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                // Field 1 may arrive before or after a subtype field. If it comes first, a plain
                // BroadCastObject is created here and later upgraded by the subtype case; if it
                // comes after, Type is set on the subtype object already built.
                case 1:
                {
                    if (instance == null)
                    {
                        BroadCastObject broadCastObject;
                        broadCastObject = new BroadCastObject();
                        ProtoReader.NoteObject(broadCastObject, reader);
                        instance = broadCastObject;
                    }
                    BroadCastObjectType type = (BroadCastObjectType)reader.ReadInt32();
                    instance.Type = type;
                    break;
                }
                // Subtype payload for BroadCastRewardObject, nested as a length-delimited
                // sub-item.
                case 542:
                {
                    // When an object of another class already exists, such as a plain
                    // BroadCastObject created for field 1, it must become a BroadCastRewardObject.
                    // ProtoReader.Merge carries the values read so far onto the new subtype
                    // object, which then replaces the instance. A null instance skips this, and
                    // the subtype Read creates the object.
                    if (instance != null && instance as BroadCastRewardObject == null)
                    {
                        BroadCastRewardObject broadCastRewardObject;
                        broadCastRewardObject = new BroadCastRewardObject();
                        ProtoReader.NoteObject(broadCastRewardObject, reader);
                        instance = (BroadCastObject)ProtoReader.Merge(reader, instance, broadCastRewardObject);
                    }
                    // The nested block must be opened before and closed after the subtype Read, so
                    // that its field loop ends at the sub-item boundary instead of consuming the
                    // rest of the outer message.
                    SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                    // The cast is valid at this point because the instance is either null or
                    // already a BroadCastRewardObject. The subtype Read returns the object it
                    // filled, which becomes the result of this method.
                    instance = CGPacketSerializer.Read((BroadCastRewardObject)instance, reader);
                    ProtoReader.EndSubItem(subItemToken, reader);
                    break;
                }
                case 545:
                {
                    if (instance != null && instance as BroadCastVoice == null)
                    {
                        BroadCastVoice broadCastVoice;
                        broadCastVoice = new BroadCastVoice();
                        ProtoReader.NoteObject(broadCastVoice, reader);
                        instance = (BroadCastObject)ProtoReader.Merge(reader, instance, broadCastVoice);
                    }
                    SubItemToken subItemToken1 = ProtoReader.StartSubItem(reader);
                    instance = CGPacketSerializer.Read((BroadCastVoice)instance, reader);
                    ProtoReader.EndSubItem(subItemToken1, reader);
                    break;
                }
                case 546:
                {
                    if (instance != null && instance as BroadCastShareItem == null)
                    {
                        BroadCastShareItem broadCastShareItem;
                        broadCastShareItem = new BroadCastShareItem();
                        ProtoReader.NoteObject(broadCastShareItem, reader);
                        instance = (BroadCastObject)ProtoReader.Merge(reader, instance, broadCastShareItem);
                    }
                    SubItemToken subItemToken2 = ProtoReader.StartSubItem(reader);
                    instance = CGPacketSerializer.Read((BroadCastShareItem)instance, reader);
                    ProtoReader.EndSubItem(subItemToken2, reader);
                    break;
                }
                case 547:
                {
                    if (instance != null && instance as BroadCastGuildPromotion == null)
                    {
                        BroadCastGuildPromotion broadCastGuildPromotion;
                        broadCastGuildPromotion = new BroadCastGuildPromotion();
                        ProtoReader.NoteObject(broadCastGuildPromotion, reader);
                        instance = (BroadCastObject)ProtoReader.Merge(reader, instance, broadCastGuildPromotion);
                    }
                    SubItemToken subItemToken3 = ProtoReader.StartSubItem(reader);
                    instance = CGPacketSerializer.Read((BroadCastGuildPromotion)instance, reader);
                    ProtoReader.EndSubItem(subItemToken3, reader);
                    break;
                }
                case 1129:
                {
                    if (instance != null && instance as BroadCastMatchInvite == null)
                    {
                        BroadCastMatchInvite broadCastMatchInvite;
                        broadCastMatchInvite = new BroadCastMatchInvite();
                        ProtoReader.NoteObject(broadCastMatchInvite, reader);
                        instance = (BroadCastObject)ProtoReader.Merge(reader, instance, broadCastMatchInvite);
                    }
                    SubItemToken subItemToken4 = ProtoReader.StartSubItem(reader);
                    instance = CGPacketSerializer.Read((BroadCastMatchInvite)instance, reader);
                    ProtoReader.EndSubItem(subItemToken4, reader);
                    break;
                }
                case 1336:
                {
                    if (instance != null && instance as BroadCastProudRank == null)
                    {
                        BroadCastProudRank broadCastProudRank;
                        broadCastProudRank = new BroadCastProudRank();
                        ProtoReader.NoteObject(broadCastProudRank, reader);
                        instance = (BroadCastObject)ProtoReader.Merge(reader, instance, broadCastProudRank);
                    }
                    SubItemToken subItemToken5 = ProtoReader.StartSubItem(reader);
                    instance = CGPacketSerializer.Read((BroadCastProudRank)instance, reader);
                    ProtoReader.EndSubItem(subItemToken5, reader);
                    break;
                }
                case 1368:
                {
                    if (instance != null && instance as BroadCastLandEvent == null)
                    {
                        BroadCastLandEvent broadCastLandEvent;
                        broadCastLandEvent = new BroadCastLandEvent();
                        ProtoReader.NoteObject(broadCastLandEvent, reader);
                        instance = (BroadCastObject)ProtoReader.Merge(reader, instance, broadCastLandEvent);
                    }
                    SubItemToken subItemToken6 = ProtoReader.StartSubItem(reader);
                    instance = CGPacketSerializer.Read((BroadCastLandEvent)instance, reader);
                    ProtoReader.EndSubItem(subItemToken6, reader);
                    break;
                }
                // Unknown tags, including numbers for subtypes not listed here, are skipped; a
                // base object is still created so the result is never null.
                default:
                {
                    if (instance == null)
                    {
                        BroadCastObject broadCastObject1;
                        broadCastObject1 = new BroadCastObject();
                        ProtoReader.NoteObject(broadCastObject1, reader);
                        instance = broadCastObject1;
                    }
                    reader.SkipField();
                    break;
                }
            }
        }
        // No fields at all, or only tags that were skipped before any object existed, gives a
        // default BroadCastObject.
        if (instance == null)
        {
            BroadCastObject broadCastObject2;
            broadCastObject2 = new BroadCastObject();
            ProtoReader.NoteObject(broadCastObject2, reader);
            instance = broadCastObject2;
        }
        return instance;
    }

    /// <summary>
    /// Writes the fields declared by BroadCastRewardObject itself; the base Type field is written
    /// by the BroadCastObject Write that wraps this call.
    /// </summary>
    private static void Write(BroadCastRewardObject instance, ProtoWriter writer)
    {
        if (instance.GetType() != typeof(BroadCastRewardObject))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(BroadCastRewardObject), instance.GetType());
        }
        // The two short fields are written as varints and omitted when zero.
        short acquirementIndex = instance.AcquirementIndex;
        if (acquirementIndex != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt16(acquirementIndex, writer);
        }
        short baseGrade = instance.BaseGrade;
        if (baseGrade != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt16(baseGrade, writer);
        }
        // A non-null RewardObject is written as a length-delimited sub-message under field 3
        // through the RewardObject overload of Write; a null one is simply left out.
        RewardObject rewardObject = instance.RewardObject;
        if (rewardObject != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(rewardObject, writer);
            CGPacketSerializer.Write(rewardObject, writer);
            ProtoWriter.EndSubItem(subItemToken, writer);
        }
    }

    /// <summary>
    /// Reads BroadCastRewardObject's own fields from inside the sub-item opened by the
    /// BroadCastObject Read, so the loop ends at the end of that nested block.
    /// </summary>
    private static BroadCastRewardObject Read(BroadCastRewardObject instance, ProtoReader reader)
    {
        int tag;
        while ((tag = reader.ReadFieldHeader()) > 0)
        {
            switch (tag)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        BroadCastRewardObject broadCastRewardObject;
                        broadCastRewardObject = new BroadCastRewardObject();
                        ProtoReader.NoteObject(broadCastRewardObject, reader);
                        instance = broadCastRewardObject;
                    }
                    short acquirementIndex = reader.ReadInt16();
                    instance.AcquirementIndex = acquirementIndex;
                    break;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        BroadCastRewardObject broadCastRewardObject1;
                        broadCastRewardObject1 = new BroadCastRewardObject();
                        ProtoReader.NoteObject(broadCastRewardObject1, reader);
                        instance = broadCastRewardObject1;
                    }
                    short baseGrade = reader.ReadInt16();
                    instance.BaseGrade = baseGrade;
                    break;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        BroadCastRewardObject broadCastRewardObject2;
                        broadCastRewardObject2 = new BroadCastRewardObject();
                        ProtoReader.NoteObject(broadCastRewardObject2, reader);
                        instance = broadCastRewardObject2;
                    }
                    // The existing RewardObject is handed to the nested Read as the instance to
                    // fill, so a second field 3 in the same message is read into the same object
                    // rather than into a fresh one.
                    SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                    RewardObject rewardObject = CGPacketSerializer.Read(instance.RewardObject, reader);
                    ProtoReader.EndSubItem(subItemToken, reader);
                    RewardObject rewardObject1 = rewardObject;
                    // The result is assigned back only when it is non-null, so a nested Read that
                    // returns null leaves any previous RewardObject in place.
                    if (rewardObject1 != null)
                    {
                        instance.RewardObject = rewardObject1;
                    }
                    break;
                }
                default:
                {
                    if (instance == null)
                    {
                        BroadCastRewardObject broadCastRewardObject3;
                        broadCastRewardObject3 = new BroadCastRewardObject();
                        ProtoReader.NoteObject(broadCastRewardObject3, reader);
                        instance = broadCastRewardObject3;
                    }
                    reader.SkipField();
                    break;
                }
            }
        }
        // An empty sub-item, for example a reward broadcast whose fields were all at their
        // defaults, still yields a new BroadCastRewardObject.
        if (instance == null)
        {
            BroadCastRewardObject broadCastRewardObject4;
            broadCastRewardObject4 = new BroadCastRewardObject();
            ProtoReader.NoteObject(broadCastRewardObject4, reader);
            instance = broadCastRewardObject4;
        }
        return instance;
    }
}
