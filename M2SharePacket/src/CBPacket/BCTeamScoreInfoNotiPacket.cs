/*
 * Carries two Int32 team scores under number 46. By name order, TeamAScore gets tag 1 and
 * TeamBScore tag 2.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCTeamScoreInfoNotiPacket : PacketBase
    {
        public Int32 TeamAScore;
        public Int32 TeamBScore;
        public BCTeamScoreInfoNotiPacket() : base(46) {}
    }
}
