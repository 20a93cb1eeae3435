/*
 * An ItemCategory comparer that hashes by the enum's integer value, plus ValueInfo, which pairs an
 * item category with a long amount and an event flag. ValueInfo can be built from a category
 * directly or from an item name resolved through the Item table.
 */
using SytaVia;
using System.Collections.Generic;

public struct UIValueTypeComparer : IEqualityComparer<ItemCategory>
{
    #region IEqualityComparer implementation

    public bool Equals(ItemCategory x, ItemCategory y)
    {
        return x == y;
    }

    public int GetHashCode(ItemCategory obj)
    {
        return (int)obj;
    }
    #endregion
}
public struct ValueInfo
{
    public ItemCategory ItemCategory;
    public long Value;
    public bool HasEvent;

    public ValueInfo(ItemCategory type, long value, bool hasEvent = false)
    {
        ItemCategory = type;
        Value = value;
        HasEvent = hasEvent;
    }

    // 아이템 이름이 변경된 경우를 대비하여 Client에서 생성자 호출. Server와는 ItemCategory로 통신.
    public ValueInfo(string itemName, long value, bool hasEvent = false)
    {
        // The name is resolved to its Item row, and the row's CATEGORY string is parsed into
        // ItemCategory with ToEnumFast.
        Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemName);
		ItemCategory = M2EnumHelper.ToEnumFast<ItemCategory>(itemData.CATEGORY, SytaVia.ItemCategory.ITEM_HEAD_NORMAL);
        Value = value;
        HasEvent = hasEvent;
    }
}
