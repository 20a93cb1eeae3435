using System.Collections.Generic;
using M2;

/// <summary>
/// View over the "Credit" table. Column indices here must stay in step with the getters of Credit_Data.
/// </summary>
public class Credit_Table : M2TableView<Credit_Table, Credit_Data> {
	public Credit_Table()
	{
	}

	public override string TableName { get { return "Credit"; } }

	public M2IntColumn<Credit_Data> rowsByID { get { return GetIntColumn( 0 ); } }

	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp( true );
	}

	public Credit_Data GetDataByID( int key ) { return rowsByID.FindRowOrDefault( key ); }

	public List<Credit_Data> SelectByID( int val ) { return GetIntColumn( 0 ).FindAllRows( val ); }
	public List<Credit_Data> SelectBySTYLE( string val ) { return GetStringColumn( 1 ).FindAllRows( val ); }
}
