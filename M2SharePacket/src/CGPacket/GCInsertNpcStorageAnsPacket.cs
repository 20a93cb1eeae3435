/*
 * Passes 2834 to PacketBase with a long storage id, an integer NpcClassId and an
 * AssetUpdateReason, but declares no error code field.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCInsertNpcStorageAnsPacket : PacketBase
    {
        public long NpcStorageId;
        public int NpcClassId;
        public AssetUpdateReason Reason;

        public GCInsertNpcStorageAnsPacket()
            : base(2834)
        {
        }
    }
}
