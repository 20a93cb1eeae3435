/*
 * Carries a StartTime, like BCLoadingDonePacket, plus a list of RemainBattleObjectInfoData, and
 * passes 19. The list may arrive null when sent empty.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCSendReconnectDataPacket : PacketBase
    {
        public DateTime StartTime;
        public List<RemainBattleObjectInfoData> RemainBattleObjectInfoDataList;
        public BCSendReconnectDataPacket() : base(19) {}
    }
}
