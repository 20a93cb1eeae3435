/*
 * Presents one row of the Stage table as typed read-only properties, each passing a fixed column
 * position to the base row's int or string getter. Three groups of columns (25 to 27, 40 to 43 and
 * 59 to 64) come back as arrays that are read on first access and cached in the private fields.
 * Every position here must match the one Stage_Table uses for the same column, since both describe
 * one layout.
 */
using M2;
public class Stage_Data : M2TableRow<Stage_Table, Stage_Data>
{
	/// <summary>
	/// Cache for BUFF_SKILL: null until that getter first runs, then the array read from columns 25
	/// to 27.
	/// </summary>
	private string[] mBUFF_SKILL;
	private M2Int[] mPOWER;
	/// <summary>
	/// The BUFF_COST_TYPE and BUFF_COST_AMOUNT caches split columns 59 to 64 between them by
	/// alternation: types on the odd positions, amounts on the even ones.
	/// </summary>
	private string[] mBUFF_COST_TYPE;
	private M2Int[] mBUFF_COST_AMOUNT;

	public Stage_Data()
	{
		
	}


	/// <summary>
	/// Position 0; Stage_Table keys its ID lookup and SelectByID on the same column, so changing
	/// this index means changing both files.
	/// </summary>
	public M2Int ID
	{
		get{ return GetIntValue(0); }
	}


	public string NAME
	{
		get{ return GetStringValue(1); }
	}


	public string STRING
	{
		get{ return GetStringValue(2); }
	}


	public string STRING_BONUS
	{
		get{ return GetStringValue(3); }
	}


	public string SPOT
	{
		get{ return GetStringValue(4); }
	}


	public M2Int COST_NUM
	{
		get{ return GetIntValue(5); }
	}


	public M2Int LEVEL
	{
		get{ return GetIntValue(6); }
	}


	public M2Int STAGE_INDEX
	{
		get{ return GetIntValue(7); }
	}


	public string SPAWN
	{
		get{ return GetStringValue(8); }
	}


	public string ICON
	{
		get{ return GetStringValue(9); }
	}


	public string AMBIENT_TYPE
	{
		get{ return GetStringValue(10); }
	}


	public string STAGEDIALOG_START
	{
		get{ return GetStringValue(11); }
	}


	public string STAGEDIALOG_END
	{
		get{ return GetStringValue(12); }
	}


	public string CLEAR_REWARD
	{
		get{ return GetStringValue(13); }
	}


	public M2Int CLEAR_REWARD_COUNT
	{
		get{ return GetIntValue(14); }
	}


	public string ABYSSAL_PC_BOSS_BUFF
	{
		get{ return GetStringValue(15); }
	}


	public string ABYSSAL_PC_BOSS_BURST
	{
		get{ return GetStringValue(16); }
	}


	public M2Int REWARD_TIMER
	{
		get{ return GetIntValue(17); }
	}


	public M2Int CLEAR_TIMER_STAR3
	{
		get{ return GetIntValue(18); }
	}


	public M2Int SILVER_CHEST
	{
		get{ return GetIntValue(19); }
	}


	public M2Int GOLD_CHEST
	{
		get{ return GetIntValue(20); }
	}


	public M2Int RUBIT_STAR3
	{
		get{ return GetIntValue(21); }
	}


	public M2Int EXP_STAR3
	{
		get{ return GetIntValue(22); }
	}


	public string AMBIENT
	{
		get{ return GetStringValue(23); }
	}


	public string BGM
	{
		get{ return GetStringValue(24); }
	}


	/// <summary>
	/// Numbering jumps from 24 to 28 because positions 25 to 27 are read together as the BUFF_SKILL
	/// array.
	/// </summary>
	public M2Int AUTO_COST_RUBIT_01
	{
		get{ return GetIntValue(28); }
	}


	public string ITEM_SET_INFO
	{
		get{ return GetStringValue(29); }
	}


	public string BOSS_CAM_DATA
	{
		get{ return GetStringValue(30); }
	}


	public string BOSS_DEATH_CAM_DATA
	{
		get{ return GetStringValue(31); }
	}


	public string CLEAR_STRING
	{
		get{ return GetStringValue(32); }
	}


	public string BOSS_MARK
	{
		get{ return GetStringValue(33); }
	}


