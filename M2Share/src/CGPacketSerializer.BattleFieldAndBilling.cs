/*
 * Converts battle-field and billing packets to and from protocol buffer wire format through static
 * Read and Write overloads on a protobuf-net TypeModel. Each Read loops over field headers until
 * the reader reports none remain. It creates the target object on first need and registers it with
 * NoteObject, maps each known field number to a property and skips unknown ones. Each Write first
 * rejects any runtime type other than the exact declared one, then emits field header and value
 * pairs, leaving out most fields that hold their default. The field numbers and wire types in a
 * type's Write and Read must stay paired, or values land in the wrong property or are skipped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using SytaVia;
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    public sealed partial class CGPacketSerializer : TypeModel
    {
        /// <summary>
        /// Passing an existing object merges into it, so entries are appended to its current lists;
        /// passing null makes Read build a new packet. Either way a packet comes back, even from an
        /// empty message.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCLoadBattleFieldSpotGuildCountAnsPacket Read(global::M2Share.Packet.CGPacket.GCLoadBattleFieldSpotGuildCountAnsPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 when the message or current sub-item is used up, which
            // ends the loop.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                global::System.Collections.Generic.List<global::SytaVia.BattleFieldRankGuildInfo> obj0, tmp0;
                int num;
                switch (fieldNumber)
                {
                    case 1:
                        {
                            // The instance is registered with the reader before any nested element
                            // is read, so the registration comes first even when the first field
                            // is a sub-message.
                            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCLoadBattleFieldSpotGuildCountAnsPacket(), reader); }
                            obj0 = obj.RankGuildInfoList;
                            // The original list reference is kept so that, after reading, the code
                            // can tell whether a new list was created that must be stored back on
                            // the packet.
                            tmp0 = obj0;
                            if (obj0 is null) { obj0 = new global::System.Collections.Generic.List<global::SytaVia.BattleFieldRankGuildInfo>(); }
                            // The current field number is remembered so that a run of back-to-back
                            // repeated entries is consumed in one inner loop instead of one outer
                            // switch pass each.
                            num = reader.FieldNumber;
                            do
                            {
                                var tmp = obj0;
                                // Each guild entry is a length-delimited sub-message; StartSubItem
                                // limits reading to that length so the nested Read cannot run into
                                // the following fields.
                                var tmp1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                // The null argument makes the nested Read create a fresh element
                                // for every entry instead of reusing one.
                                var next = Read((global::SytaVia.BattleFieldRankGuildInfo)null, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tmp1, reader);
                                tmp.Add(next);
                            } while (reader.TryReadFieldHeader(num));
                            // If the packet already had a list, it was filled in place and needs
                            // no assignment. Only a newly created list is written back, so a field
                            // 1 that shows up again later appends to the same list.
                            tmp0 = ReferenceEquals(tmp0, obj0) ? null : obj0;
                            if (tmp0 is not null) obj.RankGuildInfoList = tmp0;
                        }
                        break;
                    case 2:
                        {
                            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCLoadBattleFieldSpotGuildCountAnsPacket(), reader); }
                            // This follows the same keep-original-then-store-back pattern as field
                            // 1, but for a list of int values.
                            global::System.Collections.Generic.List<int> obj0a = obj.SpotGuildCount, tmp0a2 = obj0a;
                            if (obj0a is null) { obj0a = new global::System.Collections.Generic.List<int>(); }
                            // Both repeated-int encodings are accepted. A non-length-delimited
                            // wire type means each value has its own header, while a
                            // length-delimited one means a packed block.
                            if (reader.WireType != ProtoBuf.WireType.String)
                            {
                                num = reader.FieldNumber;
                                do
                                {
                                    // In the unpacked form each value is a varint preceded by its
                                    // own field 2 header, and the loop continues while the next
                                    // header is also field 2.
                                    obj0a.Add(reader.ReadInt32());
                                } while (reader.TryReadFieldHeader(num));
                            }
                            else
                            {
                                // The packed form is one length-delimited block of back-to-back
                                // varints. A block holding 5, 0 and 12 adds three ints, including
                                // the zero.
                                var subToken0a = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                // HasSubValue stays true until the bytes of the packed block are
                                // used up, so the loop stops exactly at the block's end.
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                                { obj0a.Add(reader.ReadInt32()); ; }
                                ProtoBuf.ProtoReader.EndSubItem(subToken0a, reader);
                            }
                            tmp0a2 = ReferenceEquals(tmp0a2, obj0a) ? null : obj0a;
                            if (tmp0a2 is not null) obj.SpotGuildCount = tmp0a2;
                        }
                        break;
                    // Unknown field numbers are skipped rather than rejected, but the packet is
                    // still created so the caller gets an instance.
                    default:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCLoadBattleFieldSpotGuildCountAnsPacket(), reader); }
                        reader.SkipField();
                        break;
                }
            }
            // An empty message never reaches the loop body, so the packet is created here and the
            // method does not return null.
            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCLoadBattleFieldSpotGuildCountAnsPacket(), reader); }
            return obj;
        }


        /// <summary>
        /// This packet has no fields, so its only step is the exact-type check, and an empty
        /// message is written. A subclass instance makes ThrowUnexpectedSubtype raise an error
        /// instead of writing.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGSelectRandomBattleFieldReqPacket obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (!(((object)obj).GetType() == typeof(global::M2Share.Packet.CGPacket.CGSelectRandomBattleFieldReqPacket))) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGSelectRandomBattleFieldReqPacket), ((object)obj).GetType());
        }
        /// <summary>
        /// Every field that arrives is skipped, so the result is the given instance or a new one
        /// with nothing set from the stream.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGSelectRandomBattleFieldReqPacket Read(global::M2Share.Packet.CGPacket.CGSelectRandomBattleFieldReqPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGSelectRandomBattleFieldReqPacket(), reader); }
                reader.SkipField();
            }
            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGSelectRandomBattleFieldReqPacket(), reader); }
            return obj;
        }


        /// <summary>
        /// Writes ErrorCode as field 1 and SpotIndex as field 2, both as varints, and each only
        /// when it is non-zero.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCSelectRandomBattleFieldAnsPacket obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (!(((object)obj).GetType() == typeof(global::M2Share.Packet.CGPacket.GCSelectRandomBattleFieldAnsPacket))) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCSelectRandomBattleFieldAnsPacket), ((object)obj).GetType());
            global::SytaVia.ContentsErrorCode val = obj.ErrorCode;
            // An error code whose numeric value is 0 is left out of the output. On read, a missing
            // field 1 leaves ErrorCode at whatever the instance already holds.
            if (val != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                // The enum is sent as its underlying int value, and Read casts it back the same
                // way.
                global::ProtoBuf.ProtoWriter.WriteInt32((int)val, writer);
            }
            byte val0 = obj.SpotIndex;
            // A SpotIndex of 0 is not written. A packet with both fields at zero therefore
            // produces an empty message.
            if (val0 != default(byte))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteByte(val0, writer);
            }
        }
        /// <summary>
        /// The switch matches by value, so the position of the default case among the others does
        /// not change which branch runs.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCSelectRandomBattleFieldAnsPacket Read(global::M2Share.Packet.CGPacket.GCSelectRandomBattleFieldAnsPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCSelectRandomBattleFieldAnsPacket(), reader); }
                        reader.SkipField();
                        break;
                    case 1:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCSelectRandomBattleFieldAnsPacket(), reader); }
                        // The int is cast straight to the enum, so a number with no named member
                        // is stored as that number.
                        obj.ErrorCode = (global::SytaVia.ContentsErrorCode)reader.ReadInt32();
                        break;
                    case 2:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCSelectRandomBattleFieldAnsPacket(), reader); }
                        // SpotIndex is read with ReadByte to match the WriteByte in the writer for
                        // field 2.
                        obj.SpotIndex = reader.ReadByte();
                        break;
                }
            }
            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCSelectRandomBattleFieldAnsPacket(), reader); }
            return obj;
        }


        /// <summary>
        /// This packet carries only SpotIndex as field 1, written as a varint and omitted when 0.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCSelectBattleFieldNotiPacket obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (!(((object)obj).GetType() == typeof(global::M2Share.Packet.CGPacket.GCSelectBattleFieldNotiPacket))) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCSelectBattleFieldNotiPacket), ((object)obj).GetType());
            byte val = obj.SpotIndex;
            if (val != default(byte))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteByte(val, writer);
            }
        }
        /// <summary>
        /// Reads field 1 into SpotIndex and skips any other field, returning a new instance even
        /// for an empty message.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCSelectBattleFieldNotiPacket Read(global::M2Share.Packet.CGPacket.GCSelectBattleFieldNotiPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCSelectBattleFieldNotiPacket(), reader); }
                        reader.SkipField();
                        break;
                    case 1:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCSelectBattleFieldNotiPacket(), reader); }
                        obj.SpotIndex = reader.ReadByte();
                        break;
                }
            }
            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCSelectBattleFieldNotiPacket(), reader); }
            return obj;
        }


        /// <summary>
        /// Writes four string fields (1 to 4) and the Silence flag (5). Each string is written only
        /// when it is not null, so an empty string is still sent and read back as empty, while a
        /// null one is left out.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGIosBillingReqPacket obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (!(((object)obj).GetType() == typeof(global::M2Share.Packet.CGPacket.CGIosBillingReqPacket))) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGIosBillingReqPacket), ((object)obj).GetType());
            string val = obj.AppId;
            if (val is not null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
            string val0 = obj.OrderNo;
            if (val0 is not null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val0, writer);
            }
            string val1 = obj.ProductId;
            if (val1 is not null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val1, writer);
            }
            string val2 = obj.ReceiptData;
            if (val2 is not null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val2, writer);
            }
            bool val3 = obj.Silence;
            // Only true is written for Silence; false produces no field 5, and Read then leaves
            // Silence as the instance has it.
            if (val3 == true)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteBoolean(val3, writer);
            }
        }
        /// <summary>
        /// Field numbers 1 to 5 map to the same properties the writer uses. Fields may arrive in
        /// any order, and a repeated field overwrites the earlier value.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGIosBillingReqPacket Read(global::M2Share.Packet.CGPacket.CGIosBillingReqPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGIosBillingReqPacket(), reader); }
                        // The string is assigned only when a non-null value comes back, so the
                        // property is never overwritten with null here.
                        var tmp0 = reader.ReadString();
                        if (tmp0 is not null) obj.AppId = tmp0;
                        break;
                    case 2:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGIosBillingReqPacket(), reader); }
                        var tmp1 = reader.ReadString();
                        if (tmp1 is not null) obj.OrderNo = tmp1;
                        break;
                    case 3:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGIosBillingReqPacket(), reader); }
                        var tmp2 = reader.ReadString();
                        if (tmp2 is not null) obj.ProductId = tmp2;
                        break;
                    case 4:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGIosBillingReqPacket(), reader); }
                        var tmp3 = reader.ReadString();
                        if (tmp3 is not null) obj.ReceiptData = tmp3;
                        break;
                    case 5:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGIosBillingReqPacket(), reader); }
                        // Field 5 is decoded with ReadBoolean to match the writer's WriteBoolean.
                        obj.Silence = reader.ReadBoolean();
                        break;
                    default:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGIosBillingReqPacket(), reader); }
                        reader.SkipField();
                        break;
                }
            }
            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGIosBillingReqPacket(), reader); }
            return obj;
        }


        /// <summary>
        /// The layout mirrors the iOS request except field 2 is CashData, field 3 is the varint
        /// CashItemId and field 4 is Signature.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGGoogleBillingReqPacket obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (!(((object)obj).GetType() == typeof(global::M2Share.Packet.CGPacket.CGGoogleBillingReqPacket))) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGGoogleBillingReqPacket), ((object)obj).GetType());
            string val = obj.AppId;
            if (val is not null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
            string val0 = obj.CashData;
            if (val0 is not null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val0, writer);
            }
            int val1 = obj.CashItemId;
            // A CashItemId of 0 is not sent, so on read a zero id and an absent id look the same.
            if (val1 != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val1, writer);
            }
            string val2 = obj.Signature;
            if (val2 is not null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val2, writer);
            }
            bool val3 = obj.Silence;
            if (val3 == true)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteBoolean(val3, writer);
            }
        }
        /// <summary>
        /// Strings for fields 1, 2 and 4 are kept only when non-null. Field 3 is read as an int and
        /// field 5 as a bool, matching the writer.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGGoogleBillingReqPacket Read(global::M2Share.Packet.CGPacket.CGGoogleBillingReqPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGGoogleBillingReqPacket(), reader); }
                        var tmp0 = reader.ReadString();
                        if (tmp0 is not null) obj.AppId = tmp0;
                        break;
                    case 2:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGGoogleBillingReqPacket(), reader); }
                        var tmp1 = reader.ReadString();
                        if (tmp1 is not null) obj.CashData = tmp1;
                        break;
                    case 3:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGGoogleBillingReqPacket(), reader); }
                        obj.CashItemId = reader.ReadInt32();
                        break;
                    case 4:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGGoogleBillingReqPacket(), reader); }
                        var tmp3 = reader.ReadString();
                        if (tmp3 is not null) obj.Signature = tmp3;
                        break;
                    case 5:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGGoogleBillingReqPacket(), reader); }
                        obj.Silence = reader.ReadBoolean();
                        break;
                    default:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGGoogleBillingReqPacket(), reader); }
                        reader.SkipField();
                        break;
                }
            }
            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGGoogleBillingReqPacket(), reader); }
            return obj;
        }


        /// <summary>
        /// Writes eight fields in order 1 to 8. Ints, the error code, the mail id and Silence are
        /// varints, while OrderNo and the expiry time are length-delimited.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (!(((object)obj).GetType() == typeof(global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket))) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket), ((object)obj).GetType());
            int val = obj.CashItemId;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
            global::SytaVia.ContentsErrorCode val0 = obj.ErrorCode;
            if (val0 != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)val0, writer);
            }
            // ExpirePurchaseTime is written on every call, even for DateTime's default value, so
            // field 3 is present in every message this method produces.
            System.DateTime val1 = obj.ExpirePurchaseTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            // BclHelpers.WriteDateTime encodes the time as a nested length-delimited value, which
            // is why the header uses the String wire type.
            global::ProtoBuf.BclHelpers.WriteDateTime(val1, writer);
            long val2 = obj.MailId;
            // MailId is a 64-bit value written with WriteInt64 and is left out when 0.
            if (val2 != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val2, writer);
            }
            string val3 = obj.OrderNo;
            if (val3 is not null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val3, writer);
            }
            int val4 = obj.PurchaseCount;
            if (val4 != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val4, writer);
            }
            // PurchaseGroupCount goes in field 7, separate from PurchaseCount in field 6. Both are
            // left out when 0.
            int val5 = obj.PurchaseGroupCount;
            if (val5 != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val5, writer);
            }
            bool val6 = obj.Silence;
            if (val6 == true)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteBoolean(val6, writer);
            }
        }
        /// <summary>
        /// Each field number is decoded with the reader call that matches the writer's encoding:
        /// int, enum cast, DateTime, int64, string, int, int, bool for fields 1 to 8.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket Read(global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket(), reader); }
                        obj.CashItemId = reader.ReadInt32();
                        break;
                    case 2:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket(), reader); }
                        obj.ErrorCode = (global::SytaVia.ContentsErrorCode)reader.ReadInt32();
                        break;
                    case 3:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket(), reader); }
                        // ReadDateTime reads the nested value that WriteDateTime produced, so a
                        // mismatched wire type for field 3 would break decoding.
                        obj.ExpirePurchaseTime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                        break;
                    case 4:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket(), reader); }
                        // ReadInt64 matches the 64-bit write, so mail ids beyond the int range
                        // survive the round trip.
                        obj.MailId = reader.ReadInt64();
                        break;
                    case 5:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket(), reader); }
                        var tmp4 = reader.ReadString();
                        // OrderNo is assigned only when a non-null string is returned.
                        if (tmp4 is not null) obj.OrderNo = tmp4;
                        break;
                    case 6:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket(), reader); }
                        obj.PurchaseCount = reader.ReadInt32();
                        break;
                    case 7:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket(), reader); }
                        // Field 7 fills PurchaseGroupCount, and a missing field leaves the
                        // instance's current value.
                        obj.PurchaseGroupCount = reader.ReadInt32();
                        break;
                    case 8:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket(), reader); }
                        obj.Silence = reader.ReadBoolean();
                        break;
                    default:
                        if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket(), reader); }
                        reader.SkipField();
                        break;
                }
            }
            if (obj is null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCIosBillingAnsPacket(), reader); }
            return obj;
        }


        /// <summary>
        /// This uses the same eight-field layout as the iOS answer, except field 5 comes from
        /// OrderId instead of OrderNo.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGoogleBillingAnsPacket obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (!(((object)obj).GetType() == typeof(global::M2Share.Packet.CGPacket.GCGoogleBillingAnsPacket))) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGoogleBillingAnsPacket), ((object)obj).GetType());
            int val = obj.CashItemId;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
            global::SytaVia.ContentsErrorCode val0 = obj.ErrorCode;
            if (val0 != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)val0, writer);
            }
            // As in the iOS answer, the expiry time is written unconditionally, so field 3 is
            // always present even when the time is DateTime's default.
            System.DateTime val1 = obj.ExpirePurchaseTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteDateTime(val1, writer);
            long val2 = obj.MailId;
            if (val2 != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val2, writer);
            }
            // OrderId is written as field 5 only when it is not null, so an empty string still
            // appears in the output.
            string val3 = obj.OrderId;
            if (val3 is not null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val3, writer);
            }
            int val4 = obj.PurchaseCount;
            if (val4 != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val4, writer);
            }
            int val5 = obj.PurchaseGroupCount;
            if (val5 != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val5, writer);
            }
            // Silence in field 8 is written only when true, matching the other packets in this
            // set.
            bool val6 = obj.Silence;
            if (val6 == true)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteBoolean(val6, writer);
            }
        }
    }
