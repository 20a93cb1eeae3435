/*
 * Maps the Item_Rarity_Change table onto typed look-ups: ID and NAME get single-row look-ups
 * prepared at creation, and all three columns can be searched for every matching row.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Item_Rarity_Change" table. Column indices here must stay in step with the getters of Item_Rarity_Change_Data.
/// </summary>
public class Item_Rarity_Change_Table : M2TableView<Item_Rarity_Change_Table, Item_Rarity_Change_Data> {
	public Item_Rarity_Change_Table()
	{
	}

	public override string TableName { get { return "Item_Rarity_Change"; } }

	public M2IntColumn<Item_Rarity_Change_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Item_Rarity_Change_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	/// <summary>
	/// Only columns 0 and 1 are prepared here, and GetDataByID and GetDataByNAME read through these
	/// same column objects.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Item_Rarity_Change_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Item_Rarity_Change_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Item_Rarity_Change_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Rarity_Change_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	/// <summary>
	/// Column 2 gets no prepared look-up in OnCreate, so this all-rows search is its only way in.
	/// </summary>
	public List<Item_Rarity_Change_Data> SelectByFIXED_RARITY( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
}
