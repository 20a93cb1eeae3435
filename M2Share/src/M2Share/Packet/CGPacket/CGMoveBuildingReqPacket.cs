/*
 * Carries a move of a building from one site index to another as a protobuf-net message, with
 * GetPacketID supplying its CPID.
 */
using System;

using CPID = M2Share.Packet.CGPacket.GameCommand.CPID;
namespace M2Share.Packet
{
    namespace CGPacket
    {
        [ProtoBuf.ProtoContract]
        public class CGMoveBuildingReqPacket : GameCommandPacket
        {
            [ProtoBuf.ProtoMember(1, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Byte FromSiteIndex;

            /// <summary>
            /// GCMoveBuildingAnsPacket carries only an ErrorCode and returns neither index.
            /// </summary>
            [ProtoBuf.ProtoMember(2, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Byte ToSiteIndex;

            /// <summary>
            /// protobuf-net needs this parameterless constructor to create instances while reading.
            /// </summary>
            public CGMoveBuildingReqPacket()
            {
            }

            public override CPID GetPacketID()
            {
                return CPID.CGMoveBuildingReqPacket;
            }
        }
    }
}
