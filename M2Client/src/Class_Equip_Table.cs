/*
 * Wraps the "Class_Equip" table for lookups by integer ID or by NAME: GetData methods return one
 * row from the columns prepared in OnCreate, while Select methods collect every matching row.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Class_Equip" table. Column indices here must stay in step with the getters of Class_Equip_Data.
/// </summary>
public class Class_Equip_Table : M2TableView<Class_Equip_Table, Class_Equip_Data> {
	public Class_Equip_Table()
	{
	}

	public override string TableName { get { return "Class_Equip"; } }

	public M2IntColumn<Class_Equip_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Class_Equip_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		// The ID and NAME columns are the ones GetDataByID and GetDataByNAME search.
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Class_Equip_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Class_Equip_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	/// <summary>
	/// Fetches column 0 directly, the same column rowsByID returns.
	/// </summary>
	public List<Class_Equip_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Class_Equip_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
}
