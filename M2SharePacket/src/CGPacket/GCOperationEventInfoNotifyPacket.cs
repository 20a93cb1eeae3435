/*
 * Notification tagged GC_OPERATION_EVENT_INFO_NOTIFY that pushes a list of OperationEventInfo;
 * because the field is not initialized, an empty list arrives as null.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCOperationEventInfoNotifyPacket : PacketBase
    {
        public GCOperationEventInfoNotifyPacket() : base((ushort)ePacketType.GC_OPERATION_EVENT_INFO_NOTIFY) {}
        public List<OperationEventInfo> EventInfoList;
        

        
    } // end of 'GCOperationEventInfoNotifyPacket'
}
