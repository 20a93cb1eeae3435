/*
 * Wraps one Tier_PvP_3vs3 row. ID, TIER and TIER_RESET_POINT are integers at columns 0, 1 and 3,
 * and STRING is column 2. The two arrays gather the interleaved reward columns once and cache
 * them.
 */
using M2;
public class Tier_PvP_3vs3_Data : M2TableRow<Tier_PvP_3vs3_Table, Tier_PvP_3vs3_Data>
{
	private string[] mTIER_REWARD_;

	private M2Int[] mTIER_REWARD_VALUE_;

	public Tier_PvP_3vs3_Data()
	{
	}

	public M2Int ID
	{
		get
		{
			return this.GetIntValue(0);
		}
	}

	public M2Int TIER
	{
		get
		{
			return this.GetIntValue(1);
		}
	}

	public string STRING
	{
		get
		{
			return this.GetStringValue(2);
		}
	}

	public M2Int TIER_RESET_POINT
	{
		get
		{
			return this.GetIntValue(3);
		}
	}

	public string[] TIER_REWARD_
	{
		get
		{
			// Element k comes from column 4+2k, and its amount from column 5+2k.
			return this.mTIER_REWARD_ ?? (this.mTIER_REWARD_ = this.GetStringArray(new int[]
			{
				4,
				6,
				8
			}));
		}
	}

	public M2Int[] TIER_REWARD_VALUE_
	{
		get
		{
			return this.mTIER_REWARD_VALUE_ ?? (this.mTIER_REWARD_VALUE_ = this.GetIntArray(new int[]
			{
				5,
				7,
				9
			}));
		}
	}
}
