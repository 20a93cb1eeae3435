/*
 * Notification tagged GC_OPERATION_EVENT_PROGRESS_NOTIFY that pushes PcOperationEventProgress
 * entries as the progress counterpart to the event info notification; an empty list arrives as
 * null.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCOperationEventProgressNotifyPacket : PacketBase
    {
        public GCOperationEventProgressNotifyPacket() : base((ushort)ePacketType.GC_OPERATION_EVENT_PROGRESS_NOTIFY) {}
        public List<PcOperationEventProgress> EventInfoProgressList;
        

        
    } // end of 'GCOperationEventProgressNotifyPacket'
}
