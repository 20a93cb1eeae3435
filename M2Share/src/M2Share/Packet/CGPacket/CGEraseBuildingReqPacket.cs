/*
 * Carries one Byte site index as a protobuf-net message, identified by its CPID.
 */
using System;

using CPID = M2Share.Packet.CGPacket.GameCommand.CPID;
namespace M2Share.Packet
{
    namespace CGPacket
    {
        [ProtoBuf.ProtoContract]
        public class CGEraseBuildingReqPacket : GameCommandPacket
        {
            /// <summary>
            /// Byte keeps SiteIndex within 0–255. A value of 0 is omitted on the wire, yet it still
            /// reads back as 0.
            /// </summary>
            [ProtoBuf.ProtoMember(1, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Byte SiteIndex;

            public CGEraseBuildingReqPacket()
            {
            }

            public override CPID GetPacketID()
            {
                return CPID.CGEraseBuildingReqPacket;
            }
        }
    }
}
