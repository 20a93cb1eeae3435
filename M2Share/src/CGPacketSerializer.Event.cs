/*
 * Protocol Buffers (protobuf-net) encoding and decoding routines for a group of event-shop,
 * channel-change, login, chat and ranking packets, each a static Write that emits fields in
 * ascending field number and a static Read that rebuilds an object from a ProtoReader. The writers
 * leave out zero enums, zero numbers and null strings or lists, and the readers leave absent
 * fields at whatever the object already holds, so a zero value and a missing field decode the
 * same. Nested messages and list elements go through the matching Write/Read overloads, wrapped in
 * StartSubItem/EndSubItem so that they are length-prefixed. No state is shared between calls
 * beyond the reader or writer passed in.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using M2Share.Packet.CGPacket;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Decodes a seven-day shop purchase answer: Day from field 1, ErrorCode from field 2 and
    /// RewardId from field 3, with any other field number skipped, and it returns an instance even
    /// for an empty message.
    /// </summary>
    private static GCEventShop7DayBuyAnsPacket Read(GCEventShop7DayBuyAnsPacket instance, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 once the current message or sub-message ends, so the loop
        // consumes exactly this packet's fields and then exits.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber) {
                case 1:
                    // The object is created only when the first field arrives, unless the caller
                    // supplied one, and NoteObject registers it with the reader so its reference
                    // tracking sees the new object; every branch repeats this check because any
                    // field may come first.
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCEventShop7DayBuyAnsPacket(), source); }
                    instance.Day = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCEventShop7DayBuyAnsPacket(), source); }
                    // The wire integer is cast straight to the enum, so a number with no named
                    // ContentsErrorCode member is kept as-is rather than rejected.
                    instance.ErrorCode = (global::SytaVia.ContentsErrorCode) source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCEventShop7DayBuyAnsPacket(), source); }
                    // RewardId is read as a 64-bit varint, so values beyond the int range survive
                    // the round trip.
                    instance.RewardId = source.ReadInt64();
                    continue;
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCEventShop7DayBuyAnsPacket(), source); }
                    // Unknown field numbers are skipped rather than treated as errors, so a sender
                    // with extra fields can still be decoded.
                    source.SkipField();
                    continue;
            }
        }
        // Reached when the message had no fields at all; creating the object here means Read never
        // returns null.
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCEventShop7DayBuyAnsPacket(), source); }
        return instance;
    }

    /// <summary>
    /// The request carries no fields, so after the type check nothing is written and the encoded
    /// message body is empty.
    /// </summary>
    private static void Write(CGEventShop7DayItemListReqPacket instance, ProtoWriter dest)
    {
        // Only the exact class is accepted; passing a derived type throws through
        // ThrowUnexpectedSubtype instead of silently dropping the subclass's data.
        if (instance.GetType() != typeof(CGEventShop7DayItemListReqPacket)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CGEventShop7DayItemListReqPacket), instance.GetType()); }
    }

    /// <summary>
    /// Decodes the field-less item-list request: every field present on the wire is skipped, and a
    /// fresh object is still returned.
    /// </summary>
    private static CGEventShop7DayItemListReqPacket Read(CGEventShop7DayItemListReqPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGEventShop7DayItemListReqPacket(), source); }
            // Any field here is unexpected and is discarded, though its presence still triggers
            // creation of the instance on the line above.
            source.SkipField();
        }
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGEventShop7DayItemListReqPacket(), source); }
        return instance;
    }

    /// <summary>
    /// Encodes the seven-day shop item list answer as ErrorCode in field 1 followed by one field-2
    /// entry per shop item.
    /// </summary>
    private static void Write(GCEventShop7DayItemListAnsPacket instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(GCEventShop7DayItemListAnsPacket)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCEventShop7DayItemListAnsPacket), instance.GetType()); }
        {
            global::SytaVia.ContentsErrorCode value = instance.ErrorCode;
            // A ContentsErrorCode of 0 is not written at all; the reader then leaves ErrorCode at
            // its default, which decodes as the same 0.
            if (value != ((global::SytaVia.ContentsErrorCode) 0)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int) value, dest); }

        }
        {
            List<global::SytaVia.Event7DaysShopItem> list = instance.ShopItemList;
            // A null list writes nothing, and an empty list also writes nothing because the loop
            // has no items, so both decode identically and the reader does not create a list for
            // either.
            if (list != null)
            {
                {
                    List<global::SytaVia.Event7DaysShopItem> values = list;
                    foreach (global::SytaVia.Event7DaysShopItem value in values)
                    {
                        {
                            // Each item gets its own field-2 header with the length-delimited wire
                            // type, so the list is a repeated sequence of embedded messages and
                            // not a packed array.
                            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                            // StartSubItem reserves room for the length prefix, the item overload
                            // writes the item's fields, and EndSubItem fills in the length;
                            // passing the item lets the writer track it while it is nested.
                            SubItemToken token = ProtoWriter.StartSubItem(value, dest); Write(value, dest); ProtoWriter.EndSubItem(token, dest);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Decodes the item list answer: field 1 sets ErrorCode, field 2 appends shop items, others are
    /// skipped.
    /// </summary>
    private static GCEventShop7DayItemListAnsPacket Read(GCEventShop7DayItemListAnsPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber) {
                case 1:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCEventShop7DayItemListAnsPacket(), source); }
                    instance.ErrorCode = (global::SytaVia.ContentsErrorCode) source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCEventShop7DayItemListAnsPacket(), source); }
                    List<global::SytaVia.Event7DaysShopItem> list = instance.ShopItemList;
                    // The do/while reads one embedded item, then TryReadFieldHeader keeps reading
                    // while the next header is also field 2, so three consecutive entries produce
                    // three Adds in one pass. If ShopItemList was null a new list is built and
                    // assigned at the end (forpacking differs from list); if it already existed,
                    // items are appended in place and no assignment is needed. A later,
                    // non-adjacent field-2 group comes back here and appends to the same list.
                    List<global::SytaVia.Event7DaysShopItem> forpacking = list; if (list == null) list = new global::System.Collections.Generic.List<global::SytaVia.Event7DaysShopItem>(); int fn = source.FieldNumber; do { SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source); global::SytaVia.Event7DaysShopItem item = Read((global::SytaVia.Event7DaysShopItem)null, source); global::ProtoBuf.ProtoReader.EndSubItem(token, source); list.Add(item); } while (source.TryReadFieldHeader(fn)); forpacking = forpacking == list ? null : list; if (forpacking != null) { instance.ShopItemList = forpacking; }
                    continue;
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCEventShop7DayItemListAnsPacket(), source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCEventShop7DayItemListAnsPacket(), source); }
        return instance;
    }

    /// <summary>
    /// Encodes the public channel change request with Channel as field 1.
    /// </summary>
    private static void Write(CGChangePublicChannelReqPacket instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(CGChangePublicChannelReqPacket)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CGChangePublicChannelReqPacket), instance.GetType()); }
        {
            int value = instance.Channel;
            // Channel 0 is omitted from the output; the reader then never touches Channel, so it
            // decodes as 0 on a new object.
            if (value != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(value, dest); }

        }
    }

    /// <summary>
    /// Decodes the public channel change request, reading field 1 into Channel and skipping
    /// anything else.
    /// </summary>
    private static CGChangePublicChannelReqPacket Read(CGChangePublicChannelReqPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber) {
                case 1:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGChangePublicChannelReqPacket(), source); }
                    instance.Channel = source.ReadInt32();
                    continue;
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGChangePublicChannelReqPacket(), source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGChangePublicChannelReqPacket(), source); }
        return instance;
    }

    /// <summary>
    /// Encodes the public channel change answer: Channel, ErrorCode and MaxChannelCount as fields 1
    /// to 3, each omitted when zero.
    /// </summary>
    private static void Write(GCChangePublicChannelAnsPacket instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(GCChangePublicChannelAnsPacket)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCChangePublicChannelAnsPacket), instance.GetType()); }
        {
            int value = instance.Channel;
            if (value != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(value, dest); }

        }
        {
            global::SytaVia.ContentsErrorCode value = instance.ErrorCode;
            // ErrorCode is written as its underlying int value, matching the cast back to the enum
            // in the reader.
            if (value != ((global::SytaVia.ContentsErrorCode) 0)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int) value, dest); }

        }
        {
            int value = instance.MaxChannelCount;
            // A MaxChannelCount of 0 is indistinguishable on the wire from an absent field.
            if (value != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(value, dest); }

        }
    }

    /// <summary>
    /// Decodes the public channel change answer; fields may arrive in any order, since each case
    /// only sets its own property.
    /// </summary>
    private static GCChangePublicChannelAnsPacket Read(GCChangePublicChannelAnsPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber) {
                case 1:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCChangePublicChannelAnsPacket(), source); }
                    instance.Channel = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCChangePublicChannelAnsPacket(), source); }
                    instance.ErrorCode = (global::SytaVia.ContentsErrorCode) source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCChangePublicChannelAnsPacket(), source); }
                    instance.MaxChannelCount = source.ReadInt32();
                    continue;
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCChangePublicChannelAnsPacket(), source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCChangePublicChannelAnsPacket(), source); }
        return instance;
    }

    /// <summary>
    /// Encodes the outpost channel change request with Channel as field 1, omitted when 0.
    /// </summary>
    private static void Write(CGChangeOutpostChannelReqPacket instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(CGChangeOutpostChannelReqPacket)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CGChangeOutpostChannelReqPacket), instance.GetType()); }
        {
            int value = instance.Channel;
            if (value != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(value, dest); }

        }
    }

    /// <summary>
    /// Decodes the outpost channel change request, reading field 1 into Channel and skipping
    /// anything else.
    /// </summary>
    private static CGChangeOutpostChannelReqPacket Read(CGChangeOutpostChannelReqPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber) {
                case 1:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGChangeOutpostChannelReqPacket(), source); }
                    instance.Channel = source.ReadInt32();
                    continue;
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGChangeOutpostChannelReqPacket(), source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.CGChangeOutpostChannelReqPacket(), source); }
        return instance;
    }

    /// <summary>
    /// Encodes the outpost channel change answer: Channel, ErrorCode and MaxChannel in fields 1 to
    /// 3, then Position as embedded message 4.
    /// </summary>
    private static void Write(GCChangeOutpostChannelAnsPacket instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(GCChangeOutpostChannelAnsPacket)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCChangeOutpostChannelAnsPacket), instance.GetType()); }
        {
            int value = instance.Channel;
            if (value != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(value, dest); }

        }
        {
            global::SytaVia.ContentsErrorCode value = instance.ErrorCode;
            if (value != ((global::SytaVia.ContentsErrorCode) 0)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int) value, dest); }

        }
        {
            int value = instance.MaxChannel;
            if (value != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(value, dest); }

        }
        {
            // Unlike the scalar fields, Position has no default check, so field 4 is always
            // written, even when it holds zero coordinates.
            global::SytaVia.SharedVector3 value = instance.Position;
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            // StartSubItem gets null instead of the value, so this embedded message is not passed
            // to the writer's nested-object tracking; the SharedVector3 overload writes the
            // coordinates inside the length prefix.
            SubItemToken token = ProtoWriter.StartSubItem(null, dest); Write(value, dest); ProtoWriter.EndSubItem(token, dest);
        }
    }

    /// <summary>
    /// Decodes the outpost channel change answer, including the embedded Position message in field
    /// 4.
    /// </summary>
    private static GCChangeOutpostChannelAnsPacket Read(GCChangeOutpostChannelAnsPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber) {
                case 1:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCChangeOutpostChannelAnsPacket(), source); }
                    instance.Channel = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCChangeOutpostChannelAnsPacket(), source); }
                    instance.ErrorCode = (global::SytaVia.ContentsErrorCode) source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCChangeOutpostChannelAnsPacket(), source); }
                    instance.MaxChannel = source.ReadInt32();
                    continue;
                case 4:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCChangeOutpostChannelAnsPacket(), source); }
                    // The current Position is handed to the SharedVector3 reader, which can fill
                    // it in or return a replacement, and the result is always assigned back, so a
                    // repeated field 4 is read again and assigned again.
                    global::SytaVia.SharedVector3 value = instance.Position;
                    SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::SytaVia.SharedVector3 newValue = Read(value, source);
                    // EndSubItem closes the length-limited region opened by StartSubItem, so the
                    // outer loop resumes at the next field of this packet.
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    instance.Position = newValue;
                    continue;
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCChangeOutpostChannelAnsPacket(), source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCChangeOutpostChannelAnsPacket(), source); }
        return instance;
    }

    /// <summary>
    /// Encodes the login answer notification: AuthKey, Domain, ErrorCode, GuildChannel, Ip, PcId,
    /// Port and PublicChannel as fields 1 to 8.
    /// </summary>
    private static void Write(GCLoginAnsNotifyPacket instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(GCLoginAnsNotifyPacket)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCLoginAnsNotifyPacket), instance.GetType()); }
        {
            string value = instance.AuthKey;
            // Only null strings are skipped; an empty string is still written as field 1 with zero
            // length and decodes back as an empty string, not null.
            if (value != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(value, dest); }

        }
        {
            string value = instance.Domain;
            if (value != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(value, dest); }

        }
        {
            global::SytaVia.ContentsErrorCode value = instance.ErrorCode;
            if (value != ((global::SytaVia.ContentsErrorCode) 0)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int) value, dest); }

        }
        {
            long value = instance.GuildChannel;
            // GuildChannel is a 64-bit varint omitted when 0L, so a zero channel is sent as an
            // absent field.
            if (value != 0L) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt64(value, dest); }

        }
        {
            string value = instance.Ip;
            if (value != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(value, dest); }

        }
        {
            long value = instance.PcId;
            if (value != 0L) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt64(value, dest); }

        }
        {
            int value = instance.Port;
            // Port is written as a signed int32 varint; a port of 0 is not sent.
            if (value != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(value, dest); }

        }
        {
            long value = instance.PublicChannel;
            if (value != 0L) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt64(value, dest); }

        }
    }

    /// <summary>
    /// Decodes the login answer notification field by field, skipping unknown numbers and leaving
    /// absent fields at their current values.
    /// </summary>
    private static GCLoginAnsNotifyPacket Read(GCLoginAnsNotifyPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber) {
                case 1:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCLoginAnsNotifyPacket(), source); }
                    // The null check means a missing or null string never overwrites a value the
                    // caller already put on a supplied instance.
                    string forpacking = source.ReadString(); if (forpacking != null) {instance.AuthKey = forpacking;}
                    continue;
                case 2:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCLoginAnsNotifyPacket(), source); }
                    string newValue4 = source.ReadString(); if (newValue4 != null) {instance.Domain = newValue4;}
                    continue;
                case 3:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCLoginAnsNotifyPacket(), source); }
                    instance.ErrorCode = (global::SytaVia.ContentsErrorCode) source.ReadInt32();
                    continue;
                case 4:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCLoginAnsNotifyPacket(), source); }
                    instance.GuildChannel = source.ReadInt64();
                    continue;
                case 5:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCLoginAnsNotifyPacket(), source); }
                    // Ip follows the same rule as AuthKey and Domain: only a non-null decoded
                    // string is assigned.
                    string newValue9 = source.ReadString(); if (newValue9 != null) {instance.Ip = newValue9;}
                    continue;
                case 6:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCLoginAnsNotifyPacket(), source); }
                    // PcId and the two channel fields use ReadInt64 to match the WriteInt64 calls,
                    // keeping the full 64-bit range.
                    instance.PcId = source.ReadInt64();
                    continue;
                case 7:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCLoginAnsNotifyPacket(), source); }
                    instance.Port = source.ReadInt32();
                    continue;
                case 8:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCLoginAnsNotifyPacket(), source); }
                    instance.PublicChannel = source.ReadInt64();
                    continue;
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCLoginAnsNotifyPacket(), source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCLoginAnsNotifyPacket(), source); }
        return instance;
    }

    /// <summary>
    /// Encodes the chat message batch as one field-1 embedded message per ChatInfo entry; a null or
    /// empty InfoList writes nothing.
    /// </summary>
    private static void Write(GCSendMessageArrayNotifyPacket instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(GCSendMessageArrayNotifyPacket)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCSendMessageArrayNotifyPacket), instance.GetType()); }
        {
            List<global::SytaVia.ChatInfo> list = instance.InfoList;
            if (list != null)
            {
                {
                    List<global::SytaVia.ChatInfo> values = list;
                    foreach (global::SytaVia.ChatInfo value in values)
                    {
                        {
                            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                            // Each entry is passed to the ChatUser writer through a cast, so the
                            // fields it encodes are the ones that overload handles for the value
                            // it is given.
                            SubItemToken token = ProtoWriter.StartSubItem(value, dest); Write((global::SytaVia.ChatUser)value, dest); ProtoWriter.EndSubItem(token, dest);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Decodes the chat message batch, appending each field-1 entry to InfoList and skipping other
    /// fields.
    /// </summary>
    private static GCSendMessageArrayNotifyPacket Read(GCSendMessageArrayNotifyPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber) {
                case 1:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCSendMessageArrayNotifyPacket(), source); }
                    List<global::SytaVia.ChatInfo> list = instance.InfoList;
                    // Each element is decoded by the ChatUser reader from a null start and the
                    // result is cast to ChatInfo before it is added. Consecutive field-1 entries
                    // are read in one pass through TryReadFieldHeader, and a new list is assigned
                    // only when InfoList was null beforehand; otherwise entries are appended to
                    // the existing list.
                    List<global::SytaVia.ChatInfo> forpacking = list; if (list == null) list = new global::System.Collections.Generic.List<global::SytaVia.ChatInfo>(); int fn = source.FieldNumber; do { SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source); global::SytaVia.ChatInfo item = (global::SytaVia.ChatInfo)Read((global::SytaVia.ChatUser)null, source); global::ProtoBuf.ProtoReader.EndSubItem(token, source); list.Add(item); } while (source.TryReadFieldHeader(fn)); forpacking = forpacking == list ? null : list; if (forpacking != null) { instance.InfoList = forpacking; }
                    continue;
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCSendMessageArrayNotifyPacket(), source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::M2Share.Packet.CGPacket.GCSendMessageArrayNotifyPacket(), source); }
        return instance;
    }

    /// <summary>
    /// Encodes the rank calculation start notification with JobType as field 1.
    /// </summary>
    private static void Write(GCStartRankCalcNotifyPacket instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(GCStartRankCalcNotifyPacket)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCStartRankCalcNotifyPacket), instance.GetType()); }
        {
            global::SytaVia.JobType value = instance.JobType;
            // A JobType whose underlying value is 0 is not written, so the message body is empty
            // in that case and a reader leaves JobType at its default.
            if (value != ((global::SytaVia.JobType) 0)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int) value, dest); }

        }
    }
}
