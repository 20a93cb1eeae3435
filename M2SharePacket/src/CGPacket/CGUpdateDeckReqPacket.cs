/*
 * Traceable request with three fixed long ids plus an NpcIdList that stays null until the sender
 * assigns one.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUpdateDeckReqPacket : TraceablePacketBase
    {
        public long PcDbId0;
        public long PcDbId1;
        public long PcDbId2;
        public List<long> NpcIdList;
        public CGUpdateDeckReqPacket() : base(3084) { }
    }
}
