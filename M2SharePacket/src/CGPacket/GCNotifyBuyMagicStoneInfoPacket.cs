/*
 * Notification tagged GC_NOTIFY_BUYMAGICSTONE_INFO that reports a ContentsErrorCode and three
 * magic stone counters: charged, free and total charged.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNotifyBuyMagicStoneInfoPacket : PacketBase
    {
        public GCNotifyBuyMagicStoneInfoPacket() : base((ushort)ePacketType.GC_NOTIFY_BUYMAGICSTONE_INFO) {}
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// The counters are 32-bit ints, and nothing in this class keeps them non-negative.
        /// </summary>
        public int ChargedMagicStone;
        public int FreeMagicStone;
        public int TotalChargedMagicStone;
        

        
    } // end of 'GCNotifyBuyMagicStoneInfoPacket'
}
