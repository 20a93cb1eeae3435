/*
 * Serializes a PacketBase to a protobuf stream by finding its runtime subtype and nesting that
 * subtype's fields inside a length-delimited field whose number tells which subtype follows. Write
 * tests a fixed chain of `as` casts in order. The first match writes a field header, opens a
 * sub-item, passes the typed object to the Write overload chosen by its declared type, closes the
 * sub-item and returns. The shared ProtoWriter carries all state, so each StartSubItem must be
 * closed with its own token before anything else goes into the enclosing message. An object whose
 * type is exactly PacketBase writes nothing here, and any other unmatched type throws.
 */
using System;
using SytaVia;
using ProtoBuf;
using ProtoBuf.Meta;
using Packet = M2Share.Packet;

public sealed partial class CFPacketSerializer : TypeModel
{
    /// <summary>
    /// Writes at most one subtype field per call, because every matching branch returns. obj must
    /// not be null: a null fails every `as` test and then reaches obj.GetType, which throws a
    /// NullReferenceException. The chain's order matters if one listed type derives from another,
    /// since the first passing test wins and a later, more derived entry would never be reached.
    /// </summary>
    private static void Write(PacketBase obj, ProtoWriter dest)
    {
        // Each branch uses a local named after its type and tests the `as` result for null. This
        // gives one cast per type instead of an `is` check followed by a second cast.
        TraceablePacketBase TraceablePacketBase;
        if (null != (TraceablePacketBase = obj as TraceablePacketBase))
        {
            // The tag carries field number 0x250 with wire type String, meaning length-delimited.
            // In protobuf terms the tag value is (number << 3) | 2. For example, 0x255 (597) gives
            // 4778, which is written as the varint bytes 0xAA 0x25.
            ProtoWriter.WriteFieldHeader(0x250, WireType.String, dest);
            // Opens a length-delimited sub-message for the subtype's fields; the returned token
            // ties this opening to the matching EndSubItem.
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            // The call binds at compile time by the local's declared type, so it goes to the
            // overload for that type rather than back into this PacketBase method.
            Write(TraceablePacketBase, dest);
            // Closing with the same token finishes the length-prefixed block. Skipping this call
            // or passing another token would leave the nesting on dest unbalanced.
            ProtoWriter.EndSubItem(token, dest);
            // Returning here stops a single object from being written under two field numbers when
            // it would also pass a later test.
            return;
        }
        // Same pattern as above, using field 0x252.
        FinishStageAnsBase FinishStageAnsBase;
        if (null != (FinishStageAnsBase = obj as FinishStageAnsBase))
        {
            ProtoWriter.WriteFieldHeader(0x252, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FinishStageAnsBase, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // Same pattern, using field 0x254. This is the last of the three types in the global
        // namespace. The rest come from Packet.CFPacket through the Packet alias.
        PartyPlayAnsBase PartyPlayAnsBase;
        if (null != (PartyPlayAnsBase = obj as PartyPlayAnsBase))
        {
            ProtoWriter.WriteFieldHeader(0x254, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(PartyPlayAnsBase, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // From here on, each Packet.CFPacket type has its own field number, starting at 0x255. The
        // numbers mostly rise by one, with some gaps.
        Packet.CFPacket.CFLoginReqPacket CFLoginReqPacket;
        if (null != (CFLoginReqPacket = obj as Packet.CFPacket.CFLoginReqPacket))
        {
            ProtoWriter.WriteFieldHeader(0x255, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(CFLoginReqPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.FCLoginAnsPacket FCLoginAnsPacket;
        if (null != (FCLoginAnsPacket = obj as Packet.CFPacket.FCLoginAnsPacket))
        {
            ProtoWriter.WriteFieldHeader(0x256, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCLoginAnsPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // Uses field 0x257; the reconnect request and answer take adjacent numbers, as the login
        // pair does.
        Packet.CFPacket.CFReconnectReqPacket CFReconnectReqPacket;
        if (null != (CFReconnectReqPacket = obj as Packet.CFPacket.CFReconnectReqPacket))
        {
            ProtoWriter.WriteFieldHeader(0x257, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(CFReconnectReqPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.FCReconnectAnsPacket FCReconnectAnsPacket;
        if (null != (FCReconnectAnsPacket = obj as Packet.CFPacket.FCReconnectAnsPacket))
        {
            ProtoWriter.WriteFieldHeader(0x258, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCReconnectAnsPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.CFSendMessageReqPacket CFSendMessageReqPacket;
        if (null != (CFSendMessageReqPacket = obj as Packet.CFPacket.CFSendMessageReqPacket))
        {
            ProtoWriter.WriteFieldHeader(0x259, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(CFSendMessageReqPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.FCSendMessageAnsPacket FCSendMessageAnsPacket;
        if (null != (FCSendMessageAnsPacket = obj as Packet.CFPacket.FCSendMessageAnsPacket))
        {
            ProtoWriter.WriteFieldHeader(0x25a, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCSendMessageAnsPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // Uses field 0x25b. The next branch jumps to 0x25d, so 0x25c has no type in this chain.
        Packet.CFPacket.FCLoginAnsNotifyPacket FCLoginAnsNotifyPacket;
        if (null != (FCLoginAnsNotifyPacket = obj as Packet.CFPacket.FCLoginAnsNotifyPacket))
        {
            ProtoWriter.WriteFieldHeader(0x25b, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCLoginAnsNotifyPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.CFOutpostPositionReqPacket CFOutpostPositionReqPacket;
        if (null != (CFOutpostPositionReqPacket = obj as Packet.CFPacket.CFOutpostPositionReqPacket))
        {
            ProtoWriter.WriteFieldHeader(0x25d, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(CFOutpostPositionReqPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // Uses field 0x25e; the three message-to-user packets take 0x25e through 0x260.
        Packet.CFPacket.CFSendMessageToUserReqPacket CFSendMessageToUserReqPacket;
        if (null != (CFSendMessageToUserReqPacket = obj as Packet.CFPacket.CFSendMessageToUserReqPacket))
        {
            ProtoWriter.WriteFieldHeader(0x25e, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(CFSendMessageToUserReqPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.FCSendMessageToUserAnsPacket FCSendMessageToUserAnsPacket;
        if (null != (FCSendMessageToUserAnsPacket = obj as Packet.CFPacket.FCSendMessageToUserAnsPacket))
        {
            ProtoWriter.WriteFieldHeader(0x25f, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCSendMessageToUserAnsPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.FCSendMessageToUserNotifyPacket FCSendMessageToUserNotifyPacket;
        if (null != (FCSendMessageToUserNotifyPacket = obj as Packet.CFPacket.FCSendMessageToUserNotifyPacket))
        {
            ProtoWriter.WriteFieldHeader(0x260, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCSendMessageToUserNotifyPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // Uses field 0x262; 0x261 does not appear in this chain.
        Packet.CFPacket.FCOutpostPositionAnsPacket FCOutpostPositionAnsPacket;
        if (null != (FCOutpostPositionAnsPacket = obj as Packet.CFPacket.FCOutpostPositionAnsPacket))
        {
            ProtoWriter.WriteFieldHeader(0x262, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCOutpostPositionAnsPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.FCOutpostInfoAnsPacket FCOutpostInfoAnsPacket;
        if (null != (FCOutpostInfoAnsPacket = obj as Packet.CFPacket.FCOutpostInfoAnsPacket))
        {
            ProtoWriter.WriteFieldHeader(0x263, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCOutpostInfoAnsPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // Uses field 0x264; an array notify packet still goes through the same single sub-item,
        // and its own overload writes the array's contents.
        Packet.CFPacket.FCSendMessageArrayNotifyPacket FCSendMessageArrayNotifyPacket;
        if (null != (FCSendMessageArrayNotifyPacket = obj as Packet.CFPacket.FCSendMessageArrayNotifyPacket))
        {
            ProtoWriter.WriteFieldHeader(0x264, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCSendMessageArrayNotifyPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.FCOutpostLeaveNotifyPacket FCOutpostLeaveNotifyPacket;
        if (null != (FCOutpostLeaveNotifyPacket = obj as Packet.CFPacket.FCOutpostLeaveNotifyPacket))
        {
            ProtoWriter.WriteFieldHeader(0x265, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCOutpostLeaveNotifyPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // Uses field 0x268; 0x266 and 0x267 do not appear in this chain.
        Packet.CFPacket.FCOutpostInfoNotifyPacket FCOutpostInfoNotifyPacket;
        if (null != (FCOutpostInfoNotifyPacket = obj as Packet.CFPacket.FCOutpostInfoNotifyPacket))
        {
            ProtoWriter.WriteFieldHeader(0x268, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCOutpostInfoNotifyPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.CFDeleteWhisperUserReqPacket CFDeleteWhisperUserReqPacket;
        if (null != (CFDeleteWhisperUserReqPacket = obj as Packet.CFPacket.CFDeleteWhisperUserReqPacket))
        {
            ProtoWriter.WriteFieldHeader(0x269, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(CFDeleteWhisperUserReqPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.FCDeleteWhisperUserAnsPacket FCDeleteWhisperUserAnsPacket;
        if (null != (FCDeleteWhisperUserAnsPacket = obj as Packet.CFPacket.FCDeleteWhisperUserAnsPacket))
        {
            ProtoWriter.WriteFieldHeader(0x26a, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCDeleteWhisperUserAnsPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // Uses field 0x26b; its answer counterpart below uses 0x26d, skipping 0x26c.
        Packet.CFPacket.CFWhisperUserChatDataReqPacket CFWhisperUserChatDataReqPacket;
        if (null != (CFWhisperUserChatDataReqPacket = obj as Packet.CFPacket.CFWhisperUserChatDataReqPacket))
        {
            ProtoWriter.WriteFieldHeader(0x26b, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(CFWhisperUserChatDataReqPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.FCWhisperUserChatDataAnsPacket FCWhisperUserChatDataAnsPacket;
        if (null != (FCWhisperUserChatDataAnsPacket = obj as Packet.CFPacket.FCWhisperUserChatDataAnsPacket))
        {
            ProtoWriter.WriteFieldHeader(0x26d, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCWhisperUserChatDataAnsPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // Uses field 0x271, after a gap from 0x26d.
        Packet.CFPacket.CFOutpostSocialMotionReqPacket CFOutpostSocialMotionReqPacket;
        if (null != (CFOutpostSocialMotionReqPacket = obj as Packet.CFPacket.CFOutpostSocialMotionReqPacket))
        {
            ProtoWriter.WriteFieldHeader(0x271, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(CFOutpostSocialMotionReqPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        Packet.CFPacket.FCOutpostSocialMotionAnsPacket FCOutpostSocialMotionAnsPacket;
        if (null != (FCOutpostSocialMotionAnsPacket = obj as Packet.CFPacket.FCOutpostSocialMotionAnsPacket))
        {
            ProtoWriter.WriteFieldHeader(0x272, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCOutpostSocialMotionAnsPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // Uses field 0x273; the type name is spelled as declared and must match exactly for this
        // branch to compile.
        Packet.CFPacket.FCDiconnectNotifyPacket FCDiconnectNotifyPacket;
        if (null != (FCDiconnectNotifyPacket = obj as Packet.CFPacket.FCDiconnectNotifyPacket))
        {
            ProtoWriter.WriteFieldHeader(0x273, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCDiconnectNotifyPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // Uses field 0x276, the last and highest number in this chain. Any new subtype needs its
        // own branch before the fallback below.
        Packet.CFPacket.FCOutpostKickedNotifyPacket FCOutpostKickedNotifyPacket;
        if (null != (FCOutpostKickedNotifyPacket = obj as Packet.CFPacket.FCOutpostKickedNotifyPacket))
        {
            ProtoWriter.WriteFieldHeader(0x276, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(FCOutpostKickedNotifyPacket, dest);
            ProtoWriter.EndSubItem(token, dest);
            return;
        }
        // Every object that reaches this point failed all the `as` tests above. If its type is
        // exactly PacketBase, nothing has been written and the method returns normally. Any other
        // type, such as a subtype with no branch in the chain, is passed to
        // ThrowUnexpectedSubtype, which reports the declared base type and the actual runtime
        // type.
        if (obj.GetType() != typeof(PacketBase))
            TypeModel.ThrowUnexpectedSubtype(typeof(PacketBase), obj.GetType());
    }
}
