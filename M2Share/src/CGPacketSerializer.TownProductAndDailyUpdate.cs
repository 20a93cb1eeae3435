/*
 * Serializes and deserializes, with protobuf-net, the packets for town data, trader quotations,
 * selling and making products, entering the town, and daily and midnight daily updates. Each Write
 * first rejects any runtime type other than the exact packet type. It then emits fields by number
 * and omits those holding their default value: zero ints, ContentsErrorCode.SUCCESS,
 * ItemCategory.EQUIPMENT, BuildingCategory.NONE and null nested objects, while ExpiredTime is
 * written every time. Each Read loops over field headers, creates the packet lazily and registers
 * it with NoteObject, assigns members by field number and skips unknown fields. Nested messages
 * are bracketed by StartSubItem and EndSubItem tokens and handled by the Read and Write overloads
 * of this partial class, so each packet's Write and Read must keep identical field numbers.
 */
using System;
using System.Collections.Generic;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Recognizes only field 1, the nested TownData message. A non-null instance argument is filled
    /// in place, so values it already holds stay unless the stream overwrites them.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCTownDataPacket Read(M2Share.Packet.CGPacket.GCTownDataPacket instance, ProtoBuf.ProtoReader source)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Positive values are field numbers.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // Every branch creates the packet before touching it, so whichever field
                    // arrives first, no member is assigned on a null instance. NoteObject
                    // registers the new object with the reader as soon as it exists.
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCTownDataPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    // The current TownData is passed to the nested Read so that values can be
                    // merged into an existing object. The token from StartSubItem must be closed
                    // by EndSubItem before the next header is read, or the reader would continue
                    // inside the sub-item's bytes.
                    SytaVia.TownData __TownData = instance.TownData;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    __TownData = CGPacketSerializer.Read(__TownData, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // The null check keeps the existing TownData if the nested read yields null,
                    // instead of clearing it.
                    if (__TownData != null)
                    {
                        instance.TownData = __TownData;
                    }
                    continue;
                // Unrecognized field numbers are skipped rather than rejected, so a sender that
                // writes extra fields can still be read by this code.
                default:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCTownDataPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    source.SkipField();
                    continue;
            }
        }

        // A message with no fields at all still produces a fresh packet, so this method never
        // returns null.
        if (instance == null)
        {
            instance = new M2Share.Packet.CGPacket.GCTownDataPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }

    /// <summary>
    /// CGTraderQuotationReqPacket carries no fields, so after the exact-type check nothing is
    /// written and the message body is empty. ThrowUnexpectedSubtype throws for a derived type,
    /// which this serializer has no layout for.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGTraderQuotationReqPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.CGTraderQuotationReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGTraderQuotationReqPacket), instance.GetType());
        }
    }

    /// <summary>
    /// With no known fields, every header goes to SkipField. The result is either the instance
    /// passed in or a new one, unchanged by the stream's content.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGTraderQuotationReqPacket Read(M2Share.Packet.CGPacket.CGTraderQuotationReqPacket instance, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new M2Share.Packet.CGPacket.CGTraderQuotationReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }

            source.SkipField();
        }

        if (instance == null)
        {
            instance = new M2Share.Packet.CGPacket.CGTraderQuotationReqPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }

    /// <summary>
    /// Field numbers are: 1 ErrorCode, written only when not SUCCESS; 2 ExpiredTime, written every
    /// time; 3 RemainTrade and 4 TradeRateId, each written only when nonzero. For example,
    /// ErrorCode SUCCESS, RemainTrade 0 and TradeRateId 5 emit only fields 2 and 4, and the reader
    /// leaves ErrorCode and RemainTrade at whatever the instance already holds.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket), instance.GetType());
        }

        SytaVia.ContentsErrorCode val;
        if ((val = instance.ErrorCode) != SytaVia.ContentsErrorCode.SUCCESS)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) val, dest);
        }

        // ExpiredTime has no default check, so it appears in every message. The String wire type
        // matches the length-delimited form that BclHelpers.WriteDateTime writes and ReadDateTime
        // in the matching Read consumes.
        System.DateTime ExpiredTime = instance.ExpiredTime;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.BclHelpers.WriteDateTime(ExpiredTime, dest);

        int val0;
        if ((val0 = instance.RemainTrade) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(val0, dest);
        }

        int val1;
        if ((val1 = instance.TradeRateId) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(val1, dest);
        }
    }

    /// <summary>
    /// Field numbers 1 to 4 mirror the Write above. Any field the sender omitted because it held
    /// its default keeps the value of the instance being filled.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket Read(M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    // Casting the read int to ContentsErrorCode does not check that the number is
                    // a defined member, so an unknown code is stored as its raw value.
                    instance.ErrorCode = (SytaVia.ContentsErrorCode) source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.ExpiredTime = ProtoBuf.BclHelpers.ReadDateTime(source);
                    continue;
                case 3:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.RemainTrade = source.ReadInt32();
                    continue;
                case 4:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.TradeRateId = source.ReadInt32();
                    continue;
                default:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    source.SkipField();
                    continue;
            }
        }

        if (instance == null)
        {
            instance = new M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }

    /// <summary>
    /// Amount goes to field 1 only when nonzero, and ItemCategory to field 2 only when it is not
    /// EQUIPMENT. When field 2 is absent, Read leaves ItemCategory at the value the instance
    /// already holds.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGSellProductReqPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.CGSellProductReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGSellProductReqPacket), instance.GetType());
        }

        int val0;
        if ((val0 = instance.Amount) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(val0, dest);
        }

        SytaVia.ItemCategory val1;
        if ((val1 = instance.ItemCategory) != SytaVia.ItemCategory.EQUIPMENT)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) val1, dest);
        }
    }

    /// <summary>
    /// Field 1 fills Amount and field 2 fills ItemCategory. The order of the fields in the stream
    /// does not matter, because each header is dispatched on its own.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGSellProductReqPacket Read(M2Share.Packet.CGPacket.CGSellProductReqPacket instance, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.CGSellProductReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.Amount = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.CGSellProductReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.ItemCategory = (SytaVia.ItemCategory) source.ReadInt32();
                    continue;
                default:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.CGSellProductReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    source.SkipField();
                    continue;
            }
        }

        if (instance == null)
        {
            instance = new M2Share.Packet.CGPacket.CGSellProductReqPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }

    /// <summary>
    /// Field numbers are: 1 AdditionalBonusDataList, 2 ErrorCode, 3 ExpiredTime and 4 RemainTrade.
    /// Each list element is written as its own field-1 entry, so a null list and an empty list both
    /// produce no field 1. Only ExpiredTime is written unconditionally.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCSellProductAnsPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.GCSellProductAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCSellProductAnsPacket), instance.GetType());
        }

        List<SytaVia.AdditionalBonusData> list;
        if ((list = instance.AdditionalBonusDataList) != null)
        {
            using (List<SytaVia.AdditionalBonusData>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    SytaVia.AdditionalBonusData current = enumerator.Current;
                    // The header is repeated once per element. Three bonus entries therefore
                    // produce three separate field-1 records, which the reader's do-while loop
                    // collects back into one list.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    // The token brackets the nested Write so that the writer can give this element
                    // its own length-delimited frame. EndSubItem must follow before the next
                    // element's header is written.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    CGPacketSerializer.Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        SytaVia.ContentsErrorCode val;
        if ((val = instance.ErrorCode) != SytaVia.ContentsErrorCode.SUCCESS)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) val, dest);
        }

        System.DateTime ExpiredTime = instance.ExpiredTime;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
        ProtoBuf.BclHelpers.WriteDateTime(ExpiredTime, dest);

        int val0;
        if ((val0 = instance.RemainTrade) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(val0, dest);
        }
    }

    /// <summary>
    /// Field numbers 1 to 4 mirror the Write above. Field 1 is the only repeated field in this
    /// file, and its entries are appended to a list rather than assigned.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCSellProductAnsPacket Read(M2Share.Packet.CGPacket.GCSellProductAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCSellProductAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    // An existing list on the instance is appended to in place. A new list is made
                    // only when the property is null, so reading into a prefilled packet adds to
                    // its entries instead of replacing them.
                    List<SytaVia.AdditionalBonusData> existingList = instance.AdditionalBonusDataList;
                    List<SytaVia.AdditionalBonusData> additionalBonusDataList = existingList ?? new List<SytaVia.AdditionalBonusData>();
                    // field0 records the current field number, so that TryReadFieldHeader below
                    // consumes the next header only when it is the same field. If the next field
                    // differs, the loop ends with that header still unread for the outer switch.
                    int field0 = source.FieldNumber;
                    do
                    {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // item starts as null, so each pass has the nested Read build a fresh
                        // element. Whatever that Read returns is added, including null.
                        SytaVia.AdditionalBonusData item = null;
                        item = CGPacketSerializer.Read(item, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        additionalBonusDataList.Add(item);
                    }
                    while (source.TryReadFieldHeader(field0));

                    // The property is set only when a new list was created. An existing list was
                    // already filled in place and needs no reassignment.
                    if (!object.ReferenceEquals(existingList, additionalBonusDataList))
                    {
                        instance.AdditionalBonusDataList = additionalBonusDataList;
                    }
                    continue;
                case 2:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCSellProductAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.ErrorCode = (SytaVia.ContentsErrorCode) source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCSellProductAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.ExpiredTime = ProtoBuf.BclHelpers.ReadDateTime(source);
                    continue;
                case 4:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCSellProductAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.RemainTrade = source.ReadInt32();
                    continue;
                default:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCSellProductAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    source.SkipField();
                    continue;
            }
        }

        if (instance == null)
        {
            instance = new M2Share.Packet.CGPacket.GCSellProductAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }

    /// <summary>
    /// CGEnterTownPacket has no fields. After the exact-type check nothing is written, so the
    /// message body is empty.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGEnterTownPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.CGEnterTownPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGEnterTownPacket), instance.GetType());
        }
    }

    /// <summary>
    /// Every header is skipped. The method only ensures that a packet object exists, whether or not
    /// the stream held any fields.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGEnterTownPacket Read(M2Share.Packet.CGPacket.CGEnterTownPacket instance, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new M2Share.Packet.CGPacket.CGEnterTownPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }

            source.SkipField();
        }

        if (instance == null)
        {
            instance = new M2Share.Packet.CGPacket.CGEnterTownPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }

    /// <summary>
    /// Category goes to field 1 unless it is NONE, and Value1 and Value2 go to fields 2 and 3 only
    /// when nonzero. For example, Category NONE, Value1 3 and Value2 0 produce a single field 2
    /// holding 3.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGMakeProductReqPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.CGMakeProductReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGMakeProductReqPacket), instance.GetType());
        }

        SytaVia.BuildingCategory val;
        if ((val = instance.Category) != SytaVia.BuildingCategory.NONE)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) val, dest);
        }

        int val0;
        if ((val0 = instance.Value1) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(val0, dest);
        }

        int val1;
        if ((val1 = instance.Value2) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(val1, dest);
        }
    }

    /// <summary>
    /// Field 1 is cast to BuildingCategory without checking that the value is defined. Fields 2 and
    /// 3 go to Value1 and Value2, matching the numbering of the Write above.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGMakeProductReqPacket Read(M2Share.Packet.CGPacket.CGMakeProductReqPacket instance, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.CGMakeProductReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.Category = (SytaVia.BuildingCategory) source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.CGMakeProductReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.Value1 = source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.CGMakeProductReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.Value2 = source.ReadInt32();
                    continue;
                default:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.CGMakeProductReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    source.SkipField();
                    continue;
            }
        }

        if (instance == null)
        {
            instance = new M2Share.Packet.CGPacket.CGMakeProductReqPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }

    /// <summary>
    /// Numbering differs from the request: ErrorCode takes field 2, which moves Value1 and Value2
    /// to fields 3 and 4. The request and answer layouts therefore cannot be exchanged. Category is
    /// skipped when NONE, ErrorCode when SUCCESS, and the values when zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCMakeProductAnsPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.GCMakeProductAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCMakeProductAnsPacket), instance.GetType());
        }

        SytaVia.BuildingCategory val;
        if ((val = instance.Category) != SytaVia.BuildingCategory.NONE)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) val, dest);
        }

        SytaVia.ContentsErrorCode val0;
        if ((val0 = instance.ErrorCode) != SytaVia.ContentsErrorCode.SUCCESS)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int) val0, dest);
        }

        int val1;
        if ((val1 = instance.Value1) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(val1, dest);
        }

        int val2;
        if ((val2 = instance.Value2) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(val2, dest);
        }
    }

    /// <summary>
    /// The cases follow the answer's own numbering: 1 Category, 2 ErrorCode, 3 Value1 and 4 Value2.
    /// Omitted fields leave the instance's current values untouched.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCMakeProductAnsPacket Read(M2Share.Packet.CGPacket.GCMakeProductAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCMakeProductAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.Category = (SytaVia.BuildingCategory) source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCMakeProductAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.ErrorCode = (SytaVia.ContentsErrorCode) source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCMakeProductAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.Value1 = source.ReadInt32();
                    continue;
                case 4:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCMakeProductAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    instance.Value2 = source.ReadInt32();
                    continue;
                default:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCMakeProductAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    source.SkipField();
                    continue;
            }
        }

        if (instance == null)
        {
            instance = new M2Share.Packet.CGPacket.GCMakeProductAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }

    /// <summary>
    /// CGDailyUpdateReqPacket has no fields. After the exact-type check nothing is written, so the
    /// message body is empty.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGDailyUpdateReqPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.CGDailyUpdateReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGDailyUpdateReqPacket), instance.GetType());
        }
    }

    /// <summary>
    /// Every field present in the stream is skipped. The method returns the passed or newly created
    /// instance without changing its content.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGDailyUpdateReqPacket Read(M2Share.Packet.CGPacket.CGDailyUpdateReqPacket instance, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new M2Share.Packet.CGPacket.CGDailyUpdateReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }

            source.SkipField();
        }

        if (instance == null)
        {
            instance = new M2Share.Packet.CGPacket.CGDailyUpdateReqPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }

    /// <summary>
    /// Three optional nested messages are written, each only when non-null and each inside its own
    /// sub-item frame. Fields 1 and 3 both hold LoginBonusWeekData, so the field number alone tells
    /// AdditionalLoginBonusWeekData apart from LoginBonusWeekData; swapping the numbers in either
    /// Write or Read would swap the two properties.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCDailyUpdateAnsPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.GCDailyUpdateAnsPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCDailyUpdateAnsPacket), instance.GetType());
        }

        SytaVia.LoginBonusWeekData AdditionalLoginBonusWeekData;
        if ((AdditionalLoginBonusWeekData = instance.AdditionalLoginBonusWeekData) != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(AdditionalLoginBonusWeekData, dest);
            CGPacketSerializer.Write(AdditionalLoginBonusWeekData, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }

        SytaVia.LoginBonusData LoginBonusData;
        if ((LoginBonusData = instance.LoginBonusData) != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(LoginBonusData, dest);
            CGPacketSerializer.Write(LoginBonusData, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }

        SytaVia.LoginBonusWeekData LoginBonusWeekData;
        if ((LoginBonusWeekData = instance.LoginBonusWeekData) != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(LoginBonusWeekData, dest);
            CGPacketSerializer.Write(LoginBonusWeekData, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
    }

    /// <summary>
    /// Each case passes the property's current value to the nested Read so that it can be merged
    /// into. Each case also takes its own sub-item token, which must be ended before the loop reads
    /// the next header.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCDailyUpdateAnsPacket Read(M2Share.Packet.CGPacket.GCDailyUpdateAnsPacket instance, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCDailyUpdateAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    SytaVia.LoginBonusWeekData __AdditionalLoginBonusWeekData = instance.AdditionalLoginBonusWeekData;
                    ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(source);
                    __AdditionalLoginBonusWeekData = CGPacketSerializer.Read(__AdditionalLoginBonusWeekData, source);
                    ProtoBuf.ProtoReader.EndSubItem(token1, source);
                    // A null result from the nested read leaves the existing
                    // AdditionalLoginBonusWeekData in place rather than clearing it.
                    if (__AdditionalLoginBonusWeekData != null)
                    {
                        instance.AdditionalLoginBonusWeekData = __AdditionalLoginBonusWeekData;
                    }
                    continue;
                case 2:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCDailyUpdateAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    SytaVia.LoginBonusData __LoginBonusData = instance.LoginBonusData;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // LoginBonusData is read from field 2 with its own overload, separate from the
                    // LoginBonusWeekData overload used by fields 1 and 3.
                    __LoginBonusData = CGPacketSerializer.Read(__LoginBonusData, source);
                    ProtoBuf.ProtoReader.EndSubItem(token2, source);
                    if (__LoginBonusData != null)
                    {
                        instance.LoginBonusData = __LoginBonusData;
                    }
                    continue;
                case 3:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCDailyUpdateAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    SytaVia.LoginBonusWeekData __LoginBonusWeekData = instance.LoginBonusWeekData;
                    ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(source);
                    __LoginBonusWeekData = CGPacketSerializer.Read(__LoginBonusWeekData, source);
                    ProtoBuf.ProtoReader.EndSubItem(token3, source);
                    // The same null guard as in fields 1 and 2 keeps a previously held
                    // LoginBonusWeekData when the nested read yields null.
                    if (__LoginBonusWeekData != null)
                    {
                        instance.LoginBonusWeekData = __LoginBonusWeekData;
                    }
                    continue;
                default:
                    if (instance == null)
                    {
                        instance = new M2Share.Packet.CGPacket.GCDailyUpdateAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }

                    source.SkipField();
                    continue;
            }
        }

        if (instance == null)
        {
            instance = new M2Share.Packet.CGPacket.GCDailyUpdateAnsPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }

    /// <summary>
    /// CGMidnightDailyUpdateReqPacket has no fields. After the exact-type check nothing is written,
    /// so the message body is empty.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGMidnightDailyUpdateReqPacket instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(M2Share.Packet.CGPacket.CGMidnightDailyUpdateReqPacket))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGMidnightDailyUpdateReqPacket), instance.GetType());
        }
    }

    /// <summary>
    /// All incoming fields are skipped. The method only guarantees a non-null packet, creating one
    /// even when the stream is empty.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGMidnightDailyUpdateReqPacket Read(M2Share.Packet.CGPacket.CGMidnightDailyUpdateReqPacket instance, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new M2Share.Packet.CGPacket.CGMidnightDailyUpdateReqPacket();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }

            source.SkipField();
        }

        if (instance == null)
        {
            instance = new M2Share.Packet.CGPacket.CGMidnightDailyUpdateReqPacket();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }

        return instance;
    }
}
