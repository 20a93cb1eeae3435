/*
 * Wraps one "Town_Level" row as read-only properties over columns 0 to 10. All are int values
 * except the strings at columns 2 and 6.
 */
using UnityEngine;
using M2;

public class Town_Level_Data : M2TableRow<Town_Level_Table, Town_Level_Data>
{
	public Town_Level_Data() : base()
	{
	}

	public M2Int LEVEL { get { return GetIntValue(0); } }
	public M2Int REQUIRE_EXP { get { return GetIntValue(1); } }
	public string STRING { get { return GetStringValue(2); } }
	public M2Int MAX_AP { get { return GetIntValue(3); } }
	public M2Int MAX_PP { get { return GetIntValue(4); } }
	public M2Int MAX_INVENTORY { get { return GetIntValue(5); } }
	public string EFFECT { get { return GetStringValue(6); } }
	public M2Int EFFECT_VALUE { get { return GetIntValue(7); } }
	public M2Int TOWN_DEFENSE_FOLLOWER { get { return GetIntValue(8); } }
	public M2Int MAX_DISPATCH_COUNT { get { return GetIntValue(9); } }
	public M2Int AP_RECOVERY { get { return GetIntValue(10); } }
}
