/*
 * Error code and an EquipItem list, passing 2056 to PacketBase.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCInvenItemDetailInfoAnsPacket : PacketBase
    {
        /// <summary>
        /// Named in lower case, unlike the ErrorCode field of the other messages, so code that uses
        /// the field name must write errorCode here.
        /// </summary>
        public ContentsErrorCode errorCode;
        public List<EquipItem> ItemList;

        public GCInvenItemDetailInfoAnsPacket()
            : base(2056)
        {
        }
    }
}
