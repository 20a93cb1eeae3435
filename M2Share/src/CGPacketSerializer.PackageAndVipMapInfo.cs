/*
 * Serializes and deserializes three packet types with protobuf-net's ProtoWriter and ProtoReader,
 * as part of the CGPacketSerializer type model. Each Write first requires the object to be exactly
 * the declared packet type. It then emits every dictionary property as a repeated length-delimited
 * field, one sub-message per key/value pair, under fixed field numbers 1 to 7. The Read methods
 * walk field headers until the reader reports none left, create the packet lazily, and fill each
 * dictionary by appending entries. Per-entry encoding is delegated to Write and Read overloads for
 * KeyValuePair types, so both sides must agree on field numbers and on pairing StartSubItem with
 * EndSubItem.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006
public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Emits the seven dictionaries of the package answer in field order 1 to 7. A null dictionary
    /// and an empty one both produce no bytes, so a reader cannot tell them apart and leaves that
    /// property as it found it.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket packet, global::ProtoBuf.ProtoWriter writer)
    {
        // A null packet throws NullReferenceException at the GetType call below, before any bytes
        // are written.
        var instance = packet;
        // This is an exact type comparison rather than an is-check. A derived instance goes to
        // ThrowUnexpectedSubtype instead of being written with only the fields this method knows
        // about.
        if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket))
        {
            ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket), instance.GetType());
        }
        // Each dictionary becomes a repeated field, with one header per entry rather than one for
        // the whole map. This is how protobuf encodes maps on the wire.
        var cashItemProvideCountMap = instance.CashItemProvideCountMap;
        if (cashItemProvideCountMap != null)
        {
            // The dictionary's enumeration order decides the order in which entries appear on the
            // wire. The readers in this class add entries by key and do not depend on that order.
            using (var enumerator = cashItemProvideCountMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    // WireType.String marks a length-delimited payload. Field 1 identifies this
                    // map on the wire, so renumbering it breaks decoding by any peer that still
                    // uses the old number.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem reserves room for the length prefix and returns a token.
                    // EndSubItem with that same token fills in the length, so the two calls must
                    // stay paired around exactly one entry's Write.
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    // Overload resolution on the pair's type picks the KeyValuePair writer, which
                    // encodes key and value inside the sub-message.
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        var cashItemProvideMap = instance.CashItemProvideMap;
        if (cashItemProvideMap != null)
        {
            using (var enumerator = cashItemProvideMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        var packageCheckLevelMap = instance.PackageCheckLevelMap;
        if (packageCheckLevelMap != null)
        {
            using (var enumerator = packageCheckLevelMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        var packageItemMap = instance.PackageItemMap;
        if (packageItemMap != null)
        {
            using (var enumerator = packageItemMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        var packageItemPurchaseGroupCountMap = instance.PackageItemPurchaseGroupCountMap;
        if (packageItemPurchaseGroupCountMap != null)
        {
            using (var enumerator = packageItemPurchaseGroupCountMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    // Per the dictionary type the reader builds for field 5, this map has string
                    // keys and int values, unlike the int-keyed maps before it.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // PaymentCountMap also appears in the VIP answer, where it is field 1 instead of 6. Each
        // message numbers its fields independently.
        var paymentCountMap = instance.PaymentCountMap;
        if (paymentCountMap != null)
        {
            using (var enumerator = paymentCountMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        var purchaseLimitGoodsMap = instance.PurchaseLimitGoodsMap;
        if (purchaseLimitGoodsMap != null)
        {
            using (var enumerator = purchaseLimitGoodsMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    // Field 7 is the highest number written here. The reader treats any larger
                    // number as unknown and skips it.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    /// <summary>
    /// Decodes a package answer into packet, or into a new instance when packet is null. Fields may
    /// arrive in any order and may repeat. Each map's entries are merged into whatever dictionary
    /// the packet already holds instead of replacing it.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket Read(global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket packet, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 once the current message or stream is exhausted, which ends
        // the loop. Positive values are field numbers.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        // The packet is created only when the first field appears. NoteObject
                        // registers it with the reader, so the reader tracks the same instance the
                        // caller gets back.
                        if ((object)packet == null)
                        {
                            global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket newPacket;
                            packet = newPacket = new global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(newPacket, reader);
                        }
                        // original remembers whether the packet already had a dictionary. Example:
                        // headers 1,1,2,1 give two entries in the first pass, which creates and
                        // stores a new dictionary. The later lone 1 finds that stored dictionary
                        // and adds a third entry to it.
                        var map = packet.CashItemProvideCountMap;
                        var original = map;
                        if (map == null)
                        {
                            // These key and value types fix what the entry reader must produce:
                            // int keys with ProvideCount values.
                            map = new global::System.Collections.Generic.Dictionary<int, global::SytaVia.ProvideCount>();
                        }
                        // FieldNumber is captured so the do-while can keep consuming consecutive
                        // headers with this same number as further entries of the one map. A
                        // different number ends the run and goes back to the switch.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.ProvideCount>>)map).Add(((Func<global::System.Collections.Generic.Dictionary<int, global::SytaVia.ProvideCount>, global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.ProvideCount>, global::ProtoBuf.ProtoReader, global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.ProvideCount>>)((target, entry, innerReader) =>
                            {
                                // Each entry is its own length-delimited sub-message. StartSubItem
                                // confines the reader to that length, and EndSubItem returns it to
                                // the outer message so the next header is read at the right
                                // position.
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(innerReader);
                                // Read is seeded with a default pair and returns the decoded pair.
                                // Adding it through ICollection<KeyValuePair>.Add makes Dictionary
                                // throw ArgumentException on a key already present, whether it
                                // came earlier in this message or was in the dictionary the packet
                                // held before.
                                var value = Read(entry, innerReader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, innerReader);
                                return value;
                            }))(map, default(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.ProvideCount>), reader));
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // A reference comparison decides whether to assign. If map is still the
                        // packet's own dictionary, original becomes null and nothing is assigned.
                        // Only a freshly created dictionary is stored back on the packet.
                        original = ((object)original == (object)map ? null : map);
                        if (original != null)
                        {
                            packet.CashItemProvideCountMap = original;
                        }
                        // continue skips the unknown-field handling after the switch, so the next
                        // header is read.
                        continue;
                    }
                case 2:
                    {
                        if ((object)packet == null)
                        {
                            global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket newPacket;
                            packet = newPacket = new global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(newPacket, reader);
                        }
                        var map = packet.CashItemProvideMap;
                        var original = map;
                        if (map == null)
                        {
                            // Values here are DateTime. How the timestamp travels is decided by
                            // the entry reader for this pair type.
                            map = new global::System.Collections.Generic.Dictionary<int, global::System.DateTime>();
                        }
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, global::System.DateTime>>)map).Add(((Func<global::System.Collections.Generic.Dictionary<int, global::System.DateTime>, global::System.Collections.Generic.KeyValuePair<int, global::System.DateTime>, global::ProtoBuf.ProtoReader, global::System.Collections.Generic.KeyValuePair<int, global::System.DateTime>>)((target, entry, innerReader) =>
                            {
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(innerReader);
                                var value = Read(entry, innerReader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, innerReader);
                                return value;
                            }))(map, default(global::System.Collections.Generic.KeyValuePair<int, global::System.DateTime>), reader));
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        original = ((object)original == (object)map ? null : map);
                        if (original != null)
                        {
                            packet.CashItemProvideMap = original;
                        }
                        continue;
                    }
                case 3:
                    {
                        if ((object)packet == null)
                        {
                            global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket newPacket;
                            packet = newPacket = new global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(newPacket, reader);
                        }
                        var map = packet.PackageCheckLevelMap;
                        var original = map;
                        if (map == null)
                        {
                            map = new global::System.Collections.Generic.Dictionary<int, global::SytaVia.PackageCheckData>();
                        }
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.PackageCheckData>>)map).Add(((Func<global::System.Collections.Generic.Dictionary<int, global::SytaVia.PackageCheckData>, global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.PackageCheckData>, global::ProtoBuf.ProtoReader, global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.PackageCheckData>>)((target, entry, innerReader) =>
                            {
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(innerReader);
                                var value = Read(entry, innerReader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, innerReader);
                                return value;
                            }))(map, default(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.PackageCheckData>), reader));
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        original = ((object)original == (object)map ? null : map);
                        if (original != null)
                        {
                            packet.PackageCheckLevelMap = original;
                        }
                        continue;
                    }
                case 4:
                    {
                        if ((object)packet == null)
                        {
                            global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket newPacket;
                            packet = newPacket = new global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(newPacket, reader);
                        }
                        var map = packet.PackageItemMap;
                        var original = map;
                        if (map == null)
                        {
                            map = new global::System.Collections.Generic.Dictionary<int, global::SytaVia.SaleCashItemPurchase>();
                        }
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SaleCashItemPurchase>>)map).Add(((Func<global::System.Collections.Generic.Dictionary<int, global::SytaVia.SaleCashItemPurchase>, global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SaleCashItemPurchase>, global::ProtoBuf.ProtoReader, global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SaleCashItemPurchase>>)((target, entry, innerReader) =>
                            {
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(innerReader);
                                var value = Read(entry, innerReader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, innerReader);
                                return value;
                            }))(map, default(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.SaleCashItemPurchase>), reader));
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        original = ((object)original == (object)map ? null : map);
                        if (original != null)
                        {
                            packet.PackageItemMap = original;
                        }
                        continue;
                    }
                case 5:
                    {
                        if ((object)packet == null)
                        {
                            global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket newPacket;
                            packet = newPacket = new global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(newPacket, reader);
                        }
                        var map = packet.PackageItemPurchaseGroupCountMap;
                        var original = map;
                        if (map == null)
                        {
                            // Keys are strings here. A repeated key still throws on Add, just as
                            // with the int-keyed maps.
                            map = new global::System.Collections.Generic.Dictionary<string, int>();
                        }
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, int>>)map).Add(((Func<global::System.Collections.Generic.Dictionary<string, int>, global::System.Collections.Generic.KeyValuePair<string, int>, global::ProtoBuf.ProtoReader, global::System.Collections.Generic.KeyValuePair<string, int>>)((target, entry, innerReader) =>
                            {
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(innerReader);
                                var value = Read(entry, innerReader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, innerReader);
                                return value;
                            }))(map, default(global::System.Collections.Generic.KeyValuePair<string, int>), reader));
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        original = ((object)original == (object)map ? null : map);
                        if (original != null)
                        {
                            packet.PackageItemPurchaseGroupCountMap = original;
                        }
                        continue;
                    }
                case 6:
                    {
                        if ((object)packet == null)
                        {
                            global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket newPacket;
                            packet = newPacket = new global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(newPacket, reader);
                        }
                        var map = packet.PaymentCountMap;
                        var original = map;
                        if (map == null)
                        {
                            map = new global::System.Collections.Generic.Dictionary<int, global::SytaVia.PaymentCountItem>();
                        }
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.PaymentCountItem>>)map).Add(((Func<global::System.Collections.Generic.Dictionary<int, global::SytaVia.PaymentCountItem>, global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.PaymentCountItem>, global::ProtoBuf.ProtoReader, global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.PaymentCountItem>>)((target, entry, innerReader) =>
                            {
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(innerReader);
                                var value = Read(entry, innerReader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, innerReader);
                                return value;
                            }))(map, default(global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.PaymentCountItem>), reader));
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        original = ((object)original == (object)map ? null : map);
                        if (original != null)
                        {
                            packet.PaymentCountMap = original;
                        }
                        continue;
                    }
                case 7:
                    {
                        if ((object)packet == null)
                        {
                            global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket newPacket;
                            packet = newPacket = new global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket();
                            global::ProtoBuf.ProtoReader.NoteObject(newPacket, reader);
                        }
                        var map = packet.PurchaseLimitGoodsMap;
                        var original = map;
                        if (map == null)
                        {
                            map = new global::System.Collections.Generic.Dictionary<string, global::SytaVia.PurchaseLitmitGoods>();
                        }
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::SytaVia.PurchaseLitmitGoods>>)map).Add(((Func<global::System.Collections.Generic.Dictionary<string, global::SytaVia.PurchaseLitmitGoods>, global::System.Collections.Generic.KeyValuePair<string, global::SytaVia.PurchaseLitmitGoods>, global::ProtoBuf.ProtoReader, global::System.Collections.Generic.KeyValuePair<string, global::SytaVia.PurchaseLitmitGoods>>)((target, entry, innerReader) =>
                            {
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(innerReader);
                                var value = Read(entry, innerReader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, innerReader);
                                return value;
                            }))(map, default(global::System.Collections.Generic.KeyValuePair<string, global::SytaVia.PurchaseLitmitGoods>), reader));
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        original = ((object)original == (object)map ? null : map);
                        if (original != null)
                        {
                            packet.PurchaseLimitGoodsMap = original;
                        }
                        continue;
                    }
            }
            // Any field number outside 1 to 7 lands here. The packet is still created, so an input
            // of only unknown fields yields an instance. SkipField then discards the payload
            // according to its wire type.
            if ((object)packet == null)
            {
                global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket unknownFieldPacket;
                packet = unknownFieldPacket = new global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket();
                global::ProtoBuf.ProtoReader.NoteObject(unknownFieldPacket, reader);
            }
            reader.SkipField();
        }
        // An empty input produces no headers, so the packet is made here instead. This method
        // therefore never returns null.
        if ((object)packet == null)
        {
            global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket emptyPacket;
            packet = emptyPacket = new global::M2Share.Packet.CGPacket.GCPackageMapInfoAnsPacket();
            global::ProtoBuf.ProtoReader.NoteObject(emptyPacket, reader);
        }
        return packet;
    }
    /// <summary>
    /// The VIP map request carries no fields. After the exact-type check nothing is written, and
    /// the encoded message is empty.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGVIPMapInfoReqPacket packet, global::ProtoBuf.ProtoWriter writer)
    {
        var instance = packet;
        if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGVIPMapInfoReqPacket))
        {
            ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGVIPMapInfoReqPacket), instance.GetType());
        }
    }
    /// <summary>
    /// Every header is unknown to this packet type and is skipped, so any payload decodes to an
    /// instance in its default state. With packet null and an empty input, the instance comes from
    /// the fallback after the loop.
    /// </summary>
    private static global::M2Share.Packet.CGPacket.CGVIPMapInfoReqPacket Read(M2Share.Packet.CGPacket.CGVIPMapInfoReqPacket packet, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The packet is created on the first header, matching the creation point used by the
            // package answer reader.
            if ((object)packet == null)
            {
                global::M2Share.Packet.CGPacket.CGVIPMapInfoReqPacket newPacket;
                packet = newPacket = new global::M2Share.Packet.CGPacket.CGVIPMapInfoReqPacket();
                global::ProtoBuf.ProtoReader.NoteObject(newPacket, reader);
            }
            // SkipField consumes the field's payload by its wire type, so the next header is read
            // at the right position even for unexpected data.
            reader.SkipField();
        }
        if ((object)packet == null)
        {
            global::M2Share.Packet.CGPacket.CGVIPMapInfoReqPacket emptyPacket;
            packet = emptyPacket = new global::M2Share.Packet.CGPacket.CGVIPMapInfoReqPacket();
            global::ProtoBuf.ProtoReader.NoteObject(emptyPacket, reader);
        }
        return packet;
    }
    /// <summary>
    /// Follows the same layout rules as the package answer: seven maps on fields 1 to 7, each entry
    /// a length-delimited sub-message, and null or empty maps omitted.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket packet, global::ProtoBuf.ProtoWriter writer)
    {
        var instance = packet;
        if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket))
        {
            ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket), instance.GetType());
        }
        var paymentCountMap = instance.PaymentCountMap;
        if (paymentCountMap != null)
        {
            using (var enumerator = paymentCountMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    // Field numbers are scoped to this message, so reusing 1 to 7 does not clash
                    // with the package answer. Whatever decodes this message must map the numbers
                    // to properties in this same order.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        var vipCheckLevelMap = instance.VIPCheckLevelMap;
        if (vipCheckLevelMap != null)
        {
            using (var enumerator = vipCheckLevelMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        var vipItemMap = instance.VIPItemMap;
        if (vipItemMap != null)
        {
            using (var enumerator = vipItemMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        var vipItemPurchaseGroupCountMap = instance.VIPItemPurchaseGroupCountMap;
        if (vipItemPurchaseGroupCountMap != null)
        {
            using (var enumerator = vipItemPurchaseGroupCountMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // Provide counts come after the item and purchase-group maps here, whereas the package
        // answer writes them first. Only the field numbers matter to protobuf, not the property
        // names.
        var vipProvideCountMap = instance.VIPProvideCountMap;
        if (vipProvideCountMap != null)
        {
            using (var enumerator = vipProvideCountMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        var vipProvideMap = instance.VIPProvideMap;
        if (vipProvideMap != null)
        {
            using (var enumerator = vipProvideMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // Entries for field 7 close the message. No terminator is written, because the enclosing
        // length prefix or the end of the stream marks where the message ends.
        var vipPurchaseLimitGoodsMap = instance.VIPPurchaseLimitGoodsMap;
        if (vipPurchaseLimitGoodsMap != null)
        {
            using (var enumerator = vipPurchaseLimitGoodsMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
