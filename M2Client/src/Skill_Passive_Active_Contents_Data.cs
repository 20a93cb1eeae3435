using M2;

/// <summary>
/// One row of the Skill_Passive_Active_Contents table. Each getter reads a fixed column index that must match Skill_Passive_Active_Contents_Table.
/// </summary>
public class Skill_Passive_Active_Contents_Data : M2TableRow<Skill_Passive_Active_Contents_Table, Skill_Passive_Active_Contents_Data> {
	public Skill_Passive_Active_Contents_Data()
	{
	}

	string[] mCONTENT;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string CONTENTS_STRING { get { return GetStringValue( 2 ); } }
	public string ICON { get { return GetStringValue( 3 ); } }
	public string[] CONTENT { get { return mCONTENT ?? (mCONTENT = GetStringArray( 4, 5, 6, 7, 8 )); } }
}
