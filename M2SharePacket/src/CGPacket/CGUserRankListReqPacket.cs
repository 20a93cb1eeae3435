/*
 * Traceable request selecting a UserRankType with a Page, two int values and a BeforeSeason flag;
 * the base gets 3458.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUserRankListReqPacket : TraceablePacketBase
    {
        public UserRankType Type;
        public int Page;
        public int Value1;
        public int Value2;
        public bool BeforeSeason;
        public CGUserRankListReqPacket() : base(3458) { }
    }
}
