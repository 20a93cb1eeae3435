/*
 * Message with a land table id and a friend name string, passing 2203 to PacketBase; both fields
 * are serialized implicitly.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCFriendFinishLandEventNotiPacket : PacketBase
    {
        public int LandTableId;
        public string FriendName;

        public GCFriendFinishLandEventNotiPacket()
            : base(2203)
        {
        }
    }
}
