/*
 * Protobuf-net answer tagged GC_UpdateMemberShipExpireTimeAnsPacket that pairs an int item table
 * id with an expiry DateTime. It has no error code field.
 */
using System;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateMemberShipExpireTimeAnsPacket : PacketBase
    {
        public GCUpdateMemberShipExpireTimeAnsPacket() : base((short)PacketType.GC_UpdateMemberShipExpireTimeAnsPacket)
        {
        }

        public int ItemTableId;
        public DateTime ExpireTime;
    }
}
