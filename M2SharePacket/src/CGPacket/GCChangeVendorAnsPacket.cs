/*
 * Returns the new vendor type with the error code, and both enums are sent as their integer
 * values.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 2329.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCChangeVendorAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public VendorType NewVendorType;
        public GCChangeVendorAnsPacket() : base(2329) { }
    }
}
