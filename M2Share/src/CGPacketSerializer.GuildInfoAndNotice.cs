/*
 * Encodes and decodes the guild packets in the protocol buffers wire format for this TypeModel
 * subclass. There is a Write and Read pair for most packet types and only a Read for the guild
 * info answer. Each Write first checks that the runtime type is exactly the declared packet type.
 * It then emits numbered fields in ascending order, leaving out zero numbers, zero enums and null
 * strings or lists. Each Read loops over field headers, creates the packet on the first field
 * seen, skips field numbers it does not know and returns a packet rather than null. Nested
 * messages are read between paired StartSubItem and EndSubItem calls.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;

using SytaVia;
using M2Share.Packet;
using M2Share.Packet.CGPacket;


public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills the passed instance when it is not null, otherwise builds a new guild info answer from
    /// fields 1 to 7. The switch accepts fields in any order, and a scalar field that appears twice
    /// keeps the last value read.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket Read(M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which
        // ends the loop. Every case ends with continue, so only unmatched field numbers fall
        // through to the skip below the switch.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The packet is created only when it is first needed, so an instance passed in
                    // by the caller is written into rather than replaced. NoteObject registers the
                    // new object with the reader right after construction, before any of its
                    // fields are read.
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The int is cast to the enum without a range check, so a number the enum does
                    // not define is stored as it is. When field 1 is absent, ErrorCode keeps
                    // whatever value the instance already held.
                    SytaVia.ContentsErrorCode prop_ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                    value.ErrorCode = prop_ErrorCode;
                    continue;
                case 2:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string prop_GuildIntro = source.ReadString();
                    // The null check means GuildIntro is overwritten only by a string that was
                    // actually read. An empty string is still assigned.
                    if(prop_GuildIntro != null) value.GuildIntro = prop_GuildIntro;
                    continue;
                case 3:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string prop_GuildNotice = source.ReadString();
                    if(prop_GuildNotice != null) value.GuildNotice = prop_GuildNotice;
                    continue;
                case 4:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The current Info is handed to the nested Read as its starting instance
                    // rather than null.
                    SytaVia.GuildInfo prop_Info = value.Info;
                    // StartSubItem limits the reader to the length-prefixed nested message, so the
                    // nested Read's header loop stops at its end. EndSubItem with the same token
                    // must follow before the next outer header is read, to return the reader to
                    // the outer message.
                    var token_5 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    SytaVia.GuildInfo newVal_Info = Read(prop_Info, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token_5, source);
                    // Info is replaced only when the nested Read yields an object, so a null
                    // result keeps the previous value.
                    if ((object)newVal_Info != null) value.Info = newVal_Info;
                    continue;
                case 5:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Members are appended to the packet's existing list when it has one, so
                    // reading into a reused packet adds to its members instead of replacing them.
                    // A new list is made only when the property is null.
                    System.Collections.Generic.List<SytaVia.GuildMemberInfo> prop_MemberList = value.MemberList;
                    System.Collections.Generic.List<SytaVia.GuildMemberInfo> oldVal_MemberList = prop_MemberList;
                    if (prop_MemberList == null)
                        prop_MemberList = new System.Collections.Generic.List<SytaVia.GuildMemberInfo>();
                    // Member entries arrive unpacked, one field-5 header per member, and the field
                    // number is kept for the loop condition. For example, three consecutive
                    // field-5 entries give three passes. TryReadFieldHeader then returns false at
                    // a header with another number and leaves that header for the outer loop.
                    int field_6 = source.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<SytaVia.GuildMemberInfo> tmp_7 = prop_MemberList;
                        var token_8 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each member is read by the SimplePcData overload of Read, starting from
                        // null so that every element is a new object. The result is cast to
                        // GuildMemberInfo before it is added.
                        SytaVia.GuildMemberInfo newVal_MemberList = (SytaVia.GuildMemberInfo)(object)Read((SytaVia.SimplePcData)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token_8, source);
                        tmp_7.Add(newVal_MemberList);
                    } while (source.TryReadFieldHeader(field_6));
                    // The property is set only when a new list was created here. An existing list
                    // was filled in place and needs no reassignment, and a later field-5 run
                    // appends to that same list.
                    if (((object)oldVal_MemberList) != ((object)prop_MemberList)) value.MemberList = prop_MemberList;
                    continue;
                case 6:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Rank is stored exactly as read, including zero or negative values.
                    int prop_Rank = source.ReadInt32();
                    value.Rank = prop_Rank;
                    continue;
                case 7:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Same nested-message pattern as field 4: the existing SkillValue is the
                    // starting instance, and a null result leaves the property unchanged.
                    SytaVia.GuildSkillValue prop_SkillValue = value.SkillValue;
                    var token_9 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    SytaVia.GuildSkillValue newVal_SkillValue = Read(prop_SkillValue, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token_9, source);
                    if ((object)newVal_SkillValue != null) value.SkillValue = newVal_SkillValue;
                    continue;
            }
            // Field numbers not handled by the switch land here, and SkipField consumes the
            // payload according to its wire type, so messages with extra field numbers still
            // parse. Creating the packet before skipping means a message made only of unknown
            // fields still yields a packet.
            if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        // The value is still null at this point only when the message held no fields at all, such
        // as a zero-length sub-item with no instance passed in. An empty packet is returned in
        // that case.
        if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the intro update request: field 1 holds the intro text, and nothing else is written.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGGuildUpdateIntroReqPacket value, ProtoBuf.ProtoWriter dest) 
    {
        // Any runtime type other than exactly CGGuildUpdateIntroReqPacket, a subclass included,
        // goes to ThrowUnexpectedSubtype, which throws before any bytes are written.
        if((object)value.GetType() != (object)typeof(M2Share.Packet.CGPacket.CGGuildUpdateIntroReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildUpdateIntroReqPacket), value.GetType());
        string prop_Introduce = value.Introduce;
        // A null Introduce writes nothing, and the reader then leaves Introduce at the packet's
        // constructed value. An empty string is still written, as a zero-length field 1.
        if (prop_Introduce != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(prop_Introduce, dest);
        }
    }

    /// <summary>
    /// Mirrors the Write above: field 1 becomes Introduce and every other field number is skipped.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGGuildUpdateIntroReqPacket Read(M2Share.Packet.CGPacket.CGGuildUpdateIntroReqPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.CGGuildUpdateIntroReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string prop_Introduce = source.ReadString();
                    if(prop_Introduce != null) value.Introduce = prop_Introduce;
                    continue;
            }
            if ((object)value == null) { value = new M2Share.Packet.CGPacket.CGGuildUpdateIntroReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if ((object)value == null) { value = new M2Share.Packet.CGPacket.CGGuildUpdateIntroReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the intro update answer: the error code as field 1, then the echoed intro text as
    /// field 2.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGuildUpdateIntroAnsPacket value, ProtoBuf.ProtoWriter dest) 
    {
        if((object)value.GetType() != (object)typeof(M2Share.Packet.CGPacket.GCGuildUpdateIntroAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildUpdateIntroAnsPacket), value.GetType());
        SytaVia.ContentsErrorCode prop_ErrorCode = value.ErrorCode;
        // The enum's zero value is omitted. After reading, ErrorCode then holds whatever the
        // packet's constructor set, so zero survives a round trip only if that starting value is
        // also zero.
        if (prop_ErrorCode != default(SytaVia.ContentsErrorCode))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // The enum is written as its int value in a varint. For example, a code of 5 becomes
            // the header byte 0x08, which is field 1 with wire type 0, followed by 0x05.
            global::ProtoBuf.ProtoWriter.WriteInt32((int)prop_ErrorCode, dest);
        }
        string prop_Introduce = value.Introduce;
        if (prop_Introduce != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(prop_Introduce, dest);
        }
    }

    /// <summary>
    /// Reads the intro update answer: field 1 is cast to the error enum, and field 2 is the intro
    /// text assigned only when it is not null.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildUpdateIntroAnsPacket Read(M2Share.Packet.CGPacket.GCGuildUpdateIntroAnsPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildUpdateIntroAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    SytaVia.ContentsErrorCode prop_ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                    value.ErrorCode = prop_ErrorCode;
                    continue;
                case 2:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildUpdateIntroAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string prop_Introduce = source.ReadString();
                    if(prop_Introduce != null) value.Introduce = prop_Introduce;
                    continue;
            }
            if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildUpdateIntroAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildUpdateIntroAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the name change request. Field 1 carries the requested name and is left out when the
    /// name is null.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGGuildChangeNameReqPacket value, ProtoBuf.ProtoWriter dest) 
    {
        if((object)value.GetType() != (object)typeof(M2Share.Packet.CGPacket.CGGuildChangeNameReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildChangeNameReqPacket), value.GetType());
        string prop_Name = value.Name;
        if (prop_Name != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(prop_Name, dest);
        }
    }

    /// <summary>
    /// Reads the name change request. Only field 1 is recognised; any other field is skipped.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGGuildChangeNameReqPacket Read(M2Share.Packet.CGPacket.CGGuildChangeNameReqPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.CGGuildChangeNameReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string prop_Name = source.ReadString();
                    if(prop_Name != null) value.Name = prop_Name;
                    continue;
            }
            if ((object)value == null) { value = new M2Share.Packet.CGPacket.CGGuildChangeNameReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if ((object)value == null) { value = new M2Share.Packet.CGPacket.CGGuildChangeNameReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// The name change answer carries only the error code, so a zero code produces a message with
    /// no bytes at all.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGuildChangeNameAnsPacket value, ProtoBuf.ProtoWriter dest) 
    {
        if((object)value.GetType() != (object)typeof(M2Share.Packet.CGPacket.GCGuildChangeNameAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildChangeNameAnsPacket), value.GetType());
        SytaVia.ContentsErrorCode prop_ErrorCode = value.ErrorCode;
        if (prop_ErrorCode != default(SytaVia.ContentsErrorCode))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)prop_ErrorCode, dest);
        }
    }

    /// <summary>
    /// Reads the name change answer. An empty message returns a new packet whose ErrorCode is
    /// whatever its constructor set.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildChangeNameAnsPacket Read(M2Share.Packet.CGPacket.GCGuildChangeNameAnsPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildChangeNameAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    SytaVia.ContentsErrorCode prop_ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                    value.ErrorCode = prop_ErrorCode;
                    continue;
            }
            if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildChangeNameAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildChangeNameAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the notice update request, with the notice text as field 1 when it is not null.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGGuildUpdateNoticeReqPacket value, ProtoBuf.ProtoWriter dest) 
    {
        if((object)value.GetType() != (object)typeof(M2Share.Packet.CGPacket.CGGuildUpdateNoticeReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildUpdateNoticeReqPacket), value.GetType());
        string prop_NoticeMessage = value.NoticeMessage;
        if (prop_NoticeMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(prop_NoticeMessage, dest);
        }
    }

    /// <summary>
    /// Reads the notice update request. Field 1 becomes NoticeMessage, and other numbers are
    /// skipped.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGGuildUpdateNoticeReqPacket Read(M2Share.Packet.CGPacket.CGGuildUpdateNoticeReqPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.CGGuildUpdateNoticeReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string prop_NoticeMessage = source.ReadString();
                    if(prop_NoticeMessage != null) value.NoticeMessage = prop_NoticeMessage;
                    continue;
            }
            if ((object)value == null) { value = new M2Share.Packet.CGPacket.CGGuildUpdateNoticeReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if ((object)value == null) { value = new M2Share.Packet.CGPacket.CGGuildUpdateNoticeReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the notice update answer: the error code as field 1 when it is not zero, then the
    /// notice text as field 2 when it is not null.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGuildUpdateNoticeAnsPacket value, ProtoBuf.ProtoWriter dest) 
    {
        if((object)value.GetType() != (object)typeof(M2Share.Packet.CGPacket.GCGuildUpdateNoticeAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildUpdateNoticeAnsPacket), value.GetType());
        SytaVia.ContentsErrorCode prop_ErrorCode = value.ErrorCode;
        if (prop_ErrorCode != default(SytaVia.ContentsErrorCode))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)prop_ErrorCode, dest);
        }
        string prop_NoticeMessage = value.NoticeMessage;
        if (prop_NoticeMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(prop_NoticeMessage, dest);
        }
    }

    /// <summary>
    /// Reads the notice update answer, field by field, in the same numbering used by the Write
    /// above.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildUpdateNoticeAnsPacket Read(M2Share.Packet.CGPacket.GCGuildUpdateNoticeAnsPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildUpdateNoticeAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    SytaVia.ContentsErrorCode prop_ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                    value.ErrorCode = prop_ErrorCode;
                    continue;
                case 2:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildUpdateNoticeAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string prop_NoticeMessage = source.ReadString();
                    if(prop_NoticeMessage != null) value.NoticeMessage = prop_NoticeMessage;
                    continue;
            }
            if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildUpdateNoticeAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildUpdateNoticeAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the join-accepted notice: the guild id, level, name and the land index list as fields
    /// 1 to 4, each left out when zero or null.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGuildJoinAcceptedNotifyPacket value, ProtoBuf.ProtoWriter dest) 
    {
        if((object)value.GetType() != (object)typeof(M2Share.Packet.CGPacket.GCGuildJoinAcceptedNotifyPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildJoinAcceptedNotifyPacket), value.GetType());
        long prop_GuildId = value.GuildId;
        // A zero id is omitted. For example, id 300 is written as 0x08 followed by the varint
        // bytes 0xAC 0x02: the low seven bits plus a continuation bit, then the remaining 2.
        if (prop_GuildId != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(prop_GuildId, dest);
        }
        short prop_GuildLevel = value.GuildLevel;
        if (prop_GuildLevel != default(short))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // The short is written as a varint of its value with wire type 0, and read back below
            // with ReadInt16.
            global::ProtoBuf.ProtoWriter.WriteInt16(prop_GuildLevel, dest);
        }
        string prop_GuildName = value.GuildName;
        if (prop_GuildName != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(prop_GuildName, dest);
        }
        // The list is written unpacked, with its own field-4 header before every element. So [3,
        // 7] becomes 0x20 0x03 0x20 0x07. A null or empty list writes nothing, while zero elements
        // are written like any other value.
        System.Collections.Generic.List<int> prop_HelpReqPossibleLandIndexList = value.HelpReqPossibleLandIndexList;
        if (prop_HelpReqPossibleLandIndexList != null)
        {
            System.Collections.Generic.List<int> list = prop_HelpReqPossibleLandIndexList;
            foreach (int item in list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(item, dest);
            }
        }
    }

    /// <summary>
    /// Reads the join-accepted notice. Scalars overwrite the instance's values, and land indexes
    /// are appended to its list.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildJoinAcceptedNotifyPacket Read(M2Share.Packet.CGPacket.GCGuildJoinAcceptedNotifyPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildJoinAcceptedNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    long prop_GuildId = source.ReadInt64();
                    value.GuildId = prop_GuildId;
                    continue;
                case 2:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildJoinAcceptedNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    short prop_GuildLevel = source.ReadInt16();
                    value.GuildLevel = prop_GuildLevel;
                    continue;
                case 3:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildJoinAcceptedNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string prop_GuildName = source.ReadString();
                    if(prop_GuildName != null) value.GuildName = prop_GuildName;
                    continue;
                case 4:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildJoinAcceptedNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // As with the member list, indexes are added to an existing list, and a new
                    // list is created only when the property is null.
                    System.Collections.Generic.List<int> prop_HelpReqPossibleLandIndexList = value.HelpReqPossibleLandIndexList;
                    System.Collections.Generic.List<int> oldVal_HelpReqPossibleLandIndexList = prop_HelpReqPossibleLandIndexList;
                    if (prop_HelpReqPossibleLandIndexList == null)
                        prop_HelpReqPossibleLandIndexList = new System.Collections.Generic.List<int>();
                    // Both encodings of a repeated int are accepted. Any wire type other than
                    // String means the unpacked form written above, one header per value.
                    if (source.WireType != global::ProtoBuf.WireType.String)
                    {
                        // Consecutive field-4 headers are consumed here. A field-4 run that comes
                        // after other fields is handled by a later pass of the outer loop and
                        // appends to the same list.
                        int field_1 = source.FieldNumber;
                        do
                        {
                            prop_HelpReqPossibleLandIndexList.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(field_1));
                    }
                    else
                    {
                        // The packed form is a single field-4 header with wire type 2 and a byte
                        // length, followed by the varints. For example, 0x22 0x02 0x03 0x07 gives
                        // [3, 7]. HasSubValue stops once the two payload bytes are used up, and
                        // EndSubItem closes the sub-item.
                        var token_2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) prop_HelpReqPossibleLandIndexList.Add(source.ReadInt32());
                        global::ProtoBuf.ProtoReader.EndSubItem(token_2, source);
                    }
                    // The list property is reassigned only when this case created the list. An
                    // existing list was filled in place.
                    if (((object)oldVal_HelpReqPossibleLandIndexList) != ((object)prop_HelpReqPossibleLandIndexList)) value.HelpReqPossibleLandIndexList = prop_HelpReqPossibleLandIndexList;
                    continue;
            }
            if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildJoinAcceptedNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildJoinAcceptedNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the join-refused notice, which holds only the guild id as field 1, left out when the
    /// id is zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGuildJoinRefusedNotifyPacket value, ProtoBuf.ProtoWriter dest) 
    {
        if((object)value.GetType() != (object)typeof(M2Share.Packet.CGPacket.GCGuildJoinRefusedNotifyPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildJoinRefusedNotifyPacket), value.GetType());
        long prop_GuildId = value.GuildId;
        if (prop_GuildId != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(prop_GuildId, dest);
        }
    }

    /// <summary>
    /// Reads the join-refused notice. Field 1 is the guild id, and other fields are skipped.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildJoinRefusedNotifyPacket Read(M2Share.Packet.CGPacket.GCGuildJoinRefusedNotifyPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildJoinRefusedNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    long prop_GuildId = source.ReadInt64();
                    value.GuildId = prop_GuildId;
                    continue;
            }
            if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildJoinRefusedNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildJoinRefusedNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the kick notice with the same layout as the refused notice: a single long as field 1,
    /// omitted when zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGuildKickedNotifyPacket value, ProtoBuf.ProtoWriter dest) 
    {
        if((object)value.GetType() != (object)typeof(M2Share.Packet.CGPacket.GCGuildKickedNotifyPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildKickedNotifyPacket), value.GetType());
        long prop_GuildId = value.GuildId;
        if (prop_GuildId != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(prop_GuildId, dest);
        }
    }

    /// <summary>
    /// Reads the kick notice. An empty message yields a packet whose GuildId is its constructed
    /// value.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildKickedNotifyPacket Read(M2Share.Packet.CGPacket.GCGuildKickedNotifyPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildKickedNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    long prop_GuildId = source.ReadInt64();
                    value.GuildId = prop_GuildId;
                    continue;
            }
            if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildKickedNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildKickedNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the new position notice, with the position enum as an int varint in field 1, skipped
    /// for the enum's zero value.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGuildNewPositionNotifyPacket value, ProtoBuf.ProtoWriter dest) 
    {
        if((object)value.GetType() != (object)typeof(M2Share.Packet.CGPacket.GCGuildNewPositionNotifyPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildNewPositionNotifyPacket), value.GetType());
        SytaVia.GuildPosition prop_NewPosition = value.NewPosition;
        if (prop_NewPosition != default(SytaVia.GuildPosition))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)prop_NewPosition, dest);
        }
    }

    private static M2Share.Packet.CGPacket.GCGuildNewPositionNotifyPacket Read(M2Share.Packet.CGPacket.GCGuildNewPositionNotifyPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildNewPositionNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The int is cast to GuildPosition without checking that it names a defined
                    // member, so unknown numbers are kept as they are.
                    SytaVia.GuildPosition prop_NewPosition = (SytaVia.GuildPosition)source.ReadInt32();
                    value.NewPosition = prop_NewPosition;
                    continue;
            }
            if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildNewPositionNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            source.SkipField();
        }
        if ((object)value == null) { value = new M2Share.Packet.CGPacket.GCGuildNewPositionNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
}
