/*
 * Describes an item reward fully by a table id and amount. It has no database id, so GetRewardDbId
 * returns 0, and table data is read from the item table on demand.
 */
using UnityEngine;

public class RewardItemData : IRewardData
{
    private int mItemTableId;
    private int mAmount;

    public RewardItemData(int itemTableId, int amount)
    {
        mItemTableId = itemTableId;
        mAmount      = amount;
    }
    
    public PageRewardListItemType GetRewardType()
    {
        return PageRewardListItemType.ITEM;
    }

	public long GetRewardDbId()
    {
        return 0;
    }

    public int GetRewardTableId()
    {
        return mItemTableId;
    }

    public int GetRewardAmount()
    {
        return mAmount;
    }
    
    public Item_Data GetItemTableData()
    {
        return M2TableDB.Item.GetDataByID(mItemTableId);
    }
}
