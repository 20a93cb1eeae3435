using System;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RechargeAsset
    {
        public DateTime UtcTime;            //DB에 저장되는 UTC-time
        /// <summary>
        /// Signed change, so negative values record decreases.
        /// </summary>
        public int Amount;                  //DB에 저장되는 증감(Amount)
    }
}
