/*
 * Wraps one Storage_Cost row as properties: the strings ID and CATEGORY at columns 0 and 1, and
 * the integers ADD_SLOT and MAGICSTONE at columns 2 and 3.
 */
using M2;
public class Storage_Cost_Data : M2TableRow<Storage_Cost_Table, Storage_Cost_Data>
{
	public Storage_Cost_Data()
	{
	}

	public string ID
	{
		get
		{
			return this.GetStringValue(0);
		}
	}

	public string CATEGORY
	{
		get
		{
			return this.GetStringValue(1);
		}
	}

	public M2Int ADD_SLOT
	{
		get
		{
			return this.GetIntValue(2);
		}
	}

	public M2Int MAGICSTONE
	{
		get
		{
			return this.GetIntValue(3);
		}
	}
}
