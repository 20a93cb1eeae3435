/*
 * Exposes the Attribute rows through keyed getters on ID and NAME and a select method for every
 * column from 0 to 14, each returning all rows with an equal value. Both keyed columns are
 * prepared in OnCreate; the select methods instead fetch their column by index on each call, so a
 * column-order change must be applied to the indices here and in Attribute_Data together.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Attribute" table. Column indices here must stay in step with the getters of Attribute_Data.
/// </summary>
public class Attribute_Table : M2TableView<Attribute_Table, Attribute_Data> {
	public Attribute_Table()
	{
	}

	public override string TableName { get { return "Attribute"; } }

	public M2IntColumn<Attribute_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Attribute_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	/// <summary>
	/// GetDataByID searches column 0 with an int key and GetDataByNAME searches column 1 with a
	/// string key, both through the columns prepared in OnCreate.
	/// </summary>
	public Attribute_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Attribute_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Attribute_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectByATTRIBUTE_TYPE( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectBySTRING_NAME( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectByCLASSICON( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectByTEXTLABEL_COLOR( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectByFX_NAME( string val ) { return GetStringColumn( 6 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectByADVANTAGE_ATTRIBUTE( string val ) { return GetStringColumn( 7 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectByDISADVANTAGE_ATTRIBUTE( string val ) { return GetStringColumn( 8 ).FindAllRows( val ); }
	/// <summary>
	/// From here the indices switch to GetIntColumn, matching the integer getters of Attribute_Data
	/// for columns 9 to 14; string columns 2 to 8 above use GetStringColumn.
	/// </summary>
	public List<Attribute_Data> SelectByFIRE( int val ) { return GetIntColumn( 9 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectByWATER( int val ) { return GetIntColumn( 10 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectByWOOD( int val ) { return GetIntColumn( 11 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectByNEUTRAL( int val ) { return GetIntColumn( 12 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectByCELEOS( int val ) { return GetIntColumn( 13 ).FindAllRows( val ); }
	public List<Attribute_Data> SelectByHADESIAN( int val ) { return GetIntColumn( 14 ).FindAllRows( val ); }
}
