/*
 * Has the same CasterIndex and SharedVector3 Destination as CBSyncDestinationReqPacket, but passes
 * 52 instead of 51.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCSyncDestinationResPacket : PacketBase
    {
        public Byte CasterIndex;
        public SharedVector3 Destination;
        public BCSyncDestinationResPacket() : base(52) {}
    }
}
