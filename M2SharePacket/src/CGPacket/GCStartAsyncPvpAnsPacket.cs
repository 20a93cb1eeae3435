/*
 * Protobuf-net answer tagged GC_StartAsyncPvpAns that returns the error code, an int stage id and
 * a list of AsyncBattlePlayerInfo entries. The list is null unless the sender fills it.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCStartAsyncPvpAnsPacket : PacketBase
    {
        public GCStartAsyncPvpAnsPacket() : base((short)PacketType.GC_StartAsyncPvpAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int StageId;
        public List<AsyncBattlePlayerInfo> AsyncBattlePlayerInfoList;
    }
}
