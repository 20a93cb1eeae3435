/*
 * Carries an owner id, an owner type and two lists of long-to-byte pairs, one for unequipping and
 * one for equipping, under CGEquipItemListReq.
 */
using SytaVia;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEquipItemListReqPacket : TraceablePacketBase
    {
        public long EquipOwner;
        /// <summary>
        /// These are lists rather than dictionaries, so they keep the order they were sent in and
        /// may repeat a key.
        /// </summary>
        public List<KeyValuePair<long, byte>> UnEquipList;
        public List<KeyValuePair<long, byte>> EquipList;
        public EquipOwnerType Type;

        public CGEquipItemListReqPacket() : base((int) GC.Code.CGEquipItemListReq)
        {
        }
    }
}
