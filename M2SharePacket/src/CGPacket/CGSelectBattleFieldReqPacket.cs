/*
 * Protobuf message carrying a byte SpotIndex, so its values range from 0 to 255, built on
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSelectBattleFieldReqPacket : TraceablePacketBase
    {
        public byte SpotIndex;

        public CGSelectBattleFieldReqPacket() : base(258)
        {
        }
    }
}
