/*
 * Protobuf message with no payload; the constructor only passes a fixed number to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSelectRandomBattleFieldReqPacket : TraceablePacketBase
    {
        public CGSelectRandomBattleFieldReqPacket() : base(262)
        {
        }
    }
}
