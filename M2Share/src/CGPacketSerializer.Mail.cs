/*
 * Converts mail packets and one realtime-match request to and from the protobuf wire format
 * through static Write and Read overloads on a shared TypeModel. Each Write checks the exact
 * runtime type, then emits fields in ascending field-number order, omitting scalars that hold
 * their default value and null references. Each Read loops over field headers and dispatches on
 * the field number, creating its instance only when first needed. It skips unrecognised fields and
 * returns a non-null object even for an empty message. Nested messages and repeated fields are
 * framed with StartSubItem/EndSubItem or consecutive headers, and their contents are delegated to
 * the matching overload.
 */
using M2Share.Packet.CGPacket;
    using SytaVia;
using ProtoBuf;
using ProtoBuf.Meta;
    using System;
    using System.Collections.Generic;

    public sealed partial class CGPacketSerializer : TypeModel
    {
        /// <summary>
        /// Decodes a delete-mail request whose only known field is 1, MailId as a varint int64. A
        /// non-null instance passed in is filled in place; otherwise one is created on the first
        /// field or at the end.
        /// </summary>
        private static CGDeleteMailReqPacket Read(CGDeleteMailReqPacket instance, ProtoReader reader)
        {
            // ReadFieldHeader returns 0 once the current message or sub-item has no more fields,
            // which ends the loop.
            while (reader.ReadFieldHeader() > 0)
            {
                int num;
                // Maps the field number to a case index: field 1 goes to case 0, and every other
                // number falls to default.
                switch (((num = reader.FieldNumber) == 1) ? 0 : 1)
                {
                    case 0:
                        // The `!= null` test is always true right after `new`, so this block runs
                        // exactly when a fresh object was created. NoteObject then records that
                        // object with the reader before any field is assigned.
                        if ((instance == null) && (instance = new CGDeleteMailReqPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        instance.MailId = reader.ReadInt64();
                        break;

                    default:
                        if ((instance == null) && (instance = new CGDeleteMailReqPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        // SkipField consumes the unknown field's payload according to its wire
                        // type. Without it, the next ReadFieldHeader would start inside that
                        // payload and misparse the stream.
                        reader.SkipField();
                        break;
                }
            }
            // Covers a message with zero fields: the loop never ran, so the caller still receives
            // a default-valued object rather than null.
            if ((instance == null) && (instance = new CGDeleteMailReqPacket()) != null)
            {
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Encodes a read-mail answer as Delete=1, ErrorCode=2, MailId=3 and SimpleRewardItem=4. A
        /// derived type is rejected through ThrowUnexpectedSubtype before anything is written.
        /// </summary>
        private static void Write(GCReadMailAnsPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(GCReadMailAnsPacket))
            {
                ThrowUnexpectedSubtype(typeof(GCReadMailAnsPacket), value.GetType());
            }
            // Default values produce no bytes at all. For example, Delete=false, ErrorCode=SUCCESS
            // and MailId=0 encode as an empty field set apart from the reward item. The reader
            // then leaves those properties at their constructed values.
            bool delete = value.Delete;
            if (delete)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(delete, writer);
            }
            ContentsErrorCode errorCode = value.ErrorCode;
            if (errorCode != ContentsErrorCode.SUCCESS)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                // The enum is cast to int and written as a varint, so any numeric value of
                // ContentsErrorCode is sent unchanged, including ones without a named member.
                ProtoWriter.WriteInt32((int) errorCode, writer);
            }
            long mailId = value.MailId;
            if (mailId != 0L)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt64(mailId, writer);
            }
            SimpleRewardItem simpleRewardItem = value.SimpleRewardItem;
            if (simpleRewardItem != null)
            {
                // The reward item is written as a length-delimited sub-message. StartSubItem opens
                // the frame, the SimpleRewardItem overload writes its contents, and EndSubItem
                // closes the frame with the token, so these three calls must stay paired and in
                // this order.
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(simpleRewardItem, writer);
                Write(simpleRewardItem, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        private static GCReadMailAnsPacket Read(GCReadMailAnsPacket instance, ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num;
                // Remaps field numbers to case indexes in two halves. For example, field 1 gives
                // case 2 (Delete), 2 gives case 3 (ErrorCode), 3 gives case 0 (MailId) and 4 gives
                // case 1 (SimpleRewardItem). Any other number, such as 7, takes the `num <= 2`
                // false branch, fails both equality tests and gives 5, the default case.
                switch ((((num = reader.FieldNumber) <= 2) ? ((num == 1) ? 2 : ((num == 2) ? 3 : 4)) : ((num == 3) ? 0 : ((num == 4) ? 1 : 5))))
                {
                    case 0:
                        if ((instance == null) && (instance = new GCReadMailAnsPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        instance.MailId = reader.ReadInt64();
                        break;

                    case 1:
                    {
                        if ((instance == null) && (instance = new GCReadMailAnsPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        // The current SimpleRewardItem, possibly null, is handed to the nested
                        // Read together with the reader positioned inside the sub-message frame.
                        // EndSubItem must follow so the reader leaves that frame before the next
                        // outer header.
                        SimpleRewardItem simpleRewardItem = instance.SimpleRewardItem;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        SimpleRewardItem item = Read(simpleRewardItem, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // Both halves test the same condition. The property is replaced only when
                        // the nested read produced an object, so a null result keeps whatever
                        // value was there.
                        if ((item != null) && (item != null))
                        {
                            instance.SimpleRewardItem = item;
                        }
                        break;
                    }
                    case 2:
                        if ((instance == null) && (instance = new GCReadMailAnsPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        instance.Delete = reader.ReadBoolean();
                        break;

                    case 3:
                        if ((instance == null) && (instance = new GCReadMailAnsPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        // Casting the int to the enum performs no range check, so an error number
                        // the enum does not name is stored as-is.
                        instance.ErrorCode = (ContentsErrorCode) reader.ReadInt32();
                        break;

                    default:
                        if ((instance == null) && (instance = new GCReadMailAnsPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        reader.SkipField();
                        break;
                }
            }
            if ((instance == null) && (instance = new GCReadMailAnsPacket()) != null)
            {
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Encodes a delete-mail answer with ErrorCode as field 1 and MailId as field 2. These
        /// numbers differ from the read-mail answer, where ErrorCode is 2 and MailId is 3, so the
        /// two layouts cannot be shared.
        /// </summary>
        private static void Write(GCDeleteMailAnsPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(GCDeleteMailAnsPacket))
            {
                ThrowUnexpectedSubtype(typeof(GCDeleteMailAnsPacket), value.GetType());
            }
            ContentsErrorCode errorCode = value.ErrorCode;
            if (errorCode != ContentsErrorCode.SUCCESS)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int) errorCode, writer);
            }
            long mailId = value.MailId;
            if (mailId != 0L)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt64(mailId, writer);
            }
        }

        private static GCDeleteMailAnsPacket Read(GCDeleteMailAnsPacket instance, ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num;
                // Field 1 gives case 0, field 2 gives case 1, and any other field gives 2, the
                // default case.
                switch (((num = reader.FieldNumber) == 1) ? 0 : ((num == 2) ? 1 : 2))
                {
                    case 0:
                        if ((instance == null) && (instance = new GCDeleteMailAnsPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        instance.ErrorCode = (ContentsErrorCode) reader.ReadInt32();
                        break;

                    case 1:
                        if ((instance == null) && (instance = new GCDeleteMailAnsPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        instance.MailId = reader.ReadInt64();
                        break;

                    default:
                        if ((instance == null) && (instance = new GCDeleteMailAnsPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        reader.SkipField();
                        break;
                }
            }
            if ((instance == null) && (instance = new GCDeleteMailAnsPacket()) != null)
            {
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Encodes the mail-info notification as a single length-delimited field 1 holding
        /// MailInfo. When MailInfo is null, the message body is empty.
        /// </summary>
        private static void Write(GCMailInfoNotifyPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(GCMailInfoNotifyPacket))
            {
                ThrowUnexpectedSubtype(typeof(GCMailInfoNotifyPacket), value.GetType());
            }
            MailInfo mailInfo = value.MailInfo;
            if (mailInfo != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(mailInfo, writer);
                Write(mailInfo, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        private static GCMailInfoNotifyPacket Read(GCMailInfoNotifyPacket instance, ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num;
                switch (((num = reader.FieldNumber) == 1) ? 0 : 1)
                {
                    case 0:
                    {
                        if ((instance == null) && (instance = new GCMailInfoNotifyPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        // Same nested pattern as the reward item: the existing MailInfo goes to
                        // the MailInfo Read overload inside the sub-item frame. The property is
                        // assigned only when that read returned a non-null object.
                        MailInfo info = instance.MailInfo;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        MailInfo item = Read(info, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if ((item != null) && (item != null))
                        {
                            instance.MailInfo = item;
                        }
                        break;
                    }
                    default:
                        if ((instance == null) && (instance = new GCMailInfoNotifyPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        reader.SkipField();
                        break;
                }
            }
            if ((instance == null) && (instance = new GCMailInfoNotifyPacket()) != null)
            {
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Encodes the read-all-in-tab request. MailCategory is field 1 and is omitted when it
        /// equals Normal. MailIdSet is field 2, written unpacked with one header per id.
        /// </summary>
        private static void Write(CGReadMailTabAllReqPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(CGReadMailTabAllReqPacket))
            {
                ThrowUnexpectedSubtype(typeof(CGReadMailTabAllReqPacket), value.GetType());
            }
            MailTabCategory mailCategory = value.MailCategory;
            if (mailCategory != MailTabCategory.Normal)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int) mailCategory, writer);
            }
            HashSet<long> mailIdSet = value.MailIdSet;
            if (mailIdSet != null)
            {
                // HashSet enumeration order is not defined, so two equal sets may produce their
                // ids in different byte orders. A null set writes nothing, while an empty set also
                // writes nothing, so the reader cannot tell the two apart.
                foreach (long num in mailIdSet)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(num, writer);
                }
            }
        }

        private static CGReadMailTabAllReqPacket Read(CGReadMailTabAllReqPacket instance, ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num;
                switch (((num = reader.FieldNumber) == 1) ? 0 : ((num == 2) ? 1 : 2))
                {
                    case 0:
                        if ((instance == null) && (instance = new CGReadMailTabAllReqPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        // The int is narrowed to byte inside `checked`, so a value outside 0..255,
                        // for example 256 or -1, throws OverflowException instead of wrapping.
                        instance.MailCategory = (MailTabCategory) checked((byte) reader.ReadInt32());
                        break;

                    case 1:
                    {
                        if ((instance == null) && (instance = new CGReadMailTabAllReqPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        // The original reference is kept in `set` so the code below can tell
                        // whether ids were added to the existing collection or to a newly created
                        // one.
                        HashSet<long> values = instance.MailIdSet;
                        HashSet<long> set = values;
                        if (values == null)
                        {
                            values = new HashSet<long>();
                        }
                        // Repeated scalars arrive in two forms. Wire type String means packed, one
                        // length-delimited block of varints read until HasSubValue reports the
                        // block is exhausted. Otherwise each id has its own header, and
                        // TryReadFieldHeader keeps reading while the next header carries the same
                        // field number.
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                // HashSet.Add ignores duplicates, so ids 5, 5, 7 on the wire end
                                // up as the two-element set {5, 7}.
                                values.Add(reader.ReadInt64());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                values.Add(reader.ReadInt64());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        // When the existing set was filled in place, the property already points
                        // to it, so `values` is cleared to skip a redundant assignment. Only a
                        // newly created set is stored on the instance.
                        if ((set != null) && (values == set))
                        {
                            values = null;
                        }
                        if (values != null)
                        {
                            instance.MailIdSet = values;
                        }
                        break;
                    }
                    default:
                        if ((instance == null) && (instance = new CGReadMailTabAllReqPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        reader.SkipField();
                        break;
                }
            }
            if ((instance == null) && (instance = new CGReadMailTabAllReqPacket()) != null)
            {
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Encodes the read-all answer: ErrorCode as field 1, MailIdList as repeated unpacked field
        /// 2, and each ReadAllMailResultInfo as its own length-delimited field 3.
        /// </summary>
        private static void Write(GCReadMailTabAllAnsPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(GCReadMailTabAllAnsPacket))
            {
                ThrowUnexpectedSubtype(typeof(GCReadMailTabAllAnsPacket), value.GetType());
            }
            ContentsErrorCode errorCode = value.ErrorCode;
            if (errorCode != ContentsErrorCode.SUCCESS)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int) errorCode, writer);
            }
            List<long> mailIdList = value.MailIdList;
            if (mailIdList != null)
            {
                // List order is preserved on the wire, so the reader rebuilds MailIdList in the
                // same order, appending after any ids already present.
                foreach (long num in mailIdList)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(num, writer);
                }
            }
            List<ReadAllMailResultInfo> readAllMailResultInfoList = value.ReadAllMailResultInfoList;
            if (readAllMailResultInfoList != null)
            {
                // Each result entry gets its own header and sub-item frame. A list of three
                // entries therefore produces three separate field-3 records, each written by the
                // ReadAllMailResultInfo overload.
                foreach (ReadAllMailResultInfo info in readAllMailResultInfoList)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(info, writer);
                    Write(info, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        private static GCReadMailTabAllAnsPacket Read(GCReadMailTabAllAnsPacket instance, ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num;
                // Field 1 gives case 0 (ErrorCode), 2 gives case 1 (MailIdList), 3 gives case 2
                // (result entries), and anything else gives 3, the default case.
                switch (((num = reader.FieldNumber) == 1) ? 0 : ((num == 2) ? 1 : ((num == 3) ? 2 : 3)))
                {
                    case 0:
                        if ((instance == null) && (instance = new GCReadMailTabAllAnsPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        instance.ErrorCode = (ContentsErrorCode) reader.ReadInt32();
                        break;

                    case 1:
                    {
                        if ((instance == null) && (instance = new GCReadMailTabAllAnsPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        List<long> values = instance.MailIdList;
                        List<long> list = values;
                        if (values == null)
                        {
                            values = new List<long>();
                        }
                        // Like the id set above, both packed and unpacked forms of field 2 are
                        // accepted. Ids are appended, so a list that already held entries keeps
                        // them ahead of the decoded ones.
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                values.Add(reader.ReadInt64());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                values.Add(reader.ReadInt64());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        if ((list != null) && (values == list))
                        {
                            values = null;
                        }
                        if (values != null)
                        {
                            instance.MailIdList = values;
                        }
                        break;
                    }
                    case 2:
                    {
                        if ((instance == null) && (instance = new GCReadMailTabAllAnsPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        // Unlike the id list, there is no packed branch here, because protobuf
                        // packs only scalar numeric types and sub-messages always come as separate
                        // length-delimited fields. The original reference is again kept to decide
                        // whether the property needs assigning.
                        List<ReadAllMailResultInfo> itemList = instance.ReadAllMailResultInfoList;
                        List<ReadAllMailResultInfo> list3 = itemList;
                        if (itemList == null)
                        {
                            itemList = new List<ReadAllMailResultInfo>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            SubItemToken token2 = ProtoReader.StartSubItem(reader);
                            // Each entry is read from `default`, so the nested overload builds a
                            // new object for every record. The result is then appended even when
                            // several consecutive field-3 records follow.
                            ReadAllMailResultInfo item = Read(default(ReadAllMailResultInfo), reader);
                            ProtoReader.EndSubItem(token2, reader);
                            itemList.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // A list that was filled in place already sits on the instance, so only a
                        // newly created list is assigned.
                        if ((list3 != null) && (itemList == list3))
                        {
                            itemList = null;
                        }
                        if (itemList != null)
                        {
                            instance.ReadAllMailResultInfoList = itemList;
                        }
                        break;
                    }
                    default:
                        if ((instance == null) && (instance = new GCReadMailTabAllAnsPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        reader.SkipField();
                        break;
                }
            }
            if ((instance == null) && (instance = new GCReadMailTabAllAnsPacket()) != null)
            {
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Encodes the delete-mail notification as repeated unpacked field 1 carrying mail ids. A
        /// null list writes an empty message.
        /// </summary>
        private static void Write(GCDeleteMailNotifyPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(GCDeleteMailNotifyPacket))
            {
                ThrowUnexpectedSubtype(typeof(GCDeleteMailNotifyPacket), value.GetType());
            }
            List<long> mailIdList = value.MailIdList;
            if (mailIdList != null)
            {
                foreach (long num in mailIdList)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(num, writer);
                }
            }
        }

        private static GCDeleteMailNotifyPacket Read(GCDeleteMailNotifyPacket instance, ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                int num;
                switch (((num = reader.FieldNumber) == 1) ? 0 : 1)
                {
                    case 0:
                    {
                        if ((instance == null) && (instance = new GCDeleteMailNotifyPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        List<long> values = instance.MailIdList;
                        List<long> list = values;
                        if (values == null)
                        {
                            values = new List<long>();
                        }
                        // Accepts packed or unpacked ids for field 1 and appends them to any
                        // existing list, following the same reference check before assignment.
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                values.Add(reader.ReadInt64());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                values.Add(reader.ReadInt64());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        if ((list != null) && (values == list))
                        {
                            values = null;
                        }
                        if (values != null)
                        {
                            instance.MailIdList = values;
                        }
                        break;
                    }
                    default:
                        if ((instance == null) && (instance = new GCDeleteMailNotifyPacket()) != null)
                        {
                            ProtoReader.NoteObject(instance, reader);
                        }
                        reader.SkipField();
                        break;
                }
            }
            if ((instance == null) && (instance = new GCDeleteMailNotifyPacket()) != null)
            {
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// The send-mail notification has no fields. Write only enforces the exact type and
        /// produces an empty message body.
        /// </summary>
        private static void Write(GCSendMailNotifyPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(GCSendMailNotifyPacket))
            {
                ThrowUnexpectedSubtype(typeof(GCSendMailNotifyPacket), value.GetType());
            }
        }

        /// <summary>
        /// Every field header found is skipped, so the result carries no decoded data. The instance
        /// is still created and noted on the first header or at the end.
        /// </summary>
        private static GCSendMailNotifyPacket Read(GCSendMailNotifyPacket instance, ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                if ((instance == null) && (instance = new GCSendMailNotifyPacket()) != null)
                {
                    ProtoReader.NoteObject(instance, reader);
                }
                reader.SkipField();
            }
            if ((instance == null) && (instance = new GCSendMailNotifyPacket()) != null)
            {
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Encodes the realtime match registration. NpcIdList and PcClassIdList are repeated
        /// unpacked fields 1 and 2 in list order. RealtimeMatchType is field 3 and is omitted when
        /// it is None. StageId is field 4 and is omitted when it is 0.
        /// </summary>
        private static void Write(CGRealtimeMatchRegisterReqPacket value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(CGRealtimeMatchRegisterReqPacket))
            {
                ThrowUnexpectedSubtype(typeof(CGRealtimeMatchRegisterReqPacket), value.GetType());
            }
            List<long> npcIdList = value.NpcIdList;
            if (npcIdList != null)
            {
                foreach (long num in npcIdList)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(num, writer);
                }
            }
            List<long> pcClassIdList = value.PcClassIdList;
            if (pcClassIdList != null)
            {
                foreach (long num2 in pcClassIdList)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(num2, writer);
                }
            }
            RealtimeMatchType realtimeMatchType = value.RealtimeMatchType;
            if (realtimeMatchType != RealtimeMatchType.None)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                // The match type goes out as an int32 varint, so only its numeric value crosses
                // the wire.
                ProtoWriter.WriteInt32((int) realtimeMatchType, writer);
            }
            int stageId = value.StageId;
            if (stageId != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(stageId, writer);
            }
        }
    }
