/*
 * Protobuf message carrying an OrderNumber string and a Silence flag under the
 * CGBillingPurchaseReq code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGBillingPurchaseReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// Implicit fields get their tags in alphabetical order, so OrderNumber is tag 1 and
        /// Silence is tag 2.
        /// </summary>
        public bool Silence;
        public string OrderNumber;

        public CGBillingPurchaseReqPacket() : base((int) GC.Code.CGBillingPurchaseReq)
        {
        }
    }
}
