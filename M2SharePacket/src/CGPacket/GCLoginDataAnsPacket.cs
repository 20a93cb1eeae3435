/*
 * Answer tagged GC_LOGIN_DATA_ANS that gives the total page counts for equip items, NPCs and NPC
 * storage; each is a ushort, so each total is at most 65535.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoginDataAnsPacket : PacketBase
    {
        public GCLoginDataAnsPacket() : base((ushort)ePacketType.GC_LOGIN_DATA_ANS) {}
        public ushort TotalEquipItemPage;
        public ushort TotalNpcPage;
        public ushort TotalNpcStoragePage;
        
        
    } // end of 'GCLoginDataAnsPacket'
}
