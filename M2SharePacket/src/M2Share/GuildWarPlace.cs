/*
 * Holds a place id, a player count and a BattleResult for serialization. Name order gives PlaceId
 * tag 1, PlayerCount 2 and Result 3.
 */
using ProtoBuf;
using System.Collections.Concurrent;
using SytaVia;

namespace M2Share
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GuildWarPlace
    {
        public byte PlaceId;
        public int PlayerCount;
        public BattleResult Result;
    }
}
