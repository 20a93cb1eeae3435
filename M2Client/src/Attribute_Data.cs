/*
 * Maps one Attribute row to typed properties by fixed column index: column 0 and columns 9 to 14
 * are read as integers, columns 1 to 8 as strings.
 */
using M2;

/// <summary>
/// One row of the Attribute table. Each getter reads a fixed column index that must match Attribute_Table.
/// </summary>
public class Attribute_Data : M2TableRow<Attribute_Table, Attribute_Data> {
	public Attribute_Data()
	{
	}

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string ATTRIBUTE_TYPE { get { return GetStringValue( 2 ); } }
	public string STRING_NAME { get { return GetStringValue( 3 ); } }
	public string CLASSICON { get { return GetStringValue( 4 ); } }
	public string TEXTLABEL_COLOR { get { return GetStringValue( 5 ); } }
	public string FX_NAME { get { return GetStringValue( 6 ); } }
	public string ADVANTAGE_ATTRIBUTE { get { return GetStringValue( 7 ); } }
	public string DISADVANTAGE_ATTRIBUTE { get { return GetStringValue( 8 ); } }
	/// <summary>
	/// Columns 9 to 14 are read with GetIntValue and have no cache, so each access calls
	/// GetIntValue again; Attribute_Table uses GetIntColumn on the same indices.
	/// </summary>
	public M2Int FIRE { get { return GetIntValue( 9 ); } }
	public M2Int WATER { get { return GetIntValue( 10 ); } }
	public M2Int WOOD { get { return GetIntValue( 11 ); } }
	public M2Int NEUTRAL { get { return GetIntValue( 12 ); } }
	public M2Int CELEOS { get { return GetIntValue( 13 ); } }
	public M2Int HADESIAN { get { return GetIntValue( 14 ); } }
}
