/*
 * Exposes the Achievement_Group rows through two keyed getters, one on the int ID column and one
 * on the string NAME column, plus a select method for every column from 0 to 6. OnCreate prepares
 * both keyed columns before the keyed getters search them.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Achievement_Group" table. Column indices here must stay in step with the getters of Achievement_Group_Data.
/// </summary>
public class Achievement_Group_Table : M2TableView<Achievement_Group_Table, Achievement_Group_Data> {
	public Achievement_Group_Table()
	{
	}

	public override string TableName { get { return "Achievement_Group"; } }

	public M2IntColumn<Achievement_Group_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Achievement_Group_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		// NAME is a string column, so it is fetched with GetStringColumn and searched with a
		// string key in GetDataByNAME.
		rowsByNAME.PrepareLookUp( true );
	}

	public Achievement_Group_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Achievement_Group_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Achievement_Group_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Achievement_Group_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
	/// <summary>
	/// Int columns use GetIntColumn and string columns GetStringColumn; the choice for each index
	/// must match the getter type in Achievement_Group_Data.
	/// </summary>
	public List<Achievement_Group_Data> SelectByINDEX( int val ) { return GetIntColumn( 2 ).FindAllRows( val ); }
	public List<Achievement_Group_Data> SelectByACHIEVE_GROUP( string val ) { return GetStringColumn( 3 ).FindAllRows( val ); }
	public List<Achievement_Group_Data> SelectBySTRING( string val ) { return GetStringColumn( 4 ).FindAllRows( val ); }
	public List<Achievement_Group_Data> SelectByTYPE( string val ) { return GetStringColumn( 5 ).FindAllRows( val ); }
	public List<Achievement_Group_Data> SelectByMINI_QUEST( string val ) { return GetStringColumn( 6 ).FindAllRows( val ); }
}
