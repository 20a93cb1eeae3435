/*
 * Has the same fields as CGBreakLimitNpcReqPacket, an NpcId and two HashSets of ids, but is sent
 * under CGDevelopNpcReq.
 */
using SytaVia;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDevelopNpcReqPacket : TraceablePacketBase
    {
        public long NpcId;
        public HashSet<long> FeedNpcIdListInInven;
        public HashSet<long> FeedNpcIdListInStorage;
        public CGDevelopNpcReqPacket() : base((int) GC.Code.CGDevelopNpcReq)
        {
        }
    }
}
