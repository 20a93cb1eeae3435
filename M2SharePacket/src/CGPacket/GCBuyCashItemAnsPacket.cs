/*
 * PacketBase reply with an error code, a CashItemId, two purchase counts, free-reset and
 * purchase-expiry DateTimes, and a mail id; the base gets 643.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBuyCashItemAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int CashItemId;
        public int PurchaseCount;
        public int PurchaseGroupCount;
        public System.DateTime ResetFreeTime;
        public System.DateTime ExpirePurchaseTime;
        public long MailId;
        public GCBuyCashItemAnsPacket() : base(643) { }
    }
}
