/*
 * Declares the same three fields as the 1184 message, an error code, long FriendId and DateTime,
 * but passes 1181 to PacketBase.
 */
using System;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGiveLandBlessAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public long FriendId;
        public DateTime LastUpdateFriendShipPointTime;

        public GCGiveLandBlessAnsPacket()
            : base(1181)
        {
        }
    }
}
