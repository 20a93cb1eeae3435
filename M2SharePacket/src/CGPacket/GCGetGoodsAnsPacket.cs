/*
 * Message with an error code, a BuildingCategory and an integer GetId, passing 4103 to PacketBase;
 * all three fields are serialized implicitly.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGetGoodsAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public BuildingCategory Category;
        public int GetId;

        public GCGetGoodsAnsPacket()
            : base(4103)
        {
        }
    }
}
