/*
 * Notification on PacketBase wrapping one FriendData value; the constructor passes 1193 to the
 * base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCApprovalFriendNotifyPacket : PacketBase
    {
        public FriendData FriendInfo;
        public GCApprovalFriendNotifyPacket() : base(1193) { }
    }
}
