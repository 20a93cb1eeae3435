/*
 * PacketBase reply carrying only a PurchaseStatusType ResultCode; the constructor passes 391 to
 * the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBillingResultAnsPacket : PacketBase
    {
        public PurchaseStatusType ResultCode;
        public GCBillingResultAnsPacket() : base(391) { }
    }
}
