/*
 * Encodes and decodes a group of faction quest, event quest and user rank packets in the protobuf
 * wire format, using protobuf-net's ProtoReader and ProtoWriter directly. Each Write first rejects
 * any runtime type other than the exact packet type. It then emits fields in ascending field
 * number, leaving out scalars that equal zero, false, the default enum or SUCCESS, and giving each
 * repeated element its own header. Each Read loops over field headers until the reader returns
 * zero, creates and registers the target object the first time it is needed, copies known fields
 * and skips unknown ones, so even an empty message yields an instance. Nested RankUser,
 * RankRobTarget and dictionary entries are handed to other Read and Write overloads inside
 * length-prefixed sub-items, which are opened and closed in strict pairs.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using SytaVia;

public sealed partial class CGPacketSerializer : TypeModel 
{
    /// <summary>
    /// Fills value, or a new instance when value is null, from the current message: field 1 sets
    /// AccumulateId, field 2 sets ErrorCode, and any other field number is skipped. The loop ends
    /// when ReadFieldHeader returns zero, which happens at the end of the message or of the
    /// enclosing sub-item.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCFactionQuestGetRewardAnsPacket Read(M2Share.Packet.CGPacket.GCFactionQuestGetRewardAnsPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The object is created lazily on the first header and passed to NoteObject so
                    // the reader registers it for reference tracking; every case repeats this so
                    // that whichever field arrives first creates it.
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCFactionQuestGetRewardAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    value.AccumulateId = source.ReadInt32();
                    continue;
                case 2:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCFactionQuestGetRewardAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    // The raw int is cast to ContentsErrorCode without a range check, so a number
                    // with no named member is kept as it is.
                    value.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                    continue;
                default:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCFactionQuestGetRewardAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    // Unknown fields are skipped according to their wire type rather than
                    // rejected, so a message with extra fields still parses; break leaves only the
                    // switch, and the while loop then reads the next header.
                    source.SkipField(); break;
            }
        }
        // Handles an empty message where no header was seen: the caller still gets a registered
        // new object with every field at its initial value.
        if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCFactionQuestGetRewardAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
        return value;

    }

    /// <summary>
    /// Writes RewardRecvList as repeated field 1 in unpacked form; no other member is sent.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCFactionQuestRewardRecvNotifyPacket value, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted; an instance of a subclass throws through
        // ThrowUnexpectedSubtype instead of being written without its extra members.
        if (value.GetType() != typeof (M2Share.Packet.CGPacket.GCFactionQuestRewardRecvNotifyPacket)) TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCFactionQuestRewardRecvNotifyPacket), value.GetType());
        // A null list and an empty list both produce no bytes, so the reader cannot tell them
        // apart.
        if(value.RewardRecvList != null)
        {
            var e = value.RewardRecvList; // e is List<int>
            foreach(var el in e)
            {
                // Every element gets its own header with the varint wire type, so [5, 9] becomes
                // header 1, 5, header 1, 9; a negative int costs ten bytes as a varint.
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            	ProtoWriter.WriteInt32(el, dest);
            }
        }

    }

    /// <summary>
    /// Reads field 1 into RewardRecvList in either encoding a repeated int can have, appending to
    /// the list the object already holds.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCFactionQuestRewardRecvNotifyPacket Read(M2Share.Packet.CGPacket.GCFactionQuestRewardRecvNotifyPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCFactionQuestRewardRecvNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    // oldVal and newVal start as the same reference so that the step after reading
                    // can tell whether a fresh list had to be created.
                    var oldVal = value.RewardRecvList;
                    var newVal = oldVal;
                    if(oldVal == null) { oldVal = new global::System.Collections.Generic.List<int>(); }
                    // Field 1 may arrive as plain varints, each with its own header, or as one
                    // length-delimited block of packed varints; the wire type of the current
                    // header decides which branch runs.
                    if(source.WireType != ProtoBuf.WireType.String)
                    {
                        int fieldNumber = source.FieldNumber;
                        // After the first value, TryReadFieldHeader consumes the next header only
                        // when it has the same field number, so adjacent elements are read in one
                        // pass; a later, non-adjacent field 1 re-enters this case and appends to
                        // the same list.
                        do
                        {
                            oldVal.Add(source.ReadInt32());
                        } while(source.TryReadFieldHeader(fieldNumber));
                    } else {
                        // In the packed form StartSubItem reads the length prefix, HasSubValue
                        // reports whether bytes remain inside it, and EndSubItem must get the same
                        // token to restore the outer limit.
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while(global::ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                        {
                            oldVal.Add(source.ReadInt32());
                        }
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    }
                    // For example, if RewardRecvList was null, oldVal is the new list and newVal
                    // is null, so they differ and the new list is assigned. If a list already
                    // existed, both names point to it, newVal becomes null, and the values were
                    // appended in place, so existing contents are kept rather than replaced.
                    newVal= oldVal == newVal ? null : oldVal;
                    if(newVal != null) { value.RewardRecvList = newVal; }
                    continue;
                default:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCFactionQuestRewardRecvNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    source.SkipField(); break;
            }
        }
        if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCFactionQuestRewardRecvNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
        return value;

    }

    /// <summary>
    /// Writes each EventQuestMap entry as a separate field 1 sub-message, in the dictionary's
    /// enumeration order, with the pair itself encoded by the KeyValuePair overload of Write; a
    /// null map writes nothing.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCSendEventQuestDataAnsPacket value, ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof (M2Share.Packet.CGPacket.GCSendEventQuestDataAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCSendEventQuestDataAnsPacket), value.GetType());
        if(value.EventQuestMap != null)
        {
            var dict = value.EventQuestMap;
            foreach(var item in dict)
            {
                 ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                 // StartSubItem reserves the length prefix, and EndSubItem fills it in once the
                 // pair is written; no instance is passed here, whereas the list writers below
                 // pass each element.
                 ProtoBuf.SubItemToken tok = ProtoWriter.StartSubItem(null, dest);
                 Write(item, dest);
                 ProtoWriter.EndSubItem(tok, dest);
            }
        }

    }

    /// <summary>
    /// Rebuilds EventQuestMap from field 1 entries, adding to the existing dictionary when there is
    /// one and creating one otherwise.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCSendEventQuestDataAnsPacket Read(M2Share.Packet.CGPacket.GCSendEventQuestDataAnsPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCSendEventQuestDataAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    var oldVal = value.EventQuestMap;
                    var newVal = oldVal;
                    if(oldVal == null) { oldVal = new global::System.Collections.Generic.Dictionary<int, SytaVia.QuestData>(); }
                    
                    {
                        // Unlike the int lists, there is no packed branch: every entry is its own
                        // length-delimited sub-message, read one after another while the following
                        // headers are also field 1.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            // key is only a default pair used to select the KeyValuePair overload
                            // of Read; the decoded entry is taken from its return value.
                            var key = default (System.Collections.Generic.KeyValuePair<int,SytaVia.QuestData>);
                            var token = ProtoBuf.ProtoReader.StartSubItem(source);
                            var payload = Read(key, source);
                            // EndSubItem must follow each StartSubItem with the same token before
                            // the next header is tried, or the reader stays bounded by the entry.
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, SytaVia.QuestData>>)oldVal).Add(payload);
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                    // Entries go through ICollection.Add, so a key already in the dictionary,
                    // whether it came earlier in this message or from a map the object already
                    // held, throws instead of overwriting. The same reference comparison as for
                    // the lists decides whether a new dictionary is assigned.
                    newVal= oldVal == newVal ? null : oldVal;
                    if(newVal != null) { value.EventQuestMap = newVal; }

                    continue;
                default:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCSendEventQuestDataAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    source.SkipField(); break;
            }
        }
        if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCSendEventQuestDataAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
        return value;

    }

    /// <summary>
    /// Writes ResetQuestAccumulateIdList with the same unpacked encoding as RewardRecvList: one
    /// field 1 varint per element, and nothing for a null or empty list.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCResetQuestAccumulateIdNotifyPacket value, ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof (M2Share.Packet.CGPacket.GCResetQuestAccumulateIdNotifyPacket)) TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCResetQuestAccumulateIdNotifyPacket), value.GetType());
        if(value.ResetQuestAccumulateIdList != null)
        {
            var e = value.ResetQuestAccumulateIdList; // e is List<int>
            foreach(var el in e)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            	ProtoWriter.WriteInt32(el, dest);
            }
        }

    }

    /// <summary>
    /// Reads field 1 into ResetQuestAccumulateIdList, accepting both packed and unpacked forms and
    /// appending to any list already present.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCResetQuestAccumulateIdNotifyPacket Read(M2Share.Packet.CGPacket.GCResetQuestAccumulateIdNotifyPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCResetQuestAccumulateIdNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    var oldVal = value.ResetQuestAccumulateIdList;
                    var newVal = oldVal;
                    if(oldVal == null) { oldVal = new global::System.Collections.Generic.List<int>(); }
                    // A length-delimited header means a packed block; any other wire type is taken
                    // as individual varints.
                    if(source.WireType != ProtoBuf.WireType.String)
                    {
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            oldVal.Add(source.ReadInt32());
                        } while(source.TryReadFieldHeader(fieldNumber));
                    } else {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while(global::ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                        {
                            oldVal.Add(source.ReadInt32());
                        }
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    }
                    // A newly created list is assigned only when the property was null; otherwise
                    // the existing list has already received the values.
                    newVal= oldVal == newVal ? null : oldVal;
                    if(newVal != null) { value.ResetQuestAccumulateIdList = newVal; }
                    continue;
                default:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCResetQuestAccumulateIdNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    source.SkipField(); break;
            }
        }
        if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCResetQuestAccumulateIdNotifyPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
        return value;

    }

    /// <summary>
    /// Writes five scalar fields as varints; each is left out when it equals its default, so a
    /// request with every field at its default serializes to zero bytes. With Page 3 and every
    /// other field at its default, the output is header 2 followed by 3.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGUserRankListReqPacket value, ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof (M2Share.Packet.CGPacket.CGUserRankListReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.CGUserRankListReqPacket), value.GetType());
        // An omitted field is not written at all, so on reading the target keeps whatever value it
        // already held for it.
        if(value.BeforeSeason != false) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteBoolean(value.BeforeSeason, dest);
        }
        if(value.Page != 0) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value.Page, dest);
        }
        // default(UserRankType) is the member with value 0, and Type is sent as its underlying
        // int.
        if(value.Type != default(SytaVia.UserRankType)) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)value.Type, dest);
        }
        if(value.Value1 != 0) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value.Value1, dest);
        }
        if(value.Value2 != 0) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value.Value2, dest);
        }

    }

    /// <summary>
    /// Decodes field numbers 1 to 5 in the same order the writer above uses for BeforeSeason, Page,
    /// Type, Value1 and Value2, skipping any other field.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGUserRankListReqPacket Read(M2Share.Packet.CGPacket.CGUserRankListReqPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.CGUserRankListReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    // ReadBoolean reads a varint, so any nonzero value on the wire becomes true.
                    value.BeforeSeason = source.ReadBoolean();
                    continue;
                case 2:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.CGUserRankListReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    value.Page = source.ReadInt32();
                    continue;
                case 3:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.CGUserRankListReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    // As with the error code, an int outside the named UserRankType members is
                    // stored unchanged.
                    value.Type = (SytaVia.UserRankType)source.ReadInt32();
                    continue;
                case 4:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.CGUserRankListReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    value.Value1 = source.ReadInt32();
                    continue;
                case 5:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.CGUserRankListReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    value.Value2 = source.ReadInt32();
                    continue;
                default:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.CGUserRankListReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    source.SkipField(); break;
            }
        }
        if (value == null) { var tmp = new M2Share.Packet.CGPacket.CGUserRankListReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
        return value;

    }

    /// <summary>
    /// Writes the rank list response: scalar fields 1 to 3, then each RankUser as its own field 4
    /// sub-message, then Value1 and Value2 as fields 5 and 6.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCUserRankListAnsPacket value, ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof (M2Share.Packet.CGPacket.GCUserRankListAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCUserRankListAnsPacket), value.GetType());
        if(value.BeforeSeason != false) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteBoolean(value.BeforeSeason, dest);
        }
        // ErrorCode is compared with SUCCESS rather than with the enum default, so only codes
        // other than SUCCESS reach the wire; when field 2 is absent, the reader leaves ErrorCode
        // as the object already had it.
        if(value.ErrorCode != SytaVia.ContentsErrorCode.SUCCESS) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)value.ErrorCode, dest);
        }
        if(value.Type != default(SytaVia.UserRankType)) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)value.Type, dest);
        }
        if(value.UserRankList != null)
        {
            var e = value.UserRankList; // e is List<SytaVia.RankUser>
            // Elements are written in list order, and the reader appends them in the same order,
            // so ranking order survives the round trip.
            foreach(var el in e)
            {
                 ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                 // Passing el lets ProtoWriter associate the open sub-item with that instance
                 // while the RankUser overload writes its fields.
                 ProtoBuf.SubItemToken tok = ProtoWriter.StartSubItem(el, dest);
                 Write(el, dest);
                 ProtoWriter.EndSubItem(tok, dest);
            }
        }
        if(value.Value1 != 0) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value.Value1, dest);
        }
        if(value.Value2 != 0) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value.Value2, dest);
        }

    }

    /// <summary>
    /// Decodes the rank list response; case 4 gathers RankUser sub-messages into UserRankList, and
    /// the scalar cases mirror the writer's field numbers.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCUserRankListAnsPacket Read(M2Share.Packet.CGPacket.GCUserRankListAnsPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCUserRankListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    value.BeforeSeason = source.ReadBoolean();
                    continue;
                case 2:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCUserRankListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    value.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                    continue;
                case 3:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCUserRankListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    value.Type = (SytaVia.UserRankType)source.ReadInt32();
                    continue;
                case 4:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCUserRankListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    // The list handling follows the same pattern as the int lists: append to an
                    // existing list, or create one and assign it afterwards.
                    var oldVal = value.UserRankList;
                    var newVal = oldVal;
                    if(oldVal == null) { oldVal = new global::System.Collections.Generic.List<SytaVia.RankUser>(); }
                    
                    {
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            var token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each entry is decoded with a null target, so no existing element is
                            // reused; the list receives whatever the RankUser overload returns.
                            var payload = Read((SytaVia.RankUser)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            oldVal.Add(payload);
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                    // When UserRankList was already non-null, it was extended in place and is not
                    // reassigned.
                    newVal= oldVal == newVal ? null : oldVal;
                    if(newVal != null) { value.UserRankList = newVal; }

                    continue;
                case 5:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCUserRankListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    value.Value1 = source.ReadInt32();
                    continue;
                case 6:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCUserRankListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    value.Value2 = source.ReadInt32();
                    continue;
                default:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCUserRankListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    source.SkipField(); break;
            }
        }
        if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCUserRankListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
        return value;

    }

    /// <summary>
    /// Sends only Page, as field 1; with Page 0 the message is empty and reads back with Page
    /// unchanged from the target's initial value.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGRankRobRankListReqPacket value, ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof (M2Share.Packet.CGPacket.CGRankRobRankListReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.CGRankRobRankListReqPacket), value.GetType());
        if(value.Page != 0) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value.Page, dest);
        }

    }

    /// <summary>
    /// A single known field; any other number is skipped, so extra fields from a newer sender do
    /// not break the read.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGRankRobRankListReqPacket Read(M2Share.Packet.CGPacket.CGRankRobRankListReqPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.CGRankRobRankListReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    value.Page = source.ReadInt32();
                    continue;
                default:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.CGRankRobRankListReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    source.SkipField(); break;
            }
        }
        if (value == null) { var tmp = new M2Share.Packet.CGPacket.CGRankRobRankListReqPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
        return value;

    }

    /// <summary>
    /// In this response ErrorCode is field 1 and UserRankList is field 2, whereas in
    /// GCUserRankListAnsPacket the same names are fields 2 and 4; here the elements are
    /// RankRobTarget sub-messages.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCRankRobRankListAnsPacket value, ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof (M2Share.Packet.CGPacket.GCRankRobRankListAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCRankRobRankListAnsPacket), value.GetType());
        // A SUCCESS result with an empty or null list produces no bytes at all.
        if(value.ErrorCode != SytaVia.ContentsErrorCode.SUCCESS) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)value.ErrorCode, dest);
        }
        if(value.UserRankList != null)
        {
            var e = value.UserRankList; // e is List<SytaVia.RankRobTarget>
            foreach(var el in e)
            {
                 ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                 ProtoBuf.SubItemToken tok = ProtoWriter.StartSubItem(el, dest);
                 Write(el, dest);
                 ProtoWriter.EndSubItem(tok, dest);
            }
        }

    }

    /// <summary>
    /// Decodes ErrorCode from field 1 and RankRobTarget entries from field 2, using the same
    /// in-place append rule for an existing list.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCRankRobRankListAnsPacket Read(M2Share.Packet.CGPacket.GCRankRobRankListAnsPacket value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCRankRobRankListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    value.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                    continue;
                case 2:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCRankRobRankListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    var oldVal = value.UserRankList;
                    var newVal = oldVal;
                    if(oldVal == null) { oldVal = new global::System.Collections.Generic.List<SytaVia.RankRobTarget>(); }
                    
                    {
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            var token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each RankRobTarget is decoded with a null target inside its own
                            // sub-item, so every entry yields a separate object from that
                            // overload.
                            var payload = Read((SytaVia.RankRobTarget)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            oldVal.Add(payload);
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                    newVal= oldVal == newVal ? null : oldVal;
                    if(newVal != null) { value.UserRankList = newVal; }

                    continue;
                default:
                    if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCRankRobRankListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
                    source.SkipField(); break;
            }
        }
        if (value == null) { var tmp = new M2Share.Packet.CGPacket.GCRankRobRankListAnsPacket(); global::ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
        return value;

    }

    /// <summary>
    /// Sends Type, Value1 and Value2 as fields 1 to 3, each left out at its default. These are
    /// different numbers from the 3 to 5 used for the same names in CGUserRankListReqPacket, so the
    /// two layouts must not be mixed.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGMyRankReqPacket value, ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof (M2Share.Packet.CGPacket.CGMyRankReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.CGMyRankReqPacket), value.GetType());
        // A request with every field at its default encodes to an empty message.
        if(value.Type != default(SytaVia.UserRankType)) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)value.Type, dest);
        }
        if(value.Value1 != 0) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value.Value1, dest);
        }
        if(value.Value2 != 0) // optimized field value
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(value.Value2, dest);
        }

    }

}
