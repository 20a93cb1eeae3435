/*
 * Carries a building color change for one site as a protobuf-net message: two Int16 color table
 * ids, two Int16 indexes and a Byte site index, with GetPacketID naming its CPID.
 */
using System;

using CPID = M2Share.Packet.CGPacket.GameCommand.CPID;
namespace M2Share.Packet
{
    namespace CGPacket
    {
        [ProtoBuf.ProtoContract]
        public class CGChangeBuildingColorReqPacket : GameCommandPacket
        {
            /// <summary>
            /// Tags follow the alphabetical order of the field names.
            /// GCChangeBuildingColorAnsPacket numbers the same fields differently, so tags cannot
            /// be copied between the two classes.
            /// </summary>
            [ProtoBuf.ProtoMember(1, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Int16 ColorTableIdA;

            [ProtoBuf.ProtoMember(2, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Int16 ColorTableIdB;

            [ProtoBuf.ProtoMember(3, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Int16 IndexA;

            [ProtoBuf.ProtoMember(4, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Int16 IndexB;

            [ProtoBuf.ProtoMember(5, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Byte SiteIndex;

            public CGChangeBuildingColorReqPacket()
            {
            }

            public override CPID GetPacketID()
            {
                return CPID.CGChangeBuildingColorReqPacket;
            }
        }
    }
}
