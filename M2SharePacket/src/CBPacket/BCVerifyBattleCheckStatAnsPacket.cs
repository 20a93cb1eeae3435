/*
 * Maps byte keys to StateSnapshot values, like CBVerifyBattleCheckStatReqPacket, but passes 32
 * instead of 31. Protobuf-net writes each entry as a key/value pair.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCVerifyBattleCheckStatAnsPacket : PacketBase
    {
        public Dictionary<Byte, StateSnapshot> StateSnapshotMap;
        public BCVerifyBattleCheckStatAnsPacket() : base(32) {}
    }
}
