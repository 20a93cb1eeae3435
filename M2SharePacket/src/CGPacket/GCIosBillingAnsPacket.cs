/*
 * Passes 388 to PacketBase and declares the same field types as the 389 message, but its order
 * string is named OrderNo instead of OrderId.
 */
using System;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCIosBillingAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public string OrderNo;
        public bool Silence;
        public int CashItemId;
        public int PurchaseCount;
        public int PurchaseGroupCount;
        public DateTime ExpirePurchaseTime;
        public long MailId;

        public GCIosBillingAnsPacket()
            : base(388)
        {
        }
    }
}
