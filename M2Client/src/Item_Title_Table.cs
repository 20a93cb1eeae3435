/*
 * Looks up Item_Title rows. ID and NAME are readied in OnCreate for single-row lookups, and each
 * of the nine columns read by Item_Title_Data also gets a SelectBy method that returns every row
 * holding a given value.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Item_Title" table. Column indices here must stay in step with the getters of Item_Title_Data.
/// </summary>
public class Item_Title_Table : M2TableView<Item_Title_Table, Item_Title_Data> {
	public Item_Title_Table()
	{
	}

	public override string TableName { get { return "Item_Title"; } }

	/// <summary>
	/// Columns 0 and 1 are the only ones with a keyed lookup, and the property fetches its column
	/// by index on every read.
	/// </summary>
	public M2IntColumn<Item_Title_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Item_Title_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Item_Title_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Item_Title_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Item_Title_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Item_Title_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	/// <summary>
	/// INDEX in column 2 is the only int column besides ID, so this is the only other SelectBy that
	/// takes an int, and the rest take strings.
	/// </summary>
	public List<Item_Title_Data> SelectByINDEX( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<Item_Title_Data> SelectBySTRING( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Item_Title_Data> SelectBySTRING_TARGET( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
	public List<Item_Title_Data> SelectByTITLE_STRING( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<Item_Title_Data> SelectByTITLE_IMAGE( string val ) { return GetStringColumn( 6 ).FindAllRows( val ); }
	public List<Item_Title_Data> SelectBySHORTCUT( string val ) { return GetStringColumn( 7 ).FindAllRows( val ); }
	public List<Item_Title_Data> SelectByREWARD_BUFF_01( string val ) { return GetStringColumn( 8 ).FindAllRows( val ); }
}
