/*
 * Notification tagged GC_PC_SKILLLIST_NOTIFY with the same added and changed skill lists as the
 * NPC version, keyed by ClassDbId.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCPcSkillListNotifyPacket : PacketBase
    {
        public GCPcSkillListNotifyPacket() : base((ushort)ePacketType.GC_PC_SKILLLIST_NOTIFY) {}
        public long ClassDbId;
        public List<int> AddSkillIdList = new List<int>();
        /// <summary>
        /// Initialized like AddSkillIdList, so neither list is null after construction or
        /// deserialization.
        /// </summary>
        public List<KeyValuePair<int, int>> ChangeSkillIdList =
            new List<KeyValuePair<int, int>>();

        
    } // end of 'GCPcSkillListNotifyPacket'
}
