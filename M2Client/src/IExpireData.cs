/// <summary>
/// Contract exposing an expire-list item type, a database id and a table id.
/// </summary>
public interface IExpireData
{
    PageExpireListItemType GetExpireType();
    long GetExpireDbId();
    int GetExpireTableId();
}
