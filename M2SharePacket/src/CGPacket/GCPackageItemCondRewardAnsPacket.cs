/*
 * Answer tagged GC_PACKAGE_ITEM_COND_REWARD_ANS that echoes the ProductKey and Step the result
 * applies to, together with a ContentsErrorCode.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCPackageItemCondRewardAnsPacket : PacketBase
    {
        public GCPackageItemCondRewardAnsPacket() : base((ushort)ePacketType.GC_PACKAGE_ITEM_COND_REWARD_ANS) {}
        public int ProductKey;
        public int Step;
        public ContentsErrorCode ErrorCode;

        
    } // end of 'GCPackageItemCondRewardAnsPacket'
}
