/*
 * Converts a set of class-related and deck packets to and from protocol-buffer wire format, using
 * protobuf-net's low-level ProtoReader and ProtoWriter instead of reflection-driven serialization.
 * Each Write overload first rejects any subclass of the exact packet type, then emits fields in
 * ascending field-number order, leaving out a field whose value is zero, null or
 * ContentsErrorCode.SUCCESS. Each Read overload loops over field headers until the reader reports
 * none left, creates the target object on first need and registers it with NoteObject, copies
 * known fields and skips unknown ones. A message with no fields therefore still yields a fresh
 * instance, never null. Nested PcClassData values travel as length-delimited sub-items handled by
 * the BaseClassData overloads, and repeated integer fields are accepted in both packed and
 * unpacked form.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SytaVia;
using M2Share;
using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Fills a CGChangeRepresentClassReqPacket from the stream: field 1 is the represent class id
    /// and field 2 the repeated sub-class id list. When obj is passed in, fields are merged into
    /// that instance rather than into a new one.
    /// </summary>
    private static CGChangeRepresentClassReqPacket Read(CGChangeRepresentClassReqPacket obj, ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which is what
        // ends the loop; a field can repeat, in which case a scalar is simply overwritten by the
        // later value.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            int RepresentClassId;
            switch (fieldNumber)
            {
                case 1:
                    // The object is created lazily inside every case, so it exists before any
                    // property is set. NoteObject registers it with the reader so reference
                    // tracking can resolve it.
                    if (obj == null)
                    {
                        CGChangeRepresentClassReqPacket packet = new CGChangeRepresentClassReqPacket();
                        ProtoReader.NoteObject(packet, reader);
                        obj = packet;
                    }
                    // A varint above the int range is not accepted by ReadInt32; values written by
                    // the matching encoder are plain ints.
                    RepresentClassId = reader.ReadInt32();
                    obj.RepresentClassId = RepresentClassId;
                    break;

                case 2:
                    {
                        if (obj == null)
                        {
                            CGChangeRepresentClassReqPacket packet2 = new CGChangeRepresentClassReqPacket();
                            ProtoReader.NoteObject(packet2, reader);
                            obj = packet2;
                        }
                        // If the packet already owns a list, new ids are appended to it in place;
                        // only when it has none is a fresh list created here.
                        List<int> representSubClassIdList = obj.RepresentSubClassIdList;
                        List<int> collection = representSubClassIdList;
                        if (representSubClassIdList == null)
                        {
                            collection = new List<int>();
                        }
                        // Wire type String means the packed form: one length-delimited block
                        // holding varints back to back, read until HasSubValue finds the block
                        // exhausted.
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                collection.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            // Unpacked form: each element arrived under its own header. The local
                            // is reused to hold the current field number, and TryReadFieldHeader
                            // consumes further headers only while they repeat that same number,
                            // leaving any other header for the outer loop.
                            RepresentClassId = reader.FieldNumber;
                            do
                            {
                                collection.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(RepresentClassId));
                        }
                        // The setter runs only when a new list was created. Example: an existing
                        // list [5] plus packed values 7 and 9 becomes [5, 7, 9] in the same list
                        // object, so nothing is assigned; with no existing list, a new [7, 9] is
                        // assigned.
                        representSubClassIdList = (representSubClassIdList == collection) ? null : collection;
                        if (representSubClassIdList != null)
                        {
                            obj.RepresentSubClassIdList = representSubClassIdList;
                        }
                        break;
                    }
                default:
                    if (obj == null)
                    {
                        CGChangeRepresentClassReqPacket packet3 = new CGChangeRepresentClassReqPacket();
                        ProtoReader.NoteObject(packet3, reader);
                        obj = packet3;
                    }
                    // Unknown field numbers are skipped according to their wire type, so a newer
                    // sender with extra fields can still be read.
                    reader.SkipField();
                    break;
            }
        }
        // Reached when the stream held no fields at all; callers always get an instance back.
        if (obj == null)
        {
            CGChangeRepresentClassReqPacket packet4 = new CGChangeRepresentClassReqPacket();
            ProtoReader.NoteObject(packet4, reader);
            obj = packet4;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GCAcquirePcClassAnsPacket: field 1 is the error code and field 2 the nested class
    /// data.
    /// </summary>
    private static void Write(GCAcquirePcClassAnsPacket obj, ProtoWriter writer)
    {
        // Only the exact type is accepted; a derived packet would otherwise be written with this
        // layout and lose its own fields, so ThrowUnexpectedSubtype raises instead.
        if (obj.GetType() != typeof(GCAcquirePcClassAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCAcquirePcClassAnsPacket), obj.GetType());
        }
        ContentsErrorCode errorCode = obj.ErrorCode;
        // A successful result is not written at all, so on read ErrorCode keeps whatever value the
        // instance already held.
        if (errorCode != ContentsErrorCode.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)errorCode, writer);
        }
        PcClassData pcClassData = obj.PcClassData;
        if (pcClassData != null)
        {
            // Field 2 is length-delimited: StartSubItem reserves the length prefix, and EndSubItem
            // must be called with the same token after the nested fields to fill it in.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(pcClassData, writer);
            // The cast selects the BaseClassData overload, which writes the nested fields between
            // the sub-item markers.
            Write((BaseClassData)pcClassData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a GCAcquirePcClassAnsPacket, mirroring the writer: field 1 error code, field 2 nested
    /// class data.
    /// </summary>
    private static GCAcquirePcClassAnsPacket Read(GCAcquirePcClassAnsPacket obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            ContentsErrorCode ErrorCode;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null)
                    {
                        GCAcquirePcClassAnsPacket packet = new GCAcquirePcClassAnsPacket();
                        ProtoReader.NoteObject(packet, reader);
                        obj = packet;
                    }
                    // Casting the int to the enum performs no range check, so any number from the
                    // wire is stored as is.
                    ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                    obj.ErrorCode = ErrorCode;
                    break;

                case 2:
                    {
                        if (obj == null)
                        {
                            GCAcquirePcClassAnsPacket packet2 = new GCAcquirePcClassAnsPacket();
                            ProtoReader.NoteObject(packet2, reader);
                            obj = packet2;
                        }
                        // The current PcClassData is handed to the nested Read so that it is
                        // merged into rather than replaced; when it is null the nested Read builds
                        // a new object.
                        PcClassData pcClassData = obj.PcClassData;
                        // StartSubItem limits the reader to the nested block's length, so the
                        // nested Read's header loop stops at the block's end instead of consuming
                        // the outer packet's fields.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The BaseClassData overload returns its result under the base type; the
                        // cast back needs that object to be a PcClassData.
                        PcClassData readData = (PcClassData)Read((BaseClassData)pcClassData, reader);
                        ProtoReader.EndSubItem(token, reader);
                        PcClassData data = readData;
                        // Only a non-null result is assigned, so an existing value is never
                        // cleared by this field.
                        if (data != null)
                        {
                            obj.PcClassData = data;
                        }
                        break;
                    }
                default:
                    if (obj == null)
                    {
                        GCAcquirePcClassAnsPacket packet3 = new GCAcquirePcClassAnsPacket();
                        ProtoReader.NoteObject(packet3, reader);
                        obj = packet3;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            GCAcquirePcClassAnsPacket packet4 = new GCAcquirePcClassAnsPacket();
            ProtoReader.NoteObject(packet4, reader);
            obj = packet4;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GCPromotionPcClassAnsPacket with the same layout as the acquisition answer: field 1
    /// error code omitted on SUCCESS, field 2 nested class data omitted when null.
    /// </summary>
    private static void Write(GCPromotionPcClassAnsPacket obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(GCPromotionPcClassAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCPromotionPcClassAnsPacket), obj.GetType());
        }
        ContentsErrorCode errorCode = obj.ErrorCode;
        if (errorCode != ContentsErrorCode.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)errorCode, writer);
        }
        PcClassData pcClassData = obj.PcClassData;
        if (pcClassData != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(pcClassData, writer);
            Write((BaseClassData)pcClassData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a GCPromotionPcClassAnsPacket; its cases follow the acquisition reader one for one.
    /// </summary>
    private static GCPromotionPcClassAnsPacket Read(GCPromotionPcClassAnsPacket obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            ContentsErrorCode ErrorCode;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null)
                    {
                        GCPromotionPcClassAnsPacket packet = new GCPromotionPcClassAnsPacket();
                        ProtoReader.NoteObject(packet, reader);
                        obj = packet;
                    }
                    ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                    obj.ErrorCode = ErrorCode;
                    break;

                case 2:
                    {
                        if (obj == null)
                        {
                            GCPromotionPcClassAnsPacket packet2 = new GCPromotionPcClassAnsPacket();
                            ProtoReader.NoteObject(packet2, reader);
                            obj = packet2;
                        }
                        // Passing the existing data lets a repeated field 2 merge into the object
                        // filled by the earlier occurrence.
                        PcClassData pcClassData = obj.PcClassData;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        PcClassData readData = (PcClassData)Read((BaseClassData)pcClassData, reader);
                        ProtoReader.EndSubItem(token, reader);
                        PcClassData data = readData;
                        if (data != null)
                        {
                            obj.PcClassData = data;
                        }
                        break;
                    }
                default:
                    if (obj == null)
                    {
                        GCPromotionPcClassAnsPacket packet3 = new GCPromotionPcClassAnsPacket();
                        ProtoReader.NoteObject(packet3, reader);
                        obj = packet3;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            GCPromotionPcClassAnsPacket packet4 = new GCPromotionPcClassAnsPacket();
            ProtoReader.NoteObject(packet4, reader);
            obj = packet4;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GCChangeRepresentClassAnsPacket: error code, nested represent class data, then two
    /// sub-class ids as fields 3 and 4.
    /// </summary>
    private static void Write(GCChangeRepresentClassAnsPacket obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(GCChangeRepresentClassAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCChangeRepresentClassAnsPacket), obj.GetType());
        }
        ContentsErrorCode errorCode = obj.ErrorCode;
        if (errorCode != ContentsErrorCode.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)errorCode, writer);
        }
        PcClassData representClassData = obj.RepresentClassData;
        if (representClassData != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(representClassData, writer);
            Write((BaseClassData)representClassData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // A sub-class id of 0 is left out, so the reader cannot tell 0 from absent and keeps the
        // instance's prior value.
        int representSubClass = obj.RepresentSubClass1;
        if (representSubClass != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(representSubClass, writer);
        }
        int representSubClass2 = obj.RepresentSubClass2;
        if (representSubClass2 != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(representSubClass2, writer);
        }
    }

    /// <summary>
    /// Reads a GCChangeRepresentClassAnsPacket, matching the four fields its writer emits.
    /// </summary>
    private static GCChangeRepresentClassAnsPacket Read(GCChangeRepresentClassAnsPacket obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            ContentsErrorCode ErrorCode;
            // Shared local for both sub-class cases; each case assigns it before use.
            int subClass;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null)
                    {
                        GCChangeRepresentClassAnsPacket packet = new GCChangeRepresentClassAnsPacket();
                        ProtoReader.NoteObject(packet, reader);
                        obj = packet;
                    }
                    ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                    obj.ErrorCode = ErrorCode;
                    break;

                case 2:
                    {
                        if (obj == null)
                        {
                            GCChangeRepresentClassAnsPacket packet2 = new GCChangeRepresentClassAnsPacket();
                            ProtoReader.NoteObject(packet2, reader);
                            obj = packet2;
                        }
                        // As with the other answers, the nested read merges into the existing
                        // RepresentClassData when present.
                        PcClassData representClassData = obj.RepresentClassData;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        PcClassData readData = (PcClassData)Read((BaseClassData)representClassData, reader);
                        ProtoReader.EndSubItem(token, reader);
                        PcClassData data = readData;
                        if (data != null)
                        {
                            obj.RepresentClassData = data;
                        }
                        break;
                    }
                case 3:
                    if (obj == null)
                    {
                        GCChangeRepresentClassAnsPacket packet3 = new GCChangeRepresentClassAnsPacket();
                        ProtoReader.NoteObject(packet3, reader);
                        obj = packet3;
                    }
                    // Field 3 fills RepresentSubClass1 and field 4 RepresentSubClass2, mirroring
                    // the writer's numbering.
                    subClass = reader.ReadInt32();
                    obj.RepresentSubClass1 = subClass;
                    break;

                case 4:
                    if (obj == null)
                    {
                        GCChangeRepresentClassAnsPacket packet4 = new GCChangeRepresentClassAnsPacket();
                        ProtoReader.NoteObject(packet4, reader);
                        obj = packet4;
                    }
                    subClass = reader.ReadInt32();
                    obj.RepresentSubClass2 = subClass;
                    break;

                default:
                    if (obj == null)
                    {
                        GCChangeRepresentClassAnsPacket packet5 = new GCChangeRepresentClassAnsPacket();
                        ProtoReader.NoteObject(packet5, reader);
                        obj = packet5;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            GCChangeRepresentClassAnsPacket packet6 = new GCChangeRepresentClassAnsPacket();
            ProtoReader.NoteObject(packet6, reader);
            obj = packet6;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GCLevelUpPcClassAnsPacket: class id (int), DbId (long), Exp (int) and Level
    /// (short), each omitted when zero. There is no error code field in this answer.
    /// </summary>
    private static void Write(GCLevelUpPcClassAnsPacket obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(GCLevelUpPcClassAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCLevelUpPcClassAnsPacket), obj.GetType());
        }
        int classId = obj.ClassId;
        if (classId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(classId, writer);
        }
        long dbId = obj.DbId;
        if (dbId != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // WriteInt64 keeps the full 64-bit id; the reader must use ReadInt64 for field 2 to
            // match.
            ProtoWriter.WriteInt64(dbId, writer);
        }
        int exp = obj.Exp;
        if (exp != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(exp, writer);
        }
        short level = obj.Level;
        if (level != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            // Level is written as a 16-bit value, so the reader uses ReadInt16 for field 4.
            ProtoWriter.WriteInt16(level, writer);
        }
    }

    /// <summary>
    /// Reads a GCLevelUpPcClassAnsPacket with fields 1 to 4 in the writer's order.
    /// </summary>
    private static GCLevelUpPcClassAnsPacket Read(GCLevelUpPcClassAnsPacket obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // The long local holds field 2's id and is reused in case 4 for the level.
            long DbId;
            switch (fieldNumber)
            {
                case 1:
                {
                    if (obj == null)
                    {
                        GCLevelUpPcClassAnsPacket packet = new GCLevelUpPcClassAnsPacket();
                        ProtoReader.NoteObject(packet, reader);
                        obj = packet;
                    }
                    int classId = reader.ReadInt32();
                    obj.ClassId = classId;
                    break;
                }
                case 2:
                {
                    if (obj == null)
                    {
                        GCLevelUpPcClassAnsPacket packet2 = new GCLevelUpPcClassAnsPacket();
                        ProtoReader.NoteObject(packet2, reader);
                        obj = packet2;
                    }
                    DbId = reader.ReadInt64();
                    obj.DbId = DbId;
                    break;
                }
                case 3:
                {
                    if (obj == null)
                    {
                        GCLevelUpPcClassAnsPacket packet3 = new GCLevelUpPcClassAnsPacket();
                        ProtoReader.NoteObject(packet3, reader);
                        obj = packet3;
                    }
                    int exp = reader.ReadInt32();
                    obj.Exp = exp;
                    break;
                }
                case 4:
                {
                    if (obj == null)
                    {
                        GCLevelUpPcClassAnsPacket packet4 = new GCLevelUpPcClassAnsPacket();
                        ProtoReader.NoteObject(packet4, reader);
                        obj = packet4;
                    }
                    // The Int16 widens losslessly into the long, and the cast back to short
                    // restores it exactly. Example: a level of 12 is read as 12, held as 12L and
                    // assigned as 12.
                    DbId = reader.ReadInt16();
                    obj.Level = (short)DbId;
                    break;
                }
                default:
                    if (obj == null)
                    {
                        GCLevelUpPcClassAnsPacket packet5 = new GCLevelUpPcClassAnsPacket();
                        ProtoReader.NoteObject(packet5, reader);
                        obj = packet5;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            GCLevelUpPcClassAnsPacket packet6 = new GCLevelUpPcClassAnsPacket();
            ProtoReader.NoteObject(packet6, reader);
            obj = packet6;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GCDeletePcClassAnsPacket. Here the class id is field 1 and the error code field 2,
    /// the reverse of the acquisition answer, so each packet's reader must keep its own numbering.
    /// </summary>
    private static void Write(GCDeletePcClassAnsPacket obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(GCDeletePcClassAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCDeletePcClassAnsPacket), obj.GetType());
        }
        int classId = obj.ClassId;
        if (classId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(classId, writer);
        }
        ContentsErrorCode errorCode = obj.ErrorCode;
        if (errorCode != ContentsErrorCode.SUCCESS)
        {
            // As elsewhere, SUCCESS is not written; a successful delete answer may carry only the
            // class id, or nothing if that is also 0.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)errorCode, writer);
        }
    }

    /// <summary>
    /// Reads a GCDeletePcClassAnsPacket: field 1 class id, field 2 error code, anything else
    /// skipped.
    /// </summary>
    private static GCDeletePcClassAnsPacket Read(GCDeletePcClassAnsPacket obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (obj == null)
                    {
                        GCDeletePcClassAnsPacket packet = new GCDeletePcClassAnsPacket();
                        ProtoReader.NoteObject(packet, reader);
                        obj = packet;
                    }
                    int classId = reader.ReadInt32();
                    obj.ClassId = classId;
                    break;
                }
                case 2:
                {
                    if (obj == null)
                    {
                        GCDeletePcClassAnsPacket packet2 = new GCDeletePcClassAnsPacket();
                        ProtoReader.NoteObject(packet2, reader);
                        obj = packet2;
                    }
                    ContentsErrorCode ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                    obj.ErrorCode = ErrorCode;
                    break;
                }
                default:
                    if (obj == null)
                    {
                        GCDeletePcClassAnsPacket packet3 = new GCDeletePcClassAnsPacket();
                        ProtoReader.NoteObject(packet3, reader);
                        obj = packet3;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            GCDeletePcClassAnsPacket packet4 = new GCDeletePcClassAnsPacket();
            ProtoReader.NoteObject(packet4, reader);
            obj = packet4;
        }
        return obj;
    }

    /// <summary>
    /// Writes a CGChangeCurrentClassReqPacket whose only field is the class id; a class id of 0
    /// produces an empty message.
    /// </summary>
    private static void Write(CGChangeCurrentClassReqPacket obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(CGChangeCurrentClassReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGChangeCurrentClassReqPacket), obj.GetType());
        }
        int classId = obj.ClassId;
        if (classId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(classId, writer);
        }
    }

    /// <summary>
    /// Reads a CGChangeCurrentClassReqPacket. An empty message returns a new instance with ClassId
    /// left at its initial value.
    /// </summary>
    private static CGChangeCurrentClassReqPacket Read(CGChangeCurrentClassReqPacket obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (obj == null)
                    {
                        CGChangeCurrentClassReqPacket packet = new CGChangeCurrentClassReqPacket();
                        ProtoReader.NoteObject(packet, reader);
                        obj = packet;
                    }
                    int classId = reader.ReadInt32();
                    obj.ClassId = classId;
                    break;
                }
                default:
                    if (obj == null)
                    {
                        CGChangeCurrentClassReqPacket packet2 = new CGChangeCurrentClassReqPacket();
                        ProtoReader.NoteObject(packet2, reader);
                        obj = packet2;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            CGChangeCurrentClassReqPacket packet3 = new CGChangeCurrentClassReqPacket();
            ProtoReader.NoteObject(packet3, reader);
            obj = packet3;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GCChangeCurrentClassAnsPacket with the same numbering as the delete answer: class
    /// id as field 1, error code as field 2.
    /// </summary>
    private static void Write(GCChangeCurrentClassAnsPacket obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(GCChangeCurrentClassAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCChangeCurrentClassAnsPacket), obj.GetType());
        }
        int classId = obj.ClassId;
        if (classId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(classId, writer);
        }
        ContentsErrorCode errorCode = obj.ErrorCode;
        if (errorCode != ContentsErrorCode.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)errorCode, writer);
        }
    }

    /// <summary>
    /// Reads a GCChangeCurrentClassAnsPacket, matching its writer's field numbers.
    /// </summary>
    private static GCChangeCurrentClassAnsPacket Read(GCChangeCurrentClassAnsPacket obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (obj == null)
                    {
                        GCChangeCurrentClassAnsPacket packet = new GCChangeCurrentClassAnsPacket();
                        ProtoReader.NoteObject(packet, reader);
                        obj = packet;
                    }
                    int classId = reader.ReadInt32();
                    obj.ClassId = classId;
                    break;
                }
                case 2:
                {
                    if (obj == null)
                    {
                        GCChangeCurrentClassAnsPacket packet2 = new GCChangeCurrentClassAnsPacket();
                        ProtoReader.NoteObject(packet2, reader);
                        obj = packet2;
                    }
                    ContentsErrorCode ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                    obj.ErrorCode = ErrorCode;
                    break;
                }
                default:
                    if (obj == null)
                    {
                        GCChangeCurrentClassAnsPacket packet3 = new GCChangeCurrentClassAnsPacket();
                        ProtoReader.NoteObject(packet3, reader);
                        obj = packet3;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            GCChangeCurrentClassAnsPacket packet4 = new GCChangeCurrentClassAnsPacket();
            ProtoReader.NoteObject(packet4, reader);
            obj = packet4;
        }
        return obj;
    }

    /// <summary>
    /// Writes a CGUpdateDeckReqPacket: the repeated id list as field 1, then three single ids as
    /// fields 2 to 4.
    /// </summary>
    private static void Write(CGUpdateDeckReqPacket obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(CGUpdateDeckReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGUpdateDeckReqPacket), obj.GetType());
        }
        List<long> npcIdList = obj.NpcIdList;
        // A null list and an empty list both produce no field 1, so the reader leaves NpcIdList as
        // it was.
        if (npcIdList != null)
        {
            List<long> list = npcIdList;
            using (List<long>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    long current = enumerator.Current;
                    // Elements are written unpacked, each with its own field-1 header, and every
                    // element including 0 is written. Example: ids [3, 0] give two field-1
                    // entries.
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(current, writer);
                }
            }
        }
        // The three single ids are written only when non-zero, each as a 64-bit varint.
        long pcDbId = obj.PcDbId0;
        if (pcDbId != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(pcDbId, writer);
        }
        long pcDbId1 = obj.PcDbId1;
        if (pcDbId1 != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(pcDbId1, writer);
        }
        long pcDbId2 = obj.PcDbId2;
        if (pcDbId2 != 0L)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt64(pcDbId2, writer);
        }
    }

    /// <summary>
    /// Reads a CGUpdateDeckReqPacket; field 1 accepts both packed and unpacked encodings even
    /// though the writer above emits the unpacked one.
    /// </summary>
    private static CGUpdateDeckReqPacket Read(CGUpdateDeckReqPacket obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            int repeatedField;
            long pcDbId;
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            CGUpdateDeckReqPacket packet = new CGUpdateDeckReqPacket();
                            ProtoReader.NoteObject(packet, reader);
                            obj = packet;
                        }
                        // Existing list items are kept, and ids read here are appended after them.
                        List<long> npcIdList = obj.NpcIdList;
                        List<long> collection = npcIdList;
                        if (npcIdList == null)
                        {
                            collection = new List<long>();
                        }
                        // Packed block: 64-bit varints are read until the length-limited sub-item
                        // runs out.
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                collection.Add(reader.ReadInt64());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            // Unpacked run: consecutive field-1 headers are consumed here, so for
                            // ids [3, 0] the first comes from the outer header and the second
                            // through TryReadFieldHeader.
                            repeatedField = reader.FieldNumber;
                            do
                            {
                                collection.Add(reader.ReadInt64());
                            }
                            while (reader.TryReadFieldHeader(repeatedField));
                        }
                        // Assigns only a newly created list; an appended-to existing list is
                        // already in place.
                        npcIdList = (npcIdList == collection) ? null : collection;
                        if (npcIdList != null)
                        {
                            obj.NpcIdList = npcIdList;
                        }
                        break;
                    }
                case 2:
                    if (obj == null)
                    {
                        CGUpdateDeckReqPacket packet2 = new CGUpdateDeckReqPacket();
                        ProtoReader.NoteObject(packet2, reader);
                        obj = packet2;
                    }
                    // Fields 2 to 4 share one long local, each storing into its own property.
                    pcDbId = reader.ReadInt64();
                    obj.PcDbId0 = pcDbId;
                    break;

                case 3:
                    if (obj == null)
                    {
                        CGUpdateDeckReqPacket packet3 = new CGUpdateDeckReqPacket();
                        ProtoReader.NoteObject(packet3, reader);
                        obj = packet3;
                    }
                    pcDbId = reader.ReadInt64();
                    obj.PcDbId1 = pcDbId;
                    break;

                case 4:
                    if (obj == null)
                    {
                        CGUpdateDeckReqPacket packet4 = new CGUpdateDeckReqPacket();
                        ProtoReader.NoteObject(packet4, reader);
                        obj = packet4;
                    }
                    pcDbId = reader.ReadInt64();
                    obj.PcDbId2 = pcDbId;
                    break;

                default:
                    if (obj == null)
                    {
                        CGUpdateDeckReqPacket packet5 = new CGUpdateDeckReqPacket();
                        ProtoReader.NoteObject(packet5, reader);
                        obj = packet5;
                    }
                    reader.SkipField();
                    break;
            }
        }
        // Guarantees a non-null result even for a zero-length message.
        if (obj == null)
        {
            CGUpdateDeckReqPacket packet6 = new CGUpdateDeckReqPacket();
            ProtoReader.NoteObject(packet6, reader);
            obj = packet6;
        }
        return obj;
    }
}
