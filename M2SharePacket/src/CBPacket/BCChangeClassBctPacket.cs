/*
 * Repeats the attacker and target byte keys of CBChangeClassReqPacket and adds TargetCurrHp,
 * passing 30 where the request passes 29.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCChangeClassBctPacket : PacketBase
    {
        public Byte AttackerKey;
        public Byte TargetKey;
        public Int32 TargetCurrHp;
        public BCChangeClassBctPacket() : base(30) {}
    }
}
