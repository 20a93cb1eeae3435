/*
 * Names the Item_Grade_Current table and answers queries over its rows. OnCreate prepares a lookup
 * on column 0, GRADE, which GetDataByGRADE uses to return a single row. Each SelectBy method
 * fetches one integer column by index and returns the FindAllRows list for the value.
 */
using System.Collections.Generic;
using M2;

public class Item_Grade_Current_Table : M2TableView<Item_Grade_Current_Table, Item_Grade_Current_Data> {
	public Item_Grade_Current_Table()
	{
	}

	public override string TableName { get { return "Item_Grade_Current"; } }

	public M2IntColumn<Item_Grade_Current_Data> rowsByGRADE { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		rowsByGRADE.PrepareLookUp( true );
	}

	public Item_Grade_Current_Data GetDataByGRADE( int key ) 
	{ 
		return rowsByGRADE.FindRowOrDefault( key );
	}

	/// <summary>
	/// Every column in this table is an integer, so each SelectBy goes through GetIntColumn.
	/// SelectByGRADE scans the same column 0 as rowsByGRADE but yields a list.
	/// </summary>
	public List<Item_Grade_Current_Data> SelectByGRADE( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Grade_Current_Data> SelectByMAX_LEVEL( int val ) { return GetIntColumn( 1 ).FindAllRows( val ); }
	public List<Item_Grade_Current_Data> SelectByLEVEL_UP_COST( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<Item_Grade_Current_Data> SelectByREQUIRE_EXP( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
	public List<Item_Grade_Current_Data> SelectByFEED_EXP( int val ) { return GetIntColumn( 4 ).FindAllRows( val ); }
	public List<Item_Grade_Current_Data> SelectBySUB_STAT_UP_LV( int val ) { return GetIntColumn( 5 ).FindAllRows( val ); }
	public List<Item_Grade_Current_Data> SelectByCOMPOSE_COST( int val ) { return GetIntColumn( 6 ).FindAllRows( val ); }
	public List<Item_Grade_Current_Data> SelectBySTAT_UP_COST( int val ) { return GetIntColumn( 7 ).FindAllRows( val ); }
	public List<Item_Grade_Current_Data> SelectBySTAT_UP_COST_POWERSTONE( int val ) { return GetIntColumn( 8 ).FindAllRows( val ); }
	public List<Item_Grade_Current_Data> SelectByLEVEL_UP_FEED_EXP_ADJ( int val ) { return GetIntColumn( 9 ).FindAllRows( val ); }
}
