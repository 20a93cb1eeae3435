/*
 * Converts NPC exchange, operation event and bingo ticket packets to and from protobuf bytes. Each
 * packet type has a private static Write that sends its fields to a ProtoWriter and a matching
 * Read that rebuilds it from a ProtoReader. Write rejects any instance whose runtime type is not
 * the exact packet type, then emits only fields that differ from their type default, so zero ids
 * and zero-valued error codes cost no bytes. Read loops over field headers, creates and registers
 * the packet on first need, skips unknown numbers, and returns an empty packet for empty input.
 * Lists go out as one length-delimited sub-message per element, while the bingo line set goes out
 * as repeated varints but is read in either repeated or packed form.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;
using M2Share;
using M2Share.Packet.CGPacket;

public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes one optional field, number 1, holding TargetNpcId as an int64 varint. The Read below
    /// must use the same field number and type for the bytes to round-trip.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static void Write(CGNpcExchangeReqPacket packet, ProtoWriter writer)
    {
        // The exact-type comparison makes a subclass instance throw instead of being written with
        // only these fields. packet must be non-null, because calling GetType on null throws
        // NullReferenceException before this check can run.
        if (packet.GetType() != typeof(CGNpcExchangeReqPacket)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CGNpcExchangeReqPacket), packet.GetType());

        long val;

        val = packet.TargetNpcId;
        // A TargetNpcId of 0 is not written at all. On read the property is then never assigned,
        // so it keeps whatever value the packet instance already holds.
        if (val != default(long))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(val, writer);
        }
        else
        {
        }
    }

    /// <summary>
    /// Fills the given packet, or a new one when packet is null. A non-null packet is updated in
    /// place, so any field missing from the input keeps its earlier value.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static CGNpcExchangeReqPacket Read(CGNpcExchangeReqPacket packet, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or of the current sub-item, which
        // ends the loop. Any positive result is the number of the field that follows.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // Every branch repeats the lazy creation, so the instance exists after the
                        // first field whatever its number. NoteObject records the new instance
                        // with the reader as the object being built.
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGNpcExchangeReqPacket(); ProtoReader.NoteObject(packet, reader); }
                        // If field 1 appears more than once, each read overwrites the previous one
                        // and the last value wins.
                        packet.TargetNpcId = reader.ReadInt64();
                        break;
                    }
                default:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGNpcExchangeReqPacket(); ProtoReader.NoteObject(packet, reader); }
                        // Unknown field numbers are skipped rather than rejected, so input with
                        // extra fields still reads and only the known ones are kept.
                        reader.SkipField();
                        break;
                    }
            }
        }
        // Empty input never enters the loop, so this creation makes the method return a new packet
        // rather than null.
        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGNpcExchangeReqPacket(); ProtoReader.NoteObject(packet, reader); }
        return packet;
    }

    /// <summary>
    /// Field 1 is ErrorCode, sent as the enum's int value. Field 2 is NpcId, sent as int64. Each is
    /// omitted when it equals its default.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static void Write(GCNpcExchangeAnsPacket packet, ProtoWriter writer)
    {
        if (packet.GetType() != typeof(GCNpcExchangeAnsPacket)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCNpcExchangeAnsPacket), packet.GetType());

        ContentsErrorCode val1;
        long val2;

        val1 = packet.ErrorCode;
        // An ErrorCode whose underlying value is 0 is left out, so a reader sees it only as the
        // value the property already had.
        if (val1 != default(ContentsErrorCode))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            // The enum is written as its int value. A negative value takes ten bytes as a varint
            // under the protobuf int32 encoding.
            ProtoWriter.WriteInt32((int)val1, writer);
        }
        else
        {
        }

        val2 = packet.NpcId;
        if (val2 != default(long))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(val2, writer);
        }
        else
        {
        }
    }

    /// <summary>
    /// Mirrors the Write above: field 1 is read as int32 and cast to ContentsErrorCode, and field 2
    /// is read as int64 into NpcId. The fields may arrive in any order.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static GCNpcExchangeAnsPacket Read(GCNpcExchangeAnsPacket packet, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCNpcExchangeAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        // Casting an int to an enum does not validate it, so a number with no
                        // named member is stored as it is.
                        packet.ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                        break;
                    }
                case 2:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCNpcExchangeAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        packet.NpcId = reader.ReadInt64();
                        break;
                    }
                default:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCNpcExchangeAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCNpcExchangeAnsPacket(); ProtoReader.NoteObject(packet, reader); }
        return packet;
    }

    /// <summary>
    /// Writes every element of EventInfoList as its own field 1 entry, each wrapped in a
    /// length-delimited sub-message.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static void Write(GCOperationEventInfoNotifyPacket packet, ProtoWriter writer)
    {
        if (packet.GetType() != typeof(GCOperationEventInfoNotifyPacket)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCOperationEventInfoNotifyPacket), packet.GetType());

        List<OperationEventInfo> eventInfoList;

        eventInfoList = packet.EventInfoList;
        // A null list writes nothing, and so does an empty list, so a reader cannot tell the two
        // apart.
        if (eventInfoList != null)
        {
            List<OperationEventInfo> oTmpList = eventInfoList;
            foreach (OperationEventInfo oItem in oTmpList)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem and EndSubItem must be paired for each element so that the length
                // prefix covers exactly the bytes the inner Write emits.
                SubItemToken subToken = ProtoWriter.StartSubItem(oItem, writer);
                // The cast to IEquatable<OperationEventInfo> picks the Write overload whose
                // parameter has that type.
                Write((IEquatable<OperationEventInfo>)oItem, writer);
                ProtoWriter.EndSubItem(subToken, writer);
            }
        }
        else
        {
        }
    }

    /// <summary>
    /// Reads repeated field 1 sub-messages into EventInfoList and skips every other field number.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static GCOperationEventInfoNotifyPacket Read(GCOperationEventInfoNotifyPacket packet, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventInfoNotifyPacket(); ProtoReader.NoteObject(packet, reader); }
                        // The list's starting reference is kept in list so the code can later tell
                        // whether a new list had to be created.
                        List<OperationEventInfo> eventInfoList = packet.EventInfoList;
                        List<OperationEventInfo>
                        list = eventInfoList;
                        // An existing list is added to, not replaced. For example, a packet
                        // already holding 2 events that reads 3 more ends with 5 items in the same
                        // list.
                        if (eventInfoList == null) eventInfoList = new List<OperationEventInfo>();
                        int fieldNumber = reader.FieldNumber;
                        // The do-while first reads the element whose header was already consumed.
                        // It then continues while the next header carries the same field number,
                        // so one pass handles a consecutive run of entries.
                        do
                        {
                            List<OperationEventInfo> obj = eventInfoList;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Passing a null typed as IEquatable<OperationEventInfo> asks that
                            // overload to create the element. Its result comes back as the
                            // interface type and is cast to OperationEventInfo.
                            OperationEventInfo value = (OperationEventInfo)Read((IEquatable<OperationEventInfo>)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            obj.Add(value);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // If the list was created here, list becomes the new list and is assigned
                        // to the packet. If it was the packet's own list, list becomes null and no
                        // assignment is needed. A later run of field 1 that is not adjacent
                        // re-enters this case and adds to the list set here.
                        list = (object)list == (object)eventInfoList ? null : eventInfoList;
                        if (list != null)
                        {
                            packet.EventInfoList = list;
                        }
                        break;
                    }
                default:
                    {
                        // Creation still happens here so that a message made only of unknown
                        // fields yields a packet.
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventInfoNotifyPacket(); ProtoReader.NoteObject(packet, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventInfoNotifyPacket(); ProtoReader.NoteObject(packet, reader); }
        return packet;
    }

    /// <summary>
    /// Uses the same layout as the event info list: each PcOperationEventProgress in
    /// EventInfoProgressList becomes one length-delimited field 1 entry, and a null or empty list
    /// writes nothing.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static void Write(GCOperationEventProgressNotifyPacket packet, ProtoWriter writer)
    {
        if (packet.GetType() != typeof(GCOperationEventProgressNotifyPacket)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCOperationEventProgressNotifyPacket), packet.GetType());

        List<PcOperationEventProgress> eventInfoProgressList;

        eventInfoProgressList = packet.EventInfoProgressList;
        if (eventInfoProgressList != null)
        {
            List<PcOperationEventProgress> oTmpList = eventInfoProgressList;
            foreach (PcOperationEventProgress oItem in oTmpList)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                SubItemToken subToken = ProtoWriter.StartSubItem(oItem, writer);
                // The element keeps its own static type here, so the PcOperationEventProgress
                // overload is chosen without a cast.
                Write(oItem, writer);
                ProtoWriter.EndSubItem(subToken, writer);
            }
        }
        else
        {
        }
    }

    /// <summary>
    /// Rebuilds EventInfoProgressList from repeated field 1 sub-messages. It follows the same
    /// append-or-assign steps as the event info Read.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static GCOperationEventProgressNotifyPacket Read(GCOperationEventProgressNotifyPacket packet, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventProgressNotifyPacket(); ProtoReader.NoteObject(packet, reader); }
                        List<PcOperationEventProgress> eventInfoProgressList = packet.EventInfoProgressList;
                        List<PcOperationEventProgress>
                        list = eventInfoProgressList;
                        // When the packet already has a list, items are added to it. A new list is
                        // created and later assigned only when the property was null.
                        if (eventInfoProgressList == null) eventInfoProgressList = new List<PcOperationEventProgress>();
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<PcOperationEventProgress> obj = eventInfoProgressList;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // The typed null selects the PcOperationEventProgress Read overload
                            // and makes it create the element instead of filling an existing one.
                            PcOperationEventProgress value = Read((PcOperationEventProgress)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            obj.Add(value);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // The setter runs only when the list was created in this call. The same
                        // reference comparison is used as in the event info list.
                        list = (object)list == (object)eventInfoProgressList ? null : eventInfoProgressList;
                        if (list != null)
                        {
                            packet.EventInfoProgressList = list;
                        }
                        break;
                    }
                default:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventProgressNotifyPacket(); ProtoReader.NoteObject(packet, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventProgressNotifyPacket(); ProtoReader.NoteObject(packet, reader); }
        return packet;
    }

    /// <summary>
    /// Sends EventId as field 1. It is omitted when EventId is 0.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static void Write(CGOperationEventRewardReqPacket packet, ProtoWriter writer)
    {
        if (packet.GetType() != typeof(CGOperationEventRewardReqPacket)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CGOperationEventRewardReqPacket), packet.GetType());

        int val;

        val = packet.EventId;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        else
        {
        }
    }

    /// <summary>
    /// Reads field 1 into EventId and ignores any other field. An EventId absent from the input
    /// leaves the property as it was.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static CGOperationEventRewardReqPacket Read(CGOperationEventRewardReqPacket packet, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGOperationEventRewardReqPacket(); ProtoReader.NoteObject(packet, reader); }
                        packet.EventId = reader.ReadInt32();
                        break;
                    }
                default:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGOperationEventRewardReqPacket(); ProtoReader.NoteObject(packet, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGOperationEventRewardReqPacket(); ProtoReader.NoteObject(packet, reader); }
        return packet;
    }

    /// <summary>
    /// Field 1 is ErrorCode and field 2 is EventId. The Read below must keep these same numbers.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static void Write(GCOperationEventRewardAnsPacket packet, ProtoWriter writer)
    {
        if (packet.GetType() != typeof(GCOperationEventRewardAnsPacket)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCOperationEventRewardAnsPacket), packet.GetType());

        ContentsErrorCode val1;
        int val2;

        val1 = packet.ErrorCode;
        if (val1 != default(ContentsErrorCode))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)val1, writer);
        }
        else
        {
        }

        // EventId is handled separately from ErrorCode, so either one can be omitted on its own.
        // An all-default packet produces an empty body.
        val2 = packet.EventId;
        if (val2 != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val2, writer);
        }
        else
        {
        }
    }

    /// <summary>
    /// Each case sets its own property whenever its number appears, so the input's field order does
    /// not matter.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static GCOperationEventRewardAnsPacket Read(GCOperationEventRewardAnsPacket packet, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventRewardAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        packet.ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                        break;
                    }
                case 2:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventRewardAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        packet.EventId = reader.ReadInt32();
                        break;
                    }
                default:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventRewardAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventRewardAnsPacket(); ProtoReader.NoteObject(packet, reader); }
        return packet;
    }

    /// <summary>
    /// Sends only EventId, as field 1, and skips it when EventId is 0.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static void Write(CGOperationEventDetailCheckReqPacket packet, ProtoWriter writer)
    {
        if (packet.GetType() != typeof(CGOperationEventDetailCheckReqPacket)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CGOperationEventDetailCheckReqPacket), packet.GetType());

        int val;

        val = packet.EventId;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        else
        {
        }
    }

    /// <summary>
    /// Reads EventId from field 1. An empty message gives a new packet whose EventId was never
    /// assigned.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static CGOperationEventDetailCheckReqPacket Read(CGOperationEventDetailCheckReqPacket packet, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGOperationEventDetailCheckReqPacket(); ProtoReader.NoteObject(packet, reader); }
                        packet.EventId = reader.ReadInt32();
                        break;
                    }
                default:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGOperationEventDetailCheckReqPacket(); ProtoReader.NoteObject(packet, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGOperationEventDetailCheckReqPacket(); ProtoReader.NoteObject(packet, reader); }
        return packet;
    }

    /// <summary>
    /// Carries only ErrorCode, as field 1. A code whose value is 0 therefore produces an empty
    /// message body.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static void Write(GCOperationEventDetailCheckAnsPacket packet, ProtoWriter writer)
    {
        if (packet.GetType() != typeof(GCOperationEventDetailCheckAnsPacket)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCOperationEventDetailCheckAnsPacket), packet.GetType());

        ContentsErrorCode val;

        val = packet.ErrorCode;
        if (val != default(ContentsErrorCode))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)val, writer);
        }
        else
        {
        }
    }

    /// <summary>
    /// Reads field 1 as int32 and casts it to ContentsErrorCode. Every other number is skipped.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static GCOperationEventDetailCheckAnsPacket Read(GCOperationEventDetailCheckAnsPacket packet, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventDetailCheckAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        packet.ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                        break;
                    }
                default:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventDetailCheckAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCOperationEventDetailCheckAnsPacket(); ProtoReader.NoteObject(packet, reader); }
        return packet;
    }

    /// <summary>
    /// The packet has no fields that are written. After the type check nothing is emitted, so the
    /// message body is empty.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static void Write(CGWebVoteOperationEventReqPacket packet, ProtoWriter writer)
    {
        if (packet.GetType() != typeof(CGWebVoteOperationEventReqPacket)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CGWebVoteOperationEventReqPacket), packet.GetType());


    }

    /// <summary>
    /// No field number is known here, so every header falls to default and is skipped. The result
    /// is the given packet unchanged, or a new one.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static CGWebVoteOperationEventReqPacket Read(CGWebVoteOperationEventReqPacket packet, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGWebVoteOperationEventReqPacket(); ProtoReader.NoteObject(packet, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGWebVoteOperationEventReqPacket(); ProtoReader.NoteObject(packet, reader); }
        return packet;
    }

    /// <summary>
    /// Like the request packet, this answer has no written fields. Only the exact-type check runs.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static void Write(GCWebVoteOperationEventAnsPacket packet, ProtoWriter writer)
    {
        if (packet.GetType() != typeof(GCWebVoteOperationEventAnsPacket)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCWebVoteOperationEventAnsPacket), packet.GetType());


    }

    /// <summary>
    /// Every incoming field is skipped, so the packet carries no data read from the input.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static GCWebVoteOperationEventAnsPacket Read(GCWebVoteOperationEventAnsPacket packet, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCWebVoteOperationEventAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCWebVoteOperationEventAnsPacket(); ProtoReader.NoteObject(packet, reader); }
        return packet;
    }

    /// <summary>
    /// Sends EventId as field 1 and omits it when it is 0.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static void Write(CGUseBingoRandomTicketReqPacket packet, ProtoWriter writer)
    {
        if (packet.GetType() != typeof(CGUseBingoRandomTicketReqPacket)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CGUseBingoRandomTicketReqPacket), packet.GetType());

        int val;

        val = packet.EventId;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        else
        {
        }
    }

    /// <summary>
    /// Reads EventId from field 1 and skips all other field numbers.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static CGUseBingoRandomTicketReqPacket Read(CGUseBingoRandomTicketReqPacket packet, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGUseBingoRandomTicketReqPacket(); ProtoReader.NoteObject(packet, reader); }
                        packet.EventId = reader.ReadInt32();
                        break;
                    }
                default:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGUseBingoRandomTicketReqPacket(); ProtoReader.NoteObject(packet, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if (packet == null) { packet = new M2Share.Packet.CGPacket.CGUseBingoRandomTicketReqPacket(); ProtoReader.NoteObject(packet, reader); }
        return packet;
    }

    /// <summary>
    /// Writes each member of CompleteBingoLineSet as a separate field 1 varint, then ErrorCode as
    /// field 2 and Value as field 3. The two scalar fields are omitted at their defaults.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static void Write(GCUseBingoRandomTicketAnsPacket packet, ProtoWriter writer)
    {
        if (packet.GetType() != typeof(GCUseBingoRandomTicketAnsPacket)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GCUseBingoRandomTicketAnsPacket), packet.GetType());

        HashSet<BingoLineType> completeBingoLineSet;
        ContentsErrorCode val1;
        int val2;

        completeBingoLineSet = packet.CompleteBingoLineSet;
        if (completeBingoLineSet != null)
        {
            HashSet<BingoLineType> oTmpSet = completeBingoLineSet;
            // HashSet enumeration has no defined order, so readers must not rely on the order of
            // the field 1 entries.
            foreach (BingoLineType oItem in oTmpSet)
            {
                // This is the unpacked form, where each member gets its own header, rather than a
                // single length-delimited packed block.
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32((int)oItem, writer);
            }
        }
        else
        {
        }

        val1 = packet.ErrorCode;
        if (val1 != default(ContentsErrorCode))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)val1, writer);
        }
        else
        {
        }

        val2 = packet.Value;
        // A Value of 0 is not written, like the other scalar fields.
        if (val2 != default(int))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val2, writer);
        }
        else
        {
        }
    }

    /// <summary>
    /// Reads the bingo line set from field 1 in either encoding, ErrorCode from field 2 and Value
    /// from field 3.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private static GCUseBingoRandomTicketAnsPacket Read(GCUseBingoRandomTicketAnsPacket packet, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCUseBingoRandomTicketAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        // As with the lists above, the starting set reference is kept so the
                        // setter runs only when a new set is created here.
                        HashSet<BingoLineType> completeBingoLineSet = packet.CompleteBingoLineSet;
                        HashSet<BingoLineType> set = completeBingoLineSet;
                        if (completeBingoLineSet == null) completeBingoLineSet = new HashSet<BingoLineType>();
                        // Field 1 is accepted in two forms. One is a run of varint entries, as the
                        // Write above emits. The other is a single length-delimited packed block
                        // of varints.
                        if (reader.WireType != global::ProtoBuf.WireType.String)
                        {
                            int fieldNumber;
                            fieldNumber = reader.FieldNumber;
                            do
                            {
                                // Adding to a HashSet drops duplicates, so input entries 1, 1, 2
                                // leave a set with 2 members.
                                completeBingoLineSet.Add((BingoLineType)reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            SubItemToken token;
                            token = ProtoReader.StartSubItem(reader);
                            // HasSubValue reports whether varint data remains inside the packed
                            // block and returns false once the block's length is used up.
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                completeBingoLineSet.Add((BingoLineType)reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        // A set that existed before this read was filled in place, so it is not
                        // assigned again.
                        set = (object)set == (object)completeBingoLineSet ? null : completeBingoLineSet;
                        if (set != null)
                        {
                            packet.CompleteBingoLineSet = set;
                        }
                        break;
                    }
                case 2:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCUseBingoRandomTicketAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        packet.ErrorCode = (ContentsErrorCode)reader.ReadInt32();
                        break;
                    }
                case 3:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCUseBingoRandomTicketAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        // Value is read as a plain int32, with no range check applied here.
                        packet.Value = reader.ReadInt32();
                        break;
                    }
                default:
                    {
                        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCUseBingoRandomTicketAnsPacket(); ProtoReader.NoteObject(packet, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        // A message with no fields still yields a new packet, so callers never receive null.
        if (packet == null) { packet = new M2Share.Packet.CGPacket.GCUseBingoRandomTicketAnsPacket(); ProtoReader.NoteObject(packet, reader); }
        return packet;
    }
}
