/*
 * Traceable request carrying two int ids, a profile id and a frame id; the constructor passes 4485
 * to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUpdateVIPProfileReqPacket : TraceablePacketBase
    {
        public int VIPProfileId;
        public int VIPFrameId;
        public CGUpdateVIPProfileReqPacket() : base(4485) { }
    }
}
