/*
 * Converts a group of game packet classes to and from protocol buffer bytes by hand, inside a
 * serializer model derived from the protobuf-net TypeModel. Each packet type has a Write that
 * emits only its non-default members, in rising field-number order, and a Read that loops over
 * incoming field headers, fills the object by field number and skips field numbers it does not
 * know. Each Read creates its target object lazily when the first field arrives and registers it
 * with the reader through NoteObject. If the message held no fields, the object is created after
 * the loop instead, so a Read never returns null. Nested comment records, class data and lists go
 * through other Write and Read overloads of the same partial class, wrapped in sub-item tokens
 * that must be started and ended in matching pairs.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

    public sealed partial class CGPacketSerializer : TypeModel
    {
        /// <summary>
        /// Rebuilds a write-comment answer from field 1, the error code, and field 2, the NPC table
        /// id. The obj argument may be null, or an existing instance whose members the incoming
        /// fields overwrite.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCWriteIllustratedNpcCommentAnsPacket Read(M2Share.Packet.CGPacket.GCWriteIllustratedNpcCommentAnsPacket obj, ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns zero once the current message, or the current sub-item's
            // length, is used up, and that ends the loop. Fields may arrive in any order, and a
            // field that appears twice simply overwrites the earlier value.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            // The same null check appears in every case, so the object is created
                            // only when the first field is seen. NoteObject registers it with the
                            // reader right after creation, before any value is read into it.
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCWriteIllustratedNpcCommentAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // The error code travels as a plain int32 varint and is cast straight
                            // to the enum, so a number that the enum does not name is still stored
                            // as it came.
                            SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
                            obj.ErrorCode = errorCode;


                            break;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCWriteIllustratedNpcCommentAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            int npcTableId = reader.ReadInt32();
                            obj.NpcTableId = npcTableId;


                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCWriteIllustratedNpcCommentAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // Unknown field numbers are skipped rather than rejected, so a sender
                            // that adds extra fields does not break this reader. The object is
                            // still created first, so a message holding only unknown fields yields
                            // an empty instance.
                            reader.SkipField();


                            break;

                        }
                }
            }
            // An empty message, for example one whose every member held its default and so was
            // never written, leaves obj null after the loop. A default instance is made here so
            // the caller always gets an object back.
            if (obj == null)
            {
                obj = new M2Share.Packet.CGPacket.GCWriteIllustratedNpcCommentAnsPacket();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }


        /// <summary>
        /// Writes a comment-page request as up to three varint fields: 1 the ordering flag, 2 the
        /// NPC table id and 3 the page number.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGLoadIllustratedNpcCommentPageReqPacket obj, ProtoWriter writer)
        {
            // Only the exact type is accepted. An instance of a subclass makes
            // ThrowUnexpectedSubtype throw, because this writer emits only the members of this one
            // type.
            if (obj.GetType() != typeof(M2Share.Packet.CGPacket.CGLoadIllustratedNpcCommentPageReqPacket))
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGLoadIllustratedNpcCommentPageReqPacket), obj.GetType());
            bool isRecomandOrder = obj.IsRecomandOrder;
            // Each member is written only when it differs from its type default. A false flag, a
            // zero table id or a zero page therefore produces no bytes at all, and the reading
            // side leaves that member as the constructed object has it.
            if (isRecomandOrder != default(bool))
            {
                // Field 1 with wire type Variant encodes as the single header byte 0x08 (1 shifted
                // left by 3, or 0), followed by the byte 0x01 for true.
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(isRecomandOrder, writer);
            }
            int npcTableId = obj.NpcTableId;
            if (npcTableId != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(npcTableId, writer);
            }
            int page = obj.Page;
            if (page != default(int))
            {
                // Example: page 3 becomes the header byte 0x18 (3 shifted left by 3, or 0) and
                // then the varint byte 0x03. A negative page would be written as a ten-byte
                // varint, because int32 values are sign-extended.
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(page, writer);
            }
        }


        /// <summary>
        /// Reads the page request back. Fields 1 to 3 match the numbers the writer uses, but they
        /// are accepted in any order, and any field that is absent keeps the object's current
        /// value.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGLoadIllustratedNpcCommentPageReqPacket Read(M2Share.Packet.CGPacket.CGLoadIllustratedNpcCommentPageReqPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.CGLoadIllustratedNpcCommentPageReqPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            bool isRecomandOrder = reader.ReadBoolean();
                            obj.IsRecomandOrder = isRecomandOrder;


                            break;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.CGLoadIllustratedNpcCommentPageReqPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            int npcTableId = reader.ReadInt32();
                            obj.NpcTableId = npcTableId;


                            break;
                        }
                    case 3:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.CGLoadIllustratedNpcCommentPageReqPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // A page value that is absent from the message is never assigned, so a
                            // fresh object keeps its constructed page rather than an explicit
                            // zero.
                            int page = reader.ReadInt32();
                            obj.Page = page;


                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.CGLoadIllustratedNpcCommentPageReqPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            reader.SkipField();


                            break;

                        }
                }
            }
            if (obj == null)
            {
                obj = new M2Share.Packet.CGPacket.CGLoadIllustratedNpcCommentPageReqPacket();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }


        /// <summary>
        /// Writes a page answer: field 1 holds the error code, followed by one field-2 entry per
        /// comment, in list order, each as a length-prefixed sub-message.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCLoadIllustratedNpcCommentPageAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(M2Share.Packet.CGPacket.GCLoadIllustratedNpcCommentPageAnsPacket))
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCLoadIllustratedNpcCommentPageAnsPacket), obj.GetType());
            SytaVia.ContentsErrorCode errorCode = obj.ErrorCode;
            // The enum member with value zero is the default and is left out, so an answer
            // carrying that code and no comments becomes an empty message.
            if (errorCode != default(SytaVia.ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)errorCode, writer);
            }
            List<SytaVia.IllustratedNpcCommentInfo> list = obj.IllustratedNpcCommentInfoList;
            // A null list writes nothing, and an empty list also writes nothing, so the two look
            // the same on the wire and the reader cannot tell them apart.
            if (list != null)
            {


                List<SytaVia.IllustratedNpcCommentInfo> items = list;
                {
                    foreach (SytaVia.IllustratedNpcCommentInfo item in items)
                    {
                        // Wire type String here means length-delimited, so the header byte is 0x12
                        // (2 shifted left by 3, or 2). StartSubItem opens a length-prefixed block
                        // and EndSubItem closes it once the nested Write has emitted the comment's
                        // own fields; the token ties the two calls together.
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        // Overload resolution picks the IllustratedNpcCommentInfo writer of this
                        // partial class, so the nested record's layout is defined there and not
                        // here.
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }


        /// <summary>
        /// Reads the page answer. Field 2 may appear many times, and each occurrence becomes one
        /// comment record appended to the answer's list.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCLoadIllustratedNpcCommentPageAnsPacket Read(M2Share.Packet.CGPacket.GCLoadIllustratedNpcCommentPageAnsPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCLoadIllustratedNpcCommentPageAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
                            obj.ErrorCode = errorCode;


                            break;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCLoadIllustratedNpcCommentPageAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // Any list already on the object is kept and appended to. Reading into
                            // an already filled object therefore adds comments after the ones it
                            // holds rather than replacing them.
                            List<SytaVia.IllustratedNpcCommentInfo> list = obj.IllustratedNpcCommentInfoList;
                            List<SytaVia.IllustratedNpcCommentInfo> oldVal3 = list;
                            if (list == null)
                            {
                                list = new List<SytaVia.IllustratedNpcCommentInfo>();
                            }
                            // The field number is saved so the do-while can keep consuming
                            // adjacent entries of the same field. TryReadFieldHeader advances only
                            // when the next header carries that number; otherwise it leaves the
                            // header for the outer loop.
                            int num3 = reader.FieldNumber;
                            do

                            {
                                // Passing null to Read makes a fresh comment object for every
                                // element. The sub-item token bounds that nested read to the
                                // entry's length prefix, so the inner ReadFieldHeader returns zero
                                // at the entry's end instead of running into the next field.
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                var newVal = Read((SytaVia.IllustratedNpcCommentInfo)null, reader);
                                ProtoReader.EndSubItem(token, reader);
                                list.Add(newVal);
                            }
                            while (reader.TryReadFieldHeader(num3));
                            // A list that was already on the object was filled in place and needs
                            // no assignment, so the comparison turns it into null and only a newly
                            // made list is stored. Example: a first run of field 2 on a fresh
                            // object creates and stores the list, and a later, non-adjacent run of
                            // field 2 finds that list and appends to it.
                            list = object.ReferenceEquals(oldVal3, list) ? null : list;
                            if (list != null)
                            {
                                obj.IllustratedNpcCommentInfoList = list;
                            }


                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCLoadIllustratedNpcCommentPageAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            reader.SkipField();


                            break;

                        }
                }
            }
            if (obj == null)
            {
                obj = new M2Share.Packet.CGPacket.GCLoadIllustratedNpcCommentPageAnsPacket();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }


        /// <summary>
        /// Writes a recommend request with field 1 holding the NPC table id as an int32 varint and
        /// field 2 holding the PC id as an int64 varint.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGRecomandIllustratedNpcCommentReqPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(M2Share.Packet.CGPacket.CGRecomandIllustratedNpcCommentReqPacket))
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGRecomandIllustratedNpcCommentReqPacket), obj.GetType());
            int npcTableId = obj.NpcTableId;
            if (npcTableId != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(npcTableId, writer);
            }
            long pcId = obj.PcId;
            // A zero PC id is omitted like any other default. Larger ids fit, because WriteInt64
            // uses a varint of up to ten bytes.
            if (pcId != default(long))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt64(pcId, writer);
            }
        }


        /// <summary>
        /// Reads the recommend request, restoring the table id from field 1 and the PC id from
        /// field 2 and skipping anything else.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGRecomandIllustratedNpcCommentReqPacket Read(M2Share.Packet.CGPacket.CGRecomandIllustratedNpcCommentReqPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.CGRecomandIllustratedNpcCommentReqPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            int npcTableId = reader.ReadInt32();
                            obj.NpcTableId = npcTableId;


                            break;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.CGRecomandIllustratedNpcCommentReqPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // ReadInt64 reads the full 64-bit value, so ids beyond the int range
                            // survive the round trip intact.
                            long pcId = reader.ReadInt64();
                            obj.PcId = pcId;


                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.CGRecomandIllustratedNpcCommentReqPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            reader.SkipField();


                            break;

                        }
                }
            }
            if (obj == null)
            {
                obj = new M2Share.Packet.CGPacket.CGRecomandIllustratedNpcCommentReqPacket();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }


        /// <summary>
        /// Writes a recommend answer with the error code in field 1 and the NPC table id in field
        /// 2, both as varints and both omitted when zero.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCRecomandIllustratedNpcCommentAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(M2Share.Packet.CGPacket.GCRecomandIllustratedNpcCommentAnsPacket))
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRecomandIllustratedNpcCommentAnsPacket), obj.GetType());
            SytaVia.ContentsErrorCode errorCode = obj.ErrorCode;
            if (errorCode != default(SytaVia.ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)errorCode, writer);
            }
            int npcTableId = obj.NpcTableId;
            if (npcTableId != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(npcTableId, writer);
            }
        }


        /// <summary>
        /// Reads the recommend answer with the same field numbering as the writer above. A missing
        /// field leaves the corresponding member untouched.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCRecomandIllustratedNpcCommentAnsPacket Read(M2Share.Packet.CGPacket.GCRecomandIllustratedNpcCommentAnsPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCRecomandIllustratedNpcCommentAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
                            obj.ErrorCode = errorCode;


                            break;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCRecomandIllustratedNpcCommentAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            int npcTableId = reader.ReadInt32();
                            obj.NpcTableId = npcTableId;


                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCRecomandIllustratedNpcCommentAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            reader.SkipField();


                            break;

                        }
                }
            }
            if (obj == null)
            {
                obj = new M2Share.Packet.CGPacket.GCRecomandIllustratedNpcCommentAnsPacket();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }


        /// <summary>
        /// Writes a notice that carries at most one nested comment record in field 1, whose header
        /// byte is 0x0A. If the record is null, the notice is written as an empty message.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCLoadIllustratedNpcMyCommentNotiPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(M2Share.Packet.CGPacket.GCLoadIllustratedNpcMyCommentNotiPacket))
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCLoadIllustratedNpcMyCommentNotiPacket), obj.GetType());
            SytaVia.IllustratedNpcCommentInfo illustratedNpcCommentInfo = obj.IllustratedNpcCommentInfo;
            if (illustratedNpcCommentInfo != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(illustratedNpcCommentInfo, writer);
                Write(illustratedNpcCommentInfo, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }


        /// <summary>
        /// Reads the notice, merging any field-1 sub-message into the comment record the object
        /// already holds.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCLoadIllustratedNpcMyCommentNotiPacket Read(M2Share.Packet.CGPacket.GCLoadIllustratedNpcMyCommentNotiPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCLoadIllustratedNpcMyCommentNotiPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // The current record, if there is one, is handed to Read so that
                            // incoming fields merge into it. A second field-1 entry therefore
                            // updates the same record instead of replacing it.
                            var oldVal1 = obj.IllustratedNpcCommentInfo;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            var newVal = Read(oldVal1, reader);
                            ProtoReader.EndSubItem(token, reader);
                            // Only a non-null result is stored, so a comment record already on the
                            // object is never cleared by this read.
                            if (newVal != null) obj.IllustratedNpcCommentInfo = newVal;


                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCLoadIllustratedNpcMyCommentNotiPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            reader.SkipField();


                            break;

                        }
                }
            }
            if (obj == null)
            {
                obj = new M2Share.Packet.CGPacket.GCLoadIllustratedNpcMyCommentNotiPacket();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }


        /// <summary>
        /// Writes a forced-add request as repeated, unpacked field-1 varints, one header per id.
        /// Example: the ids [5, 7] become the bytes 08 05 08 07, and a null or empty list writes
        /// nothing.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGForcedAddIllustratedNpcReqPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(M2Share.Packet.CGPacket.CGForcedAddIllustratedNpcReqPacket))
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGForcedAddIllustratedNpcReqPacket), obj.GetType());
            List<int> list = obj.NpcTableIdList;
            if (list != null)
            {


                List<int> items = list;
                {
                    foreach (int item in items)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(item, writer);
                    }
                }
            }
        }


        /// <summary>
        /// Reads the forced-add request. Field 1 is accepted in both the unpacked form the writer
        /// produces and the packed form, and the ids go into NpcTableIdList.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGForcedAddIllustratedNpcReqPacket Read(M2Share.Packet.CGPacket.CGForcedAddIllustratedNpcReqPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.CGForcedAddIllustratedNpcReqPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // Ids are appended to any list the object already holds. A fresh list
                            // is made only when the member is null.
                            List<int> list = obj.NpcTableIdList;
                            List<int> oldVal1 = list;
                            if (list == null)
                            {
                                list = new List<int>();
                            }
                            // Wire type String on this integer field means packed encoding: a
                            // single length prefix followed by bare varints. The other branch
                            // handles one header per element; for example, 08 05 08 07 reads 5 and
                            // then 7 through the do-while.
                            if (reader.WireType != global::ProtoBuf.WireType.String)
                            {
                                int num6 = reader.FieldNumber;
                                do
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(num6));
                            }
                            else
                            {
                                SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                // HasSubValue keeps reporting values until the packed block's
                                // length is used up. Example: 0A 02 05 07 yields 5 and 7. A block
                                // of length zero adds nothing, but it still stores a new empty
                                // list when the member was null.
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                            }
                            // As in the page answer, a list that already existed was filled in
                            // place, so only a list created here gets assigned back to the object.
                            list = object.ReferenceEquals(oldVal1, list) ? null : list;
                            if (list != null)
                            {
                                obj.NpcTableIdList = list;
                            }


                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.CGForcedAddIllustratedNpcReqPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            reader.SkipField();


                            break;

                        }
                }
            }
            if (obj == null)
            {
                obj = new M2Share.Packet.CGPacket.CGForcedAddIllustratedNpcReqPacket();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }


        /// <summary>
        /// Writes the forced-add answer in the same unpacked form as the request, one field-1
        /// varint per id in list order.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCForcedAddIllustratedNpcAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(M2Share.Packet.CGPacket.GCForcedAddIllustratedNpcAnsPacket))
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCForcedAddIllustratedNpcAnsPacket), obj.GetType());
            List<int> list = obj.NpcTableIdList;
            if (list != null)
            {


                List<int> items = list;
                {
                    foreach (int item in items)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(item, writer);
                    }
                }
            }
        }


        /// <summary>
        /// Reads the forced-add answer. It accepts packed or unpacked field 1 and appends to any
        /// existing list.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCForcedAddIllustratedNpcAnsPacket Read(M2Share.Packet.CGPacket.GCForcedAddIllustratedNpcAnsPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCForcedAddIllustratedNpcAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            List<int> list = obj.NpcTableIdList;
                            List<int> oldVal1 = list;
                            if (list == null)
                            {
                                list = new List<int>();
                            }
                            // A packed block and separate headers may even alternate within one
                            // message, because each later field-1 occurrence re-enters this case
                            // and appends to the same list.
                            if (reader.WireType != global::ProtoBuf.WireType.String)
                            {
                                int num6 = reader.FieldNumber;
                                do
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(num6));
                            }
                            else
                            {
                                SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                            }
                            list = object.ReferenceEquals(oldVal1, list) ? null : list;
                            if (list != null)
                            {
                                obj.NpcTableIdList = list;
                            }


                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCForcedAddIllustratedNpcAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            reader.SkipField();


                            break;

                        }
                }
            }
            if (obj == null)
            {
                obj = new M2Share.Packet.CGPacket.GCForcedAddIllustratedNpcAnsPacket();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }


        /// <summary>
        /// Writes an undo request holding only the NPC id as an int64 varint in field 1. A zero id
        /// is omitted, so the request then becomes an empty message.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGNpcUndoBreakLimitReqPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(M2Share.Packet.CGPacket.CGNpcUndoBreakLimitReqPacket))
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGNpcUndoBreakLimitReqPacket), obj.GetType());
            long npcId = obj.NpcId;
            if (npcId != default(long))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(npcId, writer);
            }
        }


        /// <summary>
        /// Reads the undo request. An empty message yields an object whose NPC id is left at its
        /// constructed value.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGNpcUndoBreakLimitReqPacket Read(M2Share.Packet.CGPacket.CGNpcUndoBreakLimitReqPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.CGNpcUndoBreakLimitReqPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            long npcId = reader.ReadInt64();
                            obj.NpcId = npcId;


                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.CGNpcUndoBreakLimitReqPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            reader.SkipField();


                            break;

                        }
                }
            }
            if (obj == null)
            {
                obj = new M2Share.Packet.CGPacket.CGNpcUndoBreakLimitReqPacket();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }


        /// <summary>
        /// Writes the undo answer: the error code in field 1, then the NPC class data as a
        /// length-delimited sub-message in field 2, which is left out when the class data is null.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCNpcUndoBreakLimitAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(M2Share.Packet.CGPacket.GCNpcUndoBreakLimitAnsPacket))
                TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCNpcUndoBreakLimitAnsPacket), obj.GetType());
            SytaVia.ContentsErrorCode errorCode = obj.ErrorCode;
            if (errorCode != default(SytaVia.ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)errorCode, writer);
            }
            SytaVia.NpcClassData npcClassData = obj.NpcClassData;
            if (npcClassData != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(npcClassData, writer);
                // The cast selects the Write overload that takes BaseClassData, so the class data
                // is written by that shared base-class writer inside the sub-item block.
                Write((SytaVia.BaseClassData)npcClassData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }


        /// <summary>
        /// Reads the undo answer. It restores the error code and merges field 2 into the NPC class
        /// data the object already holds.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCNpcUndoBreakLimitAnsPacket Read(M2Share.Packet.CGPacket.GCNpcUndoBreakLimitAnsPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCNpcUndoBreakLimitAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)reader.ReadInt32();
                            obj.ErrorCode = errorCode;


                            break;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCNpcUndoBreakLimitAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            var oldVal2 = obj.NpcClassData;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // The existing class data goes through the BaseClassData reader so
                            // that incoming fields merge into it. The result is cast back, so that
                            // reader must return an NpcClassData or null, or the cast throws
                            // InvalidCastException.
                            var newVal = (SytaVia.NpcClassData)Read((SytaVia.BaseClassData)oldVal2, reader);
                            ProtoReader.EndSubItem(token, reader);
                            // A null result keeps whatever class data the object already had,
                            // matching the nested-record handling in the notice reader.
                            if (newVal != null) obj.NpcClassData = newVal;


                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                obj = new M2Share.Packet.CGPacket.GCNpcUndoBreakLimitAnsPacket();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            reader.SkipField();


                            break;

                        }
                }
            }
            // As in every reader here, this creates a default instance when no field was present,
            // so the answer is never returned as null.
            if (obj == null)
            {
                obj = new M2Share.Packet.CGPacket.GCNpcUndoBreakLimitAnsPacket();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }
    }
