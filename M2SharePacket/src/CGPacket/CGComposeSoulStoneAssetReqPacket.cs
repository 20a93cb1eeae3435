/*
 * Protobuf message carrying a compose type and a list of item table id and count pairs under
 * CGComposeSoulStoneAssetReq.
 */
using SytaVia;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGComposeSoulStoneAssetReqPacket : TraceablePacketBase
    {
        public SoulstoneComposeType ComposeType;
        /// <summary>
        /// Each count is a byte, so it cannot exceed 255; being a list rather than a dictionary, it
        /// can repeat a table id.
        /// </summary>
        public List<KeyValuePair<int, byte>> ItemTableIdAndCountList;
        
        public CGComposeSoulStoneAssetReqPacket() : base((int) GC.Code.CGComposeSoulStoneAssetReq)
        {
        }
    }
}
