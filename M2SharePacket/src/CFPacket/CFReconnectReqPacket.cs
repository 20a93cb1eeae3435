/*
 * Has the same PcId and AuthKey fields as CFLoginReqPacket, but passes 4 instead of 2.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CFReconnectReqPacket : PacketBase
    {
        public Int64 PcId;
        public String AuthKey;
        public CFReconnectReqPacket() : base(4) {}
    }
}
