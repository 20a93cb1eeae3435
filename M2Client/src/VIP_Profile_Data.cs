/*
 * Exposes one VIP_Profile row as typed properties over columns 0 to 6, where REQUIRE_LEVEL at
 * column 4 is the only numeric column besides ID.
 */
using M2;
public class VIP_Profile_Data : M2TableRow<VIP_Profile_Table, VIP_Profile_Data>
{
	public VIP_Profile_Data() {}
	public M2Int ID { get { return GetIntValue(0); } }
	public string NAME { get { return GetStringValue(1); } }
	public string TYPE { get { return GetStringValue(2); } }
	public string IMAGE { get { return GetStringValue(3); } }
	public M2Int REQUIRE_LEVEL { get { return GetIntValue(4); } }
	public string USE_REQUIRE_ITEM { get { return GetStringValue(5); } }
	public string REQUIRE_PORTRAIT_ITEM { get { return GetStringValue(6); } }
}
