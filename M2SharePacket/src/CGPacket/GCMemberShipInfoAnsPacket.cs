/*
 * Answer tagged GC_MEMBERSHIP_INFO_ANS that returns a ContentsErrorCode and a dictionary from int
 * keys to DateTime values.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMemberShipInfoAnsPacket : PacketBase
    {
        public GCMemberShipInfoAnsPacket() : base((ushort)ePacketType.GC_MEMBERSHIP_INFO_ANS) {}
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// This is serialized as a protobuf map; since it is not initialized, both a null and an
        /// empty dictionary arrive as null.
        /// </summary>
        public Dictionary<int, System.DateTime> MemberShip;
        

        
    } // end of 'GCMemberShipInfoAnsPacket'
}
