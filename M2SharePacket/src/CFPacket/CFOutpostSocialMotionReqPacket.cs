/*
 * Pairs a SocialMotionType with an Int16 Index and passes 23. FCOutpostSocialMotionAnsPacket adds
 * a PcId and uses 24.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CFOutpostSocialMotionReqPacket : PacketBase
    {
        public SocialMotionType Type;
        public Int16 Index;
        public CFOutpostSocialMotionReqPacket() : base(23) {}
    }
}
