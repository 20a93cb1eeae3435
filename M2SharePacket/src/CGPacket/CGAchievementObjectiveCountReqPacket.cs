/*
 * Protobuf message carrying a set of QuestObjectiveType values under the
 * CGAchievementObjectiveCountReq code.
 */
using SytaVia;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGAchievementObjectiveCountReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// Because this is a HashSet, a type sent more than once is kept only once when the message
        /// is read.
        /// </summary>
        public HashSet<QuestObjectiveType> Types;
        public CGAchievementObjectiveCountReqPacket() : base((int) GC.Code.CGAchievementObjectiveCountReq)
        {
        }
    }
}
