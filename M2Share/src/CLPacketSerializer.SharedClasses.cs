/*
 * Converts packet objects and the shared data classes they carry to protobuf wire data and back by
 * hand, with one Write and one Read overload per type. Each class Write emits a field header, then
 * the value, and hands each nested object to that type's Write inside a length-prefixed sub-item.
 * Each class Read loops over field headers until its sub-item ends, switches on the field number
 * and skips numbers it does not know. PacketBase, TraceablePacketBase and ObjectKey dispatch on
 * the runtime subtype on the way out, and on the way in their readers follow the wrapper field
 * into the subtype reader. Readers take the object to fill, or null, and return the object they
 * filled, so every caller stores the result rather than relying on the argument.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// The readers and writers that the CL packets reach and the other slices lack (generated from the
/// classes, in the slices' rules). A class's fields go under the numbers protobuf-net gives them: its
/// fields by name, in ordinal order, from 1. A field holding its default (0, false, null) is left out,
/// a DateTime is always written, a list or dictionary goes as one repeated field, and a nested object
/// as a sub-message through the writer of its base. A base writes its subtype first, as a sub-message
/// under the subtype's own field number. PacketBase's subtypes take 592 + their place among the
/// PacketBase entries of knownTypes (TraceablePacketBase 592, FinishStageAnsBase 594,
/// PartyPlayAnsBase 596, CLRetrieveGameServerReqPacket 597, ...), as CFPacketSerializer numbers its
/// own; the subtypes of the other shared classes take the numbers CFPacketSerializer or else
/// CGPacketSerializer gives them, so these classes read the same in every session. Readers make their
/// object on its first field.
/// </summary>
public sealed partial class CLPacketSerializer : TypeModel
{
    /// <summary>
    /// Writes only the subtype wrapper, because PacketBase has no fields of its own, so a plain
    /// PacketBase instance produces an empty message. The runtime type is tested with is in the
    /// order shown, and the first match wins. For example, an EnterStageReqBase matches the
    /// TraceablePacketBase branch and gets its own wrapper 593 only one level deeper, inside that
    /// writer. A type that matches no branch and is not PacketBase itself goes to
    /// ThrowUnexpectedSubtype.
    /// </summary>
    private static void Write(global::SytaVia.PacketBase value, ProtoWriter dest)
    {
        // One token is shared by whichever branch runs; each branch opens and closes its own
        // sub-item, so the token never spans two branches.
        SubItemToken subToken;
        // Field 592 with WireType.String makes the key 592 × 8 + 2 = 4738, written as the varint
        // bytes 0x82 0x25 and followed by the length-prefixed sub-message. Passing null to
        // StartSubItem keeps the wrapper out of the writer's recursion check, since the same
        // object is written inside it. StartSubItem and EndSubItem must pair on every path,
        // because EndSubItem closes the length prefix.
        if (value is global::SytaVia.TraceablePacketBase) { ProtoWriter.WriteFieldHeader(592, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.TraceablePacketBase)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.FinishStageAnsBase) { ProtoWriter.WriteFieldHeader(594, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.FinishStageAnsBase)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.PartyPlayAnsBase) { ProtoWriter.WriteFieldHeader(596, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.PartyPlayAnsBase)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket) { ProtoWriter.WriteFieldHeader(597, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket) { ProtoWriter.WriteFieldHeader(598, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket) { ProtoWriter.WriteFieldHeader(599, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket) { ProtoWriter.WriteFieldHeader(600, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CLPacket.CLSelectPcReqPacket) { ProtoWriter.WriteFieldHeader(601, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CLPacket.CLSelectPcReqPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket) { ProtoWriter.WriteFieldHeader(602, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.PacketBase)) ThrowUnexpectedSubtype(typeof(global::SytaVia.PacketBase), value.GetType());
    }

    /// <summary>
    /// Reads a PacketBase by following the subtype wrapper fields; the base has no fields of its
    /// own, so every other field is skipped. The value passed in may be null or an object already
    /// built. Each subtype case replaces value with what the subtype reader returns, so the
    /// returned object can differ from the one passed in.
    /// </summary>
    private static global::SytaVia.PacketBase Read(global::SytaVia.PacketBase value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
        // loop. A message with no fields therefore reaches the null check below with value
        // unchanged.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // Each case ends with continue, which jumps back to the loop head past the SkipField
            // below; only field numbers without a case fall through to be skipped.
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 592: if (value != null && !(value is global::SytaVia.TraceablePacketBase)) ThrowCannotCreateInstance(typeof(global::SytaVia.TraceablePacketBase));
                    // For 592, 594 and 596, an object of another type already in hand is not
                    // converted; the case goes to ThrowCannotCreateInstance instead. A null value
                    // passes through, and the subtype reader decides whether it can make the
                    // object.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.TraceablePacketBase)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 594: if (value != null && !(value is global::SytaVia.FinishStageAnsBase)) ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.FinishStageAnsBase)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 596: if (value != null && !(value is global::SytaVia.PartyPlayAnsBase)) ThrowCannotCreateInstance(typeof(global::SytaVia.PartyPlayAnsBase));
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.PartyPlayAnsBase)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                // For 597 to 602, NoteObject registers the new subtype object with the reader
                // before Merge fills it from the old one. The cast back to PacketBase lets the
                // same variable carry it into the typed reader call on the next line.
                case 597: if (value != null && !(value is global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket)) { global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket sub = new global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    // StartSubItem limits reading to the wrapper's length prefix, so the subtype
                    // reader's own loop stops at the wrapper's end. EndSubItem then checks that
                    // the sub-item was consumed and restores the outer limit.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CLPacket.CLRetrieveGameServerReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 598: if (value != null && !(value is global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket)) { global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket sub = new global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CLPacket.LCRetrieveGameServerAnsPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 599: if (value != null && !(value is global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket)) { global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket sub = new global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CLPacket.CLGetRepresentPcServerGroupReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 600: if (value != null && !(value is global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket)) { global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket sub = new global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CLPacket.LCGetRepresentPcServerGroupAnsPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 601: if (value != null && !(value is global::M2Share.Packet.CLPacket.CLSelectPcReqPacket)) { global::M2Share.Packet.CLPacket.CLSelectPcReqPacket sub = new global::M2Share.Packet.CLPacket.CLSelectPcReqPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CLPacket.CLSelectPcReqPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 602: if (value != null && !(value is global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket)) { global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket sub = new global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.PacketBase)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // Reached only for field numbers without a case above. SkipField consumes the value
            // according to its wire type, so the next header lines up.
            source.SkipField();
        }
        // When the stream held no subtype wrapper and no object was passed in, there is nothing to
        // return, so the case is handed to ThrowCannotCreateInstance.
        if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.PacketBase));
        return value;
    }

    /// <summary>
    /// Writes the four AdditionalBonusData fields in field-number order. The enum fields are
    /// written as their int value, so an enum holding 0 is left out just like a zero number.
    /// </summary>
    private static void Write(global::SytaVia.AdditionalBonusData value, ProtoWriter dest)
    {
        // This class has no subtype wrapper of its own, so only the exact class is accepted; any
        // derived type goes to ThrowUnexpectedSubtype before anything is written.
        if (value.GetType() != typeof(global::SytaVia.AdditionalBonusData)) ThrowUnexpectedSubtype(typeof(global::SytaVia.AdditionalBonusData), value.GetType());
        { global::SytaVia.AdditionalEventType v = value.Kind; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { float v = value.Percent; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest); ProtoWriter.WriteSingle(v, dest); } }
        { global::SytaVia.AdditionalBonusType v = value.Type; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.Value; if (v != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Fills an AdditionalBonusData from the current sub-item. A passed-in object is filled in
    /// place, and a null one is replaced by a new object as soon as a field or the end of input is
    /// seen.
    /// </summary>
    private static global::SytaVia.AdditionalBonusData Read(global::SytaVia.AdditionalBonusData value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // The object is created inside the loop, after a header was read, and NoteObject
            // registers it with the reader at once, before any of its fields are set.
            if (value == null) { value = new global::SytaVia.AdditionalBonusData(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                // The int is cast to the enum without a range check, so a number the enum does not
                // name is kept as it is.
                case 1: value.Kind = (global::SytaVia.AdditionalEventType)source.ReadInt32(); break;
                // Percent travels as Fixed32, four little-endian bytes, matching the wire type the
                // writer used for field 2.
                case 2: value.Percent = source.ReadSingle(); break;
                case 3: value.Type = (global::SytaVia.AdditionalBonusType)source.ReadInt32(); break;
                case 4: value.Value = source.ReadInt32(); break;
                // Field numbers this reader does not know are skipped, so such data still reads,
                // but those values are dropped.
                default:
                    source.SkipField();
                    break;
            }
        }
        // An empty sub-item never enters the loop, so the object is made here. An
        // AdditionalBonusData whose fields were all zero, and so all left out, reads back as a new
        // default object.
        if (value == null) { value = new global::SytaVia.AdditionalBonusData(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes an AdditionalBonusType as a standalone value under field 1. Because of the cast to
    /// int, a negative enum value is written as a ten-byte varint, as protobuf int32 encoding does.
    /// </summary>
    private static void Write(global::SytaVia.AdditionalBonusType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Reads only the value, not a header, so the caller must already have read the field header.
    /// The passed-in value is ignored, and the cast accepts any int.
    /// </summary>
    private static global::SytaVia.AdditionalBonusType Read(global::SytaVia.AdditionalBonusType value, ProtoReader source)
    {
        return (global::SytaVia.AdditionalBonusType)source.ReadInt32();
    }

    /// <summary>
    /// Same layout as the other enum writers: the header for field 1 as a varint, then the int
    /// value; an AdditionalEventType of 3 becomes 0x08 0x03.
    /// </summary>
    private static void Write(global::SytaVia.AdditionalEventType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the int at the reader's current position cast to AdditionalEventType; the value
    /// passed in is ignored.
    /// </summary>
    private static global::SytaVia.AdditionalEventType Read(global::SytaVia.AdditionalEventType value, ProtoReader source)
    {
        return (global::SytaVia.AdditionalEventType)source.ReadInt32();
    }

    /// <summary>
    /// Writes an AttackResult as field 1 with its int value, including 0; this standalone overload
    /// does not leave the default out the way the class writers do.
    /// </summary>
    private static void Write(global::SytaVia.AttackResult value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Reads the bare int for an AttackResult with no range check on the enum.
    /// </summary>
    private static global::SytaVia.AttackResult Read(global::SytaVia.AttackResult value, ProtoReader source)
    {
        return (global::SytaVia.AttackResult)source.ReadInt32();
    }

    /// <summary>
    /// BattleRoomObjectKey carries a single byte in field 1, written as a varint. A value of 200
    /// becomes key 0x08 followed by 0xC8 0x01, and 0 writes nothing at all.
    /// </summary>
    private static void Write(global::SytaVia.BattleRoomObjectKey value, ProtoWriter dest)
    {
        // Only the exact class passes. This writer is reached through ObjectKey's wrapper 536,
        // which has already chosen the type.
        if (value.GetType() != typeof(global::SytaVia.BattleRoomObjectKey)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleRoomObjectKey), value.GetType());
        { byte v = value.RoomObjKey; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
    }

    /// <summary>
    /// Fills a BattleRoomObjectKey from the content of wrapper 536. The ObjectKey reader passes its
    /// current object, possibly converted by Merge, or null; when null, the key object is made on
    /// the first field or at the end.
    /// </summary>
    private static global::SytaVia.BattleRoomObjectKey Read(global::SytaVia.BattleRoomObjectKey value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.BattleRoomObjectKey(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.RoomObjKey = source.ReadByte(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BattleRoomObjectKey(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes the caster key as a nested message under field 1, then the effect index and the skill
    /// id. The key goes through the ObjectKey writer, so its bytes are the subtype wrapper (536 or
    /// 537) with the key's own fields inside.
    /// </summary>
    private static void Write(global::SytaVia.BattleVerifyAffectSkillInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyAffectSkillInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyAffectSkillInfo), value.GetType());
        {
            global::SytaVia.ObjectKey v = value.CasterKey;
            // A null key is left out. A reader then keeps whatever CasterKey the object already
            // had, or none for a new object.
            if (v != null)
            {
                // Field 1 with WireType.String gives the key byte 0x0A, followed by the length of
                // the nested key message.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(v, dest);
                Write(v, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { byte v = value.UseSkillEffectIndex; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteByte(v, dest); } }
        { int v = value.UseSkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Fills a BattleVerifyAffectSkillInfo. It is reached once per element of the skill lists in
    /// BattleVerifyDamageInfo, with null passed each time, so each element is a new object.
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
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The current CasterKey is passed in, so if field 1 appears twice the second
                    // occurrence is read into the object from the first rather than replacing it,
                    // following protobuf's merge rule for nested messages.
                    global::SytaVia.ObjectKey item = Read(value.CasterKey, source);
                    ProtoReader.EndSubItem(token, source);
                    // The result is stored back because the ObjectKey reader can return a
                    // different object from the one it was given, for example after converting to
                    // a subtype.
                    value.CasterKey = item;
                    break;
                }
                // ReadByte takes the varint that WriteByte produced for field 2.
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
    /// Writes the fifteen BattleVerifyDamageInfo fields in number order: four lists, two nested
    /// keys and nine scalars. Lists are written as one header per element, not packed, so an empty
    /// list and a null list both produce no bytes, and the reader then leaves the property as the
    /// new object holds it.
    /// </summary>
    private static void Write(global::SytaVia.BattleVerifyDamageInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyDamageInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyDamageInfo), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo> list = value.AttackerAffectSkillList;
            // A null list is skipped as a whole, with no header written.
            if (list != null)
                foreach (var item in list)
                {
                    // Each element gets its own field-1 header and sub-message. Two elements give
                    // two consecutive 0x0A-prefixed messages, which the reader gathers back into
                    // one list.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
            // AttackerKey is a single nested key under field 2 (key byte 0x12), written through
            // the ObjectKey writer with its subtype wrapper.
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
            global::System.Collections.Generic.List<int> list = value.AttackerNotAvailablePassiveSkillList;
            if (list != null)
                foreach (var item in list)
                {
                    // Ints go out as plain varints under field 3, so the list [5, 7] is written as
                    // 0x18 0x05 0x18 0x07.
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
            // The target skill list repeats the attacker list's layout under field 9 (key byte
            // 0x4A), one sub-message per element.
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
            // Field 10 with WireType.String gives the key byte 0x52; field numbers up to 15 still
            // fit in a one-byte key.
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
            // Field 11 as a varint gives the key byte 0x58 before each element.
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
    /// Fills a BattleVerifyDamageInfo case by case. Fields may arrive in any order, and a repeated
    /// field may arrive in several separate runs, since each case appends to the same list.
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
                    // The list is reused if the object already has one and is created only for the
                    // first element, so reading into an existing object appends to its list rather
                    // than replacing it.
                    global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo> list = value.AttackerAffectSkillList ?? (value.AttackerAffectSkillList = new global::System.Collections.Generic.List<global::SytaVia.BattleVerifyAffectSkillInfo>());
                    // The field number is kept for the loop below. After each element,
                    // TryReadFieldHeader consumes the next header only if it repeats this number;
                    // otherwise it leaves the header for the outer loop, so a run ends at any
                    // other field, and a later run re-enters this case and appends.
                    int fieldNumber = source.FieldNumber;
                    // A do-while is used because the outer loop has already read the header for
                    // the first element.
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // null is passed so every element becomes its own object, unlike the
                        // single nested keys, which merge into the one already held.
                        global::SytaVia.BattleVerifyAffectSkillInfo item = Read((global::SytaVia.BattleVerifyAffectSkillInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The same merge rule applies as for CasterKey: a repeated field 2 is read
                    // into the AttackerKey already held.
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
                        // One int is read per header, matching the unpacked form the writer uses.
                        list.Add(source.ReadInt32());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                // Scalars simply overwrite, so if a field appears twice the last value wins.
                case 4: value.Damage = source.ReadInt32(); break;
                case 5: value.DamagePercent = source.ReadInt32(); break;
                // ReadBoolean takes the varint written for field 6; a false value was never
                // written, so a missing field leaves the default.
                case 6: value.FirstActivation = source.ReadBoolean(); break;
                case 7: value.PostSeed = source.ReadInt32(); break;
                case 8: value.SeedUpdateCount = source.ReadInt32(); break;
                // The target skill list, field 9, mirrors case 1, with a fresh object per element
                // appended to TargetAffectSkillList.
                case 9:
                {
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
                    global::SytaVia.ObjectKey item = Read(value.TargetKey, source);
                    ProtoReader.EndSubItem(token, source);
                    value.TargetKey = item;
                    break;
                }
                case 11:
                {
                    // The target's unavailable passive skills, field 11, are gathered like field 3
                    // into their own list.
                    global::System.Collections.Generic.List<int> list = value.TargetNotAvailablePassiveSkillList ?? (value.TargetNotAvailablePassiveSkillList = new global::System.Collections.Generic.List<int>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadInt32());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                // AttackResult comes as an int and is cast without a range check.
                case 12: value.Type = (global::SytaVia.AttackResult)source.ReadInt32(); break;
                // UseSkillEffectIndex is read back as a byte from the varint written by WriteByte.
                case 13: value.UseSkillEffectIndex = source.ReadByte(); break;
                case 14: value.UseSkillId = source.ReadInt32(); break;
                case 15: value.UsedSeed = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // An empty sub-item still yields a fresh object, so a list element written with every
        // field at its default reads back as a default object rather than being dropped.
        if (value == null) { value = new global::SytaVia.BattleVerifyDamageInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a BattleVerifyGather: a list of caster keys under field 1 and one target key under
    /// field 2. Both hold StageObjectKey but are cast to ObjectKey, so they go through the base
    /// writer and arrive wrapped in field 537.
    /// </summary>
    private static void Write(global::SytaVia.BattleVerifyGather value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyGather)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyGather), value.GetType());
        {
            global::System.Collections.Generic.List<global::SytaVia.StageObjectKey> list = value.CasterKeys;
            if (list != null)
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    // Casting to ObjectKey selects the base overload; the StageObjectKey overload
                    // would emit the bare key fields without the 537 wrapper that the reader
                    // follows.
                    Write((global::SytaVia.ObjectKey)item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
        {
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
    /// Fills a BattleVerifyGather. Both of its fields hold StageObjectKey values that are read
    /// through the ObjectKey reader and cast down.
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
                        // The element is read through the ObjectKey reader and then cast. A
                        // sub-message carrying 536, or no wrapper at all, yields an object that is
                        // not a StageObjectKey, and the cast throws InvalidCastException.
                        global::SytaVia.StageObjectKey item = (global::SytaVia.StageObjectKey)Read((global::SytaVia.ObjectKey)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The existing TargetKey is passed in so a repeated field 2 merges into it,
                    // and the cast result then replaces the property.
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
        if (value == null) { value = new global::SytaVia.BattleVerifyGather(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a BattleVerifyInfo: four lists of nested messages, then ElapsedGameTick, the kill
    /// list and PlayTimetick, fields 1 to 7 in order. Each nested element goes through its own
    /// writer, so one BattleVerifyInfo can hold damage infos that in turn hold skill infos and
    /// object keys, three levels deep.
    /// </summary>
    private static void Write(global::SytaVia.BattleVerifyInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyInfo), value.GetType());
        {
            // Attack and defence infos share one element type and one writer; only the field
            // number, 1 or 2, tells them apart on the wire.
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
            // KillList elements, like the other StageObjectKey values, go through the ObjectKey
            // writer, so each is wrapped in field 537.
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
    /// Fills a BattleVerifyInfo. Each list case reads its run of elements with a fresh object per
    /// element and appends them to the list property.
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
                    global::System.Collections.Generic.List<global::SytaVia.BattleVerifyDamageInfo> list = value.BattleVerifyAttackInfoList ?? (value.BattleVerifyAttackInfoList = new global::System.Collections.Generic.List<global::SytaVia.BattleVerifyDamageInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // With null passed in, each damage info is a new object created by
                        // BattleVerifyDamageInfo's reader.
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
                    // The kill list is reused or created on the first entry, the same way as the
                    // other lists.
                    global::System.Collections.Generic.List<global::SytaVia.StageObjectKey> list = value.KillList ?? (value.KillList = new global::System.Collections.Generic.List<global::SytaVia.StageObjectKey>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Read and cast as in BattleVerifyGather, so kill entries must arrive
                        // wrapped as StageObjectKey.
                        global::SytaVia.StageObjectKey item = (global::SytaVia.StageObjectKey)Read((global::SytaVia.ObjectKey)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                // PlayTimetick, field 7, is an int overwritten by the last occurrence.
                case 7: value.PlayTimetick = source.ReadInt32(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.BattleVerifyInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Two int fields. A skill use with id 0 and count 0 writes an empty sub-message, which still
    /// counts as one list element on the reading side.
    /// </summary>
    private static void Write(global::SytaVia.BattleVerifyUseSkillInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyUseSkillInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyUseSkillInfo), value.GetType());
        { int v = value.SkillId; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { int v = value.UsedCount; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Fills a BattleVerifyUseSkillInfo, which the list reader in BattleVerifyUseSkillInfos makes
    /// fresh for each element.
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
        if (value == null) { value = new global::SytaVia.BattleVerifyUseSkillInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes the skill list under field 1 and the StageObjectKey under field 2, the key through
    /// the ObjectKey writer so it carries wrapper 537.
    /// </summary>
    private static void Write(global::SytaVia.BattleVerifyUseSkillInfos value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.BattleVerifyUseSkillInfos)) ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleVerifyUseSkillInfos), value.GetType());
        {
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
    /// Fills a BattleVerifyUseSkillInfos: field 1 appends skill uses to the list, and field 2 reads
    /// the stage key through the ObjectKey reader.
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
                    // The list is reused if present and created on the first element, so runs of
                    // field 1 accumulate.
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
                    // The existing key is passed in so a repeated field 2 merges into it; the cast
                    // requires a 537 wrapper.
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
        if (value == null) { value = new global::SytaVia.BattleVerifyUseSkillInfos(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a ContentsErrorCode under field 1 as its int value, with 0 written as well.
    /// </summary>
    private static void Write(global::SytaVia.ContentsErrorCode value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the current int as a ContentsErrorCode without reading a header or checking the
    /// range.
    /// </summary>
    private static global::SytaVia.ContentsErrorCode Read(global::SytaVia.ContentsErrorCode value, ProtoReader source)
    {
        return (global::SytaVia.ContentsErrorCode)source.ReadInt32();
    }

    /// <summary>
    /// Writes the two strings and the id of a DeleteUserInfo. A string is left out only when null,
    /// and the long id is written with WriteInt64 as a varint.
    /// </summary>
    private static void Write(global::SytaVia.DeleteUserInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.DeleteUserInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.DeleteUserInfo), value.GetType());
        { string v = value.GroupName; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { string v = value.Name; if (v != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { long v = value.UserId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    /// <summary>
    /// Fills a DeleteUserInfo. It is reached per element of LCSelectPcAnsPacket's DeleteUserList
    /// with null, so each entry is a new object.
    /// </summary>
    private static global::SytaVia.DeleteUserInfo Read(global::SytaVia.DeleteUserInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.DeleteUserInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.GroupName = source.ReadString(); break;
                case 2: value.Name = source.ReadString(); break;
                // UserId is read as a 64-bit varint, matching WriteInt64; a zero id was left out,
                // so a missing field 3 leaves the default.
                case 3: value.UserId = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.DeleteUserInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes the three id lists of EnterStageReqBase as unpacked repeated varints: longs under
    /// fields 1 and 2, ints under field 3. It runs inside wrapper 593 from TraceablePacketBase's
    /// writer, and that writer adds FootPrint afterwards, outside the 593 sub-message.
    /// </summary>
    private static void Write(global::SytaVia.EnterStageReqBase value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.EnterStageReqBase)) ThrowUnexpectedSubtype(typeof(global::SytaVia.EnterStageReqBase), value.GetType());
        {
            // An empty or null GuildMemberPcIdList writes nothing; three ids write three field-1
            // headers, each followed by its varint.
            global::System.Collections.Generic.List<long> list = value.GuildMemberPcIdList;
            if (list != null)
                foreach (var item in list)
                {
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
    /// Fills an EnterStageReqBase that the caller must supply. The reader makes no object of its
    /// own, so a null value at the first field, or at the end with no field, goes to
    /// ThrowCannotCreateInstance.
    /// </summary>
    private static global::SytaVia.EnterStageReqBase Read(global::SytaVia.EnterStageReqBase value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // Checked inside the loop, so a field that arrives with no object to fill goes to
            // ThrowCannotCreateInstance instead of being read.
            if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.EnterStageReqBase));
            switch (field)
            {
                case 1:
                {
                    // Reuses GuildMemberPcIdList or creates it on the first element, then appends
                    // one long per matching header.
                    global::System.Collections.Generic.List<long> list = value.GuildMemberPcIdList ?? (value.GuildMemberPcIdList = new global::System.Collections.Generic.List<long>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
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
        // Covers an empty sub-item when no object was supplied.
        if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.EnterStageReqBase));
        return value;
    }

    /// <summary>
    /// Writes the bonus lists, boost ids, finish reason, experience values and reward dictionary of
    /// FinishStageAnsBase as fields 1 to 7. It is reached through PacketBase's wrapper 594.
    /// </summary>
    private static void Write(global::SytaVia.FinishStageAnsBase value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.FinishStageAnsBase)) ThrowUnexpectedSubtype(typeof(global::SytaVia.FinishStageAnsBase), value.GetType());
        {
            // Both bonus lists use the AdditionalBonusData writer; field 1 holds the general list
            // and field 2 the NPC list.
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
            // The dictionary is written one entry per field-7 sub-message, in the dictionary's
            // enumeration order. The key and its reward list are written by the KeyValuePair
            // overload.
            global::System.Collections.Generic.Dictionary<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> dict = value.RewardObjectDic;
            if (dict != null)
                foreach (var pair in dict)
                {
                    ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(pair, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
        }
    }

    /// <summary>
    /// Fills a FinishStageAnsBase that must be supplied, as with EnterStageReqBase. PacketBase's
    /// case 594 passes a null value through when it has none.
    /// </summary>
    private static global::SytaVia.FinishStageAnsBase Read(global::SytaVia.FinishStageAnsBase value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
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
                    // Boost NPC ids are read one long per header and appended.
                    global::System.Collections.Generic.List<long> list = value.BoostNpcIdList ?? (value.BoostNpcIdList = new global::System.Collections.Generic.List<long>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadInt64());
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                // The finish reason is cast from an int without checking it against the enum.
                case 4: value.FinishReason = (global::SytaVia.StageFinishReason)source.ReadInt32(); break;
                case 5: value.GainExp = source.ReadInt32(); break;
                case 6: value.GainNpcExp = source.ReadInt32(); break;
                case 7:
                {
                    // The dictionary is reused if present and created on the first entry.
                    global::System.Collections.Generic.Dictionary<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> dict = value.RewardObjectDic ?? (value.RewardObjectDic = new global::System.Collections.Generic.Dictionary<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // default(KeyValuePair) is passed because the pair is a struct that the
                        // overload builds and returns; the value passed in carries nothing.
                        global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>> pair = Read(default(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageFinishRewardType, global::System.Collections.Generic.List<global::SytaVia.StageRewardItem>>), source);
                        ProtoReader.EndSubItem(token, source);
                        // Dictionary.Add throws ArgumentException when a key is already present.
                        // Two entries with the same StageFinishRewardType, or an entry for a key
                        // the object already held, therefore stop the read.
                        dict.Add(pair.Key, pair.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    source.SkipField();
                    break;
            }
        }
        // Covers a FinishStageAnsBase sub-item with no fields when no object was supplied.
        if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageAnsBase));
        return value;
    }

    /// <summary>
    /// Writes the only field of FinishStageReqBase, the BattleVerifyInfo under field 1, inside
    /// wrapper 595 from TraceablePacketBase's writer; a null BattleVerifyInfo leaves the
    /// sub-message empty.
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
    /// Writes an ItemCategory under field 1 as its int value.
    /// </summary>
    private static void Write(global::SytaVia.ItemCategory value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the current int as an ItemCategory; any number is accepted.
    /// </summary>
    private static global::SytaVia.ItemCategory Read(global::SytaVia.ItemCategory value, ProtoReader source)
    {
        return (global::SytaVia.ItemCategory)source.ReadInt32();
    }

    /// <summary>
    /// Fills an LCSelectPcAnsPacket. PacketBase's case 602 calls it with null, with an object
    /// converted by Merge, or with one already of this type. It reads fields 1 to 6: the delete
    /// list, the error code, three long ranks and a string.
    /// </summary>
    private static global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket Read(global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // A new packet is made on the first field when none was supplied, and it is registered
            // with the reader before any field is set.
            if (value == null) { value = new global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1:
                {
                    // Delete entries accumulate across runs of field 1 into the packet's list.
                    global::System.Collections.Generic.List<global::SytaVia.DeleteUserInfo> list = value.DeleteUserList ?? (value.DeleteUserList = new global::System.Collections.Generic.List<global::SytaVia.DeleteUserInfo>());
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::SytaVia.DeleteUserInfo item = Read((global::SytaVia.DeleteUserInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                // ErrorCode arrives as an int cast to ContentsErrorCode. A missing field 2 leaves
                // the packet's default.
                case 2: value.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32(); break;
                case 3: value.LaytencyLoginRank = source.ReadInt64(); break;
                // A string field that appears twice keeps the last value.
                case 4: value.Uuid = source.ReadString(); break;
                case 5: value.VipWaitPoolRank = source.ReadInt64(); break;
                case 6: value.WaitPoolRank = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // An empty wrapper 602 still yields a new LCSelectPcAnsPacket.
        if (value == null) { value = new global::M2Share.Packet.CLPacket.LCSelectPcAnsPacket(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes an ObjectKey by its runtime subtype: a BattleRoomObjectKey is wrapped in field 536
    /// and a StageObjectKey in field 537. A plain ObjectKey writes nothing and becomes an empty
    /// nested message, and any other type goes to ThrowUnexpectedSubtype.
    /// </summary>
    private static void Write(global::SytaVia.ObjectKey value, ProtoWriter dest)
    {
        SubItemToken subToken;
        // Field 536 with WireType.String gives the key 536 × 8 + 2 = 4290, the varint bytes 0xC2
        // 0x21.
        if (value is global::SytaVia.BattleRoomObjectKey) { ProtoWriter.WriteFieldHeader(536, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.BattleRoomObjectKey)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.StageObjectKey) { ProtoWriter.WriteFieldHeader(537, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.StageObjectKey)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.ObjectKey)) ThrowUnexpectedSubtype(typeof(global::SytaVia.ObjectKey), value.GetType());
    }

    /// <summary>
    /// Reads an ObjectKey by following wrapper 536 or 537 into the matching subtype reader. Other
    /// fields are skipped because ObjectKey has none of its own.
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
                    // The subtype reader gets value cast to its type. When value is null the cast
                    // is null too, and the subtype reader makes the object.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.BattleRoomObjectKey)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 537: if (value != null && !(value is global::SytaVia.StageObjectKey)) { global::SytaVia.StageObjectKey sub = new global::SytaVia.StageObjectKey(); ProtoReader.NoteObject(sub, source); value = (global::SytaVia.ObjectKey)ProtoReader.Merge(source, value, sub); }
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.StageObjectKey)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // Only field numbers other than 536 and 537 reach this skip.
            source.SkipField();
        }
        // Unlike PacketBase, ObjectKey can be made here, so an empty key message, as written for a
        // plain ObjectKey, reads back as a new ObjectKey.
        if (value == null) { value = new global::SytaVia.ObjectKey(); ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes the StageObjectKey fields Id (long), Kind (enum as int) and TableId inside wrapper
    /// 537. With all three at zero the wrapper is empty but still present, so the reader still
    /// makes a StageObjectKey.
    /// </summary>
    private static void Write(global::SytaVia.StageObjectKey value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.StageObjectKey)) ThrowUnexpectedSubtype(typeof(global::SytaVia.StageObjectKey), value.GetType());
        { long v = value.Id; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { global::SytaVia.StageObjectKind v = value.Kind; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.TableId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
    }

    /// <summary>
    /// Fills a StageObjectKey from inside wrapper 537. This is the path that produces the
    /// StageObjectKey instances that the list and key readers cast to.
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
                // Kind is cast from an int without a range check.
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
    /// Writes a StageObjectKind under field 1 as its int value.
    /// </summary>
    private static void Write(global::SytaVia.StageObjectKind value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32((int)value, dest);
    }

    /// <summary>
    /// Returns the current int as a StageObjectKind; the passed-in value is ignored.
    /// </summary>
    private static global::SytaVia.StageObjectKind Read(global::SytaVia.StageObjectKind value, ProtoReader source)
    {
        return (global::SytaVia.StageObjectKind)source.ReadInt32();
    }

    /// <summary>
    /// Writes a reward entry: the category as an int under field 1, the amount under field 2 and
    /// the id as a long under field 3, each left out at zero.
    /// </summary>
    private static void Write(global::SytaVia.StageRewardItem value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.StageRewardItem)) ThrowUnexpectedSubtype(typeof(global::SytaVia.StageRewardItem), value.GetType());
        { global::SytaVia.ItemCategory v = value.ItemCategory; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)v, dest); } }
        { int v = value.RewardAmount; if (v != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { long v = value.RewardId; if (v != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    /// <summary>
    /// Fills a StageRewardItem, creating it on the first field or at the end if none was passed in.
    /// </summary>
    private static global::SytaVia.StageRewardItem Read(global::SytaVia.StageRewardItem value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.StageRewardItem(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                // The category is cast from an int without a range check.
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
    /// Writes a TraceablePacketBase: first the subtype wrapper, 593 for EnterStageReqBase or 595
    /// for FinishStageReqBase, then FootPrint under field 1 at this level. An EnterStageReqBase
    /// with FootPrint 9, written as a PacketBase, becomes the 592 wrapper holding the 593 wrapper
    /// with the id lists, then 0x08 0x09 for the footprint, all inside 592.
    /// </summary>
    private static void Write(global::SytaVia.TraceablePacketBase value, ProtoWriter dest)
    {
        SubItemToken subToken;
        // The subtype is written before FootPrint so the reader meets the wrapper first and holds
        // the right object before the base field arrives.
        if (value is global::SytaVia.EnterStageReqBase) { ProtoWriter.WriteFieldHeader(593, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.EnterStageReqBase)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value is global::SytaVia.FinishStageReqBase) { ProtoWriter.WriteFieldHeader(595, WireType.String, dest); subToken = ProtoWriter.StartSubItem(null, dest); Write((global::SytaVia.FinishStageReqBase)value, dest); ProtoWriter.EndSubItem(subToken, dest); }
        else if (value.GetType() != typeof(global::SytaVia.TraceablePacketBase)) ThrowUnexpectedSubtype(typeof(global::SytaVia.TraceablePacketBase), value.GetType());
        { long v = value.FootPrint; if (v != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
    }

    /// <summary>
    /// Reads a TraceablePacketBase. The subtype cases pass the current object to the
    /// EnterStageReqBase or FinishStageReqBase reader; every other field needs an object already in
    /// hand.
    /// </summary>
    private static global::SytaVia.TraceablePacketBase Read(global::SytaVia.TraceablePacketBase value, ProtoReader source)
    {
        int field;
        SubItemToken subToken;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // a base's fields read so far move into the subtype's new object (Merge), as the other slices do
                case 593: if (value != null && !(value is global::SytaVia.EnterStageReqBase)) ThrowCannotCreateInstance(typeof(global::SytaVia.EnterStageReqBase));
                    // If value is null, the EnterStageReqBase reader receives null and, since it
                    // makes no object itself, hands the case to ThrowCannotCreateInstance, so the
                    // caller must supply the object.
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.EnterStageReqBase)value, source); ProtoReader.EndSubItem(subToken, source); continue;
                case 595: if (value != null && !(value is global::SytaVia.FinishStageReqBase)) ThrowCannotCreateInstance(typeof(global::SytaVia.FinishStageReqBase));
                    subToken = ProtoReader.StartSubItem(source); value = Read((global::SytaVia.FinishStageReqBase)value, source); ProtoReader.EndSubItem(subToken, source); continue;
            }
            // the subtype fields above make their object themselves; the other fields need this one
            if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.TraceablePacketBase));
            // A second switch handles the base's own field after the object check, and unknown
            // fields are skipped here.
            switch (field)
            {
                // FootPrint is read as a long varint and overwritten by any later occurrence.
                case 1: value.FootPrint = source.ReadInt64(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // Covers a sub-item with no fields when no object was supplied.
        if (value == null) ThrowCannotCreateInstance(typeof(global::SytaVia.TraceablePacketBase));
        return value;
    }

    /// <summary>
    /// Writes the UserRoleListInfo fields 1 to 8. LastLogoutTime is the one field written even at
    /// its default; BclHelpers.WriteDateTime puts it in its own nested message under field 3, so
    /// its header uses WireType.String.
    /// </summary>
    private static void Write(global::SytaVia.UserRoleListInfo value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::SytaVia.UserRoleListInfo)) ThrowUnexpectedSubtype(typeof(global::SytaVia.UserRoleListInfo), value.GetType());
        { string v = value.GroupName; if (v != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { string v = value.GuildName; if (v != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { global::System.DateTime v = value.LastLogoutTime; ProtoWriter.WriteFieldHeader(3, WireType.String, dest); BclHelpers.WriteDateTime(v, dest); }
        { string v = value.Name; if (v != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(v, dest); } }
        { int v = value.PcClassId; if (v != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); } }
        { long v = value.PcId; if (v != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt64(v, dest); } }
        { short v = value.PcLevel; if (v != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
        { short v = value.VipLevel; if (v != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt16(v, dest); } }
    }

    /// <summary>
    /// Fills a UserRoleListInfo, creating it on the first field or at the end when none was passed
    /// in.
    /// </summary>
    private static global::SytaVia.UserRoleListInfo Read(global::SytaVia.UserRoleListInfo value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { value = new global::SytaVia.UserRoleListInfo(); ProtoReader.NoteObject(value, source); }
            switch (field)
            {
                case 1: value.GroupName = source.ReadString(); break;
                case 2: value.GuildName = source.ReadString(); break;
                // BclHelpers.ReadDateTime reads the nested message written by WriteDateTime, so
                // field 3 is present in every message this class's writer makes.
                case 3: value.LastLogoutTime = BclHelpers.ReadDateTime(source); break;
                case 4: value.Name = source.ReadString(); break;
                case 5: value.PcClassId = source.ReadInt32(); break;
                case 6: value.PcId = source.ReadInt64(); break;
                // PcLevel and VipLevel are shorts written with WriteInt16 as varints, and
                // ReadInt16 reads them back into the short range.
                case 7: value.PcLevel = source.ReadInt16(); break;
                case 8: value.VipLevel = source.ReadInt16(); break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::SytaVia.UserRoleListInfo(); ProtoReader.NoteObject(value, source); }
        return value;
    }
}
