/*
 * Traceable request naming a table id and a target item, plus a SelectIndex list that stays null
 * unless assigned.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUseLockSubStatItemReqPacket : TraceablePacketBase
    {
        public int UseTableId;
        public long TargetItemId;
        public List<int> SelectIndex;
        public CGUseLockSubStatItemReqPacket() : base(2099) { }
    }
}
