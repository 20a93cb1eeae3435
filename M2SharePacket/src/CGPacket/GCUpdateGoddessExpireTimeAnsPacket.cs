/*
 * Protobuf-net answer tagged GC_UpdateGoddessExpireTimeAns that holds a single DateTime expiry and
 * has no error code field.
 */
using System;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateGoddessExpireTimeAnsPacket : PacketBase
    {
        public GCUpdateGoddessExpireTimeAnsPacket() : base((short)PacketType.GC_UpdateGoddessExpireTimeAns)
        {
        }

        public DateTime ExpireTime;
    }
}
