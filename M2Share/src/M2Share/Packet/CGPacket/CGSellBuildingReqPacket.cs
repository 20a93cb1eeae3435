/*
 * Carries the site index of a building to sell as a protobuf-net message.
 */
using System;

using CPID = M2Share.Packet.CGPacket.GameCommand.CPID;
namespace M2Share.Packet
{
    namespace CGPacket
    {
        [ProtoBuf.ProtoContract]
        public class CGSellBuildingReqPacket : GameCommandPacket
        {
            [ProtoBuf.ProtoMember(1, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Byte SiteIndex;

            public CGSellBuildingReqPacket()
            {
            }

            /// <summary>
            /// Returns the CPID member named after the class. This is the only behavior the class
            /// adds to GameCommandPacket.
            /// </summary>
            public override CPID GetPacketID()
            {
                return CPID.CGSellBuildingReqPacket;
            }
        }
    }
}
