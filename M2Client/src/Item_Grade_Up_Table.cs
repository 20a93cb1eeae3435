using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Item_Grade_Up" table. Column indices here must stay in step with the getters of Item_Grade_Up_Data.
/// </summary>
public class Item_Grade_Up_Table : M2TableView<Item_Grade_Up_Table, Item_Grade_Up_Data> {
	public Item_Grade_Up_Table()
	{
	}

	public override string TableName { get { return "Item_Grade_Up"; } }

	public M2StringColumn<Item_Grade_Up_Data> rowsByEQUIP_TYPE { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByEQUIP_TYPE.PrepareLookUp( true );
	}

	public Item_Grade_Up_Data GetDataByEQUIP_TYPE( string key ) { return rowsByEQUIP_TYPE.FindRowOrDefault( key ); }

	public List<Item_Grade_Up_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Grade_Up_Data> SelectByEQUIP_TYPE( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
}
