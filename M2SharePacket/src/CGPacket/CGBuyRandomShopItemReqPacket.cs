/*
 * Protobuf message carrying one int ItemId under the CGBuyRandomShopItemReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]    
    public class CGBuyRandomShopItemReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// buy item id 
        /// </summary>
        public int ItemId;

        public CGBuyRandomShopItemReqPacket() : base((int)GC.Code.CGBuyRandomShopItemReq)
        {
        }
    }
}
