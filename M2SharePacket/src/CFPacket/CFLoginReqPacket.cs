/*
 * Sends an Int64 PcId and an auth key string, passing 2 to PacketBase.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CFLoginReqPacket : PacketBase
    {
        public Int64 PcId;
        public String AuthKey;
        public CFLoginReqPacket() : base(2) {}
    }
}
