/*
 * Traceable request sending a map from StageObjectKey to StateSnapshot, left null until assigned;
 * the base gets 4354.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGVerifyBattleCheckStatReqPacket : TraceablePacketBase
    {
        public Dictionary<StageObjectKey, StateSnapshot> StateSnapshotMap;
        public CGVerifyBattleCheckStatReqPacket() : base(4354) { }
    }
}
