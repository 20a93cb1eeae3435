/*
 * Looks up Item_Stat_Up rows by ID or NAME, the two columns readied in OnCreate. The STAT_G and
 * POWER_G arrays that Item_Stat_Up_Data reads from columns 2 to 13 have no lookup or select here.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Item_Stat_Up" table. Column indices here must stay in step with the getters of Item_Stat_Up_Data.
/// </summary>
public class Item_Stat_Up_Table : M2TableView<Item_Stat_Up_Table, Item_Stat_Up_Data> {
	public Item_Stat_Up_Table()
	{
	}

	public override string TableName { get { return "Item_Stat_Up"; } }

	public M2IntColumn<Item_Stat_Up_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Item_Stat_Up_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Item_Stat_Up_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Item_Stat_Up_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	/// <summary>
	/// Unlike GetDataByID, this fetches column 0 straight from the base view and returns a list of
	/// all rows with the value.
	/// </summary>
	public List<Item_Stat_Up_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Stat_Up_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
}
