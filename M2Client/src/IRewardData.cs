using M2Client;

/// <summary>
/// 보상 아이템이라면 상속받기
/// </summary>
public interface IRewardData
{
    /// <summary>
    /// Items may come from the database id, the table id or both, and GetItemTableData gives the
    /// item's table row.
    /// </summary>
    PageRewardListItemType GetRewardType();
    long GetRewardDbId();
    int GetRewardTableId();
    int GetRewardAmount();
    Item_Data GetItemTableData();
}
