/*
 * Serialization code for the guild mark, guild recommendation, guild log, guild level, own-guild
 * info, guild skill level and guild world boss packets, in a partial protobuf-net TypeModel that
 * has one Write and one Read overload per packet type. Each Write first rejects any object whose
 * runtime type is not exactly the declared packet type. It then writes each non-default property
 * as a numbered field header followed by its value. Each Read loops over incoming field headers
 * and creates the packet lazily, registering it with ProtoReader.NoteObject. It dispatches on the
 * field number and skips unknown numbers, so unrecognised fields are passed over. Nested messages
 * and list elements go through StartSubItem/EndSubItem pairs and the class's Write/Read overloads
 * for GuildInfo, GuildEventLog, SimplePcData and GuildSkillValue, so the field numbers and types
 * on both sides must stay in step.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;

using M2Share.Packet.CGPacket;
using SytaVia;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// The request has no serialized properties, so this only enforces the exact runtime type and
    /// writes nothing. A subclass instance throws through ThrowUnexpectedSubtype instead of being
    /// silently encoded as its base type.
    /// </summary>
    private static void Write(CGGuildNewMarkReqPacket instance, ProtoBuf.ProtoWriter writer)
    {
        Type type = instance.GetType();
        if(type != typeof(CGGuildNewMarkReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGGuildNewMarkReqPacket), type);
        }
    }

    /// <summary>
    /// The packet carries no fields, so every incoming field is consumed and discarded. The result
    /// is the passed-in instance if there is one, otherwise a new one.
    /// </summary>
    private static CGGuildNewMarkReqPacket Read(CGGuildNewMarkReqPacket instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Any positive value is a field number still to be consumed.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if(instance == null)
            {
                instance = new CGGuildNewMarkReqPacket();
                // The new object is handed to the reader immediately after construction, before
                // anything else is read, following the same pattern as every other Read overload
                // here.
                ProtoReader.NoteObject(instance, reader);
            }
            // Each header must be followed by SkipField so the reader moves past that field's
            // payload. Without it, the next ReadFieldHeader would try to parse payload bytes as a
            // header.
            reader.SkipField();
        }
        // Covers empty input: a zero-length message never enters the loop, yet the caller still
        // gets a non-null packet.
        if(instance == null)
        {
            instance = new CGGuildNewMarkReqPacket();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Booleans are written only when true, because false is the protobuf default. An all-false
    /// packet therefore encodes to zero bytes. With both flags true the output is 08 01 10 01: the
    /// field 1 varint header, value 1, then the field 2 varint header, value 1.
    /// </summary>
    private static void Write(GCGuildNewMarkAnsPacket instance, ProtoBuf.ProtoWriter writer)
    {
        Type type = instance.GetType();
        if(type != typeof(GCGuildNewMarkAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCGuildNewMarkAnsPacket), type);
        }
        {
            bool value = instance.Help;
            if(value != false)
            {
                // Field number 1 with the varint wire type must match case 1 in the matching Read.
                // Changing either side alone breaks the decoding of Help.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
            }
        }
        {
            bool value = instance.Join;
            if(value != false)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
            }
        }
    }

    /// <summary>
    /// Each known field is assigned directly as it arrives, so if a field number appears twice the
    /// last value wins. For example, field 2 true followed by field 2 false leaves Join false.
    /// Absent fields leave the property as the constructed packet has it.
    /// </summary>
    private static GCGuildNewMarkAnsPacket Read(GCGuildNewMarkAnsPacket instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildNewMarkAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    var value = reader.ReadBoolean();
                    instance.Help = value;
                    continue;
                }
                case 2:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildNewMarkAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    var value = reader.ReadBoolean();
                    instance.Join = value;
                    continue;
                }
                // Unknown field numbers are skipped rather than rejected, so input carrying extra
                // fields still decodes the ones this method knows.
                default:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildNewMarkAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    continue;
                }
                
            }
        }
        if(instance == null)
        {
            instance = new GCGuildNewMarkAnsPacket();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Like the mark request, this request has no serialized properties and only enforces the exact
    /// runtime type.
    /// </summary>
    private static void Write(CGGuildRecommendListReqPacket instance, ProtoBuf.ProtoWriter writer)
    {
        Type type = instance.GetType();
        if(type != typeof(CGGuildRecommendListReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGGuildRecommendListReqPacket), type);
        }
    }

    /// <summary>
    /// Every field is skipped, and a fresh packet is created even for empty input.
    /// </summary>
    private static CGGuildRecommendListReqPacket Read(CGGuildRecommendListReqPacket instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if(instance == null)
            {
                instance = new CGGuildRecommendListReqPacket();
                ProtoReader.NoteObject(instance, reader);
            }
            reader.SkipField();
        }
        if(instance == null)
        {
            instance = new CGGuildRecommendListReqPacket();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// ErrorCode is omitted when it equals SUCCESS. On the reading side ErrorCode is then never
    /// assigned, so it keeps whatever value the newly constructed packet holds.
    /// </summary>
    private static void Write(GCGuildRecommendListAnsPacket instance, ProtoBuf.ProtoWriter writer)
    {
        Type type = instance.GetType();
        if(type != typeof(GCGuildRecommendListAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCGuildRecommendListAnsPacket), type);
        }
        {
            ContentsErrorCode value = instance.ErrorCode;
            if(value != ContentsErrorCode.SUCCESS)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                // The enum travels as its underlying int in a varint field, so reordering or
                // renumbering ContentsErrorCode values changes what the other side decodes.
                ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
            }
        }
        {
            // Each GuildInfo is written as its own field 2 record, not as one packed block. A null
            // list and an empty list both produce no bytes, so the reader cannot tell them apart.
            List<GuildInfo> value = instance.GuildRecommendList;
            if(value != null)
            {
                for(int i = 0, count = value.Count; i < count; ++i)
                {
                    GuildInfo item = value[i];
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    // StartSubItem opens a length-delimited region for the nested GuildInfo, and
                    // EndSubItem closes it once the nested Write has finished. Every token must be
                    // closed exactly once and in order, or the length framing of the whole message
                    // is corrupted.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }

    /// <summary>
    /// Decodes ErrorCode and any number of GuildInfo entries, skipping unknown fields. Repeated
    /// field 2 records accumulate into GuildRecommendList instead of replacing it.
    /// </summary>
    private static GCGuildRecommendListAnsPacket Read(GCGuildRecommendListAnsPacket instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildRecommendListAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    var value = (ContentsErrorCode)reader.ReadInt32();
                    instance.ErrorCode = value;
                    continue;
                }
                case 2:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildRecommendListAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    // If the packet already has a list, new entries are appended to it. A new list
                    // is created only when the property is null.
                    List<GuildInfo> list = instance.GuildRecommendList;
                    var original = list;
                    if(list == null)
                    {
                        list = new List<GuildInfo>();
                    }
                    // The current field number is captured so the do/while can keep consuming
                    // consecutive records of the same repeated field in one pass.
                    int num = reader.FieldNumber;
                    do
                    {
                        var list2 = list;
                        var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing null makes the GuildInfo overload produce a separate object for
                        // each element rather than merging into an existing one.
                        var result = Read((GuildInfo)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list2.Add(result);
                    }
                    while(reader.TryReadFieldHeader(num));
                    // When the existing list was reused, the items were appended in place and no
                    // assignment is needed. Only a newly created list is stored back. For example,
                    // with GuildRecommendList null: a new list is built, original (null) differs
                    // from it, and the property is set. A later, non-adjacent field 2 run then
                    // appends to that same list.
                    list = original == list ? null : list;
                    if(list != null)
                    {
                        instance.GuildRecommendList = list;
                    }
                    continue;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildRecommendListAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    continue;
                }
                
            }
        }
        if(instance == null)
        {
            instance = new GCGuildRecommendListAnsPacket();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes nothing beyond the exact-type check, because the log request has no serialized
    /// properties.
    /// </summary>
    private static void Write(CGGuildLogReqPacket instance, ProtoBuf.ProtoWriter writer)
    {
        Type type = instance.GetType();
        if(type != typeof(CGGuildLogReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGGuildLogReqPacket), type);
        }
    }

    /// <summary>
    /// Skips every incoming field and always returns a non-null packet.
    /// </summary>
    private static CGGuildLogReqPacket Read(CGGuildLogReqPacket instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if(instance == null)
            {
                instance = new CGGuildLogReqPacket();
                ProtoReader.NoteObject(instance, reader);
            }
            reader.SkipField();
        }
        if(instance == null)
        {
            instance = new CGGuildLogReqPacket();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Same layout as the recommendation answer: ErrorCode is field 1 and is omitted when SUCCESS,
    /// and GuildEventLog entries are repeated length-delimited field 2 records written through the
    /// GuildEventLog overload.
    /// </summary>
    private static void Write(GCGuildLogAnsPacket instance, ProtoBuf.ProtoWriter writer)
    {
        Type type = instance.GetType();
        if(type != typeof(GCGuildLogAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCGuildLogAnsPacket), type);
        }
        {
            ContentsErrorCode value = instance.ErrorCode;
            if(value != ContentsErrorCode.SUCCESS)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
            }
        }
        {
            // A null GuildLog writes no field 2 records, and neither does an empty one.
            List<GuildEventLog> value = instance.GuildLog;
            if(value != null)
            {
                for(int i = 0, count = value.Count; i < count; ++i)
                {
                    GuildEventLog item = value[i];
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }

    /// <summary>
    /// Decodes ErrorCode and a repeated list of GuildEventLog entries. Separate runs of field 2 are
    /// concatenated into one GuildLog list in arrival order.
    /// </summary>
    private static GCGuildLogAnsPacket Read(GCGuildLogAnsPacket instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildLogAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    var value = (ContentsErrorCode)reader.ReadInt32();
                    instance.ErrorCode = value;
                    continue;
                }
                case 2:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildLogAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    // Reuses the packet's existing GuildLog when present, appending to it.
                    // Otherwise a new list is built and assigned after the run.
                    List<GuildEventLog> list = instance.GuildLog;
                    var original = list;
                    if(list == null)
                    {
                        list = new List<GuildEventLog>();
                    }
                    int num = reader.FieldNumber;
                    do
                    {
                        var list2 = list;
                        var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each log entry is read into a new object, because null is passed rather
                        // than an existing entry.
                        var result = Read((GuildEventLog)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list2.Add(result);
                    }
                    while(reader.TryReadFieldHeader(num));
                    // Stores the list only if it was created here. An existing list was already
                    // filled in place.
                    list = original == list ? null : list;
                    if(list != null)
                    {
                        instance.GuildLog = list;
                    }
                    continue;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildLogAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    continue;
                }
                
            }
        }
        if(instance == null)
        {
            instance = new GCGuildLogAnsPacket();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// The level is written as a varint only when non-zero, so a level of 0 produces an empty
    /// message.
    /// </summary>
    private static void Write(GCGuildLevelNotifyPacket instance, ProtoBuf.ProtoWriter writer)
    {
        Type type = instance.GetType();
        if(type != typeof(GCGuildLevelNotifyPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCGuildLevelNotifyPacket), type);
        }
        {
            Int16 value = instance.Level;
            if(value != (short)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt16(value, writer);
            }
        }
    }

    /// <summary>
    /// Field 1 sets Level, and a later field 1 overwrites an earlier one. A missing field leaves
    /// Level as constructed.
    /// </summary>
    private static GCGuildLevelNotifyPacket Read(GCGuildLevelNotifyPacket instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildLevelNotifyPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    var value = reader.ReadInt16();
                    instance.Level = value;
                    continue;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildLevelNotifyPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    continue;
                }
                
            }
        }
        if(instance == null)
        {
            instance = new GCGuildLevelNotifyPacket();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// No serialized properties, so only the exact runtime type is enforced.
    /// </summary>
    private static void Write(CGMyGuildGetInfoReqPacket instance, ProtoBuf.ProtoWriter writer)
    {
        Type type = instance.GetType();
        if(type != typeof(CGMyGuildGetInfoReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGMyGuildGetInfoReqPacket), type);
        }
    }

    /// <summary>
    /// All incoming fields are skipped, and empty input still yields a new packet.
    /// </summary>
    private static CGMyGuildGetInfoReqPacket Read(CGMyGuildGetInfoReqPacket instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if(instance == null)
            {
                instance = new CGMyGuildGetInfoReqPacket();
                ProtoReader.NoteObject(instance, reader);
            }
            reader.SkipField();
        }
        if(instance == null)
        {
            instance = new CGMyGuildGetInfoReqPacket();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes up to eight fields in numeric order. Numbers and the enum are omitted at 0 or
    /// SUCCESS. Strings and nested objects are omitted only when null, so an empty string is still
    /// written as a zero-length field 3 or 4. Info and SkillValue each become one length-delimited
    /// sub-message. MemberList becomes repeated field 6 records.
    /// </summary>
    private static void Write(GCMyGuildGetInfoAnsPacket instance, ProtoBuf.ProtoWriter writer)
    {
        Type type = instance.GetType();
        if(type != typeof(GCMyGuildGetInfoAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCMyGuildGetInfoAnsPacket), type);
        }
        {
            byte value = instance.ChangeName;
            if(value != (byte)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(value, writer);
            }
        }
        {
            ContentsErrorCode value = instance.ErrorCode;
            if(value != ContentsErrorCode.SUCCESS)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
            }
        }
        {
            string value = instance.GuildIntro;
            if(value != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(value, writer);
            }
        }
        {
            string value = instance.GuildNotice;
            if(value != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(value, writer);
            }
        }
        {
            GuildInfo value = instance.Info;
            if(value != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            List<GuildMemberInfo> value = instance.MemberList;
            if(value != null)
            {
                for(int i = 0, count = value.Count; i < count; ++i)
                {
                    GuildMemberInfo item = value[i];
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                    SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    // The cast selects the SimplePcData overload, so each member is encoded in the
                    // SimplePcData format.
                    Write((SimplePcData)item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        {
            // Rank 0 is not written, and the reader then leaves Rank as the constructed packet has
            // it.
            Int32 value = instance.Rank;
            if(value != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(value, writer);
            }
        }
        {
            GuildSkillValue value = instance.SkillValue;
            if(value != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Decodes the own-guild answer field by field. Scalars overwrite, strings are set only when
    /// non-null, nested messages go through their own Read overloads, and member entries accumulate
    /// into MemberList.
    /// </summary>
    private static GCMyGuildGetInfoAnsPacket Read(GCMyGuildGetInfoAnsPacket instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new GCMyGuildGetInfoAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    var value = reader.ReadByte();
                    instance.ChangeName = value;
                    continue;
                }
                case 2:
                {
                    if(instance == null)
                    {
                        instance = new GCMyGuildGetInfoAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    var value = (ContentsErrorCode)reader.ReadInt32();
                    instance.ErrorCode = value;
                    continue;
                }
                case 3:
                {
                    if(instance == null)
                    {
                        instance = new GCMyGuildGetInfoAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    // The null check keeps the current GuildIntro if ReadString yields null, so an
                    // existing value is replaced only by a real string.
                    var value = reader.ReadString();
                    if(value != null)
                    {
                        instance.GuildIntro = value;
                    }
                    continue;
                }
                case 4:
                {
                    if(instance == null)
                    {
                        instance = new GCMyGuildGetInfoAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    var value = reader.ReadString();
                    if(value != null)
                    {
                        instance.GuildNotice = value;
                    }
                    continue;
                }
                case 5:
                {
                    if(instance == null)
                    {
                        instance = new GCMyGuildGetInfoAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    // The current Info is passed to the GuildInfo overload, which receives that
                    // object to read into. The property is replaced only when that call returns a
                    // non-null result.
                    GuildInfo value = instance.Info;
                    // The token brackets the nested message so the GuildInfo reader stops at the
                    // sub-message's end instead of running into the outer fields.
                    var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    var result = Read(value, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(result != null)
                    {
                        instance.Info = result;
                    }
                    continue;
                }
                case 6:
                {
                    if(instance == null)
                    {
                        instance = new GCMyGuildGetInfoAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    // An existing MemberList is extended in place. Otherwise a new list is created
                    // and assigned once the run of field 6 records ends.
                    List<GuildMemberInfo> list = instance.MemberList;
                    var original = list;
                    if(list == null)
                    {
                        list = new List<GuildMemberInfo>();
                    }
                    int num = reader.FieldNumber;
                    do
                    {
                        var list2 = list;
                        var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Elements are decoded through the SimplePcData overload, matching how
                        // Write encodes them. The later cast to GuildMemberInfo requires that
                        // overload's result to be a GuildMemberInfo at runtime. Any other type
                        // makes the cast throw InvalidCastException.
                        var result = Read((SimplePcData)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list2.Add((GuildMemberInfo)result);
                    }
                    while(reader.TryReadFieldHeader(num));
                    list = original == list ? null : list;
                    if(list != null)
                    {
                        instance.MemberList = list;
                    }
                    continue;
                }
                case 7:
                {
                    if(instance == null)
                    {
                        instance = new GCMyGuildGetInfoAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    var value = reader.ReadInt32();
                    instance.Rank = value;
                    continue;
                }
                case 8:
                {
                    if(instance == null)
                    {
                        instance = new GCMyGuildGetInfoAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    // Like Info, the existing SkillValue is handed to the nested reader, and the
                    // property is reassigned only when a non-null result comes back.
                    GuildSkillValue value = instance.SkillValue;
                    var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    var result = Read(value, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(result != null)
                    {
                        instance.SkillValue = result;
                    }
                    continue;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new GCMyGuildGetInfoAnsPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    continue;
                }
                
            }
        }
        if(instance == null)
        {
            instance = new GCMyGuildGetInfoAnsPacket();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Index and Level are each written as a varint only when non-zero. An Index of 0 is therefore
    /// never sent, and the reader leaves Index at the constructed default.
    /// </summary>
    private static void Write(GCGuildSkillLevelNotifyPacket instance, ProtoBuf.ProtoWriter writer)
    {
        Type type = instance.GetType();
        if(type != typeof(GCGuildSkillLevelNotifyPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GCGuildSkillLevelNotifyPacket), type);
        }
        {
            byte value = instance.Index;
            if(value != (byte)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(value, writer);
            }
        }
        {
            byte value = instance.Level;
            if(value != (byte)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(value, writer);
            }
        }
    }

    /// <summary>
    /// Fields 1 and 2 map to Index and Level, with the last occurrence of each winning. Anything
    /// else is skipped.
    /// </summary>
    private static GCGuildSkillLevelNotifyPacket Read(GCGuildSkillLevelNotifyPacket instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildSkillLevelNotifyPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    // Index is read as a byte from the varint, matching WriteByte on the writing
                    // side.
                    var value = reader.ReadByte();
                    instance.Index = value;
                    continue;
                }
                case 2:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildSkillLevelNotifyPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    var value = reader.ReadByte();
                    instance.Level = value;
                    continue;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new GCGuildSkillLevelNotifyPacket();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    continue;
                }
                
            }
        }
        if(instance == null)
        {
            instance = new GCGuildSkillLevelNotifyPacket();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// GuildId is sent as a field 1 varint only when non-zero. For GuildId 300 the bytes are 08 AC
    /// 02: header (1 &lt;&lt; 3 | 0) = 8, then 300 split into seven-bit groups, 44 with the
    /// continuation bit (0xAC) followed by 2.
    /// </summary>
    private static void Write(CGGuildWorldBossReqPacket instance, ProtoBuf.ProtoWriter writer)
    {
        Type type = instance.GetType();
        if(type != typeof(CGGuildWorldBossReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CGGuildWorldBossReqPacket), type);
        }
        {
            Int64 value = instance.GuildId;
            if(value != (Int64)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(value, writer);
            }
        }
    }
}
