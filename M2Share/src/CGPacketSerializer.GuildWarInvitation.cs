/*
 * Encodes and decodes a set of packet classes to and from the protocol buffer wire format, using
 * protobuf-net's ProtoWriter and ProtoReader. Each packet type has a Write overload and a Read
 * overload. Write checks the exact runtime type, then emits a field header and value for each
 * property, leaving out properties that hold their default. Read loops over field headers, assigns
 * the properties whose numbers match and skips unknown numbers. It either merges into a supplied
 * instance or, when given null, creates one lazily and registers it with NoteObject. Nested values
 * such as key/value pairs and guild war info data are framed as length-delimited sub-items and
 * passed to other overloads of this class.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using SytaVia;

using M2Share.Packet.CGPacket;
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes up to three fields. MatchType and PlaceId are left out at their zero-like values,
        /// but MatchingTime is written every time, so a decoded packet always carries field 2, even
        /// for the default DateTime.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCGuildWarInvitationNotifyPacket source, global::ProtoBuf.ProtoWriter dest)
        {
            // Compares the exact runtime type rather than assignability, so an instance of a
            // derived class is reported through ThrowUnexpectedSubtype with both the expected and
            // the actual type.
            if (source.GetType() != typeof(M2Share.Packet.CGPacket.GCGuildWarInvitationNotifyPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildWarInvitationNotifyPacket), source.GetType());
            { // Field : int32 MatchType
                RealtimeMatchType tmp = source.MatchType;
                // None is not sent. The reader then leaves MatchType as construction set it, so
                // None survives a round trip only if construction also produces None.
                if (tmp != SytaVia.RealtimeMatchType.None)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    // The enum is sent as its underlying int in a varint. Under protobuf int32
                    // encoding, a negative value takes the full ten-byte form.
                    ProtoWriter.WriteInt32((int)tmp, dest);
                }
            }
            { // Field : DateTime MatchingTime
                System.DateTime tmp = source.MatchingTime;
                // DateTime goes under the length-delimited wire type because BclHelpers encodes it
                // as a nested message rather than as a single scalar.
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                global::ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
            }
            { // Field : byte PlaceId
                byte tmp = source.PlaceId;
                // A PlaceId of 0 is left out. For example, PlaceId 4 becomes header (3, Variant)
                // followed by the single varint byte 4.
                if (tmp != (byte)0)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteByte(tmp, dest);
                }
            }
        }
        /// <summary>
        /// Reads fields into result, or into a new instance when result is null, until
        /// ReadFieldHeader returns 0. Fields may arrive in any order, and a field number seen twice
        /// overwrites the earlier value.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCGuildWarInvitationNotifyPacket Read(M2Share.Packet.CGPacket.GCGuildWarInvitationNotifyPacket result, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader yields the next field number, and 0 once the message or stream is
            // used up, which ends the loop.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            // The int is cast to the enum without any range check, so a number
                            // with no named member is kept as it is.
                            var dlg = (RealtimeMatchType)source.ReadInt32();
                            // The instance is created only when first needed and is registered
                            // with NoteObject so protobuf-net's reference tracking sees it. The
                            // same guard repeats in every branch because any branch may be the
                            // first one reached.
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInvitationNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            result.MatchType = dlg;
                            continue;
                        }
                    case 2:
                        {
                            // ReadDateTime consumes the whole nested message that WriteDateTime
                            // produced for field 2.
                            var dlg = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInvitationNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            result.MatchingTime = dlg;
                            continue;
                        }
                    case 3:
                        {
                            var dlg = source.ReadByte();
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInvitationNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            result.PlaceId = dlg;
                            continue;
                        }
                    // Unknown field numbers are skipped rather than rejected, so a sender with
                    // extra fields can still be read. SkipField uses the current wire type to know
                    // how much to pass over.
                    default:
                        {
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInvitationNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            source.SkipField(); continue;
                        }
                }
            }
            // Result can still be null here only when the message had no fields at all. An empty
            // payload therefore still decodes to a fresh instance rather than to null.
            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInvitationNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
            return result;
        }

        /// <summary>
        /// This packet has no fields, so after the type check nothing is written and the encoded
        /// body is empty.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGGuildWarInvitationAcceptReqPacket source, global::ProtoBuf.ProtoWriter dest)
        {
            if (source.GetType() != typeof(M2Share.Packet.CGPacket.CGGuildWarInvitationAcceptReqPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildWarInvitationAcceptReqPacket), source.GetType());
        }
        /// <summary>
        /// Any fields present are passed over with SkipField. The instance is still created on the
        /// first field, so an object exists even though nothing is assigned.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGGuildWarInvitationAcceptReqPacket Read(M2Share.Packet.CGPacket.CGGuildWarInvitationAcceptReqPacket result, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGGuildWarInvitationAcceptReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                source.SkipField();
            }
            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGGuildWarInvitationAcceptReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
            return result;
        }

        /// <summary>
        /// Writes only ErrorCode. A SUCCESS result produces an empty body, and a reader then sees
        /// ErrorCode as construction set it.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCGuildWarInvitationAcceptAnsPacket source, global::ProtoBuf.ProtoWriter dest)
        {
            if (source.GetType() != typeof(M2Share.Packet.CGPacket.GCGuildWarInvitationAcceptAnsPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildWarInvitationAcceptAnsPacket), source.GetType());
            { // Field : int32 ErrorCode
                ContentsErrorCode tmp = source.ErrorCode;
                // For example, SUCCESS is left out entirely, while any other code is written as
                // header (1, Variant) followed by the code's int value.
                if (tmp != SytaVia.ContentsErrorCode.SUCCESS)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteInt32((int)tmp, dest);
                }
            }
        }
        /// <summary>
        /// Decodes field 1 into ErrorCode and skips everything else. When result is supplied, the
        /// decoded code overwrites its value and all other state stays as given.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCGuildWarInvitationAcceptAnsPacket Read(M2Share.Packet.CGPacket.GCGuildWarInvitationAcceptAnsPacket result, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            var dlg = (ContentsErrorCode)source.ReadInt32();
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInvitationAcceptAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            result.ErrorCode = dlg;
                            continue;
                        }
                    default:
                        {
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInvitationAcceptAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            source.SkipField(); continue;
                        }
                }
            }
            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInvitationAcceptAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
            return result;
        }

        /// <summary>
        /// Same shape as the accept request: there are no fields, so only the exact-type check
        /// runs.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGGuildWarInvitationRefuseReqPacket source, global::ProtoBuf.ProtoWriter dest)
        {
            if (source.GetType() != typeof(M2Share.Packet.CGPacket.CGGuildWarInvitationRefuseReqPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildWarInvitationRefuseReqPacket), source.GetType());
        }
        /// <summary>
        /// Skips every field and returns the supplied instance, or a new registered one when none
        /// was given.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGGuildWarInvitationRefuseReqPacket Read(M2Share.Packet.CGPacket.CGGuildWarInvitationRefuseReqPacket result, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGGuildWarInvitationRefuseReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                source.SkipField();
            }
            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGGuildWarInvitationRefuseReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
            return result;
        }

        /// <summary>
        /// Mirrors the accept answer writer: ErrorCode is the only field, and it is left out on
        /// SUCCESS.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCGuildWarInvitationRefuseAnsPacket source, global::ProtoBuf.ProtoWriter dest)
        {
            if (source.GetType() != typeof(M2Share.Packet.CGPacket.GCGuildWarInvitationRefuseAnsPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildWarInvitationRefuseAnsPacket), source.GetType());
            { // Field : int32 ErrorCode
                ContentsErrorCode tmp = source.ErrorCode;
                if (tmp != SytaVia.ContentsErrorCode.SUCCESS)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteInt32((int)tmp, dest);
                }
            }
        }
        /// <summary>
        /// Same decoding as the accept answer: field 1 becomes ErrorCode and other numbers are
        /// skipped.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCGuildWarInvitationRefuseAnsPacket Read(M2Share.Packet.CGPacket.GCGuildWarInvitationRefuseAnsPacket result, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            var dlg = (ContentsErrorCode)source.ReadInt32();
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInvitationRefuseAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            result.ErrorCode = dlg;
                            continue;
                        }
                    default:
                        {
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInvitationRefuseAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            source.SkipField(); continue;
                        }
                }
            }
            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInvitationRefuseAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
            return result;
        }

        /// <summary>
        /// Writes four optional fields numbered 1 to 4, each left out at its default (0, WIN, null,
        /// 0). A packet with those values therefore encodes to an empty body.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCEndGuildWarNotiPacket source, global::ProtoBuf.ProtoWriter dest)
        {
            if (source.GetType() != typeof(M2Share.Packet.CGPacket.GCEndGuildWarNotiPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCEndGuildWarNotiPacket), source.GetType());
            { // Field : int32 GainGloryPoint
                int tmp = source.GainGloryPoint;
                if (tmp != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            { // Field : int32 Result
                BattleResult tmp = source.Result;
                // WIN is the value left out here, so a reader restores WIN only if construction
                // already sets Result to WIN.
                if (tmp != SytaVia.BattleResult.WIN)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                    ProtoWriter.WriteInt32((int)tmp, dest);
                }
            }
            { // Field : string Reward
                string tmp = source.Reward;
                // A null Reward is left out. Any non-null string is written as length-delimited
                // UTF-8 data under field 3.
                if (tmp != null)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    ProtoWriter.WriteString(tmp, dest);
                }
            }
            { // Field : int32 RewardCount
                int tmp = source.RewardCount;
                if (tmp != 0)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(tmp, dest);
                }
            }
        }
        /// <summary>
        /// Decodes fields 1 to 4 into the packet. Any field missing from the stream keeps the value
        /// the instance already had.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCEndGuildWarNotiPacket Read(M2Share.Packet.CGPacket.GCEndGuildWarNotiPacket result, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            var dlg = source.ReadInt32();
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCEndGuildWarNotiPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            result.GainGloryPoint = dlg;
                            continue;
                        }
                    case 2:
                        {
                            var dlg = (BattleResult)source.ReadInt32();
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCEndGuildWarNotiPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            result.Result = dlg;
                            continue;
                        }
                    case 3:
                        {
                            var dlg = source.ReadString();
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCEndGuildWarNotiPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            // The string is checked for null before assignment, so a read that
                            // yields null cannot overwrite an existing Reward.
                            if (dlg != null)
                            {
                                result.Reward = dlg;
                            }
                            continue;
                        }
                    case 4:
                        {
                            var dlg = source.ReadInt32();
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCEndGuildWarNotiPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            result.RewardCount = dlg;
                            continue;
                        }
                    default:
                        {
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCEndGuildWarNotiPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            source.SkipField(); continue;
                        }
                }
            }
            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCEndGuildWarNotiPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
            return result;
        }

        /// <summary>
        /// There are no fields, so only the exact-type check runs and the body stays empty.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGGuildWarInfoDataReqPacket source, global::ProtoBuf.ProtoWriter dest)
        {
            if (source.GetType() != typeof(M2Share.Packet.CGPacket.CGGuildWarInfoDataReqPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGGuildWarInfoDataReqPacket), source.GetType());
        }
        /// <summary>
        /// Skips all fields so that this empty request still decodes into an instance.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGGuildWarInfoDataReqPacket Read(M2Share.Packet.CGPacket.CGGuildWarInfoDataReqPacket result, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGGuildWarInfoDataReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                source.SkipField();
            }
            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGGuildWarInfoDataReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
            return result;
        }

        /// <summary>
        /// Writes the error code, then one length-delimited entry per list element under field 2,
        /// then MyGuildWarInfoData under field 3 when it is not null.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.GCGuildWarInfoDataAnsPacket source, global::ProtoBuf.ProtoWriter dest)
        {
            if (source.GetType() != typeof(M2Share.Packet.CGPacket.GCGuildWarInfoDataAnsPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCGuildWarInfoDataAnsPacket), source.GetType());
            { // Field : int32 ErrorCode
                ContentsErrorCode tmp = source.ErrorCode;
                if (tmp != SytaVia.ContentsErrorCode.SUCCESS)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteInt32((int)tmp, dest);
                }
            }
            { // Repeated Field : System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.GuildWarInfoData,SytaVia.GuildWarInfoData>> GuildWarInfoDataList
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.GuildWarInfoData, SytaVia.GuildWarInfoData>> tmp = source.GuildWarInfoDataList;
                // A null list and an empty list both produce no field 2 entries. A reader cannot
                // tell the two apart and sees whatever list the instance already holds.
                if (tmp != null)
                {
                    foreach (System.Collections.Generic.KeyValuePair<SytaVia.GuildWarInfoData, SytaVia.GuildWarInfoData> value in tmp)
                    {
                        // Each pair gets its own header. With three pairs, field 2 appears three
                        // times in a row, which the reader's do-while loop consumes in one pass.
                        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                        // StartSubItem opens the length-delimited frame and EndSubItem settles its
                        // length once the pair's bytes are written, so the two calls must always
                        // surround the inner Write. Null is passed as the object because the pair
                        // is a struct.
                        ProtoBuf.SubItemToken st = ProtoWriter.StartSubItem(null, dest);
                        // The KeyValuePair overload of Write encodes the pair's key and value
                        // inside the sub-item.
                        global::CGPacketSerializer.Write(value, dest);
                        ProtoBuf.ProtoWriter.EndSubItem(st, dest);
                    }
                }
            }
            { // Field : SytaVia.MyGuildWarInfoData MyGuildWarInfoData
                SytaVia.MyGuildWarInfoData tmp = source.MyGuildWarInfoData;
                if (tmp != null)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    // Unlike the pair entries, the actual object is passed to StartSubItem, so the
                    // writer has an instance to associate with this nesting level.
                    ProtoBuf.SubItemToken st = ProtoWriter.StartSubItem(tmp, dest);
                    // The cast selects the GuildWarInfoData overload of Write. What gets encoded
                    // for a MyGuildWarInfoData instance is decided inside that overload.
                    global::CGPacketSerializer.Write((SytaVia.GuildWarInfoData)tmp, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(st, dest);
                }
            }
        }
        /// <summary>
        /// Decodes the error code, appends pairs from field 2 to the existing list or a new one,
        /// and merges field 3 into any MyGuildWarInfoData already on the instance.
        /// </summary>
        private static M2Share.Packet.CGPacket.GCGuildWarInfoDataAnsPacket Read(M2Share.Packet.CGPacket.GCGuildWarInfoDataAnsPacket result, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            var dlg = (ContentsErrorCode)source.ReadInt32();
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInfoDataAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            result.ErrorCode = dlg;
                            continue;
                        }
                    case 2:
                        {
                            // Result is created before the list is touched because the next line
                            // reads result.GuildWarInfoDataList.
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInfoDataAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            // orig_fld remembers the list the instance already had, so the code
                            // can tell afterwards whether a new list was created.
                            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.GuildWarInfoData, SytaVia.GuildWarInfoData>> fld = result.GuildWarInfoDataList, orig_fld = fld;
                            if (fld == null) fld = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SytaVia.GuildWarInfoData, SytaVia.GuildWarInfoData>>();
                            // The field number is captured so that TryReadFieldHeader keeps the
                            // loop going only while the next header repeats this same number.
                            int fieldNumber = source.FieldNumber;
                            // Reads consecutive field 2 entries in one pass. When a different
                            // field number comes next, TryReadFieldHeader leaves it for the outer
                            // loop. Field 2 entries that are not consecutive re-enter this case
                            // and append to the same list, because the list is read back from
                            // result.
                            do
                            {
                                // Each entry is a length-delimited sub-message. StartSubItem
                                // limits reading to its declared length, and EndSubItem returns
                                // the reader to the enclosing message.
                                global::ProtoBuf.SubItemToken subToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // A default pair is passed as the starting value, so each entry is
                                // decoded fresh rather than merged into an earlier one.
                                var tmpFld = global::CGPacketSerializer.Read(default(System.Collections.Generic.KeyValuePair<SytaVia.GuildWarInfoData, SytaVia.GuildWarInfoData>), source);
                                global::ProtoBuf.ProtoReader.EndSubItem(subToken, source);
                                fld.Add(tmpFld);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // The property is assigned only when a new list was made. An existing
                            // list has already been appended to in place, so entries it held
                            // before the read are kept.
                            if (!object.ReferenceEquals((object)orig_fld, (object)fld))
                            {
                                result.GuildWarInfoDataList = fld;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInfoDataAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            // The existing value, which may be null, is passed to Read so that
                            // fields on the wire merge into it rather than replace it.
                            SytaVia.MyGuildWarInfoData tmpFld = result.MyGuildWarInfoData;
                            global::ProtoBuf.SubItemToken subToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Read works on the base type, so its result is cast back to
                            // MyGuildWarInfoData before being stored.
                            tmpFld = (SytaVia.MyGuildWarInfoData)global::CGPacketSerializer.Read((SytaVia.GuildWarInfoData)tmpFld, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(subToken, source);
                            // Assignment is skipped when the decoded value is null, which leaves
                            // the property untouched.
                            if (tmpFld != null)
                            {
                                result.MyGuildWarInfoData = tmpFld;
                            }
                            continue;
                        }
                    default:
                        {
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInfoDataAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            source.SkipField(); continue;
                        }
                }
            }
            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.GCGuildWarInfoDataAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
            return result;
        }

        /// <summary>
        /// Writes the ExpItemList map as one sub-message per entry under field 1, each FeedItemList
        /// value as its own unpacked varint under field 2, and ItemId under field 3 unless it is 0.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGUpgradeEquipLevelReqPacket source, global::ProtoBuf.ProtoWriter dest)
        {
            if (source.GetType() != typeof(M2Share.Packet.CGPacket.CGUpgradeEquipLevelReqPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGUpgradeEquipLevelReqPacket), source.GetType());
            { // Repeated Field : System.Collections.Generic.Dictionary<int,int> ExpItemList
                System.Collections.Generic.Dictionary<int, int> tmp = source.ExpItemList;
                if (tmp != null)
                {
                    // Entries come out in the dictionary's enumeration order. The reader adds them
                    // by key, so it does not depend on that order.
                    foreach (System.Collections.Generic.KeyValuePair<int, int> value in tmp)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                        ProtoBuf.SubItemToken st = ProtoWriter.StartSubItem(null, dest);
                        global::CGPacketSerializer.Write(value, dest);
                        ProtoBuf.ProtoWriter.EndSubItem(st, dest);
                    }
                }
            }
            { // Repeated Field : System.Collections.Generic.List<long> FeedItemList
                System.Collections.Generic.List<long> tmp = source.FeedItemList;
                if (tmp != null)
                {
                    // Values are written unpacked, with one header each. For FeedItemList [7, 9]
                    // the output is header (2, Variant), 7, header (2, Variant), 9.
                    foreach (long value in tmp)
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                        ProtoWriter.WriteInt64(value, dest);
                    }
                }
            }
            { // Field : long ItemId
                long tmp = source.ItemId;
                // An ItemId of 0 is treated as absent and is not written.
                if (tmp != (long)0)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(tmp, dest);
                }
            }
        }
        /// <summary>
        /// Decodes the map, the long list and ItemId, merging into any collections the supplied
        /// instance already holds.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGUpgradeEquipLevelReqPacket Read(M2Share.Packet.CGPacket.CGUpgradeEquipLevelReqPacket result, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGUpgradeEquipLevelReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            System.Collections.Generic.Dictionary<int, int> fld = result.ExpItemList, orig_fld = fld;
                            if (fld == null) fld = new System.Collections.Generic.Dictionary<int, int>();
                            // This is the same consecutive-entry loop as for the pair list above,
                            // keyed on the current field number.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken subToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each map entry is decoded as a standalone KeyValuePair
                                // sub-message by the matching Read overload.
                                var tmpFld = global::CGPacketSerializer.Read(default(System.Collections.Generic.KeyValuePair<int, int>), source);
                                // Once this sub-item closes, the pair is added through
                                // ICollection<KeyValuePair<int,int>>.Add. For a Dictionary this
                                // throws ArgumentException on a key already present. So two
                                // entries with key 5, whether both from the stream or one already
                                // in the instance's map, make the read fail rather than keep the
                                // last value.
                                global::ProtoBuf.ProtoReader.EndSubItem(subToken, source);
                                ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, int>>)fld).Add(tmpFld);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // As with the list, the new dictionary is assigned only when none
                            // existed. Otherwise the entries were added to the existing one in
                            // place.
                            if (!object.ReferenceEquals((object)orig_fld, (object)fld))
                            {
                                result.ExpItemList = fld;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGUpgradeEquipLevelReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            System.Collections.Generic.List<long> fld = result.FeedItemList, orig_fld = fld;
                            if (fld == null) fld = new System.Collections.Generic.List<long>();
                            // Accepts both encodings of a repeated long: unpacked varints that
                            // each carry a header, or a packed block under the length-delimited
                            // wire type. The writer above only produces the unpacked form.
                            if (source.WireType != global::ProtoBuf.WireType.String)
                            {
                                int fieldNumber = source.FieldNumber;
                                // Collects a run of consecutive unpacked values. For example,
                                // headers for 7 and 9 back to back yield two Adds in one pass.
                                do
                                {
                                    fld.Add(source.ReadInt64());
                                }
                                while (source.TryReadFieldHeader(fieldNumber));
                            }
                            else
                            {
                                // In the packed form there is one length prefix, followed by
                                // varints with no headers until the sub-item ends. HasSubValue
                                // returns false at that boundary, which ends the loop.
                                global::ProtoBuf.SubItemToken subToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                {
                                    fld.Add(source.ReadInt64());
                                }
                                global::ProtoBuf.ProtoReader.EndSubItem(subToken, source);
                            }
                            if (!object.ReferenceEquals((object)orig_fld, (object)fld))
                            {
                                result.FeedItemList = fld;
                            }
                            continue;
                        }
                    case 3:
                        {
                            // ItemId is read as a signed 64-bit varint, matching WriteInt64 on the
                            // write side.
                            var dlg = source.ReadInt64();
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGUpgradeEquipLevelReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            result.ItemId = dlg;
                            continue;
                        }
                    default:
                        {
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGUpgradeEquipLevelReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            source.SkipField(); continue;
                        }
                }
            }
            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGUpgradeEquipLevelReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
            return result;
        }

        /// <summary>
        /// Writes only ItemId and leaves it out when it is 0, so a request for item 0 encodes to an
        /// empty body.
        /// </summary>
        private static void Write(M2Share.Packet.CGPacket.CGUpgradeEquipGradeReqPacket source, global::ProtoBuf.ProtoWriter dest)
        {
            if (source.GetType() != typeof(M2Share.Packet.CGPacket.CGUpgradeEquipGradeReqPacket)) ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGUpgradeEquipGradeReqPacket), source.GetType());
            { // Field : long ItemId
                long tmp = source.ItemId;
                if (tmp != (long)0)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(tmp, dest);
                }
            }
        }
        /// <summary>
        /// Decodes field 1 into ItemId. If the field is absent, the instance keeps the value it
        /// had.
        /// </summary>
        private static M2Share.Packet.CGPacket.CGUpgradeEquipGradeReqPacket Read(M2Share.Packet.CGPacket.CGUpgradeEquipGradeReqPacket result, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            var dlg = source.ReadInt64();
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGUpgradeEquipGradeReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            result.ItemId = dlg;
                            continue;
                        }
                    default:
                        {
                            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGUpgradeEquipGradeReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
                            source.SkipField(); continue;
                        }
                }
            }
            if (result == null) { var _tmp = new M2Share.Packet.CGPacket.CGUpgradeEquipGradeReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(_tmp, source); result = _tmp; }
            return result;
        }
    }
