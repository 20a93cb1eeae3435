    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Serializes the deck update answer as tagged fields: ErrorCode is field 1, each entry of
        /// NpcIdList is field 2, and PcDbId0, PcDbId1 and PcDbId2 are fields 3, 4 and 5. A field is
        /// written only when it differs from its default. The reader below must use the same field
        /// numbers.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket packet, ProtoBuf.ProtoWriter writer) {
            // The type must match exactly, so an instance of a class derived from
            // GCUpdateDeckAnsPacket is rejected here through ThrowUnexpectedSubtype instead of
            // being written without its extra members.
            if (((object)(packet)).GetType() != typeof(M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket), ((object)(packet)).GetType());
            }
            SytaVia.ContentsErrorCode errorCode = packet.ErrorCode;
            // SUCCESS is not written, so a successful answer carries no field 1, and the reader
            // leaves ErrorCode at whatever a new instance holds.
            if (((errorCode) != (SytaVia.ContentsErrorCode.SUCCESS))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(((int)(errorCode)), writer);
            }
            {
                // A null list writes nothing at all. Each id gets its own field 2 header instead
                // of one packed block, so ids 7 and 9 go out as two separate field 2 varints.
                System.Collections.Generic.List<long> tmp = packet.NpcIdList;
                if ((tmp != null)) {
                    System.Collections.Generic.List<long> list = tmp;
                    using (System.Collections.Generic.List<long>.Enumerator en = list.GetEnumerator()) {
                        while (en.MoveNext()) {
                            long npcId = en.Current;
                            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                            ProtoBuf.ProtoWriter.WriteInt64(npcId, writer);
                        }
                    }
                }
            }
            // Each of the three ids is skipped when it is 0, so 0 cannot be told apart from "not
            // sent" on the receiving side.
            long pcDbId0 = packet.PcDbId0;
            if (((pcDbId0) != (0L))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(pcDbId0, writer);
            }
            long pcDbId1 = packet.PcDbId1;
            if (((pcDbId1) != (0L))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(pcDbId1, writer);
            }
            long pcDbId2 = packet.PcDbId2;
            if (((pcDbId2) != (0L))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(pcDbId2, writer);
            }
        }
        /// <summary>
        /// Rebuilds the deck update answer by reading field headers until the payload ends. A
        /// non-null packet passed in is filled in place. A null one is created on the first header,
        /// or at the end if there were no headers. Fields seen more than once overwrite scalars and
        /// append to NpcIdList.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket Read(M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket packet, ProtoBuf.ProtoReader reader) {
            int num;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop. A field number of 0 or below never reaches the branches.
            while (((num = reader.ReadFieldHeader()) > 0)) {
                if (((num) == (1))) {
                    // The instance is created lazily and registered with the reader through
                    // NoteObject before any of its members are set. Every branch below repeats
                    // this so that whichever field comes first still has a target.
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    // The int is cast straight to the enum, so a code this build does not define
                    // is stored as its raw number and is not rejected.
                    SytaVia.ContentsErrorCode errorCode = ((SytaVia.ContentsErrorCode)(reader.ReadInt32()));
                    packet.ErrorCode = errorCode;
                    continue;
                }
                if (((num) == (2))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    // An existing list is appended to, not replaced. Reading ids [3] into a packet
                    // whose NpcIdList already holds [1, 2] gives [1, 2, 3].
                    System.Collections.Generic.List<long> list = packet.NpcIdList;
                    System.Collections.Generic.List<long> original = list;
                    if (((list) == null)) {
                        list = new System.Collections.Generic.List<long>();
                    }
                    int fieldNumber;
                    // Wire type String means the ids arrive packed in one length-prefixed block.
                    // Varints are read until the block is used up.
                    if (((reader.WireType) == (ProtoBuf.WireType.String))) {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        {
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
                                list.Add(reader.ReadInt64());
                            }
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    } else {
                        // In the unpacked form the first value is already positioned. The do-while
                        // reads it, then keeps consuming only while the next header is again this
                        // same field number.
                        fieldNumber = reader.FieldNumber;
                        {
                            do {
                                list.Add(reader.ReadInt64());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                    }
                    // The property is assigned only when a new list had to be created. When the
                    // existing list was extended in place, no assignment is needed.
                    original = (((original) != (list)) 
                                ? list : null);
                    if ((original != null)) {
                        packet.NpcIdList = original;
                    }
                    continue;
                }
                // One local is shared by the three id branches. Each branch writes it immediately
                // before storing it into its own property.
                long pcDbId;
                if (((num) == (3))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    pcDbId = reader.ReadInt64();
                    packet.PcDbId0 = pcDbId;
                    continue;
                }
                if (((num) == (4))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    pcDbId = reader.ReadInt64();
                    packet.PcDbId1 = pcDbId;
                    continue;
                }
                if (((num) == (5))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    pcDbId = reader.ReadInt64();
                    packet.PcDbId2 = pcDbId;
                    continue;
                }
                // Unknown field numbers are skipped rather than failing, so a sender with extra
                // fields can still be read. The instance is still created, so the result is
                // non-null.
                if (((packet) == null)) {
                    M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                    packet = created;
                }
                reader.SkipField();
            }
            // An empty payload never enters the loop, yet the method still returns a new
            // registered instance and never returns null.
            if (((packet) == null)) {
                M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateDeckAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                packet = created;
            }
            return packet;
        }
        /// <summary>
        /// The guild chat request carries no fields. Write only enforces the exact type and emits
        /// nothing, so the message is an empty body.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket packet, ProtoBuf.ProtoWriter writer) {
            if (((object)(packet)).GetType() != typeof(M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket), ((object)(packet)).GetType());
            }
        }
        /// <summary>
        /// Because the request has no fields, every header is skipped. The only result is an
        /// instance, which is created on the first header or at the end.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket Read(M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket packet, ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                if (((packet) == null)) {
                    M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket created = new M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket();
                    ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                    packet = created;
                }
                reader.SkipField();
            }
            if (((packet) == null)) {
                M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket created = new M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket();
                ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                packet = created;
            }
            return packet;
        }
        /// <summary>
        /// Writes the guild chat answer: ErrorCode is field 1, omitted on SUCCESS, and each message
        /// is a length-prefixed sub-message under field 2.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket packet, ProtoBuf.ProtoWriter writer) {
            if (((object)(packet)).GetType() != typeof(M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket), ((object)(packet)).GetType());
            }
            SytaVia.ContentsErrorCode errorCode = packet.ErrorCode;
            if (((errorCode) != (SytaVia.ContentsErrorCode.SUCCESS))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(((int)(errorCode)), writer);
            }
            {
                // A null GuildMessage writes nothing. Entries are not checked for null before
                // StartSubItem, unlike the equipment array further down.
                System.Collections.Generic.List<SytaVia.PrevChatPacketMessage> tmp = packet.GuildMessage;
                if ((tmp != null)) {
                    System.Collections.Generic.List<SytaVia.PrevChatPacketMessage> list = tmp;
                    using (System.Collections.Generic.List<SytaVia.PrevChatPacketMessage>.Enumerator en = list.GetEnumerator()) {
                        while (en.MoveNext()) {
                            SytaVia.PrevChatPacketMessage message = en.Current;
                            // Each message has its own field 2 header and its own length-prefixed
                            // body. StartSubItem and EndSubItem must pair up through the token so
                            // that the length is written correctly.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(((object)(message)), writer);
                            // The message is serialized through the ChatUser overload, so its body
                            // uses whatever layout that overload writes.
                            Write(((SytaVia.ChatUser)(message)), writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the guild chat answer. ErrorCode is cast from its int form. Field 2 entries are
        /// appended to any existing GuildMessage list, and other fields are skipped.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket Read(M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket packet, ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                if (((num) == (1))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket created = new M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    SytaVia.ContentsErrorCode errorCode = ((SytaVia.ContentsErrorCode)(reader.ReadInt32()));
                    packet.ErrorCode = errorCode;
                    continue;
                }
                if (((num) == (2))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket created = new M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    System.Collections.Generic.List<SytaVia.PrevChatPacketMessage> list = packet.GuildMessage;
                    System.Collections.Generic.List<SytaVia.PrevChatPacketMessage> original = list;
                    if (((list) == null)) {
                        list = new System.Collections.Generic.List<SytaVia.PrevChatPacketMessage>();
                    }
                    // Messages are not packed. Each one sits under its own field 2 header, and the
                    // loop continues while the next header repeats field 2.
                    int fieldNumber = reader.FieldNumber;
                    do {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each message is read through the ChatUser reader with no existing
                        // instance. The cast back to PrevChatPacketMessage throws
                        // InvalidCastException if that reader returns some other ChatUser type.
                        list.Add(((SytaVia.PrevChatPacketMessage)(Read(((SytaVia.ChatUser)(null)), reader))));
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // GuildMessage is assigned only when the list was created here. An existing
                    // list has already received the new entries.
                    original = (((original) != (list)) 
                                ? list : null);
                    if ((original != null)) {
                        packet.GuildMessage = original;
                    }
                    continue;
                }
                if (((packet) == null)) {
                    M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket created = new M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                    packet = created;
                }
                reader.SkipField();
            }
            if (((packet) == null)) {
                M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket created = new M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                packet = created;
            }
            return packet;
        }
        /// <summary>
        /// The rebirth request holds only ClassId in field 1. The field is omitted when ClassId is
        /// 0.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket packet, ProtoBuf.ProtoWriter writer) {
            if (((object)(packet)).GetType() != typeof(M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket), ((object)(packet)).GetType());
            }
            // A ClassId of 0 is never sent, so a receiver reads it as the default of a new
            // instance.
            int classId = packet.ClassId;
            if (((classId) != (0))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(classId, writer);
            }
        }
        /// <summary>
        /// Reads the rebirth request. The last field 1 seen wins, and all other fields are skipped.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket Read(M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket packet, ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                if (((num) == (1))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket created = new M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    packet.ClassId = reader.ReadInt32();
                    continue;
                }
                if (((packet) == null)) {
                    M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket created = new M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket();
                    ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                    packet = created;
                }
                reader.SkipField();
            }
            if (((packet) == null)) {
                M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket created = new M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket();
                ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                packet = created;
            }
            return packet;
        }
        /// <summary>
        /// Writes the rebirth answer: ErrorCode is field 1, omitted on SUCCESS, and PcClassData is
        /// an optional sub-message under field 2.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket packet, ProtoBuf.ProtoWriter writer) {
            if (((object)(packet)).GetType() != typeof(M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket), ((object)(packet)).GetType());
            }
            SytaVia.ContentsErrorCode errorCode = packet.ErrorCode;
            if (((errorCode) != (SytaVia.ContentsErrorCode.SUCCESS))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(((int)(errorCode)), writer);
            }
            {
                // A null PcClassData writes nothing, so an error answer can carry only field 1.
                SytaVia.PcClassData classData = packet.PcClassData;
                if ((classData != null)) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(((object)(classData)), writer);
                    // The class data is written through the BaseClassData overload inside the
                    // length-prefixed block.
                    Write(((SytaVia.BaseClassData)(classData)), writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Reads the rebirth answer. The PcClassData sub-message is merged into any instance the
        /// packet already holds instead of always being built fresh.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket Read(M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket packet, ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                if (((num) == (1))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket created = new M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    packet.ErrorCode = ((SytaVia.ContentsErrorCode)(reader.ReadInt32()));
                    continue;
                }
                if (((num) == (2))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket created = new M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    // The current value is passed to the nested reader, so a repeated field 2
                    // updates the same object rather than replacing it.
                    SytaVia.PcClassData classData = packet.PcClassData;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The BaseClassData reader's result is cast back to PcClassData. This throws
                    // InvalidCastException if it returns a different BaseClassData type.
                    classData = ((SytaVia.PcClassData)(Read(((SytaVia.BaseClassData)(classData)), reader)));
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    SytaVia.PcClassData result = classData;
                    // The property is set only when the nested read produced an object, so a null
                    // result leaves the old value in place.
                    if ((result != null)) {
                        packet.PcClassData = result;
                    }
                    continue;
                }
                if (((packet) == null)) {
                    M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket created = new M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                    packet = created;
                }
                reader.SkipField();
            }
            if (((packet) == null)) {
                M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket created = new M2Share.Packet.CGPacket.GCRebirthPcClassAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                packet = created;
            }
            return packet;
        }
        /// <summary>
        /// The detail request holds only PcId in field 1. The field is omitted when PcId is 0.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket packet, ProtoBuf.ProtoWriter writer) {
            if (((object)(packet)).GetType() != typeof(M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket), ((object)(packet)).GetType());
            }
            long pcId = packet.PcId;
            if (((pcId) != (0L))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(pcId, writer);
            }
        }
        /// <summary>
        /// Reads the detail request. The last field 1 sets PcId, and all other fields are skipped.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket Read(M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket packet, ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                if (((num) == (1))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket created = new M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    packet.PcId = reader.ReadInt64();
                    continue;
                }
                if (((packet) == null)) {
                    M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket created = new M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket();
                    ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                    packet = created;
                }
                reader.SkipField();
            }
            if (((packet) == null)) {
                M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket created = new M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket();
                ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                packet = created;
            }
            return packet;
        }
        /// <summary>
        /// Writes the detail answer with ten possible fields. Here ErrorCode is field 3, not 1, and
        /// each scalar is left out when it equals its default.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket packet, ProtoBuf.ProtoWriter writer) {
            if (((object)(packet)).GetType() != typeof(M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket), ((object)(packet)).GetType());
            }
            int combatPower = packet.CombatPower;
            if (((combatPower) != (0))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(combatPower, writer);
            }
            {
                // EquipItemData is an array, not a list. Each non-null element becomes its own
                // field 2 sub-message, written through the SimpleEquipItem overload.
                SytaVia.EquipItem[] equipItems = packet.EquipItemData;
                if ((equipItems != null)) {
                    SytaVia.EquipItem[] tmp = equipItems;
                    for (int tmpi = 0; ((tmpi < equipItems.Length)); tmpi++) {
                        SytaVia.EquipItem item = tmp[tmpi];
                        // Null slots are skipped, so [a, null, b] is read back as [a, b]. Array
                        // positions are not preserved across the wire.
                        if ((item != null)) {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(((object)(item)), writer);
                            Write(((SytaVia.SimpleEquipItem)(item)), writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                        }
                    }
                }
            }
            // SUCCESS is omitted, just as in the other answers.
            SytaVia.ContentsErrorCode errorCode = packet.ErrorCode;
            if (((errorCode) != (SytaVia.ContentsErrorCode.SUCCESS))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(((int)(errorCode)), writer);
            }
            // Grade and RebirthCount are bytes written as varints. The value 0 is omitted.
            byte grade = packet.Grade;
            if (((grade) != (0))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(grade, writer);
            }
            long guildId = packet.GuildId;
            if (((guildId) != (0L))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(guildId, writer);
            }
            {
                // Only null is omitted. An empty GuildName is still sent as a zero-length field 6.
                string guildName = packet.GuildName;
                if ((guildName != null)) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(guildName, writer);
                }
            }
            // Level is a short. Negative values are still written when they are non-zero.
            short level = packet.Level;
            if (((level) != (0))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt16(level, writer);
            }
            long pcId = packet.PcId;
            if (((pcId) != (0L))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(pcId, writer);
            }
            byte rebirthCount = packet.RebirthCount;
            if (((rebirthCount) != (0))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(rebirthCount, writer);
            }
            {
                // A null Stat writes nothing. Otherwise its body goes under field 10 as a
                // length-prefixed sub-message.
                SytaVia.SharedStat stat = packet.Stat;
                if ((stat != null)) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(((object)(stat)), writer);
                    Write(stat, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Reads the detail answer. Scalars take the last value seen, EquipItemData grows by
        /// concatenation, Stat is merged into the existing object, and unknown fields are skipped.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket Read(M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket packet, ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                if (((num) == (1))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket created = new M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    packet.CombatPower = reader.ReadInt32();
                    continue;
                }
                if (((num) == (2))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket created = new M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    // The current array is kept so that the new items can be appended after it,
                    // because arrays cannot grow in place.
                    SytaVia.EquipItem[] existing = packet.EquipItemData;
                    // New items are collected in a list first, since their count is only known
                    // after the run of field 2 headers ends.
                    System.Collections.Generic.List<SytaVia.EquipItem> items = new System.Collections.Generic.List<SytaVia.EquipItem>();
                    int fieldNumber = reader.FieldNumber;
                    do {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each item is read through the SimpleEquipItem reader with no existing
                        // instance. The result is cast to EquipItem, which throws
                        // InvalidCastException if the reader returns some other type.
                        items.Add(((SytaVia.EquipItem)(Read(((SytaVia.SimpleEquipItem)(null)), reader))));
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // A null array counts as length 0. With 2 existing items and 3 newly read, the
                    // merged array has length 5: the old items sit at indices 0 to 1 and the new
                    // ones at 2 to 4.
                    SytaVia.EquipItem[] previous = existing;
                    int tmp = ((previous == null) 
                                ? 0 : previous.Length);
                    int existingCount = tmp;
                    SytaVia.EquipItem[] merged = new SytaVia.EquipItem[(tmp + items.Count)];
                    if ((existingCount != 0)) {
                        System.Array.Copy(((System.Array)(existing)), ((System.Array)(merged)), existingCount);
                    }
                    // The new items are copied in starting right after the existing ones, so the
                    // wire order is kept.
                    items.CopyTo(merged, existingCount);
                    if ((merged != null)) {
                        packet.EquipItemData = merged;
                    }
                    continue;
                }
                if (((num) == (3))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket created = new M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    packet.ErrorCode = ((SytaVia.ContentsErrorCode)(reader.ReadInt32()));
                    continue;
                }
                if (((num) == (4))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket created = new M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    packet.Grade = reader.ReadByte();
                    continue;
                }
                if (((num) == (5))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket created = new M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    packet.GuildId = reader.ReadInt64();
                    continue;
                }
                if (((num) == (6))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket created = new M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    // A null string is not stored, so an existing GuildName stays. Any non-null
                    // value, including an empty one, replaces it.
                    string guildName = reader.ReadString();
                    if ((guildName != null)) {
                        packet.GuildName = guildName;
                    }
                    continue;
                }
                if (((num) == (7))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket created = new M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    packet.Level = reader.ReadInt16();
                    continue;
                }
                if (((num) == (8))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket created = new M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    packet.PcId = reader.ReadInt64();
                    continue;
                }
                if (((num) == (9))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket created = new M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    packet.RebirthCount = reader.ReadByte();
                    continue;
                }
                if (((num) == (10))) {
                    if (((packet) == null)) {
                        M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket created = new M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket();
                        ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                        packet = created;
                    }
                    // The existing Stat is handed to the nested reader, so a repeated field 10
                    // merges into it.
                    SytaVia.SharedStat stat = packet.Stat;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The reader overload for SharedStat fills the object inside the bracketed
                    // sub-item. The token must be closed before the outer loop reads its next
                    // header.
                    stat = Read(stat, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    SytaVia.SharedStat result = stat;
                    if ((result != null)) {
                        packet.Stat = result;
                    }
                    continue;
                }
                if (((packet) == null)) {
                    M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket created = new M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket();
                    ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                    packet = created;
                }
                reader.SkipField();
            }
            if (((packet) == null)) {
                M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket created = new M2Share.Packet.CGPacket.GCDetailPcClassInfoAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(((object)(created)), reader);
                packet = created;
            }
            return packet;
        }
        /// <summary>
        /// Writes the asset notification as a sequence of PlayerAssetInfo sub-messages, all under
        /// field 1. The packet has no error code field.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCPlayerAssetNotifyPacket packet, ProtoBuf.ProtoWriter writer) {
            if (((object)(packet)).GetType() != typeof(M2Share.Packet.CGPacket.GCPlayerAssetNotifyPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCPlayerAssetNotifyPacket), ((object)(packet)).GetType());
            }
            {
                // A null List writes nothing. Each asset gets its own field 1 header and length
                // prefix instead of being packed.
                System.Collections.Generic.List<SytaVia.PlayerAssetInfo> tmp = packet.List;
                if ((tmp != null)) {
                    System.Collections.Generic.List<SytaVia.PlayerAssetInfo> list = tmp;
                    using (System.Collections.Generic.List<SytaVia.PlayerAssetInfo>.Enumerator en = list.GetEnumerator()) {
                        while (en.MoveNext()) {
                            SytaVia.PlayerAssetInfo asset = en.Current;
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(((object)(asset)), writer);
                            // Each asset is written through the PlayerAssetInfo overload. The
                            // length prefix is completed when EndSubItem receives the matching
                            // token.
                            Write(asset, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                        }
                    }
                }
            }
        }
    }
