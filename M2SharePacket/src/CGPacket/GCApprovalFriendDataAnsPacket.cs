/*
 * Returns one friend's data, and since it is the only field, an unset FriendData leaves the
 * message body empty.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 1169.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCApprovalFriendDataAnsPacket : PacketBase
    {
        public FriendData FriendData;
        public GCApprovalFriendDataAnsPacket() : base(1169) { }
    }
}
