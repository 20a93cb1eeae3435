/*
 * Wraps one "Town_Set" row, reading each property from a fixed column. Columns 12 and 13 are
 * combined into the COLOR_ array, and HONOR_TITLE_ITEM follows at column 14.
 */
using UnityEngine;
using M2;

public class Town_Set_Data : M2TableRow<Town_Set_Table, Town_Set_Data>
{
	public Town_Set_Data() : base()
	{
	}

	public M2Int ID { get { return GetIntValue(0); } }
	public string NAME { get { return GetStringValue(1); } }
	public string SPAWN { get { return GetStringValue(2); } }
	public string BGM { get { return GetStringValue(3); } }
	public M2Int BUILD_SPOT { get { return GetIntValue(4); } }
	public M2Int INDEX { get { return GetIntValue(5); } }
	public string STRING { get { return GetStringValue(6); } }
	public string STRING_DESC { get { return GetStringValue(7); } }
	public string ICON { get { return GetStringValue(8); } }
	public string FACTION { get { return GetStringValue(9); } }
	public string HIDE { get { return GetStringValue(10); } }
	public M2Int BUILD_SUB_SPOT { get { return GetIntValue(11); } }
	private string[] mCOLOR_;
	/// <summary>
	/// Built once on first read from columns 12 and 13, then cached, so COLOR_[0] is column 12. If
	/// GetStringArray returns null, the next read requests the array again.
	/// </summary>
	public string[] COLOR_ { get { return this.mCOLOR_ == null ? (this.mCOLOR_ = GetStringArray(12, 13)) : this.mCOLOR_; } }

	public string HONOR_TITLE_ITEM { get { return GetStringValue(14); } }
}
