/*
 * Protobuf wire-format serializers for guild packets: creating, searching, joining, listing
 * pending join requests and cancelling a join request. Each Write overload emits a packet's fields
 * in field-number order and omits any field holding its default value. Each Read overload loops
 * over field headers until the reader reports the end of the current message, creating the packet
 * only when needed and registering it with NoteObject. Nested GuildInfo and SimplePcData values
 * travel as length-prefixed sub-items, framed by paired StartSubItem/EndSubItem calls around a
 * call to the Write or Read overload for the element type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
    #region Serializers
    /// <summary>
    /// Reads a create-guild answer into the given instance, or into a new one when value is null:
    /// field 1 is the error code, field 2 the guild id and field 3 the guild name.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildCreateAnsPacket Read(M2Share.Packet.CGPacket.GCGuildCreateAnsPacket value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns zero once the current message or sub-item is exhausted, which
        // ends the loop, and a positive field number otherwise, which picks the case below.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // 1
                case 1:
                    {
                        // The packet is created lazily and registered with the reader through
                        // NoteObject before any field is assigned, so a caller-supplied instance
                        // is filled in place and never replaced.
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildCreateAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        // The raw int32 is cast straight to the enum without a range check, so a
                        // number with no named ContentsErrorCode member is stored as it is.
                        SytaVia.ContentsErrorCode newErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                        value.ErrorCode = newErrorCode;
                    }
                    // continue goes back to the header loop and skips the SkipField below, which
                    // only field numbers with no matching case reach.
                    continue;
                // 2
                case 2:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildCreateAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        long newGuildId = source.ReadInt64();
                        value.GuildId = newGuildId;
                    }
                    continue;
                // 3
                case 3:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildCreateAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        string newGuildName = source.ReadString();
                        // The property is assigned only when the reader returns a non-null string;
                        // otherwise whatever GuildName already holds is kept.
                        if (newGuildName != null)
                        {
                            value.GuildName = newGuildName;
                        }
                    }
                    continue;
            }
            // For an unrecognised field number the instance is still created, then SkipField
            // discards that field's payload according to its wire type, so the next
            // ReadFieldHeader starts on a real header.
            if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildCreateAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
            source.SkipField();
        }
        // A message with no fields at all still produces a fresh packet rather than null, while a
        // non-null value passed in is returned as it was given.
        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildCreateAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
        return value;
    }
    /// <summary>
    /// Writes a guild search request as field 1, the Index, and field 2, the Query text.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGGuildSearchReqPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact packet type is accepted; an instance of a derived type throws through
        // ThrowUnexpectedSubtype, because this writer emits only the fields declared here.
        if (((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGGuildSearchReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildSearchReqPacket), ((object)value).GetType());

        // 1
        short newIndex = value.Index;
        // An Index of zero writes no bytes at all, so on reading Index keeps whatever the newly
        // created packet starts with.
        if (newIndex != default)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt16(newIndex, dest);
        }

        // 2
        string newQuery = value.Query;
        // Only a null Query is omitted; an empty string is still written, as a field-2 header
        // followed by a zero length.
        if (newQuery != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(newQuery, dest);
        }
    }
    /// <summary>
    /// Reads a guild search request. Field 1 is read as a 16-bit integer to match the WriteInt16
    /// call above, and field 2 as a string.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGGuildSearchReqPacket Read(M2Share.Packet.CGPacket.CGGuildSearchReqPacket value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // 1
                case 1:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildSearchReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        short newIndex = source.ReadInt16();
                        value.Index = newIndex;
                    }
                    continue;
                // 2
                case 2:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildSearchReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        string newQuery = source.ReadString();
                        // As with GuildName above, a null result leaves the existing Query
                        // untouched.
                        if (newQuery != null)
                        {
                            value.Query = newQuery;
                        }
                    }
                    continue;
            }
            if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildSearchReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
            source.SkipField();
        }
        if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildSearchReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
        return value;
    }
    /// <summary>
    /// Writes a guild search answer: the error code, then each GuildInfo on the page, then the
    /// last-page flag.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGuildSearchAnsPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value).GetType() != typeof(M2Share.Packet.CGPacket.GCGuildSearchAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildSearchAnsPacket), ((object)value).GetType());

        // 1
        SytaVia.ContentsErrorCode newErrorCode = value.ErrorCode;
        // A ContentsErrorCode equal to the enum's default (numeric zero) is omitted, and the
        // reader then leaves ErrorCode at the new packet's starting value.
        if (newErrorCode != default)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)newErrorCode, dest);
        }

        // 2
        List<SytaVia.GuildInfo> newGuildList = value.GuildList;
        // A null list writes nothing, and so does an empty list, because the loop below runs zero
        // times; a reader therefore cannot tell an empty page from a missing list.
        if (newGuildList != null)
        {
            var guildList = newGuildList;
            // Each element gets its own field-2 header rather than one packed block, so three
            // guilds produce three consecutive field-2 entries.
            for (int i0 = 0, i0sz = guildList.Count; i0 < i0sz; i0++)
            {
                var child = guildList[i0];
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                // StartSubItem opens a length-prefixed region for the element and returns a token
                // that must be handed to the matching EndSubItem; Write(child) dispatches to the
                // GuildInfo overload by the element's static type.
                var subItemToken = ProtoWriter.StartSubItem(child, dest);
                Write(child, dest);
                ProtoWriter.EndSubItem(subItemToken, dest);
            }
        }

        // 3
        bool newLastPage = value.LastPage;
        // LastPage is written only when true; false is the default and leaves no bytes.
        if (newLastPage == true)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(newLastPage, dest);
        }

    }
    /// <summary>
    /// Reads a guild search answer, appending any GuildInfo entries from field 2 to the packet's
    /// list and assigning fields 1 and 3 directly.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildSearchAnsPacket Read(M2Share.Packet.CGPacket.GCGuildSearchAnsPacket value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // 1
                case 1:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildSearchAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        SytaVia.ContentsErrorCode newErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                        value.ErrorCode = newErrorCode;
                    }
                    continue;
                // 2
                case 2:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildSearchAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        // Incoming guilds are appended to any list the packet already holds
                        // instead of replacing it; for example, an existing list of 2 entries
                        // followed by 3 encoded entries ends with 5.
                        List<SytaVia.GuildInfo> newGuildList = value.GuildList;
                        // orig records the list that was present beforehand, so the check after
                        // the loop can tell whether a new list was built here.
                        List<SytaVia.GuildInfo> orig = newGuildList;
                        if (newGuildList == null) newGuildList = new List<SytaVia.GuildInfo>();
                        // The current field number is saved so TryReadFieldHeader below consumes
                        // the next header only when it is again field 2, reading a run of adjacent
                        // entries in one pass.
                        int tag = source.FieldNumber;
                        do
                        {
                            var subItemToken = ProtoReader.StartSubItem(source);
                            // Each element is read from null, so the GuildInfo overload allocates
                            // a new object for every entry instead of overwriting a previous one.
                            var newItem = Read((SytaVia.GuildInfo)null, source);
                            ProtoReader.EndSubItem(subItemToken, source);
                            newGuildList.Add(newItem);
                        } while (source.TryReadFieldHeader(tag));
                        // The property is set only when a new list was created; a list that
                        // already existed has been filled in place and needs no reassignment.
                        var fixItem = ReferenceEquals(orig, newGuildList) ? null : newGuildList;
                        if (fixItem != null)
                        {
                            value.GuildList = fixItem;
                        }
                    }
                    continue;
                // 3
                case 3:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildSearchAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        bool newLastPage = source.ReadBoolean();
                        value.LastPage = newLastPage;
                    }
                    continue;
            }
            if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildSearchAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
            source.SkipField();
        }
        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildSearchAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
        return value;
    }
    /// <summary>
    /// Writes a join request carrying a single guild id as field 1.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGGuildJoinReqPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGGuildJoinReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildJoinReqPacket), ((object)value).GetType());

        // 1
        long newGuildId = value.GuildId;
        // A guild id of zero is not written, so the request then encodes to an empty message.
        if (newGuildId != default)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(newGuildId, dest);
        }

    }
    /// <summary>
    /// Reads a join request; any field other than 1 is skipped.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGGuildJoinReqPacket Read(M2Share.Packet.CGPacket.CGGuildJoinReqPacket value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // 1
                case 1:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildJoinReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        long newGuildId = source.ReadInt64();
                        value.GuildId = newGuildId;
                    }
                    continue;
            }
            if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildJoinReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
            source.SkipField();
        }
        if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildJoinReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
        return value;
    }
    /// <summary>
    /// Writes a join answer: the error code, then the joined guild's GuildInfo as a nested
    /// sub-item.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGuildJoinAnsPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value).GetType() != typeof(M2Share.Packet.CGPacket.GCGuildJoinAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildJoinAnsPacket), ((object)value).GetType());

        // 1
        SytaVia.ContentsErrorCode newErrorCode = value.ErrorCode;
        if (newErrorCode != default)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)newErrorCode, dest);
        }

        // 2
        SytaVia.GuildInfo newGuildInfo = value.GuildInfo;
        // A null GuildInfo is omitted entirely, and the reader then leaves the packet's GuildInfo
        // as it was.
        if (newGuildInfo != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            var subItemToken = ProtoWriter.StartSubItem(newGuildInfo, dest);
            Write(newGuildInfo, dest);
            ProtoWriter.EndSubItem(subItemToken, dest);
        }
    }
    /// <summary>
    /// Reads a join answer, merging field 2 into any GuildInfo the packet already holds.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildJoinAnsPacket Read(M2Share.Packet.CGPacket.GCGuildJoinAnsPacket value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // 1
                case 1:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        SytaVia.ContentsErrorCode newErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                        value.ErrorCode = newErrorCode;
                    }
                    continue;
                // 2
                case 2:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        // The existing GuildInfo, possibly null, is handed to the nested Read so
                        // its fields are updated in place; when it is null the nested Read creates
                        // a new one.
                        SytaVia.GuildInfo newGuildInfo = value.GuildInfo;
                        var subItemToken = ProtoReader.StartSubItem(source);
                        var actualGuildInfo = Read(newGuildInfo, source);
                        ProtoReader.EndSubItem(subItemToken, source);

                        newGuildInfo = actualGuildInfo;
                        // The result is assigned back only when non-null, so an existing GuildInfo
                        // is never cleared by this step.
                        if (newGuildInfo != null)
                        {
                            value.GuildInfo = newGuildInfo;
                        }
                    }
                    continue;
            }
            if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
            source.SkipField();
        }
        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
        return value;
    }
    /// <summary>
    /// The want-join request has no fields of its own: after the type check nothing is written, and
    /// the packet encodes to zero bytes.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGGuildWantJoinReqPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGGuildWantJoinReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildWantJoinReqPacket), ((object)value).GetType());


    }
    /// <summary>
    /// Reads a want-join request, which declares no fields; any field found in the stream is
    /// skipped.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGGuildWantJoinReqPacket Read(M2Share.Packet.CGPacket.CGGuildWantJoinReqPacket value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // Even when the stream holds ignored fields, the packet is created and registered
            // before the skip, the same as in the other readers.
            if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildWantJoinReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
            source.SkipField();
        }
        if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildWantJoinReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
        return value;
    }
    /// <summary>
    /// Writes the want-join answer: the error code, then each guild with a pending join request as
    /// a repeated field-2 sub-item.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGuildWantJoinAnsPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value).GetType() != typeof(M2Share.Packet.CGPacket.GCGuildWantJoinAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildWantJoinAnsPacket), ((object)value).GetType());

        // 1
        SytaVia.ContentsErrorCode newErrorCode = value.ErrorCode;
        if (newErrorCode != default)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)newErrorCode, dest);
        }

        // 2
        List<SytaVia.GuildInfo> newJoinReqGuildList = value.JoinReqGuildList;
        // The list follows the same rule as GuildList: a null or empty list writes nothing.
        if (newJoinReqGuildList != null)
        {
            var joinReqGuildList = newJoinReqGuildList;
            for (int i0 = 0, i0sz = joinReqGuildList.Count; i0 < i0sz; i0++)
            {
                var child = joinReqGuildList[i0];
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                var subItemToken = ProtoWriter.StartSubItem(child, dest);
                Write(child, dest);
                ProtoWriter.EndSubItem(subItemToken, dest);
            }
        }
    }
    /// <summary>
    /// Reads the want-join answer; repeated field-2 entries are appended to JoinReqGuildList.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildWantJoinAnsPacket Read(M2Share.Packet.CGPacket.GCGuildWantJoinAnsPacket value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // 1
                case 1:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildWantJoinAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        SytaVia.ContentsErrorCode newErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                        value.ErrorCode = newErrorCode;
                    }
                    continue;
                // 2
                case 2:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildWantJoinAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        // Existing entries are kept and new ones appended, with the original list
                        // reference saved so it is not reassigned needlessly.
                        List<SytaVia.GuildInfo> newJoinReqGuildList = value.JoinReqGuildList;
                        List<SytaVia.GuildInfo> orig = newJoinReqGuildList;
                        if (newJoinReqGuildList == null) newJoinReqGuildList = new List<SytaVia.GuildInfo>();
                        // Adjacent field-2 entries are consumed in this do/while; the first
                        // entry's header was already read by the outer loop, which is why the body
                        // runs at least once.
                        int tag = source.FieldNumber;
                        do
                        {
                            var subItemToken = ProtoReader.StartSubItem(source);
                            var newItem = Read((SytaVia.GuildInfo)null, source);
                            ProtoReader.EndSubItem(subItemToken, source);
                            newJoinReqGuildList.Add(newItem);
                        } while (source.TryReadFieldHeader(tag));
                        // A new list replaces the property only when none existed before;
                        // otherwise the list was extended in place.
                        var fixItem = ReferenceEquals(orig, newJoinReqGuildList) ? null : newJoinReqGuildList;
                        if (fixItem != null)
                        {
                            value.JoinReqGuildList = fixItem;
                        }
                    }
                    continue;
            }
            if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildWantJoinAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
            source.SkipField();
        }
        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildWantJoinAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
        return value;
    }
    /// <summary>
    /// Writes a join-cancel request holding a single guild id as field 1.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGGuildJoinCancelReqPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGGuildJoinCancelReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildJoinCancelReqPacket), ((object)value).GetType());

        // 1
        long newGuildId = value.GuildId;
        // A guild id of zero is left out, so the request then encodes to an empty message.
        if (newGuildId != default)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(newGuildId, dest);
        }

    }
    /// <summary>
    /// Reads a join-cancel request, taking field 1 as the guild id and skipping everything else.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGGuildJoinCancelReqPacket Read(M2Share.Packet.CGPacket.CGGuildJoinCancelReqPacket value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // 1
                case 1:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildJoinCancelReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        long newGuildId = source.ReadInt64();
                        value.GuildId = newGuildId;
                    }
                    continue;
            }
            if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildJoinCancelReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
            source.SkipField();
        }
        if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildJoinCancelReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
        return value;
    }
    /// <summary>
    /// Writes a join-cancel answer with the same three fields as the create answer read above:
    /// error code, guild id and guild name.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGuildJoinCancelAnsPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value).GetType() != typeof(M2Share.Packet.CGPacket.GCGuildJoinCancelAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildJoinCancelAnsPacket), ((object)value).GetType());

        // 1
        SytaVia.ContentsErrorCode newErrorCode = value.ErrorCode;
        if (newErrorCode != default)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)newErrorCode, dest);
        }

        // 2
        long newGuildId = value.GuildId;
        // Guild id and error code are each omitted when zero, so a successful answer with no id
        // set writes only the name, if there is one.
        if (newGuildId != default)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt64(newGuildId, dest);
        }

        // 3
        string newGuildName = value.GuildName;
        // A null name is skipped, while an empty name is written with zero length.
        if (newGuildName != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(newGuildName, dest);
        }
    }
    /// <summary>
    /// Reads a join-cancel answer, filling the error code, guild id and guild name by field number.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildJoinCancelAnsPacket Read(M2Share.Packet.CGPacket.GCGuildJoinCancelAnsPacket value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // 1
                case 1:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinCancelAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        SytaVia.ContentsErrorCode newErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                        value.ErrorCode = newErrorCode;
                    }
                    continue;
                // 2
                case 2:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinCancelAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        long newGuildId = source.ReadInt64();
                        value.GuildId = newGuildId;
                    }
                    continue;
                // 3
                case 3:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinCancelAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        string newGuildName = source.ReadString();
                        // A null string keeps the packet's current GuildName rather than
                        // overwriting it.
                        if (newGuildName != null)
                        {
                            value.GuildName = newGuildName;
                        }
                    }
                    continue;
            }
            if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinCancelAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
            source.SkipField();
        }
        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinCancelAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
        return value;
    }
    /// <summary>
    /// The join-request-list request has no fields; Write only checks the exact type and emits
    /// nothing.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGGuildJoinRequestListReqPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value).GetType() != typeof(M2Share.Packet.CGPacket.CGGuildJoinRequestListReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildJoinRequestListReqPacket), ((object)value).GetType());


    }
    /// <summary>
    /// Reads the join-request-list request, skipping any field present and always returning an
    /// instance.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGGuildJoinRequestListReqPacket Read(M2Share.Packet.CGPacket.CGGuildJoinRequestListReqPacket value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildJoinRequestListReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
            source.SkipField();
        }
        if (value == null) { var packet = new M2Share.Packet.CGPacket.CGGuildJoinRequestListReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
        return value;
    }
    /// <summary>
    /// Writes the list of pending join requests: the error code, then each SimplePcData as its own
    /// field-2 sub-item.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCGuildJoinRequestListAnsPacket value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value).GetType() != typeof(M2Share.Packet.CGPacket.GCGuildJoinRequestListAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildJoinRequestListAnsPacket), ((object)value).GetType());

        // 1
        SytaVia.ContentsErrorCode newErrorCode = value.ErrorCode;
        if (newErrorCode != default)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)newErrorCode, dest);
        }

        // 2
        List<SytaVia.SimplePcData> newRequestList = value.RequestList;
        // A null or empty RequestList leaves no bytes; each present element is framed by its own
        // StartSubItem/EndSubItem pair.
        if (newRequestList != null)
        {
            var requestList = newRequestList;
            for (int i0 = 0, i0sz = requestList.Count; i0 < i0sz; i0++)
            {
                var child = requestList[i0];
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                var subItemToken = ProtoWriter.StartSubItem(child, dest);
                // The element's static type selects the SimplePcData overload of Write, which
                // writes the element's fields inside the sub-item opened above.
                Write(child, dest);
                ProtoWriter.EndSubItem(subItemToken, dest);
            }
        }
    }
    /// <summary>
    /// Reads the list of pending join requests, appending SimplePcData entries from field 2 to
    /// RequestList.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCGuildJoinRequestListAnsPacket Read(M2Share.Packet.CGPacket.GCGuildJoinRequestListAnsPacket value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // 1
                case 1:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinRequestListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        SytaVia.ContentsErrorCode newErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                        value.ErrorCode = newErrorCode;
                    }
                    continue;
                // 2
                case 2:
                    {
                        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinRequestListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
                        // The same append-and-assign pattern as GuildList applies: existing
                        // entries are kept, and only a freshly created list is assigned back.
                        List<SytaVia.SimplePcData> newRequestList = value.RequestList;
                        List<SytaVia.SimplePcData> orig = newRequestList;
                        if (newRequestList == null) newRequestList = new List<SytaVia.SimplePcData>();
                        int tag = source.FieldNumber;
                        do
                        {
                            var subItemToken = ProtoReader.StartSubItem(source);
                            // Each SimplePcData is read from null into a new object; the reader
                            // must sit inside the sub-item opened by StartSubItem, and EndSubItem
                            // then restores the outer message's position.
                            var newItem = Read((SytaVia.SimplePcData)null, source);
                            ProtoReader.EndSubItem(subItemToken, source);
                            newRequestList.Add(newItem);
                        } while (source.TryReadFieldHeader(tag));
                        var fixItem = ReferenceEquals(orig, newRequestList) ? null : newRequestList;
                        if (fixItem != null)
                        {
                            value.RequestList = fixItem;
                        }
                    }
                    continue;
            }
            if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinRequestListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
            source.SkipField();
        }
        if (value == null) { var packet = new M2Share.Packet.CGPacket.GCGuildJoinRequestListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(packet, source); value = packet; }
        return value;
    }
    #endregion
}
