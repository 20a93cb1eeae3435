/*
 * Protobuf record of a rank within one user rank type.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ProudRank
    {
        public UserRankType Type;
        public int Rank;
    }
}
