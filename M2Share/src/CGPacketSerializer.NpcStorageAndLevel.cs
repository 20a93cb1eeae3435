/*
 * Encodes and decodes a set of NPC, NPC-storage and NPC-level packets in the protobuf wire format,
 * using protobuf-net's ProtoWriter and ProtoReader inside a TypeModel subclass. Each packet type
 * gets a Write/Read pair keyed by fixed field numbers, and the two halves must agree on numbers
 * and wire types or the other side misreads the data. The Write methods reject subclasses, leave
 * out scalar fields that hold zero, and emit repeated fields with one header per element. The Read
 * methods loop over field headers, fill an existing instance or create one when first needed, skip
 * unknown fields, and always return a non-null object.
 */
using M2Share.Packet.CGPacket;
      using ProtoBuf.Meta;
      using ProtoBuf;
      using M2Share;
      using SytaVia;
      using System;

      public sealed partial class CGPacketSerializer : TypeModel
      {
        /// <summary>
        /// Writes at most two varint fields: 1 for ErrorCode, as its int value, and 2 for
        /// LandIndex. obj must be non-null, because GetType is called on it before anything else.
        /// </summary>
        static void Write(M2Share.Packet.CGPacket.GCSetLandNpcAnsPacket obj, ProtoWriter writer)
        {
            // The type must match exactly. A derived instance throws here instead of being written
            // with only the base type's fields.
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCSetLandNpcAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCSetLandNpcAnsPacket), obj.GetType());
            }

            {
                ContentsErrorCode field_ErrorCode = obj.ErrorCode;
                // Zero is the protobuf default and is not written, so a zero ErrorCode produces no
                // bytes. For example, ErrorCode 0 with LandIndex 3 encodes as the single field 2 =
                // 3, the bytes 10 03.
                if (field_ErrorCode != (ContentsErrorCode)0)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32((int)field_ErrorCode, writer);
                }
            }
            {
                int field_LandIndex = obj.LandIndex;
                // LandIndex follows the same zero rule. A message with both fields at zero is
                // therefore empty.
                if (field_LandIndex != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(field_LandIndex, writer);
                }
            }
        }
        /// <summary>
        /// Fills obj, or a fresh instance when obj is null, until ReadFieldHeader returns 0 at the
        /// end of the message or sub-item. Fields may arrive in any order or be repeated, and a
        /// later value for the same number overwrites the earlier one.
        /// </summary>
        static M2Share.Packet.CGPacket.GCSetLandNpcAnsPacket Read(M2Share.Packet.CGPacket.GCSetLandNpcAnsPacket obj, ProtoReader reader)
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
                                // The instance is created lazily on the first field, and
                                // NoteObject registers it with the reader before any field is
                                // assigned.
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCSetLandNpcAnsPacket(), reader);
                            }
                            // Any int from the wire is cast to ContentsErrorCode, including values
                            // that name no member of the enum.
                            ContentsErrorCode field_ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                            obj.ErrorCode = field_ErrorCode;
                        }
                        // continue goes straight back to the header loop. SkipField below is
                        // reached only by numbers that no case matched.
                        continue;
                    case 2:
                        {
                            if (obj == null)
                            {
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCSetLandNpcAnsPacket(), reader);
                            }
                            int field_LandIndex = reader.ReadInt32();
                            obj.LandIndex = field_LandIndex;
                        }
                        continue;
                }
                // Field numbers other than 1 and 2 fall through to here. SkipField discards their
                // payload according to its wire type, so a message carrying extra fields still
                // decodes.
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCSetLandNpcAnsPacket(), reader);
                }
                reader.SkipField();
            }
            // An empty message never enters the loop, so the instance is made here. Fields absent
            // from the stream keep whatever value the new instance starts with.
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCSetLandNpcAnsPacket(), reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes each element of NpcIdList as its own field-1 varint, which is the unpacked form.
        /// A null list writes nothing, just like an empty one. For ids 5 and 7 the output is 08 05
        /// 08 07.
        /// </summary>
        static void Write(M2Share.Packet.CGPacket.GCDeleteNpcAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCDeleteNpcAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCDeleteNpcAnsPacket), obj.GetType());
            }

            {
                var ___seq = obj.NpcIdList;
                if (___seq != null)
                {
                    // The enumerator is disposed by the using block even if a write throws partway
                    // through the list.
                    using (var iter = ___seq.GetEnumerator())
                    {
                        while (iter.MoveNext())
                        {
                            var field_elem = iter.Current;

                            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                            // WriteInt64 uses a plain varint, so a negative id takes ten bytes on
                            // the wire.
                            ProtoWriter.WriteInt64(field_elem, writer);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Accepts field 1 in both the unpacked and the packed form. The values are appended to any
        /// list already on obj instead of replacing it.
        /// </summary>
        static M2Share.Packet.CGPacket.GCDeleteNpcAnsPacket Read(M2Share.Packet.CGPacket.GCDeleteNpcAnsPacket obj, ProtoReader reader)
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
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCDeleteNpcAnsPacket(), reader);
                            }
                            var ___seq = obj.NpcIdList;
                            // old___seq remembers the list obj already held, so that the list is
                            // assigned back only when a new one had to be created.
                            var old___seq = ___seq;
                            if (___seq == null)
                            {
                                // A new List is made only when obj had none. Otherwise the
                                // existing list is appended to in place.
                                ___seq = new System.Collections.Generic.List<System.Int64>();
                            }
                            // Any wire type other than String means unpacked. The first value is
                            // read, then TryReadFieldHeader keeps consuming while the next header
                            // repeats the same field number. A run such as 08 05 08 07 is
                            // therefore read in one pass of the do/while.
                            if (reader.WireType != ProtoBuf.WireType.String)
                            {
                                int field_elem_listItemTag = reader.FieldNumber;
                                do
                                {
                                    var field_elem = reader.ReadInt64();
                                    ___seq.Add(field_elem);
                                }
                                while (reader.TryReadFieldHeader(field_elem_listItemTag));
                            }
                            else
                            {
                                // String wire type means a packed block. StartSubItem limits the
                                // reader to the block's length, and HasSubValue yields varints
                                // until that length is used up. EndSubItem must follow, with the
                                // same token, to restore the outer limit.
                                var ___seq_trackedToken = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                {
                                    var field_elem = reader.ReadInt64();
                                    ___seq.Add(field_elem);
                                }
                                ProtoReader.EndSubItem(___seq_trackedToken, reader);
                            }
                            // Null here means obj already owned the list and it was appended to in
                            // place. Otherwise the newly created list is stored on obj.
                            old___seq = (old___seq == ___seq ? null : ___seq);
                            if (old___seq != null)
                            {
                                obj.NpcIdList = old___seq;
                            }
                        }
                        continue;
                }
                // Unknown field numbers also force the instance to be created before their payload
                // is skipped.
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCDeleteNpcAnsPacket(), reader);
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCDeleteNpcAnsPacket(), reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes NpcClassId as field 1 (int32), NpcStorageId as field 2 (int64) and Reason as
        /// field 3, each only when non-zero. For example, NpcClassId 1 with the other two at zero
        /// produces just 08 01.
        /// </summary>
        static void Write(M2Share.Packet.CGPacket.GCInsertNpcStorageAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCInsertNpcStorageAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCInsertNpcStorageAnsPacket), obj.GetType());
            }

            {
                int field_NpcClassId = obj.NpcClassId;
                if (field_NpcClassId != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(field_NpcClassId, writer);
                }
            }
            {
                long field_NpcStorageId = obj.NpcStorageId;
                // A storage id of 0L is never sent, so a reader cannot tell it apart from an
                // absent field.
                if (field_NpcStorageId != 0L)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(field_NpcStorageId, writer);
                }
            }
            {
                AssetUpdateReason field_Reason = obj.Reason;
                // Reason follows the same rule as ErrorCode. Its zero value is never written, so a
                // reader sees it only as the instance's starting value.
                if (field_Reason != (AssetUpdateReason)0)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    ProtoWriter.WriteInt32((int)field_Reason, writer);
                }
            }
        }
        /// <summary>
        /// Mirrors the writer's numbering: 1 NpcClassId, 2 NpcStorageId, 3 Reason. Changing a
        /// number on only one side would make the other side skip the field as unknown or put it
        /// into a different field.
        /// </summary>
        static M2Share.Packet.CGPacket.GCInsertNpcStorageAnsPacket Read(M2Share.Packet.CGPacket.GCInsertNpcStorageAnsPacket obj, ProtoReader reader)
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
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCInsertNpcStorageAnsPacket(), reader);
                            }
                            int field_NpcClassId = reader.ReadInt32();
                            obj.NpcClassId = field_NpcClassId;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null)
                            {
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCInsertNpcStorageAnsPacket(), reader);
                            }
                            // ReadInt64 covers the full 64-bit range, matching WriteInt64 on the
                            // writing side.
                            long field_NpcStorageId = reader.ReadInt64();
                            obj.NpcStorageId = field_NpcStorageId;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null)
                            {
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCInsertNpcStorageAnsPacket(), reader);
                            }
                            AssetUpdateReason field_Reason = (AssetUpdateReason)reader.ReadInt32();
                            obj.Reason = field_Reason;
                        }
                        continue;
                }
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCInsertNpcStorageAnsPacket(), reader);
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCInsertNpcStorageAnsPacket(), reader);
            }
            return obj;
        }

        /// <summary>
        /// A request that carries only NpcStorageId in field 1. With an id of 0 the encoded message
        /// is empty.
        /// </summary>
        static void Write(M2Share.Packet.CGPacket.CGMoveNpcStorageToInvenReqPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGMoveNpcStorageToInvenReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGMoveNpcStorageToInvenReqPacket), obj.GetType());
            }

            {
                long field_NpcStorageId = obj.NpcStorageId;
                if (field_NpcStorageId != 0L)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(field_NpcStorageId, writer);
                }
            }
        }
        /// <summary>
        /// For an empty message the loop exits at once, and the returned instance holds only its
        /// starting values.
        /// </summary>
        static M2Share.Packet.CGPacket.CGMoveNpcStorageToInvenReqPacket Read(M2Share.Packet.CGPacket.CGMoveNpcStorageToInvenReqPacket obj, ProtoReader reader)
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
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGMoveNpcStorageToInvenReqPacket(), reader);
                            }
                            long field_NpcStorageId = reader.ReadInt64();
                            obj.NpcStorageId = field_NpcStorageId;
                        }
                        continue;
                }
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGMoveNpcStorageToInvenReqPacket(), reader);
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGMoveNpcStorageToInvenReqPacket(), reader);
            }
            return obj;
        }

        /// <summary>
        /// An answer with ErrorCode in field 1 and NpcId in field 2, encoded the same way as the
        /// other error-plus-id answers here.
        /// </summary>
        static void Write(M2Share.Packet.CGPacket.GCMoveNpcStorageToInvenAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCMoveNpcStorageToInvenAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCMoveNpcStorageToInvenAnsPacket), obj.GetType());
            }

            {
                ContentsErrorCode field_ErrorCode = obj.ErrorCode;
                if (field_ErrorCode != (ContentsErrorCode)0)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32((int)field_ErrorCode, writer);
                }
            }
            {
                long field_NpcId = obj.NpcId;
                // NpcId is an int64 varint, like the storage ids above, and is omitted when it is
                // 0L.
                if (field_NpcId != 0L)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(field_NpcId, writer);
                }
            }
        }
        /// <summary>
        /// Decodes fields 1 and 2 back into ErrorCode and NpcId. When obj is passed in, fields
        /// missing from the stream leave its existing values unchanged.
        /// </summary>
        static M2Share.Packet.CGPacket.GCMoveNpcStorageToInvenAnsPacket Read(M2Share.Packet.CGPacket.GCMoveNpcStorageToInvenAnsPacket obj, ProtoReader reader)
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
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCMoveNpcStorageToInvenAnsPacket(), reader);
                            }
                            ContentsErrorCode field_ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                            obj.ErrorCode = field_ErrorCode;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null)
                            {
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCMoveNpcStorageToInvenAnsPacket(), reader);
                            }
                            long field_NpcId = reader.ReadInt64();
                            obj.NpcId = field_NpcId;
                        }
                        continue;
                }
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCMoveNpcStorageToInvenAnsPacket(), reader);
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCMoveNpcStorageToInvenAnsPacket(), reader);
            }
            return obj;
        }

        /// <summary>
        /// Uses the same unpacked per-element encoding as the NpcIdList writer, here over
        /// DeleteNpcStorageIdList. An empty list and a null list both produce no bytes, so the
        /// reader cannot tell them apart.
        /// </summary>
        static void Write(M2Share.Packet.CGPacket.GCDeleteNpcStorageAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCDeleteNpcStorageAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCDeleteNpcStorageAnsPacket), obj.GetType());
            }

            {
                // Elements are written in enumeration order, and the reader appends them in that
                // same order.
                var ___seq = obj.DeleteNpcStorageIdList;
                if (___seq != null)
                {
                    using (var iter = ___seq.GetEnumerator())
                    {
                        while (iter.MoveNext())
                        {
                            var field_elem = iter.Current;

                            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                            ProtoWriter.WriteInt64(field_elem, writer);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Decodes DeleteNpcStorageIdList the same way the NpcIdList reader works: packed or
        /// unpacked input, appended to the current list.
        /// </summary>
        static M2Share.Packet.CGPacket.GCDeleteNpcStorageAnsPacket Read(M2Share.Packet.CGPacket.GCDeleteNpcStorageAnsPacket obj, ProtoReader reader)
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
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCDeleteNpcStorageAnsPacket(), reader);
                            }
                            // If obj arrived with ids already in this list, the decoded ids are
                            // added after them, not in their place.
                            var ___seq = obj.DeleteNpcStorageIdList;
                            var old___seq = ___seq;
                            if (___seq == null)
                            {
                                ___seq = new System.Collections.Generic.List<System.Int64>();
                            }
                            // Both encodings are accepted, although the writer above only produces
                            // the unpacked one.
                            if (reader.WireType != ProtoBuf.WireType.String)
                            {
                                int field_elem_listItemTag = reader.FieldNumber;
                                do
                                {
                                    var field_elem = reader.ReadInt64();
                                    ___seq.Add(field_elem);
                                }
                                while (reader.TryReadFieldHeader(field_elem_listItemTag));
                            }
                            else
                            {
                                // The token from StartSubItem must be the one passed to
                                // EndSubItem, or the reader's length limit is not restored.
                                var ___seq_trackedToken = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                {
                                    var field_elem = reader.ReadInt64();
                                    ___seq.Add(field_elem);
                                }
                                ProtoReader.EndSubItem(___seq_trackedToken, reader);
                            }
                            old___seq = (old___seq == ___seq ? null : ___seq);
                            if (old___seq != null)
                            {
                                obj.DeleteNpcStorageIdList = old___seq;
                            }
                        }
                        continue;
                }
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCDeleteNpcStorageAnsPacket(), reader);
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCDeleteNpcStorageAnsPacket(), reader);
            }
            return obj;
        }

        /// <summary>
        /// A request with NpcId (field 1, int64), SkillId (field 2, int32) and TargetLevel (field
        /// 3, byte), each left out when zero.
        /// </summary>
        static void Write(M2Share.Packet.CGPacket.CGNpcDevelopSkillLevelReqPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGNpcDevelopSkillLevelReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGNpcDevelopSkillLevelReqPacket), obj.GetType());
            }

            {
                long field_NpcId = obj.NpcId;
                if (field_NpcId != 0L)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(field_NpcId, writer);
                }
            }
            {
                int field_SkillId = obj.SkillId;
                if (field_SkillId != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(field_SkillId, writer);
                }
            }
            {
                byte field_TargetLevel = obj.TargetLevel;
                if (field_TargetLevel != 0)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    // WriteByte still emits a varint, so a TargetLevel of 200 takes two bytes, C8
                    // 01, on the wire.
                    ProtoWriter.WriteByte(field_TargetLevel, writer);
                }
            }
        }
        /// <summary>
        /// Reads fields 1 to 3 in whatever order they arrive. A repeated field number overwrites
        /// the earlier value.
        /// </summary>
        static M2Share.Packet.CGPacket.CGNpcDevelopSkillLevelReqPacket Read(M2Share.Packet.CGPacket.CGNpcDevelopSkillLevelReqPacket obj, ProtoReader reader)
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
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGNpcDevelopSkillLevelReqPacket(), reader);
                            }
                            long field_NpcId = reader.ReadInt64();
                            obj.NpcId = field_NpcId;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null)
                            {
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGNpcDevelopSkillLevelReqPacket(), reader);
                            }
                            int field_SkillId = reader.ReadInt32();
                            obj.SkillId = field_SkillId;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null)
                            {
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGNpcDevelopSkillLevelReqPacket(), reader);
                            }
                            // ReadByte reads the varint written by WriteByte into the byte-typed
                            // TargetLevel.
                            byte field_TargetLevel = reader.ReadByte();
                            obj.TargetLevel = field_TargetLevel;
                        }
                        continue;
                }
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGNpcDevelopSkillLevelReqPacket(), reader);
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGNpcDevelopSkillLevelReqPacket(), reader);
            }
            return obj;
        }

        /// <summary>
        /// This answer has the request's NpcId/SkillId/level shape shifted by one field. ErrorCode
        /// takes field 1, so NpcId, SkillId and SkillLevel sit at 2, 3 and 4 instead of the
        /// request's 1 to 3.
        /// </summary>
        static void Write(M2Share.Packet.CGPacket.GCNpcDevelopSkillLevelAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCNpcDevelopSkillLevelAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCNpcDevelopSkillLevelAnsPacket), obj.GetType());
            }

            {
                ContentsErrorCode field_ErrorCode = obj.ErrorCode;
                if (field_ErrorCode != (ContentsErrorCode)0)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32((int)field_ErrorCode, writer);
                }
            }
            {
                long field_NpcId = obj.NpcId;
                if (field_NpcId != 0L)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(field_NpcId, writer);
                }
            }
            {
                int field_SkillId = obj.SkillId;
                if (field_SkillId != 0)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(field_SkillId, writer);
                }
            }
            {
                byte field_SkillLevel = obj.SkillLevel;
                // A SkillLevel of 0 is left out, so the reader keeps the instance's starting level
                // for it.
                if (field_SkillLevel != 0)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                    ProtoWriter.WriteByte(field_SkillLevel, writer);
                }
            }
        }
        /// <summary>
        /// The numbering here must stay 1 to 4 as written above. It cannot be swapped with the
        /// CGNpcDevelopSkillLevelReqPacket layout, whose field 1 is NpcId.
        /// </summary>
        static M2Share.Packet.CGPacket.GCNpcDevelopSkillLevelAnsPacket Read(M2Share.Packet.CGPacket.GCNpcDevelopSkillLevelAnsPacket obj, ProtoReader reader)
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
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCNpcDevelopSkillLevelAnsPacket(), reader);
                            }
                            ContentsErrorCode field_ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                            obj.ErrorCode = field_ErrorCode;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null)
                            {
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCNpcDevelopSkillLevelAnsPacket(), reader);
                            }
                            long field_NpcId = reader.ReadInt64();
                            obj.NpcId = field_NpcId;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null)
                            {
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCNpcDevelopSkillLevelAnsPacket(), reader);
                            }
                            int field_SkillId = reader.ReadInt32();
                            obj.SkillId = field_SkillId;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null)
                            {
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCNpcDevelopSkillLevelAnsPacket(), reader);
                            }
                            // The level comes back through ReadByte, matching the WriteByte call
                            // used for field 4.
                            byte field_SkillLevel = reader.ReadByte();
                            obj.SkillLevel = field_SkillLevel;
                        }
                        continue;
                }
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCNpcDevelopSkillLevelAnsPacket(), reader);
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCNpcDevelopSkillLevelAnsPacket(), reader);
            }
            return obj;
        }

        /// <summary>
        /// A request with DetermineItemId as field 1 (int32) and NpcId as field 2 (int64), both
        /// left out when zero.
        /// </summary>
        static void Write(M2Share.Packet.CGPacket.CGNpcDetermineLevelReqPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGNpcDetermineLevelReqPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGNpcDetermineLevelReqPacket), obj.GetType());
            }

            {
                int field_DetermineItemId = obj.DetermineItemId;
                if (field_DetermineItemId != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(field_DetermineItemId, writer);
                }
            }
            {
                long field_NpcId = obj.NpcId;
                if (field_NpcId != 0L)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(field_NpcId, writer);
                }
            }
        }
        /// <summary>
        /// Decodes DetermineItemId and NpcId. Unknown numbers are skipped, as in the other readers.
        /// </summary>
        static M2Share.Packet.CGPacket.CGNpcDetermineLevelReqPacket Read(M2Share.Packet.CGPacket.CGNpcDetermineLevelReqPacket obj, ProtoReader reader)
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
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGNpcDetermineLevelReqPacket(), reader);
                            }
                            int field_DetermineItemId = reader.ReadInt32();
                            obj.DetermineItemId = field_DetermineItemId;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null)
                            {
                                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGNpcDetermineLevelReqPacket(), reader);
                            }
                            long field_NpcId = reader.ReadInt64();
                            obj.NpcId = field_NpcId;
                        }
                        continue;
                }
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGNpcDetermineLevelReqPacket(), reader);
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGNpcDetermineLevelReqPacket(), reader);
            }
            return obj;
        }

        /// <summary>
        /// An answer with ErrorCode in field 1 and NpcClassData as a nested message in field 2.
        /// </summary>
        static void Write(M2Share.Packet.CGPacket.GCNpcDetermineLevelAnsPacket obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCNpcDetermineLevelAnsPacket))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCNpcDetermineLevelAnsPacket), obj.GetType());
            }

            {
                ContentsErrorCode field_ErrorCode = obj.ErrorCode;
                if (field_ErrorCode != (ContentsErrorCode)0)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32((int)field_ErrorCode, writer);
                }
            }
            {
                // The nested part is written only when NpcClassData is non-null, so a null value
                // and an absent field look the same to a reader.
                var field_NpcClassData = obj.NpcClassData;
                if (field_NpcClassData != null)
                {
                    // The length-delimited (String) wire type marks field 2 as a sub-message
                    // rather than a scalar value.
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // StartSubItem and EndSubItem bracket the nested write so the writer can
                    // record the sub-message's length. Both calls must use the same token.
                    var __token = ProtoWriter.StartSubItem(field_NpcClassData, writer);
                    
                    // The cast selects the Write overload for SytaVia.BaseClassData, so the nested
                    // fields are encoded by that type's writer.
                    Write((global::SytaVia.BaseClassData)field_NpcClassData, writer);
                    ProtoWriter.EndSubItem(__token, writer);
                }
            }
        }

      }
