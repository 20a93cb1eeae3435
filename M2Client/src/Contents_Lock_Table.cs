/*
 * Gives keyed and filtered access to Contents_Lock rows. Two lookup columns are prepared when the
 * view is created. The GetDataBy methods return a single row by ID or NAME, and the SelectBy
 * methods return the list of every row whose column equals a given value.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Contents_Lock" table. Column indices here must stay in step with the getters of Contents_Lock_Data.
/// </summary>
public class Contents_Lock_Table : M2TableView<Contents_Lock_Table, Contents_Lock_Data> {
	public Contents_Lock_Table()
	{
	}

	public override string TableName { get { return "Contents_Lock"; } }

	public M2IntColumn<Contents_Lock_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Contents_Lock_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	/// <summary>
	/// ID and NAME are the only columns given a prepared lookup. GetDataByID and GetDataByNAME go
	/// through these two columns, and every other column is searched with FindAllRows.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	/// <summary>
	/// Returns one row through the prepared lookup. SelectByID on the same column returns a list of
	/// all matching rows instead.
	/// </summary>
	public Contents_Lock_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Contents_Lock_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	/// <summary>
	/// The SelectBy methods fetch each column again by index rather than through rowsByID or
	/// rowsByNAME. Each index must therefore match the Data getter of the same name. For example,
	/// SelectByUNLOCK_REWARD_VALUE reads column 14, and so does UNLOCK_REWARD_VALUE.
	/// </summary>
	public List<Contents_Lock_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectByTYPE( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectBySTRING( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectByREQUIRE_STAGE( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectByHIDE( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectByLOCKED( string val ) { return GetStringColumn( 6 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectByERR_TEXT( string val ) { return GetStringColumn( 7 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectByUNLOCK_NOTICE( string val ) { return GetStringColumn( 8 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectBySHORTCUT( string val ) { return GetStringColumn( 9 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectBySHOW_CONTENTS_MAP( string val ) { return GetStringColumn( 10 ).FindAllRows( val ); }
	/// <summary>
	/// Columns 0, 11 and 14 are integer columns and take an int filter value, matching the M2Int
	/// getters in Contents_Lock_Data. All other columns take a string.
	/// </summary>
	public List<Contents_Lock_Data> SelectByCONTENTS_MAP_INDEX( int val ) { return GetIntColumn( 11 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectByICON_CONTENTS_MAP( string val ) { return GetStringColumn( 12 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectByUNLOCK_REWARD_NAME( string val ) { return GetStringColumn( 13 ).FindAllRows( val ); }
	public List<Contents_Lock_Data> SelectByUNLOCK_REWARD_VALUE( int val ) { return GetIntColumn( 14 ).FindAllRows( val ); }
}
