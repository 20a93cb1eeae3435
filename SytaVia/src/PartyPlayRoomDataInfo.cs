/*
 * Holds a party play room's match type, master id, room ids, stage and one PartyRoomData per
 * member slot. Clone copies the scalar fields and clones each non-null slot. The lookup by pc id
 * returns a clone of the matching slot, never the stored entry itself.
 */
using System;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PartyPlayRoomDataInfo : ICloneable
    {
        public RealtimeMatchType RealtimeMatchType;         // PvpPartyType
        public long MasterId;
        public long MatchingRoomId;
        public int TempKey;
        public int StageId;
        public PartyRoomData[] PartyRoomData;

        public object Clone()
        {
            PartyPlayRoomDataInfo playRoomDataInfo = new PartyPlayRoomDataInfo();

            playRoomDataInfo.MasterId = MasterId;
            playRoomDataInfo.TempKey = TempKey;
            playRoomDataInfo.StageId = StageId;
            playRoomDataInfo.RealtimeMatchType = RealtimeMatchType;
            playRoomDataInfo.MatchingRoomId = MatchingRoomId;

            // The copy keeps the same length and slot positions, and null slots stay null;
            // PartyRoomData itself must be non-null here, since its Length is read directly.
            playRoomDataInfo.PartyRoomData = new PartyRoomData[PartyRoomData.Length];
            for (int i = 0; i < PartyRoomData.Length; i++)
            {
                if (PartyRoomData[i] != null)
                    playRoomDataInfo.PartyRoomData[i] = (PartyRoomData)PartyRoomData[i].Clone();
            }
            return playRoomDataInfo;
        }
        public PartyRoomData GetPartyRoomDataCloneByPcId(long pcId)
        {
            // Returns null both for a null or empty array and, below, when no slot's pc id
            // matches.
            if (this.PartyRoomData == null || this.PartyRoomData.Length == 0)
                return null;

            var dataLength = this.PartyRoomData.Length;
            for (var i = 0; i < dataLength; i++)
            {
                // Null slots are skipped and the first match wins; a clone is returned, so
                // changing the result's fields leaves the room's stored entry as it was.
                if ( this.PartyRoomData[i] != null && this.PartyRoomData[i].TinyPartyPcDataInfo.Id == pcId)
                {
                    return (PartyRoomData)this.PartyRoomData[i].Clone();
                }
            }

            return null;
        }

    }
}
