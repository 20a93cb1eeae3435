/*
 * Pairs an NPC's class data with its equipped items in one protobuf message.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]    
    public class NpcCacheData
    {
        //NPC클래스데이터
        public NpcClassData NpcClassData;

        public EquipItem[] EquipItemData;      //NPC 장비 아이템 정보
    }    
}
