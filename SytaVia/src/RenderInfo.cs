/*
 * Data needed to draw a player: id, position, name, gender, customization, class, equipment as
 * byte-keyed pairs, honor title and VIP level.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RenderInfo
    {
        public long PcId;
        public SharedVector3 Position;
        public string Name;
        public Gender Gender;
        public BaseCustomizeData CustomizeData;        
        public int ClassId;
        public List<KeyValuePair<byte, SimpleBattleObjItemInfo>> EquipList;
        public int SelectedHonorTitle;             // 명예의 전당 호칭
        public short VipLevel;                     // VIPLevel
    }
}
