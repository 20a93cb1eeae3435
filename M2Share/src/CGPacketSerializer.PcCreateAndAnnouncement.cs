/*
 * Converts a set of packet classes to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader, as one part of a partial TypeModel. Each packet has a Write and a
 * Read. Write emits only the fields that hold non-default values, each under a fixed field number.
 * Read walks field headers until the current message ends, filling the instance it was given or
 * creating one when the first field arrives. Nested messages and list entries are framed with
 * StartSubItem/EndSubItem and passed to other Read or Write overloads of this class, which are
 * picked by the static argument type. Unknown field numbers are skipped, so Read accepts data that
 * carries extra fields.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using ProtoBuf;

using M2Share.Packet;

    public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Fields 1, 2 and 3 are repeated sub-messages that are appended to three lists. Passing a
        /// non-null instance merges the incoming entries into its existing lists instead of
        /// replacing them. The method never returns null.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCHistoryDataAnsPacket Read(global::M2Share.Packet.CGPacket.GCHistoryDataAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            // ReadFieldHeader returns 0 once the message, or the sub-item the reader is limited
            // to, has no bytes left, and that ends the loop. Any positive value is the next field
            // number.
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        // The packet object is created lazily on the first field and registered
                        // with the reader through NoteObject before its members are filled. The
                        // same guard repeats in every case because any field may arrive first.
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCHistoryDataAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        // An existing list is reused, so new entries are appended after the ones
                        // already there. The owns flag records whether the list was created here,
                        // and only then is it stored back on the packet.
                        var privateBreakInEnemyHistoryList1 = instance.BreakInEnemyHistoryList;
                        bool ownsBreakInEnemyHistoryList1 = false;
                        if (privateBreakInEnemyHistoryList1 == null)
                        {
                            ownsBreakInEnemyHistoryList1 = true;
                            privateBreakInEnemyHistoryList1 = new global::System.Collections.Generic.List<global::SytaVia.BreakInEnemyHistory>();
                        }
                        // The field number is kept so the loop below goes on consuming entries
                        // while the next header carries the same number. For example, three
                        // back-to-back field-1 entries are read in one pass. A field-1 entry that
                        // arrives after a field-2 entry comes back through the switch, finds the
                        // list already assigned, and is appended to it.
                        var fieldArray1 = source.FieldNumber;
                        do
                        {
                            // Each entry is length-delimited. StartSubItem limits the reader to
                            // that entry's bytes, and EndSubItem must be called with the same
                            // token before the outer message can be read again.
                            var token = ProtoReader.StartSubItem(source);
                            global::SytaVia.BreakInEnemyHistory tmp21 = (global::SytaVia.BreakInEnemyHistory)(object)Read((global::SytaVia.SimplePcData)null, source);
                            ProtoReader.EndSubItem(token, source);
                            privateBreakInEnemyHistoryList1.Add(tmp21);
                        } while (source.TryReadFieldHeader(fieldArray1));
                        // Storing back only a list created here leaves a caller-supplied list in
                        // place; that list has already received the new entries.
                        if (ownsBreakInEnemyHistoryList1) instance.BreakInEnemyHistoryList = privateBreakInEnemyHistoryList1;
                        break;
                    case 2:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCHistoryDataAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        var privateDefenseHistoryList1 = instance.DefenseHistoryList;
                        bool ownsDefenseHistoryList1 = false;
                        if (privateDefenseHistoryList1 == null)
                        {
                            ownsDefenseHistoryList1 = true;
                            privateDefenseHistoryList1 = new global::System.Collections.Generic.List<global::SytaVia.TownBattleHistory>();
                        }
                        var fieldArray2 = source.FieldNumber;
                        do
                        {
                            var token = ProtoReader.StartSubItem(source);
                            global::SytaVia.TownBattleHistory tmp24 = (global::SytaVia.TownBattleHistory)(object)Read((global::SytaVia.SimplePcData)null, source);
                            ProtoReader.EndSubItem(token, source);
                            privateDefenseHistoryList1.Add(tmp24);
                        } while (source.TryReadFieldHeader(fieldArray2));
                        if (ownsDefenseHistoryList1) instance.DefenseHistoryList = privateDefenseHistoryList1;
                        break;
                    case 3:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCHistoryDataAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        var privateStageHistoryList1 = instance.StageHistoryList;
                        bool ownsStageHistoryList1 = false;
                        if (privateStageHistoryList1 == null)
                        {
                            ownsStageHistoryList1 = true;
                            privateStageHistoryList1 = new global::System.Collections.Generic.List<global::SytaVia.StageHistory>();
                        }
                        // Field 3 follows the same append-and-store-back pattern as fields 1 and
                        // 2, with StageHistory entries.
                        var fieldArray3 = source.FieldNumber;
                        do
                        {
                            var token = ProtoReader.StartSubItem(source);
                            global::SytaVia.StageHistory tmp27 = Read((global::SytaVia.StageHistory)null, source);
                            ProtoReader.EndSubItem(token, source);
                            privateStageHistoryList1.Add(tmp27);
                        } while (source.TryReadFieldHeader(fieldArray3));
                        if (ownsStageHistoryList1) instance.StageHistoryList = privateStageHistoryList1;
                        break;
                        // A field number not handled above is skipped whole. The instance is still
                        // created, so a message made only of unknown fields yields an empty packet
                        // rather than null.
                        default:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCHistoryDataAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            // An empty message, or a null instance with no fields, still produces a new registered
            // packet, so callers never receive null.
            if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCHistoryDataAnsPacket(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// The exact-type check rejects a derived instance by throwing, because this method writes
        /// only the two fields of this exact type.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCCreatePcAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCCreatePcAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCCreatePcAnsPacket), instance.GetType());

            global::SytaVia.ContentsErrorCode tmp1 = instance.ErrorCode;
            // An ErrorCode equal to the enum's default (numeric 0) is left out. A reader building
            // a fresh packet then leaves it at the default, so the value still round-trips.
            if (tmp1 != default(global::SytaVia.ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)tmp1, dest);
            }
            string tmp2 = instance.Uuid;
            // A null Uuid writes nothing, while an empty string is written as a zero-length field.
            // Both read back as an empty or unset value on a fresh packet.
            if (tmp2 != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(tmp2, dest);
            }
        }

        /// <summary>
        /// This reads field 1 as ErrorCode and field 2 as Uuid. A field repeated in the data
        /// overwrites the earlier value, so the last occurrence wins.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCCreatePcAnsPacket Read(global::M2Share.Packet.CGPacket.GCCreatePcAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCCreatePcAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        // The value is read as a raw int32 and cast, so a number with no named
                        // enum member is kept unchanged rather than rejected.
                        instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                        break;
                    case 2:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCCreatePcAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        string uuid = source.ReadString();
                        // A null result leaves any Uuid already on a supplied instance untouched.
                        if (uuid != null) instance.Uuid = uuid;
                        break;
                        default:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCCreatePcAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCCreatePcAnsPacket(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Each ResultList element goes out as its own field-1 length-delimited entry, in list
        /// order. A null or empty list writes nothing, and the reader then leaves ResultList as it
        /// was (null on a fresh packet).
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCRequestAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCRequestAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRequestAnsPacket), instance.GetType());

            global::System.Collections.Generic.List<global::SytaVia.PacketBase> tmp1 = instance.ResultList;
            if (tmp1 != null)
            {
                using (var tmp1e = tmp1.GetEnumerator())
                {
                    while (tmp1e.MoveNext())
                    {
                        global::SytaVia.PacketBase tmp2 = tmp1e.Current;
                        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                        // StartSubItem opens a length-prefixed frame for the element. The nested
                        // Write fills it, and EndSubItem closes it with the length the nested
                        // Write produced.
                        var token = ProtoWriter.StartSubItem(tmp2, dest);
                        Write(tmp2, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Field 1 entries are read as PacketBase sub-messages and appended to ResultList. Every
        /// other field is skipped.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCRequestAnsPacket Read(global::M2Share.Packet.CGPacket.GCRequestAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCRequestAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        // As in the history packet, a supplied list is appended to in place, and a
                        // list is assigned back only when it was created here.
                        var privateResultList1 = instance.ResultList;
                        bool ownsResultList1 = false;
                        if (privateResultList1 == null)
                        {
                            ownsResultList1 = true;
                            privateResultList1 = new global::System.Collections.Generic.List<global::SytaVia.PacketBase>();
                        }
                        // Consecutive field-1 entries are drained in this do-while loop. Entries
                        // split by other fields re-enter through the switch and append to the same
                        // list.
                        var fieldArray1 = source.FieldNumber;
                        do
                        {
                            var token = ProtoReader.StartSubItem(source);
                            // A null target makes the nested Read build a fresh element for each
                            // entry, so list items are never shared.
                            global::SytaVia.PacketBase tmp1 = Read((global::SytaVia.PacketBase)null, source);
                            ProtoReader.EndSubItem(token, source);
                            privateResultList1.Add(tmp1);
                        } while (source.TryReadFieldHeader(fieldArray1));
                        if (ownsResultList1) instance.ResultList = privateResultList1;
                        break;
                        default:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCRequestAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCRequestAnsPacket(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// DeletedPcId is written as a varint only when it is non-zero. For example, 12345 becomes
        /// field 1 and 0 is omitted, so a reader on a fresh packet sees 0 either way.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCDeletePcAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCDeletePcAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCDeletePcAnsPacket), instance.GetType());

            long tmp1 = instance.DeletedPcId;
            if (tmp1 != 0L)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt64(tmp1, dest);
            }
            global::SytaVia.ContentsErrorCode tmp2 = instance.ErrorCode;
            if (tmp2 != default(global::SytaVia.ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)tmp2, dest);
            }
        }

        /// <summary>
        /// Field 1 maps to DeletedPcId as int64 and field 2 to ErrorCode. The packet is created
        /// even when neither field is present.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCDeletePcAnsPacket Read(global::M2Share.Packet.CGPacket.GCDeletePcAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCDeletePcAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        instance.DeletedPcId = source.ReadInt64();
                        break;
                    case 2:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCDeletePcAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                        break;
                        default:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCDeletePcAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCDeletePcAnsPacket(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// The only field is ErrorCode, so an instance holding the default code writes no bytes at
        /// all.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCCheckNameAnsPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCCheckNameAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCCheckNameAnsPacket), instance.GetType());

            global::SytaVia.ContentsErrorCode tmp1 = instance.ErrorCode;
            if (tmp1 != default(global::SytaVia.ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)tmp1, dest);
            }
        }

        /// <summary>
        /// Zero bytes of input return a new packet whose ErrorCode is the default, which mirrors
        /// the empty output of the matching Write.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCCheckNameAnsPacket Read(global::M2Share.Packet.CGPacket.GCCheckNameAnsPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCCheckNameAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                        break;
                        default:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCCheckNameAnsPacket(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCCheckNameAnsPacket(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Reason is written as field 1 only when it differs from the enum default. A default
        /// Reason produces an empty message.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCReturnToMainPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCReturnToMainPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCReturnToMainPacket), instance.GetType());

            global::SytaVia.ReturnToMainReason tmp1 = instance.Reason;
            if (tmp1 != default(global::SytaVia.ReturnToMainReason))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)tmp1, dest);
            }
        }

        /// <summary>
        /// Field 1 is cast back to ReturnToMainReason from a raw int32. All other fields are
        /// skipped.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCReturnToMainPacket Read(global::M2Share.Packet.CGPacket.GCReturnToMainPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCReturnToMainPacket(); ProtoReader.NoteObject(instance, source); }
                        instance.Reason = (global::SytaVia.ReturnToMainReason)source.ReadInt32();
                        break;
                        default:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCReturnToMainPacket(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCReturnToMainPacket(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Four optional fields are written in field-number order, each omitted at its default. For
        /// example, the default ErrorCode and Kind, a null Message and StringTableId 42 produce
        /// only field 4 with value 42.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCSendSimplePopupMessagePacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCSendSimplePopupMessagePacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCSendSimplePopupMessagePacket), instance.GetType());

            global::SytaVia.ContentsErrorCode tmp1 = instance.ErrorCode;
            if (tmp1 != default(global::SytaVia.ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)tmp1, dest);
            }
            global::SytaVia.SimplePopupMessageKind tmp2 = instance.Kind;
            if (tmp2 != default(global::SytaVia.SimplePopupMessageKind))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)tmp2, dest);
            }
            string tmp3 = instance.Message;
            if (tmp3 != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(tmp3, dest);
            }
            // A StringTableId of 0 cannot be told apart from absent, because it is never written.
            int tmp4 = instance.StringTableId;
            if (tmp4 != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(tmp4, dest);
            }
        }

        /// <summary>
        /// The four fields are read independently. Any may be missing, and a missing one keeps its
        /// current value on a supplied instance or its default on a new one.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCSendSimplePopupMessagePacket Read(global::M2Share.Packet.CGPacket.GCSendSimplePopupMessagePacket instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCSendSimplePopupMessagePacket(); ProtoReader.NoteObject(instance, source); }
                        instance.ErrorCode = (global::SytaVia.ContentsErrorCode)source.ReadInt32();
                        break;
                    case 2:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCSendSimplePopupMessagePacket(); ProtoReader.NoteObject(instance, source); }
                        instance.Kind = (global::SytaVia.SimplePopupMessageKind)source.ReadInt32();
                        break;
                    case 3:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCSendSimplePopupMessagePacket(); ProtoReader.NoteObject(instance, source); }
                        string message = source.ReadString();
                        // A null string result does not overwrite a Message already set on a
                        // supplied instance.
                        if (message != null) instance.Message = message;
                        break;
                    case 4:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCSendSimplePopupMessagePacket(); ProtoReader.NoteObject(instance, source); }
                        instance.StringTableId = source.ReadInt32();
                        break;
                        default:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCSendSimplePopupMessagePacket(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCSendSimplePopupMessagePacket(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Data is written as a nested length-delimited message under field 1. When Data is null,
        /// the packet is written as an empty message.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCAnnouncementMessagePacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCAnnouncementMessagePacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCAnnouncementMessagePacket), instance.GetType());

            global::SytaVia.AnnouncementMessageData tmp1 = instance.Data;
            if (tmp1 != null)
            {
                // WireType.String marks a length-delimited field. It is used here for a nested
                // message, not only for text.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                var token = ProtoWriter.StartSubItem(tmp1, dest);
                Write(tmp1, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        private static global::M2Share.Packet.CGPacket.GCAnnouncementMessagePacket Read(global::M2Share.Packet.CGPacket.GCAnnouncementMessagePacket instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCAnnouncementMessagePacket(); ProtoReader.NoteObject(instance, source); }
                        // The current Data, possibly null, is handed to the nested Read, and the
                        // result replaces Data only when it is non-null. A repeated field 1 is
                        // therefore read against whatever Data already holds.
                        global::SytaVia.AnnouncementMessageData tmp1 = instance.Data;
                        // The sub-item token confines the nested Read to this field's bytes.
                        // EndSubItem must follow before the outer loop reads the next header.
                        var token1 = ProtoReader.StartSubItem(source);
                        var trgt1 = Read(tmp1, source);
                        ProtoReader.EndSubItem(token1, source);
                        if (trgt1 != null) { instance.Data = trgt1; }
                        break;
                        default:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCAnnouncementMessagePacket(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCAnnouncementMessagePacket(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// This has the same shape as the announcement packet: one optional nested
        /// AnnouncementMessageData under field 1.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCRemoveAnnouncementMessagePacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.GCRemoveAnnouncementMessagePacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCRemoveAnnouncementMessagePacket), instance.GetType());

            global::SytaVia.AnnouncementMessageData tmp1 = instance.Data;
            if (tmp1 != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                var token = ProtoWriter.StartSubItem(tmp1, dest);
                Write(tmp1, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// This reads field 1 into Data the same way the announcement packet's Read does. Other
        /// fields are skipped.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCRemoveAnnouncementMessagePacket Read(global::M2Share.Packet.CGPacket.GCRemoveAnnouncementMessagePacket instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCRemoveAnnouncementMessagePacket(); ProtoReader.NoteObject(instance, source); }
                        global::SytaVia.AnnouncementMessageData tmp1 = instance.Data;
                        var token1 = ProtoReader.StartSubItem(source);
                        var trgt1 = Read(tmp1, source);
                        ProtoReader.EndSubItem(token1, source);
                        // Data is left as it was when the nested Read yields null.
                        if (trgt1 != null) { instance.Data = trgt1; }
                        break;
                        default:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCRemoveAnnouncementMessagePacket(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::M2Share.Packet.CGPacket.GCRemoveAnnouncementMessagePacket(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Reason is written as field 1 only when it is not the enum's default. A default Reason
        /// yields an empty message.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGTerminateAppPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGTerminateAppPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGTerminateAppPacket), instance.GetType());

            global::SytaVia.AppTerminateReason tmp1 = instance.Reason;
            if (tmp1 != default(global::SytaVia.AppTerminateReason))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)tmp1, dest);
            }
        }

        /// <summary>
        /// Field 1 is cast back to AppTerminateReason from a raw int32. Any other field is skipped.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGTerminateAppPacket Read(global::M2Share.Packet.CGPacket.CGTerminateAppPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.CGTerminateAppPacket(); ProtoReader.NoteObject(instance, source); }
                        instance.Reason = (global::SytaVia.AppTerminateReason)source.ReadInt32();
                        break;
                        default:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.CGTerminateAppPacket(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::M2Share.Packet.CGPacket.CGTerminateAppPacket(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// AccessToken is written as field 1 when non-null, and NewVendorType as field 2 when it is
        /// not the enum default. Either may be absent from the output.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGChangeVendorReqPacket instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::M2Share.Packet.CGPacket.CGChangeVendorReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGChangeVendorReqPacket), instance.GetType());

            string tmp1 = instance.AccessToken;
            if (tmp1 != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(tmp1, dest);
            }
            global::SytaVia.VendorType tmp2 = instance.NewVendorType;
            if (tmp2 != default(global::SytaVia.VendorType))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)tmp2, dest);
            }
        }

        /// <summary>
        /// Field 1 is read as AccessToken and field 2 as NewVendorType. A supplied instance keeps
        /// any member whose field is missing from the data.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGChangeVendorReqPacket Read(global::M2Share.Packet.CGPacket.CGChangeVendorReqPacket instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.CGChangeVendorReqPacket(); ProtoReader.NoteObject(instance, source); }
                        string accessToken = source.ReadString();
                        // A null string keeps the existing AccessToken, which matches the writer's
                        // rule of omitting a null token.
                        if (accessToken != null) instance.AccessToken = accessToken;
                        break;
                    case 2:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.CGChangeVendorReqPacket(); ProtoReader.NoteObject(instance, source); }
                        // A NewVendorType that was omitted because it held the default is never
                        // read here, so a fresh packet keeps the enum's default.
                        instance.NewVendorType = (global::SytaVia.VendorType)source.ReadInt32();
                        break;
                        default:
                        if (instance == null) { instance = new global::M2Share.Packet.CGPacket.CGChangeVendorReqPacket(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            // An empty message still yields a new packet, with a null AccessToken and the default
            // NewVendorType.
            if (instance == null) { instance = new global::M2Share.Packet.CGPacket.CGChangeVendorReqPacket(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }
    }


#pragma warning restore CS1591, CS0612, CS3021, IDE1006
