/*
 * Protobuf message carrying a Name, Gender, Faction, BaseCustomizeData and four int ids
 * (InitClassId, Personality, ProfileId, FrameId) under CGCreatePcReq.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCreatePcReqPacket : TraceablePacketBase
    {
        public string Name;
        public Gender Gender;
        public Faction Faction;
        public BaseCustomizeData CustomizeData;
        public int InitClassId;
        public int Personality;
        public int ProfileId;
        public int FrameId;

        public CGCreatePcReqPacket() : base((int) GC.Code.CGCreatePcReq)
        {
        }
    }
}
