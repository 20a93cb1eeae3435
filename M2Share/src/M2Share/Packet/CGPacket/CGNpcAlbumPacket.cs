/*
 * Defines protobuf-net message contracts for the NPC album exchange. Client requests carry
 * progress entries or album ids, and server answers carry an error code plus album data or a list
 * of ids. Each class reports a fixed PacketType that is kept out of the serialized body, so only
 * the ProtoMember-tagged properties are written.
 */
namespace M2Share.Packet.CGPacket
{
    using SytaVia;
    using ProtoBuf;
    using System.Collections.Generic;

    [ProtoContract]
    public class CGNpcAlbumProgressReqPacket : IProtoPacket
    {
        /// <summary>
        /// Computed from the class itself and excluded from serialization by ProtoIgnore, so it
        /// never takes up a tag.
        /// </summary>
        [ProtoIgnore]
        public PacketType PacketType => PacketType.CGNpcAlbumProgressReq;

        /// <summary>
        /// Each pair is written as a key/value entry under tag 1. protobuf-net writes nothing for
        /// an empty list, so a receiver can get null instead of an empty list.
        /// </summary>
        [ProtoMember(1)]
        public List<KeyValuePair<int, long>> NpcAlbumInfoList { get; set; }
    }

    [ProtoContract]
    public class GCNpcAlbumProgressAnsPacket : IProtoPacket
    {
        [ProtoIgnore]
        public PacketType PacketType => PacketType.GCNpcAlbumProgressAns;

        [ProtoMember(1)]
        public ContentsErrorCode ErrorCode { get; set; }

        [ProtoMember(2)]
        public List<NpcAlbumData> NpcAlbumDataList { get; set; }
    }

    [ProtoContract]
    public class GCNpcAlbumDataListAnsPacket : IProtoPacket
    {
        [ProtoIgnore]
        public PacketType PacketType => PacketType.GCNpcAlbumDataListAns;

        [ProtoMember(1)]
        public List<NpcAlbumData> NpcAlbumDataList { get; set; }
    }

    [ProtoContract]
    public class CGReceiveNpcAlbumRewardReqPacket : IProtoPacket
    {
        [ProtoIgnore]
        public PacketType PacketType => PacketType.CGReceiveNpcAlbumRewardReq;

        [ProtoMember(1)]
        public List<int> NpcAlbumIdList { get; set; }
    }

    [ProtoContract]
    public class GCReceiveNpcAlbumRewardAnsPacket : IProtoPacket
    {
        [ProtoIgnore]
        public PacketType PacketType => PacketType.GCReceiveNpcAlbumRewardAns;

        [ProtoMember(1)]
        public ContentsErrorCode ErrorCode { get; set; }

        [ProtoMember(2)]
        public List<int> NpcAlbumIdList { get; set; }
    }
}
