/*
 * Notification on PacketBase wrapping one BuildingDataBase value; the constructor passes 4118 to
 * the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBuildingNotifyPacket : PacketBase
    {
        public BuildingDataBase BuildingDataBase;
        public GCBuildingNotifyPacket() : base(4118) { }
    }
}
