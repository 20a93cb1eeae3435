/*
 * Carries one friend's updated data under the notice type code.
 */
using ProtoBuf;
using SytaVia;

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

        /// <summary>
        /// The field name, not the FriendData type, fixes its tag.
        /// </summary>
        public FriendData FriendInfo;
    }
}
