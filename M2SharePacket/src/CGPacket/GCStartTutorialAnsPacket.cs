/*
 * Protobuf-net answer tagged GC_StartTutorialAns that returns the error code, the int tutorial id
 * and a list of TutorialRewardResultInfo entries. The list is null unless the sender fills it.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCStartTutorialAnsPacket : PacketBase
    {
        public GCStartTutorialAnsPacket() : base((short)PacketType.GC_StartTutorialAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int TutorialId;
        public List<TutorialRewardResultInfo> RewardList;
    }
}
