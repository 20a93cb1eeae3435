/*
 * Converts several SytaVia message types to and from protocol-buffer bytes through protobuf-net's
 * ProtoWriter and ProtoReader, as static Write and Read overloads on the partial
 * CGPacketSerializer type model. Each Write rejects subclasses, then emits every non-zero scalar
 * and every item of each non-null collection in ascending field-number order. Child messages are
 * nested as length-prefixed sub-items that recurse into the matching overload. Each Read loops
 * over field headers until the current message ends, creating its target on first use, filling
 * known fields and skipping unknown ones. StartSubItem and EndSubItem calls must stay paired
 * around every nested read or write.
 */
#pragma warning disable CS1591, CS0612, CS3021

using ProtoBuf;
using ProtoBuf.Meta;
using System;
            using System.Collections.Generic;
            
public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills a PartyPlayRoomDataInfo from the reader, or builds a new one when instance is null,
    /// and returns it. Fields that never appear in the input keep whatever value the object already
    /// had, so passing an existing instance merges the input into it rather than replacing it.
    /// </summary>
    private static SytaVia.PartyPlayRoomDataInfo Read(SytaVia.PartyPlayRoomDataInfo instance, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; a positive value is the field number of the next field.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The object is created lazily inside every case so that it exists before any
                    // property is set, and NoteObject registers it with the reader for
                    // protobuf-net's object tracking as soon as it is created.
                    if (instance == null)
                    {
                        instance = new SytaVia.PartyPlayRoomDataInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // Fields 1, 2, 5 and 6 are plain varints; if a field number repeats in the
                    // input, the last value read wins.
                    instance.MasterId = source.ReadInt64();
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new SytaVia.PartyPlayRoomDataInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.MatchingRoomId = source.ReadInt64();
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new SytaVia.PartyPlayRoomDataInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // Field 3 is a repeated message stored as an array, so new items are gathered
                    // in a list first and then appended after any elements the array already
                    // holds.
                    var oldArr = instance.PartyRoomData;
                    var allSubItems = new List<SytaVia.PartyRoomData>();
                    // The current field number is captured so that the loop below keeps consuming
                    // headers only while the same repeated field continues without interruption.
                    int fieldNumber = source.FieldNumber;
                    // Each element is its own length-prefixed sub-message: StartSubItem limits
                    // reading to that element, Read with a null instance builds a fresh
                    // PartyRoomData, and EndSubItem moves past the element's end.
                    // TryReadFieldHeader consumes the next header only if it has the same field
                    // number, so a run of consecutive entries is read in one pass.
                    do
                    {
                        SubItemToken subToken = ProtoReader.StartSubItem(source);
                        var newValue = Read((SytaVia.PartyRoomData)null, source);
                        ProtoReader.EndSubItem(subToken, source);
                        allSubItems.Add(newValue);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    // A null existing array counts as length 0, so the first run of field 3 starts
                    // a fresh array.
                    var oldArrLen = oldArr?.Length ?? 0;
                    SytaVia.PartyRoomData[] newArr;
                    // Example: an existing array of 2 items and a run of 3 new entries give an
                    // array of length 5, with the old items at indexes 0 to 1 and the new ones at
                    // 2 to 4. If field 3 shows up again later, separated by other fields, the case
                    // runs again and appends once more.
                    newArr = new SytaVia.PartyRoomData[oldArrLen + allSubItems.Count];
                    if (oldArrLen != 0) oldArr.CopyTo(newArr, 0);
                    allSubItems.CopyTo(newArr, oldArrLen);
                    if (newArr != null)
                    {
                        instance.PartyRoomData = newArr;
                    }
                    break;
                case 4:
                    if (instance == null)
                    {
                        instance = new SytaVia.PartyPlayRoomDataInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // The raw int is cast to the enum without a range check, so a number with no
                    // named member is stored as it is.
                    instance.RealtimeMatchType = (SytaVia.RealtimeMatchType)source.ReadInt32();
                    break;
                case 5:
                    if (instance == null)
                    {
                        instance = new SytaVia.PartyPlayRoomDataInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.StageId = source.ReadInt32();
                    break;
                case 6:
                    if (instance == null)
                    {
                        instance = new SytaVia.PartyPlayRoomDataInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.TempKey = source.ReadInt32();
                    break;
                // Unknown field numbers are skipped by wire type rather than rejected, so input
                // carrying fields this reader does not know still parses; the object is still
                // created first so that even such input yields an instance.
                default:
                    if (instance == null)
                    {
                        instance = new SytaVia.PartyPlayRoomDataInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // Reached when the input held no fields at all: an empty message still yields a new,
        // registered object rather than null.
        if (instance == null)
        {
            instance = new SytaVia.PartyPlayRoomDataInfo();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the fields of a BeforeConfirmItemInfo as numbered varints 1 to 7. instance must be
    /// non-null, because GetType is called on it first.
    /// </summary>
    private static void Write(SytaVia.BeforeConfirmItemInfo instance, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted; a subclass makes ThrowUnexpectedSubtype throw, because
        // this writer knows only the base type's fields and would silently drop the rest.
        var type = instance.GetType();
        if (type != typeof(SytaVia.BeforeConfirmItemInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BeforeConfirmItemInfo), type);
        }
        var __pbn__ItemId = instance.ItemId;
        // A field equal to zero is not written at all. The reader then leaves that property at the
        // value the new object starts with, so zero costs no bytes on the wire.
        if (__pbn__ItemId != default(long))
        {
            // The header carries field number 1 with the Variant wire type, and the value follows
            // as a varint; the reader's case 1 expects this same pairing of number and type.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(__pbn__ItemId, dest);
        }
        var __pbn__PcId = instance.PcId;
        if (__pbn__PcId != default(long))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt64(__pbn__PcId, dest);
        }
        var __pbn__PowerUpStatId = instance.PowerUpStatId;
        if (__pbn__PowerUpStatId != default(int))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(__pbn__PowerUpStatId, dest);
        }
        var __pbn__PowerUpStatIndex = instance.PowerUpStatIndex;
        if (__pbn__PowerUpStatIndex != default(int))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(__pbn__PowerUpStatIndex, dest);
        }
        var __pbn__PowerUpTableId = instance.PowerUpTableId;
        if (__pbn__PowerUpTableId != default(int))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(__pbn__PowerUpTableId, dest);
        }
        var __pbn__Rarity = instance.Rarity;
        if (__pbn__Rarity != default(int))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(__pbn__Rarity, dest);
        }
        var __pbn__SetTableId = instance.SetTableId;
        if (__pbn__SetTableId != default(int))
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(__pbn__SetTableId, dest);
        }
    }

    /// <summary>
    /// Reverses the Write above field for field: numbers 1 and 2 are read as 64-bit values and 3 to
    /// 7 as 32-bit values, matching the widths used when writing.
    /// </summary>
    private static SytaVia.BeforeConfirmItemInfo Read(SytaVia.BeforeConfirmItemInfo instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new SytaVia.BeforeConfirmItemInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.ItemId = source.ReadInt64();
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new SytaVia.BeforeConfirmItemInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.PcId = source.ReadInt64();
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new SytaVia.BeforeConfirmItemInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.PowerUpStatId = source.ReadInt32();
                    break;
                case 4:
                    if (instance == null)
                    {
                        instance = new SytaVia.BeforeConfirmItemInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.PowerUpStatIndex = source.ReadInt32();
                    break;
                case 5:
                    if (instance == null)
                    {
                        instance = new SytaVia.BeforeConfirmItemInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.PowerUpTableId = source.ReadInt32();
                    break;
                case 6:
                    if (instance == null)
                    {
                        instance = new SytaVia.BeforeConfirmItemInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.Rarity = source.ReadInt32();
                    break;
                case 7:
                    if (instance == null)
                    {
                        instance = new SytaVia.BeforeConfirmItemInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.SetTableId = source.ReadInt32();
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new SytaVia.BeforeConfirmItemInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new SytaVia.BeforeConfirmItemInfo();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a BaseCustomizeData, where fields 1 and 3 are 16-bit values and fields 2 and 4 are
    /// 32-bit values, each skipped when zero.
    /// </summary>
    private static void Write(SytaVia.BaseCustomizeData instance, ProtoBuf.ProtoWriter dest)
    {
        var type = instance.GetType();
        if (type != typeof(SytaVia.BaseCustomizeData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BaseCustomizeData), type);
        }
        var __pbn__FaceTableId = instance.FaceTableId;
        if (__pbn__FaceTableId != default(short))
        {
            // WriteInt16 still emits a varint, but the value comes from a short, and the reader
            // reads it back with ReadInt16 into the same property.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt16(__pbn__FaceTableId, dest);
        }
        var __pbn__HairColor = instance.HairColor;
        if (__pbn__HairColor != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(__pbn__HairColor, dest);
        }
        var __pbn__HairTableId = instance.HairTableId;
        if (__pbn__HairTableId != default(short))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt16(__pbn__HairTableId, dest);
        }
        var __pbn__SkinColor = instance.SkinColor;
        if (__pbn__SkinColor != default(int))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(__pbn__SkinColor, dest);
        }
    }

    /// <summary>
    /// Reads a BaseCustomizeData by field number. The 16-bit reads must match the short properties
    /// that Write sends for fields 1 and 3.
    /// </summary>
    private static SytaVia.BaseCustomizeData Read(SytaVia.BaseCustomizeData instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new SytaVia.BaseCustomizeData();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.FaceTableId = source.ReadInt16();
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new SytaVia.BaseCustomizeData();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.HairColor = source.ReadInt32();
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new SytaVia.BaseCustomizeData();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.HairTableId = source.ReadInt16();
                    break;
                case 4:
                    if (instance == null)
                    {
                        instance = new SytaVia.BaseCustomizeData();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.SkinColor = source.ReadInt32();
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new SytaVia.BaseCustomizeData();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new SytaVia.BaseCustomizeData();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a ProudRank as two varints: the rank number in field 1 and the UserRankType enum,
    /// converted to its int value, in field 2.
    /// </summary>
    private static void Write(SytaVia.ProudRank instance, ProtoBuf.ProtoWriter dest)
    {
        var type = instance.GetType();
        if (type != typeof(SytaVia.ProudRank))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.ProudRank), type);
        }
        var __pbn__Rank = instance.Rank;
        if (__pbn__Rank != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(__pbn__Rank, dest);
        }
        var __pbn__Type = instance.Type;
        // The enum is compared as an int, so the enum member whose value is 0 is never written and
        // comes back on read as the object's starting value.
        if ((int)__pbn__Type != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)__pbn__Type, dest);            
        }
    }

    /// <summary>
    /// Reads a ProudRank, converting field 2 back from int to UserRankType.
    /// </summary>
    private static SytaVia.ProudRank Read(SytaVia.ProudRank instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new SytaVia.ProudRank();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.Rank = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new SytaVia.ProudRank();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // No check that the number names a UserRankType member; unknown numbers are
                    // kept as raw enum values.
                    instance.Type = (SytaVia.UserRankType)source.ReadInt32();
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new SytaVia.ProudRank();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new SytaVia.ProudRank();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a ReadAllMailResultInfo: a 32-bit amount in field 1, an ItemCategory enum as an int
    /// in field 2, and a 64-bit id in field 3, each omitted when zero.
    /// </summary>
    private static void Write(SytaVia.ReadAllMailResultInfo instance, ProtoBuf.ProtoWriter dest)
    {
        var type = instance.GetType();
        if (type != typeof(SytaVia.ReadAllMailResultInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.ReadAllMailResultInfo), type);
        }
        var __pbn__Amount = instance.Amount;
        if (__pbn__Amount != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(__pbn__Amount, dest);
        }
        var __pbn__Category = instance.Category;
        if ((int)__pbn__Category != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)__pbn__Category, dest);            
        }
        var __pbn__Id = instance.Id;
        if (__pbn__Id != default(long))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt64(__pbn__Id, dest);
        }
    }

    /// <summary>
    /// Reads a ReadAllMailResultInfo, restoring field 2 as an ItemCategory from its int value and
    /// field 3 as a 64-bit id.
    /// </summary>
    private static SytaVia.ReadAllMailResultInfo Read(SytaVia.ReadAllMailResultInfo instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new SytaVia.ReadAllMailResultInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.Amount = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new SytaVia.ReadAllMailResultInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // As in the other enum fields, the cast keeps any number, named in
                    // ItemCategory or not.
                    instance.Category = (SytaVia.ItemCategory)source.ReadInt32();
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new SytaVia.ReadAllMailResultInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.Id = source.ReadInt64();
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new SytaVia.ReadAllMailResultInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new SytaVia.ReadAllMailResultInfo();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a BattleVerifyInfo with four repeated message fields (1 to 4), two int fields (5 and
    /// 7) and a repeated key field (6). The nested items go through the Write overloads for their
    /// own types.
    /// </summary>
    private static void Write(SytaVia.BattleVerifyInfo instance, ProtoBuf.ProtoWriter dest)
    {
        var type = instance.GetType();
        if (type != typeof(SytaVia.BattleVerifyInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BattleVerifyInfo), type);
        }
        // A null list writes nothing and an empty list also writes nothing, so a reader cannot
        // tell the two apart; both come back as the object's starting value.
        if (instance.BattleVerifyAttackInfoList != null)
        {
            {
                var items = instance.BattleVerifyAttackInfoList;
                // Each item gets its own field-1 header with the String (length-delimited) wire
                // type. StartSubItem reserves the length prefix and EndSubItem fills it in once
                // the item's bytes are known, so the two must surround each nested Write.
                foreach (var item in items)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    // The token returned here must be passed unchanged to EndSubItem for this same
                    // item, so that the length is written into the right place.
                    var token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        if (instance.BattleVerifyDefenceInfoList != null)
        {
            {
                var items = instance.BattleVerifyDefenceInfoList;
                foreach (var item in items)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        if (instance.BattleVerifyGatherList != null)
        {
            {
                var items = instance.BattleVerifyGatherList;
                foreach (var item in items)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        if (instance.BattleVerifyUseSkillInfosList != null)
        {
            {
                var items = instance.BattleVerifyUseSkillInfosList;
                foreach (var item in items)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // Field 5 is written between the repeated fields so that all headers stay in ascending
        // field-number order.
        var __pbn__ElapsedGameTick = instance.ElapsedGameTick;
        if (__pbn__ElapsedGameTick != default(int))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(__pbn__ElapsedGameTick, dest);
        }
        // Field 6 repeats like fields 1 to 4, but its items are StageObjectKey values written
        // through the ObjectKey overload.
        if (instance.KillList != null)
        {
            {
                var items = instance.KillList;
                foreach (var item in items)
                {
                    ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(item, dest);
                    // The cast picks the ObjectKey Write overload for each StageObjectKey item;
                    // the reader reads an ObjectKey and casts it back to StageObjectKey.
                    Write((SytaVia.ObjectKey)item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // Field 7 is the last field, written as a 32-bit varint and skipped when zero, like field
        // 5.
        var __pbn__PlayTimetick = instance.PlayTimetick;
        if (__pbn__PlayTimetick != default(int))
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(__pbn__PlayTimetick, dest);
        }
    }

    /// <summary>
    /// Reads a BattleVerifyInfo. Repeated fields are appended to any list the instance already
    /// holds, scalar fields are overwritten, and unknown fields are skipped.
    /// </summary>
    private static SytaVia.BattleVerifyInfo Read(SytaVia.BattleVerifyInfo instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new SytaVia.BattleVerifyInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // The existing list is kept and appended to when present; otherwise a new list
                    // is made. Keeping the old reference lets the assignment below be skipped when
                    // nothing was replaced.
                    var oldBattleVerifyAttackInfoList = instance.BattleVerifyAttackInfoList;
                    var newBattleVerifyAttackInfoList = oldBattleVerifyAttackInfoList ?? new List<SytaVia.BattleVerifyDamageInfo>();
                    // The field number is saved so that the do/while loop stops at the first
                    // header that belongs to a different field.
                    int fieldNumberBattleVerifyAttackInfoList = source.FieldNumber;
                    // At least one item is read, because the header that led here already
                    // announced one. Each item is read as a separate sub-message into a new
                    // BattleVerifyDamageInfo.
                    do
                    {
                        var subToken = ProtoReader.StartSubItem(source);
                        var itemBattleVerifyAttackInfoList__instanceList = Read((SytaVia.BattleVerifyDamageInfo)null, source);
                        ProtoReader.EndSubItem(subToken, source);
                        newBattleVerifyAttackInfoList.Add(itemBattleVerifyAttackInfoList__instanceList);
                    }
                    while (source.TryReadFieldHeader(fieldNumberBattleVerifyAttackInfoList));
                    // The property is assigned only when a new list was created. When the existing
                    // list was reused it already holds the new items, so assigning it again is not
                    // needed.
                    if (!object.ReferenceEquals(oldBattleVerifyAttackInfoList, newBattleVerifyAttackInfoList))
                    {
                        instance.BattleVerifyAttackInfoList = newBattleVerifyAttackInfoList;
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new SytaVia.BattleVerifyInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // Field 2 follows the same append-or-create pattern as field 1, with items of
                    // the same BattleVerifyDamageInfo type.
                    var oldBattleVerifyDefenceInfoList = instance.BattleVerifyDefenceInfoList;
                    var newBattleVerifyDefenceInfoList = oldBattleVerifyDefenceInfoList ?? new List<SytaVia.BattleVerifyDamageInfo>();
                    int fieldNumberBattleVerifyDefenceInfoList = source.FieldNumber;
                    do
                    {
                        var subToken = ProtoReader.StartSubItem(source);
                        var itemBattleVerifyDefenceInfoList__instanceList = Read((SytaVia.BattleVerifyDamageInfo)null, source);
                        ProtoReader.EndSubItem(subToken, source);
                        newBattleVerifyDefenceInfoList.Add(itemBattleVerifyDefenceInfoList__instanceList);
                    }
                    while (source.TryReadFieldHeader(fieldNumberBattleVerifyDefenceInfoList));
                    if (!object.ReferenceEquals(oldBattleVerifyDefenceInfoList, newBattleVerifyDefenceInfoList))
                    {
                        instance.BattleVerifyDefenceInfoList = newBattleVerifyDefenceInfoList;
                    }
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new SytaVia.BattleVerifyInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // Field 3 uses the same pattern, reading BattleVerifyGather items.
                    var oldBattleVerifyGatherList = instance.BattleVerifyGatherList;
                    var newBattleVerifyGatherList = oldBattleVerifyGatherList ?? new List<SytaVia.BattleVerifyGather>();
                    int fieldNumberBattleVerifyGatherList = source.FieldNumber;
                    do
                    {
                        var subToken = ProtoReader.StartSubItem(source);
                        var itemBattleVerifyGatherList__instanceList = Read((SytaVia.BattleVerifyGather)null, source);
                        ProtoReader.EndSubItem(subToken, source);
                        newBattleVerifyGatherList.Add(itemBattleVerifyGatherList__instanceList);
                    }
                    while (source.TryReadFieldHeader(fieldNumberBattleVerifyGatherList));
                    if (!object.ReferenceEquals(oldBattleVerifyGatherList, newBattleVerifyGatherList))
                    {
                        instance.BattleVerifyGatherList = newBattleVerifyGatherList;
                    }
                    break;
                case 4:
                    if (instance == null)
                    {
                        instance = new SytaVia.BattleVerifyInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // Field 4 uses the same pattern, reading BattleVerifyUseSkillInfos items
                    // through their own Read overload.
                    var oldBattleVerifyUseSkillInfosList = instance.BattleVerifyUseSkillInfosList;
                    var newBattleVerifyUseSkillInfosList = oldBattleVerifyUseSkillInfosList ?? new List<SytaVia.BattleVerifyUseSkillInfos>();
                    int fieldNumberBattleVerifyUseSkillInfosList = source.FieldNumber;
                    do
                    {
                        var subToken = ProtoReader.StartSubItem(source);
                        var itemBattleVerifyUseSkillInfosList__instanceList = Read((SytaVia.BattleVerifyUseSkillInfos)null, source);
                        ProtoReader.EndSubItem(subToken, source);
                        newBattleVerifyUseSkillInfosList.Add(itemBattleVerifyUseSkillInfosList__instanceList);
                    }
                    while (source.TryReadFieldHeader(fieldNumberBattleVerifyUseSkillInfosList));
                    if (!object.ReferenceEquals(oldBattleVerifyUseSkillInfosList, newBattleVerifyUseSkillInfosList))
                    {
                        instance.BattleVerifyUseSkillInfosList = newBattleVerifyUseSkillInfosList;
                    }
                    break;
                case 5:
                    if (instance == null)
                    {
                        instance = new SytaVia.BattleVerifyInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // ElapsedGameTick is a single varint; a repeated header for field 5 overwrites
                    // the earlier value.
                    instance.ElapsedGameTick = source.ReadInt32();
                    break;
                case 6:
                    if (instance == null)
                    {
                        instance = new SytaVia.BattleVerifyInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // The kill list holds StageObjectKey elements, but each element is decoded by
                    // the ObjectKey reader, mirroring how Write sent it.
                    var oldKillList = instance.KillList;
                    var newKillList = oldKillList ?? new List<SytaVia.StageObjectKey>();
                    int fieldNumberKillList = source.FieldNumber;
                    do
                    {
                        var subToken = ProtoReader.StartSubItem(source);
                        // Read is called with a null ObjectKey so that the overload for ObjectKey
                        // is chosen and builds a new object for each entry.
                        var itemKillList__instanceList = Read((SytaVia.ObjectKey)null, source);
                        ProtoReader.EndSubItem(subToken, source);
                        // The cast back to StageObjectKey must succeed for each decoded item, or
                        // the read throws before the item is added to the list.
                        newKillList.Add((SytaVia.StageObjectKey)itemKillList__instanceList);
                    }
                    while (source.TryReadFieldHeader(fieldNumberKillList));
                    if (!object.ReferenceEquals(oldKillList, newKillList))
                    {
                        instance.KillList = newKillList;
                    }
                    break;
                case 7:
                    if (instance == null)
                    {
                        instance = new SytaVia.BattleVerifyInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // PlayTimetick is read as a 32-bit value, matching the WriteInt32 used for
                    // field 7.
                    instance.PlayTimetick = source.ReadInt32();
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new SytaVia.BattleVerifyInfo();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // An empty BattleVerifyInfo message still produces an object whose lists are left as the
        // constructor set them.
        if (instance == null)
        {
            instance = new SytaVia.BattleVerifyInfo();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a BattleVerifyUseSkillInfos: a repeated message field 1 and a single nested key in
    /// field 2.
    /// </summary>
    private static void Write(SytaVia.BattleVerifyUseSkillInfos instance, ProtoBuf.ProtoWriter dest)
    {
        var type = instance.GetType();
        if (type != typeof(SytaVia.BattleVerifyUseSkillInfos))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BattleVerifyUseSkillInfos), type);
        }
        // Each element of the list is written under its own field-1 header as a length-delimited
        // sub-message, so the reader can rebuild the list one element at a time.
        if (instance.BattleVerifyUseSkillInfoList != null)
        {
            {
                var items = instance.BattleVerifyUseSkillInfoList;
                foreach (var item in items)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // Unlike the lists, StageObjectKey here is one object: it is written once under field 2
        // when it is non-null, and nothing is written for null.
        if (instance.StageObjectKey != null)
        {
            {
                var items = instance.StageObjectKey;
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(items, dest);
                    // The key is written through the ObjectKey overload, inside its own sub-item
                    // so that its length prefix is written correctly.
                    Write((SytaVia.ObjectKey)items, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }

}
