/*
 * Reads one "Trade_Rate" row: integer ID, FOOD and RESOURCES at columns 0 to 2, and string
 * counterparts at columns 3 and 4.
 */
using UnityEngine;
using M2;

public class Trade_Rate_Data : M2TableRow<Trade_Rate_Table, Trade_Rate_Data>
{
	public Trade_Rate_Data() : base()
	{
	}

	public M2Int ID { get { return GetIntValue(0); } }
	public M2Int FOOD { get { return GetIntValue(1); } }
	public M2Int RESOURCES { get { return GetIntValue(2); } }
	public string FOOD_STRING { get { return GetStringValue(3); } }
	public string RESOURCES_STRING { get { return GetStringValue(4); } }
}
