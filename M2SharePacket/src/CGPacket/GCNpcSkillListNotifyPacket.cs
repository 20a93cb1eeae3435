/*
 * Notification tagged GC_NPC_SKILLLIST_NOTIFY for one NpcId, listing added skill ids and changed
 * skills as int pairs.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNpcSkillListNotifyPacket : PacketBase
    {
        public GCNpcSkillListNotifyPacket() : base((ushort)ePacketType.GC_NPC_SKILLLIST_NOTIFY) {}
        public long NpcId;
        public List<int> AddSkillIdList = new List<int>();
        /// <summary>
        /// Each entry pairs two ints; both lists are initialized here, so receivers never see null
        /// for either one.
        /// </summary>
        public List<KeyValuePair<int, int>> ChangeSkillIdList = new List<KeyValuePair<int, int>>();
        

        
    } // end of 'GCNpcSkillListNotifyPacket'
}
