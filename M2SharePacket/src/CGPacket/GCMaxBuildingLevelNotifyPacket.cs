/*
 * Notification tagged GC_MAX_BUILDING_LEVEL_NOTIFY that sends int-to-short maximum building level
 * pairs plus a separate int list.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMaxBuildingLevelNotifyPacket : PacketBase
    {
        public GCMaxBuildingLevelNotifyPacket() : base((ushort)ePacketType.GC_MAX_BUILDING_LEVEL_NOTIFY) {}

        /// <summary>
        /// These are stored as a list of pairs rather than a dictionary, so duplicate keys are
        /// possible and lookups are linear.
        /// </summary>
        public List<KeyValuePair<int, short>> MaxBuildingLevelList;

        public List<int> InstantSearchUsedList;
        

        
    } // end of 'GCMaxBuildingLevelNotifyPacket'
}
