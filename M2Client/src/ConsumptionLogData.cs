/*
 * One consumption log entry, a value type holding the item name, the item number and the asset
 * update reason.
 */
using SytaVia;

public struct ConsumptionLogData
{
    public string ItemName;
    public int ItemNumber;
    public AssetUpdateReason ConsumeReason;
}
