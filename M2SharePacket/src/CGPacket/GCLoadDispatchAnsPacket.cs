/*
 * Answer tagged GC_LOAD_DISPATCH_ANS that carries a single PlayerDispatchData and has no error
 * code field of its own.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadDispatchAnsPacket : PacketBase
    {
        public GCLoadDispatchAnsPacket() : base((ushort)ePacketType.GC_LOAD_DISPATCH_ANS) {}
        public PlayerDispatchData PlayerDispatchData;
        

        
    } // end of 'GCLoadDispatchAnsPacket'
}
