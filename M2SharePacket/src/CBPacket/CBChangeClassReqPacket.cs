/*
 * Holds attacker and target byte keys and passes 29 to PacketBase. Name order makes AttackerKey
 * tag 1 and TargetKey tag 2.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBChangeClassReqPacket : PacketBase
    {
        public Byte AttackerKey;
        public Byte TargetKey;
        public CBChangeClassReqPacket() : base(29) {}
    }
}
