/*
 * Converts several request, answer and notify packet types to and from the protocol buffer wire
 * format, using protobuf-net's ProtoReader and ProtoWriter as one part of a TypeModel. Each Write
 * overload first rejects any subclass of its exact packet type. It then emits only the fields that
 * are non-zero or non-null, wrapping nested records between StartSubItem and EndSubItem and
 * handing their bodies to other Write overloads. Each Read overload loops over field headers until
 * the current message ends, creates the packet on the first field, registers it with NoteObject
 * and merges each field into it. Unknown field numbers are skipped, and every Read returns a
 * non-null packet even when the input holds no fields.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Reads an error code (field 1), an int index (field 2) and a nested reward item (field 3). If
    /// a packet is passed in, the stream's fields overwrite its properties and the reward item is
    /// merged into its existing SimpleRewardItem. Fields absent from the stream leave the current
    /// values untouched, and passing null yields a fresh instance.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket Read(global::M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the next field number, or zero once the current message or
        // sub-item is used up, which ends the loop. A field number may appear more than once, and
        // for scalar fields the last occurrence wins because each one simply reassigns the
        // property.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The instance is created only when the first field arrives, so every case
                    // repeats this block. NoteObject hands the new instance to the reader before
                    // any property is set on it.
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    // The raw varint is cast straight to the enum with no range check, so a code
                    // with no named member is kept as its number rather than rejected.
                    value.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                    break;
                case 2:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    value.LandIndex = source.ReadInt32();
                    break;
                case 3:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    {
                        // The nested record is length-delimited: StartSubItem confines the reader
                        // to its bytes, the matching Read overload consumes them, and EndSubItem
                        // must receive the same token to resume the outer message. Passing the
                        // current SimpleRewardItem in makes a repeated field 3 merge into one
                        // object instead of replacing it.
                        global::SytaVia.SimpleRewardItem obj = value.SimpleRewardItem;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        obj = Read(obj, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (obj != null) value.SimpleRewardItem = obj;
                    }
                    break;
                default:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    // Unknown field numbers are skipped according to their wire type, so extra
                    // fields from a newer sender do not stop the read. The packet is still created
                    // here, so input made only of unknown fields returns an empty instance rather
                    // than null.
                    source.SkipField();
                    break;
            }
        }
        
        // Reached when the stream held no fields at all, for example a zero-length body; it
        // guarantees the caller never receives null.
        if(value == null)
        {
            global::M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCDisassmbleLandAnsPacket();
            global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
            value = typedValue;
        }
        
        return value;
    }
    /// <summary>
    /// This request has no serialized members, so after the type check nothing is written and its
    /// encoded body is zero bytes long.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGLoadMyLandEventReqPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        // The exact-type comparison makes a subclass instance throw, instead of being written with
        // only this type's fields and later read back as the base type.
        if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.CGLoadMyLandEventReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGLoadMyLandEventReqPacket), value.GetType());
        }
    }
    /// <summary>
    /// No field number is known to this type, so every header is skipped and the result carries
    /// nothing from the stream.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGLoadMyLandEventReqPacket Read(global::M2Share.Packet.CGPacket.CGLoadMyLandEventReqPacket value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                default:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.CGLoadMyLandEventReqPacket typedValue = new global::M2Share.Packet.CGPacket.CGLoadMyLandEventReqPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    source.SkipField();
                    break;
            }
        if(value == null)
        {
            global::M2Share.Packet.CGPacket.CGLoadMyLandEventReqPacket typedValue = new global::M2Share.Packet.CGPacket.CGLoadMyLandEventReqPacket();
            global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
            value = typedValue;
        }
        
        return value;
    }
    /// <summary>
    /// Writes one optional nested stage record as field 1; when LandEventStage is null the packet
    /// encodes to zero bytes.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.GCLandEventNotifyPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCLandEventNotifyPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCLandEventNotifyPacket), value.GetType());
        }
        {
            
            // The cast to object makes this a reference comparison that ignores any == operator
            // the stage type may define.
            if ((object)value.LandEventStage != null)
            {
                // WireType.String is the length-delimited wire type protobuf uses for nested
                // messages as well as text. StartSubItem opens the frame, and EndSubItem records
                // its length once the nested Write has produced the bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value.LandEventStage, dest);
                Write(value.LandEventStage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
    /// <summary>
    /// Reads field 1 as a nested stage record, merging it into any stage already on a passed-in
    /// packet; other field numbers are skipped.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.GCLandEventNotifyPacket Read(global::M2Share.Packet.CGPacket.GCLandEventNotifyPacket value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLandEventNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandEventNotifyPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    {
                        global::SytaVia.LandEventStageCln obj = value.LandEventStage;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        obj = Read(obj, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (obj != null) value.LandEventStage = obj;
                    }
                    break;
                default:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLandEventNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandEventNotifyPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    source.SkipField();
                    break;
            }
        if(value == null)
        {
            global::M2Share.Packet.CGPacket.GCLandEventNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandEventNotifyPacket();
            global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
            value = typedValue;
        }
        
        return value;
    }
    /// <summary>
    /// Another memberless request: only the exact-type check runs and nothing reaches the writer.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket), value.GetType());
        }
    }
    /// <summary>
    /// Like the other memberless requests, skips whatever fields arrive and returns the packet with
    /// no property taken from the stream.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket Read(global::M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                default:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket typedValue = new global::M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    source.SkipField();
                    break;
            }
        if(value == null)
        {
            global::M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket typedValue = new global::M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket();
            global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
            value = typedValue;
        }
        
        return value;
    }
    /// <summary>
    /// Writes an error code as field 1 and each record in LandEventStageList as its own field 2
    /// entry, the unpacked repeated form that the matching Read loop consumes.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket), value.GetType());
        }
        {
            global::SytaVia.ContentsErrorCode val = value.ErrorCode;
            
            // A zero error code, the enum default, is not written at all; the reader then leaves
            // ErrorCode as the freshly constructed packet holds it.
            if (val != default(global::SytaVia.ContentsErrorCode))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
            }
        }
        {
            // A null list and an empty list both produce no field 2 bytes, so a reader cannot tell
            // them apart and leaves the list property as constructed.
            if(value.LandEventStageList != null)
            {
                System.Collections.Generic.List<global::SytaVia.LandEventStageCln> list = value.LandEventStageList;
                
                for (int i = 0; i < list.Count; i++)
                {
                    global::SytaVia.LandEventStageCln @val = list[i];
                    // The header is written once per element: a three-element list gives three
                    // field 2 entries, each framed as a separate sub-message.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(@val, dest);
                    Write(@val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
    /// <summary>
    /// Reads an error code (field 1) and a repeated stage list (field 2). Stage entries are
    /// appended to any list already on a passed-in packet rather than replacing it.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket Read(global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    value.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                    break;
                case 2:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    {
                        // original keeps the list the packet already held, so the property setter
                        // runs only when a new list had to be created.
                        System.Collections.Generic.List<global::SytaVia.LandEventStageCln> field = value.LandEventStageList;
                        System.Collections.Generic.List<global::SytaVia.LandEventStageCln> original = field;
                        
                        // If the packet has no list yet, one is created here and attached after
                        // the loop; an existing list is appended to in place.
                        if(field == null) field = new System.Collections.Generic.List<global::SytaVia.LandEventStageCln>();
                        // FieldNumber is the number of the header just read, 2 here; the loop
                        // below keeps consuming entries only while the next header carries this
                        // same number.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each element starts from null, so every entry becomes a new stage
                            // object rather than merging into an earlier one.
                            global::SytaVia.LandEventStageCln obj = Read((SytaVia.LandEventStageCln)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            field.Add(obj);
                        } while (source.TryReadFieldHeader(fieldNumber));
                        if(!ReferenceEquals(original, field))
                        {
                            value.LandEventStageList = field;
                        }
                    }
                    break;
                default:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    source.SkipField();
                    break;
            }
        if(value == null)
        {
            global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCLoadLandEventShareAnsPacket();
            global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
            value = typedValue;
        }
        
        return value;
    }
    /// <summary>
    /// Writes two longs, a sequence as field 1 and an owner id as field 2, each omitted when zero.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket), value.GetType());
        }
        {
            long val = value.LandEventSequence;
            
            // A zero sequence looks the same on the wire as one that was never set: no field 1
            // bytes at all.
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                // Int64 values go out as plain varints, so a positive value takes one to nine
                // bytes and any negative value takes the full ten.
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            long val = value.OwnerId;
            
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
    }
    /// <summary>
    /// Reads the sequence and owner id back; a field left out because it was zero on the writing
    /// side leaves the property unchanged.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket Read(global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket typedValue = new global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    value.LandEventSequence = source.ReadInt64();
                    break;
                case 2:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket typedValue = new global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    value.OwnerId = source.ReadInt64();
                    break;
                default:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket typedValue = new global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    source.SkipField();
                    break;
            }
        if(value == null)
        {
            global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket typedValue = new global::M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket();
            global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
            value = typedValue;
        }
        
        return value;
    }
    /// <summary>
    /// Writes fields in order 1 to 4: error code, sequence, nested stage record and owner id, each
    /// skipped when zero or null.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket), value.GetType());
        }
        {
            global::SytaVia.ContentsErrorCode val = value.ErrorCode;
            
            if (val != default(global::SytaVia.ContentsErrorCode))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
            }
        }
        {
            long val = value.LandEventSequence;
            
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            
            // As in the notify packet, the stage is framed as a length-delimited sub-message and
            // left out entirely when null.
            if ((object)value.LandEventStage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value.LandEventStage, dest);
                Write(value.LandEventStage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            long val = value.OwnerId;
            
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
    }
    /// <summary>
    /// Reads fields 1 to 4 in whatever order they arrive. Repeated scalar fields overwrite earlier
    /// values, while repeated field 3 entries merge into the same stage object.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket Read(global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    value.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                    break;
                case 2:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    value.LandEventSequence = source.ReadInt64();
                    break;
                case 3:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    {
                        // Starting from the packet's current stage means a passed-in packet gets
                        // the stream's stage fields merged over its existing object.
                        global::SytaVia.LandEventStageCln obj = value.LandEventStage;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        obj = Read(obj, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (obj != null) value.LandEventStage = obj;
                    }
                    break;
                case 4:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    // OwnerId comes from field 4 here, while in the request packet it travels as
                    // field 2; the numbers are per packet type.
                    value.OwnerId = source.ReadInt64();
                    break;
                default:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    source.SkipField();
                    break;
            }
        if(value == null)
        {
            global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket typedValue = new global::M2Share.Packet.CGPacket.GCLoadLandEventShareOneAnsPacket();
            global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
            value = typedValue;
        }
        
        return value;
    }
    /// <summary>
    /// Writes each produce record in RecvHelpList as a separate field 1 entry, then the sender name
    /// as field 2.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket), value.GetType());
        }
        {
            if(value.RecvHelpList != null)
            {
                System.Collections.Generic.List<global::SytaVia.LandProduceInfo> list = value.RecvHelpList;
                
                for (int i = 0; i < list.Count; i++)
                {
                    global::SytaVia.LandProduceInfo @val = list[i];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(@val, dest);
                    Write(@val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            string val = value.SenderName;
            
            // Only null is skipped: an empty SenderName is still written as field 2 with zero
            // length, so it reads back as an empty string rather than leaving the property as
            // constructed.
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
    }
    /// <summary>
    /// Reads the repeated produce records of field 1 and the sender name of field 2; list entries
    /// are appended to any list a passed-in packet already holds.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket Read(global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    {
                        // Same append-or-create pattern as the stage list: a new list is attached
                        // to the packet only when it had none.
                        System.Collections.Generic.List<global::SytaVia.LandProduceInfo> field = value.RecvHelpList;
                        System.Collections.Generic.List<global::SytaVia.LandProduceInfo> original = field;
                        
                        if(field == null) field = new System.Collections.Generic.List<global::SytaVia.LandProduceInfo>();
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each produce record is read into a fresh object by the nested Read
                            // overload for that type, inside its own sub-item frame.
                            global::SytaVia.LandProduceInfo obj = Read((SytaVia.LandProduceInfo)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            field.Add(obj);
                        } while (source.TryReadFieldHeader(fieldNumber));
                        if(!ReferenceEquals(original, field))
                        {
                            value.RecvHelpList = field;
                        }
                    }
                    break;
                case 2:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    {
                        string obj = source.ReadString();
                        
                        // The name is replaced only by a non-null read result, so a passed-in
                        // packet keeps its earlier name otherwise.
                        if (obj != null) value.SenderName = obj;
                    }
                    break;
                default:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    source.SkipField();
                    break;
            }
        if(value == null)
        {
            global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandRecvHelpNotifyPacket();
            global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
            value = typedValue;
        }
        
        return value;
    }
    /// <summary>
    /// Writes only the land id as field 1, so a packet whose LandId is zero encodes to zero bytes.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.GCLandEventFinishNotifyPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCLandEventFinishNotifyPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCLandEventFinishNotifyPacket), value.GetType());
        }
        {
            long val = value.LandId;
            
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
    }
    /// <summary>
    /// Reads the single long back; a missing field 1 leaves LandId at its constructed value.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.GCLandEventFinishNotifyPacket Read(global::M2Share.Packet.CGPacket.GCLandEventFinishNotifyPacket value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLandEventFinishNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandEventFinishNotifyPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    value.LandId = source.ReadInt64();
                    break;
                default:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLandEventFinishNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandEventFinishNotifyPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    source.SkipField();
                    break;
            }
        if(value == null)
        {
            global::M2Share.Packet.CGPacket.GCLandEventFinishNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandEventFinishNotifyPacket();
            global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
            value = typedValue;
        }
        
        return value;
    }
    /// <summary>
    /// Writes one nested occurrence record as field 1, and nothing when it is null.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.GCLandEventOccurInfoNotifyPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCLandEventOccurInfoNotifyPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCLandEventOccurInfoNotifyPacket), value.GetType());
        }
        {
            
            if ((object)value.LandEventOccurInfo != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value.LandEventOccurInfo, dest);
                Write(value.LandEventOccurInfo, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
    /// <summary>
    /// Reads the nested occurrence record, merging it into the existing one when a passed-in packet
    /// already has it.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.GCLandEventOccurInfoNotifyPacket Read(global::M2Share.Packet.CGPacket.GCLandEventOccurInfoNotifyPacket value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLandEventOccurInfoNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandEventOccurInfoNotifyPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    {
                        global::SytaVia.LandEventOccurInfo obj = value.LandEventOccurInfo;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        obj = Read(obj, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (obj != null) value.LandEventOccurInfo = obj;
                    }
                    break;
                default:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.GCLandEventOccurInfoNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandEventOccurInfoNotifyPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    source.SkipField();
                    break;
            }
        if(value == null)
        {
            global::M2Share.Packet.CGPacket.GCLandEventOccurInfoNotifyPacket typedValue = new global::M2Share.Packet.CGPacket.GCLandEventOccurInfoNotifyPacket();
            global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
            value = typedValue;
        }
        
        return value;
    }
    /// <summary>
    /// Memberless request; only the exact-type check runs and no bytes are produced.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGLoadLandEventHistoryReqPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.CGLoadLandEventHistoryReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGLoadLandEventHistoryReqPacket), value.GetType());
        }
    }
    /// <summary>
    /// Skips all incoming fields and returns a packet with no property set from the stream.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGLoadLandEventHistoryReqPacket Read(global::M2Share.Packet.CGPacket.CGLoadLandEventHistoryReqPacket value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                default:
                    if (value == null)
                    {
                        global::M2Share.Packet.CGPacket.CGLoadLandEventHistoryReqPacket typedValue = new global::M2Share.Packet.CGPacket.CGLoadLandEventHistoryReqPacket();
                        global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
                        value = typedValue;
                    }
                    source.SkipField();
                    break;
            }
        if(value == null)
        {
            global::M2Share.Packet.CGPacket.CGLoadLandEventHistoryReqPacket typedValue = new global::M2Share.Packet.CGPacket.CGLoadLandEventHistoryReqPacket();
            global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
            value = typedValue;
        }
        
        return value;
    }
    /// <summary>
    /// Writes the error code as field 1 and every history record as a repeated field 2 entry, the
    /// same layout as the stage-list answer.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.GCLoadLandEventHistoryAnsPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCLoadLandEventHistoryAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCLoadLandEventHistoryAnsPacket), value.GetType());
        }
        {
            // As in the other answers, a zero error code is left off the wire and the reader keeps
            // its constructed value.
            global::SytaVia.ContentsErrorCode val = value.ErrorCode;
            
            if (val != default(global::SytaVia.ContentsErrorCode))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)val, dest);
            }
        }
        {
            // No history entries, whether the list is null or empty, means no field 2 bytes.
            if(value.LandEventHistoryList != null)
            {
                System.Collections.Generic.List<global::SytaVia.LandEventHistory> list = value.LandEventHistoryList;
                
                for (int i = 0; i < list.Count; i++)
                {
                    global::SytaVia.LandEventHistory @val = list[i];
                    // Each record gets its own header and length frame: a two-record list yields
                    // two field 2 entries whose bodies follow in list order.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(@val, dest);
                    Write(@val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
}
