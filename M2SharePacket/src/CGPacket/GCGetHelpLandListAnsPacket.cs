/*
 * Error code and a GuildMemberInfo list, passing 1413 to PacketBase; TargetList is null until
 * assigned, and null after decoding an empty one.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGetHelpLandListAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<GuildMemberInfo> TargetList;

        public GCGetHelpLandListAnsPacket()
            : base(1413)
        {
        }
    }
}
