/*
 * Typed read-only view of one Stage_Difficulty row: each property passes a fixed column position,
 * 0 to 6, to the base row's int or string getter, matching the positions Stage_Difficulty_Table
 * queries.
 */
using M2;
public class Stage_Difficulty_Data : M2TableRow<Stage_Difficulty_Table, Stage_Difficulty_Data>
{
	public Stage_Difficulty_Data()
	{
		
	}


	public M2Int ID
	{
		get{ return GetIntValue(0); }
	}


	public string NAME
	{
		get{ return GetStringValue(1); }
	}


	public string STRING
	{
		get{ return GetStringValue(2); }
	}


	public string DIFFICULTY_COLOR
	{
		get{ return GetStringValue(3); }
	}


	public string SYKISLE_COLOR
	{
		get{ return GetStringValue(4); }
	}


	public string MISSION_SUB_TYPE_STRING
	{
		get{ return GetStringValue(5); }
	}


	public string STR_CHAPTER
	{
		get{ return GetStringValue(6); }
	}


}
