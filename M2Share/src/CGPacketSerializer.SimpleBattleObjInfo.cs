/*
 * Converts several game message types to and from the protobuf wire format, with one static Write
 * and one Read for each type, all members of one serializer model. Each Write emits a field header
 * and value for each member. Child objects are nested inside length-prefixed sub-items opened by
 * StartSubItem and closed by EndSubItem, and the overload for the child's type writes them. Each
 * Read loops over field headers until none remain, creates the target only when it is still null
 * and registers it with NoteObject, and skips field numbers it does not know. SimpleBattleObjInfo
 * carries RealtimeSimpleBattleObjInfo as a subtype under field 1128, and AsyncBattlePlayerInfo
 * nests lists of it.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Fills an IllustratedNpcAccessInfo from the reader: field 1 is AccessMask as a byte and field
    /// 2 is NpcTableId as an int. A value passed in has fields merged into it. When value is null,
    /// the object is created on the first header seen, or at the end if the sub-item had no fields,
    /// so the result is never null.
    /// </summary>
    private static IllustratedNpcAccessInfo Read(IllustratedNpcAccessInfo value, ProtoReader reader)
    {
        // ReadFieldHeader returns 0 when the current message or sub-item has no more fields, which
        // ends the loop.
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                // Creation waits until a field arrives, and NoteObject registers the new instance
                // with the reader before any member is set on it.
                if (object.ReferenceEquals(value, null))
                {
                    var created = new IllustratedNpcAccessInfo();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                var accessMask = reader.ReadByte();
                value.AccessMask = accessMask;
                continue;
            }
            if (field == 2)
            {
                if (object.ReferenceEquals(value, null))
                {
                    var created2 = new IllustratedNpcAccessInfo();
                    ProtoReader.NoteObject(created2, reader);
                    value = created2;
                }
                var npcTableId = reader.ReadInt32();
                value.NpcTableId = npcTableId;
                continue;
            }
            // Any other field number lands here. The object is still created, so an input with
            // only unknown fields yields an empty instance. SkipField then discards the value
            // according to its wire type, so unknown fields do not stop decoding.
            if (object.ReferenceEquals(value, null))
            {
                var created3 = new IllustratedNpcAccessInfo();
                ProtoReader.NoteObject(created3, reader);
                value = created3;
            }
            reader.SkipField();
        }
        // Reached with value null only when the loop saw no header at all, for example a
        // zero-length sub-item; an instance with default members is returned instead of null.
        if (object.ReferenceEquals(value, null))
        {
            var created4 = new IllustratedNpcAccessInfo();
            ProtoReader.NoteObject(created4, reader);
            value = created4;
        }
        return value;
    }

    /// <summary>
    /// Writes a PrevChatPacketMessage. value must be non-null, because GetType is called on it
    /// first. Only the exact type is accepted: ThrowUnexpectedSubtype rejects a derived instance
    /// instead of writing it as the base.
    /// </summary>
    private static void Write(PrevChatPacketMessage value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(PrevChatPacketMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PrevChatPacketMessage), value.GetType());
        }
        // LastChatUtcTime is written on every call, even when it holds the default DateTime. The
        // String wire type makes WriteDateTime emit it as a nested, length-prefixed item.
        var lastChatUtcTime = value.LastChatUtcTime;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        BclHelpers.WriteDateTime(lastChatUtcTime, writer);
        var message = value.Message;
        // A null Message is left out entirely, while an empty string is still written as header
        // 0x12 followed by length 0.
        if (message != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(message, writer);
        }
        var type = value.Type;
        // The enum's zero value is not written, so a reader keeps whatever Type the target already
        // had. Any other value goes out as a varint of its int value; for example, 3 gives header
        // 0x18 and then 0x03.
        if (type != default(ChattingType))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)type, writer);
        }
        var obj = value.obj;
        if (obj != null)
        {
            // obj is nested as a length-prefixed sub-item and written by the Write overload for
            // its own type. Here the instance is passed to StartSubItem, unlike the subtype block
            // in the SimpleBattleObjInfo writer.
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            var token = ProtoWriter.StartSubItem(obj, writer);
            Write(obj, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads PrevChatPacketMessage fields 1 to 4 into value, creating it when null. Fields may come
    /// in any order, and a scalar field that appears twice keeps the later value.
    /// </summary>
    private static PrevChatPacketMessage Read(PrevChatPacketMessage value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            if (object.ReferenceEquals(value, null))
                            {
                                var created = new PrevChatPacketMessage();
                                ProtoReader.NoteObject(created, reader);
                                value = created;
                            }
                            reader.SkipField();
                        }
                        else
                        {
                            if (object.ReferenceEquals(value, null))
                            {
                                var created2 = new PrevChatPacketMessage();
                                ProtoReader.NoteObject(created2, reader);
                                value = created2;
                            }
                            // The existing obj is handed to the nested Read so that new members
                            // merge into it. The result is assigned only when it is non-null, so
                            // this branch never clears the field.
                            var obj = value.obj;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes, and EndSubItem returns to the outer message. The two
                            // calls must pair around the nested Read.
                            var token = ProtoReader.StartSubItem(reader);
                            var broadCastObject = Read(obj, reader);
                            ProtoReader.EndSubItem(token, reader);
                            var broadCastObject2 = broadCastObject;
                            if (broadCastObject2 != null)
                            {
                                value.obj = broadCastObject2;
                            }
                        }
                    }
                    else
                    {
                        if (object.ReferenceEquals(value, null))
                        {
                            var created3 = new PrevChatPacketMessage();
                            ProtoReader.NoteObject(created3, reader);
                            value = created3;
                        }
                        // The int is cast to ChattingType with no range check, so an unknown
                        // number from the sender is kept as an unnamed enum value.
                        var type = (ChattingType)reader.ReadInt32();
                        value.Type = type;
                    }
                }
                else
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        var created4 = new PrevChatPacketMessage();
                        ProtoReader.NoteObject(created4, reader);
                        value = created4;
                    }
                    var text = reader.ReadString();
                    // A null result leaves any previous Message in place.
                    if (text != null)
                    {
                        value.Message = text;
                    }
                }
            }
            else
            {
                if (object.ReferenceEquals(value, null))
                {
                    var created5 = new PrevChatPacketMessage();
                    ProtoReader.NoteObject(created5, reader);
                    value = created5;
                }
                // Reads the nested form that the DateTime writer produces; the value replaces
                // LastChatUtcTime outright.
                var lastChatUtcTime = BclHelpers.ReadDateTime(reader);
                value.LastChatUtcTime = lastChatUtcTime;
            }
        }
        if (object.ReferenceEquals(value, null))
        {
            var created6 = new PrevChatPacketMessage();
            ProtoReader.NoteObject(created6, reader);
            value = created6;
        }
        return value;
    }

    /// <summary>
    /// Writes a PurchaseItem as fields 1 to 5. A zero Count, ProductId or ProductKey, and the zero
    /// ShopType, are left out, so on reading those members keep the target's own value. Time is
    /// always written.
    /// </summary>
    private static void Write(PurchaseItem value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(PurchaseItem))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PurchaseItem), value.GetType());
        }
        var count = value.Count;
        if (count != 0)
        {
            // Example: Count 2, ProductId 0 and ProductKey 7 give the bytes 08 02 and then 18 07,
            // with nothing for field 2. A negative count is still written and takes ten bytes as
            // an Int32 varint.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(count, writer);
        }
        var productId = value.ProductId;
        if (productId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(productId, writer);
        }
        var productKey = value.ProductKey;
        if (productKey != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(productKey, writer);
        }
        var shopType = value.ShopType;
        if (shopType != default(ShopType))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)shopType, writer);
        }
        var time = value.Time;
        // Field 5 is written even when Time holds the default DateTime, so every PurchaseItem has
        // at least this field on the wire.
        ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
        BclHelpers.WriteDateTime(time, writer);
    }

    /// <summary>
    /// Reads PurchaseItem fields in whatever order they arrive, using the nested field-number
    /// checks. Each branch creates the instance first if needed, so the first header of any kind,
    /// known or not, fixes the object that later fields fill.
    /// </summary>
    private static PurchaseItem Read(PurchaseItem value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            if (field != 5)
                            {
                                if (object.ReferenceEquals(value, null))
                                {
                                    var created = new PurchaseItem();
                                    ProtoReader.NoteObject(created, reader);
                                    value = created;
                                }
                                reader.SkipField();
                            }
                            else
                            {
                                if (object.ReferenceEquals(value, null))
                                {
                                    var created2 = new PurchaseItem();
                                    ProtoReader.NoteObject(created2, reader);
                                    value = created2;
                                }
                                var time = BclHelpers.ReadDateTime(reader);
                                value.Time = time;
                            }
                        }
                        else
                        {
                            if (object.ReferenceEquals(value, null))
                            {
                                var created3 = new PurchaseItem();
                                ProtoReader.NoteObject(created3, reader);
                                value = created3;
                            }
                            // As with ChattingType, the int is cast straight to ShopType with no
                            // check against its named values.
                            var shopType = (ShopType)reader.ReadInt32();
                            value.ShopType = shopType;
                        }
                    }
                    else
                    {
                        if (object.ReferenceEquals(value, null))
                        {
                            var created4 = new PurchaseItem();
                            ProtoReader.NoteObject(created4, reader);
                            value = created4;
                        }
                        var productKey = reader.ReadInt32();
                        value.ProductKey = productKey;
                    }
                }
                else
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        var created5 = new PurchaseItem();
                        ProtoReader.NoteObject(created5, reader);
                        value = created5;
                    }
                    var productId = reader.ReadInt32();
                    value.ProductId = productId;
                }
            }
            else
            {
                if (object.ReferenceEquals(value, null))
                {
                    var created6 = new PurchaseItem();
                    ProtoReader.NoteObject(created6, reader);
                    value = created6;
                }
                var count = reader.ReadInt32();
                value.Count = count;
            }
        }
        if (object.ReferenceEquals(value, null))
        {
            var created7 = new PurchaseItem();
            ProtoReader.NoteObject(created7, reader);
            value = created7;
        }
        return value;
    }

    /// <summary>
    /// Writes SimpleBattleObjItemInfo with BreakLimitCount as field 1 and TableId as field 2,
    /// leaving out each one when it is zero. Here BreakLimitCount goes through WriteInt32, while
    /// the member of the same name on SimpleBattleObjInfo goes through WriteByte.
    /// </summary>
    private static void Write(SimpleBattleObjItemInfo value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(SimpleBattleObjItemInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SimpleBattleObjItemInfo), value.GetType());
        }
        var breakLimitCount = value.BreakLimitCount;
        if (breakLimitCount != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(breakLimitCount, writer);
        }
        var tableId = value.TableId;
        if (tableId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tableId, writer);
        }
    }

    /// <summary>
    /// Reads SimpleBattleObjItemInfo fields 1 and 2, creating the instance on the first header. An
    /// empty sub-item yields an instance with both members at their defaults.
    /// </summary>
    private static SimpleBattleObjItemInfo Read(SimpleBattleObjItemInfo value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        var created = new SimpleBattleObjItemInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    reader.SkipField();
                }
                else
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        var created2 = new SimpleBattleObjItemInfo();
                        ProtoReader.NoteObject(created2, reader);
                        value = created2;
                    }
                    var tableId = reader.ReadInt32();
                    value.TableId = tableId;
                }
            }
            else
            {
                if (object.ReferenceEquals(value, null))
                {
                    var created3 = new SimpleBattleObjItemInfo();
                    ProtoReader.NoteObject(created3, reader);
                    value = created3;
                }
                var breakLimitCount = reader.ReadInt32();
                value.BreakLimitCount = breakLimitCount;
            }
        }
        if (object.ReferenceEquals(value, null))
        {
            var created4 = new SimpleBattleObjItemInfo();
            ProtoReader.NoteObject(created4, reader);
            value = created4;
        }
        return value;
    }

    /// <summary>
    /// Writes a SimpleBattleObjInfo, including the RealtimeSimpleBattleObjInfo subtype. For a
    /// subtype instance, the subtype's own members go first as one sub-item under field 1128. The
    /// base members then follow as ordinary fields of the same message. Any other derived type
    /// throws.
    /// </summary>
    private static void Write(SimpleBattleObjInfo value, ProtoWriter writer)
    {
        var realtimeSimpleBattleObjInfo = value as RealtimeSimpleBattleObjInfo;
        if (value is RealtimeSimpleBattleObjInfo)
        {
            // Header 1128 with wire type String encodes as tag 1128*8+2 = 9026, which as a varint
            // is the two bytes 0xC2 0x46. StartSubItem gets null here instead of the instance.
            ProtoWriter.WriteFieldHeader(1128, WireType.String, writer);
            var token = ProtoWriter.StartSubItem(null, writer);
            Write(realtimeSimpleBattleObjInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (value.GetType() != typeof(SimpleBattleObjInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SimpleBattleObjInfo), value.GetType());
        }
        // Each list entry becomes its own field-1 sub-item, so the list is written as repeated
        // fields with no count. A null list and an empty list both produce nothing, so a reader
        // cannot tell them apart.
        var baseSkillDataList = value.BaseSkillDataList;
        if (baseSkillDataList != null)
        {
            var enumerator = baseSkillDataList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var baseSkillData = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token2 = ProtoWriter.StartSubItem(baseSkillData, writer);
                Write(baseSkillData, writer);
                ProtoWriter.EndSubItem(token2, writer);
            }
        }
        var baseStat = value.BaseStat;
        if (baseStat != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            var token3 = ProtoWriter.StartSubItem(baseStat, writer);
            Write(baseStat, writer);
            ProtoWriter.EndSubItem(token3, writer);
        }
        // BreakLimitCount and Grade go out through WriteByte as varints, so values from 128 to 255
        // take two bytes. CombatPower and Level use WriteInt32.
        var breakLimitCount = value.BreakLimitCount;
        if (breakLimitCount != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteByte(breakLimitCount, writer);
        }
        var combatPower = value.CombatPower;
        if (combatPower != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(combatPower, writer);
        }
        var grade = value.Grade;
        if (grade != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteByte(grade, writer);
        }
        var level = value.Level;
        if (level != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(level, writer);
        }
        // Each KeyValuePair in the list becomes a field-7 sub-item written by the KeyValuePair
        // overload of Write, and StartSubItem again receives null. Duplicate byte keys are written
        // as separate entries in list order.
        var simpleBattleObjItemInfoList = value.SimpleBattleObjItemInfoList;
        if (simpleBattleObjItemInfoList != null)
        {
            var enumerator2 = simpleBattleObjItemInfoList.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                var kv = enumerator2.Current;
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                var token4 = ProtoWriter.StartSubItem(null, writer);
                Write(kv, writer);
                ProtoWriter.EndSubItem(token4, writer);
            }
        }
        // The key is written through the ObjectKey overload of Write, so field 8 holds only what
        // that overload writes for an ObjectKey.
        var stageObjectKey = value.StageObjectKey;
        if (stageObjectKey != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            var token5 = ProtoWriter.StartSubItem(stageObjectKey, writer);
            Write((ObjectKey)stageObjectKey, writer);
            ProtoWriter.EndSubItem(token5, writer);
        }
    }

    /// <summary>
    /// Reads a SimpleBattleObjInfo and turns it into a RealtimeSimpleBattleObjInfo when field 1128
    /// is found. The writer above puts 1128 first, so with that input a null value becomes the
    /// subtype before any base field is set. Base fields that arrive earlier are handled by the
    /// merge below.
    /// </summary>
    private static SimpleBattleObjInfo Read(SimpleBattleObjInfo value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            if (field != 5)
                            {
                                if (field != 6)
                                {
                                    if (field != 7)
                                    {
                                        if (field != 8)
                                        {
                                            // Field numbers other than 1 to 8 and 1128 are skipped
                                            // after the instance is created, so the result is
                                            // never null once any header has been read.
                                            if (field != 1128)
                                            {
                                                if (object.ReferenceEquals(value, null))
                                                {
                                                    var created = new SimpleBattleObjInfo();
                                                    ProtoReader.NoteObject(created, reader);
                                                    value = created;
                                                }
                                                reader.SkipField();
                                            }
                                            else
                                            {
                                                // When earlier fields have already built a plain
                                                // SimpleBattleObjInfo, a new subtype instance is
                                                // created and Merge carries the members read so far
                                                // into it, so they are not lost when value is
                                                // replaced. A value that is null or already the
                                                // subtype goes straight to the nested Read.
                                                if (value != null && !(value is RealtimeSimpleBattleObjInfo))
                                                {
                                                    var protoReader = reader;
                                                    var instance = value;
                                                    var created2 = new RealtimeSimpleBattleObjInfo();
                                                    ProtoReader.NoteObject(created2, reader);
                                                    value = (SimpleBattleObjInfo)ProtoReader.Merge(protoReader, instance, created2);
                                                }
                                                // If value is null, the cast gives null and the
                                                // nested Read receives null. Either way, value then
                                                // holds the subtype instance that the remaining base
                                                // fields fill.
                                                var obj = (RealtimeSimpleBattleObjInfo)value;
                                                var token = ProtoReader.StartSubItem(reader);
                                                var realtimeInfo = Read(obj, reader);
                                                ProtoReader.EndSubItem(token, reader);
                                                value = realtimeInfo;
                                            }
                                        }
                                        else
                                        {
                                            if (object.ReferenceEquals(value, null))
                                            {
                                                var created3 = new SimpleBattleObjInfo();
                                                ProtoReader.NoteObject(created3, reader);
                                                value = created3;
                                            }
                                            // The current key, which may be null, is handed to the
                                            // ObjectKey reader. Its result is cast back to
                                            // StageObjectKey and stored only when it is non-null.
                                            var baseObjinfoKey = value.StageObjectKey;
                                            var token2 = ProtoReader.StartSubItem(reader);
                                            var baseObjinfoKey2 = (StageObjectKey)Read((ObjectKey)baseObjinfoKey, reader);
                                            ProtoReader.EndSubItem(token2, reader);
                                            var baseObjinfoKey3 = baseObjinfoKey2;
                                            if (baseObjinfoKey3 != null)
                                            {
                                                value.StageObjectKey = baseObjinfoKey3;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (object.ReferenceEquals(value, null))
                                        {
                                            var created4 = new SimpleBattleObjInfo();
                                            ProtoReader.NoteObject(created4, reader);
                                            value = created4;
                                        }
                                        // Items are appended to the existing list when there is
                                        // one. Otherwise a new list is built and assigned only at
                                        // the end: after the loop, simpleBattleObjItemInfoList is
                                        // null exactly when the original list was reused, which
                                        // skips a redundant set.
                                        var list = value.SimpleBattleObjItemInfoList;
                                        var simpleBattleObjItemInfoList = list;
                                        if (list == null)
                                        {
                                            list = new List<KeyValuePair<byte, SimpleBattleObjItemInfo>>();
                                        }
                                        // The do-while reads one entry for the header already
                                        // consumed. TryReadFieldHeader then takes the next header
                                        // only if it is field 7 again. For example, three field-7
                                        // entries in a row are read in one pass, and a later
                                        // field-7 run re-enters this branch and appends to the
                                        // same list.
                                        var fieldNumber = reader.FieldNumber;
                                        do
                                        {
                                            var itemList = list;
                                            // Every entry starts from a default KeyValuePair, so
                                            // each read produces a fresh pair that is then added
                                            // to the list.
                                            var keyValuePair = default(KeyValuePair<byte, SimpleBattleObjItemInfo>);
                                            var instance2 = keyValuePair;
                                            var token3 = ProtoReader.StartSubItem(reader);
                                            var item = Read(instance2, reader);
                                            ProtoReader.EndSubItem(token3, reader);
                                            itemList.Add(item);
                                        } while (reader.TryReadFieldHeader(fieldNumber));
                                        simpleBattleObjItemInfoList = ((simpleBattleObjItemInfoList == list) ? null : list);
                                        if (simpleBattleObjItemInfoList != null)
                                        {
                                            value.SimpleBattleObjItemInfoList = simpleBattleObjItemInfoList;
                                        }
                                    }
                                }
                                else
                                {
                                    if (object.ReferenceEquals(value, null))
                                    {
                                        var created5 = new SimpleBattleObjInfo();
                                        ProtoReader.NoteObject(created5, reader);
                                        value = created5;
                                    }
                                    var level = reader.ReadInt32();
                                    value.Level = level;
                                }
                            }
                            else
                            {
                                if (object.ReferenceEquals(value, null))
                                {
                                    var created6 = new SimpleBattleObjInfo();
                                    ProtoReader.NoteObject(created6, reader);
                                    value = created6;
                                }
                                var grade = reader.ReadByte();
                                value.Grade = grade;
                            }
                        }
                        else
                        {
                            if (object.ReferenceEquals(value, null))
                            {
                                var created7 = new SimpleBattleObjInfo();
                                ProtoReader.NoteObject(created7, reader);
                                value = created7;
                            }
                            var combatPower = reader.ReadInt32();
                            value.CombatPower = combatPower;
                        }
                    }
                    else
                    {
                        if (object.ReferenceEquals(value, null))
                        {
                            var created8 = new SimpleBattleObjInfo();
                            ProtoReader.NoteObject(created8, reader);
                            value = created8;
                        }
                        var breakLimitCount = reader.ReadByte();
                        value.BreakLimitCount = breakLimitCount;
                    }
                }
                else
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        var created9 = new SimpleBattleObjInfo();
                        ProtoReader.NoteObject(created9, reader);
                        value = created9;
                    }
                    // The existing BaseStat is passed to the nested Read so that new members merge
                    // into it, and a non-null result replaces the stored reference.
                    var baseSharedStat = value.BaseStat;
                    var token4 = ProtoReader.StartSubItem(reader);
                    var baseSharedStat2 = Read(baseSharedStat, reader);
                    ProtoReader.EndSubItem(token4, reader);
                    var baseSharedStat3 = baseSharedStat2;
                    if (baseSharedStat3 != null)
                    {
                        value.BaseStat = baseSharedStat3;
                    }
                }
            }
            else
            {
                if (object.ReferenceEquals(value, null))
                {
                    var created10 = new SimpleBattleObjInfo();
                    ProtoReader.NoteObject(created10, reader);
                    value = created10;
                }
                // The list handling matches field 7: BaseSkillData entries are appended to the
                // current list or to a new one, and the property is set only when a new list was
                // created. Each entry is read starting from null, so each element is a new object.
                var list2 = value.BaseSkillDataList;
                var baseSkillDataList = list2;
                if (list2 == null)
                {
                    list2 = new List<BaseSkillData>();
                }
                var fieldNumber2 = reader.FieldNumber;
                do
                {
                    var list3 = list2;
                    var token5 = ProtoReader.StartSubItem(reader);
                    BaseSkillData item2 = Read((BaseSkillData)null, reader);
                    ProtoReader.EndSubItem(token5, reader);
                    list3.Add(item2);
                } while (reader.TryReadFieldHeader(fieldNumber2));
                // As in the field-7 branch, baseSkillDataList ends up null when the stored list
                // was reused, so the setter runs only for a newly made list.
                baseSkillDataList = ((baseSkillDataList == list2) ? null : list2);
                if (baseSkillDataList != null)
                {
                    value.BaseSkillDataList = baseSkillDataList;
                }
            }
        }
        if (object.ReferenceEquals(value, null))
        {
            var created11 = new SimpleBattleObjInfo();
            ProtoReader.NoteObject(created11, reader);
            value = created11;
        }
        return value;
    }

    /// <summary>
    /// Writes the three members of RealtimeSimpleBattleObjInfo. The base writer calls it inside the
    /// field-1128 sub-item, and it writes none of the base members itself. A zero DeadSkillId, null
    /// GroupName and zero RoomObjId are left out.
    /// </summary>
    private static void Write(RealtimeSimpleBattleObjInfo value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(RealtimeSimpleBattleObjInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RealtimeSimpleBattleObjInfo), value.GetType());
        }
        var deadSkillId = value.DeadSkillId;
        if (deadSkillId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(deadSkillId, writer);
        }
        var groupName = value.GroupName;
        if (groupName != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(groupName, writer);
        }
        var roomObjId = value.RoomObjId;
        if (roomObjId != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            // RoomObjId goes out as a byte varint, and the reader below gets it back through
            // ReadByte.
            ProtoWriter.WriteByte(roomObjId, writer);
        }
    }

    /// <summary>
    /// Reads only fields 1 to 3 of the subtype. It sees only the bytes of the 1128 sub-item, so the
    /// SimpleBattleObjInfo reader fills the base fields that follow in the outer message into the
    /// same instance.
    /// </summary>
    private static RealtimeSimpleBattleObjInfo Read(RealtimeSimpleBattleObjInfo value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (object.ReferenceEquals(value, null))
                        {
                            var created = new RealtimeSimpleBattleObjInfo();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                    }
                    else
                    {
                        if (object.ReferenceEquals(value, null))
                        {
                            var created2 = new RealtimeSimpleBattleObjInfo();
                            ProtoReader.NoteObject(created2, reader);
                            value = created2;
                        }
                        var roomObjId = reader.ReadByte();
                        value.RoomObjId = roomObjId;
                    }
                }
                else
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        var created3 = new RealtimeSimpleBattleObjInfo();
                        ProtoReader.NoteObject(created3, reader);
                        value = created3;
                    }
                    var groupName = reader.ReadString();
                    if (groupName != null)
                    {
                        value.GroupName = groupName;
                    }
                }
            }
            else
            {
                if (object.ReferenceEquals(value, null))
                {
                    var created4 = new RealtimeSimpleBattleObjInfo();
                    ProtoReader.NoteObject(created4, reader);
                    value = created4;
                }
                var deadSkillId = reader.ReadInt32();
                value.DeadSkillId = deadSkillId;
            }
        }
        if (object.ReferenceEquals(value, null))
        {
            var created5 = new RealtimeSimpleBattleObjInfo();
            ProtoReader.NoteObject(created5, reader);
            value = created5;
        }
        return value;
    }

    /// <summary>
    /// Writes AsyncBattlePlayerInfo, with BattlePlayerInfo as a field-1 sub-item and each
    /// SimpleBattleObjInfo entry as a field-2 sub-item. Entries go through the base-type writer, so
    /// a RealtimeSimpleBattleObjInfo in the list keeps its subtype block on the wire.
    /// </summary>
    private static void Write(AsyncBattlePlayerInfo value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(AsyncBattlePlayerInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(AsyncBattlePlayerInfo), value.GetType());
        }
        var battlePlayerInfo = value.BattlePlayerInfo;
        if (battlePlayerInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var token = ProtoWriter.StartSubItem(battlePlayerInfo, writer);
            Write(battlePlayerInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        var simpleBattleObjInfoList = value.SimpleBattleObjInfoList;
        if (simpleBattleObjInfoList != null)
        {
            var enumerator = simpleBattleObjInfoList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var simpleBattleObjInfo = enumerator.Current;
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var token2 = ProtoWriter.StartSubItem(simpleBattleObjInfo, writer);
                Write(simpleBattleObjInfo, writer);
                ProtoWriter.EndSubItem(token2, writer);
            }
        }
    }

    /// <summary>
    /// Reads AsyncBattlePlayerInfo. Field 1 merges into the existing BattlePlayerInfo, and field 2
    /// builds the entry list with the same append-or-create handling used for the lists in
    /// SimpleBattleObjInfo.
    /// </summary>
    private static AsyncBattlePlayerInfo Read(AsyncBattlePlayerInfo value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        var created = new AsyncBattlePlayerInfo();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    reader.SkipField();
                }
                else
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        var created2 = new AsyncBattlePlayerInfo();
                        ProtoReader.NoteObject(created2, reader);
                        value = created2;
                    }
                    var list = value.SimpleBattleObjInfoList;
                    var simpleBattleObjInfoList = list;
                    if (list == null)
                    {
                        list = new List<SimpleBattleObjInfo>();
                    }
                    var fieldNumber = reader.FieldNumber;
                    do
                    {
                        var list2 = list;
                        var token = ProtoReader.StartSubItem(reader);
                        // Each entry is read starting from null through the base reader. It comes
                        // back as a RealtimeSimpleBattleObjInfo whenever its sub-item carries
                        // field 1128, and as a plain SimpleBattleObjInfo otherwise.
                        SimpleBattleObjInfo item = Read((SimpleBattleObjInfo)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list2.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // Example: with SimpleBattleObjInfoList null and two field-2 entries, a new
                    // list of two is built and then assigned. With an existing list of one, both
                    // entries are appended to it and no assignment happens.
                    simpleBattleObjInfoList = ((simpleBattleObjInfoList == list) ? null : list);
                    if (simpleBattleObjInfoList != null)
                    {
                        value.SimpleBattleObjInfoList = simpleBattleObjInfoList;
                    }
                }
            }
            else
            {
                if (object.ReferenceEquals(value, null))
                {
                    var created3 = new AsyncBattlePlayerInfo();
                    ProtoReader.NoteObject(created3, reader);
                    value = created3;
                }
                // The current BattlePlayerInfo is passed down so that the nested Read fills it in
                // place, and only a non-null result is stored back.
                var battlePlayerInfo = value.BattlePlayerInfo;
                var token2 = ProtoReader.StartSubItem(reader);
                var battlePlayerInfo2 = Read(battlePlayerInfo, reader);
                ProtoReader.EndSubItem(token2, reader);
                var battlePlayerInfo3 = battlePlayerInfo2;
                if (battlePlayerInfo3 != null)
                {
                    value.BattlePlayerInfo = battlePlayerInfo3;
                }
            }
        }
        if (object.ReferenceEquals(value, null))
        {
            var created4 = new AsyncBattlePlayerInfo();
            ProtoReader.NoteObject(created4, reader);
            value = created4;
        }
        return value;
    }
}
