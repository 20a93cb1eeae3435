using ProtoBuf;
using System;
using CGCode = M2Share.Packet.CGPacket.GC.Code;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Fully qualified base type because SytaVia is not imported here, only aliased through CGCode.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGChangeOutpostChannelReqPacket : SytaVia.PacketBase
    {
        /// <summary>
        /// The requested channel number; the server checks that it exists.
        /// </summary>
        public int Channel;

        public CGChangeOutpostChannelReqPacket() : base((int)CGCode.CGChangeOutpostChannelReq)
        {
        }
    }
}
