/*
 * Carries only the ContentsErrorCode result of a building move as a protobuf-net message, with no
 * site indexes.
 */
using SytaVia;
using System.Runtime.Serialization.Formatters.Binary;

using CPID = M2Share.Packet.CGPacket.GameCommand.CPID;
namespace M2Share.Packet
{
    namespace CGPacket
    {
        [ProtoBuf.ProtoContract]
        public class GCMoveBuildingAnsPacket : GameCommandPacket
        {
            /// <summary>
            /// Tag 1 is the only field. Renumbering it would stop peers that use tag 1 from reading
            /// the error code.
            /// </summary>
            [ProtoBuf.ProtoMember(1, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public ContentsErrorCode ErrorCode;

            public GCMoveBuildingAnsPacket()
            {
            }

            public override CPID GetPacketID()
            {
                return CPID.GCMoveBuildingAnsPacket;
            }
        }
    }
}
