/*
 * Answer tagged GC_NOTIFY_TOWNBATTLE_ANS that reports a win flag, the AttackerName and
 * BuildingCategory-to-DateTime entries.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNotifyTownBattleAnsPacket : PacketBase
    {
        public GCNotifyTownBattleAnsPacket() : base((ushort)ePacketType.GC_NOTIFY_TOWNBATTLE_ANS) {}
        public bool IsWin;
        public string AttackerName;
        /// <summary>
        /// A list of pairs, so one BuildingCategory may appear more than once; an empty list
        /// arrives as null.
        /// </summary>
        public List<KeyValuePair<BuildingCategory, System.DateTime>> TimeAssetInfoList;
        
        
    } // end of 'GCNotifyTownBattleAnsPacket'
}
