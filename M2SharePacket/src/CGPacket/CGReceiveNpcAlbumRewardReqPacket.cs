/*
 * Protobuf message carrying NpcAlbumIdList, a List of ints that keeps order and allows duplicates;
 * the list starts null.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGReceiveNpcAlbumRewardReqPacket : TraceablePacketBase
    {
        public List<int> NpcAlbumIdList;

        public CGReceiveNpcAlbumRewardReqPacket() : base(2877)
        {
        }
    }
}
