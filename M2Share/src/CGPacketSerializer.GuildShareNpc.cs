/*
 * Protobuf-net read and write routines for guild help, shared NPC and guild creation packets, with
 * each Read and Write pair mapping a packet's properties to numbered protobuf fields. Every Write
 * first rejects any runtime type other than the exact packet type. It then emits only fields that
 * differ from their default (zero enum, zero number, null string or null list), so defaults cost
 * no bytes. Every Read loops over field headers until the reader reports 0, fills the matching
 * properties and skips unknown field numbers. It creates the packet lazily, so a caller-supplied
 * instance is merged into while a null argument yields a new instance registered with NoteObject.
 * Nested types go through other Read and Write overloads, wrapped in sub-item tokens that handle
 * the length prefix.
 */
using System;
using System.Collections.Generic;

    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        // Write GCAcceptHelpLandProduceAnsPacket
        static void Write(M2Share.Packet.CGPacket.GCAcceptHelpLandProduceAnsPacket a, ProtoBuf.ProtoWriter b)
        {
            // The exact-type check rejects subclasses, because only this packet's own fields are
            // written here. The packet is dereferenced before anything else, so callers must pass
            // a non-null packet.
            if (((object)a).GetType() != typeof(M2Share.Packet.CGPacket.GCAcceptHelpLandProduceAnsPacket))
            { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCAcceptHelpLandProduceAnsPacket), ((object)a).GetType()); }
            SytaVia.ContentsErrorCode errorCode;

            errorCode = a.ErrorCode;
            // A zero error code is left off the wire, and Read then leaves ErrorCode at whatever
            // the packet's constructor set. For example, ErrorCode 5 is written as tag byte 0x08
            // (field 1, varint) followed by 0x05.
            if (errorCode != (SytaVia.ContentsErrorCode)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, b);
            }
        }

        // Read GCAcceptHelpLandProduceAnsPacket
        static M2Share.Packet.CGPacket.GCAcceptHelpLandProduceAnsPacket Read(M2Share.Packet.CGPacket.GCAcceptHelpLandProduceAnsPacket a, ProtoBuf.ProtoReader b)
        {
            int num;

            // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item,
            // which ends the loop. Each pass must consume its field's payload, by a typed read or
            // by SkipField, or the next header read would start in the middle of a value.
            while ((num = b.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    // The packet is only constructed when a field actually arrives and the caller
                    // passed null. NoteObject registers the new instance with the reader before
                    // any property is set on it.
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCAcceptHelpLandProduceAnsPacket(), b); }

                    // The raw integer is cast to the enum without range checking, so a value with
                    // no named member is kept as it is.
                    a.ErrorCode = (SytaVia.ContentsErrorCode)b.ReadInt32();
                }
                else
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCAcceptHelpLandProduceAnsPacket(), b); }

                    // Field numbers this method does not recognise are skipped rather than
                    // rejected, so input carrying extra fields can still be read.
                    b.SkipField();
                }
            }
            // This is reached when the input had no fields at all, for instance when every value
            // was a default. The caller still receives a non-null packet.
            if (a == null)
            { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCAcceptHelpLandProduceAnsPacket(), b); }

            return a;
        }

        // Write CGAcceptAllHelpLandProduceReqPacket
        static void Write(M2Share.Packet.CGPacket.CGAcceptAllHelpLandProduceReqPacket a, ProtoBuf.ProtoWriter b)
        {
            // This request has no fields, so after the type check nothing is written and the
            // encoded body is zero bytes long.
            if (((object)a).GetType() != typeof(M2Share.Packet.CGPacket.CGAcceptAllHelpLandProduceReqPacket))
            { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGAcceptAllHelpLandProduceReqPacket), ((object)a).GetType()); }
        }

        // Read CGAcceptAllHelpLandProduceReqPacket
        static M2Share.Packet.CGPacket.CGAcceptAllHelpLandProduceReqPacket Read(M2Share.Packet.CGPacket.CGAcceptAllHelpLandProduceReqPacket a, ProtoBuf.ProtoReader b)
        {
            int num;

            // Every field that appears is unknown for this empty request and is skipped. The loop
            // exists only to consume the body up to its end.
            while ((num = b.ReadFieldHeader()) > 0)
            {
                if (a == null)
                { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGAcceptAllHelpLandProduceReqPacket(), b); }

                b.SkipField();
            }
            // Zero-length input, the usual case for this packet, ends the loop at once, and the
            // instance is created here.
            if (a == null)
            { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGAcceptAllHelpLandProduceReqPacket(), b); }

            return a;
        }

        // Write GCAcceptAllHelpLandProduceAnsPacket
        static void Write(M2Share.Packet.CGPacket.GCAcceptAllHelpLandProduceAnsPacket a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(M2Share.Packet.CGPacket.GCAcceptAllHelpLandProduceAnsPacket))
            { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCAcceptAllHelpLandProduceAnsPacket), ((object)a).GetType()); }
            SytaVia.ContentsErrorCode errorCode;

            errorCode = a.ErrorCode;
            // ErrorCode and HelpCount are written independently. Either, both or neither may be
            // present, depending on which is non-zero.
            if (errorCode != (SytaVia.ContentsErrorCode)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, b);
            }
            int helpCount;

            helpCount = a.HelpCount;
            // A HelpCount of 3 is written as 0x10 0x03 (field 2, varint). A count of 0 writes
            // nothing, so a reader cannot tell an explicit zero from an absent field.
            if (helpCount != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(helpCount, b);
            }
        }

        // Read GCAcceptAllHelpLandProduceAnsPacket
        static M2Share.Packet.CGPacket.GCAcceptAllHelpLandProduceAnsPacket Read(M2Share.Packet.CGPacket.GCAcceptAllHelpLandProduceAnsPacket a, ProtoBuf.ProtoReader b)
        {
            int num;

            while ((num = b.ReadFieldHeader()) > 0)
            {
                // Fields are matched by number, not by position, so ErrorCode and HelpCount may
                // arrive in either order. A field number that appears twice overwrites the earlier
                // value.
                if (num == 1)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCAcceptAllHelpLandProduceAnsPacket(), b); }

                    a.ErrorCode = (SytaVia.ContentsErrorCode)b.ReadInt32();
                }
                else if (num == 2)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCAcceptAllHelpLandProduceAnsPacket(), b); }

                    // The count is read as a plain int32 and stored as is, with no check on its
                    // sign or range.
                    a.HelpCount = b.ReadInt32();
                }
                else
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCAcceptAllHelpLandProduceAnsPacket(), b); }

                    b.SkipField();
                }
            }
            if (a == null)
            { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCAcceptAllHelpLandProduceAnsPacket(), b); }

            return a;
        }

        // Write CGGuildShareNpcInfoReqPacket
        static void Write(M2Share.Packet.CGPacket.CGGuildShareNpcInfoReqPacket a, ProtoBuf.ProtoWriter b)
        {
            // This request carries no data, so a correct encoding is just an empty body.
            if (((object)a).GetType() != typeof(M2Share.Packet.CGPacket.CGGuildShareNpcInfoReqPacket))
            { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildShareNpcInfoReqPacket), ((object)a).GetType()); }
        }

        // Read CGGuildShareNpcInfoReqPacket
        static M2Share.Packet.CGPacket.CGGuildShareNpcInfoReqPacket Read(M2Share.Packet.CGPacket.CGGuildShareNpcInfoReqPacket a, ProtoBuf.ProtoReader b)
        {
            int num;

            // Any field found in this empty request is skipped, leaving the packet with its
            // constructor defaults.
            while ((num = b.ReadFieldHeader()) > 0)
            {
                if (a == null)
                { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGGuildShareNpcInfoReqPacket(), b); }

                b.SkipField();
            }
            // The instance is always returned, even when no header was read.
            if (a == null)
            { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGGuildShareNpcInfoReqPacket(), b); }

            return a;
        }

        // Write GCGuildShareNpcInfoAnsPacket
        static void Write(M2Share.Packet.CGPacket.GCGuildShareNpcInfoAnsPacket a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(M2Share.Packet.CGPacket.GCGuildShareNpcInfoAnsPacket))
            { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildShareNpcInfoAnsPacket), ((object)a).GetType()); }
            long myShareNpcDbId;

            myShareNpcDbId = a.MyShareNpcDbId;
            // MyShareNpcDbId is a 64-bit value written as a varint under field 1, and only when it
            // is non-zero.
            if (myShareNpcDbId != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(myShareNpcDbId, b);
            }
            List<SytaVia.GuildShareNpcReuseTimeData> reuseTimeList = a.ReuseTimeList;
            // A null list writes nothing. An empty list also writes nothing because the loop has
            // no entries, so both read back identically.
            if (reuseTimeList != null)
            {
                using (List<SytaVia.GuildShareNpcReuseTimeData>.Enumerator current = reuseTimeList.GetEnumerator())
                {
                    while (current.MoveNext())
                    {
                        SytaVia.GuildShareNpcReuseTimeData serializable;

                        serializable = current.Current;
                        // Each entry gets its own field 2 header with the length-delimited wire
                        // type (tag byte 0x12), making this an unpacked repeated field. Two
                        // entries produce two separate 0x12 records.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                        ProtoBuf.SubItemToken token;

                        // StartSubItem and EndSubItem bracket the nested Write so that the entry's
                        // byte length precedes its content. The token must be handed back to
                        // EndSubItem on the same writer.
                        token = ProtoBuf.ProtoWriter.StartSubItem(serializable, b);
                        // Overload resolution on the element type picks the Write that encodes one
                        // GuildShareNpcReuseTimeData's own fields.
                        Write(serializable, b);
                        ProtoBuf.ProtoWriter.EndSubItem(token, b);
                    }
                }
            }
        }

        // Read GCGuildShareNpcInfoAnsPacket
        static M2Share.Packet.CGPacket.GCGuildShareNpcInfoAnsPacket Read(M2Share.Packet.CGPacket.GCGuildShareNpcInfoAnsPacket a, ProtoBuf.ProtoReader b)
        {
            int num;

            while ((num = b.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildShareNpcInfoAnsPacket(), b); }

                    // A later field 1 in the same message replaces this value rather than adding
                    // to it.
                    a.MyShareNpcDbId = b.ReadInt64();
                }
                else if (num == 2)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildShareNpcInfoAnsPacket(), b); }

                    // The original reference is kept in listModel, so entries from the stream are
                    // appended to a list the packet already holds. A fresh list is made only when
                    // ReuseTimeList is null.
                    var dbModel = a.ReuseTimeList;
                    var listModel = dbModel;
                    if (dbModel == null) dbModel = new List<SytaVia.GuildShareNpcReuseTimeData>();
                    // The current field number is remembered so that TryReadFieldHeader below
                    // consumes the next header only when it has the same number. This lets a run
                    // of adjacent entries be read in one do-while.
                    int num2 = b.FieldNumber;
                    do
                    {
                        var subToken = ProtoBuf.ProtoReader.StartSubItem(b);
                        // Passing null makes the nested Read create a new entry each time. The
                        // sub-item tokens limit that Read to the entry's own length-prefixed
                        // bytes.
                        var m = Read((SytaVia.GuildShareNpcReuseTimeData)null, b);
                        ProtoBuf.ProtoReader.EndSubItem(subToken, b);
                        dbModel.Add(m);
                    }
                    while (b.TryReadFieldHeader(num2));
                    // The list is assigned back only when a new one was created. If field 2
                    // appears again after another field, the outer loop re-enters this branch and
                    // appends to the list assigned here. For example, entries A and B, then field
                    // 1, then entry C yield the list A, B, C.
                    if (!ReferenceEquals(listModel, dbModel))
                        a.ReuseTimeList = dbModel;
                }
                else
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildShareNpcInfoAnsPacket(), b); }

                    // Unknown fields are skipped whether they come before, between or after the
                    // list entries.
                    b.SkipField();
                }
            }
            if (a == null)
            { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildShareNpcInfoAnsPacket(), b); }

            return a;
        }

        // Write CGGuildShareNpcListReqPacket
        static void Write(M2Share.Packet.CGPacket.CGGuildShareNpcListReqPacket a, ProtoBuf.ProtoWriter b)
        {
            // Like the other empty requests, only the type check runs and no bytes are written.
            if (((object)a).GetType() != typeof(M2Share.Packet.CGPacket.CGGuildShareNpcListReqPacket))
            { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildShareNpcListReqPacket), ((object)a).GetType()); }
        }
 
        // Read CGGuildShareNpcListReqPacket
        static M2Share.Packet.CGPacket.CGGuildShareNpcListReqPacket Read(M2Share.Packet.CGPacket.CGGuildShareNpcListReqPacket a, ProtoBuf.ProtoReader b)
        {
            int num;

            // Unknown fields are skipped; this request defines none of its own.
            while ((num = b.ReadFieldHeader()) > 0)
            {
                if (a == null)
                { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGGuildShareNpcListReqPacket(), b); }

                b.SkipField();
            }
            // An empty body yields a new, default packet.
            if (a == null)
            { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGGuildShareNpcListReqPacket(), b); }

            return a;
        }

        // Write GCGuildShareNpcListAnsPacket
        static void Write(M2Share.Packet.CGPacket.GCGuildShareNpcListAnsPacket a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(M2Share.Packet.CGPacket.GCGuildShareNpcListAnsPacket))
            { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildShareNpcListAnsPacket), ((object)a).GetType()); }
            SytaVia.ContentsErrorCode errorCode;

            errorCode = a.ErrorCode;
            // ErrorCode is field 1 and the list is field 2, the same layout as the help-all answer
            // but with a repeated message in place of the count.
            if (errorCode != (SytaVia.ContentsErrorCode)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, b);
            }
            List<SytaVia.GuildShareNpcData> guildShareNpcList = a.GuildShareNpcList;
            if (guildShareNpcList != null)
            {
                // Entries are written in list order, and the reading side appends them in the
                // order they arrive, so order is kept.
                using (List<SytaVia.GuildShareNpcData>.Enumerator current = guildShareNpcList.GetEnumerator())
                {
                    while (current.MoveNext())
                    {
                        SytaVia.GuildShareNpcData serializable;

                        serializable = current.Current;
                        // Each GuildShareNpcData is written as its own length-delimited field 2
                        // record with tag byte 0x12.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                        ProtoBuf.SubItemToken token;

                        token = ProtoBuf.ProtoWriter.StartSubItem(serializable, b);
                        Write(serializable, b);
                        ProtoBuf.ProtoWriter.EndSubItem(token, b);
                    }
                }
            }
        }

        // Read GCGuildShareNpcListAnsPacket
        static M2Share.Packet.CGPacket.GCGuildShareNpcListAnsPacket Read(M2Share.Packet.CGPacket.GCGuildShareNpcListAnsPacket a, ProtoBuf.ProtoReader b)
        {
            int num;

            while ((num = b.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildShareNpcListAnsPacket(), b); }

                    a.ErrorCode = (SytaVia.ContentsErrorCode)b.ReadInt32();
                }
                else if (num == 2)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildShareNpcListAnsPacket(), b); }
                    // The same merge rule as ReuseTimeList applies: entries are appended to an
                    // existing GuildShareNpcList, and a new list is assigned only when none
                    // existed.
                    var dbModel = a.GuildShareNpcList;
                    var listModel = dbModel;
                    if (dbModel == null) dbModel = new List<SytaVia.GuildShareNpcData>();
                    // Adjacent field 2 records are read in one pass. A non-adjacent record comes
                    // back through the outer loop.
                    int num2 = b.FieldNumber;
                    do
                    {
                        var subToken = ProtoBuf.ProtoReader.StartSubItem(b);
                        var m = Read((SytaVia.GuildShareNpcData)null, b);
                        ProtoBuf.ProtoReader.EndSubItem(subToken, b);
                        // Whatever the nested Read returns is added without a null check.
                        dbModel.Add(m);
                    }
                    while (b.TryReadFieldHeader(num2));
                    if (!ReferenceEquals(listModel, dbModel))
                        a.GuildShareNpcList = dbModel;
                }
                else
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildShareNpcListAnsPacket(), b); }

                    b.SkipField();
                }
            }
            if (a == null)
            { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildShareNpcListAnsPacket(), b); }

            return a;
        }

        // Write CGGuildShareNpcRegisterMyNpcReqPacket
        static void Write(M2Share.Packet.CGPacket.CGGuildShareNpcRegisterMyNpcReqPacket a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(M2Share.Packet.CGPacket.CGGuildShareNpcRegisterMyNpcReqPacket))
            { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildShareNpcRegisterMyNpcReqPacket), ((object)a).GetType()); }
            long npcId;

            npcId = a.NpcId;
            // An NpcId of 0 is not written, so on the reading side a request with NpcId 0 is
            // indistinguishable from one with no NpcId.
            if (npcId != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(npcId, b);
            }
        }

        // Read CGGuildShareNpcRegisterMyNpcReqPacket
        static M2Share.Packet.CGPacket.CGGuildShareNpcRegisterMyNpcReqPacket Read(M2Share.Packet.CGPacket.CGGuildShareNpcRegisterMyNpcReqPacket a, ProtoBuf.ProtoReader b)
        {
            int num;

            while ((num = b.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGGuildShareNpcRegisterMyNpcReqPacket(), b); }

                    // The 64-bit id is read whole; no narrowing takes place.
                    a.NpcId = b.ReadInt64();
                }
                else
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGGuildShareNpcRegisterMyNpcReqPacket(), b); }

                    b.SkipField();
                }
            }
            if (a == null)
            { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGGuildShareNpcRegisterMyNpcReqPacket(), b); }

            return a;
        }

        // Write GCGuildShareNpcRegisterMyNpcAnsPacket
        static void Write(M2Share.Packet.CGPacket.GCGuildShareNpcRegisterMyNpcAnsPacket a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(M2Share.Packet.CGPacket.GCGuildShareNpcRegisterMyNpcAnsPacket))
            { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildShareNpcRegisterMyNpcAnsPacket), ((object)a).GetType()); }
            SytaVia.ContentsErrorCode errorCode;

            errorCode = a.ErrorCode;
            // The answer carries both the error code and the NpcId, each omitted when zero, so a
            // reply can hold an id, an error, both or neither.
            if (errorCode != (SytaVia.ContentsErrorCode)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, b);
            }
            long npcId;

            npcId = a.NpcId;
            // NpcId uses field 2 here but field 1 in the request, so the two packets are not
            // wire-compatible with each other.
            if (npcId != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(npcId, b);
            }
        }

        // Read GCGuildShareNpcRegisterMyNpcAnsPacket
        static M2Share.Packet.CGPacket.GCGuildShareNpcRegisterMyNpcAnsPacket Read(M2Share.Packet.CGPacket.GCGuildShareNpcRegisterMyNpcAnsPacket a, ProtoBuf.ProtoReader b)
        {
            int num;

            while ((num = b.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildShareNpcRegisterMyNpcAnsPacket(), b); }

                    a.ErrorCode = (SytaVia.ContentsErrorCode)b.ReadInt32();
                }
                else if (num == 2)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildShareNpcRegisterMyNpcAnsPacket(), b); }

                    // Reads field 2 as int64, matching WriteInt64 above.
                    a.NpcId = b.ReadInt64();
                }
                else
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildShareNpcRegisterMyNpcAnsPacket(), b); }

                    b.SkipField();
                }
            }
            if (a == null)
            { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildShareNpcRegisterMyNpcAnsPacket(), b); }

            return a;
        }

        // Write GCGuildNpcUseNotifyPacket
        static void Write(M2Share.Packet.CGPacket.GCGuildNpcUseNotifyPacket a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(M2Share.Packet.CGPacket.GCGuildNpcUseNotifyPacket))
            { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildNpcUseNotifyPacket), ((object)a).GetType()); }
            string name;

            name = a.Name;
            // Only a null Name is omitted. An empty string is still written as field 1 with length
            // 0 (bytes 0x0A 0x00) and reads back as an empty string, not null.
            if (name != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(name, b);
            }
            int npcClassId;

            npcClassId = a.NpcClassId;
            // NpcClassId is an int32 written under field 2 only when non-zero.
            if (npcClassId != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(npcClassId, b);
            }
        }

        // Read GCGuildNpcUseNotifyPacket
        static M2Share.Packet.CGPacket.GCGuildNpcUseNotifyPacket Read(M2Share.Packet.CGPacket.GCGuildNpcUseNotifyPacket a, ProtoBuf.ProtoReader b)
        {
            int num;

            while ((num = b.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildNpcUseNotifyPacket(), b); }
                    var dbModel = b.ReadString();
                    // The assignment happens only for a non-null result, so this branch never sets
                    // Name to null. Any returned string, including an empty one, replaces the
                    // current value.
                    if (dbModel != null)
                    {
                        a.Name = dbModel;
                    }
                }
                else if (num == 2)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildNpcUseNotifyPacket(), b); }

                    // A repeated field 2 keeps only the last value.
                    a.NpcClassId = b.ReadInt32();
                }
                else
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildNpcUseNotifyPacket(), b); }

                    b.SkipField();
                }
            }
            if (a == null)
            { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.GCGuildNpcUseNotifyPacket(), b); }

            return a;
        }

        // Write CGGuildCreateReqPacket
        static void Write(M2Share.Packet.CGPacket.CGGuildCreateReqPacket a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(M2Share.Packet.CGPacket.CGGuildCreateReqPacket))
            { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildCreateReqPacket), ((object)a).GetType()); }
            string introduce;

            // GuildName is field 1 and Introduce is field 2. Both are length-delimited strings,
            // and only null ones are skipped.
            string guildName = a.GuildName;
            if (guildName != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(guildName, b);
            }

            introduce = a.Introduce;
            if (introduce != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(introduce, b);
            }
            SytaVia.GuildEmblem symbol;

            symbol = a.Symbol;
            // Symbol is a nested GuildEmblem written as length-delimited field 3 (tag byte 0x1A)
            // through its own Write overload. A null emblem writes nothing.
            if (symbol != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                ProtoBuf.SubItemToken token;

                token = ProtoBuf.ProtoWriter.StartSubItem(symbol, b);
                Write(symbol, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }

        // Read CGGuildCreateReqPacket
        static M2Share.Packet.CGPacket.CGGuildCreateReqPacket Read(M2Share.Packet.CGPacket.CGGuildCreateReqPacket a, ProtoBuf.ProtoReader b)
        {
            int num;

            while ((num = b.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGGuildCreateReqPacket(), b); }
                    // A repeated field 1 replaces the earlier GuildName.
                    var dbModel = b.ReadString();
                    if (dbModel != null)
                    {
                        a.GuildName = dbModel;
                    }
                }
                else if (num == 2)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGGuildCreateReqPacket(), b); }
                    // Same handling as GuildName: a non-null string, even an empty one, overwrites
                    // Introduce.
                    var dbModel = b.ReadString();
                    if (dbModel != null)
                    {
                        a.Introduce = dbModel;
                    }
                }
                else if (num == 3)
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGGuildCreateReqPacket(), b); }

                    // Unlike the list branches, the existing Symbol is passed to Read, so an
                    // emblem already on the packet is filled in from the stream instead of being
                    // replaced. When Symbol is null, Read receives null.
                    SytaVia.GuildEmblem dbModel = a.Symbol;
                    var subToken = ProtoBuf.ProtoReader.StartSubItem(b);
                    var m = Read(dbModel, b);
                    ProtoBuf.ProtoReader.EndSubItem(subToken, b);
                    dbModel = m;

                    // Symbol is only assigned when the nested Read returned an object, so a null
                    // result leaves the property as it was.
                    if (dbModel != null)
                        a.Symbol = dbModel;
                }
                else
                {
                    if (a == null)
                    { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGGuildCreateReqPacket(), b); }

                    // Fields other than 1 to 3 are skipped without affecting those already read.
                    b.SkipField();
                }
            }
            if (a == null)
            { ProtoBuf.ProtoReader.NoteObject(a = new M2Share.Packet.CGPacket.CGGuildCreateReqPacket(), b); }

            return a;
        }

        // Write GCGuildCreateAnsPacket
        static void Write(M2Share.Packet.CGPacket.GCGuildCreateAnsPacket a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(M2Share.Packet.CGPacket.GCGuildCreateAnsPacket))
            { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildCreateAnsPacket), ((object)a).GetType()); }
            // Fields are written in the order ErrorCode (1), GuildId (2), GuildName (3), each
            // skipped at its default of zero, zero or null.
            SytaVia.ContentsErrorCode errorCode = a.ErrorCode;
            if (errorCode != (SytaVia.ContentsErrorCode)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, b);
            }
            long guildId = a.GuildId;
            // A GuildId of 0 is treated as absent and not written.
            if (guildId != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(guildId, b);
            }
            string guildName;

            guildName = a.GuildName;
            // As in the request, an empty GuildName is still written; only null is omitted.
            if (guildName != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(guildName, b);
            }
        }
     }


