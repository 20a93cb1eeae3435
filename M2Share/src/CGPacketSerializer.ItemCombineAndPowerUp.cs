/*
 * Converts the ethereal-box, attribute-piece combine, asset combine, item power-up and unequip-all
 * request and answer packets to and from the protobuf wire format, using protobuf-net's
 * ProtoWriter and ProtoReader. Each packet type has a Write and a Read overload. Write checks the
 * exact runtime type, then emits each member that differs from its default, in ascending field
 * number. Read loops over field headers in any order, creating the packet on first need and
 * registering it with the reader before filling it. The asset-combine request and the power-up
 * answer hand nested values to other Write/Read overloads between StartSubItem and EndSubItem,
 * which frame those bytes as a length-delimited sub-message.
 */
using System;
using M2Share.Packet.CGPacket;

public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes only the fields of the packet, not an outer header or length; the caller positions
    /// the writer first. A null obj fails at the GetType call before anything is written.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCCastEtherealBoxAnsPacket obj, ProtoBuf.ProtoWriter writer)
    {
        // The exact-type comparison rejects subclasses as well as other types, because this
        // overload only knows the four fields of this class and would silently drop any extra
        // members.
        if (((object)((object)obj).GetType() != (object)typeof(M2Share.Packet.CGPacket.GCCastEtherealBoxAnsPacket)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCCastEtherealBoxAnsPacket), ((object)obj).GetType());
        }
        // Zero is skipped, so Amount 0 costs no bytes, and the reader cannot tell it from a
        // missing field. Ascending field order 1, 2, 3, 4 is kept here, though Read accepts fields
        // in any order.
        Int32 num = obj.Amount;
        // A negative Int32 is still written as a varint, which under the protobuf encoding always
        // takes ten bytes, sign-extended as for an Int64.
        if (num != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        // The enum goes out as its underlying integer under wire type Variant; the member equal to
        // default (numeric 0) is never written.
        SytaVia.ContentsErrorCode _ErrorCode = obj.ErrorCode;
        if (_ErrorCode != default(SytaVia.ContentsErrorCode)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(((Int32)_ErrorCode), writer);
        }
        Int32 _ItemTableId = obj.ItemTableId;
        if (_ItemTableId != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_ItemTableId, writer);
        }
        // Int64 uses the same varint path as Int32; for example, ResultItemId 300 is written as
        // the two bytes 0xAC 0x02 after the header for field 4.
        Int64 _ResultItemId = obj.ResultItemId;
        if (_ResultItemId != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(_ResultItemId, writer);
        }
    }
    /// <summary>
    /// Fills obj if one is passed in, otherwise creates one. Fields absent from the stream keep
    /// whatever value obj already holds. For example, an obj with Amount 5 read from a message
    /// whose writer saw Amount 0 comes back with Amount still 5.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCCastEtherealBoxAnsPacket Read(M2Share.Packet.CGPacket.GCCastEtherealBoxAnsPacket obj, ProtoBuf.ProtoReader reader)
    {
        { Int32 num;
            // ReadFieldHeader returns 0 at the end of the current message or stream, which ends
            // the loop. Each positive result is the field number, and the matching value must be
            // consumed before the next header is read.
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num)
                {
                    case 1:
                        {
                            // The packet is created only on the first field, and NoteObject
                            // registers it with the reader so protobuf-net can track the instance.
                            // Every case repeats the check because any field may arrive first.
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCCastEtherealBoxAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            Int32 val = reader.ReadInt32();
                            // If the same field number appears more than once, each later value
                            // overwrites the earlier one, so the last occurrence wins.
                            obj.Amount = val;
                        }
                        break;
                    case 2:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCCastEtherealBoxAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            // The integer is cast straight to the enum with no range check, so a
                            // number with no named member is stored as-is.
                            var val = ((SytaVia.ContentsErrorCode)reader.ReadInt32());
                            obj.ErrorCode = val;
                        }
                        break;
                    case 3:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCCastEtherealBoxAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            Int32 val = reader.ReadInt32();
                            obj.ItemTableId = val;
                        }
                        break;
                    case 4:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCCastEtherealBoxAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            Int64 val = reader.ReadInt64();
                            obj.ResultItemId = val;
                        }
                        break;
                    // Unknown field numbers are still consumed by SkipField, which keeps the
                    // reader aligned with the next header. An obj is created even when only
                    // unknown fields arrive.
                    default:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCCastEtherealBoxAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            reader.SkipField();
                        }
                        break;
                }
                continue;
            }
        }
        // An empty message never enters the switch. This final check makes sure the caller still
        // gets a registered default packet instead of null.
        if (((object)obj == (object)null)) {
            obj = new M2Share.Packet.CGPacket.GCCastEtherealBoxAnsPacket();
            ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Request with two fields, IsAll as field 1 and ItemTableId as field 2. Both are omitted when
    /// they hold their defaults, so an all-default request serializes to zero bytes.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGCombineAttributePieceReqPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if (((object)((object)obj).GetType() != (object)typeof(M2Share.Packet.CGPacket.CGCombineAttributePieceReqPacket)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGCombineAttributePieceReqPacket), ((object)obj).GetType());
        }
        Boolean _IsAll = obj.IsAll;
        // A bool is written only when true, as the single varint 1. False is the default and is
        // left out, so Read sets IsAll only when the flag was set.
        if (_IsAll != false) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(_IsAll, writer);
        }
        Int32 _ItemTableId = obj.ItemTableId;
        if (_ItemTableId != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_ItemTableId, writer);
        }
    }
    /// <summary>
    /// Same loop shape as the other readers. A missing IsAll field leaves the flag as obj already
    /// has it, which is false for a freshly constructed packet if the class keeps the bool default.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGCombineAttributePieceReqPacket Read(M2Share.Packet.CGPacket.CGCombineAttributePieceReqPacket obj, ProtoBuf.ProtoReader reader)
    {
        { Int32 num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num)
                {
                    case 1:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.CGCombineAttributePieceReqPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            // ReadBoolean reads a varint, so any nonzero value gives true,
                            // whatever value a foreign writer used.
                            Boolean val = reader.ReadBoolean();
                            obj.IsAll = val;
                        }
                        break;
                    case 2:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.CGCombineAttributePieceReqPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            Int32 val = reader.ReadInt32();
                            obj.ItemTableId = val;
                        }
                        break;
                    default:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.CGCombineAttributePieceReqPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            reader.SkipField();
                        }
                        break;
                }
                continue;
            }
        }
        if (((object)obj == (object)null)) {
            obj = new M2Share.Packet.CGPacket.CGCombineAttributePieceReqPacket();
            ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Answer carrying only an error code as field 1. When ErrorCode is the default member the
    /// packet serializes to zero bytes.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCCombineAttributePieceAnsPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if (((object)((object)obj).GetType() != (object)typeof(M2Share.Packet.CGPacket.GCCombineAttributePieceAnsPacket)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCCombineAttributePieceAnsPacket), ((object)obj).GetType());
        }
        SytaVia.ContentsErrorCode _ErrorCode = obj.ErrorCode;
        if (_ErrorCode != default(SytaVia.ContentsErrorCode)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(((Int32)_ErrorCode), writer);
        }
    }
    /// <summary>
    /// An empty message yields a new packet whose ErrorCode is left at whatever the constructor
    /// sets, because field 1 never arrives.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCCombineAttributePieceAnsPacket Read(M2Share.Packet.CGPacket.GCCombineAttributePieceAnsPacket obj, ProtoBuf.ProtoReader reader)
    {
        { Int32 num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num)
                {
                    case 1:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCCombineAttributePieceAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            // Unvalidated cast as in the other error-code readers; unknown numeric
                            // codes pass through unchanged.
                            var val = ((SytaVia.ContentsErrorCode)reader.ReadInt32());
                            obj.ErrorCode = val;
                        }
                        break;
                    default:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCCombineAttributePieceAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            reader.SkipField();
                        }
                        break;
                }
                continue;
            }
        }
        if (((object)obj == (object)null)) {
            obj = new M2Share.Packet.CGPacket.GCCombineAttributePieceAnsPacket();
            ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes CombineTableId as a varint, then each UseItems entry as its own length-delimited
    /// field 2, the usual protobuf layout for a map.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGCombineAssetReqPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if (((object)((object)obj).GetType() != (object)typeof(M2Share.Packet.CGPacket.CGCombineAssetReqPacket)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGCombineAssetReqPacket), ((object)obj).GetType());
        }
        Int32 _CombineTableId = obj.CombineTableId;
        if (_CombineTableId != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_CombineTableId, writer);
        }
        // A null dictionary and an empty one both produce no field-2 entries, so Read cannot tell
        // them apart.
        System.Collections.Generic.Dictionary<Int32, Int32> _UseItems = obj.UseItems;
        if (_UseItems != null) {
            // Entries are written in the dictionary's enumeration order. Read rebuilds a
            // dictionary, so the order on the wire carries no meaning.
            foreach (var item in _UseItems) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                {
                    // Each pair gets its own sub-item frame, so its key and value bytes are
                    // length-prefixed and nested under this one field-2 header. Null is passed as
                    // the instance for this frame.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)null, writer);
                    // Dispatches to the KeyValuePair<Int32, Int32> overload, which writes the
                    // pair's contents inside the frame opened above.
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    /// <summary>
    /// Field 2 may appear as many consecutive entries. They are gathered in one pass into
    /// obj.UseItems, which is reused if present or created if null.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGCombineAssetReqPacket Read(M2Share.Packet.CGPacket.CGCombineAssetReqPacket obj, ProtoBuf.ProtoReader reader)
    {
        { Int32 num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num)
                {
                    case 1:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.CGCombineAssetReqPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            Int32 val = reader.ReadInt32();
                            obj.CombineTableId = val;
                        }
                        break;
                    case 2:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.CGCombineAssetReqPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            // The original reference is kept in _dictionary so that later steps
                            // can tell whether a new dictionary had to be created.
                            System.Collections.Generic.Dictionary<Int32, Int32> dictionary = obj.UseItems;
                            System.Collections.Generic.Dictionary<Int32, Int32> _dictionary = dictionary;
                            // Only a null UseItems gets a new dictionary; an existing one is added
                            // to in place, so entries already held by obj survive the read.
                            if (((object)dictionary == (object)null)) {
                                dictionary = (new System.Collections.Generic.Dictionary<Int32, Int32>());
                            }
                            // num is reset to the current field number (2) so the do-while can
                            // test for further field-2 headers. The outer while reassigns num on
                            // its next pass.
                            num = reader.FieldNumber;
                            // Runs at least once because the header for the first entry is already
                            // consumed. TryReadFieldHeader(num) takes the next header only if it
                            // is also field 2, otherwise it leaves it for the outer loop.
                            do {
                                System.Collections.Generic.Dictionary<Int32, Int32> items = dictionary;
                                System.Collections.Generic.KeyValuePair<Int32, Int32> keyValuePair = new System.Collections.Generic.KeyValuePair<Int32, Int32>();
                                var val = keyValuePair;
                                // StartSubItem limits the nested read to the entry's length
                                // prefix, and EndSubItem checks that the whole entry was consumed
                                // before the outer read resumes.
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                // A fresh default pair is handed in, and the returned pair is the
                                // one added. A pair is a struct, so the result has to be taken
                                // from the return value.
                                var val2 = Read(val, reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                (items as System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<Int32, Int32>>).Add(val2);
                            } while (reader.TryReadFieldHeader(num));
                            // If the dictionary was reused, _dictionary becomes null and nothing
                            // is assigned because obj already points at it. If one was created,
                            // _dictionary becomes the new one, which is then stored. For example,
                            // obj.UseItems null plus entries {7:2, 9:1} sets UseItems to a new
                            // two-entry dictionary.
                            _dictionary = (((object)_dictionary == (object)dictionary) ? (null) : (dictionary));
                            if (((object)_dictionary != (object)null)) {
                                obj.UseItems = _dictionary;
                            }
                        }
                        break;
                    default:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.CGCombineAssetReqPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            reader.SkipField();
                        }
                        break;
                }
                continue;
            }
        }
        if (((object)obj == (object)null)) {
            obj = new M2Share.Packet.CGPacket.CGCombineAssetReqPacket();
            ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Answer with Amount, ErrorCode and ItemTableId as fields 1 to 3. Each is written only when
    /// nonzero or not the default member.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCCombineAssetAnsPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if (((object)((object)obj).GetType() != (object)typeof(M2Share.Packet.CGPacket.GCCombineAssetAnsPacket)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCCombineAssetAnsPacket), ((object)obj).GetType());
        }
        // Negative amounts take the ten-byte varint form noted for the ethereal-box answer.
        Int32 num = obj.Amount;
        if (num != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        SytaVia.ContentsErrorCode _ErrorCode = obj.ErrorCode;
        if (_ErrorCode != default(SytaVia.ContentsErrorCode)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(((Int32)_ErrorCode), writer);
        }
        Int32 _ItemTableId = obj.ItemTableId;
        if (_ItemTableId != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(_ItemTableId, writer);
        }
    }
    /// <summary>
    /// Same merge behaviour as the other readers: each field that arrives replaces the member, and
    /// fields that are absent leave it as it was.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCCombineAssetAnsPacket Read(M2Share.Packet.CGPacket.GCCombineAssetAnsPacket obj, ProtoBuf.ProtoReader reader)
    {
        { Int32 num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num)
                {
                    case 1:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCCombineAssetAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            Int32 val = reader.ReadInt32();
                            obj.Amount = val;
                        }
                        break;
                    case 2:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCCombineAssetAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            var val = ((SytaVia.ContentsErrorCode)reader.ReadInt32());
                            obj.ErrorCode = val;
                        }
                        break;
                    case 3:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCCombineAssetAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            Int32 val = reader.ReadInt32();
                            obj.ItemTableId = val;
                        }
                        break;
                    default:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCCombineAssetAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            reader.SkipField();
                        }
                        break;
                }
                continue;
            }
        }
        if (((object)obj == (object)null)) {
            obj = new M2Share.Packet.CGPacket.GCCombineAssetAnsPacket();
            ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Request with one field, TargetItemId as field 1. An id of 0 is omitted, so a zero-id request
    /// is an empty message.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGItemPowerUpReqPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if (((object)((object)obj).GetType() != (object)typeof(M2Share.Packet.CGPacket.CGItemPowerUpReqPacket)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGItemPowerUpReqPacket), ((object)obj).GetType());
        }
        Int64 _TargetItemId = obj.TargetItemId;
        if (_TargetItemId != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(_TargetItemId, writer);
        }
    }
    /// <summary>
    /// A missing field 1 returns a packet whose TargetItemId is whatever obj or its constructor
    /// holds. It is not read as 0 from the wire.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGItemPowerUpReqPacket Read(M2Share.Packet.CGPacket.CGItemPowerUpReqPacket obj, ProtoBuf.ProtoReader reader)
    {
        { Int32 num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num)
                {
                    case 1:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.CGItemPowerUpReqPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            // The value is read as a plain varint Int64, matching the WriteInt64
                            // on the writer side; there is no zigzag step.
                            Int64 val = reader.ReadInt64();
                            obj.TargetItemId = val;
                        }
                        break;
                    default:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.CGItemPowerUpReqPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            reader.SkipField();
                        }
                        break;
                }
                continue;
            }
        }
        if (((object)obj == (object)null)) {
            obj = new M2Share.Packet.CGPacket.CGItemPowerUpReqPacket();
            ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Answer with ErrorCode, GUIDString and item. The string and the nested item are written only
    /// when non-null.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCItemPowerUpAnsPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if (((object)((object)obj).GetType() != (object)typeof(M2Share.Packet.CGPacket.GCItemPowerUpAnsPacket)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCItemPowerUpAnsPacket), ((object)obj).GetType());
        }
        SytaVia.ContentsErrorCode _ErrorCode = obj.ErrorCode;
        if (_ErrorCode != default(SytaVia.ContentsErrorCode)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(((Int32)_ErrorCode), writer);
        }
        // An empty string is not null, so it is still written as field 2 with length 0, unlike the
        // numeric fields whose zero is skipped.
        System.String _GUIDString = obj.GUIDString;
        if (_GUIDString != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(_GUIDString, writer);
        }
        // A null item emits nothing, and the reader then leaves obj.item as it was.
        SytaVia.EquipItem _item = obj.item;
        if (_item != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            // The frame is opened with the item instance itself, unlike the map entries, which
            // pass null.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)_item, writer);
            // The item is handed to the SimpleEquipItem overload, so its nested fields are
            // whatever that overload writes.
            Write((SytaVia.SimpleEquipItem)_item, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Reads the error code, the string and a nested equip item. Each is assigned only when present
    /// in the stream, and the string and item only when non-null.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCItemPowerUpAnsPacket Read(M2Share.Packet.CGPacket.GCItemPowerUpAnsPacket obj, ProtoBuf.ProtoReader reader)
    {
        { Int32 num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num)
                {
                    case 1:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCItemPowerUpAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            var val = ((SytaVia.ContentsErrorCode)reader.ReadInt32());
                            obj.ErrorCode = val;
                        }
                        break;
                    case 2:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCItemPowerUpAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            System.String val = reader.ReadString();
                            // A null string is never stored, so an existing GUIDString on obj is
                            // kept unless a value arrives.
                            if (((object)val != (object)null)) {
                                obj.GUIDString = val;
                            }
                        }
                        break;
                    case 3:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCItemPowerUpAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            // The current item is passed to the nested Read so that one can fill
                            // it in place instead of always building a new one.
                            SytaVia.EquipItem existing = obj.item;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // StartSubItem bounds the nested read to field 3's length prefix, so
                            // the SimpleEquipItem reader stops at the end of the item and not at
                            // the end of the packet.
                            var val = (SytaVia.EquipItem)(object)Read((SytaVia.SimpleEquipItem)existing, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            SytaVia.EquipItem result = val;
                            // Assigns only a non-null result, so obj.item is never cleared by this
                            // field.
                            if (result != null) {
                                obj.item = result;
                            }
                        }
                        break;
                    default:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCItemPowerUpAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            reader.SkipField();
                        }
                        break;
                }
                continue;
            }
        }
        if (((object)obj == (object)null)) {
            obj = new M2Share.Packet.CGPacket.GCItemPowerUpAnsPacket();
            ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Request with EquipOwner, EquipType and IsPreset as fields 1 to 3. A zero owner, the default
    /// owner type and false are all left out.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGUnequipItemAllReqPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if (((object)((object)obj).GetType() != (object)typeof(M2Share.Packet.CGPacket.CGUnequipItemAllReqPacket)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGUnequipItemAllReqPacket), ((object)obj).GetType());
        }
        Int64 _EquipOwner = obj.EquipOwner;
        if (_EquipOwner != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(_EquipOwner, writer);
        }
        // The owner type enum is written as its integer value, the same as the error codes.
        SytaVia.EquipOwnerType _EquipType = obj.EquipType;
        if (_EquipType != default(SytaVia.EquipOwnerType)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(((Int32)_EquipType), writer);
        }
        Boolean _IsPreset = obj.IsPreset;
        if (_IsPreset != false) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(_IsPreset, writer);
        }
    }
    /// <summary>
    /// Fields arrive in any order. For example, an IsPreset field read before EquipOwner still
    /// fills each member from its own case.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGUnequipItemAllReqPacket Read(M2Share.Packet.CGPacket.CGUnequipItemAllReqPacket obj, ProtoBuf.ProtoReader reader)
    {
        { Int32 num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num)
                {
                    case 1:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.CGUnequipItemAllReqPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            Int64 val = reader.ReadInt64();
                            obj.EquipOwner = val;
                        }
                        break;
                    case 2:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.CGUnequipItemAllReqPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            // The owner type is cast from the raw integer without a range check.
                            var val = ((SytaVia.EquipOwnerType)reader.ReadInt32());
                            obj.EquipType = val;
                        }
                        break;
                    case 3:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.CGUnequipItemAllReqPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            Boolean val = reader.ReadBoolean();
                            obj.IsPreset = val;
                        }
                        break;
                    default:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.CGUnequipItemAllReqPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            reader.SkipField();
                        }
                        break;
                }
                continue;
            }
        }
        if (((object)obj == (object)null)) {
            obj = new M2Share.Packet.CGPacket.CGUnequipItemAllReqPacket();
            ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Echoes the request's owner fields and adds an error code. Here ErrorCode is field 3 and
    /// IsPreset field 4, while in the request IsPreset is field 3, so the two packets cannot be
    /// read with each other's reader.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCUnequipItemAllAnsPacket obj, ProtoBuf.ProtoWriter writer)
    {
        if (((object)((object)obj).GetType() != (object)typeof(M2Share.Packet.CGPacket.GCUnequipItemAllAnsPacket)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCUnequipItemAllAnsPacket), ((object)obj).GetType());
        }
        Int64 _EquipOwner = obj.EquipOwner;
        if (_EquipOwner != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(_EquipOwner, writer);
        }
        SytaVia.EquipOwnerType _EquipType = obj.EquipType;
        if (_EquipType != default(SytaVia.EquipOwnerType)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(((Int32)_EquipType), writer);
        }
        // A default error code is omitted, so an answer with only that code and no owner is empty
        // on the wire.
        SytaVia.ContentsErrorCode _ErrorCode = obj.ErrorCode;
        if (_ErrorCode != default(SytaVia.ContentsErrorCode)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(((Int32)_ErrorCode), writer);
        }
        Boolean _IsPreset = obj.IsPreset;
        if (_IsPreset != false) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(_IsPreset, writer);
        }
    }
    /// <summary>
    /// Field numbers here follow the answer's writer (1 owner, 2 type, 3 error code, 4 preset).
    /// Bytes from the request writer would put IsPreset's bool into ErrorCode.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCUnequipItemAllAnsPacket Read(M2Share.Packet.CGPacket.GCUnequipItemAllAnsPacket obj, ProtoBuf.ProtoReader reader)
    {
        { Int32 num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num)
                {
                    case 1:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCUnequipItemAllAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            Int64 val = reader.ReadInt64();
                            obj.EquipOwner = val;
                        }
                        break;
                    case 2:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCUnequipItemAllAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            var val = ((SytaVia.EquipOwnerType)reader.ReadInt32());
                            obj.EquipType = val;
                        }
                        break;
                    case 3:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCUnequipItemAllAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            // Error code decoded with the same unchecked integer-to-enum cast.
                            var val = ((SytaVia.ContentsErrorCode)reader.ReadInt32());
                            obj.ErrorCode = val;
                        }
                        break;
                    case 4:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCUnequipItemAllAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            // Any nonzero varint reads as true, the same as the request's preset
                            // flag.
                            Boolean val = reader.ReadBoolean();
                            obj.IsPreset = val;
                        }
                        break;
                    default:
                        {
                            if (((object)obj == (object)null)) {
                                obj = new M2Share.Packet.CGPacket.GCUnequipItemAllAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
                            }
                            reader.SkipField();
                        }
                        break;
                }
                continue;
            }
        }
        // A message with no fields still returns a new registered packet and never null, as with
        // every reader above.
        if (((object)obj == (object)null)) {
            obj = new M2Share.Packet.CGPacket.GCUnequipItemAllAnsPacket();
            ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
        }
        return obj;
    }
}
