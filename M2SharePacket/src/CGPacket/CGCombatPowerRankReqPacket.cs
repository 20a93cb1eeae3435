/*
 * Protobuf message selecting a rank Type and Kind, plus an int Page, under the
 * CGCombatPowerRankReq code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCombatPowerRankReqPacket : TraceablePacketBase
    {
        public CombatPowerRankType Type;
        public CombatPowerRankKind Kind;
        public int Page;
        public CGCombatPowerRankReqPacket() : base((int) GC.Code.CGCombatPowerRankReq)
        {
        }
    }
}
