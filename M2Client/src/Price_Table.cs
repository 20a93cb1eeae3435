using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Price" table. Column indices here must stay in step with the getters of Price_Data.
/// </summary>
public class Price_Table : M2TableView<Price_Table, Price_Data> {
	public Price_Table()
	{
	}

	public override string TableName { get { return "Price"; } }

	public M2IntColumn<Price_Data> rowsByID { get { return GetIntColumn( 0 ); } }
	public M2StringColumn<Price_Data> rowsByNAME { get { return GetStringColumn( 1 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
		rowsByNAME.PrepareLookUp( true );
	}

	public Price_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }
	public Price_Data GetDataByNAME( string key ) { return rowsByNAME.FindRowOrDefault( key ); }

	public List<Price_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Price_Data> SelectByNAME( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
}
