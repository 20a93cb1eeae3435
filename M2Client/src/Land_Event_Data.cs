/*
 * Wraps one row of the Land_Event table, where single values come from columns 0 to 10 and the
 * POWER array comes from columns 11 to 13.
 */
using M2;

/// <summary>
/// One row of the Land_Event table. Each getter reads a fixed column index that must match Land_Event_Table.
/// </summary>
public class Land_Event_Data : M2TableRow<Land_Event_Table, Land_Event_Data> {
	public Land_Event_Data()
	{
	}

	/// <summary>
	/// Stays null until POWER is first read. The getter then fills it from columns 11 to 13, and
	/// every later read returns that same array.
	/// </summary>
	M2Int[] mPOWER;

	public M2Int ID { get { return GetIntValue( 0 ); } }
	public M2Int LEVEL { get { return GetIntValue( 1 ); } }
	public string TYPE { get { return GetStringValue( 2 ); } }
	public M2Int MONSTER_LEVEL { get { return GetIntValue( 3 ); } }
	public string ITEM_REWARD { get { return GetStringValue( 4 ); } }
	public M2Int EXP_STAR3 { get { return GetIntValue( 5 ); } }
	public M2Int RUBIT_STAR3 { get { return GetIntValue( 6 ); } }
	public M2Int SILVER_CHEST { get { return GetIntValue( 7 ); } }
	public M2Int GOLD_CHEST { get { return GetIntValue( 8 ); } }
	public M2Int SILVER_CHEST_RUBIT { get { return GetIntValue( 9 ); } }
	public M2Int GOLD_CHEST_RUBIT { get { return GetIntValue( 10 ); } }
	public M2Int[] POWER { get { return mPOWER ?? (mPOWER = GetIntArray( 11, 12, 13 )); } }
}
