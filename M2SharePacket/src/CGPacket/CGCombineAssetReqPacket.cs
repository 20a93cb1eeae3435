/*
 * Protobuf message carrying an int-to-int UseItems dictionary and a CombineTableId under the
 * CGCombineAssetReq code.
 */
using SytaVia;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCombineAssetReqPacket : TraceablePacketBase
    {
        public Dictionary<int, int> UseItems;
        public int CombineTableId;
        
        public CGCombineAssetReqPacket() : base((int) GC.Code.CGCombineAssetReq)
        {
        }
    }
}
