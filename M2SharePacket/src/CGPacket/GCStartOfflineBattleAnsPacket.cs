/*
 * Protobuf-net answer tagged GC_StartOfflineBattleAns that returns the error code, the DateTime at
 * which the battle ends, and an int message id.
 */
using System;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCStartOfflineBattleAnsPacket : PacketBase
    {
        public GCStartOfflineBattleAnsPacket() : base((short)PacketType.GC_StartOfflineBattleAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public DateTime EndBattleTime;
        public int MessageId;
    }
}
