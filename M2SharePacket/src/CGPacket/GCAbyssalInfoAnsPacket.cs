/*
 * PacketBase reply with an error code, a short SetId, dead NPC ids, mop-up counts, levels, DailyId
 * and NextResetTime.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAbyssalInfoAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public short SetId;
        /// <summary>
        /// It has no initializer, so it is null until the sender assigns it.
        /// </summary>
        public List<long> DeadNpcIdList;
        public int MopUpCount;
        public int ResetMopUpCount;
        public int CurLevel;
        public int MaxLevel;
        public System.DateTime NextResetTime;
        public int DailyId;
        public GCAbyssalInfoAnsPacket() : base(7) { }
    }
}
