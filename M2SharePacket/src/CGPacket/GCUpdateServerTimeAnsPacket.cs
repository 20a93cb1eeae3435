/*
 * Protobuf-net message that is stamped with the GC_UpdateServerTimeNotify type id, not an Ans id,
 * and carries one DateTime server time.
 */
using System;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateServerTimeAnsPacket : PacketBase
    {
        public GCUpdateServerTimeAnsPacket() : base((short)PacketType.GC_UpdateServerTimeNotify)
        {
        }

        public DateTime ServerTime;
    }
}
