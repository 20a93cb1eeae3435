/*
 * Converts a family of stage action types, per-character cache records, town character data and a
 * small object-key hierarchy to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader. Each Write method emits its members in ascending field-number order
 * and leaves out a value equal to its default (false, 0 or null). Each Read method loops over
 * field headers until the current message ends, creates its target only when the caller passed
 * null, and skips field numbers it does not know. Nested messages are framed by paired
 * StartSubItem/EndSubItem calls and handed to the matching Write or Read overload for that
 * member's type. Reads merge into an existing instance, so fields absent from the input keep
 * whatever value that instance already had.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills a StageGatheringAction from the reader, filling the caller's instance or a new one,
    /// and maps field numbers 1 to 8 onto its members in declaration order.
    /// </summary>
    private static global::SytaVia.StageGatheringAction Read(global::SytaVia.StageGatheringAction a, global::ProtoBuf.ProtoReader b)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 once the current message or sub-item is used up, which ends
        // the loop; a header number of 0 or less is never dispatched.
        while ((fieldNumber = b.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // Unknown field numbers are skipped rather than rejected, so input that carries
                // extra fields still reads; the instance is created first so that even a message
                // made only of unknown fields yields an object.
                default:
                    // Every branch creates the target lazily the same way and registers the new
                    // instance with the reader through NoteObject before any member is assigned.
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageGatheringAction(), b);
                    b.SkipField();
                    break;
                case 1:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageGatheringAction(), b);
                    var val = b.ReadInt32();
                    a.ExtendActivatedDuration = val;
    }
                    break;
                case 2:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageGatheringAction(), b);
                    var val = b.ReadInt32();
                    a.GatheringIndex = val;
    }
                    break;
                case 3:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageGatheringAction(), b);
                    var val = b.ReadBoolean();
                    a.GatheringStart = val;
    }
                    break;
                case 4:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageGatheringAction(), b);
                    // The varint is cast straight to ItemCategory; a C# enum cast does not check
                    // the value, so a number with no named member is stored as it is.
                    var val = (global::SytaVia.ItemCategory)b.ReadInt32();
                    a.ItemCategory = val;
    }
                    break;
                case 5:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageGatheringAction(), b);
                    var val = b.ReadInt32();
                    a.ResourceValue = val;
    }
                    break;
                case 6:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageGatheringAction(), b);
                    // SkillGrade and SkillLevel are read as 16-bit values, unlike the 32-bit
                    // integer fields around them.
                    var val = b.ReadInt16();
                    a.SkillGrade = val;
    }
                    break;
                case 7:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageGatheringAction(), b);
                    var val = b.ReadInt16();
                    a.SkillLevel = val;
    }
                    break;
                case 8:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageGatheringAction(), b);
                    var val = b.ReadInt32();
                    a.SkillTableId = val;
    }
                    break;
            }
        }
                    // Covers an empty message, where the loop never runs: a non-null object is
                    // still returned, with every member left at its constructor value.
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageGatheringAction(), b);
        return a;
    }
    /// <summary>
    /// Writes a StageSpawnNpcAction as fields 1 to 4; a default instance (both flags false, PetName
    /// null, PetSummonTime 0) produces no bytes at all.
    /// </summary>
    private static void Write(global::SytaVia.StageSpawnNpcAction a, global::ProtoBuf.ProtoWriter b)
    {
        // Only an instance of exactly this type is accepted; a derived instance makes
        // ThrowUnexpectedSubtype throw instead of writing the base members and dropping the rest.
        if ((object)a.GetType() != typeof(global::SytaVia.StageSpawnNpcAction)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.StageSpawnNpcAction), a.GetType());
        global::System.Boolean val0 = a.CreatePet;
        // A false flag is not written, so a reader cannot tell "false" from "absent"; both leave
        // the target's flag at its current value.
        if (val0 != default(global::System.Boolean))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteBoolean(val0, b);
        }
        global::System.Boolean val1 = a.Despawn;
        if (val1 != default(global::System.Boolean))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteBoolean(val1, b);
        }
        global::System.String val2 = a.PetName;
        // A null name is left out entirely; bools and ints go out as varints, while the string
        // uses the length-delimited wire type.
        if (val2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
            global::ProtoBuf.ProtoWriter.WriteString(val2, b);
        }
        global::System.Int32 val3 = a.PetSummonTime;
        if (val3 != default(global::System.Int32))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(val3, b);
        }
    }
    /// <summary>
    /// Reads a StageSpawnNpcAction, matching fields 1 to 4 to the same members the Write above
    /// emits.
    /// </summary>
    private static global::SytaVia.StageSpawnNpcAction Read(global::SytaVia.StageSpawnNpcAction a, global::ProtoBuf.ProtoReader b)
    {
        int fieldNumber;
        while ((fieldNumber = b.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageSpawnNpcAction(), b);
                    b.SkipField();
                    break;
                case 1:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageSpawnNpcAction(), b);
                    var val = b.ReadBoolean();
                    a.CreatePet = val;
    }
                    break;
                case 2:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageSpawnNpcAction(), b);
                    var val = b.ReadBoolean();
                    a.Despawn = val;
    }
                    break;
                case 3:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageSpawnNpcAction(), b);
                    var val = b.ReadString();
                    // A name is assigned only when the reader returns one, so an existing PetName
                    // on a passed-in instance is not overwritten with null.
                    if (val != null) a.PetName = val;
    }
                    break;
                case 4:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageSpawnNpcAction(), b);
                    var val = b.ReadInt32();
                    // For example, if the input has only field 4 with value 30, the result has
                    // PetSummonTime 30 and both flags at their initial values.
                    a.PetSummonTime = val;
    }
                    break;
            }
        }
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageSpawnNpcAction(), b);
        return a;
    }
    /// <summary>
    /// StageChangePcClassAction contributes no fields, so after the type check its encoding is zero
    /// bytes long.
    /// </summary>
    private static void Write(global::SytaVia.StageChangePcClassAction a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != typeof(global::SytaVia.StageChangePcClassAction)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.StageChangePcClassAction), a.GetType());
    }
    /// <summary>
    /// With no known fields, every header goes to the default branch and is skipped; the result is
    /// always a fresh or unchanged instance.
    /// </summary>
    private static global::SytaVia.StageChangePcClassAction Read(global::SytaVia.StageChangePcClassAction a, global::ProtoBuf.ProtoReader b)
    {
        int fieldNumber;
        while ((fieldNumber = b.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageChangePcClassAction(), b);
                    b.SkipField();
                    break;
            }
        }
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageChangePcClassAction(), b);
        return a;
    }
    /// <summary>
    /// Writes EnableBurst as field 1, and only when it is true.
    /// </summary>
    private static void Write(global::SytaVia.StageChangeBurstAction a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != typeof(global::SytaVia.StageChangeBurstAction)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.StageChangeBurstAction), a.GetType());
        global::System.Boolean val0 = a.EnableBurst;
        if (val0 != default(global::System.Boolean))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteBoolean(val0, b);
        }
    }
    /// <summary>
    /// Reads field 1 into EnableBurst; an empty message leaves the flag as the instance already
    /// held it.
    /// </summary>
    private static global::SytaVia.StageChangeBurstAction Read(global::SytaVia.StageChangeBurstAction a, global::ProtoBuf.ProtoReader b)
    {
        int fieldNumber;
        while ((fieldNumber = b.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageChangeBurstAction(), b);
                    b.SkipField();
                    break;
                case 1:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageChangeBurstAction(), b);
                    var val = b.ReadBoolean();
                    a.EnableBurst = val;
    }
                    break;
            }
        }
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageChangeBurstAction(), b);
        return a;
    }
    /// <summary>
    /// Writes CurHp as field 1; a value of 0 is omitted, so on read a target whose CurHp was 50
    /// keeps 50 rather than becoming 0.
    /// </summary>
    private static void Write(global::SytaVia.StageHpRegenAction a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != typeof(global::SytaVia.StageHpRegenAction)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.StageHpRegenAction), a.GetType());
        global::System.Int32 val0 = a.CurHp;
        if (val0 != default(global::System.Int32))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(val0, b);
        }
    }
    /// <summary>
    /// Reads field 1 as a 32-bit integer into CurHp and skips every other field.
    /// </summary>
    private static global::SytaVia.StageHpRegenAction Read(global::SytaVia.StageHpRegenAction a, global::ProtoBuf.ProtoReader b)
    {
        int fieldNumber;
        while ((fieldNumber = b.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageHpRegenAction(), b);
                    b.SkipField();
                    break;
                case 1:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageHpRegenAction(), b);
                    var val = b.ReadInt32();
                    a.CurHp = val;
    }
                    break;
            }
        }
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageHpRegenAction(), b);
        return a;
    }
    /// <summary>
    /// Writes PcCacheData as a repeated field 1 of equipment entries followed by an optional nested
    /// class-data message in field 2.
    /// </summary>
    private static void Write(global::SytaVia.PcCacheData a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != typeof(global::SytaVia.PcCacheData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.PcCacheData), a.GetType());
        global::SytaVia.EquipItem[] val0 = a.EquipItemData;
        if (val0 != null)
        {
            // Each element becomes its own field-1 entry; null elements are skipped, so an array
            // [x, null, y] is written as two entries and reads back with length 2.
            for(int i = 0; i < val0.Length; i++)
            {
                var val = val0[i];
                if (val == null) continue;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                // StartSubItem opens a length-prefixed nested message that EndSubItem closes with
                // the token, so the element's bytes are framed apart from the outer fields.
                var tok = global::ProtoBuf.ProtoWriter.StartSubItem(val, b);
                // The element is passed to the SimpleEquipItem overload; if an element cannot be
                // converted to that type, the cast throws InvalidCastException.
                Write((global::SytaVia.SimpleEquipItem)val, b);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, b);
            }
        }
        global::SytaVia.PcClassData val1 = a.PcClassData;
        if (val1 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(val1, b);
            // Class data is encoded through the BaseClassData overload, so the reading side must
            // use the same overload to decode it.
            Write((global::SytaVia.BaseClassData)val1, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, b);
        }
    }
    /// <summary>
    /// Reads PcCacheData; field 1 adds equipment entries to any existing array and field 2 merges
    /// into any existing class data.
    /// </summary>
    private static global::SytaVia.PcCacheData Read(global::SytaVia.PcCacheData a, global::ProtoBuf.ProtoReader b)
    {
        int fieldNumber;
        while ((fieldNumber = b.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.PcCacheData(), b);
                    b.SkipField();
                    break;
                case 1:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.PcCacheData(), b);
                    var oldVal = a.EquipItemData;
                    var newVal = new global::System.Collections.Generic.List<global::SytaVia.EquipItem>();
                    // Holds the current field number so that TryReadFieldHeader below only goes on
                    // while the next header is the same field.
                    var tmp = b.FieldNumber;
                    // Reads each consecutive field-1 entry as a framed sub-message decoded by the
                    // SimpleEquipItem overload with no prior instance, so every element is a newly
                    // read object.
                    do {
                        var tok = global::ProtoBuf.ProtoReader.StartSubItem(b);
                        var item = (global::SytaVia.EquipItem)global::CGPacketSerializer.Read((global::SytaVia.SimpleEquipItem)null, b);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, b);
                        newVal.Add(item);
                    } while (b.TryReadFieldHeader(tmp));
                    // The new items are added after the old array rather than replacing it: an
                    // instance already holding 2 items that reads 3 more ends with 5, old at
                    // indexes 0 and 1, new at 2 to 4.
                    var arr1 = oldVal;
                    var len1 = arr1 == null ? 0 : arr1.Length;
                    // A run of field-1 entries broken up by another field is handled in two passes
                    // through this case, each pass adding its items to the end.
                    var arr = new global::SytaVia.EquipItem[len1 + newVal.Count];
                    if(len1 != 0) global::System.Array.Copy(arr1, arr, len1);
                    newVal.CopyTo(arr, len1);
                    var val = arr;
                    if (val != null) a.EquipItemData = val;
    }
                    break;
                case 2:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.PcCacheData(), b);
                    var oldVal = a.PcClassData;
                    var tok = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    // The current class data is passed in so its members are merged into rather
                    // than replaced; the cast throws InvalidCastException if the overload returns
                    // an object that is not a PcClassData.
                    var val = (global::SytaVia.PcClassData)global::CGPacketSerializer.Read((global::SytaVia.BaseClassData)oldVal, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(tok, b);
                    if (val != null) a.PcClassData = val;
    }
                    break;
            }
        }
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.PcCacheData(), b);
        return a;
    }
    /// <summary>
    /// Writes NpcCacheData the same way as PcCacheData: repeated equipment as field 1 with nulls
    /// skipped, then NPC class data as nested field 2 through the BaseClassData overload.
    /// </summary>
    private static void Write(global::SytaVia.NpcCacheData a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != typeof(global::SytaVia.NpcCacheData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.NpcCacheData), a.GetType());
        global::SytaVia.EquipItem[] val0 = a.EquipItemData;
        if (val0 != null)
        {
            // For example, an array of three non-null items yields three separate field-1 entries,
            // each with its own length prefix.
            for(int i = 0; i < val0.Length; i++)
            {
                var val = val0[i];
                if (val == null) continue;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                var tok = global::ProtoBuf.ProtoWriter.StartSubItem(val, b);
                Write((global::SytaVia.SimpleEquipItem)val, b);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, b);
            }
        }
        global::SytaVia.NpcClassData val1 = a.NpcClassData;
        if (val1 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(val1, b);
            Write((global::SytaVia.BaseClassData)val1, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, b);
        }
    }
    /// <summary>
    /// Reads NpcCacheData with the same append and merge rules as PcCacheData.
    /// </summary>
    private static global::SytaVia.NpcCacheData Read(global::SytaVia.NpcCacheData a, global::ProtoBuf.ProtoReader b)
    {
        int fieldNumber;
        while ((fieldNumber = b.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.NpcCacheData(), b);
                    b.SkipField();
                    break;
                case 1:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.NpcCacheData(), b);
                    var oldVal = a.EquipItemData;
                    var newVal = new global::System.Collections.Generic.List<global::SytaVia.EquipItem>();
                    var tmp = b.FieldNumber;
                    // Every consecutive field-1 entry is read as one framed item; the loop stops
                    // at the first header with another number or at the end of the message.
                    do {
                        var tok = global::ProtoBuf.ProtoReader.StartSubItem(b);
                        var item = (global::SytaVia.EquipItem)global::CGPacketSerializer.Read((global::SytaVia.SimpleEquipItem)null, b);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, b);
                        newVal.Add(item);
                    } while (b.TryReadFieldHeader(tmp));
                    // Old items come first and new ones after, so reading the same equipment twice
                    // into one instance doubles its length.
                    var arr1 = oldVal;
                    var len1 = arr1 == null ? 0 : arr1.Length;
                    var arr = new global::SytaVia.EquipItem[len1 + newVal.Count];
                    if(len1 != 0) global::System.Array.Copy(arr1, arr, len1);
                    newVal.CopyTo(arr, len1);
                    var val = arr;
                    if (val != null) a.EquipItemData = val;
    }
                    break;
                case 2:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.NpcCacheData(), b);
                    var oldVal = a.NpcClassData;
                    var tok = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    // The existing NPC class data is merged into; the cast to NpcClassData throws
                    // InvalidCastException if the decoded object is not of that type.
                    var val = (global::SytaVia.NpcClassData)global::CGPacketSerializer.Read((global::SytaVia.BaseClassData)oldVal, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(tok, b);
                    if (val != null) a.NpcClassData = val;
    }
                    break;
            }
        }
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.NpcCacheData(), b);
        return a;
    }
    /// <summary>
    /// Writes TownPcData: customize data as nested field 1, the greeting string as field 2, the PC
    /// cache as nested field 3 and Personality as a varint field 4 when it is not 0.
    /// </summary>
    private static void Write(global::SytaVia.TownPcData a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != typeof(global::SytaVia.TownPcData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.TownPcData), a.GetType());
        global::SytaVia.BaseCustomizeData val0 = a.CustomizeData;
        if (val0 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(val0, b);
            // Calls the BaseCustomizeData overload for the declared type of the member.
            Write(val0, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, b);
        }
        global::System.String val1 = a.HelloMessage;
        if (val1 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
            global::ProtoBuf.ProtoWriter.WriteString(val1, b);
        }
        global::SytaVia.PcCacheData val2 = a.PcCacheData;
        if (val2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(val2, b);
            // Delegates to the PcCacheData writer above, which itself nests equipment and class
            // data, giving three framing levels under this message.
            Write(val2, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, b);
        }
        global::System.Int32 val3 = a.Personality;
        if (val3 != default(global::System.Int32))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(val3, b);
        }
    }
    /// <summary>
    /// Reads TownPcData, merging nested messages into the existing members and leaving absent
    /// fields unchanged.
    /// </summary>
    private static global::SytaVia.TownPcData Read(global::SytaVia.TownPcData a, global::ProtoBuf.ProtoReader b)
    {
        int fieldNumber;
        while ((fieldNumber = b.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.TownPcData(), b);
                    b.SkipField();
                    break;
                case 1:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.TownPcData(), b);
                    var oldVal = a.CustomizeData;
                    var tok = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    // The existing customize data is handed to the reader, and the member is
                    // replaced only if a non-null result comes back.
                    var val = global::CGPacketSerializer.Read(oldVal, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(tok, b);
                    if (val != null) a.CustomizeData = val;
    }
                    break;
                case 2:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.TownPcData(), b);
                    var val = b.ReadString();
                    if (val != null) a.HelloMessage = val;
    }
                    break;
                case 3:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.TownPcData(), b);
                    var oldVal = a.PcCacheData;
                    var tok = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    // Delegates to the PcCacheData reader, so equipment read here is added after
                    // any equipment the existing cache already held.
                    var val = global::CGPacketSerializer.Read(oldVal, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(tok, b);
                    if (val != null) a.PcCacheData = val;
    }
                    break;
                case 4:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.TownPcData(), b);
                    var val = b.ReadInt32();
                    a.Personality = val;
    }
                    break;
            }
        }
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.TownPcData(), b);
        return a;
    }
    /// <summary>
    /// Writes an ObjectKey by its runtime type: each known subtype is written as a nested message
    /// under its own field number (536 or 537), a plain ObjectKey writes nothing, and any other
    /// derived type throws.
    /// </summary>
    private static void Write(global::SytaVia.ObjectKey a, global::ProtoBuf.ProtoWriter b)
    {
        // The subtype checks come before the exact-type check, which would otherwise reject every
        // subtype instance.
        if (a is global::SytaVia.BattleRoomObjectKey val0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(536, global::ProtoBuf.WireType.String, b);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, b);
            Write(val0, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, b);
        }
        else if (a is global::SytaVia.StageObjectKey val1)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(537, global::ProtoBuf.WireType.String, b);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, b);
            Write(val1, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, b);
        }
        else if ((object)a.GetType() != typeof(global::SytaVia.ObjectKey)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.ObjectKey), a.GetType());
    }
    /// <summary>
    /// Reads an ObjectKey, using the field number to choose which subtype to build; field 536 gives
    /// a BattleRoomObjectKey, 537 a StageObjectKey, and no known field gives a plain ObjectKey.
    /// </summary>
    private static global::SytaVia.ObjectKey Read(global::SytaVia.ObjectKey a, global::ProtoBuf.ProtoReader b)
    {
        int fieldNumber;
        while ((fieldNumber = b.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.ObjectKey(), b);
                    b.SkipField();
                    break;
                case 536:
    {
                    // When an existing instance is not already the needed subtype, Merge gives
                    // back an object of the subtype built from the existing instance and the new
                    // one, and that object takes its place before the nested fields are read.
                    if (a != null && !(a is global::SytaVia.BattleRoomObjectKey))
                    {
                        var sub = new global::SytaVia.BattleRoomObjectKey();
                        global::ProtoBuf.ProtoReader.NoteObject(sub, b);
                        a = (global::SytaVia.ObjectKey)global::ProtoBuf.ProtoReader.Merge(b, a, sub);
                    }
                    // If a is still null here, the cast yields null and the subtype reader builds
                    // a new instance itself.
                    var oldVal = (global::SytaVia.BattleRoomObjectKey)a;
                    var tok = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    var val = global::CGPacketSerializer.Read(oldVal, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(tok, b);
                    // The result replaces a outright, so a later 537 field in the same message
                    // would go through the Merge above and turn the key into a StageObjectKey.
                    a = val;
    }
                    break;
                case 537:
    {
                    // Same subtype switch as field 536, for StageObjectKey.
                    if (a != null && !(a is global::SytaVia.StageObjectKey))
                    {
                        var sub = new global::SytaVia.StageObjectKey();
                        global::ProtoBuf.ProtoReader.NoteObject(sub, b);
                        a = (global::SytaVia.ObjectKey)global::ProtoBuf.ProtoReader.Merge(b, a, sub);
                    }
                    var oldVal = (global::SytaVia.StageObjectKey)a;
                    var tok = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    var val = global::CGPacketSerializer.Read(oldVal, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(tok, b);
                    a = val;
    }
                    break;
            }
        }
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.ObjectKey(), b);
        return a;
    }
    /// <summary>
    /// Writes BattleRoomObjectKey as one byte-valued varint in field 1, omitted when RoomObjKey is
    /// 0.
    /// </summary>
    private static void Write(global::SytaVia.BattleRoomObjectKey a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != typeof(global::SytaVia.BattleRoomObjectKey)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.BattleRoomObjectKey), a.GetType());
        global::System.Byte val0 = a.RoomObjKey;
        if (val0 != default(global::System.Byte))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteByte(val0, b);
        }
    }
    /// <summary>
    /// Reads field 1 into RoomObjKey and skips all other fields; an empty message gives a key with
    /// its initial RoomObjKey.
    /// </summary>
    private static global::SytaVia.BattleRoomObjectKey Read(global::SytaVia.BattleRoomObjectKey a, global::ProtoBuf.ProtoReader b)
    {
        int fieldNumber;
        while ((fieldNumber = b.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.BattleRoomObjectKey(), b);
                    b.SkipField();
                    break;
                case 1:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.BattleRoomObjectKey(), b);
                    // The value is read as a single byte, matching the Byte member it is stored
                    // in.
                    var val = b.ReadByte();
                    a.RoomObjKey = val;
    }
                    break;
            }
        }
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.BattleRoomObjectKey(), b);
        return a;
    }
    /// <summary>
    /// Writes StageObjectKey as Id (64-bit, field 1), Kind (enum as int32, field 2) and TableId
    /// (field 3), each omitted when zero or the enum default.
    /// </summary>
    private static void Write(global::SytaVia.StageObjectKey a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != typeof(global::SytaVia.StageObjectKey)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SytaVia.StageObjectKey), a.GetType());
        global::System.Int64 val0 = a.Id;
        if (val0 != default(global::System.Int64))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt64(val0, b);
        }
        global::SytaVia.StageObjectKind val1 = a.Kind;
        if (val1 != default(global::SytaVia.StageObjectKind))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
            // The enum is written as its underlying int value, which the reader casts back without
            // checking it.
            global::ProtoBuf.ProtoWriter.WriteInt32((global::System.Int32)val1, b);
        }
        global::System.Int32 val2 = a.TableId;
        if (val2 != default(global::System.Int32))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(val2, b);
        }
    }
    /// <summary>
    /// Reads StageObjectKey fields 1 to 3 into Id, Kind and TableId, skipping every other field.
    /// </summary>
    private static global::SytaVia.StageObjectKey Read(global::SytaVia.StageObjectKey a, global::ProtoBuf.ProtoReader b)
    {
        int fieldNumber;
        while ((fieldNumber = b.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageObjectKey(), b);
                    b.SkipField();
                    break;
                case 1:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageObjectKey(), b);
                    var val = b.ReadInt64();
                    a.Id = val;
    }
                    break;
                case 2:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageObjectKey(), b);
                    // Any int32 is accepted and cast to StageObjectKind, whether or not a member
                    // with that value exists.
                    var val = (global::SytaVia.StageObjectKind)b.ReadInt32();
                    a.Kind = val;
    }
                    break;
                case 3:
    {
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageObjectKey(), b);
                    var val = b.ReadInt32();
                    a.TableId = val;
    }
                    break;
            }
        }
                    // Ensures a key object is returned even for an empty nested message, such as
                    // one written for a key whose three values were all zero.
                    if (a == null) global::ProtoBuf.ProtoReader.NoteObject(a = new global::SytaVia.StageObjectKey(), b);
        return a;
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
