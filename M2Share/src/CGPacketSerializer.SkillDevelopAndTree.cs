/*
 * Per-type protobuf-net read and write routines for the best-rank, skill-level, skill-book and
 * skill-tree packets, kept as static overloads on a TypeModel subclass. Each Write first rejects
 * any subclass of the expected type, then emits the fields in ascending field-number order,
 * leaving out every field whose value equals its type's default. Each Read loops over field
 * headers in whatever order they arrive and stores each known field into the matching property. On
 * the first header it creates the packet and registers it with NoteObject, and it skips unknown
 * fields. A body with no fields still produces a new packet, so no Read here returns null. The
 * field numbers and wire types used by a Read and its matching Write must stay identical, or
 * values end up in the wrong property.
 */
using SytaVia;
using M2Share.Packet.CGPacket;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Reads a packet that has no fields of its own. Every header that arrives is skipped, so
        /// extra data from a sender is discarded instead of failing the read. A caller-supplied
        /// instance comes back untouched, and a null one is replaced by a new packet.
        /// </summary>
        private static CGGetMyBestRankReqPacket Read(CGGetMyBestRankReqPacket obj, ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns 0 once the current message or sub-item is used up, which is
            // what ends the loop. Any positive value is the number of the field that follows.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // The instance is created on the first header, before the payload is skipped, so
                // it is registered with the reader at the same point as in the other Read methods.
                if (obj == null)
                {
                    CGGetMyBestRankReqPacket cgGetMyBestRankReqPacket = new CGGetMyBestRankReqPacket();
                    // NoteObject registers the new instance with the reader immediately after
                    // construction, before any of its fields are consumed.
                    ProtoReader.NoteObject(cgGetMyBestRankReqPacket, reader);
                    obj = cgGetMyBestRankReqPacket;
                }
                // SkipField consumes the payload according to the wire type in the header. Without
                // it, the next ReadFieldHeader would start inside the value and misread it as a
                // header.
                reader.SkipField();
            }
            // Reached when the body held no fields at all and the caller passed null. This check
            // guarantees a non-null result.
            if (obj == null)
            {
                CGGetMyBestRankReqPacket cgGetMyBestRankReqPacket2 = new CGGetMyBestRankReqPacket();
                ProtoReader.NoteObject(cgGetMyBestRankReqPacket2, reader);
                obj = cgGetMyBestRankReqPacket2;
            }
            return obj;
        }

        /// <summary>
        /// Writes one varint field. For example, MyBestRank 300 becomes the header byte 0x08 (field
        /// 1, varint) followed by AC 02. A rank of 0 writes nothing, which leaves the message body
        /// empty.
        /// </summary>
        private static void Write(GCGetMyBestRankAnsPacket obj, ProtoWriter writer)
        {
            // Only the exact type is accepted, because a derived instance could carry state this
            // method does not write; ThrowUnexpectedSubtype raises instead. obj must not be null,
            // since GetType on null throws NullReferenceException before any byte is written.
            bool flag = obj.GetType() != typeof(GCGetMyBestRankAnsPacket);
            if (flag)
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(GCGetMyBestRankAnsPacket), obj.GetType());
            }
            int MyBestRank = obj.MyBestRank;
            // Zero is omitted, so on the wire a zero rank and an absent field look the same. The
            // reader then leaves MyBestRank at whatever value the receiving object already holds.
            if (MyBestRank != default(int))
            {
                // The header has to come before the value: field 1 with the varint wire type packs
                // to 1<<3|0 = 0x08. A negative rank is sign-extended and takes ten bytes as an
                // Int32 varint.
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(MyBestRank, writer);
            }
        }

        /// <summary>
        /// Reverses the writer above: field 1 is read as a varint Int32 into MyBestRank, and any
        /// other field is skipped. If field 1 appears twice, the second value overwrites the first,
        /// so the last one wins.
        /// </summary>
        private static GCGetMyBestRankAnsPacket Read(GCGetMyBestRankAnsPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // The negated test means the branch below runs only for field 1. Every other
                // number falls through to the skip branch.
                bool flag = num != 1;
                if (!flag)
                {
                    // The instance is created lazily, only when a field arrives and the caller
                    // passed null. A caller-supplied object is updated in place.
                    bool flag2 = obj == null;
                    if (flag2)
                    {
                        GCGetMyBestRankAnsPacket gcgetMyBestRankAnsPacket = new GCGetMyBestRankAnsPacket();
                        ProtoReader.NoteObject(gcgetMyBestRankAnsPacket, reader);
                        obj = gcgetMyBestRankAnsPacket;
                    }
                    // ReadInt32 decodes the varint that WriteInt32 produced. For example, bytes AC
                    // 02 give 300 again.
                    int myBestRank = reader.ReadInt32();
                    obj.MyBestRank = myBestRank;
                }
                else
                {
                    // Unknown field numbers also trigger creation, so the returned object is the
                    // same one that was registered before the unknown data was skipped.
                    bool flag3 = obj == null;
                    if (flag3)
                    {
                        GCGetMyBestRankAnsPacket gcgetMyBestRankAnsPacket2 = new GCGetMyBestRankAnsPacket();
                        ProtoReader.NoteObject(gcgetMyBestRankAnsPacket2, reader);
                        obj = gcgetMyBestRankAnsPacket2;
                    }
                    reader.SkipField();
                }
            }
            // An empty body leaves obj null after the loop. It becomes a new packet here, so the
            // rank stays at whatever the new object was constructed with.
            bool flag4 = obj == null;
            if (flag4)
            {
                GCGetMyBestRankAnsPacket gcgetMyBestRankAnsPacket3 = new GCGetMyBestRankAnsPacket();
                ProtoReader.NoteObject(gcgetMyBestRankAnsPacket3, reader);
                obj = gcgetMyBestRankAnsPacket3;
            }
            return obj;
        }

        /// <summary>
        /// Writes three varint fields: ClassId as field 1, SkillId as field 2 and TargetLevel as
        /// field 3. For example, ClassId 0, SkillId 7 and TargetLevel 3 produce only 10 07 18 03,
        /// because the zero ClassId is dropped.
        /// </summary>
        private static void Write(CGDevelopSkillLevelReqPacket obj, ProtoWriter writer)
        {
            // Rejects derived instances for the same reason as every other Write here. A subclass
            // would be written as its base, without its extra data.
            bool flag = obj.GetType() != typeof(CGDevelopSkillLevelReqPacket);
            if (flag)
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(CGDevelopSkillLevelReqPacket), obj.GetType());
            }
            int ClassId = obj.ClassId;
            // A zero ClassId is never sent, so the receiver cannot tell a zero value from an
            // omitted one.
            if (ClassId != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(ClassId, writer);
            }
            int SkillId = obj.SkillId;
            if (SkillId != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(SkillId, writer);
            }
            byte TargetLevel = obj.TargetLevel;
            // TargetLevel is a byte but is still sent as a varint. Levels up to 127 take one byte;
            // 200 becomes C8 01.
            if (TargetLevel != default(byte))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteByte(TargetLevel, writer);
            }
        }

        /// <summary>
        /// Dispatches field numbers 1, 2 and 3 through nested if/else branches, each reading the
        /// same wire form the writer used. A field missing from the stream keeps the value the new
        /// or supplied object already had.
        /// </summary>
        private static CGDevelopSkillLevelReqPacket Read(CGDevelopSkillLevelReqPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // Each level of the if/else chain tests one field number. A new field needs its
                // own branch inserted before the final skip branch.
                bool flag = num != 1;
                if (!flag)
                {
                    bool flag2 = obj == null;
                    if (flag2)
                    {
                        CGDevelopSkillLevelReqPacket cgdevelopSkillLevelReqPacket = new CGDevelopSkillLevelReqPacket();
                        ProtoReader.NoteObject(cgdevelopSkillLevelReqPacket, reader);
                        obj = cgdevelopSkillLevelReqPacket;
                    }
                    int classId = reader.ReadInt32();
                    obj.ClassId = classId;
                }
                else
                {
                    // Field 2 carries SkillId as a varint Int32, matching the writer.
                    bool flag3 = num != 2;
                    if (!flag3)
                    {
                        bool flag4 = obj == null;
                        if (flag4)
                        {
                            CGDevelopSkillLevelReqPacket cgdevelopSkillLevelReqPacket2 = new CGDevelopSkillLevelReqPacket();
                            ProtoReader.NoteObject(cgdevelopSkillLevelReqPacket2, reader);
                            obj = cgdevelopSkillLevelReqPacket2;
                        }
                        int skillId = reader.ReadInt32();
                        obj.SkillId = skillId;
                    }
                    else
                    {
                        // Field 3 is read with ReadByte to match the writer's WriteByte for
                        // TargetLevel.
                        bool flag5 = num != 3;
                        if (!flag5)
                        {
                            bool flag6 = obj == null;
                            if (flag6)
                            {
                                CGDevelopSkillLevelReqPacket cgdevelopSkillLevelReqPacket3 = new CGDevelopSkillLevelReqPacket();
                                ProtoReader.NoteObject(cgdevelopSkillLevelReqPacket3, reader);
                                obj = cgdevelopSkillLevelReqPacket3;
                            }
                            byte @byte = reader.ReadByte();
                            obj.TargetLevel = @byte;
                        }
                        else
                        {
                            // Any field number other than 1 to 3 still creates the object first
                            // and is then skipped.
                            bool flag8 = obj == null;
                            if (flag8)
                            {
                                CGDevelopSkillLevelReqPacket cgdevelopSkillLevelReqPacket4 = new CGDevelopSkillLevelReqPacket();
                                ProtoReader.NoteObject(cgdevelopSkillLevelReqPacket4, reader);
                                obj = cgdevelopSkillLevelReqPacket4;
                            }
                            reader.SkipField();
                        }
                    }
                }
            }
            // An empty body yields a new request with all three properties at their constructed
            // values.
            bool flag9 = obj == null;
            if (flag9)
            {
                CGDevelopSkillLevelReqPacket cgdevelopSkillLevelReqPacket5 = new CGDevelopSkillLevelReqPacket();
                ProtoReader.NoteObject(cgdevelopSkillLevelReqPacket5, reader);
                obj = cgdevelopSkillLevelReqPacket5;
            }
            return obj;
        }

        /// <summary>
        /// Writes Id as field 1 and SkillBookItemId as field 2, both as varint Int32. When both are
        /// zero the message serializes to zero bytes, which is still a valid body for the matching
        /// Read.
        /// </summary>
        private static void Write(CGUseSkillBookReqPacket obj, ProtoWriter writer)
        {
            // A subclass would lose its extra state here, so it is refused.
            bool flag = obj.GetType() != typeof(CGUseSkillBookReqPacket);
            if (flag)
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(CGUseSkillBookReqPacket), obj.GetType());
            }
            int Id = obj.Id;
            if (Id != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(Id, writer);
            }
            int SkillBookItemId = obj.SkillBookItemId;
            // For example, SkillBookItemId 150 is written as 10 96 01: header 2<<3|0 = 0x10, then
            // 150 as a two-byte varint.
            if (SkillBookItemId != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(SkillBookItemId, writer);
            }
        }

        /// <summary>
        /// Reads Id from field 1 and SkillBookItemId from field 2. Fields may arrive in any order,
        /// and any other field number is skipped.
        /// </summary>
        private static CGUseSkillBookReqPacket Read(CGUseSkillBookReqPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // Field 1 maps to Id. Because the branches are tested in order, the field number
                // alone decides which property is set.
                bool flag = num != 1;
                if (!flag)
                {
                    bool flag2 = obj == null;
                    if (flag2)
                    {
                        CGUseSkillBookReqPacket cguseSkillBookReqPacket = new CGUseSkillBookReqPacket();
                        ProtoReader.NoteObject(cguseSkillBookReqPacket, reader);
                        obj = cguseSkillBookReqPacket;
                    }
                    int id = reader.ReadInt32();
                    obj.Id = id;
                }
                else
                {
                    // Field 2 maps to SkillBookItemId, the same number the writer uses.
                    bool flag3 = num != 2;
                    if (!flag3)
                    {
                        bool flag4 = obj == null;
                        if (flag4)
                        {
                            CGUseSkillBookReqPacket cguseSkillBookReqPacket2 = new CGUseSkillBookReqPacket();
                            ProtoReader.NoteObject(cguseSkillBookReqPacket2, reader);
                            obj = cguseSkillBookReqPacket2;
                        }
                        int skillBookItemId = reader.ReadInt32();
                        obj.SkillBookItemId = skillBookItemId;
                    }
                    else
                    {
                        // Unknown fields still force creation so that every path returns the
                        // registered object.
                        bool flag5 = obj == null;
                        if (flag5)
                        {
                            CGUseSkillBookReqPacket cguseSkillBookReqPacket3 = new CGUseSkillBookReqPacket();
                            ProtoReader.NoteObject(cguseSkillBookReqPacket3, reader);
                            obj = cguseSkillBookReqPacket3;
                        }
                        reader.SkipField();
                    }
                }
            }
            // Covers the zero-byte body the writer produces when both ids are zero.
            bool flag6 = obj == null;
            if (flag6)
            {
                CGUseSkillBookReqPacket cguseSkillBookReqPacket4 = new CGUseSkillBookReqPacket();
                ProtoReader.NoteObject(cguseSkillBookReqPacket4, reader);
                obj = cguseSkillBookReqPacket4;
            }
            return obj;
        }

        /// <summary>
        /// Writes DbId (field 1, Int64), Id (field 2), IsNpc (field 3), each element of
        /// SkillDataList as a repeated length-delimited field 4, then SkillTreeType (field 5) as
        /// its int value. Each element is written by the BaseSkillData Write overload inside a
        /// sub-item frame.
        /// </summary>
        private static void Write(GCUpdateSkillListAnsPacket obj, ProtoWriter writer)
        {
            bool flag = obj.GetType() != typeof(GCUpdateSkillListAnsPacket);
            if (flag)
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(GCUpdateSkillListAnsPacket), obj.GetType());
            }
            // DbId uses WriteInt64, so values beyond the Int32 range still fit in one varint of up
            // to ten bytes.
            long DbId = obj.DbId;
            if (DbId != default(long))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(DbId, writer);
            }
            int Id = obj.Id;
            if (Id != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(Id, writer);
            }
            bool IsNpc = obj.IsNpc;
            // IsNpc is omitted when false. True is written as varint 1, which gives 18 01 for
            // field 3.
            if (IsNpc)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(IsNpc, writer);
            }
            List<BaseSkillData> SkillDataList = obj.SkillDataList;
            // A null list and an empty list both write nothing, so the reader cannot tell them
            // apart and leaves the property as it was.
            if (SkillDataList != null)
            {
                List<BaseSkillData> list = SkillDataList;
                // Each element gets its own field-4 header (4<<3|2 = 0x22) instead of one packed
                // block, since message elements cannot be packed. The reader collects consecutive
                // field-4 headers back into one list.
                for (int i = 0; i < list.Count; i++)
                {
                    BaseSkillData obj2 = list[i];
                    ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                    // StartSubItem and EndSubItem must surround the nested Write. The String wire
                    // type means length-delimited, and the token lets the writer put the element's
                    // byte length in front of its contents.
                    SubItemToken token = ProtoWriter.StartSubItem(obj2, writer);
                    CGPacketSerializer.Write(obj2, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            SkillTreeType SkillTreeType = obj.SkillTreeType;
            // The enum is cast to int, and its zero value is omitted like any other default.
            if (SkillTreeType != default(SkillTreeType))
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)SkillTreeType, writer);
            }
        }

        /// <summary>
        /// Reads fields 1 to 5. Field 4 is the only branch that can consume several headers in one
        /// pass, because it keeps reading list elements while the next header repeats field 4.
        /// </summary>
        private static GCUpdateSkillListAnsPacket Read(GCUpdateSkillListAnsPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                bool flag = num != 1;
                if (!flag)
                {
                    bool flag2 = obj == null;
                    if (flag2)
                    {
                        GCUpdateSkillListAnsPacket gcupdateSkillListAnsPacket = new GCUpdateSkillListAnsPacket();
                        ProtoReader.NoteObject(gcupdateSkillListAnsPacket, reader);
                        obj = gcupdateSkillListAnsPacket;
                    }
                    // ReadInt64 matches the writer's WriteInt64 for DbId.
                    long dbId = reader.ReadInt64();
                    obj.DbId = dbId;
                }
                else
                {
                    bool flag3 = num != 2;
                    if (!flag3)
                    {
                        bool flag4 = obj == null;
                        if (flag4)
                        {
                            GCUpdateSkillListAnsPacket gcupdateSkillListAnsPacket2 = new GCUpdateSkillListAnsPacket();
                            ProtoReader.NoteObject(gcupdateSkillListAnsPacket2, reader);
                            obj = gcupdateSkillListAnsPacket2;
                        }
                        int id = reader.ReadInt32();
                        obj.Id = id;
                    }
                    else
                    {
                        bool flag5 = num != 3;
                        if (!flag5)
                        {
                            bool flag6 = obj == null;
                            if (flag6)
                            {
                                GCUpdateSkillListAnsPacket gcupdateSkillListAnsPacket3 = new GCUpdateSkillListAnsPacket();
                                ProtoReader.NoteObject(gcupdateSkillListAnsPacket3, reader);
                                obj = gcupdateSkillListAnsPacket3;
                            }
                            // IsNpc is set to false only if false is explicitly sent. The writer
                            // never sends false, so a received packet keeps the constructed value
                            // instead.
                            bool isNpc = reader.ReadBoolean();
                            obj.IsNpc = isNpc;
                        }
                        else
                        {
                            bool flag7 = num != 4;
                            if (!flag7)
                            {
                                bool flag8 = obj == null;
                                if (flag8)
                                {
                                    GCUpdateSkillListAnsPacket gcupdateSkillListAnsPacket4 = new GCUpdateSkillListAnsPacket();
                                    ProtoReader.NoteObject(gcupdateSkillListAnsPacket4, reader);
                                    obj = gcupdateSkillListAnsPacket4;
                                }
                                // The original list reference is kept in list so that, after
                                // reading, the code can tell whether elements went into the
                                // existing list or into a new one. If field 4 comes first, then
                                // field 5, then field 4 again, the second run re-enters this
                                // branch, finds the list already set, and appends to it.
                                List<BaseSkillData> skillDataList = obj.SkillDataList;
                                List<BaseSkillData> list = skillDataList;
                                bool flag9 = skillDataList == null;
                                if (flag9)
                                {
                                    // A new list is created only when the object has none. An
                                    // existing list is appended to, not replaced, so reading into
                                    // a pre-filled object merges the received elements with the
                                    // ones already there.
                                    skillDataList = new List<BaseSkillData>();
                                }
                                // The field number is captured so the loop below keeps consuming
                                // headers only while the next one is still field 4.
                                int fieldNumber = reader.FieldNumber;
                                // The current header already names field 4, so the first element
                                // is read unconditionally. TryReadFieldHeader then consumes the
                                // next header only if it is also field 4; otherwise it leaves the
                                // header for the outer loop.
                                do
                                {
                                    List<BaseSkillData> list2 = skillDataList;
                                    // The sub-item token limits the nested Read to this element's
                                    // length prefix. Its ReadFieldHeader therefore returns 0 at
                                    // the element's end instead of running into the parent's
                                    // fields.
                                    SubItemToken token = ProtoReader.StartSubItem(reader);
                                    // Passing null makes the BaseSkillData reader create a new
                                    // element for each entry instead of reusing one.
                                    BaseSkillData item = CGPacketSerializer.Read((BaseSkillData)null, reader);
                                    ProtoReader.EndSubItem(token, reader);
                                    list2.Add(item);
                                }
                                while (reader.TryReadFieldHeader(fieldNumber));
                                // When both references are equal, the elements were added to the
                                // existing list in place, so clearing skillDataList skips the
                                // setter. For example, a null list with three incoming elements is
                                // replaced by a new three-item list; a list already holding two
                                // ends with five and is not reassigned.
                                bool flag10 = list == skillDataList;
                                if (flag10)
                                {
                                    skillDataList = null;
                                }
                                bool flag11 = skillDataList != null;
                                if (flag11)
                                {
                                    obj.SkillDataList = skillDataList;
                                }
                            }
                            else
                            {
                                bool flag12 = num != 5;
                                if (!flag12)
                                {
                                    bool flag13 = obj == null;
                                    if (flag13)
                                    {
                                        GCUpdateSkillListAnsPacket gcupdateSkillListAnsPacket5 = new GCUpdateSkillListAnsPacket();
                                        ProtoReader.NoteObject(gcupdateSkillListAnsPacket5, reader);
                                        obj = gcupdateSkillListAnsPacket5;
                                    }
                                    // The int is cast straight to SkillTreeType without checking
                                    // that it is a defined member, so unfamiliar values pass
                                    // through as plain numbers.
                                    SkillTreeType skillTreeType = (SkillTreeType)reader.ReadInt32();
                                    obj.SkillTreeType = skillTreeType;
                                }
                                else
                                {
                                    // Field numbers above 5 or otherwise unrecognised are skipped
                                    // after the object exists.
                                    bool flag14 = obj == null;
                                    if (flag14)
                                    {
                                        GCUpdateSkillListAnsPacket gcupdateSkillListAnsPacket6 = new GCUpdateSkillListAnsPacket();
                                        ProtoReader.NoteObject(gcupdateSkillListAnsPacket6, reader);
                                        obj = gcupdateSkillListAnsPacket6;
                                    }
                                    reader.SkipField();
                                }
                            }
                        }
                    }
                }
            }
            // An empty body yields a new packet whose SkillDataList is whatever the constructor
            // left, since no list is created here.
            bool flag15 = obj == null;
            if (flag15)
            {
                GCUpdateSkillListAnsPacket gcupdateSkillListAnsPacket7 = new GCUpdateSkillListAnsPacket();
                ProtoReader.NoteObject(gcupdateSkillListAnsPacket7, reader);
                obj = gcupdateSkillListAnsPacket7;
            }
            return obj;
        }

        /// <summary>
        /// Writes ClassDbId (field 1, Int64), ErrorCode (field 2, enum as Int32), SkillId (field 3)
        /// and SkillLevel (field 4, byte). An ErrorCode equal to the enum's zero value is never put
        /// on the wire, so the receiver only gets that value if its object already holds it.
        /// </summary>
        private static void Write(GCPcDevelopSkillLevelAnsPacket obj, ProtoWriter writer)
        {
            bool flag = obj.GetType() != typeof(GCPcDevelopSkillLevelAnsPacket);
            if (flag)
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(GCPcDevelopSkillLevelAnsPacket), obj.GetType());
            }
            long ClassDbId = obj.ClassDbId;
            if (ClassDbId != default(long))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(ClassDbId, writer);
            }
            ContentsErrorCode ErrorCode = obj.ErrorCode;
            // The enum's zero value counts as the default and is skipped. Every other code,
            // including negative ones, is written as an Int32 varint.
            if (ErrorCode != default(ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)ErrorCode, writer);
            }
            int SkillId = obj.SkillId;
            if (SkillId != default(int))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(SkillId, writer);
            }
            byte SkillLevel = obj.SkillLevel;
            // As with TargetLevel in the request, a byte level above 127 takes two varint bytes.
            if (SkillLevel != default(byte))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteByte(SkillLevel, writer);
            }
        }

        /// <summary>
        /// Reads fields 1 to 4 into ClassDbId, ErrorCode, SkillId and SkillLevel. Each branch uses
        /// the reader method that matches the writer's call for that field.
        /// </summary>
        private static GCPcDevelopSkillLevelAnsPacket Read(GCPcDevelopSkillLevelAnsPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                bool flag = num != 1;
                if (!flag)
                {
                    bool flag2 = obj == null;
                    if (flag2)
                    {
                        GCPcDevelopSkillLevelAnsPacket gcpcDevelopSkillLevelAnsPacket = new GCPcDevelopSkillLevelAnsPacket();
                        ProtoReader.NoteObject(gcpcDevelopSkillLevelAnsPacket, reader);
                        obj = gcpcDevelopSkillLevelAnsPacket;
                    }
                    // Field 1 is 64-bit here, unlike the 32-bit ClassId in the request packet, so
                    // the two field-1 values are read with different methods.
                    long classDbId = reader.ReadInt64();
                    obj.ClassDbId = classDbId;
                }
                else
                {
                    bool flag4 = num != 2;
                    if (!flag4)
                    {
                        bool flag5 = obj == null;
                        if (flag5)
                        {
                            GCPcDevelopSkillLevelAnsPacket gcpcDevelopSkillLevelAnsPacket2 = new GCPcDevelopSkillLevelAnsPacket();
                            ProtoReader.NoteObject(gcpcDevelopSkillLevelAnsPacket2, reader);
                            obj = gcpcDevelopSkillLevelAnsPacket2;
                        }
                        // An ErrorCode outside the enum's defined members is stored as its raw
                        // number.
                        ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
                        obj.ErrorCode = errorCode;
                    }
                    else
                    {
                        bool flag6 = num != 3;
                        if (!flag6)
                        {
                            bool flag7 = obj == null;
                            if (flag7)
                            {
                                GCPcDevelopSkillLevelAnsPacket gcpcDevelopSkillLevelAnsPacket3 = new GCPcDevelopSkillLevelAnsPacket();
                                ProtoReader.NoteObject(gcpcDevelopSkillLevelAnsPacket3, reader);
                                obj = gcpcDevelopSkillLevelAnsPacket3;
                            }
                            int skillId = reader.ReadInt32();
                            obj.SkillId = skillId;
                        }
                        else
                        {
                            bool flag8 = num != 4;
                            if (!flag8)
                            {
                                bool flag9 = obj == null;
                                if (flag9)
                                {
                                    GCPcDevelopSkillLevelAnsPacket gcpcDevelopSkillLevelAnsPacket4 = new GCPcDevelopSkillLevelAnsPacket();
                                    ProtoReader.NoteObject(gcpcDevelopSkillLevelAnsPacket4, reader);
                                    obj = gcpcDevelopSkillLevelAnsPacket4;
                                }
                                // ReadByte matches the writer's WriteByte for SkillLevel.
                                byte skillLevel = reader.ReadByte();
                                obj.SkillLevel = skillLevel;
                            }
                            else
                            {
                                // Numbers above 4 are skipped after the object is created, so
                                // later additions from a sender do not break this reader.
                                bool flag10 = obj == null;
                                if (flag10)
                                {
                                    GCPcDevelopSkillLevelAnsPacket gcpcDevelopSkillLevelAnsPacket5 = new GCPcDevelopSkillLevelAnsPacket();
                                    ProtoReader.NoteObject(gcpcDevelopSkillLevelAnsPacket5, reader);
                                    obj = gcpcDevelopSkillLevelAnsPacket5;
                                }
                                reader.SkipField();
                            }
                        }
                    }
                }
            }
            // An empty body means every field was at its default when written, so a new packet is
            // returned.
            bool flag11 = obj == null;
            if (flag11)
            {
                GCPcDevelopSkillLevelAnsPacket gcpcDevelopSkillLevelAnsPacket6 = new GCPcDevelopSkillLevelAnsPacket();
                ProtoReader.NoteObject(gcpcDevelopSkillLevelAnsPacket6, reader);
                obj = gcpcDevelopSkillLevelAnsPacket6;
            }
            return obj;
        }

        /// <summary>
        /// Writes ErrorCode as field 1 and SkillBookItemId as field 2. SkillBookItemId has field 2
        /// here as in the request packet, while field 1 holds the error code where the request has
        /// Id.
        /// </summary>
        private static void Write(GCUseSkillBookAnsPacket obj, ProtoWriter writer)
        {
            bool flag = obj.GetType() != typeof(GCUseSkillBookAnsPacket);
            if (flag)
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(GCUseSkillBookAnsPacket), obj.GetType());
            }
            // A zero-valued ErrorCode is left out, so a result with that code and a zero item id
            // serializes to nothing.
            ContentsErrorCode ErrorCode = obj.ErrorCode;
            if (ErrorCode != default(ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)ErrorCode, writer);
            }
            int SkillBookItemId = obj.SkillBookItemId;
            if (SkillBookItemId != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(SkillBookItemId, writer);
            }
        }

        /// <summary>
        /// Reads ErrorCode from field 1 as an Int32 cast to the enum and SkillBookItemId from field
        /// 2. Any other field is skipped.
        /// </summary>
        private static GCUseSkillBookAnsPacket Read(GCUseSkillBookAnsPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                bool flag = num != 1;
                if (!flag)
                {
                    bool flag2 = obj == null;
                    if (flag2)
                    {
                        GCUseSkillBookAnsPacket gcuseSkillBookAnsPacket = new GCUseSkillBookAnsPacket();
                        ProtoReader.NoteObject(gcuseSkillBookAnsPacket, reader);
                        obj = gcuseSkillBookAnsPacket;
                    }
                    // The cast accepts any int, including values with no named member in
                    // ContentsErrorCode.
                    ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
                    obj.ErrorCode = errorCode;
                }
                else
                {
                    bool flag3 = num != 2;
                    if (!flag3)
                    {
                        bool flag4 = obj == null;
                        if (flag4)
                        {
                            GCUseSkillBookAnsPacket gcuseSkillBookAnsPacket2 = new GCUseSkillBookAnsPacket();
                            ProtoReader.NoteObject(gcuseSkillBookAnsPacket2, reader);
                            obj = gcuseSkillBookAnsPacket2;
                        }
                        int skillBookItemId = reader.ReadInt32();
                        obj.SkillBookItemId = skillBookItemId;
                    }
                    else
                    {
                        // Field numbers other than 1 and 2 are consumed and discarded after the
                        // object exists.
                        bool flag5 = obj == null;
                        if (flag5)
                        {
                            GCUseSkillBookAnsPacket gcuseSkillBookAnsPacket3 = new GCUseSkillBookAnsPacket();
                            ProtoReader.NoteObject(gcuseSkillBookAnsPacket3, reader);
                            obj = gcuseSkillBookAnsPacket3;
                        }
                        reader.SkipField();
                    }
                }
            }
            // Covers the zero-byte body that the writer produces when every field holds its
            // default.
            bool flag6 = obj == null;
            if (flag6)
            {
                GCUseSkillBookAnsPacket gcuseSkillBookAnsPacket4 = new GCUseSkillBookAnsPacket();
                ProtoReader.NoteObject(gcuseSkillBookAnsPacket4, reader);
                obj = gcuseSkillBookAnsPacket4;
            }
            return obj;
        }

        /// <summary>
        /// Writes ClassId as field 1 and Type as field 2. This layout is the same as the reset-tree
        /// request further down, so the bytes alone do not say which packet they belong to.
        /// </summary>
        private static void Write(CGSelectSkillTreeReqPacket obj, ProtoWriter writer)
        {
            bool flag = obj.GetType() != typeof(CGSelectSkillTreeReqPacket);
            if (flag)
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(CGSelectSkillTreeReqPacket), obj.GetType());
            }
            int ClassId = obj.ClassId;
            if (ClassId != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(ClassId, writer);
            }
            // Type is sent as its int value. For example, a member whose value is 2 writes 10 02,
            // and the zero member writes nothing.
            SkillTreeType Type = obj.Type;
            if (Type != default(SkillTreeType))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)Type, writer);
            }
        }

        /// <summary>
        /// Reads ClassId from field 1 and Type from field 2, casting the int back to SkillTreeType
        /// without a range check.
        /// </summary>
        private static CGSelectSkillTreeReqPacket Read(CGSelectSkillTreeReqPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                bool flag = num != 1;
                if (!flag)
                {
                    bool flag2 = obj == null;
                    if (flag2)
                    {
                        CGSelectSkillTreeReqPacket cgselectSkillTreeReqPacket = new CGSelectSkillTreeReqPacket();
                        ProtoReader.NoteObject(cgselectSkillTreeReqPacket, reader);
                        obj = cgselectSkillTreeReqPacket;
                    }
                    int classId = reader.ReadInt32();
                    obj.ClassId = classId;
                }
                else
                {
                    // Field 2 is read with ReadInt32 because the writer sends the enum as an
                    // Int32.
                    bool flag3 = num != 2;
                    if (!flag3)
                    {
                        bool flag4 = obj == null;
                        if (flag4)
                        {
                            CGSelectSkillTreeReqPacket cgselectSkillTreeReqPacket2 = new CGSelectSkillTreeReqPacket();
                            ProtoReader.NoteObject(cgselectSkillTreeReqPacket2, reader);
                            obj = cgselectSkillTreeReqPacket2;
                        }
                        SkillTreeType type = (SkillTreeType)reader.ReadInt32();
                        obj.Type = type;
                    }
                    else
                    {
                        // Skips anything other than fields 1 and 2 once the object exists.
                        bool flag5 = obj == null;
                        if (flag5)
                        {
                            CGSelectSkillTreeReqPacket cgselectSkillTreeReqPacket3 = new CGSelectSkillTreeReqPacket();
                            ProtoReader.NoteObject(cgselectSkillTreeReqPacket3, reader);
                            obj = cgselectSkillTreeReqPacket3;
                        }
                        reader.SkipField();
                    }
                }
            }
            // A request with both values at their defaults arrives as an empty body and is rebuilt
            // here.
            bool flag6 = obj == null;
            if (flag6)
            {
                CGSelectSkillTreeReqPacket cgselectSkillTreeReqPacket4 = new CGSelectSkillTreeReqPacket();
                ProtoReader.NoteObject(cgselectSkillTreeReqPacket4, reader);
                obj = cgselectSkillTreeReqPacket4;
            }
            return obj;
        }

        /// <summary>
        /// Writes ClassId (field 1), ErrorCode (field 2) and Type (field 3), all as varints. For
        /// example, ClassId 12, a zero ErrorCode and a Type value of 2 produce 08 0C 18 02.
        /// </summary>
        private static void Write(GCSelectSkillTreeAnsPacket obj, ProtoWriter writer)
        {
            bool flag = obj.GetType() != typeof(GCSelectSkillTreeAnsPacket);
            if (flag)
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(GCSelectSkillTreeAnsPacket), obj.GetType());
            }
            int ClassId = obj.ClassId;
            if (ClassId != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(ClassId, writer);
            }
            ContentsErrorCode ErrorCode = obj.ErrorCode;
            // The zero error code is skipped like any other default, so the common case adds no
            // bytes.
            if (ErrorCode != default(ContentsErrorCode))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)ErrorCode, writer);
            }
            SkillTreeType Type = obj.Type;
            if (Type != default(SkillTreeType))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)Type, writer);
            }
        }

        /// <summary>
        /// Reads the three fields written above through a three-level if/else chain and skips any
        /// other field. Fields missing from the stream keep their constructed values.
        /// </summary>
        private static GCSelectSkillTreeAnsPacket Read(GCSelectSkillTreeAnsPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                bool flag = num != 1;
                if (!flag)
                {
                    bool flag2 = obj == null;
                    if (flag2)
                    {
                        GCSelectSkillTreeAnsPacket gcselectSkillTreeAnsPacket = new GCSelectSkillTreeAnsPacket();
                        ProtoReader.NoteObject(gcselectSkillTreeAnsPacket, reader);
                        obj = gcselectSkillTreeAnsPacket;
                    }
                    int classId = reader.ReadInt32();
                    obj.ClassId = classId;
                }
                else
                {
                    bool flag3 = num != 2;
                    if (!flag3)
                    {
                        bool flag4 = obj == null;
                        if (flag4)
                        {
                            GCSelectSkillTreeAnsPacket gcselectSkillTreeAnsPacket2 = new GCSelectSkillTreeAnsPacket();
                            ProtoReader.NoteObject(gcselectSkillTreeAnsPacket2, reader);
                            obj = gcselectSkillTreeAnsPacket2;
                        }
                        // ErrorCode is field 2 in this answer, not field 1 as in
                        // GCUseSkillBookAnsPacket, so the two readers cannot share field handling.
                        ContentsErrorCode errorCode = (ContentsErrorCode)reader.ReadInt32();
                        obj.ErrorCode = errorCode;
                    }
                    else
                    {
                        bool flag5 = num != 3;
                        if (!flag5)
                        {
                            bool flag6 = obj == null;
                            if (flag6)
                            {
                                GCSelectSkillTreeAnsPacket gcselectSkillTreeAnsPacket3 = new GCSelectSkillTreeAnsPacket();
                                ProtoReader.NoteObject(gcselectSkillTreeAnsPacket3, reader);
                                obj = gcselectSkillTreeAnsPacket3;
                            }
                            // Type is read from field 3 here but from field 2 in the request
                            // packets.
                            SkillTreeType type = (SkillTreeType)reader.ReadInt32();
                            obj.Type = type;
                        }
                        else
                        {
                            // Unrecognised field numbers are skipped after the object is created.
                            bool flag7 = obj == null;
                            if (flag7)
                            {
                                GCSelectSkillTreeAnsPacket gcselectSkillTreeAnsPacket4 = new GCSelectSkillTreeAnsPacket();
                                ProtoReader.NoteObject(gcselectSkillTreeAnsPacket4, reader);
                                obj = gcselectSkillTreeAnsPacket4;
                            }
                            reader.SkipField();
                        }
                    }
                }
            }
            // An empty body returns a new answer with its constructed values.
            bool flag8 = obj == null;
            if (flag8)
            {
                GCSelectSkillTreeAnsPacket gcselectSkillTreeAnsPacket5 = new GCSelectSkillTreeAnsPacket();
                ProtoReader.NoteObject(gcselectSkillTreeAnsPacket5, reader);
                obj = gcselectSkillTreeAnsPacket5;
            }
            return obj;
        }

        /// <summary>
        /// Writes ClassId as field 1 and Type as field 2, the same layout as
        /// CGSelectSkillTreeReqPacket. Both zero values produce an empty body.
        /// </summary>
        private static void Write(CGResetSkillTreeReqPacket obj, ProtoWriter writer)
        {
            bool flag = obj.GetType() != typeof(CGResetSkillTreeReqPacket);
            if (flag)
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(CGResetSkillTreeReqPacket), obj.GetType());
            }
            // For example, ClassId 1 becomes 08 01: header 0x08 followed by the single-byte
            // varint.
            int ClassId = obj.ClassId;
            if (ClassId != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(ClassId, writer);
            }
            SkillTreeType Type = obj.Type;
            if (Type != default(SkillTreeType))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)Type, writer);
            }
        }

        /// <summary>
        /// Reads ClassId from field 1 and Type from field 2, in either order, and skips any other
        /// field.
        /// </summary>
        private static CGResetSkillTreeReqPacket Read(CGResetSkillTreeReqPacket obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                bool flag = num != 1;
                if (!flag)
                {
                    bool flag2 = obj == null;
                    if (flag2)
                    {
                        CGResetSkillTreeReqPacket cgresetSkillTreeReqPacket = new CGResetSkillTreeReqPacket();
                        ProtoReader.NoteObject(cgresetSkillTreeReqPacket, reader);
                        obj = cgresetSkillTreeReqPacket;
                    }
                    int classId = reader.ReadInt32();
                    obj.ClassId = classId;
                }
                else
                {
                    bool flag3 = num != 2;
                    if (!flag3)
                    {
                        bool flag4 = obj == null;
                        if (flag4)
                        {
                            CGResetSkillTreeReqPacket cgresetSkillTreeReqPacket2 = new CGResetSkillTreeReqPacket();
                            ProtoReader.NoteObject(cgresetSkillTreeReqPacket2, reader);
                            obj = cgresetSkillTreeReqPacket2;
                        }
                        // The enum is restored from its raw int, so any value the sender wrote
                        // comes back unchanged, whether or not it names a member.
                        SkillTreeType type = (SkillTreeType)reader.ReadInt32();
                        obj.Type = type;
                    }
                    else
                    {
                        // Field numbers other than 1 and 2 are consumed and ignored once the
                        // object exists.
                        bool flag5 = obj == null;
                        if (flag5)
                        {
                            CGResetSkillTreeReqPacket cgresetSkillTreeReqPacket3 = new CGResetSkillTreeReqPacket();
                            ProtoReader.NoteObject(cgresetSkillTreeReqPacket3, reader);
                            obj = cgresetSkillTreeReqPacket3;
                        }
                        reader.SkipField();
                    }
                }
            }
            // A body with no fields yields a new request, so callers always receive an object.
            bool flag6 = obj == null;
            if (flag6)
            {
                CGResetSkillTreeReqPacket cgresetSkillTreeReqPacket4 = new CGResetSkillTreeReqPacket();
                ProtoReader.NoteObject(cgresetSkillTreeReqPacket4, reader);
                obj = cgresetSkillTreeReqPacket4;
            }
            return obj;
        }
    }
