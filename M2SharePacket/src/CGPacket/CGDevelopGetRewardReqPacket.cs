/*
 * Protobuf message carrying an ItemCategory and an int DonateCount under the CGDevelopGetRewardReq
 * code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDevelopGetRewardReqPacket : TraceablePacketBase
    {
        public ItemCategory Category;
        public int DonateCount;
        public CGDevelopGetRewardReqPacket() : base((int) GC.Code.CGDevelopGetRewardReq)
        {
        }
    }
}
