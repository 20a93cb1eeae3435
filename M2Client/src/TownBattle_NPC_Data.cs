/*
 * Exposes one "TownBattle_NPC" row as typed properties, each reading a fixed column index. The
 * twenty defender name and grade slots are stored as interleaved column pairs and gathered into
 * two cached arrays.
 */
using UnityEngine;
using M2;

public class TownBattle_NPC_Data : M2TableRow<TownBattle_NPC_Table, TownBattle_NPC_Data>
{
	public TownBattle_NPC_Data() : base()
	{
	}

	public M2Int ID { get { return GetIntValue(0); } }
	public string FACTION { get { return GetStringValue(1); } }
	public string BOSS_MONSTER { get { return GetStringValue(2); } }
	public string TOWN_SET { get { return GetStringValue(3); } }
	public M2Int TOWN_LEVEL { get { return GetIntValue(4); } }
	public M2Int TIER { get { return GetIntValue(5); } }
	public string CLASS { get { return GetStringValue(6); } }
	public M2Int COMBAT_POWER { get { return GetIntValue(7); } }
	private string[] mDEFENSE_NPC_NAME;
	/// <summary>
	/// Built from the even columns 8 to 46 on first read, then cached, so later reads return the
	/// same array instance and a caller's changes to it persist for this row.
	/// </summary>
	public string[] DEFENSE_NPC_NAME { get { return this.mDEFENSE_NPC_NAME == null ? (this.mDEFENSE_NPC_NAME = GetStringArray(8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30, 32, 34, 36, 38, 40, 42, 44, 46)) : this.mDEFENSE_NPC_NAME; } }

	private M2Int[] mDEFENSE_NPC_GRADE;
	/// <summary>
	/// Odd columns 9 to 47, so grade [i] sits beside name [i]: for i = 3 the pair is columns 14 and
	/// 15.
	/// </summary>
	public M2Int[] DEFENSE_NPC_GRADE { get { return this.mDEFENSE_NPC_GRADE == null ? (this.mDEFENSE_NPC_GRADE = GetIntArray(9, 11, 13, 15, 17, 19, 21, 23, 25, 27, 29, 31, 33, 35, 37, 39, 41, 43, 45, 47)) : this.mDEFENSE_NPC_GRADE; } }

}
