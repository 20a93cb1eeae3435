/*
 * Carries the result of selling a building as a protobuf-net message: a ContentsErrorCode and the
 * Byte site index.
 */
using SytaVia;
using System;
using System.Runtime.Serialization.Formatters.Binary;

using CPID = M2Share.Packet.CGPacket.GameCommand.CPID;
namespace M2Share.Packet
{
    namespace CGPacket
    {
        [ProtoBuf.ProtoContract]
        public class GCSellBuildingAnsPacket : GameCommandPacket
        {
            [ProtoBuf.ProtoMember(1, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public ContentsErrorCode ErrorCode;

            /// <summary>
            /// SiteIndex is tag 2 here but tag 1 in CGSellBuildingReqPacket, because ErrorCode
            /// comes first alphabetically and takes tag 1.
            /// </summary>
            [ProtoBuf.ProtoMember(2, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Byte SiteIndex;

            public GCSellBuildingAnsPacket()
            {
            }

            public override CPID GetPacketID()
            {
                return CPID.GCSellBuildingAnsPacket;
            }
        }
    }
}
