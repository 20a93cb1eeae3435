/*
 * Gives typed access to the "Battle_Field_Spot" table, keyed by SPOT_INDEX in column 0. That is
 * the only column prepared for single-row lookup when the table is created. The 22 columns hold
 * reward and buff strings, seven weekday open columns in Sunday-to-Saturday order, an icon, a
 * default-spot value and five open/close integer pairs. Battle_Field_Spot_Table can filter rows by
 * any column, and each Battle_Field_Spot_Data row reads its cells by the same indices.
 */
using M2;
public class Battle_Field_Spot_Table : M2TableView<Battle_Field_Spot_Table,Battle_Field_Spot_Data>
{
	public Battle_Field_Spot_Table():base(){}

	public override string TableName{get{return "Battle_Field_Spot";}}
	/// <summary>
	/// Fetched through GetIntColumn on each read. GetDataBySPOT_INDEX relies on the preparation
	/// that OnCreate applies to this column.
	/// </summary>
	public M2IntColumn<Battle_Field_Spot_Data> rowsBySPOT_INDEX{get{return GetIntColumn(0);}}
	
	protected override void OnCreate()
	{
		rowsBySPOT_INDEX.PrepareLookUp(true);
	}
	
	/// <summary>
	/// Returns one row by index through the OrDefault lookup, so check the result when the index
	/// may not exist. SelectBySPOT_INDEX returns every match as a list instead.
	/// </summary>
	public Battle_Field_Spot_Data GetDataBySPOT_INDEX(int key)
	{
		return rowsBySPOT_INDEX.FindRowOrDefault(key);
	}
	
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectBySPOT_INDEX(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectBySPOT_REWARD(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectBySPOT_BUFF_SKILL(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
	/// <summary>
	/// The weekday columns run from Sunday at 3 to Saturday at 9. A weekday d counted from Sunday
	/// as 0 therefore sits at column 3 + d, so Wednesday (3) is column 6. These columns hold
	/// strings and are filtered by string value.
	/// </summary>
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByOPEN_SUN(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByOPEN_MON(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByOPEN_TUE(string val)
	{
		return GetStringColumn(5).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByOPEN_WED(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByOPEN_THU(string val)
	{
		return GetStringColumn(7).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByOPEN_FRI(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByOPEN_SAT(string val)
	{
		return GetStringColumn(9).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByICON(string val)
	{
		return GetStringColumn(10).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByDEFAULT_SPOT(string val)
	{
		return GetStringColumn(11).FindAllRows(val);
	}
	/// <summary>
	/// Open and close times alternate from column 12. Window n opens at column 10 + 2n and closes
	/// at 11 + 2n, so window 3 uses 16 and 17, and window 5 ends the table at 21.
	/// </summary>
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByOPEN_TIME1(int val)
	{
		return GetIntColumn(12).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByCLOSE_TIME1(int val)
	{
		return GetIntColumn(13).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByOPEN_TIME2(int val)
	{
		return GetIntColumn(14).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByCLOSE_TIME2(int val)
	{
		return GetIntColumn(15).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByOPEN_TIME3(int val)
	{
		return GetIntColumn(16).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByCLOSE_TIME3(int val)
	{
		return GetIntColumn(17).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByOPEN_TIME4(int val)
	{
		return GetIntColumn(18).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByCLOSE_TIME4(int val)
	{
		return GetIntColumn(19).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByOPEN_TIME5(int val)
	{
		return GetIntColumn(20).FindAllRows(val);
	}
	public System.Collections.Generic.List<Battle_Field_Spot_Data> SelectByCLOSE_TIME5(int val)
	{
		return GetIntColumn(21).FindAllRows(val);
	}
}
/// <summary>
/// Every cell is its own property and none is cached, so the five time windows and seven weekday
/// values are read one property at a time.
/// </summary>
public class Battle_Field_Spot_Data : M2TableRow<Battle_Field_Spot_Table,Battle_Field_Spot_Data>
{
	public Battle_Field_Spot_Data():base(){}
	
	public M2Int SPOT_INDEX {get {return GetIntValue(0);}}
	public string SPOT_REWARD {get {return GetStringValue(1);}}
	public string SPOT_BUFF_SKILL {get {return GetStringValue(2);}}
	/// <summary>
	/// The weekday open values come back as strings, not booleans, so any test on them is a string
	/// comparison.
	/// </summary>
	public string OPEN_SUN {get {return GetStringValue(3);}}
	public string OPEN_MON {get {return GetStringValue(4);}}
	public string OPEN_TUE {get {return GetStringValue(5);}}
	public string OPEN_WED {get {return GetStringValue(6);}}
	public string OPEN_THU {get {return GetStringValue(7);}}
	public string OPEN_FRI {get {return GetStringValue(8);}}
	public string OPEN_SAT {get {return GetStringValue(9);}}
	public string ICON {get {return GetStringValue(10);}}
	public string DEFAULT_SPOT {get {return GetStringValue(11);}}
	/// <summary>
	/// Each OPEN_TIMEn and CLOSE_TIMEn pair reads adjacent columns, open first, and returns M2Int.
	/// </summary>
	public M2Int OPEN_TIME1 {get {return GetIntValue(12);}}
	public M2Int CLOSE_TIME1 {get {return GetIntValue(13);}}
	public M2Int OPEN_TIME2 {get {return GetIntValue(14);}}
	public M2Int CLOSE_TIME2 {get {return GetIntValue(15);}}
	public M2Int OPEN_TIME3 {get {return GetIntValue(16);}}
	public M2Int CLOSE_TIME3 {get {return GetIntValue(17);}}
	public M2Int OPEN_TIME4 {get {return GetIntValue(18);}}
	public M2Int CLOSE_TIME4 {get {return GetIntValue(19);}}
	public M2Int OPEN_TIME5 {get {return GetIntValue(20);}}
	public M2Int CLOSE_TIME5 {get {return GetIntValue(21);}}
}
