/*
 * Exposes one Contents_Lock row as named, read-only properties. The content guide reads the reward
 * name and amount, map icon, type and shortcut from these properties.
 */
using M2;

/// <summary>
/// One row of the Contents_Lock table. Each getter reads a fixed column index that must match Contents_Lock_Table.
/// </summary>
public class Contents_Lock_Data : M2TableRow<Contents_Lock_Table, Contents_Lock_Data> {
	public Contents_Lock_Data()
	{
	}

	/// <summary>
	/// Column 0 is also the table's rowsByID lookup column. ContentsGuideBundleData casts this
	/// value to int for the reward check and for the reward request packet.
	/// </summary>
	public M2Int ID { get { return GetIntValue( 0 ); } }
	public string NAME { get { return GetStringValue( 1 ); } }
	public string TYPE { get { return GetStringValue( 2 ); } }
	public string STRING { get { return GetStringValue( 3 ); } }
	public string REQUIRE_STAGE { get { return GetStringValue( 4 ); } }
	public string HIDE { get { return GetStringValue( 5 ); } }
	public string LOCKED { get { return GetStringValue( 6 ); } }
	public string ERR_TEXT { get { return GetStringValue( 7 ); } }
	public string UNLOCK_NOTICE { get { return GetStringValue( 8 ); } }
	public string SHORTCUT { get { return GetStringValue( 9 ); } }
	public string SHOW_CONTENTS_MAP { get { return GetStringValue( 10 ); } }
	public M2Int CONTENTS_MAP_INDEX { get { return GetIntValue( 11 ); } }
	public string ICON_CONTENTS_MAP { get { return GetStringValue( 12 ); } }
	public string UNLOCK_REWARD_NAME { get { return GetStringValue( 13 ); } }
	/// <summary>
	/// The M2Int result is cast to int by callers. The value fills both the reward amount label and
	/// the item count in the reward popup.
	/// </summary>
	public M2Int UNLOCK_REWARD_VALUE { get { return GetIntValue( 14 ); } }
}
