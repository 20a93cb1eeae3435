/*
 * Wraps one Tier_TownBattle row, whose first four columns match the 3vs3 tier row. Three
 * consecutive POINT_STAR integers follow at columns 4 to 6, which push the interleaved reward name
 * and amount columns to 7 through 12. Each array is built once and cached.
 */
using M2;
public class Tier_TownBattle_Data : M2TableRow<Tier_TownBattle_Table, Tier_TownBattle_Data>
{
	private M2Int[] mPOINT_STAR;

	private string[] mTIER_REWARD_;

	private M2Int[] mTIER_REWARD_VALUE_;

	public Tier_TownBattle_Data()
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

	public M2Int[] POINT_STAR
	{
		get
		{
			return this.mPOINT_STAR ?? (this.mPOINT_STAR = this.GetIntArray(new int[]
			{
				4,
				5,
				6
			}));
		}
	}

	public string[] TIER_REWARD_
	{
		get
		{
			return this.mTIER_REWARD_ ?? (this.mTIER_REWARD_ = this.GetStringArray(new int[]
			{
				7,
				9,
				11
			}));
		}
	}

	public M2Int[] TIER_REWARD_VALUE_
	{
		get
		{
			return this.mTIER_REWARD_VALUE_ ?? (this.mTIER_REWARD_VALUE_ = this.GetIntArray(new int[]
			{
				8,
				10,
				12
			}));
		}
	}
}
