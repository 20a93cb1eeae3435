/*
 * Gives keyed and filtered access to Cube rows, using the same column indices as Cube_Data's
 * getters.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Cube" table. Column indices here must stay in step with the getters of Cube_Data.
/// </summary>
public class Cube_Table : M2TableView<Cube_Table, Cube_Data> {
	public Cube_Table()
	{
	}

	public override string TableName { get { return "Cube"; } }

	public M2IntColumn<Cube_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Cube_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	/// <summary>
	/// ID and NAME are the two columns given prepared lookups, and GetDataByID and GetDataByNAME
	/// read through them.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Cube_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Cube_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	/// <summary>
	/// The SelectBy methods cover columns 0 through 8 only, so the array columns 9 through 28 have
	/// no filter here. Columns 0, 2 and 6 are integer columns and take an int.
	/// </summary>
	public List<Cube_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Cube_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Cube_Data> SelectByINDEX( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<Cube_Data> SelectByUI_CATEGORY( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Cube_Data> SelectBySELECT( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
	public List<Cube_Data> SelectByREWARD_TYPE( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<Cube_Data> SelectByUSE_COUNT( int val ) { return GetIntColumn( 6 ).FindAllRows( val ); }
	public List<Cube_Data> SelectByINVEN_CHECK_TYPE( string val ) { return GetStringColumn( 7 ).FindAllRows( val ); }
	public List<Cube_Data> SelectBySOULSTONE_REWARD( string val ) { return GetStringColumn( 8 ).FindAllRows( val ); }
}
