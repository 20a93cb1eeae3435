/*
 * Carries only an Int64 PcId and passes 17 to the PacketBase constructor.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCOutpostLeaveNotifyPacket : PacketBase
    {
        public Int64 PcId;
        public FCOutpostLeaveNotifyPacket() : base(17) {}
    }
}
