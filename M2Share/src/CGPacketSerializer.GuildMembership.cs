/*
 * Converts guild membership packets to and from the protobuf wire format: join decisions, leaving,
 * kicking, changing master, renaming, dismissal and guild info. Each packet type gets a Write that
 * emits only fields holding non-default values and a Read that loops over field headers until the
 * message ends. Read may be handed a null value; it creates the instance lazily and registers it
 * with the reader through NoteObject, so even an empty body yields an object. A Write and its Read
 * must agree on field numbers and wire types. The guild info answer nests sub-messages between
 * StartSubItem and EndSubItem and hands them to other Write overloads of this class.
 */
using ProtoBuf;
    using System;
    using System.Collections.Generic;
    
    
    public sealed partial class CGPacketSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Emits Accept as field 1 and RequestPcId as field 2, in that order. When Accept is false
        /// and RequestPcId is 0, nothing is written and the message body is empty.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGGuildJoinDecisionReqPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			// Only the exact packet type is accepted. Any other runtime type is passed to
			// ThrowUnexpectedSubtype before a single field is written.
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.CGGuildJoinDecisionReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGGuildJoinDecisionReqPacket), value.GetType());
            {
                bool __tmp = value.Accept;
                // False is left out rather than written as 0. Read then keeps the default false,
                // so the round trip gives the same value.
                if (__tmp) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteBoolean(__tmp, dest); }
            }
            {
                long __tmp = value.RequestPcId;
                // Zero is omitted like false above. For RequestPcId 5, the bytes are header 0x10
                // ((2 << 3) | 0 for a varint) followed by 0x05. A negative id is still a plain
                // int64 varint, which takes ten bytes.
                if (__tmp != default(long)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt64(__tmp, dest); }
            }
        }
        
        /// <summary>
        /// Reads until ReadFieldHeader returns 0, which marks the end of this message or sub-item.
        /// Fields may arrive in any order. If a field repeats, the last value read overwrites
        /// earlier ones.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGGuildJoinDecisionReqPacket Read(global::M2Share.Packet.CGPacket.CGGuildJoinDecisionReqPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
				case 1:
					// The instance is created on the first field that needs it and registered with
					// the reader before its members are set. The same guard repeats in every case
					// because any field may come first.
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildJoinDecisionReqPacket(), source);
					value.Accept = source.ReadBoolean();
					break;
				case 2:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildJoinDecisionReqPacket(), source);
					value.RequestPcId = source.ReadInt64();
					break;
                default:
					// Unknown field numbers still cause the instance to be created, and their
					// payload is skipped. Extra fields from a sender with more fields therefore do
					// not stop the read.
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildJoinDecisionReqPacket(), source);
					source.SkipField();
					break;
            }
			// Covers an empty body, for example Accept false and RequestPcId 0. Read still returns
			// a fresh object with default members, matching exactly what Write left out.
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildJoinDecisionReqPacket(), source);
            return value;
        }
        
        /// <summary>
        /// The answer has one field: ErrorCode as an int32 varint in field 1. The enum's default
        /// value is not written, so that code produces an empty body.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGuildJoinDecisionAnsPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCGuildJoinDecisionAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildJoinDecisionAnsPacket), value.GetType());
            {
                global::SytaVia.ContentsErrorCode __tmp = value.ErrorCode;
                // The enum is cast to int for the wire. By protobuf int32 rules a negative enum
                // value would be sign-extended into a ten-byte varint.
                if (__tmp != default(global::SytaVia.ContentsErrorCode)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)__tmp, dest); }
            }
        }
        
        private static global::M2Share.Packet.CGPacket.GCGuildJoinDecisionAnsPacket Read(global::M2Share.Packet.CGPacket.GCGuildJoinDecisionAnsPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
				case 1:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildJoinDecisionAnsPacket(), source);
					// The int read from the wire is cast straight to the enum. A number with no
					// named member is kept as that raw value.
					value.ErrorCode = (global::SytaVia.ContentsErrorCode) source.ReadInt32();
					break;
                default:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildJoinDecisionAnsPacket(), source);
					source.SkipField();
					break;
            }
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildJoinDecisionAnsPacket(), source);
            return value;
        }
        
        /// <summary>
        /// This request has no fields. Write only checks the type, so the body is always empty and
        /// the packet type alone carries the meaning.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGGuildLeaveReqPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.CGGuildLeaveReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGGuildLeaveReqPacket), value.GetType());
        }
        
        /// <summary>
        /// With no known fields, every field that arrives goes to the default case and is skipped.
        /// An empty body is the normal input here, and the check after the loop supplies the
        /// instance.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGGuildLeaveReqPacket Read(global::M2Share.Packet.CGPacket.CGGuildLeaveReqPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
                default:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildLeaveReqPacket(), source);
					source.SkipField();
					break;
            }
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildLeaveReqPacket(), source);
            return value;
        }
        
        /// <summary>
        /// Same layout as the join decision answer: one optional ErrorCode in field 1, left out
        /// when it has the enum's default value.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGuildLeaveAnsPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCGuildLeaveAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildLeaveAnsPacket), value.GetType());
            {
                global::SytaVia.ContentsErrorCode __tmp = value.ErrorCode;
                if (__tmp != default(global::SytaVia.ContentsErrorCode)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)__tmp, dest); }
            }
        }
        
        /// <summary>
        /// Mirrors the Write above. Field 1 is read as an int32 and cast to the error code enum,
        /// and anything else is skipped.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCGuildLeaveAnsPacket Read(global::M2Share.Packet.CGPacket.GCGuildLeaveAnsPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
				case 1:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildLeaveAnsPacket(), source);
					value.ErrorCode = (global::SytaVia.ContentsErrorCode) source.ReadInt32();
					break;
                default:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildLeaveAnsPacket(), source);
					source.SkipField();
					break;
            }
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildLeaveAnsPacket(), source);
            return value;
        }
        
        /// <summary>
        /// Field 1 carries KickPcId as an int64 varint. An id of 0 is not written, so a reader
        /// cannot tell an explicit 0 from an absent field.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGGuildKickReqPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.CGGuildKickReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGGuildKickReqPacket), value.GetType());
            {
                long __tmp = value.KickPcId;
                if (__tmp != default(long)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(__tmp, dest); }
            }
        }
        
        /// <summary>
        /// Field 1 sets KickPcId. The reader applies no range check, so negative ids pass through
        /// unchanged.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGGuildKickReqPacket Read(global::M2Share.Packet.CGPacket.CGGuildKickReqPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
				case 1:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildKickReqPacket(), source);
					value.KickPcId = source.ReadInt64();
					break;
                default:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildKickReqPacket(), source);
					source.SkipField();
					break;
            }
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildKickReqPacket(), source);
            return value;
        }
        
        /// <summary>
        /// Answer to the kick request, using the same single-field ErrorCode layout as the other
        /// answers here.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGuildKickAnsPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCGuildKickAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildKickAnsPacket), value.GetType());
            {
                global::SytaVia.ContentsErrorCode __tmp = value.ErrorCode;
                if (__tmp != default(global::SytaVia.ContentsErrorCode)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)__tmp, dest); }
            }
        }
        
        private static global::M2Share.Packet.CGPacket.GCGuildKickAnsPacket Read(global::M2Share.Packet.CGPacket.GCGuildKickAnsPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
				case 1:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildKickAnsPacket(), source);
					value.ErrorCode = (global::SytaVia.ContentsErrorCode) source.ReadInt32();
					break;
                default:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildKickAnsPacket(), source);
					source.SkipField();
					break;
            }
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildKickAnsPacket(), source);
            return value;
        }
        
        /// <summary>
        /// NewMasterPcId goes in field 1. For a value of 300 the bytes are 0x08, 0xAC, 0x02,
        /// because 300 needs two seven-bit varint groups.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGGuildChangeMasterReqPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.CGGuildChangeMasterReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGGuildChangeMasterReqPacket), value.GetType());
            {
                long __tmp = value.NewMasterPcId;
                if (__tmp != default(long)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(__tmp, dest); }
            }
        }
        
        /// <summary>
        /// Mirrors the Write: field 1 fills NewMasterPcId, and when it is absent the member stays
        /// 0.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGGuildChangeMasterReqPacket Read(global::M2Share.Packet.CGPacket.CGGuildChangeMasterReqPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
				case 1:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildChangeMasterReqPacket(), source);
					value.NewMasterPcId = source.ReadInt64();
					break;
                default:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildChangeMasterReqPacket(), source);
					source.SkipField();
					break;
            }
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildChangeMasterReqPacket(), source);
            return value;
        }
        
        /// <summary>
        /// ErrorCode answer for the master change, with the same omission of the default enum
        /// value.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGuildChangeMasterAnsPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCGuildChangeMasterAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildChangeMasterAnsPacket), value.GetType());
            {
                global::SytaVia.ContentsErrorCode __tmp = value.ErrorCode;
                if (__tmp != default(global::SytaVia.ContentsErrorCode)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)__tmp, dest); }
            }
        }
        
        private static global::M2Share.Packet.CGPacket.GCGuildChangeMasterAnsPacket Read(global::M2Share.Packet.CGPacket.GCGuildChangeMasterAnsPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
				case 1:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildChangeMasterAnsPacket(), source);
					value.ErrorCode = (global::SytaVia.ContentsErrorCode) source.ReadInt32();
					break;
                default:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildChangeMasterAnsPacket(), source);
					source.SkipField();
					break;
            }
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildChangeMasterAnsPacket(), source);
            return value;
        }
        
        /// <summary>
        /// Two fields: a bool in field 1 and a length-delimited string in field 2. The string test
        /// is for null only, so an empty string is still written, as 0x12 ((2 &lt;&lt; 3) | 2)
        /// followed by length 0x00.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGuildChangeMasterNotifyPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCGuildChangeMasterNotifyPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildChangeMasterNotifyPacket), value.GetType());
            {
                bool __tmp = value.NewGuildMaster;
                if (__tmp) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteBoolean(__tmp, dest); }
            }
            {
                string __tmp = value.NewGuildMasterName;
                if (__tmp != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(__tmp, dest); }
            }
        }
        
        /// <summary>
        /// Reads the bool from field 1 and the string from field 2. A null string stays null
        /// because the field is simply absent, while an empty string comes back as empty.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCGuildChangeMasterNotifyPacket Read(global::M2Share.Packet.CGPacket.GCGuildChangeMasterNotifyPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
				case 1:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildChangeMasterNotifyPacket(), source);
					value.NewGuildMaster = source.ReadBoolean();
					break;
				case 2:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildChangeMasterNotifyPacket(), source);
					string newGuildMasterName = source.ReadString();
					// The assignment is skipped when the read yields null. Whatever value the
					// object already held for the name is then kept.
					if (newGuildMasterName != null) value.NewGuildMasterName = newGuildMasterName;
					break;
                default:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildChangeMasterNotifyPacket(), source);
					source.SkipField();
					break;
            }
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildChangeMasterNotifyPacket(), source);
            return value;
        }
        
        /// <summary>
        /// Only the new name is sent, as field 1. A null name produces an empty body, and an empty
        /// string produces the header followed by a zero length.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGuildChangeNameNotifyPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCGuildChangeNameNotifyPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildChangeNameNotifyPacket), value.GetType());
            {
                string __tmp = value.NewGuildName;
                if (__tmp != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(__tmp, dest); }
            }
        }
        
        /// <summary>
        /// Field 1 fills NewGuildName through the same null-guarded assignment as the master name
        /// above.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.GCGuildChangeNameNotifyPacket Read(global::M2Share.Packet.CGPacket.GCGuildChangeNameNotifyPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
				case 1:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildChangeNameNotifyPacket(), source);
					string newGuildName = source.ReadString();
					if (newGuildName != null) value.NewGuildName = newGuildName;
					break;
                default:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildChangeNameNotifyPacket(), source);
					source.SkipField();
					break;
            }
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildChangeNameNotifyPacket(), source);
            return value;
        }
        
        /// <summary>
        /// The dismissal request has no fields, so only the type check runs.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGGuildDismissReqPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.CGGuildDismissReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGGuildDismissReqPacket), value.GetType());
        }
        
        /// <summary>
        /// Every incoming field is skipped. An empty body still yields a new instance through the
        /// check after the loop.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGGuildDismissReqPacket Read(global::M2Share.Packet.CGPacket.CGGuildDismissReqPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
                default:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildDismissReqPacket(), source);
					source.SkipField();
					break;
            }
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildDismissReqPacket(), source);
            return value;
        }
        
        /// <summary>
        /// ErrorCode-only answer with the same layout as the other answers in this group.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGuildDismissAnsPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCGuildDismissAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildDismissAnsPacket), value.GetType());
            {
                global::SytaVia.ContentsErrorCode __tmp = value.ErrorCode;
                if (__tmp != default(global::SytaVia.ContentsErrorCode)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)__tmp, dest); }
            }
        }
        
        private static global::M2Share.Packet.CGPacket.GCGuildDismissAnsPacket Read(global::M2Share.Packet.CGPacket.GCGuildDismissAnsPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
				case 1:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildDismissAnsPacket(), source);
					value.ErrorCode = (global::SytaVia.ContentsErrorCode) source.ReadInt32();
					break;
                default:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildDismissAnsPacket(), source);
					source.SkipField();
					break;
            }
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.GCGuildDismissAnsPacket(), source);
            return value;
        }
        
        /// <summary>
        /// GuildId goes in field 1 and is left out when 0.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket), value.GetType());
            {
                long __tmp = value.GuildId;
                if (__tmp != default(long)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(__tmp, dest); }
            }
        }
        
        /// <summary>
        /// Reads GuildId from field 1. When the field is absent the request carries GuildId 0.
        /// </summary>
        private static global::M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket Read(global::M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
            {
				case 1:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket(), source);
					value.GuildId = source.ReadInt64();
					break;
                default:
					if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket(), source);
					source.SkipField();
					break;
            }
			if (value == null) ProtoReader.NoteObject(value = new global::M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket(), source);
            return value;
        }
        
        /// <summary>
        /// Writes seven fields in ascending order: ErrorCode, GuildIntro, GuildNotice, the nested
        /// Info, repeated MemberList entries, Rank and the nested SkillValue. Null references and
        /// zero scalars are skipped, so a reply with only an error code is a few bytes long.
        /// </summary>
        private static void Write(global::M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket value, global::ProtoBuf.ProtoWriter dest)
        {
			if (value.GetType() != typeof(global::M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket)) ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket), value.GetType());
            {
                global::SytaVia.ContentsErrorCode __tmp = value.ErrorCode;
                if (__tmp != default(global::SytaVia.ContentsErrorCode)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)__tmp, dest); }
            }
            {
                string __tmp = value.GuildIntro;
                if (__tmp != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(__tmp, dest); }
            }
            {
                string __tmp = value.GuildNotice;
                if (__tmp != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(__tmp, dest); }
            }
            {
                global::SytaVia.GuildInfo __tmp = value.Info;
                if (__tmp != null)
                {
                    // Nested messages use the length-delimited wire type. StartSubItem returns a
                    // token, and EndSubItem must get that same token after the inner Write so the
                    // length prefix is closed. Calls must stay strictly paired and nested in this
                    // order.
                    ProtoWriter.WriteFieldHeader(4, WireType.String, dest); SubItemToken __t_info = ProtoWriter.StartSubItem(__tmp, dest);
                    Write(__tmp, dest);
                    ProtoWriter.EndSubItem(__t_info, dest);
                }
            }
            {
                List<global::SytaVia.GuildMemberInfo> __tmp = value.MemberList;
                if (__tmp != null)
                {
                    // Each element becomes its own field-5 record, so three members give three
                    // field-5 entries. An empty list writes nothing, just like a null list, so the
                    // wire does not tell the two apart.
                    foreach (global::SytaVia.GuildMemberInfo __current in __tmp)
                    {
                        ProtoWriter.WriteFieldHeader(5, WireType.String, dest); SubItemToken __t_MemberList = ProtoWriter.StartSubItem(__current, dest);
                        // The cast selects the Write overload that takes SimplePcData. Each member
                        // is therefore encoded with that type's field layout.
                        Write((global::SytaVia.SimplePcData)__current, dest);
                        ProtoWriter.EndSubItem(__t_MemberList, dest);
                    }
                }
            }
            {
                int __tmp = value.Rank;
                // Rank goes in field 6 as an int32 varint and is left out when 0.
                if (__tmp != default(int)) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(__tmp, dest); }
            }
            {
                global::SytaVia.GuildSkillValue __tmp = value.SkillValue;
                if (__tmp != null)
                {
                    // SkillValue is nested like Info but as field 7, with its own StartSubItem and
                    // EndSubItem pair around the inner Write.
                    ProtoWriter.WriteFieldHeader(7, WireType.String, dest); SubItemToken __t_SkillValue = ProtoWriter.StartSubItem(__tmp, dest);
                    Write(__tmp, dest);
                    ProtoWriter.EndSubItem(__t_SkillValue, dest);
                }
            }
        }
    }
