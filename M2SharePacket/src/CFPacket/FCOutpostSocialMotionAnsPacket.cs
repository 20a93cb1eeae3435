/*
 * Carries a PcId, a SocialMotionType and an Int16 Index under 24. Name order gives Index tag 1,
 * PcId 2 and Type 3.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCOutpostSocialMotionAnsPacket : PacketBase
    {
        public Int64 PcId;
        public SocialMotionType Type;
        public Int16 Index;
        public FCOutpostSocialMotionAnsPacket() : base(24) {}
    }
}
