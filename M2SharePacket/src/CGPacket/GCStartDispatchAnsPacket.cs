/*
 * Protobuf-net answer tagged GC_StartDispatchAns that returns the error code, progress info for
 * the dispatch, and a list of reuse time updates for guild-shared NPCs. The list is null unless
 * filled.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCStartDispatchAnsPacket : PacketBase
    {
        public GCStartDispatchAnsPacket() : base((short)PacketType.GC_StartDispatchAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public DispatchProgressInfo DispatchProgressInfo;
        public List<GuildShareNpcReuseTimeUpdateData> ReuseTimeUpdateList;
    }
}
