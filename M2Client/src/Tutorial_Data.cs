/*
 * Reads one "Tutorial" row. Three condition and condition-value pairs sit in interleaved columns 3
 * to 8 and are gathered into two cached arrays. The start, end, next and skip settings follow as
 * strings at columns 9 to 15.
 */
using UnityEngine;
using M2;

public class Tutorial_Data : M2TableRow<Tutorial_Table, Tutorial_Data>
{
	public Tutorial_Data() : base()
	{
	}

	public M2Int ID { get { return GetIntValue(0); } }
	public string NAME { get { return GetStringValue(1); } }
	public string STRING { get { return GetStringValue(2); } }
	private string[] mCONDITION;
	/// <summary>
	/// Built on first read from columns 3, 5 and 7, then cached, so the same array instance is
	/// returned afterwards.
	/// </summary>
	public string[] CONDITION { get { return this.mCONDITION == null ? (this.mCONDITION = GetStringArray(3, 5, 7)) : this.mCONDITION; } }

	private string[] mCONDITION_VALUE;
	/// <summary>
	/// Columns 4, 6 and 8, so CONDITION_VALUE[k] sits beside CONDITION[k]. For k = 1, the pair is
	/// columns 5 and 6.
	/// </summary>
	public string[] CONDITION_VALUE { get { return this.mCONDITION_VALUE == null ? (this.mCONDITION_VALUE = GetStringArray(4, 6, 8)) : this.mCONDITION_VALUE; } }

	public string START_TRIGGER { get { return GetStringValue(9); } }
	public string END_TRIGGER { get { return GetStringValue(10); } }
	public string RUN_NEXT_TUTORIAL { get { return GetStringValue(11); } }
	public string FORCE_END { get { return GetStringValue(12); } }
	public string REPEAT { get { return GetStringValue(13); } }
	public string NOTICE_SKIP { get { return GetStringValue(14); } }
	public string ENABLE_SKIP { get { return GetStringValue(15); } }
}
