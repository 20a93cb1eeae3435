/*
 * Protobuf-net notification tagged GC_SendMailNotify that declares no fields of its own, so only
 * what the base packet holds is sent.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSendMailNotifyPacket : PacketBase
    {
        public GCSendMailNotifyPacket() : base((short)PacketType.GC_SendMailNotify)
        {
        }

    }
}
