/*
 * Answer tagged GC_NEW_FRIEND_MARK_ANS that carries a NewFriendMark value and a list of long ids.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNewFriendMarkAnsPacket : PacketBase
    {
        public GCNewFriendMarkAnsPacket() : base((ushort)ePacketType.GC_NEW_FRIEND_MARK_ANS) {}
        public NewFriendMark NewFriendMark;
        /// <summary>
        /// Initialized here, so the receiver gets an empty list rather than null when no ids were
        /// sent.
        /// </summary>
        public List<long> NewFriendIdList = new List<long>();
        
        
    } // end of 'GCNewFriendMarkAnsPacket'
}
