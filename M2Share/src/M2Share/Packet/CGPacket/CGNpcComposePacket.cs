/*
 * Declares protobuf-net contracts for the NPC compose request and its error-code answer. It also
 * declares the compose info query, whose empty request is answered with an event id, an NPC id
 * list and open and close dates.
 */
namespace M2Share.Packet.CGPacket
{
    using SytaVia;
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [ProtoContract]
    public class CGNpcComposeReqPacket : IProtoPacket
    {
        [ProtoIgnore]
        public PacketType PacketType => PacketType.CGNpcComposeReq;

        [ProtoMember(1)]
        public int NpcComposeEventId { get; set; }

        /// <summary>
        /// Because this is a HashSet, a duplicate id is dropped when it is added, so the same id
        /// sent twice counts only once.
        /// </summary>
        [ProtoMember(2)]
        public HashSet<long> NpcFeedIdList { get; set; }
    }

    [ProtoContract]
    public class GCNpcComposeAnsPacket : IProtoPacket
    {
        [ProtoIgnore]
        public PacketType PacketType => PacketType.GCNpcComposeAns;

        [ProtoMember(1)]
        public ContentsErrorCode ErrorCode { get; set; }
    }

    [ProtoContract]
    public class CGNpcComposeInfoReqPacket : IProtoPacket
    {
        [ProtoIgnore]
        public PacketType PacketType => PacketType.CGNpcComposeInfoReq;
    }

    [ProtoContract]
    public class GCNpcComposeInfoAnsPacket : IProtoPacket
    {
        [ProtoIgnore]
        public PacketType PacketType => PacketType.GCNpcComposeInfoAns;

        /// <summary>
        /// Tag numbers, not declaration order, fix the wire layout. CloseDate is tag 1 and OpenDate
        /// is tag 4, so renumbering either one breaks existing peers.
        /// </summary>
        [ProtoMember(1)]
        public DateTime CloseDate { get; set; }

        [ProtoMember(2)]
        public int NpcComposeEventId { get; set; }

        [ProtoMember(3)]
        public List<int> NpcList { get; set; }

        [ProtoMember(4)]
        public DateTime OpenDate { get; set; }
    }
}
