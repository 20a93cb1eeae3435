using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEquipItemReqPacket : TraceablePacketBase
    {        
        /// <summary>
        /// 장착 주체(PcId/NpcId)
        /// </summary>
        public long EquipOwner;
        /// <summary>
        /// 주체의 장착 슬롯
        /// </summary>
        public byte EquipSlot;
        /// <summary>
        /// 장착/변경할 아이템.
        /// 0 이면 장착 해제.
        /// </summary>
        public long ItemId;
        /// <summary>
        /// Type tells the server how to resolve EquipOwner; a mismatch points at the wrong owner.
        /// </summary>
        public EquipOwnerType Type;

        public CGEquipItemReqPacket() : base((int) GC.Code.CGEquipItemReq)
        {
        }
    }
}
