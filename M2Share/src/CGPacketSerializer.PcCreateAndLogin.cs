/*
 * Converts the character-creation, user-deletion, name-check and login-answer packets to and from
 * the protobuf wire format, using protobuf-net's low-level ProtoReader and ProtoWriter. Each Write
 * method emits fields in ascending field-number order and omits most default values. Each Read
 * method walks field headers in whatever order they arrive and dispatches on the field number.
 * Reads create the target object only once a field, or the end of the message, is reached, and
 * register it with the reader. Nested messages are framed by StartSubItem and EndSubItem, so every
 * such pair must stay balanced or the surrounding stream desynchronises.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using M2Share.Packet.CGPacket;
    public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Fills a CGCreatePcReqPacket from the reader and returns it, using the instance passed in
        /// when there is one and a new instance otherwise. Fields 1 to 8 map to the packet's
        /// properties, and any other field number is skipped.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGCreatePcReqPacket Read(global::M2Share.Packet.CGPacket.CGCreatePcReqPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop; the order in which fields arrive does not matter.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        // The object is created lazily, on the first field that is seen, and
                        // passed to NoteObject so that the reader knows the instance it is
                        // building; every case repeats this check because any field may come
                        // first.
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCreatePcReqPacket(), reader);
                        {
                            // The current CustomizeData is handed to the nested Read, so a value
                            // already present is merged into rather than replaced, and a null one
                            // is created by that Read.
                            var tmp = obj.CustomizeData;
                            // StartSubItem limits the reader to the length-prefixed nested
                            // message, and EndSubItem must receive the same token to restore the
                            // outer message's position.
                            var tok5 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var tmp2 = Read(tmp, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok5, reader);
                            // A null result leaves the existing CustomizeData in place instead of
                            // clearing it.
                            if (tmp2 is not null) obj.CustomizeData = tmp2;
                        }
                        break;
                    case 2:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCreatePcReqPacket(), reader);
                        // The raw integer is cast to Faction with no range check, so a number that
                        // matches no declared member is stored as it is; Gender at field 4 is
                        // handled the same way.
                        obj.Faction = (global::SytaVia.Faction)reader.ReadInt32();
                        break;
                    case 3:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCreatePcReqPacket(), reader);
                        obj.FrameId = reader.ReadInt32();
                        break;
                    case 4:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCreatePcReqPacket(), reader);
                        obj.Gender = (global::SytaVia.Gender)reader.ReadInt32();
                        break;
                    case 5:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCreatePcReqPacket(), reader);
                        obj.InitClassId = reader.ReadInt32();
                        break;
                    case 6:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCreatePcReqPacket(), reader);
                        {
                            // A string read from the wire replaces Name only when it is non-null;
                            // a message without field 6 keeps whatever Name the object already
                            // had.
                            var tmp = reader.ReadString();
                            if (tmp is not null) obj.Name = tmp;
                        }
                        break;
                    case 7:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCreatePcReqPacket(), reader);
                        obj.Personality = reader.ReadInt32();
                        break;
                    case 8:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCreatePcReqPacket(), reader);
                        obj.ProfileId = reader.ReadInt32();
                        break;
                    default:
                        // Unknown field numbers still cause the object to be created, and
                        // SkipField consumes their payload according to its wire type so that the
                        // next header is read from the right position.
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCreatePcReqPacket(), reader);
                        reader.SkipField();
                        break;
                }
            }
            // When the message has no fields at all, the loop never runs, so this creates an empty
            // instance; the method therefore never returns null.
            if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCreatePcReqPacket(), reader);
            return obj;
        }

        /// <summary>
        /// Writes the single UserDeleteType field of a CGDeleteUserReqPacket as a varint.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGDeleteUserReqPacket obj, global::ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted; an instance of a derived class makes
            // ThrowUnexpectedSubtype throw, because its extra members would not be serialised.
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGDeleteUserReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGDeleteUserReqPacket), obj.GetType());
            {
                var tmp = obj.UserDeleteType;
                // A zero value writes nothing. For example, UserDeleteType 0 produces an empty
                // message, and the matching Read then returns a new instance with UserDeleteType
                // left as the constructor set it.
                if (tmp != (global::SytaVia.UserDeleteType)0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)tmp, writer);
                }
            }
        }
        /// <summary>
        /// Mirrors the Write above: field 1 is read as an Int32 and cast to UserDeleteType without
        /// validation, and any other field is skipped.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGDeleteUserReqPacket Read(global::M2Share.Packet.CGPacket.CGDeleteUserReqPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGDeleteUserReqPacket(), reader);
                        obj.UserDeleteType = (global::SytaVia.UserDeleteType)reader.ReadInt32();
                        break;
                    default:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGDeleteUserReqPacket(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGDeleteUserReqPacket(), reader);
            return obj;
        }

        /// <summary>
        /// Writes the ErrorCode of a GCDeleteUserAnsPacket as field 1, leaving it out when it is
        /// zero.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCDeleteUserAnsPacket obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCDeleteUserAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCDeleteUserAnsPacket), obj.GetType());
            {
                var tmp = obj.ErrorCode;
                if (tmp != (global::SytaVia.ContentsErrorCode)0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)tmp, writer);
                }
            }
        }
        /// <summary>
        /// Reads field 1 back into ErrorCode as an unchecked cast; an empty message yields a new
        /// GCDeleteUserAnsPacket.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCDeleteUserAnsPacket Read(global::M2Share.Packet.CGPacket.GCDeleteUserAnsPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCDeleteUserAnsPacket(), reader);
                        obj.ErrorCode = (global::SytaVia.ContentsErrorCode)reader.ReadInt32();
                        break;
                    default:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCDeleteUserAnsPacket(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.GCDeleteUserAnsPacket(), reader);
            return obj;
        }

        /// <summary>
        /// Writes CheckNameType, Name and TownName as fields 1, 2 and 3; the enum goes out as a
        /// varint and both strings go out as length-delimited values.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGCheckNameReqPacket obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGCheckNameReqPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGCheckNameReqPacket), obj.GetType());
            {
                var tmp = obj.CheckNameType;
                if (tmp != (global::SytaVia.CheckNameType)0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)tmp, writer);
                }
            }
            {
                var tmp = obj.Name;
                // A null Name is omitted, while an empty string is still written as a header
                // followed by length zero, so a reader can tell the two apart.
                if (tmp is not null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, writer);
                }
            }
            {
                var tmp = obj.TownName;
                if (tmp is not null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, writer);
                }
            }
        }
        /// <summary>
        /// Reads the three CGCheckNameReqPacket fields in any order, skipping unknown ones and
        /// keeping existing string values when a string field is absent.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGCheckNameReqPacket Read(global::M2Share.Packet.CGPacket.CGCheckNameReqPacket obj, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCheckNameReqPacket(), reader);
                        obj.CheckNameType = (global::SytaVia.CheckNameType)reader.ReadInt32();
                        break;
                    case 2:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCheckNameReqPacket(), reader);
                        {
                            // Each string field overwrites the property only when a non-null value
                            // was read; if a field number repeats, the last value read wins.
                            var tmp = reader.ReadString();
                            if (tmp is not null) obj.Name = tmp;
                        }
                        break;
                    case 3:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCheckNameReqPacket(), reader);
                        {
                            var tmp = reader.ReadString();
                            if (tmp is not null) obj.TownName = tmp;
                        }
                        break;
                    default:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCheckNameReqPacket(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::M2Share.Packet.CGPacket.CGCheckNameReqPacket(), reader);
            return obj;
        }

        /// <summary>
        /// Writes all 21 fields of GCLoginAnsPacket in field-number order. Scalars that equal zero
        /// or false are left out. Null strings, nested objects and lists are left out too, but the
        /// three DateTime fields are always written.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCLoginAnsPacket obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCLoginAnsPacket)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCLoginAnsPacket), obj.GetType());
            {
                var tmp = obj.AdditionalLoginBonusWeekData;
                if (tmp is not null)
                {
                    // Nested messages use the String wire type, meaning length-delimited;
                    // StartSubItem reserves the length prefix and EndSubItem fills it in after the
                    // nested Write has run.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                    Write(tmp, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var tmp = obj.AnnouncementMessageDataList;
                if (tmp is not null)
                {
                    // A list is written as a repeated field, with a separate header and sub-item
                    // for each element under the same field number 2. An empty list and a null
                    // list both produce no bytes.
                    foreach (var item2 in tmp)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item2, writer);
                        Write(item2, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var tmp = obj.ApRecoveryCount;
                if (tmp != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, writer);
                }
            }
            {
                var tmp = obj.BootUpType;
                if (tmp != (global::SytaVia.ServerBootUpType)0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)tmp, writer);
                }
            }
            {
                var tmp = obj.ChangedGameConfig;
                if (tmp is not null)
                {
                    // ChangedGameConfig follows the same repeated pattern under field 5; list
                    // order is preserved on the wire.
                    foreach (var item2 in tmp)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item2, writer);
                        Write(item2, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var tmp = obj.EndReturnPlayerCheckTime;
                // Unlike the other scalars, DateTime has no default check, so field 6 is written
                // even for DateTime.MinValue. BclHelpers.WriteDateTime encodes it as a small
                // nested message, which is why the header uses the String wire type.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteDateTime(tmp, writer);
            }
            {
                var tmp = obj.ErrorCode;
                if (tmp != (global::SytaVia.ContentsErrorCode)0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)tmp, writer);
                }
            }
            {
                var tmp = obj.GroupName;
                if (tmp is not null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, writer);
                }
            }
            {
                var tmp = obj.IsStartOutpost;
                // A boolean is emitted only when true, so false and an absent field 9 look the
                // same to a reader.
                if (tmp)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, writer);
                }
            }
            {
                var tmp = obj.Key;
                if (tmp is not null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, writer);
                }
            }
            {
                var tmp = obj.LoginBonusData;
                if (tmp is not null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                    Write(tmp, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var tmp = obj.LoginBonusWeekData;
                if (tmp is not null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                    Write(tmp, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var tmp = obj.MaintenanceEndTime;
                if (tmp is not null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
                    // MaintenanceEndTime is carried as a plain string rather than a DateTime, so
                    // no date conversion happens here.
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, writer);
                }
            }
            {
                var tmp = obj.MaintenanceMessage;
                if (tmp is not null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, writer);
                }
            }
            {
                var tmp = obj.NewPlayerCheckTime;
                // NewPlayerCheckTime at field 15 is written unconditionally, like the other
                // DateTime fields.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteDateTime(tmp, writer);
            }
            {
                var tmp = obj.ReconnectOtp;
                // ReconnectOtp is a 64-bit value written as a varint and skipped when it is 0L;
                // small positive values take fewer bytes than large ones.
                if (tmp != 0L)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
                }
            }
            {
                var tmp = obj.StandardTime;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, writer);
                // StandardTime at field 17 is also always present in the output, even when it
                // holds the default DateTime.
                global::ProtoBuf.BclHelpers.WriteDateTime(tmp, writer);
            }
            {
                var tmp = obj.UserData;
                if (tmp is not null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                    // UserData is written through the Write overload for its own type, nested
                    // inside field 18.
                    Write(tmp, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var tmp = obj.UserId;
                // UserId is omitted when it is zero, so a zero UserId and a missing one look the
                // same on the wire.
                if (tmp != 0L)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
                }
            }
            {
                var tmp = obj.UtcGapHour;
                // WriteInt32 uses the plain int32 varint encoding. A negative offset such as -5 is
                // sign-extended to 64 bits and takes ten bytes, while a positive offset such as 9
                // takes one byte.
                if (tmp != 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, writer);
                }
            }
            {
                var tmp = obj.VendorId;
                // VendorId is the last field written; a null value adds nothing, so the message
                // can end at field 20 or earlier.
                if (tmp is not null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, writer);
                }
            }
        }
    }

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
