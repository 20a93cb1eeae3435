/*
 * Protobuf-net notification tagged GC_SyncEquipItemNotify that pushes one EquipItem together with
 * the AssetUpdateReason attached to that change.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSyncEquipItemNotifyPacket : PacketBase
    {
        public GCSyncEquipItemNotifyPacket() : base((short)PacketType.GC_SyncEquipItemNotify)
        {
        }

        public EquipItem ItemData;
        public AssetUpdateReason Reason;
    }
}
