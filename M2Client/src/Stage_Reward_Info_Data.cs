/*
 * Wraps one Stage_Reward_Info row as typed properties that read values by fixed column index. Each
 * array property gathers a set of interleaved columns once and keeps the result in a private
 * field, so later reads return that same array.
 */
using M2;
public class Stage_Reward_Info_Data : M2TableRow<Stage_Reward_Info_Table, Stage_Reward_Info_Data>
{
	private string[] mREWARD_;

	private M2Int[] mREWARD_VALUE_;

	private string[] mPRIORITY_REWARD_;

	private M2Int[] mPRIORITY_REWARD_VALUE_;

	public Stage_Reward_Info_Data()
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

	public string[] REWARD_
	{
		get
		{
			// Element k is read from column 2+2k, so REWARD_[0] is column 2 and REWARD_[24] is
			// column 50. Its amount sits in the next column, as REWARD_VALUE_[k].
			return this.mREWARD_ ?? (this.mREWARD_ = this.GetStringArray(new int[]
			{
				2,
				4,
				6,
				8,
				10,
				12,
				14,
				16,
				18,
				20,
				22,
				24,
				26,
				28,
				30,
				32,
				34,
				36,
				38,
				40,
				42,
				44,
				46,
				48,
				50
			}));
		}
	}

	public M2Int[] REWARD_VALUE_
	{
		get
		{
			return this.mREWARD_VALUE_ ?? (this.mREWARD_VALUE_ = this.GetIntArray(new int[]
			{
				3,
				5,
				7,
				9,
				11,
				13,
				15,
				17,
				19,
				21,
				23,
				25,
				27,
				29,
				31,
				33,
				35,
				37,
				39,
				41,
				43,
				45,
				47,
				49,
				51
			}));
		}
	}

	public string[] PRIORITY_REWARD_
	{
		get
		{
			return this.mPRIORITY_REWARD_ ?? (this.mPRIORITY_REWARD_ = this.GetStringArray(new int[]
			{
				52,
				54,
				56
			}));
		}
	}

	public M2Int[] PRIORITY_REWARD_VALUE_
	{
		get
		{
			return this.mPRIORITY_REWARD_VALUE_ ?? (this.mPRIORITY_REWARD_VALUE_ = this.GetIntArray(new int[]
			{
				53,
				55,
				57
			}));
		}
	}
}
