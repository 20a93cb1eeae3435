/*
 * Protobuf message carrying a RepresentClassId and a list of sub-class ids under the
 * CGChangeRepresentClassReq code.
 */
using SytaVia;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGChangeRepresentClassReqPacket : TraceablePacketBase
    {
        public int RepresentClassId;
        /// <summary>
        /// Starts as an empty list, so a packet sent without sub-classes reads back as an empty
        /// list rather than null.
        /// </summary>
        public List<int> RepresentSubClassIdList = new List<int>();        
        public CGChangeRepresentClassReqPacket() : base((int) GC.Code.CGChangeRepresentClassReq)
        {
        }
    }
}
