/*
 * Copies one server gathering result into client fields, casting the table id and resource value
 * to M2Int and keeping the category as it is.
 */
using M2;
namespace M2Client
{
    // 채집 아이템에 대한 결과 정보를 포함하는 클래스
    public class GatheringItem
    {
        public M2Int GatheringItemTableId;
        public SytaVia.ItemCategory GatheringItemCategory;
        public M2Int ResourceValue;

        public GatheringItem(SytaVia.GatheringItem item)
        {
            GatheringItemTableId = (M2Int)item.GatheringItemTableId;
            GatheringItemCategory = item.ItemCategory;
            ResourceValue = (M2Int)item.ResourceValue;
        }
    }
}
