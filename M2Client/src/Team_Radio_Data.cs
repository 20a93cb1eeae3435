/*
 * Wraps one Team_Radio row as read-only properties: the integers ID and INDEX from columns 0 and
 * 4, and strings from columns 1, 2, 3 and 5.
 */
using M2;
public class Team_Radio_Data : M2TableRow<Team_Radio_Table, Team_Radio_Data>
{
	public Team_Radio_Data()
	{
	}

	public M2Int ID
	{
		get
		{
			return this.GetIntValue(0);
		}
	}

	public string NAME
	{
		get
		{
			return this.GetStringValue(1);
		}
	}

	public string TYPE
	{
		get
		{
			return this.GetStringValue(2);
		}
	}

	public string STRING
	{
		get
		{
			return this.GetStringValue(3);
		}
	}

	public M2Int INDEX
	{
		get
		{
			return this.GetIntValue(4);
		}
	}

	public string MOTIONID
	{
		get
		{
			return this.GetStringValue(5);
		}
	}
}
