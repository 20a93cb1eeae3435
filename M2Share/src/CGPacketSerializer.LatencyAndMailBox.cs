/*
 * Converts client mark, world boss, login data, latency, security and mail packets to and from
 * protobuf wire format, with one static Write and one Read overload per packet type inside the
 * CGPacketSerializer type model. Each Write first rejects subclasses, then emits only the fields
 * whose value differs from the type default, so a zero, false or null field is absent on the wire.
 * Each Read walks field headers to the end of the message, creating the packet lazily and skipping
 * unknown field numbers. The repeated fields of the mail answer hand each element to the Write or
 * Read overload for its element type, framed as a length-delimited sub-message.
 */
#region Designer generated code

using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Arr2 = System.Collections.Generic.KeyValuePair<SytaVia.MailTabCategory, ushort>;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Writes Mark as field 1 with varint wire type. A value below 128 takes one byte, and 128 to
    /// 255 takes two; for example 200 encodes as 0xC8 0x01.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGClientMarkReqPacket obj, ProtoWriter dest__)
    {
        // An exact type match is required. A derived instance throws here rather than being
        // written with only the base packet's members.
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGClientMarkReqPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGClientMarkReqPacket), obj.GetType());
        var val = obj.Mark;
        // A Mark of 0 is not written at all. The reader then never enters case 1, so Mark keeps
        // whatever value the new instance was constructed with.
        if (val != default(byte)) // optional byte field (field 1)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest__);
            ProtoWriter.WriteByte(val, dest__);
        }
    }
    /// <summary>
    /// obj may be passed in so that fields merge into an existing instance. When it is null, an
    /// instance is created at the first field or after the loop, so even an empty message yields a
    /// non-null packet.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGClientMarkReqPacket Read(global::M2Share.Packet.CGPacket.CGClientMarkReqPacket obj, ProtoReader source__)
    {
        int field__;
        // ReadFieldHeader returns 0 at the end of the current message, which ends the loop. Real
        // field numbers are always positive.
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            case 1: // optional byte field 1
                // The instance is created and registered with the reader through NoteObject as
                // soon as it exists, before the field value is read into it.
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGClientMarkReqPacket(); ProtoReader.NoteObject(obj, source__); }
                var parsed__ = source__.ReadByte();
                obj.Mark = parsed__;
                continue;
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.CGClientMarkReqPacket(); ProtoReader.NoteObject(obj, source__); }
                // An unknown field number is skipped according to its wire type, so a message with
                // extra fields still decodes. The skipped data is discarded, not kept on the
                // object.
                source__.SkipField();
                continue;
            }
        }
        // This is reached when the message had no fields at all, for example a Mark of 0 written
        // by the method above. The caller still gets a fresh instance.
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGClientMarkReqPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    /// <summary>
    /// Uses the same single-byte field 1 layout as the request writer; only the packet type
    /// differs.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.GCClientMarkResPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCClientMarkResPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCClientMarkResPacket), obj.GetType());
        var val = obj.Mark;
        if (val != default(byte)) // optional byte field (field 1)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest__);
            ProtoWriter.WriteByte(val, dest__);
        }
    }
    /// <summary>
    /// Mirrors the request reader. A missing field 1 leaves Mark at the constructed value.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.GCClientMarkResPacket Read(global::M2Share.Packet.CGPacket.GCClientMarkResPacket obj, ProtoReader source__)
    {
        int field__;
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            case 1: // optional byte field 1
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCClientMarkResPacket(); ProtoReader.NoteObject(obj, source__); }
                var parsed__ = source__.ReadByte();
                obj.Mark = parsed__;
                continue;
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.GCClientMarkResPacket(); ProtoReader.NoteObject(obj, source__); }
                source__.SkipField();
                continue;
            }
        }
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCClientMarkResPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    /// <summary>
    /// The packet has no fields, so after the type check nothing is written and the message body is
    /// empty.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGWorldBossFinishUserNameReqPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGWorldBossFinishUserNameReqPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGWorldBossFinishUserNameReqPacket), obj.GetType());
    }
    /// <summary>
    /// With no known fields, every header falls to the default branch and is skipped. The result is
    /// the passed-in instance unchanged, or a new one.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGWorldBossFinishUserNameReqPacket Read(global::M2Share.Packet.CGPacket.CGWorldBossFinishUserNameReqPacket obj, ProtoReader source__)
    {
        int field__;
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.CGWorldBossFinishUserNameReqPacket(); ProtoReader.NoteObject(obj, source__); }
                source__.SkipField();
                continue;
            }
        }
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGWorldBossFinishUserNameReqPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    private static void Write(global::M2Share.Packet.CGPacket.GCWorldBossFinishUserNameAnsPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCWorldBossFinishUserNameAnsPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCWorldBossFinishUserNameAnsPacket), obj.GetType());
        var val = obj.Name;
        // A null Name is omitted. An empty string is not the default, so it is written as field 1
        // with length 0 and reads back as empty rather than null.
        if (val != default(string)) // optional string field (field 1)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest__);
            ProtoWriter.WriteString(val, dest__);
        }
    }
    private static global::M2Share.Packet.CGPacket.GCWorldBossFinishUserNameAnsPacket Read(global::M2Share.Packet.CGPacket.GCWorldBossFinishUserNameAnsPacket obj, ProtoReader source__)
    {
        int field__;
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            case 1: // optional string field 1
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCWorldBossFinishUserNameAnsPacket(); ProtoReader.NoteObject(obj, source__); }
                var parsed__ = source__.ReadString();
                // A null from ReadString leaves any existing Name in place instead of overwriting
                // it. A present but empty string is assigned.
                if(parsed__ != null) obj.Name = parsed__;
                continue;
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.GCWorldBossFinishUserNameAnsPacket(); ProtoReader.NoteObject(obj, source__); }
                source__.SkipField();
                continue;
            }
        }
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCWorldBossFinishUserNameAnsPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    /// <summary>
    /// Has no fields, like the world boss request; the body is always empty.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGLoginQuestDataReqPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGLoginQuestDataReqPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGLoginQuestDataReqPacket), obj.GetType());
    }
    /// <summary>
    /// Every field is skipped, so the packet carries meaning only through its type.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGLoginQuestDataReqPacket Read(global::M2Share.Packet.CGPacket.CGLoginQuestDataReqPacket obj, ProtoReader source__)
    {
        int field__;
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.CGLoginQuestDataReqPacket(); ProtoReader.NoteObject(obj, source__); }
                source__.SkipField();
                continue;
            }
        }
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGLoginQuestDataReqPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    /// <summary>
    /// Has no fields; only the type check runs.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGLoginAssetDataReqPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGLoginAssetDataReqPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGLoginAssetDataReqPacket), obj.GetType());
    }
    private static global::M2Share.Packet.CGPacket.CGLoginAssetDataReqPacket Read(global::M2Share.Packet.CGPacket.CGLoginAssetDataReqPacket obj, ProtoReader source__)
    {
        int field__;
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.CGLoginAssetDataReqPacket(); ProtoReader.NoteObject(obj, source__); }
                source__.SkipField();
                continue;
            }
        }
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGLoginAssetDataReqPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    /// <summary>
    /// Has no fields; only the type check runs.
    /// </summary>
    private static void Write(global::M2Share.Packet.CGPacket.CGStartLatencyReqPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGStartLatencyReqPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGStartLatencyReqPacket), obj.GetType());
    }
    /// <summary>
    /// Decodes to a field-less instance. Any bytes present are skipped.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGStartLatencyReqPacket Read(global::M2Share.Packet.CGPacket.CGStartLatencyReqPacket obj, ProtoReader source__)
    {
        int field__;
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.CGStartLatencyReqPacket(); ProtoReader.NoteObject(obj, source__); }
                source__.SkipField();
                continue;
            }
        }
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGStartLatencyReqPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    private static void Write(global::M2Share.Packet.CGPacket.CGLatencyReqPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGLatencyReqPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGLatencyReqPacket), obj.GetType());
        var val = obj.TargetServer;
        // The enum member with numeric value 0 is the default and is not written, so a target of 0
        // is indistinguishable from unset.
        if (val != default(global::M2Share.CheckTarget)) // optional Enum field (field 1)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest__);
            // The enum is written as an Int32 varint. A negative value is sign-extended to 64 bits
            // and takes ten bytes.
            ProtoWriter.WriteInt32((int)val, dest__);
        }
    }
    private static global::M2Share.Packet.CGPacket.CGLatencyReqPacket Read(global::M2Share.Packet.CGPacket.CGLatencyReqPacket obj, ProtoReader source__)
    {
        int field__;
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            case 1: // optional Enum field 1
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGLatencyReqPacket(); ProtoReader.NoteObject(obj, source__); }
                // The int is cast to CheckTarget without a range check. An undefined number such
                // as 99 is stored in the enum as it is.
                var parsed__ = (global::M2Share.CheckTarget)source__.ReadInt32();
                obj.TargetServer = parsed__;
                continue;
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.CGLatencyReqPacket(); ProtoReader.NoteObject(obj, source__); }
                source__.SkipField();
                continue;
            }
        }
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGLatencyReqPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    private static void Write(global::M2Share.Packet.CGPacket.GCLatencyAnsPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCLatencyAnsPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCLatencyAnsPacket), obj.GetType());
        var val = obj.Success;
        // A false Success is omitted, so only true adds bytes to the message.
        if (val != default(bool)) // optional bool field (field 1)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest__);
            ProtoWriter.WriteBoolean(val, dest__);
        }
        // Fields are emitted in number order, 1 then 2. The reader accepts them in any order and
        // in any combination.
        var val1 = obj.TargetServer;
        if (val1 != default(global::M2Share.CheckTarget)) // optional Enum field (field 2)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest__);
            ProtoWriter.WriteInt32((int)val1, dest__);
        }
    }
    private static global::M2Share.Packet.CGPacket.GCLatencyAnsPacket Read(global::M2Share.Packet.CGPacket.GCLatencyAnsPacket obj, ProtoReader source__)
    {
        int field__;
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            case 1: // optional bool field 1
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCLatencyAnsPacket(); ProtoReader.NoteObject(obj, source__); }
                var parsed__ = source__.ReadBoolean();
                obj.Success = parsed__;
                continue;
            case 2: // optional Enum field 2
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCLatencyAnsPacket(); ProtoReader.NoteObject(obj, source__); }
                // Same unchecked enum cast as in the latency request reader.
                var parsedAux__ = (global::M2Share.CheckTarget)source__.ReadInt32();
                obj.TargetServer = parsedAux__;
                continue;
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.GCLatencyAnsPacket(); ProtoReader.NoteObject(obj, source__); }
                source__.SkipField();
                continue;
            }
        }
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCLatencyAnsPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    private static void Write(global::M2Share.Packet.CGPacket.GCSecurityInfoNotifyPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCSecurityInfoNotifyPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCSecurityInfoNotifyPacket), obj.GetType());
        var val = obj.RoseEventSignkey;
        // A null sign key is omitted and an empty one is written with length 0, following the same
        // string rules as the world boss name.
        if (val != default(string)) // optional string field (field 1)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest__);
            ProtoWriter.WriteString(val, dest__);
        }
    }
    private static global::M2Share.Packet.CGPacket.GCSecurityInfoNotifyPacket Read(global::M2Share.Packet.CGPacket.GCSecurityInfoNotifyPacket obj, ProtoReader source__)
    {
        int field__;
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            case 1: // optional string field 1
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCSecurityInfoNotifyPacket(); ProtoReader.NoteObject(obj, source__); }
                var parsed__ = source__.ReadString();
                // A null result keeps the previous RoseEventSignkey, so merging into an existing
                // instance never clears it.
                if(parsed__ != null) obj.RoseEventSignkey = parsed__;
                continue;
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.GCSecurityInfoNotifyPacket(); ProtoReader.NoteObject(obj, source__); }
                source__.SkipField();
                continue;
            }
        }
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCSecurityInfoNotifyPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    private static void Write(global::M2Share.Packet.CGPacket.CGLoadMailReqPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGLoadMailReqPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGLoadMailReqPacket), obj.GetType());
        var val = obj.Category;
        // A category whose numeric value is 0 is not written.
        if (val != default(global::SytaVia.MailTabCategory)) // optional Enum field (field 1)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest__);
            // Written as an Int32 even though the reader narrows it back to a byte.
            ProtoWriter.WriteInt32((int)val, dest__);
        }
    }
    private static global::M2Share.Packet.CGPacket.CGLoadMailReqPacket Read(global::M2Share.Packet.CGPacket.CGLoadMailReqPacket obj, ProtoReader source__)
    {
        int field__;
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            case 1: // optional Enum field 1
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGLoadMailReqPacket(); ProtoReader.NoteObject(obj, source__); }
                // The checked cast throws OverflowException for values outside 0 to 255, such as
                // 300 or -1, instead of wrapping. A value such as 255 passes and becomes that
                // numeric category, whether or not a member is defined for it.
                var parsed__ = (global::SytaVia.MailTabCategory)checked((byte)source__.ReadInt32());
                obj.Category = parsed__;
                continue;
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.CGLoadMailReqPacket(); ProtoReader.NoteObject(obj, source__); }
                source__.SkipField();
                continue;
            }
        }
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGLoadMailReqPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    private static void Write(global::M2Share.Packet.CGPacket.GCLoadMailAnsPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCLoadMailAnsPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCLoadMailAnsPacket), obj.GetType());
        // Each pair becomes its own field 1 entry rather than a packed block. A list of 3 pairs
        // produces three headers, each followed by a length-delimited sub-message.
        var arr__ = obj.CountInfo;
        // A null list writes nothing, and so does an empty list, so the reader cannot tell the two
        // apart.
        if (arr__ != default(List<Arr2>)) // repeated KeyValuePair<SytaVia.MailTabCategory, ushort> field (field 1)
        {
            var list__ = arr__;
            foreach (var item__ in list__)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest__);
                // The pair is a struct, so no instance is given to StartSubItem. The MailData
                // items below pass the element itself.
                var tok__ = ProtoWriter.StartSubItem(null, dest__);
                // Overload resolution selects the Write for Arr2, which encodes the key and value
                // inside the open sub-message.
                Write(item__, dest__);
                // The token must be the one just returned by StartSubItem; start and end calls
                // must stay strictly nested.
                ProtoWriter.EndSubItem(tok__, dest__);
            }
        }
        // ErrorCode sits between the two lists because fields are written in number order. A zero
        // code is omitted.
        var val = obj.ErrorCode;
        if (val != default(global::SytaVia.ContentsErrorCode)) // optional Enum field (field 2)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest__);
            ProtoWriter.WriteInt32((int)val, dest__);
        }
        var arr__1 = obj.MailList;
        // Same list rules as CountInfo: null and empty both write nothing, and each MailData is a
        // separate field 3 entry.
        if (arr__1 != default(List<global::SytaVia.MailData>)) // repeated MailData field (field 3)
        {
            var list__1 = arr__1;
            foreach (var item__1 in list__1)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest__);
                // Unlike the pairs, the MailData element is handed to StartSubItem along with the
                // writer.
                var tok__1 = ProtoWriter.StartSubItem(item__1, dest__);
                Write(item__1, dest__);
                ProtoWriter.EndSubItem(tok__1, dest__);
            }
        }
    }
    private static global::M2Share.Packet.CGPacket.GCLoadMailAnsPacket Read(global::M2Share.Packet.CGPacket.GCLoadMailAnsPacket obj, ProtoReader source__)
    {
        int field__;
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            // New pairs are merged into the existing CountInfo list if there is one. Otherwise a
            // new list is built and assigned only at the end.
            case 1: // repeated KeyValuePair<SytaVia.MailTabCategory, ushort> field 1
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCLoadMailAnsPacket(); ProtoReader.NoteObject(obj, source__); }
                var arr__ = obj.CountInfo;
                var oldArr__ = arr__;
                if (arr__ is null) arr__ = new List<Arr2>();
                // The field number is kept so the do-while below can consume consecutive field 1
                // headers without going back to the outer switch.
                int field__2 = source__.FieldNumber;
                do
                {
                    var list__ = arr__;
                    // Each pair starts from default(Arr2). Because the pair is a struct, the
                    // filled value has to be taken from Read's return value, which is why item__2
                    // is added to the list, not item__.
                    var item__ = default(Arr2);
                    var tok__ = ProtoReader.StartSubItem(source__);
                    var item__2 = Read(item__, source__);
                    ProtoReader.EndSubItem(tok__, source__);
                    list__.Add(item__2);
                } while (source__.TryReadFieldHeader(field__2));
                // A list taken from obj was filled in place and is not reassigned; only a newly
                // created list is set. For example, if CountInfo is null and three pair entries
                // arrive, a new list of 3 is assigned. A later field 1 after field 2 re-enters
                // this case, finds that list and appends to it in place.
                arr__ = ReferenceEquals(oldArr__, arr__) ? null : arr__;
                if (arr__ != null) obj.CountInfo = arr__;
                continue;
            case 2: // optional Enum field 2
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCLoadMailAnsPacket(); ProtoReader.NoteObject(obj, source__); }
                // Unlike Category, the error code is cast without a range check, so any int is
                // accepted.
                var parsed__ = (global::SytaVia.ContentsErrorCode)source__.ReadInt32();
                obj.ErrorCode = parsed__;
                continue;
            case 3: // repeated MailData field 3
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCLoadMailAnsPacket(); ProtoReader.NoteObject(obj, source__); }
                var arr__1 = obj.MailList;
                var oldArr__1 = arr__1;
                // Same merge-or-create rule as CountInfo, applied to MailList.
                if (arr__1 is null) arr__1 = new List<global::SytaVia.MailData>();
                int field__3 = source__.FieldNumber;
                do
                {
                    var list__1 = arr__1;
                    var tok__1 = ProtoReader.StartSubItem(source__);
                    // Passing default, which is null for this reference type, makes the MailData
                    // Read create each element. A new element is never merged into an earlier one.
                    var item__1 = Read(default(global::SytaVia.MailData), source__);
                    ProtoReader.EndSubItem(tok__1, source__);
                    list__1.Add(item__1);
                } while (source__.TryReadFieldHeader(field__3));
                // A list that came from obj already holds the new items, so only a freshly built
                // list is assigned.
                arr__1 = ReferenceEquals(oldArr__1, arr__1) ? null : arr__1;
                if (arr__1 != null) obj.MailList = arr__1;
                continue;
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.GCLoadMailAnsPacket(); ProtoReader.NoteObject(obj, source__); }
                source__.SkipField();
                continue;
            }
        }
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.GCLoadMailAnsPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    private static void Write(global::M2Share.Packet.CGPacket.CGReadMailReqPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGReadMailReqPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGReadMailReqPacket), obj.GetType());
        var val = obj.Delete;
        // A false Delete is omitted.
        if (val != default(bool)) // optional bool field (field 1)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest__);
            ProtoWriter.WriteBoolean(val, dest__);
        }
        var val1 = obj.MailId;
        // A MailId of 0 is not written, so id 0 is indistinguishable from an unset id.
        if (val1 != default(long)) // optional int64 field (field 2)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest__);
            // Int64 varint: a positive id takes 1 to 9 bytes, for example 300 takes two, and a
            // negative id takes ten.
            ProtoWriter.WriteInt64(val1, dest__);
        }
        var val2 = obj.ParamName;
        if (val2 != default(string)) // optional string field (field 3)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest__);
            ProtoWriter.WriteString(val2, dest__);
        }
    }
    private static global::M2Share.Packet.CGPacket.CGReadMailReqPacket Read(global::M2Share.Packet.CGPacket.CGReadMailReqPacket obj, ProtoReader source__)
    {
        int field__;
        while ((field__ = source__.ReadFieldHeader()) > 0)
        {
            switch (field__)
            {
            case 1: // optional bool field 1
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGReadMailReqPacket(); ProtoReader.NoteObject(obj, source__); }
                var parsed__ = source__.ReadBoolean();
                obj.Delete = parsed__;
                continue;
            case 2: // optional int64 field 2
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGReadMailReqPacket(); ProtoReader.NoteObject(obj, source__); }
                // Reads the same signed varint back, so the round trip is exact across the full
                // long range.
                var parsedAux__ = source__.ReadInt64();
                obj.MailId = parsedAux__;
                continue;
            case 3: // optional string field 3
                if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGReadMailReqPacket(); ProtoReader.NoteObject(obj, source__); }
                var parsed__2 = source__.ReadString();
                // A null result keeps the previous ParamName. An empty string is assigned.
                if(parsed__2 != null) obj.ParamName = parsed__2;
                continue;
            default:
                if (obj is null) { obj = new global::M2Share.Packet.CGPacket.CGReadMailReqPacket(); ProtoReader.NoteObject(obj, source__); }
                source__.SkipField();
                continue;
            }
        }
        if(obj is null) { obj = new global::M2Share.Packet.CGPacket.CGReadMailReqPacket(); ProtoReader.NoteObject(obj, source__); }
        return obj;
    }
    private static void Write(global::M2Share.Packet.CGPacket.CGDeleteMailReqPacket obj, ProtoWriter dest__)
    {
        if ((obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGDeleteMailReqPacket))) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGDeleteMailReqPacket), obj.GetType());
        // The id is field 1 here but field 2 in the read request, so the two packets are not
        // interchangeable on the wire. A MailId of 0 is again omitted.
        var val = obj.MailId;
        if (val != default(long)) // optional int64 field (field 1)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest__);
            ProtoWriter.WriteInt64(val, dest__);
        }
    }
}

#endregion
