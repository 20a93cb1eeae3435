/*
 * Protobuf-net notification tagged GC_UpdatePvpPointNotify that carries the current PvP point
 * total as an int.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdatePvpPointNotifyPacket : PacketBase
    {
        public GCUpdatePvpPointNotifyPacket() : base((short)PacketType.GC_UpdatePvpPointNotify)
        {
        }

        public int CurrPvpPoint;
    }
}
