/*
 * Answer tagged GC_NOTIFY_DUNGEONKET_RESET_ANS that carries a list of int-to-short pairs.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNotifyDungeonKeyResetAnsPacket : PacketBase
    {
        public GCNotifyDungeonKeyResetAnsPacket() : base((ushort)ePacketType.GC_NOTIFY_DUNGEONKET_RESET_ANS) {}
        /// <summary>
        /// A list of pairs rather than a dictionary, so order is kept and duplicate keys are not
        /// rejected.
        /// </summary>
        public List<KeyValuePair<int, short>> DungeonKeyResetList;
        

        
    } // end of 'GCNotifyDungeonKeyResetAnsPacket'
}
