/*
 * Protobuf message carrying a string Name and a short Index, constructed with a fixed number for
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSearchFriendReqPacket : TraceablePacketBase
    {
        public string Name;
        public short Index;

        public CGSearchFriendReqPacket() : base(1154)
        {
        }
    }
}
