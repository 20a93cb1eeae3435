/*
 * Presents the Loading_Image table as Loading_Image_Data rows, with a prepared ID lookup for
 * single-row reads and per-column searches that return every matching row.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Loading_Image" table. Column indices here must stay in step with the getters of Loading_Image_Data.
/// </summary>
public class Loading_Image_Table : M2TableView<Loading_Image_Table, Loading_Image_Data> {
	public Loading_Image_Table()
	{
	}

	public override string TableName { get { return "Loading_Image"; } }

	public M2IntColumn<Loading_Image_Data> rowsByID { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		// Readies the ID column's lookup that GetDataByID goes through.
		rowsByID.PrepareLookUp( true );
	}

	public Loading_Image_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }

	/// <summary>
	/// Indices match Loading_Image_Data: 0 ID, 1 LOADING_IMAGE, 2 MIN_LEVEL, 3 MAX_LEVEL; column 0
	/// here is the same column as rowsByID.
	/// </summary>
	public List<Loading_Image_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Loading_Image_Data> SelectByLOADING_IMAGE( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	public List<Loading_Image_Data> SelectByMIN_LEVEL( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<Loading_Image_Data> SelectByMAX_LEVEL( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
}
