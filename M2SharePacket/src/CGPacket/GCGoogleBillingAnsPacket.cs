/*
 * Purchase result passing 389 to PacketBase: error code, Silence flag, item and count integers,
 * OrderId string, expiry DateTime and a long mail id.
 */
using System;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGoogleBillingAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public bool Silence;
        public int CashItemId;
        public int PurchaseCount;
        public int PurchaseGroupCount;
        public string OrderId;
        public DateTime ExpirePurchaseTime;
        public long MailId;

        public GCGoogleBillingAnsPacket()
            : base(389)
        {
        }
    }
}
