/*
 * Wraps one row of the Land table and reads columns 0 to 13 by index. It adds two helpers: one
 * hands the row to GLandHelper for its icon texture, and one turns the STRING column into display
 * text.
 */
using M2;

/// <summary>
/// One row of the Land table. Each getter reads a fixed column index that must match Land_Table.
/// </summary>
public class Land_Data : M2TableRow<Land_Table, Land_Data> {
	public Land_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string STRING { get { return GetStringValue( 2 ); } }
	public string ICON { get { return GetStringValue( 3 ); } }
	public string SKYISLE_MESH { get { return GetStringValue( 4 ); } }
	public M2Int GRADE { get { return GetIntValue( 5 ); } }
	public string STAGE { get { return GetStringValue( 6 ); } }
	public string PRODUCE_ITEM1 { get { return GetStringValue( 7 ); } }
	public M2Int PRODUCE_AMOUNT1 { get { return GetIntValue( 8 ); } }
	public M2Int PRODUCE_MAX1 { get { return GetIntValue( 9 ); } }
	public M2Int COOL_TIME { get { return GetIntValue( 10 ); } }
	public M2Int MAGICSTONE_COST { get { return GetIntValue( 11 ); } }
	public string DISASSEMBLE_REWARD_ICON { get { return GetStringValue( 12 ); } }
	public string DISASSEMBLE_REWARD_STRING { get { return GetStringValue( 13 ); } }

	public UnityEngine.Texture GetLandIcon() { return GLandHelper.GetLandIcon( this ); }
	/// <summary>
	/// The STRING column value is passed through M2Util.OutputString rather than returned as is,
	/// and NAME in column 1 is not used here.
	/// </summary>
	public string GetName() { return M2Util.OutputString( STRING ); }
}
