/*
 * Returns the enemy break-in history list together with the error code.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 3987.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBreakInEnemyHistoryAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// Its name sorts before ErrorCode, so this list takes the first tag and stays null after
        /// reading when no entries were sent.
        /// </summary>
        public List<BreakInEnemyHistory> BreakInEnemyHistoryList;
        public GCBreakInEnemyHistoryAnsPacket() : base(3987) { }
    }
}
