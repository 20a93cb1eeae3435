/*
 * Answer tagged GC_PICK_GUILD_WAR_ANS whose only field of its own is a ContentsErrorCode.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCPickGuildWarAnsPacket : PacketBase
    {
        public GCPickGuildWarAnsPacket() : base((ushort)ePacketType.GC_PICK_GUILD_WAR_ANS) {}
        public ContentsErrorCode ErrorCode;
    } // end of 'GCPickGuildWarAnsPacket'
}
