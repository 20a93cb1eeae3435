/// <summary>
/// Exposes the "Message_Restriction" table through a view class with a prepared lookup on string
/// column 0 (NAME) and a row class that reads NAME and COMPLETE_WORD_CHECK by column index.
/// </summary>
public class Message_Restriction_Table : M2TableView<Message_Restriction_Table, Message_Restriction_Data>
{
	public Message_Restriction_Table()
	{
	}

	public override string TableName
	{
		get { return "Message_Restriction"; }
	}

	public M2StringColumn<Message_Restriction_Data> rowsByNAME { get { return GetStringColumn(0); } }

	protected override void OnCreate()
	{
		rowsByNAME.PrepareLookUp(true);
	}

	public Message_Restriction_Data GetDataByNAME(string key)
	{
		return rowsByNAME.FindRowOrDefault(key);
	}

	public System.Collections.Generic.List<Message_Restriction_Data> SelectByNAME(string val) { return GetStringColumn(0).FindAllRows(val); }
	/// <summary>
	/// COMPLETE_WORD_CHECK is a string column, so a search must pass the exact stored text.
	/// </summary>
	public System.Collections.Generic.List<Message_Restriction_Data> SelectByCOMPLETE_WORD_CHECK(string val) { return GetStringColumn(1).FindAllRows(val); }
}

public class Message_Restriction_Data : M2TableRow<Message_Restriction_Table, Message_Restriction_Data>
{
	public Message_Restriction_Data()
	{
	}

	public string NAME { get { return GetStringValue(0); } }
	public string COMPLETE_WORD_CHECK { get { return GetStringValue(1); } }
}
