/*
 * Data sequence holding the cash shop's SaleCashData list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SaleCashDataSequence : ICDataSequence
    {
        //Money 테이블, 현금 상점
        public List<SaleCashData> SaleCash;
    }
}
