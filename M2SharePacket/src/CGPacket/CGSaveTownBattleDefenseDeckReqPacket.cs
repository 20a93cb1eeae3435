/*
 * Protobuf message carrying NpcIdList, an ordered List of long ids that starts null, built on
 * TraceablePacketBase.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSaveTownBattleDefenseDeckReqPacket : TraceablePacketBase
    {
        public List<long> NpcIdList;

        public CGSaveTownBattleDefenseDeckReqPacket() : base(3983)
        {
        }
    }
}
