/*
 * Client request to claim a faction quest's accumulated reward, serialized by protobuf-net with
 * fields picked up implicitly.
 */
using SytaVia;
using ProtoBuf;
using System;
using CGCode = M2Share.Packet.CGPacket.GC.Code;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// With implicit fields, renaming or adding a field can change the wire numbers protobuf-net
    /// assigns.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGFactionQuestGetRewardReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// Accumulated reward tier to claim.
        /// </summary>
        public int AccumulateId;
        public CGFactionQuestGetRewardReqPacket() : base((int)CGCode.CGFactionQuestGetRewardReq)
        {
        }
    }
}
