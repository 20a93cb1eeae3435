/*
 * Names the Item_Grade_Base table, prepares a GRADE lookup in OnCreate for GetDataByGRADE, and
 * offers a SelectBy query for each column.
 */
using System.Collections.Generic;
using M2;

public class Item_Grade_Base_Table : M2TableView<Item_Grade_Base_Table, Item_Grade_Base_Data> {
	public Item_Grade_Base_Table()
	{
	}

	public override string TableName { get { return "Item_Grade_Base"; } }

	public M2IntColumn<Item_Grade_Base_Data> rowsByGRADE { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		rowsByGRADE.PrepareLookUp( true );
	}

	public Item_Grade_Base_Data GetDataByGRADE( int key ) 
	{ 
		return rowsByGRADE.FindRowOrDefault( key );
	}

	public List<Item_Grade_Base_Data> SelectByGRADE( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	/// <summary>
	/// The indexes here are 1 and 2, not the 2 and 3 that Item_Break_Limit_Table uses for the
	/// same-named columns, because this table has no GRADE_TYPE column.
	/// </summary>
	public List<Item_Grade_Base_Data> SelectByMAX_BREAK_LIMIT_COUNT( int val ) { return GetIntColumn( 1 ).FindAllRows( val ); }
	public List<Item_Grade_Base_Data> SelectByBREAK_LIMIT_COST( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
}
