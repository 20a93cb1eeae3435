/*
 * Protobuf message carrying an int SequenceId and a List of QuestType-int pairs; unlike a
 * dictionary, the list allows repeated keys.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGReceiveManyRewardReqPacket : TraceablePacketBase
    {
        public List<KeyValuePair<QuestType, int>> QuestInfoList;
        public int SequenceId;

        public CGReceiveManyRewardReqPacket() : base(3367)
        {
        }
    }
}
