/*
 * Passes 1929 to PacketBase with a byte place id, a RealtimeMatchType and a DateTime; the place id
 * and match type also appear in the 1923 message.
 */
using System;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildWarInvitationNotifyPacket : PacketBase
    {
        public byte PlaceId;
        public RealtimeMatchType MatchType;
        public DateTime MatchingTime;

        public GCGuildWarInvitationNotifyPacket()
            : base(1929)
        {
        }
    }
}
