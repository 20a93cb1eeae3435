/*
 * Reads and writes the shop map-info request and answer packets with protobuf-net, as one part of
 * a TypeModel that serializes each packet type through its own static overloads. Each Read
 * overload takes field headers from a ProtoReader until the message ends. It creates the packet
 * lazily, on the first header or after the loop if the message is empty, and registers it with
 * NoteObject. The answer packet is filled one dictionary at a time, each entry arriving as a
 * length-delimited key/value sub-message decoded by this class's KeyValuePair overloads. The Write
 * overloads first reject subclasses, then emit each non-null dictionary as a repeated field with
 * one sub-item per entry. The request packets have no fields, so their Read skips everything and
 * their Write emits nothing after the type check.
 */
using M2Share.Packet;
    using SytaVia;
    using M2Share;
    using M2Share.Packet.CGPacket;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public sealed partial class CGPacketSerializer : TypeModel
    {
        /// <summary>
        /// Decodes a request packet that has no known fields: every header, whatever its number, is
        /// consumed with SkipField so the reader stays aligned for whatever encloses this message.
        /// A non-null obj is returned unchanged; a null one is replaced by a new packet, so the
        /// result is never null.
        /// </summary>
        private static CGCashMapInfoReqPacket Read(CGCashMapInfoReqPacket obj, ProtoReader source)
        {
            while (source.ReadFieldHeader() > 0)
            {
                // The null check makes creation happen once. NoteObject registers the new packet
                // with the reader before anything else is read.
                if (obj == null)
                {
                    CGCashMapInfoReqPacket packet;
                    obj = packet = new CGCashMapInfoReqPacket();
                    ProtoReader.NoteObject(packet, source);
                }
                // Unknown fields are passed over rather than rejected, so a message carrying extra
                // fields still decodes to a plain request packet.
                source.SkipField();
            }
            // Reached with obj still null only when the message held no fields, for example a
            // zero-length body: ReadFieldHeader returns 0 at once and the loop body never runs.
            if (obj == null)
            {
                CGCashMapInfoReqPacket packet1;
                obj = packet1 = new CGCashMapInfoReqPacket();
                ProtoReader.NoteObject(packet1, source);
            }
            return obj;
        }

        /// <summary>
        /// Decodes the cash-shop answer, where fields 1 to 6 each feed one dictionary property.
        /// Entries are added to whatever dictionary the packet already holds, so passing a filled
        /// obj merges into it. A key that is already present, whether from obj or from earlier in
        /// the same stream, makes Dictionary.Add throw ArgumentException, and the read stops there.
        /// </summary>
        private static GCCashMapInfoAnsPacket Read(GCCashMapInfoAnsPacket obj, ProtoReader source)
        {
            while (source.ReadFieldHeader() > 0)
            {
                // FieldNumber is the number ReadFieldHeader just returned. Each case must consume
                // its whole field, or the next ReadFieldHeader would start in the middle of a
                // value.
                switch (source.FieldNumber)
                {
                    case 1:
                    {
                        // Creation is repeated in every case so the packet exists before its first
                        // property access, whichever field arrives first.
                        if (obj == null)
                        {
                            GCCashMapInfoAnsPacket packet1;
                            obj = packet1 = new GCCashMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet1, source);
                        }
                        // The property is read once and its original reference is kept in
                        // dictionary, so that afterwards the code can tell whether a new
                        // dictionary had to be made.
                        Dictionary<int, FirstPaymentPurchase> cashItemFirstPaymentMap = obj.CashItemFirstPaymentMap;
                        Dictionary<int, FirstPaymentPurchase> dictionary = cashItemFirstPaymentMap;
                        // A null property gets a fresh dictionary. A non-null one is filled in
                        // place, which is what gives the merge behaviour.
                        if (cashItemFirstPaymentMap == null)
                        {
                            cashItemFirstPaymentMap = new Dictionary<int, FirstPaymentPurchase>();
                        }
                        // A map goes on the wire as repeated entries under one field number.
                        // Saving that number lets the do-while collect a run of consecutive
                        // entries without returning to the outer switch.
                        int fieldNumber = source.FieldNumber;
                        // A do-while is used because the outer loop has already read the header of
                        // the first entry.
                        do
                        {
                            Dictionary<int, FirstPaymentPurchase> dictionary2 = cashItemFirstPaymentMap;
                            // A default pair is passed to the pair Read overload as its starting
                            // value; the pair that overload returns, not this seed, is what gets
                            // stored.
                            KeyValuePair<int, FirstPaymentPurchase> item = new KeyValuePair<int, FirstPaymentPurchase>();
                            KeyValuePair<int, FirstPaymentPurchase> key = item;
                            // StartSubItem opens the entry's length-delimited body and limits
                            // reading to it. EndSubItem with the same token must follow, so the
                            // reader returns to this message just past the entry.
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            // Add, not the indexer, so a repeated key throws instead of
                            // overwriting the earlier value.
                            dictionary2.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // Written back only when a new dictionary was created, since an existing
                        // one was filled in place. If field 1 shows up again after other fields,
                        // this case runs again and appends to the same dictionary.
                        if (!ReferenceEquals(dictionary, cashItemFirstPaymentMap))
                        {
                            obj.CashItemFirstPaymentMap = cashItemFirstPaymentMap;
                        }
                        break;
                    }
                    // Field 2 holds the int-keyed SaleCashItemPurchase map and follows the field-1
                    // steps.
                    case 2:
                    {
                        if (obj == null)
                        {
                            GCCashMapInfoAnsPacket packet2;
                            obj = packet2 = new GCCashMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet2, source);
                        }
                        Dictionary<int, SaleCashItemPurchase> cashItemMap = obj.CashItemMap;
                        Dictionary<int, SaleCashItemPurchase> dictionary3 = cashItemMap;
                        if (cashItemMap == null)
                        {
                            cashItemMap = new Dictionary<int, SaleCashItemPurchase>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<int, SaleCashItemPurchase> dictionary4 = cashItemMap;
                            KeyValuePair<int, SaleCashItemPurchase> item = new KeyValuePair<int, SaleCashItemPurchase>();
                            KeyValuePair<int, SaleCashItemPurchase> key = item;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            dictionary4.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // Skipped when the packet already had a dictionary, which has received the
                        // entries directly.
                        if (!ReferenceEquals(dictionary3, cashItemMap))
                        {
                            obj.CashItemMap = cashItemMap;
                        }
                        break;
                    }
                    // Field 3 holds DateTime values. How each DateTime is encoded is up to the
                    // KeyValuePair<int, DateTime> Read overload.
                    case 3:
                    {
                        if (obj == null)
                        {
                            GCCashMapInfoAnsPacket packet3;
                            obj = packet3 = new GCCashMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet3, source);
                        }
                        Dictionary<int, DateTime> cashItemProvideMap = obj.CashItemProvideMap;
                        Dictionary<int, DateTime> dictionary5 = cashItemProvideMap;
                        if (cashItemProvideMap == null)
                        {
                            cashItemProvideMap = new Dictionary<int, DateTime>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<int, DateTime> dictionary6 = cashItemProvideMap;
                            KeyValuePair<int, DateTime> item = new KeyValuePair<int, DateTime>();
                            KeyValuePair<int, DateTime> key = item;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            dictionary6.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(dictionary5, cashItemProvideMap))
                        {
                            obj.CashItemProvideMap = cashItemProvideMap;
                        }
                        break;
                    }
                    // Field 4 is the first map keyed by string, read through the
                    // KeyValuePair<string, int> overload.
                    case 4:
                    {
                        if (obj == null)
                        {
                            GCCashMapInfoAnsPacket packet4;
                            obj = packet4 = new GCCashMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet4, source);
                        }
                        Dictionary<string, int> cashItemPurchaseGroupCountMap = obj.CashItemPurchaseGroupCountMap;
                        Dictionary<string, int> dictionary7 = cashItemPurchaseGroupCountMap;
                        if (cashItemPurchaseGroupCountMap == null)
                        {
                            cashItemPurchaseGroupCountMap = new Dictionary<string, int>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<string, int> dictionary8 = cashItemPurchaseGroupCountMap;
                            KeyValuePair<string, int> item = new KeyValuePair<string, int>();
                            KeyValuePair<string, int> key = item;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            dictionary8.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(dictionary7, cashItemPurchaseGroupCountMap))
                        {
                            obj.CashItemPurchaseGroupCountMap = cashItemPurchaseGroupCountMap;
                        }
                        break;
                    }
                    // Field 5 holds the int-keyed PaymentCountItem map. The same type is field 6
                    // in the coin answer.
                    case 5:
                    {
                        if (obj == null)
                        {
                            GCCashMapInfoAnsPacket packet5;
                            obj = packet5 = new GCCashMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet5, source);
                        }
                        Dictionary<int, PaymentCountItem> paymentCountMap = obj.PaymentCountMap;
                        Dictionary<int, PaymentCountItem> dictionary9 = paymentCountMap;
                        if (paymentCountMap == null)
                        {
                            paymentCountMap = new Dictionary<int, PaymentCountItem>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<int, PaymentCountItem> dictionary10 = paymentCountMap;
                            KeyValuePair<int, PaymentCountItem> item = new KeyValuePair<int, PaymentCountItem>();
                            KeyValuePair<int, PaymentCountItem> key = item;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            dictionary10.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(dictionary9, paymentCountMap))
                        {
                            obj.PaymentCountMap = paymentCountMap;
                        }
                        break;
                    }
                    // Field 6 is the last known field, a string-keyed map of PurchaseLitmitGoods.
                    case 6:
                    {
                        if (obj == null)
                        {
                            GCCashMapInfoAnsPacket packet6;
                            obj = packet6 = new GCCashMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet6, source);
                        }
                        Dictionary<string, PurchaseLitmitGoods> purchaseLimitGoodsMap = obj.PurchaseLimitGoodsMap;
                        Dictionary<string, PurchaseLitmitGoods> dictionary11 = purchaseLimitGoodsMap;
                        if (purchaseLimitGoodsMap == null)
                        {
                            purchaseLimitGoodsMap = new Dictionary<string, PurchaseLitmitGoods>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<string, PurchaseLitmitGoods> dictionary12 = purchaseLimitGoodsMap;
                            KeyValuePair<string, PurchaseLitmitGoods> item = new KeyValuePair<string, PurchaseLitmitGoods>();
                            KeyValuePair<string, PurchaseLitmitGoods> key = item;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            dictionary12.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(dictionary11, purchaseLimitGoodsMap))
                        {
                            obj.PurchaseLimitGoodsMap = purchaseLimitGoodsMap;
                        }
                        break;
                    }
                    // Numbers outside 1 to 6 are skipped. The packet is still created here, so a
                    // message made only of unknown fields yields an empty packet and not null.
                    default:
                        if (obj == null)
                        {
                            GCCashMapInfoAnsPacket packet7;
                            obj = packet7 = new GCCashMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet7, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            // Only a message with no fields at all reaches this point with obj null.
            if (obj == null)
            {
                GCCashMapInfoAnsPacket packet8;
                obj = packet8 = new GCCashMapInfoAnsPacket();
                ProtoReader.NoteObject(packet8, source);
            }
            return obj;
        }

        /// <summary>
        /// Decodes the coin-shop answer in the same way as the cash answer, but with seven
        /// dictionary fields whose numbers differ from the cash packet's. FirstPaymentPurchase
        /// entries are field 2 here and field 1 there, the SaleCashItemPurchase map is field 4 here
        /// and 2 there, and the PurchaseLitmitGoods map is 7 here and 6 there. Renumbering a case
        /// here has no effect on the cash reader. As there, a key repeated in the stream or already
        /// in a passed-in dictionary makes Add throw.
        /// </summary>
        private static GCCoinMapInfoAnsPacket Read(GCCoinMapInfoAnsPacket obj, ProtoReader source)
        {
            while (source.ReadFieldHeader() > 0)
            {
                switch (source.FieldNumber)
                {
                    // Field 1 is the int-keyed ChangeCostPurchase map, a type that does not appear
                    // in the cash answer.
                    case 1:
                    {
                        if (obj == null)
                        {
                            GCCoinMapInfoAnsPacket packet1;
                            obj = packet1 = new GCCoinMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet1, source);
                        }
                        Dictionary<int, ChangeCostPurchase> coinItemChangeCostPurchaseMap = obj.CoinItemChangeCostPurchaseMap;
                        Dictionary<int, ChangeCostPurchase> dictionary = coinItemChangeCostPurchaseMap;
                        if (coinItemChangeCostPurchaseMap == null)
                        {
                            coinItemChangeCostPurchaseMap = new Dictionary<int, ChangeCostPurchase>();
                        }
                        // As in the cash reader, this number bounds the run of entries that the
                        // do-while takes before control goes back to the switch.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<int, ChangeCostPurchase> dictionary2 = coinItemChangeCostPurchaseMap;
                            KeyValuePair<int, ChangeCostPurchase> item = new KeyValuePair<int, ChangeCostPurchase>();
                            KeyValuePair<int, ChangeCostPurchase> key = item;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            dictionary2.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(dictionary, coinItemChangeCostPurchaseMap))
                        {
                            obj.CoinItemChangeCostPurchaseMap = coinItemChangeCostPurchaseMap;
                        }
                        break;
                    }
                    // Field 2 holds the FirstPaymentPurchase map.
                    case 2:
                    {
                        if (obj == null)
                        {
                            GCCoinMapInfoAnsPacket packet2;
                            obj = packet2 = new GCCoinMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet2, source);
                        }
                        Dictionary<int, FirstPaymentPurchase> coinItemFirstPaymentMap = obj.CoinItemFirstPaymentMap;
                        Dictionary<int, FirstPaymentPurchase> dictionary3 = coinItemFirstPaymentMap;
                        if (coinItemFirstPaymentMap == null)
                        {
                            coinItemFirstPaymentMap = new Dictionary<int, FirstPaymentPurchase>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<int, FirstPaymentPurchase> dictionary4 = coinItemFirstPaymentMap;
                            KeyValuePair<int, FirstPaymentPurchase> item = new KeyValuePair<int, FirstPaymentPurchase>();
                            KeyValuePair<int, FirstPaymentPurchase> key = item;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            dictionary4.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(dictionary3, coinItemFirstPaymentMap))
                        {
                            obj.CoinItemFirstPaymentMap = coinItemFirstPaymentMap;
                        }
                        break;
                    }
                    // Field 3 holds DateTime values keyed by int, decoded by the same pair
                    // overload as the cash packet's field 3.
                    case 3:
                    {
                        if (obj == null)
                        {
                            GCCoinMapInfoAnsPacket packet3;
                            obj = packet3 = new GCCoinMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet3, source);
                        }
                        Dictionary<int, DateTime> coinItemFreeMap = obj.CoinItemFreeMap;
                        Dictionary<int, DateTime> dictionary5 = coinItemFreeMap;
                        if (coinItemFreeMap == null)
                        {
                            coinItemFreeMap = new Dictionary<int, DateTime>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<int, DateTime> dictionary6 = coinItemFreeMap;
                            KeyValuePair<int, DateTime> item = new KeyValuePair<int, DateTime>();
                            KeyValuePair<int, DateTime> key = item;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            dictionary6.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(dictionary5, coinItemFreeMap))
                        {
                            obj.CoinItemFreeMap = coinItemFreeMap;
                        }
                        break;
                    }
                    // Field 4 holds the SaleCashItemPurchase map.
                    case 4:
                    {
                        if (obj == null)
                        {
                            GCCoinMapInfoAnsPacket packet4;
                            obj = packet4 = new GCCoinMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet4, source);
                        }
                        Dictionary<int, SaleCashItemPurchase> coinItemMap = obj.CoinItemMap;
                        Dictionary<int, SaleCashItemPurchase> dictionary7 = coinItemMap;
                        if (coinItemMap == null)
                        {
                            coinItemMap = new Dictionary<int, SaleCashItemPurchase>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<int, SaleCashItemPurchase> dictionary8 = coinItemMap;
                            KeyValuePair<int, SaleCashItemPurchase> item = new KeyValuePair<int, SaleCashItemPurchase>();
                            KeyValuePair<int, SaleCashItemPurchase> key = item;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            dictionary8.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(dictionary7, coinItemMap))
                        {
                            obj.CoinItemMap = coinItemMap;
                        }
                        break;
                    }
                    // Field 5 holds the string-keyed group counts.
                    case 5:
                    {
                        if (obj == null)
                        {
                            GCCoinMapInfoAnsPacket packet5;
                            obj = packet5 = new GCCoinMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet5, source);
                        }
                        Dictionary<string, int> coinItemPurchaseGroupCountMap = obj.CoinItemPurchaseGroupCountMap;
                        Dictionary<string, int> dictionary9 = coinItemPurchaseGroupCountMap;
                        if (coinItemPurchaseGroupCountMap == null)
                        {
                            coinItemPurchaseGroupCountMap = new Dictionary<string, int>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<string, int> dictionary10 = coinItemPurchaseGroupCountMap;
                            KeyValuePair<string, int> item = new KeyValuePair<string, int>();
                            KeyValuePair<string, int> key = item;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            dictionary10.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(dictionary9, coinItemPurchaseGroupCountMap))
                        {
                            obj.CoinItemPurchaseGroupCountMap = coinItemPurchaseGroupCountMap;
                        }
                        break;
                    }
                    // Field 6 holds the PaymentCountItem map.
                    case 6:
                    {
                        if (obj == null)
                        {
                            GCCoinMapInfoAnsPacket packet6;
                            obj = packet6 = new GCCoinMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet6, source);
                        }
                        Dictionary<int, PaymentCountItem> paymentCountMap = obj.PaymentCountMap;
                        Dictionary<int, PaymentCountItem> dictionary11 = paymentCountMap;
                        if (paymentCountMap == null)
                        {
                            paymentCountMap = new Dictionary<int, PaymentCountItem>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<int, PaymentCountItem> dictionary12 = paymentCountMap;
                            KeyValuePair<int, PaymentCountItem> item = new KeyValuePair<int, PaymentCountItem>();
                            KeyValuePair<int, PaymentCountItem> key = item;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            dictionary12.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(dictionary11, paymentCountMap))
                        {
                            obj.PaymentCountMap = paymentCountMap;
                        }
                        break;
                    }
                    // Field 7 is the highest known number; anything above it falls to default.
                    case 7:
                    {
                        if (obj == null)
                        {
                            GCCoinMapInfoAnsPacket packet7;
                            obj = packet7 = new GCCoinMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet7, source);
                        }
                        Dictionary<string, PurchaseLitmitGoods> purchaseLimitGoodsMap = obj.PurchaseLimitGoodsMap;
                        Dictionary<string, PurchaseLitmitGoods> dictionary13 = purchaseLimitGoodsMap;
                        if (purchaseLimitGoodsMap == null)
                        {
                            purchaseLimitGoodsMap = new Dictionary<string, PurchaseLitmitGoods>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<string, PurchaseLitmitGoods> dictionary14 = purchaseLimitGoodsMap;
                            KeyValuePair<string, PurchaseLitmitGoods> item = new KeyValuePair<string, PurchaseLitmitGoods>();
                            KeyValuePair<string, PurchaseLitmitGoods> key = item;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            item = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            dictionary14.Add(item.Key, item.Value);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(dictionary13, purchaseLimitGoodsMap))
                        {
                            obj.PurchaseLimitGoodsMap = purchaseLimitGoodsMap;
                        }
                        break;
                    }
                    // Fields outside 1 to 7 are skipped after the packet is created, as in the
                    // cash reader.
                    default:
                        if (obj == null)
                        {
                            GCCoinMapInfoAnsPacket packet8;
                            obj = packet8 = new GCCoinMapInfoAnsPacket();
                            ProtoReader.NoteObject(packet8, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            // An empty message still yields a new, empty packet, never null.
            if (obj == null)
            {
                GCCoinMapInfoAnsPacket packet9;
                obj = packet9 = new GCCoinMapInfoAnsPacket();
                ProtoReader.NoteObject(packet9, source);
            }
            return obj;
        }

        /// <summary>
        /// Decodes the package request exactly as the cash request: all fields are skipped, and a
        /// new packet is returned whenever obj is null.
        /// </summary>
        private static CGPackageMapInfoReqPacket Read(CGPackageMapInfoReqPacket obj, ProtoReader source)
        {
            while (source.ReadFieldHeader() > 0)
            {
                if (obj == null)
                {
                    CGPackageMapInfoReqPacket packet;
                    obj = packet = new CGPackageMapInfoReqPacket();
                    ProtoReader.NoteObject(packet, source);
                }
                source.SkipField();
            }
            if (obj == null)
            {
                CGPackageMapInfoReqPacket packet1;
                obj = packet1 = new CGPackageMapInfoReqPacket();
                ProtoReader.NoteObject(packet1, source);
            }
            return obj;
        }

        /// <summary>
        /// Writes nothing for the request beyond the type check, so an exact CGCashMapInfoReqPacket
        /// serializes to an empty body, which the matching Read turns back into a new packet. obj
        /// must not be null, since GetType is called on it.
        /// </summary>
        private static void Write(CGCashMapInfoReqPacket obj, ProtoWriter dest)
        {
            // Exact type match: an instance of a derived class is refused by
            // ThrowUnexpectedSubtype with an exception, rather than being written as its base
            // type.
            if (obj.GetType() != typeof(CGCashMapInfoReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(CGCashMapInfoReqPacket), obj.GetType());
            }
        }

        /// <summary>
        /// Emits fields 1 to 6 in ascending order, using the same numbers the cash-answer Read
        /// switches on. A null dictionary writes nothing, and so does an empty one. After a round
        /// trip, both come back as whatever a new packet's property starts as, unless the reader
        /// was given an existing obj. Within a map, entries appear in the dictionary's enumeration
        /// order.
        /// </summary>
        private static void Write(GCCashMapInfoAnsPacket obj, ProtoWriter dest)
        {
            // Checked before any field is written, so a refused subclass leaves nothing of this
            // message in dest.
            if (obj.GetType() != typeof(GCCashMapInfoAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(GCCashMapInfoAnsPacket), obj.GetType());
            }
            if (obj.CashItemFirstPaymentMap != null)
            {
                foreach (KeyValuePair<int, FirstPaymentPurchase> pair in obj.CashItemFirstPaymentMap)
                {
                    // WireType.String is the length-delimited wire type. Each pair becomes one
                    // sub-message under field 1, repeated once per entry, which is the run that
                    // the reader's do-while collects.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    // Passing null as the object gives the writer no instance to track for this
                    // sub-item. The token has to be handed back to EndSubItem, which completes the
                    // length-delimited entry before the next header is written.
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    // The KeyValuePair Write overload writes the entry's contents, and its layout
                    // must match the pair Read overload the reader uses for field 1.
                    Write(pair, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            // Field 2: the SaleCashItemPurchase map, skipped entirely when null.
            if (obj.CashItemMap != null)
            {
                foreach (KeyValuePair<int, SaleCashItemPurchase> pair2 in obj.CashItemMap)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token2 = ProtoWriter.StartSubItem(null, dest);
                    Write(pair2, dest);
                    ProtoWriter.EndSubItem(token2, dest);
                }
            }
            // Field 3: DateTime values, written through the KeyValuePair<int, DateTime> overload
            // that must agree with the reader's.
            if (obj.CashItemProvideMap != null)
            {
                foreach (KeyValuePair<int, DateTime> pair3 in obj.CashItemProvideMap)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    SubItemToken token3 = ProtoWriter.StartSubItem(null, dest);
                    Write(pair3, dest);
                    ProtoWriter.EndSubItem(token3, dest);
                }
            }
            // Field 4: string-keyed counts.
            if (obj.CashItemPurchaseGroupCountMap != null)
            {
                foreach (KeyValuePair<string, int> pair4 in obj.CashItemPurchaseGroupCountMap)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                    SubItemToken token4 = ProtoWriter.StartSubItem(null, dest);
                    Write(pair4, dest);
                    ProtoWriter.EndSubItem(token4, dest);
                }
            }
            // Field 5: PaymentCountItem entries.
            if (obj.PaymentCountMap != null)
            {
                foreach (KeyValuePair<int, PaymentCountItem> pair5 in obj.PaymentCountMap)
                {
                    ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                    SubItemToken token5 = ProtoWriter.StartSubItem(null, dest);
                    Write(pair5, dest);
                    ProtoWriter.EndSubItem(token5, dest);
                }
            }
            // Field 6: PurchaseLitmitGoods entries, the last field the cash-answer reader knows.
            if (obj.PurchaseLimitGoodsMap != null)
            {
                foreach (KeyValuePair<string, PurchaseLitmitGoods> pair6 in obj.PurchaseLimitGoodsMap)
                {
                    ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                    SubItemToken token6 = ProtoWriter.StartSubItem(null, dest);
                    Write(pair6, dest);
                    ProtoWriter.EndSubItem(token6, dest);
                }
            }
        }

        /// <summary>
        /// Like the cash request, the package request writes an empty body once its exact type is
        /// confirmed, and its Read returns a new packet for that empty body.
        /// </summary>
        private static void Write(CGPackageMapInfoReqPacket obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(CGPackageMapInfoReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(CGPackageMapInfoReqPacket), obj.GetType());
            }
        }
    }
