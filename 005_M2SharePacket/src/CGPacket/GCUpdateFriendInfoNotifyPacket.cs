using ProtoBuf;
using SytaVia.Packet;
using SytaVia;
using M2Share.Serialization;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Notice of one friend's changed info.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateFriendInfoNotifyPacket : PacketBase
    {
        public GCUpdateFriendInfoNotifyPacket() : base((short)PacketType.GC_UpdateFriendInfoNotify)
        {
        }

        public FriendData FriendInfo;
    }
}
