/*
 * Notification tagged GC_NOTIFY_CHANGED_CONFIG that pushes SharedConfigInfo entries, the same
 * element type the login answer uses for ChangedGameConfig.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNotifyChangeConfigPacket : PacketBase
    {
        public GCNotifyChangeConfigPacket() : base((ushort)ePacketType.GC_NOTIFY_CHANGED_CONFIG) {}
        public List<SharedConfigInfo> GameConfigList;
        

        
    } // end of 'GCNotifyChangeConfigPacket'
}
