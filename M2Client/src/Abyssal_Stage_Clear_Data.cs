using M2;

/// <summary>
/// One row of the Abyssal_Stage_Clear table. Each getter reads a fixed column index that must match Abyssal_Stage_Clear_Table.
/// </summary>
public class Abyssal_Stage_Clear_Data : M2TableRow<Abyssal_Stage_Clear_Table, Abyssal_Stage_Clear_Data> {
	public Abyssal_Stage_Clear_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public M2Int STAGE { get { return GetIntValue( 1 ); } }
	public string CLEAR_STAGE { get { return GetStringValue( 2 ); } }
	public M2Int COST_MAGICSTONE { get { return GetIntValue( 3 ); } }
}
