/*
 * Notification tagged GC_NEW_TOWNSET_NOTIFY that announces a TownSetId with its ItemPeriodType and
 * ExpireTime; it carries no error code.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNewTownSetNotifyPacket : PacketBase
    {
        public GCNewTownSetNotifyPacket() : base((ushort)ePacketType.GC_NEW_TOWNSET_NOTIFY) {}
        public int TownSetId;
        public ItemPeriodType PeriodType;
        public System.DateTime ExpireTime;
        

        
    } // end of 'GCNewTownSetNotifyPacket'
}
