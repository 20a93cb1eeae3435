/*
 * Pairs a caster byte with a SharedVector3 destination and passes 51. CasterIndex takes tag 1 by
 * name order.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBSyncDestinationReqPacket : PacketBase
    {
        public Byte CasterIndex;
        public SharedVector3 Destination;
        public CBSyncDestinationReqPacket() : base(51) {}
    }
}
