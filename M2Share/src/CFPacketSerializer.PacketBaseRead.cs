/*
 * Reads and writes the PacketBase message family with protobuf-net. Each derived packet type is
 * carried as a length-prefixed sub-message under its own field number, inside its base type's
 * message. Read loops over the field headers of a PacketBase message; for a recognised number it
 * opens the sub-item, hands the current instance to the matching typed Read overload, and keeps
 * what that overload returns. Unrecognised fields are skipped. Write goes the other way for
 * TraceablePacketBase, emitting the nested subtype before its own FootPrint field, and every
 * StartSubItem is closed by an EndSubItem with the same token on the same reader or writer.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using SytaVia;
using M2Share;

public sealed partial class CFPacketSerializer : TypeModel
{
    /// <summary>
    /// Takes the instance built so far, which may be null when nothing has been created yet, and
    /// returns the instance to use afterwards. Callers must adopt the returned reference because a
    /// branch can replace it with an object of a different, more derived type. Fields are consumed
    /// until the current message or enclosing sub-item ends.
    /// </summary>
    private static PacketBase Read(PacketBase instance, ProtoReader source)
    {
        // Holds the field number of the current header, which the branches compare against the
        // subtype numbers known at the PacketBase level.
        int num;
        // ReadFieldHeader yields zero at the end of the message, or at the end of the enclosing
        // sub-item when this runs as a nested read, so the loop stays inside its own
        // length-prefixed region.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Shared by all branches: each branch sets it from StartSubItem and hands it back to
            // EndSubItem before the next header is read.
            SubItemToken token;
            // 592 is 0x250, the lowest subtype number handled here. It, 0x252 and 0x254 lead to
            // intermediate base types, while 0x255 onward lead to concrete packet types that this
            // method can create.
            if (num == 592)
            {
                // An existing instance from another branch of the hierarchy cannot be reused for
                // this subtype, while a null instance passes straight through to the cast below.
                if (instance != null && !(instance is TraceablePacketBase))
                {
                    // Unlike the concrete branches further down, this branch creates no new object
                    // for a mismatching instance and instead reports that TraceablePacketBase
                    // cannot be created.
                    ThrowCannotCreateInstance(typeof(TraceablePacketBase));
                    instance = (PacketBase) ProtoReader.Merge(source, instance, null);
                }
                // Casting null gives null without error, so when this is the first subtype field
                // in the stream the typed overload receives nothing created yet.
                TraceablePacketBase base2 = (TraceablePacketBase) instance;
                // Opens the length-prefixed sub-message so the nested Read sees only that region
                // and its own header loop stops at the sub-item's end.
                token = ProtoReader.StartSubItem(source);
                // The TraceablePacketBase overload reads that type's own fields and any deeper
                // subtype fields, such as 0x251 or 0x253, which are the numbers the Write method
                // below emits.
                TraceablePacketBase base3 = Read(base2, source);
                // Closes the sub-item with the same token. Leaving it out or calling it early
                // would leave the reader positioned wrongly, so the following outer fields would
                // be misread.
                ProtoReader.EndSubItem(token, source);
                // Keeps the object returned by the nested read, which may be more derived than the
                // one passed in.
                instance = base3;
            }
            else if (num == 0x252)
            {
                // Same handling as the 592 branch, for FinishStageAnsBase under field 0x252.
                if (instance != null && !(instance is FinishStageAnsBase))
                {
                    ThrowCannotCreateInstance(typeof(FinishStageAnsBase));
                    instance = (PacketBase) ProtoReader.Merge(source, instance, null);
                }
                FinishStageAnsBase base4 = (FinishStageAnsBase) instance;
                token = ProtoReader.StartSubItem(source);
                FinishStageAnsBase base5 = Read(base4, source);
                ProtoReader.EndSubItem(token, source);
                instance = base5;
            }
            else if (num == 0x254)
            {
                // Same handling as the 592 branch, for PartyPlayAnsBase under field 0x254.
                if (instance != null && !(instance is PartyPlayAnsBase))
                {
                    ThrowCannotCreateInstance(typeof(PartyPlayAnsBase));
                    instance = (PacketBase) ProtoReader.Merge(source, instance, null);
                }
                PartyPlayAnsBase base6 = (PartyPlayAnsBase) instance;
                token = ProtoReader.StartSubItem(source);
                PartyPlayAnsBase base7 = Read(base6, source);
                ProtoReader.EndSubItem(token, source);
                instance = base7;
            }
            else if (num == 0x255)
            {
                // From here on each branch names a concrete packet type, so a mismatching existing
                // instance is converted rather than rejected. For example, field 0x255 is 597;
                // with the length-delimited wire type its header is the varint 4778 (597 × 8 + 2),
                // stored as bytes 0xAA 0x25, and ReadFieldHeader returns 597, which selects this
                // branch.
                if (instance != null && !(instance is M2Share.Packet.CFPacket.CFLoginReqPacket))
                {
                    // A fresh object of the requested type becomes the target for whatever was
                    // already read into the old instance.
                    M2Share.Packet.CFPacket.CFLoginReqPacket obj2 = new M2Share.Packet.CFPacket.CFLoginReqPacket();
                    // Registers the new object with the reader, so reference tracking on this
                    // stream refers to it rather than to the instance being replaced.
                    ProtoReader.NoteObject(obj2, source);
                    // ProtoReader.Merge carries the old instance's serialisable state over into
                    // obj2 and returns it. Fields set at the PacketBase level therefore survive
                    // the change of type.
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj2);
                }
                // If instance was null it is still null here, and the typed overload receives
                // null.
                M2Share.Packet.CFPacket.CFLoginReqPacket packet = (M2Share.Packet.CFPacket.CFLoginReqPacket) instance;
                token = ProtoReader.StartSubItem(source);
                // The CFLoginReqPacket overload reads the sub-message's fields, and its return
                // value is the object the rest of this loop works with.
                M2Share.Packet.CFPacket.CFLoginReqPacket packet2 = Read(packet, source);
                ProtoReader.EndSubItem(token, source);
                // A later subtype header in the same message starts from this CFLoginReqPacket
                // rather than from the original instance.
                instance = packet2;
            }
            else if (num == 0x256)
            {
                // Same conversion pattern as field 0x255, for FCLoginAnsPacket under 0x256.
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCLoginAnsPacket))
                {
                    M2Share.Packet.CFPacket.FCLoginAnsPacket obj3 = new M2Share.Packet.CFPacket.FCLoginAnsPacket();
                    ProtoReader.NoteObject(obj3, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj3);
                }
                M2Share.Packet.CFPacket.FCLoginAnsPacket packet3 = (M2Share.Packet.CFPacket.FCLoginAnsPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCLoginAnsPacket packet4 = Read(packet3, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet4;
            }
            else if (num == 0x257)
            {
                // Same pattern for CFReconnectReqPacket under 0x257; each concrete branch differs
                // only in the type it creates and the overload it calls.
                if (instance != null && !(instance is M2Share.Packet.CFPacket.CFReconnectReqPacket))
                {
                    M2Share.Packet.CFPacket.CFReconnectReqPacket obj4 = new M2Share.Packet.CFPacket.CFReconnectReqPacket();
                    ProtoReader.NoteObject(obj4, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj4);
                }
                M2Share.Packet.CFPacket.CFReconnectReqPacket packet5 = (M2Share.Packet.CFPacket.CFReconnectReqPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.CFReconnectReqPacket packet6 = Read(packet5, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet6;
            }
            else if (num == 0x258)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCReconnectAnsPacket))
                {
                    M2Share.Packet.CFPacket.FCReconnectAnsPacket obj5 = new M2Share.Packet.CFPacket.FCReconnectAnsPacket();
                    ProtoReader.NoteObject(obj5, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj5);
                }
                M2Share.Packet.CFPacket.FCReconnectAnsPacket packet7 = (M2Share.Packet.CFPacket.FCReconnectAnsPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCReconnectAnsPacket packet8 = Read(packet7, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet8;
            }
            else if (num == 0x259)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.CFSendMessageReqPacket))
                {
                    M2Share.Packet.CFPacket.CFSendMessageReqPacket obj6 = new M2Share.Packet.CFPacket.CFSendMessageReqPacket();
                    ProtoReader.NoteObject(obj6, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj6);
                }
                M2Share.Packet.CFPacket.CFSendMessageReqPacket packet9 = (M2Share.Packet.CFPacket.CFSendMessageReqPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.CFSendMessageReqPacket packet10 = Read(packet9, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet10;
            }
            else if (num == 0x25a)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCSendMessageAnsPacket))
                {
                    M2Share.Packet.CFPacket.FCSendMessageAnsPacket obj7 = new M2Share.Packet.CFPacket.FCSendMessageAnsPacket();
                    ProtoReader.NoteObject(obj7, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj7);
                }
                M2Share.Packet.CFPacket.FCSendMessageAnsPacket packet11 = (M2Share.Packet.CFPacket.FCSendMessageAnsPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCSendMessageAnsPacket packet12 = Read(packet11, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet12;
            }
            else if (num == 0x25b)
            {
                // Field 0x25b is the last number in an unbroken run starting at 0x254; the next
                // branch begins after a gap.
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket))
                {
                    M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket obj8 = new M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket();
                    ProtoReader.NoteObject(obj8, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj8);
                }
                M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket packet13 = (M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCLoginAnsNotifyPacket packet14 = Read(packet13, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet14;
            }
            else if (num == 0x25d)
            {
                // No branch exists for 0x25c, so a header with that number falls through to
                // SkipField. The same holds for 0x261, 0x266, 0x267, 0x26c, 0x26e to 0x270, 0x274
                // and 0x275, as well as 0x251 and 0x253, which belong to the TraceablePacketBase
                // level.
                if (instance != null && !(instance is M2Share.Packet.CFPacket.CFOutpostPositionReqPacket))
                {
                    M2Share.Packet.CFPacket.CFOutpostPositionReqPacket obj9 = new M2Share.Packet.CFPacket.CFOutpostPositionReqPacket();
                    ProtoReader.NoteObject(obj9, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj9);
                }
                M2Share.Packet.CFPacket.CFOutpostPositionReqPacket packet15 = (M2Share.Packet.CFPacket.CFOutpostPositionReqPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.CFOutpostPositionReqPacket packet16 = Read(packet15, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet16;
            }
            else if (num == 0x25e)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket))
                {
                    M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket obj10 = new M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket();
                    ProtoReader.NoteObject(obj10, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj10);
                }
                M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket packet17 = (M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.CFSendMessageToUserReqPacket packet18 = Read(packet17, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet18;
            }
            else if (num == 0x25f)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket))
                {
                    M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket obj11 = new M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket();
                    ProtoReader.NoteObject(obj11, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj11);
                }
                M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket packet19 = (M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket packet20 = Read(packet19, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet20;
            }
            else if (num == 0x260)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket))
                {
                    M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket obj12 = new M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket();
                    ProtoReader.NoteObject(obj12, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj12);
                }
                M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket packet21 = (M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket packet22 = Read(packet21, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet22;
            }
            else if (num == 0x262)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCOutpostPositionAnsPacket))
                {
                    M2Share.Packet.CFPacket.FCOutpostPositionAnsPacket obj13 = new M2Share.Packet.CFPacket.FCOutpostPositionAnsPacket();
                    ProtoReader.NoteObject(obj13, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj13);
                }
                M2Share.Packet.CFPacket.FCOutpostPositionAnsPacket packet23 = (M2Share.Packet.CFPacket.FCOutpostPositionAnsPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCOutpostPositionAnsPacket packet24 = Read(packet23, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet24;
            }
            else if (num == 0x263)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCOutpostInfoAnsPacket))
                {
                    M2Share.Packet.CFPacket.FCOutpostInfoAnsPacket obj14 = new M2Share.Packet.CFPacket.FCOutpostInfoAnsPacket();
                    ProtoReader.NoteObject(obj14, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj14);
                }
                M2Share.Packet.CFPacket.FCOutpostInfoAnsPacket packet25 = (M2Share.Packet.CFPacket.FCOutpostInfoAnsPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCOutpostInfoAnsPacket packet26 = Read(packet25, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet26;
            }
            else if (num == 0x264)
            {
                // Same pattern for FCSendMessageArrayNotifyPacket under 0x264.
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket))
                {
                    M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket obj15 = new M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket();
                    ProtoReader.NoteObject(obj15, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj15);
                }
                M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket packet27 = (M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket packet28 = Read(packet27, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet28;
            }
            else if (num == 0x265)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCOutpostLeaveNotifyPacket))
                {
                    M2Share.Packet.CFPacket.FCOutpostLeaveNotifyPacket obj16 = new M2Share.Packet.CFPacket.FCOutpostLeaveNotifyPacket();
                    ProtoReader.NoteObject(obj16, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj16);
                }
                M2Share.Packet.CFPacket.FCOutpostLeaveNotifyPacket packet29 = (M2Share.Packet.CFPacket.FCOutpostLeaveNotifyPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCOutpostLeaveNotifyPacket packet30 = Read(packet29, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet30;
            }
            else if (num == 0x268)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCOutpostInfoNotifyPacket))
                {
                    M2Share.Packet.CFPacket.FCOutpostInfoNotifyPacket obj17 = new M2Share.Packet.CFPacket.FCOutpostInfoNotifyPacket();
                    ProtoReader.NoteObject(obj17, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj17);
                }
                M2Share.Packet.CFPacket.FCOutpostInfoNotifyPacket packet31 = (M2Share.Packet.CFPacket.FCOutpostInfoNotifyPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCOutpostInfoNotifyPacket packet32 = Read(packet31, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet32;
            }
            else if (num == 0x269)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.CFDeleteWhisperUserReqPacket))
                {
                    M2Share.Packet.CFPacket.CFDeleteWhisperUserReqPacket obj18 = new M2Share.Packet.CFPacket.CFDeleteWhisperUserReqPacket();
                    ProtoReader.NoteObject(obj18, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj18);
                }
                M2Share.Packet.CFPacket.CFDeleteWhisperUserReqPacket packet33 = (M2Share.Packet.CFPacket.CFDeleteWhisperUserReqPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.CFDeleteWhisperUserReqPacket packet34 = Read(packet33, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet34;
            }
            else if (num == 0x26a)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCDeleteWhisperUserAnsPacket))
                {
                    M2Share.Packet.CFPacket.FCDeleteWhisperUserAnsPacket obj19 = new M2Share.Packet.CFPacket.FCDeleteWhisperUserAnsPacket();
                    ProtoReader.NoteObject(obj19, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj19);
                }
                M2Share.Packet.CFPacket.FCDeleteWhisperUserAnsPacket packet35 = (M2Share.Packet.CFPacket.FCDeleteWhisperUserAnsPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCDeleteWhisperUserAnsPacket packet36 = Read(packet35, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet36;
            }
            else if (num == 0x26b)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.CFWhisperUserChatDataReqPacket))
                {
                    M2Share.Packet.CFPacket.CFWhisperUserChatDataReqPacket obj20 = new M2Share.Packet.CFPacket.CFWhisperUserChatDataReqPacket();
                    ProtoReader.NoteObject(obj20, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj20);
                }
                M2Share.Packet.CFPacket.CFWhisperUserChatDataReqPacket packet37 = (M2Share.Packet.CFPacket.CFWhisperUserChatDataReqPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.CFWhisperUserChatDataReqPacket packet38 = Read(packet37, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet38;
            }
            else if (num == 0x26d)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCWhisperUserChatDataAnsPacket))
                {
                    M2Share.Packet.CFPacket.FCWhisperUserChatDataAnsPacket obj21 = new M2Share.Packet.CFPacket.FCWhisperUserChatDataAnsPacket();
                    ProtoReader.NoteObject(obj21, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj21);
                }
                M2Share.Packet.CFPacket.FCWhisperUserChatDataAnsPacket packet39 = (M2Share.Packet.CFPacket.FCWhisperUserChatDataAnsPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCWhisperUserChatDataAnsPacket packet40 = Read(packet39, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet40;
            }
            else if (num == 0x271)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.CFOutpostSocialMotionReqPacket))
                {
                    M2Share.Packet.CFPacket.CFOutpostSocialMotionReqPacket obj22 = new M2Share.Packet.CFPacket.CFOutpostSocialMotionReqPacket();
                    ProtoReader.NoteObject(obj22, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj22);
                }
                M2Share.Packet.CFPacket.CFOutpostSocialMotionReqPacket packet41 = (M2Share.Packet.CFPacket.CFOutpostSocialMotionReqPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.CFOutpostSocialMotionReqPacket packet42 = Read(packet41, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet42;
            }
            else if (num == 0x272)
            {
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCOutpostSocialMotionAnsPacket))
                {
                    M2Share.Packet.CFPacket.FCOutpostSocialMotionAnsPacket obj23 = new M2Share.Packet.CFPacket.FCOutpostSocialMotionAnsPacket();
                    ProtoReader.NoteObject(obj23, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj23);
                }
                M2Share.Packet.CFPacket.FCOutpostSocialMotionAnsPacket packet43 = (M2Share.Packet.CFPacket.FCOutpostSocialMotionAnsPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCOutpostSocialMotionAnsPacket packet44 = Read(packet43, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet44;
            }
            else if (num == 0x273)
            {
                // Same pattern for FCDiconnectNotifyPacket under 0x273; the type name is used
                // exactly as declared.
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCDiconnectNotifyPacket))
                {
                    M2Share.Packet.CFPacket.FCDiconnectNotifyPacket obj24 = new M2Share.Packet.CFPacket.FCDiconnectNotifyPacket();
                    ProtoReader.NoteObject(obj24, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj24);
                }
                M2Share.Packet.CFPacket.FCDiconnectNotifyPacket packet45 = (M2Share.Packet.CFPacket.FCDiconnectNotifyPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCDiconnectNotifyPacket packet46 = Read(packet45, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet46;
            }
            else if (num == 0x276)
            {
                // 0x276 is the highest field number recognised at this level; anything above it is
                // skipped.
                if (instance != null && !(instance is M2Share.Packet.CFPacket.FCOutpostKickedNotifyPacket))
                {
                    M2Share.Packet.CFPacket.FCOutpostKickedNotifyPacket obj25 = new M2Share.Packet.CFPacket.FCOutpostKickedNotifyPacket();
                    ProtoReader.NoteObject(obj25, source);
                    instance = (PacketBase) ProtoReader.Merge(source, instance, obj25);
                }
                M2Share.Packet.CFPacket.FCOutpostKickedNotifyPacket packet47 = (M2Share.Packet.CFPacket.FCOutpostKickedNotifyPacket) instance;
                token = ProtoReader.StartSubItem(source);
                M2Share.Packet.CFPacket.FCOutpostKickedNotifyPacket packet48 = Read(packet47, source);
                ProtoReader.EndSubItem(token, source);
                instance = packet48;
            }
            else
            {
                // If no instance exists yet and the field is unknown, PacketBase itself is
                // reported as not constructible, so a message that opens with an unknown field is
                // reported instead of yielding an empty base object.
                if (instance == null)
                {
                    ThrowCannotCreateInstance(typeof(PacketBase));
                    instance = null;
                }
                // Skips the field according to its wire type, so unknown numbers, including the
                // gaps listed above, are consumed without affecting the instance.
                source.SkipField();
            }
        }
        // Covers an empty message, or one whose fields never produced an instance: with no
        // recognised header, a null instance passed in is reported here.
        if (instance == null)
        {
            ThrowCannotCreateInstance(typeof(PacketBase));
            instance = null;
        }
        // Returns the possibly replaced instance. For a stream holding one 0x255 sub-message, this
        // is whatever the CFLoginReqPacket overload produced.
        return instance;
    }

    /// <summary>
    /// Serialises a TraceablePacketBase in the nested layout the read side expects: at most one
    /// subtype sub-message, under 0x251 or 0x253, followed by base field 1. The derived data
    /// therefore comes before FootPrint on the wire.
    /// </summary>
    private static void Write(TraceablePacketBase instance, ProtoWriter dest)
    {
        // The as-cast and the is-test check the same type, so derivedInstance is non-null exactly
        // when the first branch runs.
        EnterStageReqBase derivedInstance = instance as EnterStageReqBase;
        if (instance is EnterStageReqBase)
        {
            // The length-delimited wire type prefixes the subtype data with its size, so a reader
            // that does not know 0x251 can skip it as a whole.
            ProtoWriter.WriteFieldHeader(0x251, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            // Writes EnterStageReqBase's own fields, and any subtypes below it, inside the open
            // sub-item.
            Write(derivedInstance, dest);
            // The sub-item must be closed with its token before field 1 is written; otherwise
            // FootPrint would be written inside the sub-message.
            ProtoWriter.EndSubItem(token, dest);
        }
        else
        {
            // Tested only once the EnterStageReqBase test has failed, and written under 0x253 with
            // the same open, write and close sequence.
            FinishStageReqBase base3 = instance as FinishStageReqBase;
            if (instance is FinishStageReqBase)
            {
                ProtoWriter.WriteFieldHeader(0x253, WireType.String, dest);
                SubItemToken token2 = ProtoWriter.StartSubItem(null, dest);
                Write(base3, dest);
                ProtoWriter.EndSubItem(token2, dest);
            }
            else if (instance.GetType() != typeof(TraceablePacketBase))
            {
                // An instance that is neither known subtype and is not exactly TraceablePacketBase
                // has no field number at this level, so it is reported instead of being written
                // without its derived data. A plain TraceablePacketBase goes straight on to
                // FootPrint.
                ThrowUnexpectedSubtype(typeof(TraceablePacketBase), instance.GetType());
            }
        }
        // Read after the subtype block, whichever branch ran, so the base field always follows any
        // nested data.
        long footPrint = instance.FootPrint;
        // A FootPrint of 0 produces no bytes at all; any other value, including a negative one, is
        // written.
        if (footPrint != 0L)
        {
            // Field 1 with the varint wire type gives a single header byte, (1 << 3) | 0 = 0x08.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // The long is written as a plain varint: 300 becomes 0xAC 0x02, so the whole field is
            // 0x08 0xAC 0x02, while any negative value takes ten bytes.
            ProtoWriter.WriteInt64(footPrint, dest);
        }
    }
}
