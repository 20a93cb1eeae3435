/*
 * One member's entry in a party room: brief player info, pc and npc class lists, ready flag, PvP
 * and glory points, tier, guild, win rate, play count and search direction. The constructor
 * creates the info object and empty lists so that Clone can fill a fresh instance without null
 * checks.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PartyRoomData : ICloneable
    {
        public TinyPartyPcDataInfo TinyPartyPcDataInfo;
        public List<TinyPartyPcClassInfo> TinyPartyPcClassInfoList;
        public List<TinyPartyNpcClassInfo> TinyPartyNpcClassInfoList;
        public bool Ready;
        public Int32 PvpPoint;                  // Pvp Point
        public int GloryPoint;      // 현재의 명예 포인트
        public byte Tier;           // 명예 포인트에 따른 Tier
        public long GuildId;                // 길드 ID
        public Int32 WinRate;                   // 승률
        public Int32 PlayCount;                 // 플레이 횟수

        public PvpSearchDirection Direction;

        /// <summary>
        /// Starts every entry as not ready, with non-null info and lists that Clone relies on.
        /// </summary>
        public PartyRoomData()
        {
            this.TinyPartyPcDataInfo = new TinyPartyPcDataInfo();
            this.TinyPartyPcClassInfoList = new List<TinyPartyPcClassInfo>();
            this.TinyPartyNpcClassInfoList = new List<TinyPartyNpcClassInfo>();
            this.Ready = false;
        }

        public object Clone()
        {
            PartyRoomData partyRoomData = new PartyRoomData();
            // Only Id, Name and GuildName are carried into the new TinyPartyPcDataInfo, through
            // SetData.
            partyRoomData.TinyPartyPcDataInfo.SetData(this.TinyPartyPcDataInfo.Id, this.TinyPartyPcDataInfo.Name, this.TinyPartyPcDataInfo.GuildName);

            // AddRange copies the entries into the clone's own list, so adding or removing entries
            // on one side does not affect the other; the Count check only skips an empty copy.
            if (this.TinyPartyPcClassInfoList.Count > 0)
                partyRoomData.TinyPartyPcClassInfoList.AddRange(this.TinyPartyPcClassInfoList);

            if (this.TinyPartyNpcClassInfoList.Count > 0)
                partyRoomData.TinyPartyNpcClassInfoList.AddRange(this.TinyPartyNpcClassInfoList);

            // Each remaining field is copied by hand; a field added to this class must also be
            // copied here, or clones keep its default value.
            partyRoomData.Ready = this.Ready;
            partyRoomData.PvpPoint = this.PvpPoint;            
            partyRoomData.Tier = this.Tier;
            partyRoomData.GloryPoint = this.GloryPoint;            
            partyRoomData.GuildId = this.GuildId;
            partyRoomData.WinRate = this.WinRate;
            partyRoomData.PlayCount = this.PlayCount;
            partyRoomData.Direction = this.Direction;

            return partyRoomData;
        }
    }
}
