/*
 * Extends EnterStageReqBase rather than PacketBase with a tower id, a ChallengeLevel, an Int16
 * BuffIndex and an AutoPlay flag, passing 2 to that base.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGAbyssalEnterStageReqPacket : EnterStageReqBase
    {
        public Int32 AbyssalTowerId;
        public Int32 ChallengeLevel;
        public Int16 BuffIndex;
        public bool AutoPlay;
        public CGAbyssalEnterStageReqPacket() : base(2) {}
    }
}
