/*
 * Turns the shared game data classes carried by the CF packets into protobuf wire bytes and back,
 * using protobuf-net's ProtoWriter and ProtoReader directly rather than reflection. Each class has
 * a Write that emits field headers and values, and a Read that loops over headers and switches on
 * the field number. Nested objects, list elements and dictionary entries are bracketed by
 * StartSubItem and EndSubItem, so every Read sees only its own length-limited stretch of bytes.
 * Class hierarchies are handled by the base's writer and reader, which route to the subtype's
 * overload under a wrapper field. Readers for bases they cannot instantiate depend on the caller
 * passing an existing object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// The readers and writers that the CF packets reach and the other slices lack (generated from the
/// classes, in the slices' rules). A class's fields go under the numbers protobuf-net gives them: its
/// fields by name, in ordinal order, from 1. A field holding its default (0, false, null) is left out,
/// a DateTime is always written, a list or dictionary goes as one repeated field, and a nested object
/// as a sub-message through the writer of its base. A base writes its subtype first, as a sub-message
/// under the subtype's own field number: the one its writer in the other slices uses
/// (Write(TraceablePacketBase)), else the one CGPacketSerializer uses for the same subtype, so these
/// shared classes read the same in every session. Readers make their object on its first field.
/// </summary>
public sealed partial class CFPacketSerializer : TypeModel
{
    /// <summary>
    /// Kind, Percent, Type and Value go out as fields 1 to 4. Percent uses Fixed32, four raw
    /// little-endian bytes; the other three are varints. So Kind = 2, Percent = 0.5f, Type = 0,
    /// Value = 0 gives header 0x08 and byte 0x02, then header 0x15 and the float's four bytes, and
    /// nothing for the two zero fields.
    /// </summary>
    private static void Write(global::SytaVia.AdditionalBonusData value, ProtoWriter dest)
    {
        // The test is for the exact runtime type, so a class derived from AdditionalBonusData is
        // passed to ThrowUnexpectedSubtype instead of being written without its extra members.
        if (value.GetType() != typeof(global::SytaVia.AdditionalBonusData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.AdditionalBonusData), value.GetType());
        { global::SytaVia.AdditionalEventType v = value.Kind; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { float v = value.Percent; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
        { global::SytaVia.AdditionalBonusType v = value.Type; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.Value; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Fills the object the caller passes, or a new one, until the current message or sub-message
    /// runs out. A field number that appears twice keeps its last value, because each case simply
    /// assigns.
    /// </summary>
    private static global::SytaVia.AdditionalBonusData Read(global::SytaVia.AdditionalBonusData value, ProtoReader source)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the enclosing sub-message. The loop therefore
        // stops at the right place only if the caller opened that sub-message with StartSubItem.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // The object is created on the first field, not before the loop, and NoteObject
            // registers it with the reader before any of its fields are set.
            if (value == null) { value = new global::SytaVia.AdditionalBonusData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                // The enum comes back as the raw Int32 with no range check. A number that matches
                // no named member, such as 99, is still stored in Kind.
                case 1: value.Kind = (global::SytaVia.AdditionalEventType)source.ReadInt32(); break;
                // ReadSingle expects the Fixed32 wire type that the writer uses for Percent.
                case 2: value.Percent = source.ReadSingle(); break;
                case 3: value.Type = (global::SytaVia.AdditionalBonusType)source.ReadInt32(); break;
                case 4: value.Value = source.ReadInt32(); break;
                default:
                    // Any other field number is skipped together with its payload, so the fields
                    // after it are still read correctly.
                    source.SkipField();
                    break;
            }
        }
        // With no fields at all, as for an all-zero object that was written as an empty
        // sub-message, this still produces an object. Callers therefore get a non-null result.
        if (value == null) { value = new global::SytaVia.AdditionalBonusData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// An enum written on its own always goes out as field 1 varint, even when it is 0. The member
    /// writers elsewhere in this class test for 0 first.
    /// </summary>
    private static void Write(global::SytaVia.AdditionalBonusType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the Int32 at the reader's current position, cast to the enum. The value argument
    /// only selects this overload and is never read. No header is consumed here, so the caller must
    /// already have read it.
    /// </summary>
    private static global::SytaVia.AdditionalBonusType Read(global::SytaVia.AdditionalBonusType value, ProtoReader source)
    {
        return (global::SytaVia.AdditionalBonusType)source.ReadInt32();
    }

    /// <summary>
    /// Same layout as the other lone enum writers. A value of 3 goes out as the two bytes 0x08
    /// 0x03.
    /// </summary>
    private static void Write(global::SytaVia.AdditionalEventType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// The cast keeps out-of-range numbers as they are: 99 on the wire returns
    /// (AdditionalEventType)99.
    /// </summary>
    private static global::SytaVia.AdditionalEventType Read(global::SytaVia.AdditionalEventType value, ProtoReader source)
    {
        return (global::SytaVia.AdditionalEventType)source.ReadInt32();
    }

    /// <summary>
    /// WriteInt32 sign-extends a negative value to 64 bits, so a negative enum value costs a
    /// ten-byte varint after the header.
    /// </summary>
    private static void Write(global::SytaVia.AssetUpdateReason value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Reads the same varint back with ReadInt32, which undoes the sign extension.
    /// </summary>
    private static global::SytaVia.AssetUpdateReason Read(global::SytaVia.AssetUpdateReason value, ProtoReader source)
    {
        return (global::SytaVia.AssetUpdateReason)source.ReadInt32();
    }

    /// <summary>
    /// Field 1 varint, written unconditionally, so AttackResult 0 still produces the two bytes 0x08
    /// 0x00.
    /// </summary>
    private static void Write(global::SytaVia.AttackResult value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// The incoming value is ignored, and the result depends only on the varint at the reader's
    /// position.
    /// </summary>
    private static global::SytaVia.AttackResult Read(global::SytaVia.AttackResult value, ProtoReader source)
    {
        return (global::SytaVia.AttackResult)source.ReadInt32();
    }

    /// <summary>
    /// Both table ids are shorts and both colors are ints, but all four go out as plain varints, so
    /// the wire shows no difference in width. FaceTableId = 5 with every other field 0 gives only
    /// 0x08 0x05.
    /// </summary>
    private static void Write(global::SytaVia.BaseCustomizeData value, ProtoWriter dest)
    {
        // Any class derived from BaseCustomizeData is rejected through ThrowUnexpectedSubtype, so
        // only the four listed members are ever written.
        if (value.GetType() != typeof(global::SytaVia.BaseCustomizeData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BaseCustomizeData), value.GetType());
        { short v = value.FaceTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { int v = value.HairColor; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { short v = value.HairTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { int v = value.SkinColor; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// RenderInfo passes its current CustomizeData here, so a repeated field 2 in RenderInfo fills
    /// the same object rather than replacing it.
    /// </summary>
    private static global::SytaVia.BaseCustomizeData Read(global::SytaVia.BaseCustomizeData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BaseCustomizeData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                // ReadInt16 narrows the varint to a short. The writer only puts short values under
                // fields 1 and 3.
                case 1: value.FaceTableId = source.ReadInt16(); break;
                case 2: value.HairColor = source.ReadInt32(); break;
                case 3: value.HairTableId = source.ReadInt16(); break;
                case 4: value.SkinColor = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // A present but empty CustomizeData sub-message still produces an object here, because the
        // writer leaves out all-zero members rather than the whole sub-message.
        if (value == null) { value = new global::SytaVia.BaseCustomizeData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// RoomObjKey is a byte written as a varint. Values from 128 to 255 take two bytes: 200 goes
    /// out as 0xC8 0x01 after the header 0x08.
    /// </summary>
    private static void Write(global::SytaVia.BattleRoomObjectKey value, ProtoWriter dest)
    {
        // This writer is reached from the ObjectKey writer inside its field 536 wrapper, after
        // that writer has already chosen the subtype.
        if (value.GetType() != typeof(global::SytaVia.BattleRoomObjectKey)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleRoomObjectKey), value.GetType());
        { byte v = value.RoomObjKey; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    /// <summary>
    /// Called by the ObjectKey reader with the object it already holds, or with null. RoomObjKey
    /// stays 0 when field 1 is missing.
    /// </summary>
    private static global::SytaVia.BattleRoomObjectKey Read(global::SytaVia.BattleRoomObjectKey value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleRoomObjectKey(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                // ReadByte takes a varint and narrows it to a byte. The writer only emits values
                // from 1 to 255 here.
                case 1: value.RoomObjKey = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // An empty 536 wrapper still produces a BattleRoomObjectKey, so the subtype survives even
        // when RoomObjKey is 0.
        if (value == null) { value = new global::SytaVia.BattleRoomObjectKey(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// CasterKey is written through the ObjectKey writer, so field 1 holds a further sub-message
    /// tagged 536 or 537 rather than the bare key fields.
    /// </summary>
    private static void Write(global::SytaVia.BattleVerifyAffectSkillInfo value, ProtoWriter dest)
    {
        // Exact-type test. Every list element in BattleVerifyDamageInfo must be exactly this
        // class.
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyAffectSkillInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyAffectSkillInfo), value.GetType());
        {
            global::SytaVia.ObjectKey v = value.CasterKey;
            if (v != null)
            {
                // WireType.String marks a length-delimited field. StartSubItem reserves room for
                // the length and EndSubItem fills it in once the nested bytes are known, so each
                // pair must enclose exactly one nested write.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // The token ties this StartSubItem to the EndSubItem below, which closes this
                // nested message and no other.
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                // After EndSubItem the writer is back at the outer message's level, so fields 2
                // and 3 land in BattleVerifyAffectSkillInfo and not inside the key.
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { byte v = value.UseSkillEffectIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.UseSkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Used for each element of the two affect-skill lists in BattleVerifyDamageInfo, always with
    /// null, so each element is a fresh object.
    /// </summary>
    private static global::SytaVia.BattleVerifyAffectSkillInfo Read(global::SytaVia.BattleVerifyAffectSkillInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleVerifyAffectSkillInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    // StartSubItem reads the length prefix and limits the reader to it, so the
                    // nested Read stops at the key's end. EndSubItem then moves past that length.
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The current CasterKey is passed in, so a second field 1 in the same message
                    // fills the same key object. The ObjectKey reader may return a different
                    // instance when the subtype changes.
                    global::SytaVia.ObjectKey item = Read(value.CasterKey, source);
                    ProtoReader.EndSubItem(token, source);
                    // Assigned only after EndSubItem, so CasterKey is replaced only when the key's
                    // sub-message has been read in full.
                    value.CasterKey = item;
                    break;
                }
                case 2: value.UseSkillEffectIndex = source.ReadByte(); break;
                case 3: value.UseSkillId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BattleVerifyAffectSkillInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes fifteen fields: four repeated lists (1, 3, 9, 11), two keys as sub-messages (2, 10)
    /// and nine scalars. Int lists are written unpacked, one header per element, so {7, 8} under
    /// field 3 becomes 0x18 0x07 0x18 0x08.
    /// </summary>
    private static void Write(global::SytaVia.BattleVerifyDamageInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyDamageInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyDamageInfo), value.GetType());
        {
            // A null list and an empty list both write nothing. The reader only touches the
            // property when a field 1 arrives, so neither case changes the property on read.
            global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo> list = value.AttackerAffectSkillList;
            if (list != null)
                foreach (var item in list)
                {
                    // Each element gets its own header and length prefix. Elements must not be
                    // null, because the element writer starts by calling GetType on its argument.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            global::SytaVia.ObjectKey v = value.AttackerKey;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            // Passive skill ids are plain ints, written as repeated varints under field 3 without
            // nested messages.
            global::System.Collections.Generic.List<int> list = value.AttackerNotAvailablePassiveSkillList;
            if (list != null)
                foreach (var item in list)
                {
                    // Unpacked form: each int pays its own header byte, 0x18, before its value.
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
        }
        { int v = value.Damage; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.DamagePercent; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { bool v = value.FirstActivation; if (v) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { int v = value.PostSeed; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.SeedUpdateCount; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            // The target-side list uses the same element writer as field 1, told apart only by
            // field number 9.
            global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo> list = value.TargetAffectSkillList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            // TargetKey goes through the ObjectKey writer, like AttackerKey, and lands in field 10
            // with its subtype wrapper inside.
            global::SytaVia.ObjectKey v = value.TargetKey;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            // Same unpacked encoding as field 3, under header 0x58 (11 << 3). A list {4} becomes
            // 0x58 0x04.
            global::System.Collections.Generic.List<int> list = value.TargetNotAvailablePassiveSkillList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
        }
        { global::SytaVia.AttackResult v = value.Type; if (v != 0) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { byte v = value.UseSkillEffectIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.UseSkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.UsedSeed; if (v != 0) { ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Called with null from each BattleVerifyInfo list, so every damage entry is a new object.
    /// Scalar fields can arrive in any order, and list fields append.
    /// </summary>
    private static global::SytaVia.BattleVerifyDamageInfo Read(global::SytaVia.BattleVerifyDamageInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleVerifyDamageInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    // The list is created only when the property is null. An existing list is
                    // appended to, so reading into an already-filled object adds elements rather
                    // than replacing them.
                    global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo> list = value.AttackerAffectSkillList ?? (value.AttackerAffectSkillList = new global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo>());
                    // FieldNumber is the number of the header just read. TryReadFieldHeader
                    // consumes the next header only if it repeats that number, so one pass reads a
                    // run of elements and leaves any other header for the outer loop.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Each element is read into a fresh object, passed as null, so elements
                        // never share state with existing ones.
                        global::SytaVia.BattleVerifyAffectSkillInfo item = Read((global::SytaVia.BattleVerifyAffectSkillInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // Passing the current AttackerKey lets a repeated field 2 fill the same key.
                    // Assigning the result back picks up any subtype object the ObjectKey reader
                    // made.
                    global::SytaVia.ObjectKey item = Read(value.AttackerKey, source);
                    ProtoReader.EndSubItem(token, source);
                    value.AttackerKey = item;
                    break;
                }
                case 3:
                {
                    global::System.Collections.Generic.List<int> list = value.AttackerNotAvailablePassiveSkillList ?? (value.AttackerNotAvailablePassiveSkillList = new global::System.Collections.Generic.List<int>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        // If elements of field 3 come in separate runs, say with field 4 between
                        // them, each run enters this case again and appends to the same list, so
                        // their order is kept.
                        list.Add(source.ReadInt32());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 4: value.Damage = source.ReadInt32(); break;
                case 5: value.DamagePercent = source.ReadInt32(); break;
                // The writer emits field 6 only when FirstActivation is true. A missing field
                // leaves the value the new object was given.
                case 6: value.FirstActivation = source.ReadBoolean(); break;
                case 7: value.PostSeed = source.ReadInt32(); break;
                case 8: value.SeedUpdateCount = source.ReadInt32(); break;
                case 9:
                {
                    // The target affect list is read the same way as field 1, into its own
                    // property.
                    global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo> list = value.TargetAffectSkillList ?? (value.TargetAffectSkillList = new global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BattleVerifyAffectSkillInfo item = Read((global::SytaVia.BattleVerifyAffectSkillInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 10:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // Same merging read as AttackerKey, under field 10.
                    global::SytaVia.ObjectKey item = Read(value.TargetKey, source);
                    ProtoReader.EndSubItem(token, source);
                    value.TargetKey = item;
                    break;
                }
                case 11:
                {
                    // Created on first use and appended to afterwards, so a target list that was
                    // empty when written stays as the new object has it.
                    global::System.Collections.Generic.List<int> list = value.TargetNotAvailablePassiveSkillList ?? (value.TargetNotAvailablePassiveSkillList = new global::System.Collections.Generic.List<int>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadInt32());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                // AttackResult is stored without a range check, as in the other enum casts.
                case 12: value.Type = (global::SytaVia.AttackResult)source.ReadInt32(); break;
                case 13: value.UseSkillEffectIndex = source.ReadByte(); break;
                case 14: value.UseSkillId = source.ReadInt32(); break;
                // UsedSeed is the last field the writer emits. Higher numbers can still appear and
                // are skipped by the default case.
                case 15: value.UsedSeed = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // An entry whose fields were all zero or null was written as an empty sub-message and
        // comes back here as a fresh object.
        if (value == null) { value = new global::SytaVia.BattleVerifyDamageInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// CasterKeys and TargetKey are typed as StageObjectKey but are written through the ObjectKey
    /// writer, so each goes into a 537 wrapper holding Id, Kind and TableId.
    /// </summary>
    private static void Write(global::SytaVia.BattleVerifyGather value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyGather)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyGather), value.GetType());
        {
            // Each caster key becomes its own field 1 element, so a list of three keys produces
            // three length-prefixed entries.
            global::System.Collections.Generic.List<global::SytaVia.StageObjectKey> list = value.CasterKeys;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    // The cast selects the ObjectKey overload, which adds the subtype header. A
                    // key with only Id = 9 becomes 0x0A 0x05, then the 537 header 0xCA 0x21,
                    // length 0x02 and the key's bytes 0x08 0x09.
                    Write((global::SytaVia.ObjectKey)item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            // A null TargetKey is left out entirely, so the reader never assigns the property.
            global::SytaVia.StageObjectKey v = value.TargetKey;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write((global::SytaVia.ObjectKey)v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Used for each BattleVerifyGatherList element in BattleVerifyInfo, always starting from null.
    /// </summary>
    private static global::SytaVia.BattleVerifyGather Read(global::SytaVia.BattleVerifyGather value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleVerifyGather(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.StageObjectKey> list = value.CasterKeys ?? (value.CasterKeys = new global::System.Collections.Generic.List<global::SytaVia.StageObjectKey>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // The ObjectKey reader returns whichever subtype the wrapper names. This
                        // cast throws InvalidCastException if the element held field 536, or held
                        // no subtype field and so gave a plain ObjectKey.
                        global::SytaVia.StageObjectKey item = (global::SytaVia.StageObjectKey)Read((global::SytaVia.ObjectKey)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // TargetKey is passed in as an ObjectKey so that repeated field 2 data fills
                    // the same key. The cast back can throw InvalidCastException in the same cases
                    // as the list elements.
                    global::SytaVia.StageObjectKey item = (global::SytaVia.StageObjectKey)Read((global::SytaVia.ObjectKey)value.TargetKey, source);
                    ProtoReader.EndSubItem(token, source);
                    value.TargetKey = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        // An empty gather entry still produces an object, so every list slot is non-null.
        if (value == null) { value = new global::SytaVia.BattleVerifyGather(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Nests up to four levels: the attack and defence lists hold BattleVerifyDamageInfo, which
    /// holds affect-skill lists, whose entries hold ObjectKey wrappers. Each level adds its own
    /// header and length prefix.
    /// </summary>
    private static void Write(global::SytaVia.BattleVerifyInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyInfo), value.GetType());
        {
            // Attack and defence entries share one type and one writer; only the field numbers 1
            // and 2 tell them apart.
            global::System.Collections.Generic.List<global::SytaVia.BattleVerifyDamageInfo> list = value.BattleVerifyAttackInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            // Each defence entry is written in full, including all its nested lists, before the
            // next entry starts.
            global::System.Collections.Generic.List<global::SytaVia.BattleVerifyDamageInfo> list = value.BattleVerifyDefenceInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            // Each gather entry carries caster and target keys, written through the ObjectKey
            // writer inside it.
            global::System.Collections.Generic.List<global::SytaVia.BattleVerifyGather> list = value.BattleVerifyGatherList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            // Each element is a BattleVerifyUseSkillInfos, itself a list of skill uses plus one
            // stage key.
            global::System.Collections.Generic.List<global::SytaVia.BattleVerifyUseSkillInfos> list = value.BattleVerifyUseSkillInfosList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { int v = value.ElapsedGameTick; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            // Killed keys go through the ObjectKey writer, so each field 6 element holds a 537
            // wrapper around the key fields.
            global::System.Collections.Generic.List<global::SytaVia.StageObjectKey> list = value.KillList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write((global::SytaVia.ObjectKey)item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { int v = value.PlayTimetick; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// FinishStageReqBase passes its current BattleVerifyInfo, so lists inside an existing object
    /// gain the decoded elements instead of being replaced.
    /// </summary>
    private static global::SytaVia.BattleVerifyInfo Read(global::SytaVia.BattleVerifyInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleVerifyInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    // The attack list is created on the first field 1, and each element is read
                    // fresh from null.
                    global::System.Collections.Generic.List<global::SytaVia.BattleVerifyDamageInfo> list = value.BattleVerifyAttackInfoList ?? (value.BattleVerifyAttackInfoList = new global::System.Collections.Generic.List<global::SytaVia.BattleVerifyDamageInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Each damage entry is read by the BattleVerifyDamageInfo reader, which
                        // handles its own nested lists and keys.
                        global::SytaVia.BattleVerifyDamageInfo item = Read((global::SytaVia.BattleVerifyDamageInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    global::System.Collections.Generic.List<global::SytaVia.BattleVerifyDamageInfo> list = value.BattleVerifyDefenceInfoList ?? (value.BattleVerifyDefenceInfoList = new global::System.Collections.Generic.List<global::SytaVia.BattleVerifyDamageInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BattleVerifyDamageInfo item = Read((global::SytaVia.BattleVerifyDamageInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 3:
                {
                    // Gather entries are read into new objects, and their keys are cast to
                    // StageObjectKey inside that reader.
                    global::System.Collections.Generic.List<global::SytaVia.BattleVerifyGather> list = value.BattleVerifyGatherList ?? (value.BattleVerifyGatherList = new global::System.Collections.Generic.List<global::SytaVia.BattleVerifyGather>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BattleVerifyGather item = Read((global::SytaVia.BattleVerifyGather)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 4:
                {
                    // Skill-use groups are read into new objects, one for each field 4 element.
                    global::System.Collections.Generic.List<global::SytaVia.BattleVerifyUseSkillInfos> list = value.BattleVerifyUseSkillInfosList ?? (value.BattleVerifyUseSkillInfosList = new global::System.Collections.Generic.List<global::SytaVia.BattleVerifyUseSkillInfos>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BattleVerifyUseSkillInfos item = Read((global::SytaVia.BattleVerifyUseSkillInfos)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 5: value.ElapsedGameTick = source.ReadInt32(); break;
                case 6:
                {
                    // The kill list is created on first use. Each element's key is cast as in the
                    // gather reader.
                    global::System.Collections.Generic.List<global::SytaVia.StageObjectKey> list = value.KillList ?? (value.KillList = new global::System.Collections.Generic.List<global::SytaVia.StageObjectKey>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // This cast throws InvalidCastException unless the element's wrapper was
                        // field 537.
                        global::SytaVia.StageObjectKey item = (global::SytaVia.StageObjectKey)Read((global::SytaVia.ObjectKey)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                // PlayTimetick and ElapsedGameTick are both plain int varints and keep their last
                // value if repeated.
                case 7: value.PlayTimetick = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // An empty verify message still gives an object with no list touched.
        if (value == null) { value = new global::SytaVia.BattleVerifyInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Two ints. A use with SkillId = 0 and UsedCount = 0 writes no bytes and becomes a sub-message
    /// of length 0.
    /// </summary>
    private static void Write(global::SytaVia.BattleVerifyUseSkillInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyUseSkillInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyUseSkillInfo), value.GetType());
        { int v = value.SkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.UsedCount; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// An empty sub-message skips the loop, and the tail creates the object, so every list slot in
    /// BattleVerifyUseSkillInfos is non-null.
    /// </summary>
    private static global::SytaVia.BattleVerifyUseSkillInfo Read(global::SytaVia.BattleVerifyUseSkillInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleVerifyUseSkillInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.SkillId = source.ReadInt32(); break;
                case 2: value.UsedCount = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // This is where a length-0 entry gets its object.
        if (value == null) { value = new global::SytaVia.BattleVerifyUseSkillInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// A group of skill uses followed by the stage key they belong to, written through the
    /// ObjectKey writer.
    /// </summary>
    private static void Write(global::SytaVia.BattleVerifyUseSkillInfos value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyUseSkillInfos)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyUseSkillInfos), value.GetType());
        {
            // Uses are written in list order, one field 1 sub-message for each.
            global::System.Collections.Generic.List<global::SytaVia.BattleVerifyUseSkillInfo> list = value.BattleVerifyUseSkillInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            // StageObjectKey is cast to ObjectKey when written, so field 2 holds a 537 wrapper.
            global::SytaVia.StageObjectKey v = value.StageObjectKey;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write((global::SytaVia.ObjectKey)v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Always called with null from the BattleVerifyInfo reader, so the group object is created
    /// here on its first field.
    /// </summary>
    private static global::SytaVia.BattleVerifyUseSkillInfos Read(global::SytaVia.BattleVerifyUseSkillInfos value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleVerifyUseSkillInfos(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    // The use list is created on demand, and runs of field 1 are appended in
                    // arrival order.
                    global::System.Collections.Generic.List<global::SytaVia.BattleVerifyUseSkillInfo> list = value.BattleVerifyUseSkillInfoList ?? (value.BattleVerifyUseSkillInfoList = new global::System.Collections.Generic.List<global::SytaVia.BattleVerifyUseSkillInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.BattleVerifyUseSkillInfo item = Read((global::SytaVia.BattleVerifyUseSkillInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The existing key, if any, is passed to the ObjectKey reader, and the result
                    // is cast back. A wrapper other than 537 makes the cast throw
                    // InvalidCastException.
                    global::SytaVia.StageObjectKey item = (global::SytaVia.StageObjectKey)Read((global::SytaVia.ObjectKey)value.StageObjectKey, source);
                    ProtoReader.EndSubItem(token, source);
                    value.StageObjectKey = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        // A group with no uses and no key still produces an object.
        if (value == null) { value = new global::SytaVia.BattleVerifyUseSkillInfos(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// GuildId is a 64-bit varint. GuildName is written whenever it is not null, with its UTF-8
    /// byte length as prefix.
    /// </summary>
    private static void Write(global::SytaVia.BroadCastGuildPromotion value, ProtoWriter dest)
    {
        // Runs both for a standalone value and inside the 547 wrapper the BroadCastObject writer
        // opens, so the exact-type test applies in both cases.
        if (value.GetType() != typeof(global::SytaVia.BroadCastGuildPromotion)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BroadCastGuildPromotion), value.GetType());
        { long v = value.GuildId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { string v = value.GuildName; if (v != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
    }

    /// <summary>
    /// The BroadCastObject reader calls this for field 547, passing the object it holds, possibly
    /// already this subtype, or null.
    /// </summary>
    private static global::SytaVia.BroadCastGuildPromotion Read(global::SytaVia.BroadCastGuildPromotion value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BroadCastGuildPromotion(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.GuildId = source.ReadInt64(); break;
                // ReadString decodes the UTF-8 bytes of the length-delimited field. A null
                // GuildName is never written, so a missing field 2 keeps the value the new object
                // was given.
                case 2: value.GuildName = source.ReadString(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // An empty 547 wrapper still turns the broadcast into a BroadCastGuildPromotion.
        if (value == null) { value = new global::SytaVia.BroadCastGuildPromotion(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Five fields: two ints, two longs and the SpawnEventType enum as a varint. OwnerId and
    /// Sequence can exceed int range and use ReadInt64 on the way back.
    /// </summary>
    private static void Write(global::SytaVia.BroadCastLandEvent value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BroadCastLandEvent)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BroadCastLandEvent), value.GetType());
        { int v = value.LandEventLevel; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.LandTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { long v = value.OwnerId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { long v = value.Sequence; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { global::SytaVia.SpawnEventType v = value.SpawnEventType; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    /// <summary>
    /// Reached through field 1368 of the BroadCastObject reader.
    /// </summary>
    private static global::SytaVia.BroadCastLandEvent Read(global::SytaVia.BroadCastLandEvent value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BroadCastLandEvent(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.LandEventLevel = source.ReadInt32(); break;
                case 2: value.LandTableId = source.ReadInt32(); break;
                // OwnerId and Sequence are read as Int64 to match the writer's WriteInt64.
                case 3: value.OwnerId = source.ReadInt64(); break;
                case 4: value.Sequence = source.ReadInt64(); break;
                case 5: value.SpawnEventType = (global::SytaVia.SpawnEventType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BroadCastLandEvent(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// RealtimeMatchType as a varint enum, RequestorPcId as a long and StageId as an int.
    /// </summary>
    private static void Write(global::SytaVia.BroadCastMatchInvite value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BroadCastMatchInvite)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BroadCastMatchInvite), value.GetType());
        { global::SytaVia.RealtimeMatchType v = value.RealtimeMatchType; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { long v = value.RequestorPcId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { int v = value.StageId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Reached through field 1129 of the BroadCastObject reader.
    /// </summary>
    private static global::SytaVia.BroadCastMatchInvite Read(global::SytaVia.BroadCastMatchInvite value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BroadCastMatchInvite(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                // The match type is stored without a range check.
                case 1: value.RealtimeMatchType = (global::SytaVia.RealtimeMatchType)source.ReadInt32(); break;
                case 2: value.RequestorPcId = source.ReadInt64(); break;
                case 3: value.StageId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BroadCastMatchInvite(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes the subtype first, then the base's own Type. A BroadCastVoice becomes field 545
    /// holding RecordTime, message and url, followed by field 1 with Type, so the reader meets 545
    /// first and creates the BroadCastVoice before Type arrives.
    /// </summary>
    private static void Write(global::SytaVia.BroadCastObject value, ProtoWriter dest)
    {
        // One token serves whichever branch runs. Each branch opens and closes its wrapper before
        // the base field is written.
        SubItemToken subToken;
        // The is-tests run in this order and the first match wins. Each matched class is checked
        // again for its exact type by its own writer, so a class derived from one of them passes
        // here but is rejected there.
        if (value is global::SytaVia.BroadCastRewardObject) { ProtoWriter.WriteFieldHeader(542, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.BroadCastRewardObject)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.BroadCastVoice) { ProtoWriter.WriteFieldHeader(545, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.BroadCastVoice)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.BroadCastShareItem) { ProtoWriter.WriteFieldHeader(546, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.BroadCastShareItem)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.BroadCastGuildPromotion) { ProtoWriter.WriteFieldHeader(547, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.BroadCastGuildPromotion)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.BroadCastMatchInvite) { ProtoWriter.WriteFieldHeader(1129, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.BroadCastMatchInvite)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.BroadCastProudRank) { ProtoWriter.WriteFieldHeader(1336, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.BroadCastProudRank)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.BroadCastLandEvent) { ProtoWriter.WriteFieldHeader(1368, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.BroadCastLandEvent)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.BroadCastObject)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BroadCastObject), value.GetType());
        { global::SytaVia.BroadCastObjectType v = value.Type; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    /// <summary>
    /// Loops over the base message's fields. A subtype field, numbered from 542 to 1368, chooses or
    /// creates the object and reads the wrapper into it, then continue skips the base switch. Field
    /// 1 and unknown numbers go to the second switch.
    /// </summary>
    private static global::SytaVia.BroadCastObject Read(global::SytaVia.BroadCastObject value, ProtoReader source)
    {
        int field;
        // One token serves all seven subtype cases, since only one wrapper is open at a time.
        SubItemToken subToken;
        // The same loop handles wrappers and base fields, so their order on the wire decides which
        // object the base fields land on.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 542: if (value != null && !(value is global::SytaVia.BroadCastRewardObject)) { global::SytaVia.BroadCastRewardObject sub = new global::SytaVia.BroadCastRewardObject(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.BroadCastObject)ProtoReader.Merge(source, value, sub); }
                    // With value null, the subtype reader creates the object, so the first subtype
                    // field sets the runtime class. A message that starts with 542 yields a new
                    // BroadCastRewardObject.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.BroadCastRewardObject)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 545: if (value != null && !(value is global::SytaVia.BroadCastVoice)) { global::SytaVia.BroadCastVoice sub = new global::SytaVia.BroadCastVoice(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.BroadCastObject)ProtoReader.Merge(source, value, sub); }
                    // A voice wrapper read into an existing BroadCastVoice fills that same object.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.BroadCastVoice)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 546: if (value != null && !(value is global::SytaVia.BroadCastShareItem)) { global::SytaVia.BroadCastShareItem sub = new global::SytaVia.BroadCastShareItem(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.BroadCastObject)ProtoReader.Merge(source, value, sub); }
                    // The share-item subtype carries an EquipItem, read through the
                    // SimpleEquipItem reader inside this wrapper.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.BroadCastShareItem)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 547: if (value != null && !(value is global::SytaVia.BroadCastGuildPromotion)) { global::SytaVia.BroadCastGuildPromotion sub = new global::SytaVia.BroadCastGuildPromotion(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.BroadCastObject)ProtoReader.Merge(source, value, sub); }
                    // Guild promotion wrapper. Its fields are a long and a string.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.BroadCastGuildPromotion)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 1129: if (value != null && !(value is global::SytaVia.BroadCastMatchInvite)) { global::SytaVia.BroadCastMatchInvite sub = new global::SytaVia.BroadCastMatchInvite(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.BroadCastObject)ProtoReader.Merge(source, value, sub); }
                    // Match invite wrapper under 1129. The number lies outside the 542 to 547
                    // range but is dispatched the same way.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.BroadCastMatchInvite)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 1336: if (value != null && !(value is global::SytaVia.BroadCastProudRank)) { global::SytaVia.BroadCastProudRank sub = new global::SytaVia.BroadCastProudRank(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.BroadCastObject)ProtoReader.Merge(source, value, sub); }
                    // Proud rank wrapper. Its Rank is a further ProudRank sub-message.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.BroadCastProudRank)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 1368: if (value != null && !(value is global::SytaVia.BroadCastLandEvent)) { global::SytaVia.BroadCastLandEvent sub = new global::SytaVia.BroadCastLandEvent(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.BroadCastObject)ProtoReader.Merge(source, value, sub); }
                    // Land event wrapper under 1368, the highest subtype number in this switch.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.BroadCastLandEvent)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // the subtype fields above make their object themselves; the other fields need this one
            if (value == null) { value = new global::SytaVia.BroadCastObject(); ProtoReader.NoteObject(value, source); }
            // Reached only for fields that are not subtype wrappers, because every wrapper case
            // ends in continue.
            switch (field)
            {
                // Type lands on whatever object is current: the subtype object if its wrapper came
                // first, otherwise a plain BroadCastObject created just above.
                case 1: value.Type = (global::SytaVia.BroadCastObjectType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // A broadcast with no fields at all becomes a plain BroadCastObject, not a subtype.
        if (value == null) { value = new global::SytaVia.BroadCastObject(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Lone enum writer: field 1 varint, written even for 0.
    /// </summary>
    private static void Write(global::SytaVia.BroadCastObjectType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Reads the raw varint as the enum; the argument is unused.
    /// </summary>
    private static global::SytaVia.BroadCastObjectType Read(global::SytaVia.BroadCastObjectType value, ProtoReader source)
    {
        return (global::SytaVia.BroadCastObjectType)source.ReadInt32();
    }

    /// <summary>
    /// Rank is a ProudRank sub-message under field 2. Rank 3 with Type 1 nests as 0x12 0x04
    /// followed by 0x08 0x03 0x10 0x01.
    /// </summary>
    private static void Write(global::SytaVia.BroadCastProudRank value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BroadCastProudRank)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BroadCastProudRank), value.GetType());
        { string v = value.GuildName; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        {
            // A null Rank is left out, and the reader then never assigns the property.
            global::SytaVia.ProudRank v = value.Rank;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                // ProudRank has its own exact-type test, so only that class can be nested here.
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { long v = value.RequestorPcId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    /// <summary>
    /// Reached through field 1336 of the BroadCastObject reader.
    /// </summary>
    private static global::SytaVia.BroadCastProudRank Read(global::SytaVia.BroadCastProudRank value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BroadCastProudRank(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.GuildName = source.ReadString(); break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The current Rank is passed in, so repeated field 2 data fills the same
                    // ProudRank.
                    global::SytaVia.ProudRank item = Read(value.Rank, source);
                    ProtoReader.EndSubItem(token, source);
                    value.Rank = item;
                    break;
                }
                case 3: value.RequestorPcId = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // An empty 1336 wrapper still produces a BroadCastProudRank.
        if (value == null) { value = new global::SytaVia.BroadCastProudRank(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// RewardObject goes through its base writer, so field 3 holds a subtype wrapper numbered from
    /// 516 to 798, followed by the base's Price, PriceType, Reason, SaleRate, SoldOut and Type.
    /// </summary>
    private static void Write(global::SytaVia.BroadCastRewardObject value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BroadCastRewardObject)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BroadCastRewardObject), value.GetType());
        { short v = value.AcquirementIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { short v = value.BaseGrade; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        {
            // A null RewardObject writes no field 3, so only the two shorts remain.
            global::SytaVia.RewardObject v = value.RewardObject;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                // The RewardObject writer picks the subtype wrapper from the runtime type of v.
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Reached through field 542 of the BroadCastObject reader.
    /// </summary>
    private static global::SytaVia.BroadCastRewardObject Read(global::SytaVia.BroadCastRewardObject value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BroadCastRewardObject(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AcquirementIndex = source.ReadInt16(); break;
                case 2: value.BaseGrade = source.ReadInt16(); break;
                case 3:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // Passing the current RewardObject lets a later field 3 fill the same object.
                    // The result is assigned back because the base reader may swap it for a
                    // subtype object.
                    global::SytaVia.RewardObject item = Read(value.RewardObject, source);
                    ProtoReader.EndSubItem(token, source);
                    // Set only after EndSubItem, so a half-read reward is never stored.
                    value.RewardObject = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BroadCastRewardObject(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// ItemData is typed as EquipItem but goes through the SimpleEquipItem writer, so field 1 holds
    /// a 514 wrapper followed by the inherited fields.
    /// </summary>
    private static void Write(global::SytaVia.BroadCastShareItem value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BroadCastShareItem)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BroadCastShareItem), value.GetType());
        {
            // A null ItemData writes no field 1, and Message is written only when it is not null.
            global::SytaVia.EquipItem v = value.ItemData;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                // The cast selects the SimpleEquipItem writer. Field 1 holds a 514 wrapper with
                // Exp, InvenType, the sub-stats and MainStatTableId, then the twelve
                // SimpleEquipItem fields, including ExpireTime, which that writer always emits.
                Write((global::SytaVia.SimpleEquipItem)v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { string v = value.Message; if (v != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
    }

    /// <summary>
    /// Reached through field 546 of the BroadCastObject reader.
    /// </summary>
    private static global::SytaVia.BroadCastShareItem Read(global::SytaVia.BroadCastShareItem value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BroadCastShareItem(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The SimpleEquipItem reader yields an EquipItem only when field 514 was
                    // present. Without it the result is a plain SimpleEquipItem and this cast
                    // throws InvalidCastException. An EquipItem written above always carries 514.
                    global::SytaVia.EquipItem item = (global::SytaVia.EquipItem)Read((global::SytaVia.SimpleEquipItem)value.ItemData, source);
                    ProtoReader.EndSubItem(token, source);
                    value.ItemData = item;
                    break;
                }
                case 2: value.Message = source.ReadString(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BroadCastShareItem(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// RecordTime is unsigned, so WriteUInt32 never uses the ten-byte form a negative int needs;
    /// every value up to 4,294,967,295 fits in five bytes. The lowercase message and url members
    /// are written when not null.
    /// </summary>
    private static void Write(global::SytaVia.BroadCastVoice value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BroadCastVoice)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BroadCastVoice), value.GetType());
        { uint v = value.RecordTime; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(v, dest); } }
        { string v = value.message; if (v != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { string v = value.url; if (v != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
    }

    /// <summary>
    /// Reached through field 545 of the BroadCastObject reader.
    /// </summary>
    private static global::SytaVia.BroadCastVoice Read(global::SytaVia.BroadCastVoice value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BroadCastVoice(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                // ReadUInt32 matches the unsigned varint written for RecordTime.
                case 1: value.RecordTime = source.ReadUInt32(); break;
                case 2: value.message = source.ReadString(); break;
                case 3: value.url = source.ReadString(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BroadCastVoice(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes AuthKey, then PcId. A request with AuthKey null and PcId 1 produces only 0x10 0x01.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.CFLoginReqPacket value, ProtoWriter dest)
    {
        // Exact-type test, so a derived request class is rejected instead of losing its extra
        // members.
        if (value.GetType() != typeof(global::M2Share.Packet.CFPacket.CFLoginReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.CFLoginReqPacket), value.GetType());
        { string v = value.AuthKey; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.PcId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    /// <summary>
    /// Mirrors the writer. The two fields may arrive in either order, because the loop dispatches
    /// on the field number, not on position.
    /// </summary>
    private static global::M2Share.Packet.CFPacket.CFLoginReqPacket Read(global::M2Share.Packet.CFPacket.CFLoginReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CFPacket.CFLoginReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AuthKey = source.ReadString(); break;
                case 2: value.PcId = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CFPacket.CFLoginReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Same layout as the login request, AuthKey under 1 and PcId under 2, so the bytes alone do
    /// not tell the two requests apart.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.CFReconnectReqPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CFPacket.CFReconnectReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.CFReconnectReqPacket), value.GetType());
        { string v = value.AuthKey; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.PcId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    /// <summary>
    /// Reads the same two fields as the login reader into a CFReconnectReqPacket.
    /// </summary>
    private static global::M2Share.Packet.CFPacket.CFReconnectReqPacket Read(global::M2Share.Packet.CFPacket.CFReconnectReqPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CFPacket.CFReconnectReqPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.AuthKey = source.ReadString(); break;
                case 2: value.PcId = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CFPacket.CFReconnectReqPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Lone enum writer for ChatChannelType: field 1 varint, written even for 0.
    /// </summary>
    private static void Write(global::SytaVia.ChatChannelType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as ChatChannelType; the argument is unused.
    /// </summary>
    private static global::SytaVia.ChatChannelType Read(global::SytaVia.ChatChannelType value, ProtoReader source)
    {
        return (global::SytaVia.ChatChannelType)source.ReadInt32();
    }

    /// <summary>
    /// Writes ChatInfo's own five fields. When written as a ChatUser, these sit inside the 1062
    /// wrapper and the seven ChatUser fields follow it.
    /// </summary>
    private static void Write(global::SytaVia.ChatInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.ChatInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.ChatInfo), value.GetType());
        {
            // BroadCastObject goes through its base writer, so field 1 may hold a subtype wrapper
            // before the base's Type.
            global::SytaVia.BroadCastObject v = value.BroadCastObject;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { global::SytaVia.ChatChannelType v = value.ChatType; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { global::System.DateTime v = value.LastChatUtcTime; ProtoWriter.WriteFieldHeader(3, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
        { string v = value.Message; if (v != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { global::SytaVia.ChattingType v = value.Type; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    /// <summary>
    /// Reached through field 1062 of the ChatUser reader, with that reader's current object or
    /// null.
    /// </summary>
    private static global::SytaVia.ChatInfo Read(global::SytaVia.ChatInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.ChatInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The current BroadCastObject is passed in and may come back as a different
                    // instance if a subtype wrapper converts it.
                    global::SytaVia.BroadCastObject item = Read(value.BroadCastObject, source);
                    ProtoReader.EndSubItem(token, source);
                    value.BroadCastObject = item;
                    break;
                }
                case 2: value.ChatType = (global::SytaVia.ChatChannelType)source.ReadInt32(); break;
                // ReadDateTime reads the nested time value that WriteDateTime wrote under field 3.
                // The writer emits this field even for DateTime.MinValue, so every ChatInfo it
                // produces carries it.
                case 3: value.LastChatUtcTime = BclHelpers.ReadDateTime(source); break;
                case 4: value.Message = source.ReadString(); break;
                case 5: value.Type = (global::SytaVia.ChattingType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.ChatInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes the subtype wrapper first, numbered 1062 to 1064, then the seven ChatUser fields. A
    /// WhisperChatUserInfo becomes 1064 holding GuildName, followed by AdminInfo, ClassId, Faction,
    /// Level, Sender, SenderPcId and VipLevel.
    /// </summary>
    private static void Write(global::SytaVia.ChatUser value, ProtoWriter dest)
    {
        SubItemToken subToken;
        // The first matching is-test wins, and the subtype's own writer then applies its
        // exact-type test.
        if (value is global::SytaVia.ChatInfo) { ProtoWriter.WriteFieldHeader(1062, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.ChatInfo)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.PrevChatPacketMessage) { ProtoWriter.WriteFieldHeader(1063, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.PrevChatPacketMessage)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.WhisperChatUserInfo) { ProtoWriter.WriteFieldHeader(1064, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.WhisperChatUserInfo)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.ChatUser)) ThrowUnexpectedSubtype(typeof(global::SytaVia.ChatUser), value.GetType());
        { global::SytaVia.AdminLevel v = value.AdminInfo; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.ClassId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { global::SytaVia.Faction v = value.Faction; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { short v = value.Level; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { string v = value.Sender; if (v != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.SenderPcId; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { short v = value.VipLevel; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
    }

    /// <summary>
    /// Wrapper fields choose or create the subtype object and continue. Every other field goes to
    /// the base switch on the current object.
    /// </summary>
    private static global::SytaVia.ChatUser Read(global::SytaVia.ChatUser value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // Only 1062, 1063 and 1064 are handled here; any other number falls through to the
            // base fields.
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 1062: if (value != null && !(value is global::SytaVia.ChatInfo)) { global::SytaVia.ChatInfo sub = new global::SytaVia.ChatInfo(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.ChatUser)ProtoReader.Merge(source, value, sub); }
                    // With value null, the ChatInfo reader creates the object, so a message that
                    // starts with 1062 becomes a ChatInfo.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.ChatInfo)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 1063: if (value != null && !(value is global::SytaVia.PrevChatPacketMessage)) { global::SytaVia.PrevChatPacketMessage sub = new global::SytaVia.PrevChatPacketMessage(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.ChatUser)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.PrevChatPacketMessage)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 1064: if (value != null && !(value is global::SytaVia.WhisperChatUserInfo)) { global::SytaVia.WhisperChatUserInfo sub = new global::SytaVia.WhisperChatUserInfo(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.ChatUser)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.WhisperChatUserInfo)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // the subtype fields above make their object themselves; the other fields need this one
            if (value == null) { value = new global::SytaVia.ChatUser(); ProtoReader.NoteObject(value, source); }
            // From here on, value is non-null: either the subtype object or a new ChatUser.
            switch (field)
            {
                // AdminInfo and Faction are enums, stored without a range check.
                case 1: value.AdminInfo = (global::SytaVia.AdminLevel)source.ReadInt32(); break;
                case 2: value.ClassId = source.ReadInt32(); break;
                case 3: value.Faction = (global::SytaVia.Faction)source.ReadInt32(); break;
                // Level and VipLevel are shorts, narrowed from the varint by ReadInt16.
                case 4: value.Level = source.ReadInt16(); break;
                case 5: value.Sender = source.ReadString(); break;
                case 6: value.SenderPcId = source.ReadInt64(); break;
                case 7: value.VipLevel = source.ReadInt16(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // A message with no fields becomes a plain ChatUser, not a subtype.
        if (value == null) { value = new global::SytaVia.ChatUser(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Lone enum writer for ChattingType, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.ChattingType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as ChattingType; the argument is unused.
    /// </summary>
    private static global::SytaVia.ChattingType Read(global::SytaVia.ChattingType value, ProtoReader source)
    {
        return (global::SytaVia.ChattingType)source.ReadInt32();
    }

    /// <summary>
    /// Lone enum writer for ContentsErrorCode. Unlike the ErrorCode members of the answer packets,
    /// a 0 is still written here.
    /// </summary>
    private static void Write(global::SytaVia.ContentsErrorCode value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as ContentsErrorCode; the argument is unused.
    /// </summary>
    private static global::SytaVia.ContentsErrorCode Read(global::SytaVia.ContentsErrorCode value, ProtoReader source)
    {
        return (global::SytaVia.ContentsErrorCode)source.ReadInt32();
    }

    /// <summary>
    /// Three id lists, each written unpacked under its own number: guild member ids as longs under
    /// 1, NPC ids as longs under 2, class ids as ints under 3.
    /// </summary>
    private static void Write(global::SytaVia.EnterStageReqBase value, ProtoWriter dest)
    {
        // Exact type only, so an instance of a derived request class is passed to
        // ThrowUnexpectedSubtype.
        if (value.GetType() != typeof(global::SytaVia.EnterStageReqBase)) ThrowUnexpectedSubtype(typeof(global::SytaVia.EnterStageReqBase), value.GetType());
        {
            global::System.Collections.Generic.List<long> list = value.GuildMemberPcIdList;
            if (list != null)
                foreach (var item in list)
                {
                    // Each long has its own header 0x08, so {5, 6} becomes 0x08 0x05 0x08 0x06.
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(item, dest);
                }
        }
        {
            global::System.Collections.Generic.List<long> list = value.NpcIdList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(item, dest);
                }
        }
        {
            global::System.Collections.Generic.List<int> list = value.PcClassList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
        }
    }

    /// <summary>
    /// No EnterStageReqBase is created here, so value must come from the caller. With null,
    /// ThrowCannotCreateInstance is called on the first field, or at the end for an empty message.
    /// </summary>
    private static global::SytaVia.EnterStageReqBase Read(global::SytaVia.EnterStageReqBase value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // Checked on every field, before the switch touches a property of value.
            if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.EnterStageReqBase));
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<long> list = value.GuildMemberPcIdList ?? (value.GuildMemberPcIdList = new global::System.Collections.Generic.List<long>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        // Guild member ids append in arrival order, including runs split by other
                        // fields.
                        list.Add(source.ReadInt64());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    global::System.Collections.Generic.List<long> list = value.NpcIdList ?? (value.NpcIdList = new global::System.Collections.Generic.List<long>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadInt64());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 3:
                {
                    global::System.Collections.Generic.List<int> list = value.PcClassList ?? (value.PcClassList = new global::System.Collections.Generic.List<int>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadInt32());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        // Also reached for a message with no fields, so even an empty sub-message needs a supplied
        // instance.
        if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.EnterStageReqBase));
        return value;
    }

    /// <summary>
    /// Writes EquipItem's own four fields only. The SimpleEquipItem writer reaches this inside
    /// field 514 and writes the inherited fields after it.
    /// </summary>
    private static void Write(global::SytaVia.EquipItem value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.EquipItem)) ThrowUnexpectedSubtype(typeof(global::SytaVia.EquipItem), value.GetType());
        { int v = value.Exp; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { byte v = value.InvenType; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            // Sub-stats are written as one sub-message each, in list order, under field 3.
            global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo> list = value.ItemSubStatInfoList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { int v = value.MainStatTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Reached through field 514 of the SimpleEquipItem reader, which passes its current object or
    /// null.
    /// </summary>
    private static global::SytaVia.EquipItem Read(global::SytaVia.EquipItem value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.EquipItem(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Exp = source.ReadInt32(); break;
                case 2: value.InvenType = source.ReadByte(); break;
                case 3:
                {
                    // The sub-stat list is created on demand and appended to; each entry is read
                    // fresh from null.
                    global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo> list = value.ItemSubStatInfoList ?? (value.ItemSubStatInfoList = new global::System.Collections.Generic.List<global::SytaVia.ItemSubStatInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.ItemSubStatInfo item = Read((global::SytaVia.ItemSubStatInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 4: value.MainStatTableId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.EquipItem(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// A single enum member. ErrorCode 0 writes nothing, so the answer is an empty message, and the
    /// reader then returns an object with ErrorCode as the constructor left it.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.FCLoginAnsPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CFPacket.FCLoginAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.FCLoginAnsPacket), value.GetType());
        { global::SytaVia.ContentsErrorCode v = value.ErrorCode; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    /// <summary>
    /// Reads ErrorCode without a range check; unknown fields are skipped.
    /// </summary>
    private static global::M2Share.Packet.CFPacket.FCLoginAnsPacket Read(global::M2Share.Packet.CFPacket.FCLoginAnsPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::M2Share.Packet.CFPacket.FCLoginAnsPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::M2Share.Packet.CFPacket.FCLoginAnsPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Same one-field layout as the login answer: ErrorCode under 1, left out when 0.
    /// </summary>
    private static void Write(global::M2Share.Packet.CFPacket.FCReconnectAnsPacket value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CFPacket.FCReconnectAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CFPacket.FCReconnectAnsPacket), value.GetType());
        { global::SytaVia.ContentsErrorCode v = value.ErrorCode; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    /// <summary>
    /// Lone enum writer for Faction, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.Faction value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as Faction; the argument is unused.
    /// </summary>
    private static global::SytaVia.Faction Read(global::SytaVia.Faction value, ProtoReader source)
    {
        return (global::SytaVia.Faction)source.ReadInt32();
    }

    /// <summary>
    /// Writes two bonus lists, an NPC id list, three scalars and the reward dictionary. Each
    /// dictionary entry becomes its own field 7 sub-message.
    /// </summary>
    private static void Write(global::SytaVia.FinishStageAnsBase value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.FinishStageAnsBase)) ThrowUnexpectedSubtype(typeof(global::SytaVia.FinishStageAnsBase), value.GetType());
        {
            // Player bonuses under 1 and NPC bonuses under 2 share one element writer.
            global::System.Collections.Generic.List<global::SytaVia.AdditionalBonusData> list = value.AdditionalBonusDataList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            global::System.Collections.Generic.List<global::SytaVia.AdditionalBonusData> list = value.AdditionalNpcBonusDataList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            // Boost NPC ids go out as unpacked longs under field 3.
            global::System.Collections.Generic.List<long> list = value.BoostNpcIdList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(item, dest);
                }
        }
        { global::SytaVia.StageFinishReason v = value.FinishReason; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.GainExp; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.GainNpcExp; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            // Each entry becomes a field 7 sub-message with the key under 1 and the reward list
            // under 2. Entries follow the dictionary's enumeration order.
            global::System.Collections.Generic.Dictionary<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> dict = value.RewardObjectDic;
            if (dict != null)
                foreach (var pair in dict)
                {
                    ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    // The entry writer leaves out a key of 0 and writes an empty reward list as
                    // nothing.
                    Write(pair, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    /// <summary>
    /// No FinishStageAnsBase is created here, so the caller must supply the instance, as in the
    /// other non-creatable base readers.
    /// </summary>
    private static global::SytaVia.FinishStageAnsBase Read(global::SytaVia.FinishStageAnsBase value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // The check comes before the switch, because every case writes into value.
            if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));
            switch (field)
            {
                case 1:
                {
                    global::System.Collections.Generic.List<global::SytaVia.AdditionalBonusData> list = value.AdditionalBonusDataList ?? (value.AdditionalBonusDataList = new global::System.Collections.Generic.List<global::SytaVia.AdditionalBonusData>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.AdditionalBonusData item = Read((global::SytaVia.AdditionalBonusData)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    global::System.Collections.Generic.List<global::SytaVia.AdditionalBonusData> list = value.AdditionalNpcBonusDataList ?? (value.AdditionalNpcBonusDataList = new global::System.Collections.Generic.List<global::SytaVia.AdditionalBonusData>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.AdditionalBonusData item = Read((global::SytaVia.AdditionalBonusData)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 3:
                {
                    // Boost ids append to an existing list, so reading into a filled object adds
                    // to it.
                    global::System.Collections.Generic.List<long> list = value.BoostNpcIdList ?? (value.BoostNpcIdList = new global::System.Collections.Generic.List<long>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadInt64());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 4: value.FinishReason = (global::SytaVia.StageFinishReason)source.ReadInt32(); break;
                case 5: value.GainExp = source.ReadInt32(); break;
                case 6: value.GainNpcExp = source.ReadInt32(); break;
                case 7:
                {
                    // The dictionary is created on the first field 7 and reused afterwards.
                    global::System.Collections.Generic.Dictionary<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> dict = value.RewardObjectDic ?? (value.RewardObjectDic = new global::System.Collections.Generic.Dictionary<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // default(KeyValuePair) supplies key 0 and a null list, and the pair
                        // reader keeps them when fields 1 or 2 are absent. An entry whose list was
                        // empty therefore comes back with a null list.
                        global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> pair = Read(default(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>), source);
                        ProtoReader.EndSubItem(token, source);
                        // Dictionary.Add throws ArgumentException for a key already present,
                        // whether it appeared earlier in this message or was in the dictionary
                        // before reading.
                        dict.Add(pair.Key, pair.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));
        return value;
    }

    /// <summary>
    /// One nested member: BattleVerifyInfo under field 1, written only when it is not null.
    /// </summary>
    private static void Write(global::SytaVia.FinishStageReqBase value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.FinishStageReqBase)) ThrowUnexpectedSubtype(typeof(global::SytaVia.FinishStageReqBase), value.GetType());
        {
            global::SytaVia.BattleVerifyInfo v = value.BattleVerifyInfo;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// No FinishStageReqBase is created here; a null value is reported through
    /// ThrowCannotCreateInstance.
    /// </summary>
    private static global::SytaVia.FinishStageReqBase Read(global::SytaVia.FinishStageReqBase value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageReqBase));
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The current BattleVerifyInfo is passed in, so its existing lists gain the
                    // decoded entries.
                    global::SytaVia.BattleVerifyInfo item = Read(value.BattleVerifyInfo, source);
                    ProtoReader.EndSubItem(token, source);
                    value.BattleVerifyInfo = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageReqBase));
        return value;
    }

    /// <summary>
    /// Lone enum writer for Gender, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.Gender value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as Gender; the argument is unused.
    /// </summary>
    private static global::SytaVia.Gender Read(global::SytaVia.Gender value, ProtoReader source)
    {
        return (global::SytaVia.Gender)source.ReadInt32();
    }

    /// <summary>
    /// Lone enum writer for ItemCategory, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.ItemCategory value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as ItemCategory; the argument is unused.
    /// </summary>
    private static global::SytaVia.ItemCategory Read(global::SytaVia.ItemCategory value, ProtoReader source)
    {
        return (global::SytaVia.ItemCategory)source.ReadInt32();
    }

    /// <summary>
    /// Lone enum writer for ItemPeriodType, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.ItemPeriodType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as ItemPeriodType; the argument is unused.
    /// </summary>
    private static global::SytaVia.ItemPeriodType Read(global::SytaVia.ItemPeriodType value, ProtoReader source)
    {
        return (global::SytaVia.ItemPeriodType)source.ReadInt32();
    }

    /// <summary>
    /// Lone enum writer for ItemRarity, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.ItemRarity value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as ItemRarity; the argument is unused.
    /// </summary>
    private static global::SytaVia.ItemRarity Read(global::SytaVia.ItemRarity value, ProtoReader source)
    {
        return (global::SytaVia.ItemRarity)source.ReadInt32();
    }

    /// <summary>
    /// IsLock is a byte, PowerUpSubStatTableId a short and SubStatTableId an int, all written as
    /// varints and left out when 0.
    /// </summary>
    private static void Write(global::SytaVia.ItemSubStatInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.ItemSubStatInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.ItemSubStatInfo), value.GetType());
        { byte v = value.IsLock; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { short v = value.PowerUpSubStatTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { int v = value.SubStatTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Each EquipItem sub-stat entry is read from null here.
    /// </summary>
    private static global::SytaVia.ItemSubStatInfo Read(global::SytaVia.ItemSubStatInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.ItemSubStatInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                // IsLock is narrowed to a byte by ReadByte.
                case 1: value.IsLock = source.ReadByte(); break;
                case 2: value.PowerUpSubStatTableId = source.ReadInt16(); break;
                case 3: value.SubStatTableId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.ItemSubStatInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes one EquipList entry: the byte key under 1 and the item info under 2. There is no
    /// subtype test because KeyValuePair is a struct.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo> value, ProtoWriter dest)
    {
        { byte v = value.Key; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        {
            // A null item info writes no field 2, and the pair reads back with a null Value.
            global::SytaVia.SimpleBattleObjItemInfo v = value.Value;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Starts from the pair passed in (callers pass default) and builds a new pair at the end,
    /// since a KeyValuePair cannot be changed in place.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo> Read(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo> value, ProtoReader source)
    {
        // Key and value are copied into locals so that each field can update them before the final
        // pair is built.
        byte key = value.Key;
        global::SytaVia.SimpleBattleObjItemInfo val = value.Value;
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    key = source.ReadByte();
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // Passing val means a repeated field 2 fills the same item info object.
                    global::SytaVia.SimpleBattleObjItemInfo item = Read(val, source);
                    ProtoReader.EndSubItem(token, source);
                    val = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        // Key 0 with a null value when the entry's sub-message was empty.
        return new global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>(key, val);
    }

    /// <summary>
    /// Writes one RewardObjectDic entry: the enum key under 1, then each reward as a repeated field
    /// 2 sub-message.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> value, ProtoWriter dest)
    {
        { global::SytaVia.StageFinishRewardType v = value.Key; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        {
            // A null list and an empty list both write nothing, so both read back as a null Value.
            global::System.Collections.Generic.List<global::SytaVia.StageRewardItem> list = value.Value;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    /// <summary>
    /// The returned pair is added to the dictionary by the FinishStageAnsBase reader.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> Read(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> value, ProtoReader source)
    {
        global::SytaVia.StageFinishRewardType key = value.Key;
        global::System.Collections.Generic.List<global::SytaVia.StageRewardItem> val = value.Value;
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    key = (global::SytaVia.StageFinishRewardType)source.ReadInt32();
                    break;
                }
                case 2:
                {
                    // The list is created on the first field 2. A second run of field 2 after a
                    // field 1 appends to it.
                    global::System.Collections.Generic.List<global::SytaVia.StageRewardItem> list = val ?? (val = new global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.StageRewardItem item = Read((global::SytaVia.StageRewardItem)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        // Key 0 when field 1 was left out because the key was 0.
        return new global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>(key, val);
    }

    /// <summary>
    /// ObjectKey writes no fields of its own. A StageObjectKey goes out as a 537 wrapper, a
    /// BattleRoomObjectKey as 536, and an exact ObjectKey as an empty message.
    /// </summary>
    private static void Write(global::SytaVia.ObjectKey value, ProtoWriter dest)
    {
        SubItemToken subToken;
        // A class derived from BattleRoomObjectKey or StageObjectKey matches here and is then
        // rejected by that writer's exact-type test.
        if (value is global::SytaVia.BattleRoomObjectKey) { ProtoWriter.WriteFieldHeader(536, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.BattleRoomObjectKey)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.StageObjectKey) { ProtoWriter.WriteFieldHeader(537, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.StageObjectKey)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.ObjectKey)) ThrowUnexpectedSubtype(typeof(global::SytaVia.ObjectKey), value.GetType());
    }

    /// <summary>
    /// Only fields 536 and 537 mean anything here. Every other number is skipped, and a message
    /// with neither returns a plain ObjectKey.
    /// </summary>
    private static global::SytaVia.ObjectKey Read(global::SytaVia.ObjectKey value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 536: if (value != null && !(value is global::SytaVia.BattleRoomObjectKey)) { global::SytaVia.BattleRoomObjectKey sub = new global::SytaVia.BattleRoomObjectKey(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.ObjectKey)ProtoReader.Merge(source, value, sub); }
                    // After continue, the loop reads the next header of the ObjectKey message. A
                    // second subtype field in the same message switches the object again.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.BattleRoomObjectKey)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 537: if (value != null && !(value is global::SytaVia.StageObjectKey)) { global::SytaVia.StageObjectKey sub = new global::SytaVia.StageObjectKey(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.ObjectKey)ProtoReader.Merge(source, value, sub); }
                    // A StageObjectKey passed in by a caller and matched by 537 is filled in
                    // place, so repeated key data merges into one object.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.StageObjectKey)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // No base fields exist, so any header that is not a wrapper is discarded with its
            // payload.
            source.SkipField();
        }
        // An empty key message yields a plain ObjectKey, which makes the StageObjectKey casts in
        // the callers throw InvalidCastException.
        if (value == null) { value = new global::SytaVia.ObjectKey(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// One member, PcId under field 1, left out when 0.
    /// </summary>
    private static void Write(global::SytaVia.PartyPlayAnsBase value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.PartyPlayAnsBase)) ThrowUnexpectedSubtype(typeof(global::SytaVia.PartyPlayAnsBase), value.GetType());
        { long v = value.PcId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    /// <summary>
    /// No PartyPlayAnsBase is created here; the caller must pass the instance to fill.
    /// </summary>
    private static global::SytaVia.PartyPlayAnsBase Read(global::SytaVia.PartyPlayAnsBase value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.PartyPlayAnsBase));
            switch (field)
            {
                case 1: value.PcId = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.PartyPlayAnsBase));
        return value;
    }

    /// <summary>
    /// LastChatUtcTime is always written under field 1, so a PrevChatPacketMessage sub-message is
    /// never empty.
    /// </summary>
    private static void Write(global::SytaVia.PrevChatPacketMessage value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.PrevChatPacketMessage)) ThrowUnexpectedSubtype(typeof(global::SytaVia.PrevChatPacketMessage), value.GetType());
        { global::System.DateTime v = value.LastChatUtcTime; ProtoWriter.WriteFieldHeader(1, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
        { string v = value.Message; if (v != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { global::SytaVia.ChattingType v = value.Type; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        {
            // obj goes through the BroadCastObject writer, so field 4 may hold a subtype wrapper
            // before the base's Type.
            global::SytaVia.BroadCastObject v = value.obj;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Reached through field 1063 of the ChatUser reader.
    /// </summary>
    private static global::SytaVia.PrevChatPacketMessage Read(global::SytaVia.PrevChatPacketMessage value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.PrevChatPacketMessage(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                // Reads the nested time value from field 1, which the writer always includes.
                case 1: value.LastChatUtcTime = BclHelpers.ReadDateTime(source); break;
                case 2: value.Message = source.ReadString(); break;
                case 3: value.Type = (global::SytaVia.ChattingType)source.ReadInt32(); break;
                case 4:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.BroadCastObject item = Read(value.obj, source);
                    ProtoReader.EndSubItem(token, source);
                    value.obj = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.PrevChatPacketMessage(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Rank under 1 and the rank type enum under 2, both left out when 0.
    /// </summary>
    private static void Write(global::SytaVia.ProudRank value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.ProudRank)) ThrowUnexpectedSubtype(typeof(global::SytaVia.ProudRank), value.GetType());
        { int v = value.Rank; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { global::SytaVia.UserRankType v = value.Type; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    /// <summary>
    /// Reached from the BroadCastProudRank reader with its current Rank or null.
    /// </summary>
    private static global::SytaVia.ProudRank Read(global::SytaVia.ProudRank value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.ProudRank(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Rank = source.ReadInt32(); break;
                case 2: value.Type = (global::SytaVia.UserRankType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.ProudRank(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Lone enum writer for RealtimeMatchType, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.RealtimeMatchType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as RealtimeMatchType; the argument is unused.
    /// </summary>
    private static global::SytaVia.RealtimeMatchType Read(global::SytaVia.RealtimeMatchType value, ProtoReader source)
    {
        return (global::SytaVia.RealtimeMatchType)source.ReadInt32();
    }

    /// <summary>
    /// Writes nine fields. Position is always written, even when it is all zeros, while every other
    /// member is left out at its default.
    /// </summary>
    private static void Write(global::SytaVia.RenderInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.RenderInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.RenderInfo), value.GetType());
        { int v = value.ClassId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        {
            global::SytaVia.BaseCustomizeData v = value.CustomizeData;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            // EquipList is a list of pairs, not a dictionary, so each pair goes out as its own
            // field 3 sub-message, in list order.
            global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>> list = value.EquipList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        { global::SytaVia.Gender v = value.Gender; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { string v = value.Name; if (v != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.PcId; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        {
            // Position is not null-tested and is always present. An all-zero vector gives the
            // header 0x3A followed by length 0x00.
            global::SytaVia.SharedVector3 v = value.Position;
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(v, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        { int v = value.SelectedHonorTitle; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { short v = value.VipLevel; if (v != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
    }

    /// <summary>
    /// Creates the RenderInfo on its first field. Position is read from the current value and
    /// assigned back.
    /// </summary>
    private static global::SytaVia.RenderInfo Read(global::SytaVia.RenderInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.RenderInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ClassId = source.ReadInt32(); break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    global::SytaVia.BaseCustomizeData item = Read(value.CustomizeData, source);
                    ProtoReader.EndSubItem(token, source);
                    value.CustomizeData = item;
                    break;
                }
                case 3:
                {
                    // Unlike RewardObjectDic, EquipList is a list of pairs, so the same key may
                    // appear twice and each entry is kept in arrival order.
                    global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>> list = value.EquipList ?? (value.EquipList = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo> item = Read(default(global::System.Collections.Generic.KeyValuePair<byte, global::SytaVia.SimpleBattleObjItemInfo>), source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 4: value.Gender = (global::SytaVia.Gender)source.ReadInt32(); break;
                case 5: value.Name = source.ReadString(); break;
                case 6: value.PcId = source.ReadInt64(); break;
                case 7:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // Read from the current Position and assigned back, because the vector reader
                    // returns an updated copy.
                    global::SytaVia.SharedVector3 item = Read(value.Position, source);
                    ProtoReader.EndSubItem(token, source);
                    value.Position = item;
                    break;
                }
                case 8: value.SelectedHonorTitle = source.ReadInt32(); break;
                case 9: value.VipLevel = source.ReadInt16(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.RenderInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Six members: the ClassName string, the grade byte, the rarity enum and three ints.
    /// </summary>
    private static void Write(global::SytaVia.RewardEquipment value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.RewardEquipment)) ThrowUnexpectedSubtype(typeof(global::SytaVia.RewardEquipment), value.GetType());
        { string v = value.ClassName; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { byte v = value.ItemGrade; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { global::SytaVia.ItemRarity v = value.ItemRarity; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.ItemSetTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.ItemSkillRate; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.ItemTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Reached through field 517 of the RewardObject reader.
    /// </summary>
    private static global::SytaVia.RewardEquipment Read(global::SytaVia.RewardEquipment value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.RewardEquipment(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ClassName = source.ReadString(); break;
                // ItemGrade is narrowed to a byte by ReadByte.
                case 2: value.ItemGrade = source.ReadByte(); break;
                case 3: value.ItemRarity = (global::SytaVia.ItemRarity)source.ReadInt32(); break;
                case 4: value.ItemSetTableId = source.ReadInt32(); break;
                case 5: value.ItemSkillRate = source.ReadInt32(); break;
                case 6: value.ItemTableId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.RewardEquipment(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// The single member is written through the SimpleEquipItem writer, so field 1 holds a 514
    /// wrapper and the inherited item fields.
    /// </summary>
    private static void Write(global::SytaVia.RewardEquipmentDetail value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.RewardEquipmentDetail)) ThrowUnexpectedSubtype(typeof(global::SytaVia.RewardEquipmentDetail), value.GetType());
        {
            global::SytaVia.EquipItem v = value.EquipItemBaseData;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                // The cast selects the base writer, which adds the 514 wrapper for an EquipItem.
                Write((global::SytaVia.SimpleEquipItem)v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Reached through field 521 of the RewardObject reader.
    /// </summary>
    private static global::SytaVia.RewardEquipmentDetail Read(global::SytaVia.RewardEquipmentDetail value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.RewardEquipmentDetail(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The cast to EquipItem throws InvalidCastException unless the nested message
                    // carried field 514.
                    global::SytaVia.EquipItem item = (global::SytaVia.EquipItem)Read((global::SytaVia.SimpleEquipItem)value.EquipItemBaseData, source);
                    ProtoReader.EndSubItem(token, source);
                    value.EquipItemBaseData = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.RewardEquipmentDetail(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// One int member, ItemTableId under field 1.
    /// </summary>
    private static void Write(global::SytaVia.RewardHonorTitle value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.RewardHonorTitle)) ThrowUnexpectedSubtype(typeof(global::SytaVia.RewardHonorTitle), value.GetType());
        { int v = value.ItemTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Reached through field 798 of the RewardObject reader.
    /// </summary>
    private static global::SytaVia.RewardHonorTitle Read(global::SytaVia.RewardHonorTitle value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.RewardHonorTitle(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ItemTableId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.RewardHonorTitle(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// ItemAmount under 1 and ItemTableId under 2, each left out when 0.
    /// </summary>
    private static void Write(global::SytaVia.RewardItem value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.RewardItem)) ThrowUnexpectedSubtype(typeof(global::SytaVia.RewardItem), value.GetType());
        { int v = value.ItemAmount; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.ItemTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Reached through field 516 of the RewardObject reader.
    /// </summary>
    private static global::SytaVia.RewardItem Read(global::SytaVia.RewardItem value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.RewardItem(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ItemAmount = source.ReadInt32(); break;
                case 2: value.ItemTableId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.RewardItem(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// One int member, LandTableId under field 1.
    /// </summary>
    private static void Write(global::SytaVia.RewardLand value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.RewardLand)) ThrowUnexpectedSubtype(typeof(global::SytaVia.RewardLand), value.GetType());
        { int v = value.LandTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Reached through field 520 of the RewardObject reader.
    /// </summary>
    private static global::SytaVia.RewardLand Read(global::SytaVia.RewardLand value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.RewardLand(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.LandTableId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.RewardLand(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// A RewardNpcInven goes out as a 519 wrapper, followed by the RewardNpc fields Grade, Level
    /// and NpcClassId.
    /// </summary>
    private static void Write(global::SytaVia.RewardNpc value, ProtoWriter dest)
    {
        SubItemToken subToken;
        // Only one subtype is tested; any other class derived from RewardNpc is passed to
        // ThrowUnexpectedSubtype.
        if (value is global::SytaVia.RewardNpcInven) { ProtoWriter.WriteFieldHeader(519, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.RewardNpcInven)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.RewardNpc)) ThrowUnexpectedSubtype(typeof(global::SytaVia.RewardNpc), value.GetType());
        { byte v = value.Grade; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { short v = value.Level; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { int v = value.NpcClassId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Reached through field 518 of the RewardObject reader, which itself may hand over an object
    /// of another RewardObject subtype to convert.
    /// </summary>
    private static global::SytaVia.RewardNpc Read(global::SytaVia.RewardNpc value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 519: if (value != null && !(value is global::SytaVia.RewardNpcInven)) { global::SytaVia.RewardNpcInven sub = new global::SytaVia.RewardNpcInven(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.RewardNpc)ProtoReader.Merge(source, value, sub); }
                    // With value null, the RewardNpcInven reader creates the object, so 519 makes
                    // the result a RewardNpcInven.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.RewardNpcInven)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // the subtype fields above make their object themselves; the other fields need this one
            if (value == null) { value = new global::SytaVia.RewardNpc(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                // Grade is narrowed to a byte, and Level to a short, by the readers below.
                case 1: value.Grade = source.ReadByte(); break;
                case 2: value.Level = source.ReadInt16(); break;
                case 3: value.NpcClassId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.RewardNpc(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// One int member, Exp under field 1. It sits innermost when nested in RewardObject: 518
    /// wrapper, then 519 wrapper, then these bytes.
    /// </summary>
    private static void Write(global::SytaVia.RewardNpcInven value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.RewardNpcInven)) ThrowUnexpectedSubtype(typeof(global::SytaVia.RewardNpcInven), value.GetType());
        { int v = value.Exp; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Reached through field 519 of the RewardNpc reader.
    /// </summary>
    private static global::SytaVia.RewardNpcInven Read(global::SytaVia.RewardNpcInven value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.RewardNpcInven(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Exp = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.RewardNpcInven(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a subtype wrapper numbered from 516 to 798, then the six RewardObject fields. A
    /// RewardNpcInven nests twice: a 518 wrapper holding a 519 wrapper with Exp, then the RewardNpc
    /// fields inside 518, then these base fields outside it.
    /// </summary>
    private static void Write(global::SytaVia.RewardObject value, ProtoWriter dest)
    {
        SubItemToken subToken;
        // RewardItem with ItemAmount 10 and ItemTableId 500 becomes 0xA2 0x20 0x05, then 0x08 0x0A
        // 0x10 0xF4 0x03: the 516 header, a length of 5, and the two fields.
        if (value is global::SytaVia.RewardItem) { ProtoWriter.WriteFieldHeader(516, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.RewardItem)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.RewardEquipment) { ProtoWriter.WriteFieldHeader(517, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.RewardEquipment)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.RewardNpc) { ProtoWriter.WriteFieldHeader(518, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.RewardNpc)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.RewardLand) { ProtoWriter.WriteFieldHeader(520, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.RewardLand)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.RewardEquipmentDetail) { ProtoWriter.WriteFieldHeader(521, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.RewardEquipmentDetail)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.RewardHonorTitle) { ProtoWriter.WriteFieldHeader(798, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.RewardHonorTitle)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.RewardObject)) ThrowUnexpectedSubtype(typeof(global::SytaVia.RewardObject), value.GetType());
        { int v = value.Price; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { global::SytaVia.ItemCategory v = value.PriceType; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { global::SytaVia.AssetUpdateReason v = value.Reason; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { short v = value.SaleRate; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { bool v = value.SoldOut; if (v) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteBoolean(v, dest); } }
        { global::SytaVia.RewardType v = value.Type; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    /// <summary>
    /// Each wrapper field reads into the current object or a new subtype object, then continue
    /// skips the base switch. Base fields land on whatever object is current.
    /// </summary>
    private static global::SytaVia.RewardObject Read(global::SytaVia.RewardObject value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 516: if (value != null && !(value is global::SytaVia.RewardItem)) { global::SytaVia.RewardItem sub = new global::SytaVia.RewardItem(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.RewardObject)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.RewardItem)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 517: if (value != null && !(value is global::SytaVia.RewardEquipment)) { global::SytaVia.RewardEquipment sub = new global::SytaVia.RewardEquipment(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.RewardObject)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.RewardEquipment)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 518: if (value != null && !(value is global::SytaVia.RewardNpc)) { global::SytaVia.RewardNpc sub = new global::SytaVia.RewardNpc(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.RewardObject)ProtoReader.Merge(source, value, sub); }
                    // A RewardNpcInven arrives as 518 holding 519. This case reads the 518 wrapper
                    // with the RewardNpc reader, whose 519 case creates the RewardNpcInven, and
                    // the result comes back typed as RewardObject.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.RewardNpc)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 520: if (value != null && !(value is global::SytaVia.RewardLand)) { global::SytaVia.RewardLand sub = new global::SytaVia.RewardLand(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.RewardObject)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.RewardLand)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 521: if (value != null && !(value is global::SytaVia.RewardEquipmentDetail)) { global::SytaVia.RewardEquipmentDetail sub = new global::SytaVia.RewardEquipmentDetail(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.RewardObject)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.RewardEquipmentDetail)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 798: if (value != null && !(value is global::SytaVia.RewardHonorTitle)) { global::SytaVia.RewardHonorTitle sub = new global::SytaVia.RewardHonorTitle(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.RewardObject)ProtoReader.Merge(source, value, sub); }
                    // Honor titles use 798, well above the 516 to 521 block, but are read the same
                    // way.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.RewardHonorTitle)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // the subtype fields above make their object themselves; the other fields need this one
            if (value == null) { value = new global::SytaVia.RewardObject(); ProtoReader.NoteObject(value, source); }
            // From here on, value is non-null: either the subtype object or a plain RewardObject
            // made just above.
            switch (field)
            {
                case 1: value.Price = source.ReadInt32(); break;
                case 2: value.PriceType = (global::SytaVia.ItemCategory)source.ReadInt32(); break;
                case 3: value.Reason = (global::SytaVia.AssetUpdateReason)source.ReadInt32(); break;
                case 4: value.SaleRate = source.ReadInt16(); break;
                // The writer emits SoldOut only when it is true, so a missing field 5 leaves the
                // value the object was given.
                case 5: value.SoldOut = source.ReadBoolean(); break;
                case 6: value.Type = (global::SytaVia.RewardType)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.RewardObject(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Lone enum writer for RewardType, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.RewardType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as RewardType; the argument is unused.
    /// </summary>
    private static global::SytaVia.RewardType Read(global::SytaVia.RewardType value, ProtoReader source)
    {
        return (global::SytaVia.RewardType)source.ReadInt32();
    }

    /// <summary>
    /// Each component is a Fixed32 float, left out when it compares equal to 0. Since -0.0f == 0, a
    /// negative zero is not written and reads back as the passed-in component, while NaN compares
    /// unequal and is written.
    /// </summary>
    private static void Write(global::SytaVia.SharedVector3 value, ProtoWriter dest)
    {
        { float v = value.x; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
        { float v = value.y; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
        { float v = value.z; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
    }

    /// <summary>
    /// Handled as a value: there is no null test and no new object. The reader starts from the
    /// value passed in and returns the updated copy.
    /// </summary>
    private static global::SytaVia.SharedVector3 Read(global::SytaVia.SharedVector3 value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // ReadSingle consumes the four raw bytes of a Fixed32 field.
                case 1: value.x = source.ReadSingle(); break;
                case 2: value.y = source.ReadSingle(); break;
                case 3: value.z = source.ReadSingle(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        return value;
    }

    /// <summary>
    /// BreakLimitCount under 1 and TableId under 2, both ints left out when 0.
    /// </summary>
    private static void Write(global::SytaVia.SimpleBattleObjItemInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.SimpleBattleObjItemInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.SimpleBattleObjItemInfo), value.GetType());
        { int v = value.BreakLimitCount; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.TableId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Reached from the EquipList entry reader with the entry's current value, which is null for a
    /// default pair.
    /// </summary>
    private static global::SytaVia.SimpleBattleObjItemInfo Read(global::SytaVia.SimpleBattleObjItemInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.SimpleBattleObjItemInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.BreakLimitCount = source.ReadInt32(); break;
                case 2: value.TableId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.SimpleBattleObjItemInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes the 514 wrapper for an EquipItem, then twelve fields. ExpireTime under 4 is always
    /// written, so the message is never empty.
    /// </summary>
    private static void Write(global::SytaVia.SimpleEquipItem value, ProtoWriter dest)
    {
        SubItemToken subToken;
        // EquipItem is the only subtype tested; any other derived class is passed to
        // ThrowUnexpectedSubtype.
        if (value is global::SytaVia.EquipItem) { ProtoWriter.WriteFieldHeader(514, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.EquipItem)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.SimpleEquipItem)) ThrowUnexpectedSubtype(typeof(global::SytaVia.SimpleEquipItem), value.GetType());
        { int v = value.BreakLimitCount; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { long v = value.EquipOwner; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { byte v = value.EquipSlot; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { global::System.DateTime v = value.ExpireTime; ProtoWriter.WriteFieldHeader(4, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
        { byte v = value.Grade; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { long v = value.ItemId; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { int v = value.ItemSetTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.ItemTableId; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { short v = value.Level; if (v != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { byte v = value.OwnerType; if (v != 0) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { global::SytaVia.ItemPeriodType v = value.PeriodType; if (v != 0) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { global::SytaVia.ItemRarity v = value.Rarity; if (v != 0) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
    }

    /// <summary>
    /// Field 514 creates or converts to an EquipItem. All other fields land on the current object,
    /// which is created as a plain SimpleEquipItem when none exists yet.
    /// </summary>
    private static global::SytaVia.SimpleEquipItem Read(global::SytaVia.SimpleEquipItem value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 514: if (value != null && !(value is global::SytaVia.EquipItem)) { global::SytaVia.EquipItem sub = new global::SytaVia.EquipItem(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.SimpleEquipItem)ProtoReader.Merge(source, value, sub); }
                    // With value null, the EquipItem reader creates the object, so a message that
                    // starts with 514 becomes an EquipItem.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.EquipItem)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // the subtype fields above make their object themselves; the other fields need this one
            if (value == null) { value = new global::SytaVia.SimpleEquipItem(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.BreakLimitCount = source.ReadInt32(); break;
                case 2: value.EquipOwner = source.ReadInt64(); break;
                case 3: value.EquipSlot = source.ReadByte(); break;
                // ReadDateTime reads the nested time value that the writer always emits under
                // field 4.
                case 4: value.ExpireTime = BclHelpers.ReadDateTime(source); break;
                case 5: value.Grade = source.ReadByte(); break;
                case 6: value.ItemId = source.ReadInt64(); break;
                case 7: value.ItemSetTableId = source.ReadInt32(); break;
                case 8: value.ItemTableId = source.ReadInt32(); break;
                case 9: value.Level = source.ReadInt16(); break;
                case 10: value.OwnerType = source.ReadByte(); break;
                case 11: value.PeriodType = (global::SytaVia.ItemPeriodType)source.ReadInt32(); break;
                case 12: value.Rarity = (global::SytaVia.ItemRarity)source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.SimpleEquipItem(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Lone enum writer for SocialMotionType, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.SocialMotionType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as SocialMotionType; the argument is unused.
    /// </summary>
    private static global::SytaVia.SocialMotionType Read(global::SytaVia.SocialMotionType value, ProtoReader source)
    {
        return (global::SytaVia.SocialMotionType)source.ReadInt32();
    }

    /// <summary>
    /// Lone enum writer for SpawnEventType, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.SpawnEventType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as SpawnEventType; the argument is unused.
    /// </summary>
    private static global::SytaVia.SpawnEventType Read(global::SytaVia.SpawnEventType value, ProtoReader source)
    {
        return (global::SytaVia.SpawnEventType)source.ReadInt32();
    }

    /// <summary>
    /// Lone enum writer for StageFinishReason, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.StageFinishReason value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as StageFinishReason; the argument is unused.
    /// </summary>
    private static global::SytaVia.StageFinishReason Read(global::SytaVia.StageFinishReason value, ProtoReader source)
    {
        return (global::SytaVia.StageFinishReason)source.ReadInt32();
    }

    /// <summary>
    /// Lone enum writer for StageFinishRewardType, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.StageFinishRewardType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as StageFinishRewardType; the argument is unused.
    /// </summary>
    private static global::SytaVia.StageFinishRewardType Read(global::SytaVia.StageFinishRewardType value, ProtoReader source)
    {
        return (global::SytaVia.StageFinishRewardType)source.ReadInt32();
    }

    /// <summary>
    /// Id as a long under 1, Kind as an enum under 2 and TableId as an int under 3. A key with only
    /// Id = 9 writes 0x08 0x09.
    /// </summary>
    private static void Write(global::SytaVia.StageObjectKey value, ProtoWriter dest)
    {
        // Reached through the ObjectKey writer's 537 wrapper, so every StageObjectKey written
        // elsewhere in this class passes through here.
        if (value.GetType() != typeof(global::SytaVia.StageObjectKey)) ThrowUnexpectedSubtype(typeof(global::SytaVia.StageObjectKey), value.GetType());
        { long v = value.Id; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { global::SytaVia.StageObjectKind v = value.Kind; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.TableId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Reached through field 537 of the ObjectKey reader, with that reader's current object or
    /// null.
    /// </summary>
    private static global::SytaVia.StageObjectKey Read(global::SytaVia.StageObjectKey value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.StageObjectKey(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Id = source.ReadInt64(); break;
                // Kind is stored as a StageObjectKind without a range check.
                case 2: value.Kind = (global::SytaVia.StageObjectKind)source.ReadInt32(); break;
                case 3: value.TableId = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.StageObjectKey(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Lone enum writer for StageObjectKind, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.StageObjectKind value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as StageObjectKind; the argument is unused.
    /// </summary>
    private static global::SytaVia.StageObjectKind Read(global::SytaVia.StageObjectKind value, ProtoReader source)
    {
        return (global::SytaVia.StageObjectKind)source.ReadInt32();
    }

    /// <summary>
    /// Category enum under 1, amount int under 2 and reward id long under 3, each left out when 0.
    /// </summary>
    private static void Write(global::SytaVia.StageRewardItem value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.StageRewardItem)) ThrowUnexpectedSubtype(typeof(global::SytaVia.StageRewardItem), value.GetType());
        { global::SytaVia.ItemCategory v = value.ItemCategory; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.RewardAmount; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { long v = value.RewardId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    /// <summary>
    /// Each reward list entry in a RewardObjectDic pair is read from null here.
    /// </summary>
    private static global::SytaVia.StageRewardItem Read(global::SytaVia.StageRewardItem value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.StageRewardItem(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.ItemCategory = (global::SytaVia.ItemCategory)source.ReadInt32(); break;
                case 2: value.RewardAmount = source.ReadInt32(); break;
                case 3: value.RewardId = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.StageRewardItem(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// No TraceablePacketBase is created here. Field 593 fills an EnterStageReqBase and 595 a
    /// FinishStageReqBase, but only on an instance the caller supplies; FootPrint under field 1
    /// lands on that same instance.
    /// </summary>
    private static global::SytaVia.TraceablePacketBase Read(global::SytaVia.TraceablePacketBase value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // Only the two wrapper numbers are handled here; other numbers fall through to the
            // base fields.
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 593: if (value != null && !(value is global::SytaVia.EnterStageReqBase)) ThrowCannotCreateInstance(typeof(global::SytaVia.EnterStageReqBase));
                    // With value null, null is passed on and the EnterStageReqBase reader calls
                    // ThrowCannotCreateInstance, so this path needs a supplied instance. The check
                    // above reports a supplied instance of another subtype.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.EnterStageReqBase)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 595: if (value != null && !(value is global::SytaVia.FinishStageReqBase)) ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageReqBase));
                    // Same rule for FinishStageReqBase: value must already be that subtype.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.FinishStageReqBase)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // the subtype fields above make their object themselves; the other fields need this one
            if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.TraceablePacketBase));
            // Reached only with a non-null value, because the check just above reports a null one.
            switch (field)
            {
                // FootPrint is a long read as Int64, stored on the subtype object when one was
                // supplied.
                case 1: value.FootPrint = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // Even an empty message needs a supplied instance to return.
        if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.TraceablePacketBase));
        return value;
    }

    /// <summary>
    /// Lone enum writer for UserRankType, field 1 varint.
    /// </summary>
    private static void Write(global::SytaVia.UserRankType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the raw varint as UserRankType; the argument is unused.
    /// </summary>
    private static global::SytaVia.UserRankType Read(global::SytaVia.UserRankType value, ProtoReader source)
    {
        return (global::SytaVia.UserRankType)source.ReadInt32();
    }

    /// <summary>
    /// Message under 1, PcId under 2 and Time under 3. Time is always written, so each whisper
    /// entry has at least that field.
    /// </summary>
    private static void Write(global::SytaVia.WhisperChatData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.WhisperChatData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.WhisperChatData), value.GetType());
        { string v = value.Message; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.PcId; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { global::System.DateTime v = value.Time; ProtoWriter.WriteFieldHeader(3, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
    }

    /// <summary>
    /// Each whisper list entry is read from null here, in the order it arrives.
    /// </summary>
    private static global::SytaVia.WhisperChatData Read(global::SytaVia.WhisperChatData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.WhisperChatData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.Message = source.ReadString(); break;
                case 2: value.PcId = source.ReadInt64(); break;
                // Reads the nested time value that the writer always emits under field 3.
                case 3: value.Time = BclHelpers.ReadDateTime(source); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.WhisperChatData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// A list of whisper entries, then the sender info through the ChatUser writer.
    /// </summary>
    private static void Write(global::SytaVia.WhisperChatUserData value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.WhisperChatUserData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.WhisperChatUserData), value.GetType());
        {
            // Each entry becomes its own field 1 sub-message, in list order.
            global::System.Collections.Generic.List<global::SytaVia.WhisperChatData> list = value.WhisperChatDataList;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            global::SytaVia.WhisperChatUserInfo v = value.WhisperChatUserInfo;
            if (v != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                // The cast selects the ChatUser writer: field 2 holds a 1064 wrapper with
                // GuildName, followed by the seven ChatUser fields.
                Write((global::SytaVia.ChatUser)v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Creates the object on its first field. The list appends, and the user info merges into the
    /// current value.
    /// </summary>
    private static global::SytaVia.WhisperChatUserData Read(global::SytaVia.WhisperChatUserData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.WhisperChatUserData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    // The whisper list is created on demand, and runs of field 1 append in arrival
                    // order.
                    global::System.Collections.Generic.List<global::SytaVia.WhisperChatData> list = value.WhisperChatDataList ?? (value.WhisperChatDataList = new global::System.Collections.Generic.List<global::SytaVia.WhisperChatData>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.WhisperChatData item = Read((global::SytaVia.WhisperChatData)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The ChatUser reader yields a WhisperChatUserInfo only when field 1064 was
                    // present. Otherwise the cast throws InvalidCastException.
                    global::SytaVia.WhisperChatUserInfo item = (global::SytaVia.WhisperChatUserInfo)Read((global::SytaVia.ChatUser)value.WhisperChatUserInfo, source);
                    ProtoReader.EndSubItem(token, source);
                    value.WhisperChatUserInfo = item;
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.WhisperChatUserData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// GuildName only. The ChatUser members of a WhisperChatUserInfo are written by the ChatUser
    /// writer around this call.
    /// </summary>
    private static void Write(global::SytaVia.WhisperChatUserInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.WhisperChatUserInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.WhisperChatUserInfo), value.GetType());
        { string v = value.GuildName; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
    }

    /// <summary>
    /// Reached through field 1064 of the ChatUser reader, with that reader's current object or
    /// null.
    /// </summary>
    private static global::SytaVia.WhisperChatUserInfo Read(global::SytaVia.WhisperChatUserInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.WhisperChatUserInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.GuildName = source.ReadString(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.WhisperChatUserInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }
}
