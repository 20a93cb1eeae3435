/*
 * Reads rows of a scenario table with six columns at 0 to 5: ID, NAME, STRING, DIALOG, BG_IMG and
 * BGM. The table class prepares both ID and NAME for single-row lookups and gives a list search
 * for each column. The row class reads each cell by position on every call. Only ID is an integer;
 * the other five columns are strings.
 */
using System;
using System.Collections.Generic;

using M2;

#region <Relational> Access

/* <Relational> Table:[Quest_Scenario]

    // 라빈 시나리오	2015-09-22

	Quest_Scenario_Table(M2TableView<Quest_Scenario_Table, Quest_Scenario_Data>)

	Quest_Scenario_Data(M2TableRow<Quest_Scenario_Table, Quest_Scenario_Data>)
		.ID(M2Int)
		.NAME(String)
		.STRING(String)
		.DIALOG(String)
		.BG_IMG(String)
		.BGM(String)

*/

////////////////////////////////////////////////////////////////
public class Quest_Scenario_Table : M2TableView<Quest_Scenario_Table, Quest_Scenario_Data> {
	// [TableName]	-------------------------
	#region [public] [override] [string] @TableName
	public override string TableName {
	get {
		// Indices 0 to 5 below are positional reads against the table this name selects.
		return "Quest_Scenario";
		}
	}
	#endregion
	// [Table] Column(s)	-------------------------
	#region [public] [M2IntColumn<Quest_Scenario_Data>] @rowsByID
	public M2IntColumn<Quest_Scenario_Data> rowsByID {
		get {return GetIntColumn(0);}
	}
	#endregion
	#region [public] [M2StringColumn<Quest_Scenario_Data>] @rowsByNAME
	public M2StringColumn<Quest_Scenario_Data> rowsByNAME {
		get {return GetStringColumn(1);}
	}
	#endregion
	
	// [Table] Create	-------------------------
	#region [protected] [override] [void] @OnCreate()
	protected override void OnCreate() {
		// ID and NAME are both prepared, one for each GetDataBy method below.
		rowsByID.PrepareLookUp(true);
		rowsByNAME.PrepareLookUp(true);
	}
	#endregion
	// [Table] GetDataBy[column]	-------------------------
	#region [public] [Quest_Scenario_Data] @GetDataByID(int key)
	public Quest_Scenario_Data GetDataByID(int key) {
		// Returns one row for the ID; SelectByID returns the list form.
		return rowsByID.FindRowOrDefault(key);		
	}
	#endregion
	#region [public] [Quest_Scenario_Data] @GetDataByNAME(string key)
	public Quest_Scenario_Data GetDataByNAME(string key) {
		// Returns one row for NAME through the column 1 prepared in OnCreate, while SelectByNAME
		// returns every match.
		return rowsByNAME.FindRowOrDefault(key);		
	}
	#endregion

	// [Table] SelectBy[Column as Key]	-------------------------
	#region [public] [List<Quest_Scenario_Data>] @SelectByID(int val)
	public List<Quest_Scenario_Data> SelectByID(int val) {
		return GetIntColumn(0).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Scenario_Data>] @SelectByNAME(string val)
	public List<Quest_Scenario_Data> SelectByNAME(string val) {
		return GetStringColumn(1).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Scenario_Data>] @SelectBySTRING(string val)
	public List<Quest_Scenario_Data> SelectBySTRING(string val) {
		return GetStringColumn(2).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Scenario_Data>] @SelectByDIALOG(string val)
	public List<Quest_Scenario_Data> SelectByDIALOG(string val) {
		return GetStringColumn(3).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Scenario_Data>] @SelectByBG_IMG(string val)
	public List<Quest_Scenario_Data> SelectByBG_IMG(string val) {
		return GetStringColumn(4).FindAllRows(val);
	}
	#endregion

	#region [public] [List<Quest_Scenario_Data>] @SelectByBGM(string val)
	public List<Quest_Scenario_Data> SelectByBGM(string val) {
		return GetStringColumn(5).FindAllRows(val);
	}
	#endregion

	// [Table] User Method(s)	-------------------------

}

////////////////////////////////////////////////////////////////
public class Quest_Scenario_Data : M2TableRow<Quest_Scenario_Table, Quest_Scenario_Data> {
	#region [public] [M2Int] @ID
	public M2Int ID {
		// Read from column 0 on each call; this row class keeps no cached fields.
		get { return GetIntValue(0); }
	}
	#endregion

	#region [public] [string] @NAME
	public string NAME {
		get { return GetStringValue(1); }
	}
	#endregion

	#region [public] [string] @STRING
	public string STRING {
		get { return GetStringValue(2); }
	}
	#endregion

	#region [public] [string] @DIALOG
	public string DIALOG {
		get { return GetStringValue(3); }
	}
	#endregion

	#region [public] [string] @BG_IMG
	public string BG_IMG {
		get { return GetStringValue(4); }
	}
	#endregion

	#region [public] [string] @BGM
	public string BGM {
		// BGM at column 5 is the last column read.
		get { return GetStringValue(5); }
	}
	#endregion
}
#endregion
