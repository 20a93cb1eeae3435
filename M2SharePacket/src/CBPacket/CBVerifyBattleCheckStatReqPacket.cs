/*
 * Sends a map from byte keys to StateSnapshot values under number 31. The map is null until
 * assigned.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBVerifyBattleCheckStatReqPacket : PacketBase
    {
        public Dictionary<Byte, StateSnapshot> StateSnapshotMap;
        public CBVerifyBattleCheckStatReqPacket() : base(31) {}
    }
}
