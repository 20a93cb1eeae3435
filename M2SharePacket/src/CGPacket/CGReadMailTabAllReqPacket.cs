/*
 * Protobuf message pairing a MailTabCategory value with a HashSet of long ids, so duplicate ids
 * collapse into one entry.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGReadMailTabAllReqPacket : TraceablePacketBase
    {
        public MailTabCategory MailCategory;
        public HashSet<long> MailIdSet;

        public CGReadMailTabAllReqPacket() : base(2441)
        {
        }
    }
}
