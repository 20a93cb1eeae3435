/*
 * Exposes one VIP_Login_Bonus row as typed properties over columns 0 to 5, with TYPE the only
 * string column and no array-backed fields.
 */
using M2;
public class VIP_Login_Bonus_Data : M2TableRow<VIP_Login_Bonus_Table, VIP_Login_Bonus_Data>
{
	public VIP_Login_Bonus_Data() {}
	public M2Int ID { get { return GetIntValue(0); } }
	public string TYPE { get { return GetStringValue(1); } }
	public M2Int INDEX { get { return GetIntValue(2); } }
	public M2Int GRADE { get { return GetIntValue(3); } }
	public M2Int INCREASE_VALUE { get { return GetIntValue(4); } }
	public M2Int LOGIN_BONUS_ID { get { return GetIntValue(5); } }
}
