/*
 * Converts a set of battle-verification and VIP packet types to and from the protobuf wire format,
 * using protobuf-net's ProtoWriter and ProtoReader. Each packet has a Write overload that emits
 * its fields in ascending field-number order and leaves out default values. Its Read overload
 * loops over incoming field headers in any order and fills the fields. Read creates the object
 * only when it first needs it, registers it with the reader, skips unknown fields, and returns a
 * default object when the payload is empty. Map entries are passed to the KeyValuePair overloads
 * of Write and Read on this same partial class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoBuf.Meta;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using M2Share.Packet.CGPacket;
    public sealed partial class CGPacketSerializer : TypeModel
    {

        /// <summary>
        /// Encodes the snapshot map as a protobuf map, with no count prefix. Each key/value pair
        /// becomes its own field-1 length-delimited sub-message, so a map with three entries
        /// produces three field-1 records back to back.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGVerifyBattleCheckStatReqPacket obj, ProtoWriter writer)
        {
            // Only the exact packet type is accepted. A derived instance is sent to
            // ThrowUnexpectedSubtype instead of being written with its extra members dropped.
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGVerifyBattleCheckStatReqPacket))
                ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGVerifyBattleCheckStatReqPacket), obj.GetType());
            // A null map and an empty map both produce no bytes at all. On reading, the property
            // then keeps whatever value the constructor gave it.
            if (obj.StateSnapshotMap != null)
            {
                foreach (global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot> kvp in obj.StateSnapshotMap)
                {
                    // The order header, StartSubItem, pair write, EndSubItem matters: the token
                    // from StartSubItem is what lets EndSubItem fill in the length prefix of the
                    // entry.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    CGPacketSerializer.Write(kvp, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Deserializes into obj when the caller passes an existing instance, merging into it;
        /// otherwise it builds a new one. The result is never null.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGVerifyBattleCheckStatReqPacket Read(global::M2Share.Packet.CGPacket.CGVerifyBattleCheckStatReqPacket obj, ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns 0 when the current message or stream ends, so the loop stops
            // there and only there.
            while ((num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        // The object is created and registered with NoteObject before any field is
                        // stored, so the reader's reference tracking sees the same instance that
                        // gets filled in.
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGVerifyBattleCheckStatReqPacket(), reader);
                        Dictionary<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot> mapAIn = obj.StateSnapshotMap;
                        // An existing dictionary is reused, so decoding into a populated packet
                        // adds entries to it rather than replacing it.
                        Dictionary<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot> map = mapAIn ?? new Dictionary<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot>();
                        // The current field number is kept so that the do/while can consume a run
                        // of consecutive field-1 entries in one pass. Later, non-adjacent field-1
                        // records come back through the outer switch and reuse the same
                        // dictionary.
                        int fieldNumber5 = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each entry starts from a default pair, and the KeyValuePair overload
                            // decodes the key and value inside the sub-item bounds opened just
                            // above.
                            global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot> pair = CGPacketSerializer.Read(default(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot>), reader);
                            // After the sub-item is closed, the pair is added through
                            // ICollection.Add. On a Dictionary this throws ArgumentException for a
                            // key that is already present, including keys that were already in a
                            // map being merged into.
                            ProtoReader.EndSubItem(token, reader);
                            ((ICollection<global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot>>)map).Add(pair);
                        } while (reader.TryReadFieldHeader(fieldNumber5) );

                        // The property is assigned only when a fresh dictionary was created; a
                        // reused one has already been changed in place.
                        if (!object.ReferenceEquals(mapAIn, map))
                        {
                            obj.StateSnapshotMap = map;
                        }
                        break;
                    // Unknown field numbers are skipped rather than rejected, so a payload that
                    // carries extra fields still decodes. The object is still created for it.
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGVerifyBattleCheckStatReqPacket(), reader);
                        reader.SkipField();
                        break;
                }

            // A payload with no fields, such as zero bytes, still yields a default-constructed
            // packet rather than null.
            if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGVerifyBattleCheckStatReqPacket(), reader);
            return obj;
        }

        /// <summary>
        /// Uses the same layout as the request packet, so a given snapshot map produces the same
        /// field-1 entry bytes in both directions.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCVerifyBattleCheckStatAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCVerifyBattleCheckStatAnsPacket))
                ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCVerifyBattleCheckStatAnsPacket), obj.GetType());
            // A null or empty map is omitted entirely, as in the request packet.
            if (obj.StateSnapshotMap != null)
            {
                foreach (global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot> kvp in obj.StateSnapshotMap)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    CGPacketSerializer.Write(kvp, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Mirrors the request Read: the object is created lazily, entries are merged into an
        /// existing dictionary, a duplicate key makes Add throw, and unknown fields are skipped.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCVerifyBattleCheckStatAnsPacket Read(global::M2Share.Packet.CGPacket.GCVerifyBattleCheckStatAnsPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCVerifyBattleCheckStatAnsPacket(), reader);
                        Dictionary<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot> mapAIn = obj.StateSnapshotMap;
                        // Reusing the caller's dictionary means entries already in it survive the
                        // decode.
                        Dictionary<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot> map = mapAIn ?? new Dictionary<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot>();
                        int fieldNumber5 = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot> pair = CGPacketSerializer.Read(default(global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot>), reader);
                            ProtoReader.EndSubItem(token, reader);
                            ((ICollection<global::System.Collections.Generic.KeyValuePair<global::SytaVia.StageObjectKey, global::SytaVia.StateSnapshot>>)map).Add(pair);
                        } while (reader.TryReadFieldHeader(fieldNumber5) );

                        // A reused dictionary needs no reassignment; only a newly built one is
                        // stored back.
                        if (!object.ReferenceEquals(mapAIn, map))
                        {
                            obj.StateSnapshotMap = map;
                        }
                        break;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCVerifyBattleCheckStatAnsPacket(), reader);
                        reader.SkipField();
                        break;
                }

            // An empty payload still returns a new, default-constructed answer packet.
            if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCVerifyBattleCheckStatAnsPacket(), reader);
            return obj;
        }

        /// <summary>
        /// Writes two optional fields: the abuse text as a length-delimited string in field 1, and
        /// the abuse type as a varint byte in field 2.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCVerifyBattleAbuseLogNotifyPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCVerifyBattleAbuseLogNotifyPacket))
                ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCVerifyBattleAbuseLogNotifyPacket), obj.GetType());
            // Only a null string is omitted; any non-null string, of whatever length, is written
            // with its length prefix.
            if (obj.AbuseInfo != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(obj.AbuseInfo, writer);
            }
            // An abuse type of 0 is not written, so a reader sees the same result as if the field
            // were absent and keeps the constructor's value.
            if (obj.AbuseType != global::System.Byte.MinValue)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteByte(obj.AbuseType, writer);
            }
        }
        private static global::M2Share.Packet.CGPacket.GCVerifyBattleAbuseLogNotifyPacket Read(global::M2Share.Packet.CGPacket.GCVerifyBattleAbuseLogNotifyPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCVerifyBattleAbuseLogNotifyPacket(), reader);
                        string abuseInfo;
                        abuseInfo = reader.ReadString();
                        // AbuseInfo is assigned only for a non-null result, so otherwise the
                        // existing value is kept.
                        if (abuseInfo != null)
                            obj.AbuseInfo = abuseInfo;
                        break;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCVerifyBattleAbuseLogNotifyPacket(), reader);
                        // The value is read back through ReadByte, matching the WriteByte used on
                        // the write side.
                        obj.AbuseType = reader.ReadByte();
                        break;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCVerifyBattleAbuseLogNotifyPacket(), reader);
                        reader.SkipField();
                        break;
                }

            if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCVerifyBattleAbuseLogNotifyPacket(), reader);
            return obj;
        }

        /// <summary>
        /// Writes four varint fields: the level-up flag, the maximum AP, the VIP experience and the
        /// VIP level. Each one is left out when it holds its type's default.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket))
                ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket), obj.GetType());
            // Boolean.Parse("False") evaluates to false, so the flag is written only when it is
            // true.
            if (obj.IsLevelup != global::System.Boolean.Parse("False"))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(obj.IsLevelup, writer);
            }
            // A zero value is omitted. Under protobuf int32 rules, a negative value is encoded as
            // a ten-byte varint.
            if (obj.MaxAp != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.MaxAp, writer);
            }
            if (obj.VIPExp != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.VIPExp, writer);
            }
            // VIPLevel is a short and is compared with default(short), which is 0. A level of 0
            // therefore never reaches the wire.
            if (obj.VIPLevel != default(short))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt16(obj.VIPLevel, writer);
            }
        }
        /// <summary>
        /// Fields can arrive in any order. If a field number repeats, the last value read
        /// overwrites the earlier ones.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket Read(global::M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket(), reader);
                        obj.IsLevelup = reader.ReadBoolean();
                        break;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket(), reader);
                        obj.MaxAp = reader.ReadInt32();
                        break;
                    case 3:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket(), reader);
                        obj.VIPExp = reader.ReadInt32();
                        break;
                    case 4:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket(), reader);
                        // ReadInt16 matches the WriteInt16 used for field 4 on the write side.
                        obj.VIPLevel = reader.ReadInt16();
                        break;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket(), reader);
                        reader.SkipField();
                        break;
                }

            if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket(), reader);
            return obj;
        }

        /// <summary>
        /// The purchase request carries a single field, the package id, in field 1. An id of 0
        /// produces an empty message.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGBuyVIPPackageReqPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGBuyVIPPackageReqPacket))
                ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGBuyVIPPackageReqPacket), obj.GetType());
            if (obj.PackageId != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.PackageId, writer);
            }
        }
        /// <summary>
        /// An empty message decodes to a packet whose PackageId keeps its constructor default.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGBuyVIPPackageReqPacket Read(global::M2Share.Packet.CGPacket.CGBuyVIPPackageReqPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGBuyVIPPackageReqPacket(), reader);
                        obj.PackageId = reader.ReadInt32();
                        break;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGBuyVIPPackageReqPacket(), reader);
                        reader.SkipField();
                        break;
                }

            if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGBuyVIPPackageReqPacket(), reader);
            return obj;
        }

        /// <summary>
        /// Writes the purchase answer as nine fields. Enums are sent as their int values, and every
        /// field except the expiry time is skipped when it holds its default.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket))
                ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket), obj.GetType());
            // An error code equal to the enum's default (numeric 0) is omitted, so the reader sees
            // the constructor's error code instead.
            if (obj.ErrorCode != default(global::SytaVia.ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)obj.ErrorCode, writer);
            }
            // ExpirePurchaseTime has no default check, so field 2 is written on every call, even
            // for DateTime.MinValue. BclHelpers encodes it as a length-delimited sub-message,
            // which is why the header uses WireType.String.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            BclHelpers.WriteDateTime(obj.ExpirePurchaseTime, writer);
            // GoddessMailId is a 64-bit id, written with WriteInt64 and omitted only when it is
            // 0L.
            if (obj.GoddessMailId != 0L)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt64(obj.GoddessMailId, writer);
            }
            if (obj.PackageId != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.PackageId, writer);
            }
            if (obj.PaymentCount != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.PaymentCount, writer);
            }
            if (obj.ProductId != 0)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.ProductId, writer);
            }
            if (obj.PurchaseCount != 0)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.PurchaseCount, writer);
            }
            if (obj.PurchaseGroupCount != 0)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.PurchaseGroupCount, writer);
            }
            // ShopType goes out as its underlying int, through the same default-skip rule as
            // ErrorCode.
            if (obj.ShopType != default(global::SytaVia.ShopType))
            {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)obj.ShopType, writer);
            }
        }
        /// <summary>
        /// Each case reads into a typed local and then assigns the property. Fields that are absent
        /// keep the values the object already had.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket Read(global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket(), reader);
                        global::SytaVia.ContentsErrorCode ErrorCodeTypedValue;
                        // The int is cast straight to the enum without validation, so a number
                        // outside the defined members is stored as-is.
                        ErrorCodeTypedValue = (global::SytaVia.ContentsErrorCode)reader.ReadInt32();
                        obj.ErrorCode = ErrorCodeTypedValue;
                        break;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket(), reader);
                        global::System.DateTime ExpirePurchaseTimeTypedValue;
                        // ReadDateTime mirrors the BclHelpers.WriteDateTime call, consuming the
                        // nested sub-message for field 2.
                        ExpirePurchaseTimeTypedValue = BclHelpers.ReadDateTime(reader);
                        obj.ExpirePurchaseTime = ExpirePurchaseTimeTypedValue;
                        break;
                    case 3:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket(), reader);
                        global::System.Int64 GoddessMailIdTypedValue;
                        GoddessMailIdTypedValue = reader.ReadInt64();
                        obj.GoddessMailId = GoddessMailIdTypedValue;
                        break;
                    case 4:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket(), reader);
                        global::System.Int32 PackageIdTypedValue;
                        PackageIdTypedValue = reader.ReadInt32();
                        obj.PackageId = PackageIdTypedValue;
                        break;
                    case 5:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket(), reader);
                        global::System.Int32 PaymentCountTypedValue;
                        PaymentCountTypedValue = reader.ReadInt32();
                        obj.PaymentCount = PaymentCountTypedValue;
                        break;
                    case 6:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket(), reader);
                        global::System.Int32 ProductIdTypedValue;
                        ProductIdTypedValue = reader.ReadInt32();
                        obj.ProductId = ProductIdTypedValue;
                        break;
                    case 7:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket(), reader);
                        global::System.Int32 PurchaseCount1TypedValue;
                        PurchaseCount1TypedValue = reader.ReadInt32();
                        obj.PurchaseCount = PurchaseCount1TypedValue;
                        break;
                    case 8:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket(), reader);
                        global::System.Int32 PurchaseGroupCount1TypedValue;
                        PurchaseGroupCount1TypedValue = reader.ReadInt32();
                        obj.PurchaseGroupCount = PurchaseGroupCount1TypedValue;
                        break;
                    case 9:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket(), reader);
                        global::SytaVia.ShopType ShopTypeTypedValue;
                        // As with ErrorCode, an unrecognized ShopType number passes through the
                        // cast unchanged.
                        ShopTypeTypedValue = (global::SytaVia.ShopType)reader.ReadInt32();
                        obj.ShopType = ShopTypeTypedValue;
                        break;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket(), reader);
                        reader.SkipField();
                        break;
                }

            // A payload with no fields still returns a new packet; because field 2 is written on
            // every encode, such a payload was not produced by the Write above.
            if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCBuyVIPPackageAnsPacket(), reader);
            return obj;
        }

        /// <summary>
        /// The request carries the frame id in field 1 and the profile id in field 2. Each is
        /// omitted when it is 0.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGUpdateVIPProfileReqPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGUpdateVIPProfileReqPacket))
                ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGUpdateVIPProfileReqPacket), obj.GetType());
            if (obj.VIPFrameId != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.VIPFrameId, writer);
            }
            if (obj.VIPProfileId != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.VIPProfileId, writer);
            }
        }
        /// <summary>
        /// Reads the two ids into the packet. Unknown fields are skipped, and a missing field
        /// leaves the existing value in place.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGUpdateVIPProfileReqPacket Read(global::M2Share.Packet.CGPacket.CGUpdateVIPProfileReqPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGUpdateVIPProfileReqPacket(), reader);
                        obj.VIPFrameId = reader.ReadInt32();
                        break;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGUpdateVIPProfileReqPacket(), reader);
                        obj.VIPProfileId = reader.ReadInt32();
                        break;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGUpdateVIPProfileReqPacket(), reader);
                        reader.SkipField();
                        break;
                }

            if (obj == null) ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGUpdateVIPProfileReqPacket(), reader);
            return obj;
        }

        /// <summary>
        /// The answer puts the error code in field 1, which moves the ids along by one compared
        /// with the request: VIPFrameId is field 2 here but field 1 in the request. The two
        /// packets' bytes therefore cannot be swapped.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket))
                ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket), obj.GetType());
            // The error code is written as its int value and omitted when it equals the enum's
            // default.
            if (obj.ErrorCode != default(global::SytaVia.ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)obj.ErrorCode, writer);
            }
            if (obj.VIPFrameId != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.VIPFrameId, writer);
            }
            // VIPProfileId goes in field 3, and a 0 value produces no bytes.
            if (obj.VIPProfileId != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.VIPProfileId, writer);
            }
        }
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
