/*
 * Data sequence holding the paid shop's SaleCoinData list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SaleCoinDataSequence : ICDataSequence
    {
        //Money 테이블, 유료 상점
        public List<SaleCoinData> SaleCoin;
    }
}
