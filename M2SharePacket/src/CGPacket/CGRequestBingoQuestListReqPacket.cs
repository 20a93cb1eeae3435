/*
 * Field-less protobuf message; the constructor only passes TraceablePacketBase a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRequestBingoQuestListReqPacket : TraceablePacketBase
    {
        public CGRequestBingoQuestListReqPacket() : base(3369)
        {
        }
    }
}
