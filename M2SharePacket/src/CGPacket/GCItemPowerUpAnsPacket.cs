/*
 * Passes 2082 to PacketBase with an error code, one EquipItem and a GUIDString string.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCItemPowerUpAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public EquipItem item;
        public string GUIDString;

        public GCItemPowerUpAnsPacket()
            : base(2082)
        {
        }
    }
}
