/*
 * Gives typed access to the four-column "Market_Achievement" table. It holds an int ID, prepared
 * for keyed lookup in OnCreate and used by GetDataByID, plus three string columns. Each column has
 * a SelectBy query that returns the matching rows. The row class reads each cell afresh on every
 * property access, without caching.
 */
using System.Collections.Generic;
using M2;

public class Market_Achievement_Table : M2TableView<Market_Achievement_Table, Market_Achievement_Data> {
	public Market_Achievement_Table()
	{
	}
	public override string TableName { get { return "Market_Achievement"; } }
	public const int COL_ID = 0;
	public const int COL_OBJECTIVE_TYPE = 1;
	/// <summary>
	/// Column 2 is string-typed, so SelectByOBECTIVE_VALUE and the OBECTIVE_VALUE property both
	/// deal in text.
	/// </summary>
	public const int COL_OBECTIVE_VALUE = 2;
	public const int COL_ACHIEVEMENT_VALUE_KEY = 3;
	public M2IntColumn<Market_Achievement_Data> rowsByID
	{
		get { return GetIntColumn(COL_ID); }
	}
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
	}
	public Market_Achievement_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault(key);
	}
	public List<Market_Achievement_Data> SelectByID(int val)
	{
		return GetIntColumn(COL_ID).FindAllRows(val);
	}
	public List<Market_Achievement_Data> SelectByOBJECTIVE_TYPE(string val)
	{
		return GetStringColumn(COL_OBJECTIVE_TYPE).FindAllRows(val);
	}
	public List<Market_Achievement_Data> SelectByOBECTIVE_VALUE(string val)
	{
		return GetStringColumn(COL_OBECTIVE_VALUE).FindAllRows(val);
	}
	public List<Market_Achievement_Data> SelectByACHIEVEMENT_VALUE_KEY(string val)
	{
		return GetStringColumn(COL_ACHIEVEMENT_VALUE_KEY).FindAllRows(val);
	}
}
public class Market_Achievement_Data : M2TableRow<Market_Achievement_Table, Market_Achievement_Data> {
	public Market_Achievement_Data()
	{
	}
	/// <summary>
	/// ID is the only int cell; the three properties below read strings by their column constants.
	/// </summary>
	public M2Int ID { get { return GetIntValue(Market_Achievement_Table.COL_ID); } }
	public string OBJECTIVE_TYPE { get { return GetStringValue(Market_Achievement_Table.COL_OBJECTIVE_TYPE); } }
	public string OBECTIVE_VALUE { get { return GetStringValue(Market_Achievement_Table.COL_OBECTIVE_VALUE); } }
	public string ACHIEVEMENT_VALUE_KEY { get { return GetStringValue(Market_Achievement_Table.COL_ACHIEVEMENT_VALUE_KEY); } }
}