	public M2Int SILVER_CHEST_RUBIT
	{
		get{ return GetIntValue(34); }
	}


	public M2Int GOLD_CHEST_RUBIT
	{
		get{ return GetIntValue(35); }
	}


	public M2Int PARTY_SUB_JOB_NUM
	{
		get{ return GetIntValue(36); }
	}


	public M2Int PARTY_NPC_NUM
	{
		get{ return GetIntValue(37); }
	}


	public string REQUIRE_STAGE
	{
		get{ return GetStringValue(38); }
	}


	public string CLEAR_REWARD_CATEGORY
	{
		get{ return GetStringValue(39); }
	}


	/// <summary>
	/// Positions 40 to 43 belong to POWER, so the single-value getters resume at 44.
	/// </summary>
	public M2Int POWER_SKILL
	{
		get{ return GetIntValue(44); }
	}


	public M2Int FOOD_REWARD_INFO
	{
		get{ return GetIntValue(45); }
	}


	public M2Int RESOURCE_REWARD_INFO
	{
		get{ return GetIntValue(46); }
	}


	public string REWARD_INFO
	{
		get{ return GetStringValue(47); }
	}


	public string TYPE
	{
		get{ return GetStringValue(48); }
	}


	public string CLEAR_COND
	{
		get{ return GetStringValue(49); }
	}


	public string COST_NAME
	{
		get{ return GetStringValue(50); }
	}


	public string STORAGE_CHECK
	{
		get{ return GetStringValue(51); }
	}


	public M2Int REQUIRE_GUILD_LEVEL
	{
		get{ return GetIntValue(52); }
	}


	public string CAMERA_GROUP
	{
		get{ return GetStringValue(53); }
	}


	public M2Int PARTY_GUILD_NPC_NUM
	{
		get{ return GetIntValue(54); }
	}


	public string PARTY_NPC_COND_TARGET
	{
		get{ return GetStringValue(55); }
	}


	public M2Int PARTY_NPC_COND_COUNT
	{
		get{ return GetIntValue(56); }
	}


	public string PARTY_NPC_COND
	{
		get{ return GetStringValue(57); }
	}


	public string PARTY_NPC_COND_VALUE
	{
		get{ return GetStringValue(58); }
	}


	/// <summary>
	/// Positions 59 to 64 hold the interleaved buff cost pairs, so the next single value sits at
	/// 65.
	/// </summary>
	public string AUTO_SKILL
	{
		get{ return GetStringValue(65); }
	}


	public M2Int OFFLINE_BATTLE_EXP
	{
		get{ return GetIntValue(66); }
	}


	public M2Int OFFLINE_BATTLE_TIME
	{
		get{ return GetIntValue(67); }
	}


	public string FIRST_CLEAR_REWARD
	{
		get{ return GetStringValue(68); }
	}


	public M2Int FIRST_CLEAR_REWARD_VALUE
	{
		get{ return GetIntValue(69); }
	}


	public string[] BUFF_SKILL
	{
		get{
			// The null check makes the read happen once per row object. Later calls return the
			// same array instance, so a caller that changes an element changes it for every later
			// reader. If the base read yields null, the next call reads again.
			if (mBUFF_SKILL == null)
			{
				mBUFF_SKILL = GetStringArray (25, 26, 27);
			}
			return mBUFF_SKILL;
		}
	}


	public M2Int[] POWER
	{
		get{
			if (mPOWER == null)
			{
				// Elements follow column order, so POWER[0] is column 40, the column
				// Stage_Table.SelectByPOWER1 tests.
				mPOWER = GetIntArray (40, 41, 42, 43);
			}
			return mPOWER;
		}
	}


	public string[] BUFF_COST_TYPE
	{
		get{
			if (mBUFF_COST_TYPE == null)
			{
				// A stride of two pairs each type with the amount in the next column:
				// BUFF_COST_TYPE[1] comes from 61 and BUFF_COST_AMOUNT[1] from 62.
				mBUFF_COST_TYPE = GetStringArray (59, 61, 63);
			}
			return mBUFF_COST_TYPE;
		}
	}


	public M2Int[] BUFF_COST_AMOUNT
	{
		get{
			if (mBUFF_COST_AMOUNT == null)
			{
				mBUFF_COST_AMOUNT = GetIntArray (60, 62, 64);
			}
			return mBUFF_COST_AMOUNT;
		}
	}


}
