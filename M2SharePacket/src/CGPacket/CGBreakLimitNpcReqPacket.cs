/*
 * Protobuf message naming one NpcId plus two HashSets of ids, one for inventory and one for
 * storage, under CGBreakLimitNpcReq.
 */
using SytaVia;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGBreakLimitNpcReqPacket : TraceablePacketBase
    {
        public long NpcId;
        /// <summary>
        /// An id repeated within one set is kept only once when the message is read.
        /// </summary>
        public HashSet<long> FeedNpcIdListInInven;
        public HashSet<long> FeedNpcIdListInStorage;
        public CGBreakLimitNpcReqPacket() : base((int) GC.Code.CGBreakLimitNpcReq)
        {
        }
    }
}
