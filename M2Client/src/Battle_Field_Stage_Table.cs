/*
 * Gives typed access to the "Battle_Field_Stage" table. Rows are keyed by the STAGE_NAME string in
 * column 0, the only column prepared for single-row lookup, and then hold the integers TIME,
 * RESURRECTION_TIME and WIN_POINT in columns 1 to 3.
 */
using M2;
public class Battle_Field_Stage_Table : M2TableView<Battle_Field_Stage_Table,Battle_Field_Stage_Data>
{
	public Battle_Field_Stage_Table():base(){}

	public override string TableName{get{return "Battle_Field_Stage";}}
	public M2StringColumn<Battle_Field_Stage_Data> rowsBySTAGE_NAME{get{return GetStringColumn(0);}}
	
	protected override void OnCreate()
	{
		rowsBySTAGE_NAME.PrepareLookUp(true);
	}
	
	/// <summary>
	/// Returns one stage through the OrDefault lookup, so check the result when the name may be
	/// missing. SelectBySTAGE_NAME returns all matches as a list.
	/// </summary>
	public Battle_Field_Stage_Data GetDataBySTAGE_NAME(string key)
	{
		return rowsBySTAGE_NAME.FindRowOrDefault(key);
	}
	
	public System.Collections.Generic.List<Battle_Field_Stage_Data> SelectBySTAGE_NAME(string val)
	{
		return GetStringColumn(0).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Stage_Data> SelectByTIME(int val)
	{
		return GetIntColumn(1).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Stage_Data> SelectByRESURRECTION_TIME(int val)
	{
		return GetIntColumn(2).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Stage_Data> SelectByWIN_POINT(int val)
	{
		return GetIntColumn(3).FindAllRows(val);
	}
}
public class Battle_Field_Stage_Data : M2TableRow<Battle_Field_Stage_Table,Battle_Field_Stage_Data>
{
	public Battle_Field_Stage_Data():base(){}
	
	public string STAGE_NAME {get {return GetStringValue(0);}}
	public M2Int TIME {get {return GetIntValue(1);}}
	public M2Int RESURRECTION_TIME {get {return GetIntValue(2);}}
	public M2Int WIN_POINT {get {return GetIntValue(3);}}
}
