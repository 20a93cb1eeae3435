/*
 * Long ItemId and an error code, passing 2092 to PacketBase; the 2090 message has the same two
 * fields.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCItemComposeAnsPacket : PacketBase
    {
        public long ItemId;
        public ContentsErrorCode ErrorCode;

        public GCItemComposeAnsPacket()
            : base(2092)
        {
        }
    }
}
