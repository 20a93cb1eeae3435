/*
 * Looks up Item_Stat_Up_Count rows, where GRADE in column 0 is the only key readied for single-row
 * lookups. The four MAX_COUNT columns that follow can be searched only with SelectBy calls, which
 * return a list of every matching row.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Item_Stat_Up_Count" table. Column indices here must stay in step with the getters of Item_Stat_Up_Count_Data.
/// </summary>
public class Item_Stat_Up_Count_Table : M2TableView<Item_Stat_Up_Count_Table, Item_Stat_Up_Count_Data> {
	public Item_Stat_Up_Count_Table()
	{
	}

	public override string TableName { get { return "Item_Stat_Up_Count"; } }

	public M2IntColumn<Item_Stat_Up_Count_Data> rowsByGRADE { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		rowsByGRADE.PrepareLookUp( true );
	}

	/// <summary>
	/// Returns the single row found through the GRADE column readied in OnCreate, while
	/// SelectByGRADE below gives every row with that grade instead.
	/// </summary>
	public Item_Stat_Up_Count_Data GetDataByGRADE( int key ) { return rowsByGRADE.FindRowOrDefault( key ); }

	public List<Item_Stat_Up_Count_Data> SelectByGRADE( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Stat_Up_Count_Data> SelectByMAX_COUNT_MAGIC( int val ) { return GetIntColumn( 1 ).FindAllRows( val ); }
	public List<Item_Stat_Up_Count_Data> SelectByMAX_COUNT_RARE( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<Item_Stat_Up_Count_Data> SelectByMAX_COUNT_UNIQUE( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
	public List<Item_Stat_Up_Count_Data> SelectByMAX_COUNT_LEGEND( int val ) { return GetIntColumn( 4 ).FindAllRows( val ); }
}
