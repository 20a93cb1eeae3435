/*
 * Answer tagged GC_PHONE_NUMBER_REWARD_ANS that returns a ContentsErrorCode, an UpdateTime and a
 * RewardItemData list; the list arrives as null when it is empty.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCPhoneNumberRewardAnsPacket : PacketBase
    {
        public GCPhoneNumberRewardAnsPacket() : base((ushort)ePacketType.GC_PHONE_NUMBER_REWARD_ANS) {}
        public ContentsErrorCode ErrorCode;
        public System.DateTime UpdateTime;
        public List<RewardItemData> RewardInfoList;
        

        
    } // end of 'GCPhoneNumberRewardAnsPacket'
}
