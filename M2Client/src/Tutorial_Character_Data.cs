/*
 * Exposes one Tutorial_Character row as typed properties, each reading a fixed column index
 * through the base row's GetIntValue or GetStringValue. Columns 0 to 22 and 28 map to single
 * values, while columns 23–24 and 25–27 are gathered into the SUB_ and NPC arrays.
 */
using M2;
public class Tutorial_Character_Data : M2TableRow<Tutorial_Character_Table, Tutorial_Character_Data>
{
	public Tutorial_Character_Data() {}
	public M2Int ID { get { return GetIntValue(0); } }
	public string NAME { get { return GetStringValue(1); } }
	public string PC_CLASS { get { return GetStringValue(2); } }
	public string NPC_CLASS { get { return GetStringValue(3); } }
	public M2Int GRADE { get { return GetIntValue(4); } }
	public M2Int LEVEL { get { return GetIntValue(5); } }
	public string CHARACTER { get { return GetStringValue(6); } }
	public M2Int MAX_HP { get { return GetIntValue(7); } }
	public M2Int ATK { get { return GetIntValue(8); } }
	public M2Int DEF_PENETRATION { get { return GetIntValue(9); } }
	public M2Int DEF { get { return GetIntValue(10); } }
	public M2Int CRI { get { return GetIntValue(11); } }
	public M2Int CRI_RESISTANCE { get { return GetIntValue(12); } }
	public M2Int CRI_DMG_RATE { get { return GetIntValue(13); } }
	public M2Int EVA { get { return GetIntValue(14); } }
	public M2Int PARRY { get { return GetIntValue(15); } }
	public M2Int BLK { get { return GetIntValue(16); } }
	public M2Int ACC { get { return GetIntValue(17); } }
	public M2Int SKILL_ACC { get { return GetIntValue(18); } }
	public M2Int RESISTANCE { get { return GetIntValue(19); } }
	public M2Int ATK_SPEED { get { return GetIntValue(20); } }
	public M2Int ADJUST_ATK_SPEED { get { return GetIntValue(21); } }
	public M2Int MV_SPEED { get { return GetIntValue(22); } }
	/// <summary>
	/// Column 28 comes after the grouped columns 23 to 27, so the single-value indexes are not
	/// contiguous.
	/// </summary>
	public M2Int SKILL_LEVEL { get { return GetIntValue(28); } }

	private string[] mSUB_;
	private string[] mNPC;
	/// <summary>
	/// Built on the first read and stored in mSUB_, so each later read returns that same array:
	/// SUB_[0] is column 23 and SUB_[1] is column 24.
	/// </summary>
	public string[] SUB_ { get { return mSUB_ ?? (mSUB_ = GetStringArray(new int[] { 23, 24 })); } }
	public string[] NPC { get { return mNPC ?? (mNPC = GetStringArray(new int[] { 25, 26, 27 })); } }
}
