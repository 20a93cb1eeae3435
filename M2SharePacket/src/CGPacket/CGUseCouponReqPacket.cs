/*
 * Traceable request carrying a single couponStrId string; the constructor passes 648 to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUseCouponReqPacket : TraceablePacketBase
    {
        public string couponStrId;
        public CGUseCouponReqPacket() : base(648) { }
    }
}
