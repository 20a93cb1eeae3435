/*
 * Carries the outcome of a building color change as a protobuf-net message. It has the same color
 * table ids, indexes and site index as CGChangeBuildingColorReqPacket, plus a ContentsErrorCode.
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
        public class GCChangeBuildingColorAnsPacket : GameCommandPacket
        {
            [ProtoBuf.ProtoMember(1, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Int16 ColorTableIdA;

            [ProtoBuf.ProtoMember(2, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Int16 ColorTableIdB;

            /// <summary>
            /// ErrorCode sits at tag 3 because tags follow the alphabetical order of the fields.
            /// This pushes IndexA, IndexB and SiteIndex to tags 4–6, one above their tags in
            /// CGChangeBuildingColorReqPacket.
            /// </summary>
            [ProtoBuf.ProtoMember(3, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public ContentsErrorCode ErrorCode;

            [ProtoBuf.ProtoMember(4, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Int16 IndexA;

            [ProtoBuf.ProtoMember(5, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Int16 IndexB;

            [ProtoBuf.ProtoMember(6, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public Byte SiteIndex;

            /// <summary>
            /// Left empty so that protobuf-net can construct the object before it fills the fields
            /// from the message.
            /// </summary>
            public GCChangeBuildingColorAnsPacket()
            {
            }

            public override CPID GetPacketID()
            {
                return CPID.GCChangeBuildingColorAnsPacket;
            }
        }
    }
}
