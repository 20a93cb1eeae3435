/*
 * Passes 2118 to PacketBase with an integer item table id and a DateTime ExpireTime as its two
 * declared fields.
 */
using System;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCHonorTitleNotifyPacket : PacketBase
    {
        public int ItemTableId;
        public DateTime ExpireTime;

        public GCHonorTitleNotifyPacket()
            : base(2118)
        {
        }
    }
}
