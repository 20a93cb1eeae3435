/*
 * Carries a single DateTime, StartTime, and passes 18 to the PacketBase constructor.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCLoadingDonePacket : PacketBase
    {
        public DateTime StartTime;
        public BCLoadingDonePacket() : base(18) {}
    }
}
