/*
 * Notification tagged GC_NOTIFY_DELETEQUEST_NOTIFY that carries full QuestData objects rather than
 * ids; an empty list arrives as null.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNotifyDeleteQuestNotifyPacket : PacketBase
    {
        public GCNotifyDeleteQuestNotifyPacket() : base((ushort)ePacketType.GC_NOTIFY_DELETEQUEST_NOTIFY) {}
        public List<QuestData> QuestList;
        

        
    } // end of 'GCNotifyDeleteQuestNotifyPacket'
}
