/*
 * Declares no fields of its own; it just passes the CGFactionQuestGetBoardReq code to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGFactionQuestGetBoardReqPacket : TraceablePacketBase
    {
        public CGFactionQuestGetBoardReqPacket() : base((int) GC.Code.CGFactionQuestGetBoardReq)
        {
        }
    }
}
