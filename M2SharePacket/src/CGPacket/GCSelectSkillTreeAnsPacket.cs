/*
 * Protobuf-net answer tagged GC_SelectSkillTreeAns that echoes the int class id and the chosen
 * SkillTreeType alongside the error code of the selection.
 */
using System;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSelectSkillTreeAnsPacket : PacketBase
    {
        public GCSelectSkillTreeAnsPacket() : base((short)PacketType.GC_SelectSkillTreeAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int ClassId;
        public SkillTreeType Type;
    }
}
