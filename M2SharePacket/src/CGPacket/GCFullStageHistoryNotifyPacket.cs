/*
 * Holds a StageHistory list and passes 3851 to PacketBase; the list starts null and stays null
 * after decoding when none were sent.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCFullStageHistoryNotifyPacket : PacketBase
    {
        public List<StageHistory> StageHistoryList;

        public GCFullStageHistoryNotifyPacket()
            : base(3851)
        {
        }
    }
}
