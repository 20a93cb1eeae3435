/*
 * Exposes one NPC grade row: columns 0 to 10 are read by index on each access, and columns 11 to
 * 15 are gathered into one array.
 */
using M2;

/// <summary>
/// One row of the NPC_Grade_Base table. Each getter reads a fixed column index that must match NPC_Grade_Base_Table.
/// </summary>
public class NPC_Grade_Base_Data : M2TableRow<NPC_Grade_Base_Table, NPC_Grade_Base_Data> {
	public NPC_Grade_Base_Data()
	{
	}

	M2Int[] mBREAK_LIMIT;

	public M2Int GRADE { get { return GetIntValue( 0 ); } }
	public M2Int MAIN { get { return GetIntValue( 1 ); } }
	public M2Int SUB { get { return GetIntValue( 2 ); } }
	public M2Int ARMOR { get { return GetIntValue( 3 ); } }
	public M2Int NECKLACE { get { return GetIntValue( 4 ); } }
	public M2Int BELT { get { return GetIntValue( 5 ); } }
	public M2Int RING { get { return GetIntValue( 6 ); } }
	public M2Int EARRING { get { return GetIntValue( 7 ); } }
	public M2Int HARVEST { get { return GetIntValue( 8 ); } }
	public M2Int BREAK_LIMIT_EXP { get { return GetIntValue( 9 ); } }
	public M2Int BREAK_LIMIT_COST { get { return GetIntValue( 10 ); } }
	/// <summary>
	/// The array is built from columns 11 to 15 on the first read and kept in mBREAK_LIMIT, so
	/// every later read returns that same array instance, and a change to one of its elements is
	/// seen by all later readers.
	/// </summary>
	public M2Int[] BREAK_LIMIT { get { return mBREAK_LIMIT ?? (mBREAK_LIMIT = GetIntArray( 11, 12, 13, 14, 15 )); } }
}
