/*
 * Exposes the Abyssal_Stage_Clear rows keyed by stage, which is column 1 rather than the ID in
 * column 0, and offers a select method for each of the four columns.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Abyssal_Stage_Clear" table. Column indices here must stay in step with the getters of Abyssal_Stage_Clear_Data.
/// </summary>
public class Abyssal_Stage_Clear_Table : M2TableView<Abyssal_Stage_Clear_Table, Abyssal_Stage_Clear_Data> {
	public Abyssal_Stage_Clear_Table()
	{
	}

	public override string TableName { get { return "Abyssal_Stage_Clear"; } }

	public M2IntColumn<Abyssal_Stage_Clear_Data> rowsBySTAGE { get { return GetIntColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsBySTAGE.PrepareLookUp( true );
	}

	/// <summary>
	/// The key is looked up in column 1, the same column OnCreate prepares and SelectBySTAGE
	/// searches.
	/// </summary>
	public Abyssal_Stage_Clear_Data GetDataBySTAGE( int key ) { return rowsBySTAGE.FindRowOrDefault( key ); }

	public List<Abyssal_Stage_Clear_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Abyssal_Stage_Clear_Data> SelectBySTAGE( int val ) { return GetIntColumn( 1 ).FindAllRows( val ); }
	public List<Abyssal_Stage_Clear_Data> SelectByCLEAR_STAGE( string val ) { return GetStringColumn( 2 ).FindAllRows( val ); }
	public List<Abyssal_Stage_Clear_Data> SelectByCOST_MAGICSTONE( int val ) { return GetIntColumn( 3 ).FindAllRows( val ); }
}
