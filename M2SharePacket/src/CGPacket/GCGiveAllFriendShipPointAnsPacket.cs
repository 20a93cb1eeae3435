/*
 * Message passing 1186 to PacketBase with an error code and a list of long-to-DateTime pairs.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGiveAllFriendShipPointAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// A list of pairs rather than a dictionary, so the same long key can occur more than once.
        /// </summary>
        public List<KeyValuePair<long, DateTime>> ReceiveList;

        public GCGiveAllFriendShipPointAnsPacket()
            : base(1186)
        {
        }
    }
}
