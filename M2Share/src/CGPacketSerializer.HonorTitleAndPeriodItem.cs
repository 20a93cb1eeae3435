/*
 * Serializes and deserializes honor-title, period-item and shop-exchange request and response
 * packets in the protocol buffers wire format, using protobuf-net's ProtoWriter and ProtoReader.
 * Each Write overload first rejects any subtype of its packet type. It then writes fields by
 * number, leaving out scalars equal to 0, None or SUCCESS. Each Read overload loops over field
 * headers until none are left, creating the packet lazily and registering it with NoteObject
 * before storing a field, and it skips field numbers it does not know. Repeated numeric fields are
 * written with one header per value but can be read in either that form or packed form, and are
 * appended to any collection the packet already holds. Overloads are chosen by the static type of
 * the first argument, so HonorTitleData list elements go through their own Write and Read
 * overloads.
 */
using SytaVia;
using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// This request has no fields, so after the type check nothing is written and the message body
    /// is empty on the wire.
    /// </summary>
    private static void Write(CGCheckHonorTitleExpireReqPacket a, ProtoWriter b)
    {
        // Compares the exact runtime type, so a derived class is refused through
        // ThrowUnexpectedSubtype rather than sent with only the base fields. The same guard opens
        // every Write overload here.
        if (a.GetType() != typeof(CGCheckHonorTitleExpireReqPacket))
        {
            ThrowUnexpectedSubtype(typeof(CGCheckHonorTitleExpireReqPacket), a.GetType());
        }
    }
    /// <summary>
    /// Returns the packet passed in, or a new one when a is null. This packet has no fields, so
    /// every field found is skipped and only creating the object matters.
    /// </summary>
    private static CGCheckHonorTitleExpireReqPacket Read(CGCheckHonorTitleExpireReqPacket a, ProtoReader b)
    {
        // ReadFieldHeader returns 0 at the end of the current message, which ends the loop, so an
        // empty body never enters it.
        while (b.ReadFieldHeader() > 0)
        {
            // The instance is made and registered with NoteObject before the field is consumed, so
            // the reader can track the object being built. This same lazy step comes before every
            // field in every Read here.
            if (a == null)
            {
                CGCheckHonorTitleExpireReqPacket instance = new CGCheckHonorTitleExpireReqPacket();
                ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            // Unknown field numbers are skipped rather than rejected, so a message carrying extra
            // fields can still be read.
            b.SkipField();
        }
        // Covers an empty body: the loop never ran, and without this step null would be returned
        // instead of a default packet.
        if (a == null)
        {
            CGCheckHonorTitleExpireReqPacket instance = new CGCheckHonorTitleExpireReqPacket();
            ProtoReader.NoteObject(instance, b);
            a = instance;
        }
        return a;
    }
    /// <summary>
    /// Same shape as the honor-title expiry request: no fields, only the subtype check.
    /// </summary>
    private static void Write(CGCheckPeriodItemReqPacket a, ProtoWriter b)
    {
        if (a.GetType() != typeof(CGCheckPeriodItemReqPacket))
        {
            ThrowUnexpectedSubtype(typeof(CGCheckPeriodItemReqPacket), a.GetType());
        }
    }
    /// <summary>
    /// A field-less reader like the one above: incoming fields are skipped, and a packet is
    /// returned in every case, new if a was null.
    /// </summary>
    private static CGCheckPeriodItemReqPacket Read(CGCheckPeriodItemReqPacket a, ProtoReader b)
    {
        while (b.ReadFieldHeader() > 0)
        {
            if (a == null)
            {
                CGCheckPeriodItemReqPacket instance = new CGCheckPeriodItemReqPacket();
                ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            b.SkipField();
        }
        if (a == null)
        {
            CGCheckPeriodItemReqPacket instance = new CGCheckPeriodItemReqPacket();
            ProtoReader.NoteObject(instance, b);
            a = instance;
        }
        return a;
    }
    /// <summary>
    /// Writes up to four varint fields numbered 1 to 4, omitting any that is 0 or ShopType.None.
    /// For example, Id 0, SelPos 2, Step 0 and Type None produce only field 2.
    /// </summary>
    private static void Write(CGExchangeShopBonusPointReqPacket a, ProtoWriter b)
    {
        if (a.GetType() != typeof(CGExchangeShopBonusPointReqPacket))
        {
            ThrowUnexpectedSubtype(typeof(CGExchangeShopBonusPointReqPacket), a.GetType());
        }
        // Each int goes out as a varint through WriteInt32. A negative value counts as non-zero
        // and is written, and in this encoding it takes ten bytes.
        int id = a.Id;
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32(id, b);
        }
        int selPos = a.SelPos;
        if (selPos != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt32(selPos, b);
        }
        int step = a.Step;
        if (step != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
            ProtoWriter.WriteInt32(step, b);
        }
        // The enum is written as its underlying int value; None is treated as the default and left
        // out.
        ShopType type = a.Type;
        if (type != ShopType.None)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)type, b);
        }
    }
    /// <summary>
    /// Another field-less request; only the exact-type check runs.
    /// </summary>
    private static void Write(CGHonorTitleListReqPacket a, ProtoWriter b)
    {
        if (a.GetType() != typeof(CGHonorTitleListReqPacket))
        {
            ThrowUnexpectedSubtype(typeof(CGHonorTitleListReqPacket), a.GetType());
        }
    }
    /// <summary>
    /// Reads an empty request, skipping any field it receives and always returning a packet.
    /// </summary>
    private static CGHonorTitleListReqPacket Read(CGHonorTitleListReqPacket a, ProtoReader b)
    {
        while (b.ReadFieldHeader() > 0)
        {
            if (a == null)
            {
                CGHonorTitleListReqPacket instance = new CGHonorTitleListReqPacket();
                ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            b.SkipField();
        }
        if (a == null)
        {
            CGHonorTitleListReqPacket instance = new CGHonorTitleListReqPacket();
            ProtoReader.NoteObject(instance, b);
            a = instance;
        }
        return a;
    }
    /// <summary>
    /// Writes the selected title's item table id as field 1, omitted when it is 0.
    /// </summary>
    private static void Write(CGSelectHonorTitleReqPacket a, ProtoWriter b)
    {
        if (a.GetType() != typeof(CGSelectHonorTitleReqPacket))
        {
            ThrowUnexpectedSubtype(typeof(CGSelectHonorTitleReqPacket), a.GetType());
        }
        int itemTableId = a.ItemTableId;
        if (itemTableId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32(itemTableId, b);
        }
    }
    /// <summary>
    /// Reads field 1 into ItemTableId; when it is absent, the property keeps whatever the new or
    /// passed-in packet held. If field 1 appears twice, the later value wins because each read
    /// overwrites the property.
    /// </summary>
    private static CGSelectHonorTitleReqPacket Read(CGSelectHonorTitleReqPacket a, ProtoReader b)
    {
        while (b.ReadFieldHeader() > 0)
        {
            int fieldNumber = b.FieldNumber;
            // Any field number other than 1 goes to the skip branch.
            if (fieldNumber != 1)
            {
                if (a == null)
                {
                    CGSelectHonorTitleReqPacket instance = new CGSelectHonorTitleReqPacket();
                    ProtoReader.NoteObject(instance, b);
                    a = instance;
                }
                b.SkipField();
            }
            else
            {
                if (a == null)
                {
                    CGSelectHonorTitleReqPacket instance = new CGSelectHonorTitleReqPacket();
                    ProtoReader.NoteObject(instance, b);
                    a = instance;
                }
                int itemTableId = b.ReadInt32();
                a.ItemTableId = itemTableId;
            }
        }
        if (a == null)
        {
            CGSelectHonorTitleReqPacket instance = new CGSelectHonorTitleReqPacket();
            ProtoReader.NoteObject(instance, b);
            a = instance;
        }
        return a;
    }
    /// <summary>
    /// Writes the error code as field 1 unless it is SUCCESS, then each expired id as its own field
    /// 2 entry. A null list and an empty list both write nothing, so the reader cannot tell them
    /// apart.
    /// </summary>
    private static void Write(GCCheckHonorTitleExpireAnsPacket a, ProtoWriter b)
    {
        if (a.GetType() != typeof(GCCheckHonorTitleExpireAnsPacket))
        {
            ThrowUnexpectedSubtype(typeof(GCCheckHonorTitleExpireAnsPacket), a.GetType());
        }
        ContentsErrorCode errorCode = a.ErrorCode;
        // SUCCESS is the omitted default. On read, an absent field 1 leaves ErrorCode at the
        // packet's own initial value.
        if (errorCode != ContentsErrorCode.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)errorCode, b);
        }
        // The list is walked with its struct enumerator inside try/finally, which is what a
        // foreach over a List<int> amounts to.
        List<int> expireItemList = a.ExpireItemList;
        if (expireItemList != null)
        {
            List<int>.Enumerator enumerator = expireItemList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    int current = enumerator.Current;
                    // Values are not packed; each element carries its own header. For example, [4,
                    // 9] becomes header 2, 4, header 2, 9.
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
                    ProtoWriter.WriteInt32(current, b);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
    }
    /// <summary>
    /// Reads field 1 as the error code and field 2 as expired ids, appending the ids to the
    /// packet's existing list when one is set.
    /// </summary>
    private static GCCheckHonorTitleExpireAnsPacket Read(GCCheckHonorTitleExpireAnsPacket a, ProtoReader b)
    {
        while (b.ReadFieldHeader() > 0)
        {
            switch (b.FieldNumber)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            GCCheckHonorTitleExpireAnsPacket instance = new GCCheckHonorTitleExpireAnsPacket();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        // The int is cast to ContentsErrorCode as is, so a number with no named
                        // member is still stored.
                        ContentsErrorCode errorCode = (ContentsErrorCode)b.ReadInt32();
                        a.ErrorCode = errorCode;
                        continue;
                    }
                case 2:
                    {
                        if (a == null)
                        {
                            GCCheckHonorTitleExpireAnsPacket instance = new GCCheckHonorTitleExpireAnsPacket();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        // l keeps the list the packet held before this field, so the code can
                        // later tell a reused list from a new one.
                        List<int> expireItemList = a.ExpireItemList;
                        var l = expireItemList;
                        if (expireItemList == null)
                        {
                            expireItemList = new List<int>();
                        }
                        // A wire type other than length-delimited means one value per header. The
                        // do/while reads the first value, then uses TryReadFieldHeader to take
                        // further headers only while they repeat the same field number. So a run
                        // of 2:4, 2:9, 1:... gathers 4 and 9 and leaves field 1 for the outer
                        // loop.
                        if (b.WireType != WireType.String)
                        {
                            int fieldNumber = b.FieldNumber;
                            do
                            {
                                expireItemList.Add(b.ReadInt32());
                            }
                            while (b.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            // A length-delimited field 2 is the packed form: all the varints sit
                            // in one sub-item. They are read until HasSubValue reports the
                            // sub-item exhausted, and EndSubItem closes it before the next header.
                            var tok = ProtoReader.StartSubItem(b);
                            while (ProtoReader.HasSubValue(WireType.Variant, b))
                            {
                                expireItemList.Add(b.ReadInt32());
                            }
                            ProtoReader.EndSubItem(tok, b);
                        }
                        // Only a list created here is assigned back. If ExpireItemList was null
                        // and the wire held 5 and 7, a new list [5, 7] is set. If it already held
                        // [1], the values were appended in place to give [1, 5, 7], and no
                        // assignment is needed.
                        l = (object)l != (object)expireItemList ? expireItemList : null;
                        if (l != null)
                        {
                            a.ExpireItemList = l;
                        }
                        continue;
                    }
            }
            // Reached only for field numbers without a case, since both cases continue the loop.
            if (a == null)
            {
                GCCheckHonorTitleExpireAnsPacket instance = new GCCheckHonorTitleExpireAnsPacket();
                ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            b.SkipField();
        }
        if (a == null)
        {
            GCCheckHonorTitleExpireAnsPacket instance = new GCCheckHonorTitleExpireAnsPacket();
            ProtoReader.NoteObject(instance, b);
            a = instance;
        }
        return a;
    }
    /// <summary>
    /// Only the error code is sent, as field 1 and only when it is not SUCCESS, so a successful
    /// answer is an empty message.
    /// </summary>
    private static void Write(GCCheckPeriodItemAnsPacket a, ProtoWriter b)
    {
        if (a.GetType() != typeof(GCCheckPeriodItemAnsPacket))
        {
            ThrowUnexpectedSubtype(typeof(GCCheckPeriodItemAnsPacket), a.GetType());
        }
        ContentsErrorCode errorCode = a.ErrorCode;
        if (errorCode != ContentsErrorCode.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)errorCode, b);
        }
    }
    /// <summary>
    /// Reads field 1 as ErrorCode and skips the rest. An empty body gives a packet whose ErrorCode
    /// is its initial value.
    /// </summary>
    private static GCCheckPeriodItemAnsPacket Read(GCCheckPeriodItemAnsPacket a, ProtoReader b)
    {
        while (b.ReadFieldHeader() > 0)
        {
            int fieldNumber = b.FieldNumber;
            if (fieldNumber != 1)
            {
                if (a == null)
                {
                    GCCheckPeriodItemAnsPacket instance = new GCCheckPeriodItemAnsPacket();
                    ProtoReader.NoteObject(instance, b);
                    a = instance;
                }
                b.SkipField();
            }
            else
            {
                if (a == null)
                {
                    GCCheckPeriodItemAnsPacket instance = new GCCheckPeriodItemAnsPacket();
                    ProtoReader.NoteObject(instance, b);
                    a = instance;
                }
                ContentsErrorCode errorCode = (ContentsErrorCode)b.ReadInt32();
                a.ErrorCode = errorCode;
            }
        }
        if (a == null)
        {
            GCCheckPeriodItemAnsPacket instance = new GCCheckPeriodItemAnsPacket();
            ProtoReader.NoteObject(instance, b);
            a = instance;
        }
        return a;
    }
    /// <summary>
    /// Writes each item table id in the array as a separate field 1 entry; a null or empty array
    /// sends nothing.
    /// </summary>
    private static void Write(GCExpireHonorTitleNotifyPacket a, ProtoWriter b)
    {
        if (a.GetType() != typeof(GCExpireHonorTitleNotifyPacket))
        {
            ThrowUnexpectedSubtype(typeof(GCExpireHonorTitleNotifyPacket), a.GetType());
        }
        int[] itemTableId = a.ItemTableId;
        if (itemTableId != null)
        {
            foreach (int num in itemTableId)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                ProtoWriter.WriteInt32(num, b);
            }
        }
    }
    /// <summary>
    /// Reads field 1 values into an int array, growing it by copying because an array cannot be
    /// appended to in place.
    /// </summary>
    private static GCExpireHonorTitleNotifyPacket Read(GCExpireHonorTitleNotifyPacket a, ProtoReader b)
    {
        while (b.ReadFieldHeader() > 0)
        {
            int fieldNumber = b.FieldNumber;
            if (fieldNumber != 1)
            {
                if (a == null)
                {
                    GCExpireHonorTitleNotifyPacket instance = new GCExpireHonorTitleNotifyPacket();
                    ProtoReader.NoteObject(instance, b);
                    a = instance;
                }
                b.SkipField();
            }
            else
            {
                if (a == null)
                {
                    GCExpireHonorTitleNotifyPacket instance = new GCExpireHonorTitleNotifyPacket();
                    ProtoReader.NoteObject(instance, b);
                    a = instance;
                }
                // The current array is captured so new values land after any already present,
                // including those from an earlier run of field 1 in the same message.
                int[] itemTableId = a.ItemTableId;

                int[] values;
                // This run's values are gathered in a list first, because their count is unknown
                // until the run or packed block ends.
                List<int> list = new List<int>();
                int num3;
                // Same two encodings as for the expired-item list: repeated headers of field 1, or
                // one packed length-delimited block.
                if (b.WireType != WireType.String)
                {
                    num3 = b.FieldNumber;
                    do
                    {
                        list.Add(b.ReadInt32());
                    }
                    while (b.TryReadFieldHeader(num3));
                }
                else
                {
                    var tok = ProtoReader.StartSubItem(b);
                    while (ProtoReader.HasSubValue(WireType.Variant, b))
                    {
                        list.Add(b.ReadInt32());
                    }
                    ProtoReader.EndSubItem(tok, b);
                }
                // num is the length of the existing array, or 0 when it is null. num3 is then
                // reused as the copy offset.
                int[] itemTableId0 = itemTableId;
                int num;
                if (itemTableId == null)
                {
                    num = 0;
                }
                else
                {
                    num = itemTableId0.Length;
                }
                num3 = num;
                // Builds an array sized for the old plus the new values. With ItemTableId [3] and
                // incoming 4 and 9, values has length 3 and becomes [3, 4, 9]; with a null array
                // it is just [4, 9].
                values = new int[num + list.Count];
                if (num3 != 0)
                {
                    // Old entries are copied only when there are some; num3 is non-zero only when
                    // the array is non-null.
                    itemTableId.CopyTo(values, 0);
                }
                // New entries go directly after the old ones, starting at index num3.
                list.CopyTo(values, num3);
                if (values != null)
                {
                    a.ItemTableId = (values);
                }
            }
        }
        if (a == null)
        {
            GCExpireHonorTitleNotifyPacket instance = new GCExpireHonorTitleNotifyPacket();
            ProtoReader.NoteObject(instance, b);
            a = instance;
        }
        return a;
    }
    /// <summary>
    /// Writes each expired item as its own field 1 header with a 64-bit varint; a null or empty
    /// list writes nothing.
    /// </summary>
    private static void Write(GCExpireItemListNotifyPacket a, ProtoWriter b)
    {
        if (a.GetType() != typeof(GCExpireItemListNotifyPacket))
        {
            ThrowUnexpectedSubtype(typeof(GCExpireItemListNotifyPacket), a.GetType());
        }
        List<long> expireItemList = a.ExpireItemList;
        if (expireItemList != null)
        {
            List<long>.Enumerator enumerator = expireItemList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    long current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                    ProtoWriter.WriteInt64(current, b);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
    }
    /// <summary>
    /// Uses the same merging scheme as the int expiry list above, but for 64-bit values in field 1:
    /// existing list entries are kept and new ones appended.
    /// </summary>
    private static GCExpireItemListNotifyPacket Read(GCExpireItemListNotifyPacket a, ProtoReader b)
    {
        while (b.ReadFieldHeader() > 0)
        {
            switch (b.FieldNumber)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            GCExpireItemListNotifyPacket instance = new GCExpireItemListNotifyPacket();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        List<long> expireItemList = a.ExpireItemList;
                        var l = expireItemList;
                        if (expireItemList == null)
                        {
                            expireItemList = new List<long>();
                        }
                        if (b.WireType != WireType.String)
                        {
                            int fieldNumber = b.FieldNumber;
                            do
                            {
                                // ReadInt64 matches the 64-bit values that Write sends with
                                // WriteInt64.
                                expireItemList.Add(b.ReadInt64());
                            }
                            while (b.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            var tok = ProtoReader.StartSubItem(b);
                            while (ProtoReader.HasSubValue(WireType.Variant, b))
                            {
                                expireItemList.Add(b.ReadInt64());
                            }
                            ProtoReader.EndSubItem(tok, b);
                        }
                        // As above, only a freshly created list needs to be stored back on the
                        // packet.
                        l = (object)l != (object)expireItemList ? expireItemList : null;
                        if (l != null)
                        {
                            a.ExpireItemList = l;
                        }
                        continue;
                    }
            }
            if (a == null)
            {
                GCExpireItemListNotifyPacket instance = new GCExpireItemListNotifyPacket();
                ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            b.SkipField();
        }
        if (a == null)
        {
            GCExpireItemListNotifyPacket instance = new GCExpireItemListNotifyPacket();
            ProtoReader.NoteObject(instance, b);
            a = instance;
        }
        return a;
    }
    /// <summary>
    /// Writes the error code as field 1 unless it is SUCCESS, then each HonorTitleData as a
    /// length-delimited field 2 whose body comes from the HonorTitleData Write overload.
    /// </summary>
    private static void Write(GCHonorTitleListAnsPacket a, ProtoWriter b)
    {
        if (a.GetType() != typeof(GCHonorTitleListAnsPacket))
        {
            ThrowUnexpectedSubtype(typeof(GCHonorTitleListAnsPacket), a.GetType());
        }
        ContentsErrorCode errorCode = a.ErrorCode;
        if (errorCode != ContentsErrorCode.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)errorCode, b);
        }
        List<HonorTitleData> honorList = a.HonorList;
        if (honorList != null)
        {
            List<HonorTitleData>.Enumerator enumerator = honorList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    HonorTitleData current = enumerator.Current;
                    // StartSubItem and EndSubItem bracket the nested message so its length prefix
                    // covers exactly what the inner Write emits. The two calls must stay paired
                    // around it.
                    ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                    var tok = ProtoWriter.StartSubItem(current, b);
                    Write(current, b);
                    ProtoWriter.EndSubItem(tok, b);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
    }
    /// <summary>
    /// Reads field 1 as the error code and field 2 as nested HonorTitleData messages, appending the
    /// messages to any list already on the packet.
    /// </summary>
    private static GCHonorTitleListAnsPacket Read(GCHonorTitleListAnsPacket a, ProtoReader b)
    {
        while (b.ReadFieldHeader() > 0)
        {
            switch (b.FieldNumber)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            GCHonorTitleListAnsPacket instance = new GCHonorTitleListAnsPacket();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        ContentsErrorCode errorCode = (ContentsErrorCode)b.ReadInt32();
                        a.ErrorCode = errorCode;
                        continue;
                    }
                case 2:
                    {
                        if (a == null)
                        {
                            GCHonorTitleListAnsPacket instance = new GCHonorTitleListAnsPacket();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        List<HonorTitleData> honorList = a.HonorList;
                        var l = honorList;
                        if (honorList == null)
                        {
                            honorList = new List<HonorTitleData>();
                        }
                        // Unlike the numeric lists, there is no packed branch. Each element is its
                        // own length-delimited sub-item, and consecutive field 2 headers are
                        // consumed by TryReadFieldHeader.
                        int fieldNumber = b.FieldNumber;
                        do
                        {
                            var tok = ProtoReader.StartSubItem(b);
                            // null is passed as the target, and the cast selects the
                            // HonorTitleData overload. The token from StartSubItem limits that
                            // read to one element.
                            HonorTitleData item = Read((HonorTitleData)null, b);
                            ProtoReader.EndSubItem(tok, b);
                            honorList.Add(item);
                        }
                        while (b.TryReadFieldHeader(fieldNumber));
                        // The list is stored back only when it was created in this call; an
                        // existing list was filled in place.
                        l = (object)l != (object)honorList ? honorList : null;
                        if (l != null)
                        {
                            a.HonorList = l;
                        }
                        continue;
                    }
            }
            if (a == null)
            {
                GCHonorTitleListAnsPacket instance = new GCHonorTitleListAnsPacket();
                ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            b.SkipField();
        }
        if (a == null)
        {
            GCHonorTitleListAnsPacket instance = new GCHonorTitleListAnsPacket();
            ProtoReader.NoteObject(instance, b);
            a = instance;
        }
        return a;
    }
    /// <summary>
    /// Always writes the expiry time as field 1, even for default(DateTime), and writes the item
    /// table id as field 2 only when it is non-zero.
    /// </summary>
    private static void Write(GCHonorTitleNotifyPacket a, ProtoWriter b)
    {
        if (a.GetType() != typeof(GCHonorTitleNotifyPacket))
        {
            ThrowUnexpectedSubtype(typeof(GCHonorTitleNotifyPacket), a.GetType());
        }
        // DateTime has no default test here, so field 1 is present in every encoded packet of this
        // type. BclHelpers writes it in protobuf-net's length-delimited DateTime form.
        DateTime expireTime = a.ExpireTime;
        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
        BclHelpers.WriteDateTime(expireTime, b);
        int itemTableId = a.ItemTableId;
        if (itemTableId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt32(itemTableId, b);
        }
    }
    /// <summary>
    /// Reads field 1 through BclHelpers as a DateTime and field 2 as the item table id; other
    /// fields are skipped.
    /// </summary>
    private static GCHonorTitleNotifyPacket Read(GCHonorTitleNotifyPacket a, ProtoReader b)
    {
        while (b.ReadFieldHeader() > 0)
        {
            switch (b.FieldNumber)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            GCHonorTitleNotifyPacket instance = new GCHonorTitleNotifyPacket();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        // ReadDateTime is the counterpart of the BclHelpers.WriteDateTime call in
                        // Write.
                        DateTime expireTime = BclHelpers.ReadDateTime(b);
                        a.ExpireTime = expireTime;
                        continue;
                    }
                case 2:
                    {
                        if (a == null)
                        {
                            GCHonorTitleNotifyPacket instance = new GCHonorTitleNotifyPacket();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        int itemTableId = b.ReadInt32();
                        a.ItemTableId = itemTableId;
                        continue;
                    }
            }
            if (a == null)
            {
                GCHonorTitleNotifyPacket instance = new GCHonorTitleNotifyPacket();
                ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            b.SkipField();
        }
        if (a == null)
        {
            GCHonorTitleNotifyPacket instance = new GCHonorTitleNotifyPacket();
            ProtoReader.NoteObject(instance, b);
            a = instance;
        }
        return a;
    }
    /// <summary>
    /// Writes the error code as field 1 unless it is SUCCESS and the chosen item table id as field
    /// 2 unless it is 0. A successful answer with id 0 is therefore an empty message.
    /// </summary>
    private static void Write(GCSelectHonorTitleAnsPacket a, ProtoWriter b)
    {
        if (a.GetType() != typeof(GCSelectHonorTitleAnsPacket))
        {
            ThrowUnexpectedSubtype(typeof(GCSelectHonorTitleAnsPacket), a.GetType());
        }
        ContentsErrorCode errorCode = a.ErrorCode;
        if (errorCode != ContentsErrorCode.SUCCESS)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)errorCode, b);
        }
        int itemTableId = a.ItemTableId;
        if (itemTableId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt32(itemTableId, b);
        }
    }
    /// <summary>
    /// Reads the error code and the item table id. A missing field keeps whatever the packet held
    /// before the read.
    /// </summary>
    private static GCSelectHonorTitleAnsPacket Read(GCSelectHonorTitleAnsPacket a, ProtoReader b)
    {
        while (b.ReadFieldHeader() > 0)
        {
            switch (b.FieldNumber)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            GCSelectHonorTitleAnsPacket instance = new GCSelectHonorTitleAnsPacket();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        ContentsErrorCode errorCode = (ContentsErrorCode)b.ReadInt32();
                        a.ErrorCode = errorCode;
                        continue;
                    }
                case 2:
                    {
                        if (a == null)
                        {
                            GCSelectHonorTitleAnsPacket instance = new GCSelectHonorTitleAnsPacket();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        // ItemTableId is set from the varint as read, so a repeated field 2
                        // overwrites the earlier value.
                        int itemTableId = b.ReadInt32();
                        a.ItemTableId = itemTableId;
                        continue;
                    }
            }
            if (a == null)
            {
                GCSelectHonorTitleAnsPacket instance = new GCSelectHonorTitleAnsPacket();
                ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            b.SkipField();
        }
        // Guarantees a non-null return for an empty body, as every Read overload here does.
        if (a == null)
        {
            GCSelectHonorTitleAnsPacket instance = new GCSelectHonorTitleAnsPacket();
            ProtoReader.NoteObject(instance, b);
            a = instance;
        }
        return a;
    }
}
