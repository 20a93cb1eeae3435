/*
 * PacketBase reply mapping each QuestObjectiveType to an int; Results is null until assigned, and
 * the base gets 3358.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAchievementObjectiveCountAnsPacket : PacketBase
    {
        public Dictionary<QuestObjectiveType, int> Results;
        public GCAchievementObjectiveCountAnsPacket() : base(3358) { }
    }
}
