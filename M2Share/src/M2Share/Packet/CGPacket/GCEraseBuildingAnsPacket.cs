/*
 * Carries the result of erasing a building as a protobuf-net message: a ContentsErrorCode, the
 * Byte site index and a BuildingCategory.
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
        public class GCEraseBuildingAnsPacket : GameCommandPacket
        {
            /// <summary>
            /// Category and ErrorCode are enums, and as non-required members a zero value is
            /// omitted on the wire and read back as zero. A zero member therefore cannot be told
            /// apart from an absent one.
            /// </summary>
            [ProtoBuf.ProtoMember(1, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public BuildingCategory Category;

            [ProtoBuf.ProtoMember(2, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public ContentsErrorCode ErrorCode;

            [ProtoBuf.ProtoMember(3, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Byte SiteIndex;

            public GCEraseBuildingAnsPacket()
            {
            }

            public override CPID GetPacketID()
            {
                return CPID.GCEraseBuildingAnsPacket;
            }
        }
    }
}
