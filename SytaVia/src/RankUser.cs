using System;
using ProtoBuf;

namespace SytaVia
{
    /// <summary>
    /// Point is a double, so order users by Rank rather than by exact Point equality.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RankUser
    {
        //유저 정보
        public SimplePcData PcData;
        //명예 순위
        public int Rank;
        //명예 계급
        public byte Tier;
        //명예 포인트
        public Double Point;
    }
}
