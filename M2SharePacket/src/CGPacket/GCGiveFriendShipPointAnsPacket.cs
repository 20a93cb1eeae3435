/*
 * Passes 1184 to PacketBase and carries an error code, a long FriendId and one DateTime; the 1181
 * message declares the same three fields.
 */
using System;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGiveFriendShipPointAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public long FriendId;
        public DateTime LastUpdateFriendShipPointTime;

        public GCGiveFriendShipPointAnsPacket()
            : base(1184)
        {
        }
    }
}
