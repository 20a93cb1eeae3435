/*
 * Adds an Int64 PcId to the SharedVector3 position of CFOutpostPositionReqPacket and passes 14.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCOutpostPositionAnsPacket : PacketBase
    {
        public Int64 PcId;
        public SharedVector3 Position;
        public FCOutpostPositionAnsPacket() : base(14) {}
    }
}
