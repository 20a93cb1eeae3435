using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class PcCacheData
    {
        // 플레이어 클래스데이터
        public PcClassData PcClassData;

        /// <summary>
        /// Empty arrays are omitted on the wire, so this may arrive null.
        /// </summary>
        public EquipItem[] EquipItemData;       // 플레이어 장비 아이템 정보
    }
}
