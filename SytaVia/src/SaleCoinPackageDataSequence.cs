/*
 * Data sequence of SaleCoinPackageData entries, held in the field SaleVipPackage.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SaleCoinPackageDataSequence : ICDataSequence
    {
        //Money 테이블, 유료 상점
        public List<SaleCoinPackageData> SaleVipPackage;
    }
}
