/*
 * Names the Item_Break_Limit table and answers queries over its rows. OnCreate prepares a lookup
 * on the GRADE column, and GetDataByGRADE returns a single row through that column. Each SelectBy
 * method fetches its column by index and returns the list that FindAllRows gives for a value.
 */
using System.Collections.Generic;
using M2;

public class Item_Break_Limit_Table : M2TableView<Item_Break_Limit_Table, Item_Break_Limit_Data> {
	public Item_Break_Limit_Table()
	{
	}

	public override string TableName { get { return "Item_Break_Limit"; } }

	public M2IntColumn<Item_Break_Limit_Data> rowsByGRADE { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		rowsByGRADE.PrepareLookUp( true );
	}

	public Item_Break_Limit_Data GetDataByGRADE( int key ) 
	{ 
		return rowsByGRADE.FindRowOrDefault( key );
	}

	/// <summary>
	/// Column indexes here must match the getters in Item_Break_Limit_Data; for example, GRADE_TYPE
	/// is string column 1 in both.
	/// </summary>
	public List<Item_Break_Limit_Data> SelectByGRADE( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Break_Limit_Data> SelectByGRADE_TYPE( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Item_Break_Limit_Data> SelectByMAX_BREAK_LIMIT_COUNT( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<Item_Break_Limit_Data> SelectByBREAK_LIMIT_COST( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
}
