/*
 * Single-entry counterpart, tagged GC_LOAD_LANDEVENTSHARE_ONE_ANS, to the share list answer: one
 * LandEventStageCln next to the long values OwnerId and LandEventSequence, plus a
 * ContentsErrorCode.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadLandEventShareOneAnsPacket : PacketBase
    {
        public GCLoadLandEventShareOneAnsPacket() : base((ushort)ePacketType.GC_LOAD_LANDEVENTSHARE_ONE_ANS) {}
        public ContentsErrorCode ErrorCode;
        public LandEventStageCln LandEventStage;
        public long OwnerId;
        public long LandEventSequence;
        

        
    } // end of 'GCLoadLandEventShareOneAnsPacket'
}
