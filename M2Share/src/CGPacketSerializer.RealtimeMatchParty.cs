/*
 * Converts realtime-match party packets to and from the protobuf wire format through static Read
 * and Write overloads, chosen by parameter type, inside a partial TypeModel class. Each Read loops
 * over field headers until the reader reports the end of the message. It creates the target object
 * on the first field it meets, or at the end if none came, then fills the property for each known
 * field number and skips the rest. Each Write first rejects objects of a derived type, then emits
 * only fields that differ from their zero value. Nested messages and list elements are framed with
 * sub-item tokens and handed to the overload for their own type, so each start call must stay
 * paired with its end call around that nested call.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class CGPacketSerializer : TypeModel
{
    /// <summary>
    /// Builds or fills a party-ready request from the reader. The instance may be null on entry; a
    /// non-null instance is filled in place, so its list fields are appended to rather than
    /// replaced.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGRealtimeMatchPartyReadyReqPacket Read(M2Share.Packet.CGPacket.CGRealtimeMatchPartyReadyReqPacket instance, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns zero once the current message or sub-item has no bytes left,
        // which ends the loop; any positive value is the field number of the next field.
        while((fieldNumber = source.ReadFieldHeader()) > 0) {switch(fieldNumber)
        {
            case 1:
                // The object is created only when the first field arrives, so a caller-supplied
                // instance is reused; NoteObject informs the reader of the new object before any
                // field is stored in it.
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyReadyReqPacket(); ProtoReader.NoteObject(instance, source); }
                // If field 1 repeats, each read overwrites the previous value, so the last one
                // wins.
                instance.MasterPcId = source.ReadInt64();
                break;
            case 2:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyReadyReqPacket(); ProtoReader.NoteObject(instance, source); }
                // The current list is kept in oldVal so the code can tell afterwards whether a new
                // list had to be made.
                List<long> val = instance.NpcIdList;
                List<long> oldVal = val;
                if (val == null)
                {
                    val = new List<long>();
                }
                // Length-delimited wire type means the values arrive packed: one length prefix
                // followed by back-to-back varints. A block of three bytes holding 1, 2 and 3, for
                // example, adds three ids in one pass.
                if(source.WireType == WireType.String) // packed
                {
                    var len = ProtoReader.StartSubItem(source);
                    while (ProtoReader.HasSubValue(WireType.Variant, source)) val.Add(source.ReadInt64());
                    ProtoReader.EndSubItem(len, source);
                }
                else
                {
                    // Unpacked form has one varint per field header. The field number is saved so
                    // TryReadFieldHeader only consumes further headers for this same field and
                    // leaves any other header to the outer loop.
                    int fieldNumber2 = source.FieldNumber;
                    do
                    {
                        val.Add(source.ReadInt64());
                    }
                    while (source.TryReadFieldHeader(fieldNumber2));
                }
                // When the existing list was reused, the ids were appended to it in place and no
                // assignment is needed; only a freshly created list is stored. An instance whose
                // NpcIdList already holds [5] ends up with [5, 7] after reading 7.
                val = val == oldVal ? null : val;
                if (val != null)
                {
                    instance.NpcIdList = val;
                }
                break;
            case 3:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyReadyReqPacket(); ProtoReader.NoteObject(instance, source); }
                // Same merge rules as field 2: values from either the packed or the unpacked
                // encoding are appended to any list the instance already holds.
                List<long> val2 = instance.PcClassIdList;
                List<long> oldVal2 = val2;
                if (val2 == null)
                {
                    val2 = new List<long>();
                }
                if(source.WireType == WireType.String) // packed
                {
                    var len = ProtoReader.StartSubItem(source);
                    while (ProtoReader.HasSubValue(WireType.Variant, source)) val2.Add(source.ReadInt64());
                    ProtoReader.EndSubItem(len, source);
                }
                else
                {
                    int fieldNumber3 = source.FieldNumber;
                    do
                    {
                        val2.Add(source.ReadInt64());
                    }
                    while (source.TryReadFieldHeader(fieldNumber3));
                }
                // A reused PcClassIdList has already been extended in place, so only a list
                // created above is assigned to the property.
                val2 = val2 == oldVal2 ? null : val2;
                if (val2 != null)
                {
                    instance.PcClassIdList = val2;
                }
                break;
            case 4:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyReadyReqPacket(); ProtoReader.NoteObject(instance, source); }
                instance.Ready = source.ReadBoolean();
                break;
            case 5:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyReadyReqPacket(); ProtoReader.NoteObject(instance, source); }
                // The int is cast to the enum without checking that it names a defined member, so
                // an unknown value is kept as its plain number.
                instance.RealtimeMatchType = (SytaVia.RealtimeMatchType)source.ReadInt32();
                // continue jumps to the next header read; nothing follows the switch inside the
                // loop, so this acts the same as break.
                continue;
            case 6:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyReadyReqPacket(); ProtoReader.NoteObject(instance, source); }
                instance.StageId = source.ReadInt32();
                break;
            default:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyReadyReqPacket(); ProtoReader.NoteObject(instance, source); }
                // Unknown field numbers are skipped according to their wire type, so a message
                // carrying extra fields still reads.
                source.SkipField();
                break;
        }}
        // A message with no fields never enters a case, so the object is created here and the
        // method never returns null.
        if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyReadyReqPacket(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    
    /// <summary>
    /// Writes the party-ready answer, whose only field is ErrorCode as field 1.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCRealtimeMatchPartyReadyAnsPacket instance, ProtoWriter dest)
    {
        // The exact-type check makes an instance of a subclass throw instead of being written with
        // only the fields known here.
        if (((object)instance).GetType() != typeof(M2Share.Packet.CGPacket.GCRealtimeMatchPartyReadyAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRealtimeMatchPartyReadyAnsPacket), ((object)instance).GetType());
        SytaVia.ContentsErrorCode val = instance.ErrorCode;
        // A zero code is not written, so a zero ErrorCode yields an empty body and the reader
        // leaves ErrorCode at its default.
        if(val != (SytaVia.ContentsErrorCode)0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)val, dest);
        }
    }
    
    /// <summary>
    /// Reads the party-ready answer: field 1 sets ErrorCode and every other number is skipped.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCRealtimeMatchPartyReadyAnsPacket Read(M2Share.Packet.CGPacket.GCRealtimeMatchPartyReadyAnsPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {switch(fieldNumber)
        {
            case 1:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyReadyAnsPacket(); ProtoReader.NoteObject(instance, source); }
                instance.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                break;
            default:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyReadyAnsPacket(); ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break;
        }}
        // Covers an empty body, so a caller always gets an object back.
        if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyReadyAnsPacket(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    
    /// <summary>
    /// Writes the member notification, whose single field 1 carries PartyRoomData as a nested
    /// message.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCRealtimeMatchPartyMemberNotiPacket instance, ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(M2Share.Packet.CGPacket.GCRealtimeMatchPartyMemberNotiPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRealtimeMatchPartyMemberNotiPacket), ((object)instance).GetType());
        SytaVia.PartyRoomData val = instance.PartyRoomData;
        // A null PartyRoomData writes nothing, so on reading the property keeps whatever value it
        // had.
        if(val != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // StartSubItem opens a length-delimited block and EndSubItem closes it with the nested
            // length; the PartyRoomData overload of Write fills the block between them.
            SubItemToken token = ProtoWriter.StartSubItem(val, dest);
            Write(val, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }
    
    private static M2Share.Packet.CGPacket.GCRealtimeMatchPartyMemberNotiPacket Read(M2Share.Packet.CGPacket.GCRealtimeMatchPartyMemberNotiPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {switch(fieldNumber)
        {
            case 1:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyMemberNotiPacket(); ProtoReader.NoteObject(instance, source); }
                // The nested message is read within the bounds of its length prefix, so the inner
                // Read stops at the end of the block instead of running into the outer fields.
                SubItemToken token = ProtoReader.StartSubItem(source);
                SytaVia.PartyRoomData val1 = instance.PartyRoomData;
                // The current PartyRoomData is passed in so a repeated field 1 merges into the
                // object already read; when it is null the inner Read creates one.
                SytaVia.PartyRoomData val2 = Read(val1, source);
                ProtoReader.EndSubItem(token, source);
                SytaVia.PartyRoomData val = val2;
                if (val != null)
                {
                    instance.PartyRoomData = val;
                }
                break;
            default:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyMemberNotiPacket(); ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break;
        }}
        if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyMemberNotiPacket(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    
    /// <summary>
    /// Writes a kick request; KickPcId goes out as a 64-bit varint in field 1, and an id of 0 is
    /// left out.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGRealtimeMatchPartyKickUserReqPacket instance, ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(M2Share.Packet.CGPacket.CGRealtimeMatchPartyKickUserReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGRealtimeMatchPartyKickUserReqPacket), ((object)instance).GetType());
        long val = instance.KickPcId;
        if(val != 0l)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(val, dest);
        }
    }
    
    /// <summary>
    /// Reads a kick request; the last field 1 seen sets KickPcId, and an absent field leaves it
    /// unchanged.
    /// </summary>
    private static M2Share.Packet.CGPacket.CGRealtimeMatchPartyKickUserReqPacket Read(M2Share.Packet.CGPacket.CGRealtimeMatchPartyKickUserReqPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {switch(fieldNumber)
        {
            case 1:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyKickUserReqPacket(); ProtoReader.NoteObject(instance, source); }
                instance.KickPcId = source.ReadInt64();
                break;
            default:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyKickUserReqPacket(); ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break;
        }}
        if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyKickUserReqPacket(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    
    /// <summary>
    /// The kick answer has the same error-only layout as the ready answer: ErrorCode in field 1,
    /// omitted when zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserAnsPacket instance, ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserAnsPacket), ((object)instance).GetType());
        SytaVia.ContentsErrorCode val = instance.ErrorCode;
        if(val != (SytaVia.ContentsErrorCode)0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)val, dest);
        }
    }
    
    private static M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserAnsPacket Read(M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserAnsPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {switch(fieldNumber)
        {
            case 1:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserAnsPacket(); ProtoReader.NoteObject(instance, source); }
                instance.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                break;
            default:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserAnsPacket(); ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break;
        }}
        if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserAnsPacket(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    
    /// <summary>
    /// Writes the kick notification with two independent optional fields, KickPcId as field 1 and
    /// TempKey as field 2. Each is skipped at zero, so with KickPcId 9 and TempKey 0 only field 1
    /// is written.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserNotiPacket instance, ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserNotiPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserNotiPacket), ((object)instance).GetType());
        long val = instance.KickPcId;
        if(val != 0l)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(val, dest);
        }
        int val2 = instance.TempKey;
        if(val2 != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val2, dest);
        }
    }
    
    /// <summary>
    /// Fields 1 and 2 may arrive in any order; each case sets its own property and the loop runs
    /// until the block ends.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserNotiPacket Read(M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserNotiPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {switch(fieldNumber)
        {
            case 1:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserNotiPacket(); ProtoReader.NoteObject(instance, source); }
                instance.KickPcId = source.ReadInt64();
                break;
            case 2:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserNotiPacket(); ProtoReader.NoteObject(instance, source); }
                instance.TempKey = source.ReadInt32();
                break;
            default:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserNotiPacket(); ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break;
        }}
        if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyKickUserNotiPacket(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    
    /// <summary>
    /// Writes an exit-party request carrying MasterPcId in field 1, omitted when 0.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGRealtimeMatchExitPartyReqPacket instance, ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(M2Share.Packet.CGPacket.CGRealtimeMatchExitPartyReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGRealtimeMatchExitPartyReqPacket), ((object)instance).GetType());
        long val = instance.MasterPcId;
        if(val != 0l)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(val, dest);
        }
    }
    
    private static M2Share.Packet.CGPacket.CGRealtimeMatchExitPartyReqPacket Read(M2Share.Packet.CGPacket.CGRealtimeMatchExitPartyReqPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {switch(fieldNumber)
        {
            case 1:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchExitPartyReqPacket(); ProtoReader.NoteObject(instance, source); }
                instance.MasterPcId = source.ReadInt64();
                break;
            default:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchExitPartyReqPacket(); ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break;
        }}
        if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchExitPartyReqPacket(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    
    /// <summary>
    /// The exit-party answer writes up to three fields in ascending number order: ErrorCode (1),
    /// PcId (2) and TempKey (3), each omitted at zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCRealtimeMatchExitPartyAnsPacket instance, ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(M2Share.Packet.CGPacket.GCRealtimeMatchExitPartyAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRealtimeMatchExitPartyAnsPacket), ((object)instance).GetType());
        SytaVia.ContentsErrorCode val = instance.ErrorCode;
        if(val != (SytaVia.ContentsErrorCode)0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)val, dest);
        }
        long val2 = instance.PcId;
        if(val2 != 0l)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt64(val2, dest);
        }
        int val3 = instance.TempKey;
        if(val3 != default(int))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val3, dest);
        }
    }
    
    /// <summary>
    /// Fields the writer left out keep whatever the instance already held, or their defaults on a
    /// freshly created object.
    /// </summary>
    private static M2Share.Packet.CGPacket.GCRealtimeMatchExitPartyAnsPacket Read(M2Share.Packet.CGPacket.GCRealtimeMatchExitPartyAnsPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {switch(fieldNumber)
        {
            case 1:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchExitPartyAnsPacket(); ProtoReader.NoteObject(instance, source); }
                instance.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
                break;
            case 2:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchExitPartyAnsPacket(); ProtoReader.NoteObject(instance, source); }
                instance.PcId = source.ReadInt64();
                break;
            case 3:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchExitPartyAnsPacket(); ProtoReader.NoteObject(instance, source); }
                instance.TempKey = source.ReadInt32();
                break;
            default:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchExitPartyAnsPacket(); ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break;
        }}
        if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchExitPartyAnsPacket(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    
    /// <summary>
    /// Writes an invite-list request; an InviteType of 0 is not sent, so it reads back as the
    /// enum's zero value.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.CGRealtimeMatchPartyInviteListReqPacket instance, ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(M2Share.Packet.CGPacket.CGRealtimeMatchPartyInviteListReqPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.CGRealtimeMatchPartyInviteListReqPacket), ((object)instance).GetType());
        SytaVia.PartyPvpInviteType val = instance.InviteType;
        if(val != (SytaVia.PartyPvpInviteType)0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)val, dest);
        }
    }
    
    private static M2Share.Packet.CGPacket.CGRealtimeMatchPartyInviteListReqPacket Read(M2Share.Packet.CGPacket.CGRealtimeMatchPartyInviteListReqPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {switch(fieldNumber)
        {
            case 1:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyInviteListReqPacket(); ProtoReader.NoteObject(instance, source); }
                instance.InviteType = (SytaVia.PartyPvpInviteType)source.ReadInt32();
                break;
            default:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyInviteListReqPacket(); ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break;
        }}
        if (instance == null) { instance = new M2Share.Packet.CGPacket.CGRealtimeMatchPartyInviteListReqPacket(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    
    /// <summary>
    /// Writes the invite-list answer: every SimplePcData becomes its own field-1 entry, followed by
    /// InviteType in field 2.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCRealtimeMatchPartyInviteListAnsPacket instance, ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(M2Share.Packet.CGPacket.GCRealtimeMatchPartyInviteListAnsPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRealtimeMatchPartyInviteListAnsPacket), ((object)instance).GetType());
        List<SytaVia.SimplePcData> val = instance.InviteDataList;
        // A null list and an empty list both write nothing for field 1, so the reader cannot tell
        // them apart.
        if(val != null)
        {
            List<SytaVia.SimplePcData> list = val;
            foreach(SytaVia.SimplePcData val1 in list)
            {
                // Message elements cannot be packed, so each one repeats the field header and gets
                // its own length-delimited block.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(val1, dest);
                Write(val1, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        SytaVia.PartyPvpInviteType val2 = instance.InviteType;
        if(val2 != (SytaVia.PartyPvpInviteType)0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)val2, dest);
        }
    }
    
    private static M2Share.Packet.CGPacket.GCRealtimeMatchPartyInviteListAnsPacket Read(M2Share.Packet.CGPacket.GCRealtimeMatchPartyInviteListAnsPacket instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {switch(fieldNumber)
        {
            case 1:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyInviteListAnsPacket(); ProtoReader.NoteObject(instance, source); }
                // As with the id lists, a list already on the instance is appended to, and only a
                // new list is assigned afterwards.
                List<SytaVia.SimplePcData> val = instance.InviteDataList;
                List<SytaVia.SimplePcData> oldVal = val;
                if (val == null)
                {
                    val = new List<SytaVia.SimplePcData>();
                }
                // There is no packed branch here: every element comes as its own length-delimited
                // field 1, read one after another while the next header carries the same number.
                int fieldNumber2 = source.FieldNumber;
                do
                {
                    List<SytaVia.SimplePcData> list = val;
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // Passing null makes the inner Read create a fresh SimplePcData for each
                    // entry, so entries never merge into each other.
                    SytaVia.SimplePcData val1 = Read((SytaVia.SimplePcData)null, source);
                    ProtoReader.EndSubItem(token, source);
                    list.Add(val1);
                }
                while (source.TryReadFieldHeader(fieldNumber2));
                val = val == oldVal ? null : val;
                if (val != null)
                {
                    instance.InviteDataList = val;
                }
                break;
            case 2:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyInviteListAnsPacket(); ProtoReader.NoteObject(instance, source); }
                instance.InviteType = (SytaVia.PartyPvpInviteType)source.ReadInt32();
                break;
            default:
                if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyInviteListAnsPacket(); ProtoReader.NoteObject(instance, source); }
                source.SkipField();
                break;
        }}
        if (instance == null) { instance = new M2Share.Packet.CGPacket.GCRealtimeMatchPartyInviteListAnsPacket(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    
    /// <summary>
    /// Writes the realtime-match error packet; ErrorCode is field 1 and is left out when zero.
    /// </summary>
    private static void Write(M2Share.Packet.CGPacket.GCRealtimeMatchErrorPacket instance, ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(M2Share.Packet.CGPacket.GCRealtimeMatchErrorPacket)) TypeModel.ThrowUnexpectedSubtype(typeof(M2Share.Packet.CGPacket.GCRealtimeMatchErrorPacket), ((object)instance).GetType());
        SytaVia.ContentsErrorCode val = instance.ErrorCode;
        if(val != (SytaVia.ContentsErrorCode)0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)val, dest);
        }
    }
    
}
