/*
 * Holds the player's VIP powers and applies them to game values. InitVipSystem builds a per-level
 * table that is cumulative, each level starting from clones of the previous level's powers. It
 * then builds the active table for the player's current VIP level, where later levels overwrite
 * the same power type. Value queries read the active table, and a sign from GetMultiply turns
 * penalty powers into reductions. Index queries read the per-level table. UpdateActiveVipPowerDic
 * also writes into the per-level table, so it needs InitAllVipPowerDic to have run first; both
 * leave their tables empty while the VIP content lock is set.
 */
using UnityEngine;
using System.Collections.Generic;
using M2;

public class VipSystem : MonoBehaviour 
{
	/// <summary>
	/// Returns the VipSystem held by GameManager rather than a static field of its own.
	/// </summary>
	public static VipSystem Instance
	{
		get { return GameManager.Instance.VipSystem; }
	}

	public class VipPowerInfo
	{
		public SytaVia.VIPPowerType Type;
		public SytaVia.VIPPowerValueType ValueType;
		public M2Int Value;
		public string String;

		/// <summary>
		/// Gives each level its own entry, so overwriting a power at one level does not change the
		/// entry it was cloned from.
		/// </summary>
		public VipPowerInfo Clone()
		{
			VipPowerInfo info = new VipPowerInfo();
			info.Type = Type;
			info.ValueType = ValueType;
			info.Value = Value;
			info.String = String;

			return info;
		}
	}

	/// <summary>
	/// Per VIP level, every power active at that level including the inherited ones; the listable
	/// dictionary gives both type lookup and index order.
	/// </summary>
	private Dictionary<M2Int /*LEVEL*/, ListableDictionary<SytaVia.VIPPowerType, VipPowerInfo>> mAllVipPowerDic = new Dictionary<M2Int, ListableDictionary<SytaVia.VIPPowerType, VipPowerInfo>>();
	private Dictionary<SytaVia.VIPPowerType, VipPowerInfo> mActiveVipPowerDic = new Dictionary<SytaVia.VIPPowerType, VipPowerInfo>(default(VIPPowerTypeComparer));
	public M2Int MaxVipLevel { get; private set; }

	public void Clear()
	{
		mAllVipPowerDic.Clear();
		mActiveVipPowerDic.Clear();
	}

	public void InitVipSystem()
	{
		InitAllVipPowerDic();
		UpdateActiveVipPowerDic();
	}
	/// <summary>
	/// Walks VIP_SET rows from level 1 and stops at the first missing level. Example: level 1 lists
	/// GOLD and EXP_QUEST and level 2 lists GOLD; level 2 clones both, then GOLD takes level 2's
	/// values, giving 2 entries. With no level 1 row, MaxVipLevel becomes 0. A set content lock
	/// returns before MaxVipLevel is touched.
	/// </summary>
	private void InitAllVipPowerDic()
	{
		mAllVipPowerDic.Clear();

		if (GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.VIP_LEVEL) != 0)
			return;

		int level = 1;
		VIP_SET_Data vipSetData;
		while (M2TableDB.VIP_SET.rowsByLEVEL.TryGetValue(level, out vipSetData))
		{            
			mAllVipPowerDic.Add(level, new ListableDictionary<SytaVia.VIPPowerType, VipPowerInfo>());

            //레벨에 따른 중첩
            if (mAllVipPowerDic.ContainsKey(level - 1))
            {
                ListableDictionary<SytaVia.VIPPowerType, VipPowerInfo> powerList = mAllVipPowerDic[level - 1];

                for(int i = 0; i < powerList.Count; ++i)
                {
                    VipPowerInfo info = powerList.List[i];
                    mAllVipPowerDic[level].Add(info.Type, info.Clone());
                }
            }

			for (int i = 0; i < vipSetData.POWER_.Length; ++i)
			{
				string powerType = vipSetData.POWER_[i];

				if (powerType.IsNullOrEmtpyOrZero())
					continue;
				
				SytaVia.VIPPowerType eType = powerType.ToEnumFast(default(SytaVia.VIPPowerType));
				VipPowerInfo info = null;

                // A type already present, whether inherited or listed earlier in the same row, is
                // updated in place, so the last occurrence in the row wins.
                if (false == mAllVipPowerDic[level].TryGetValue(eType, out info))
                {
                    info = new VipPowerInfo();
                    mAllVipPowerDic[level].Add(eType, info);
                }

				mAllVipPowerDic[level][eType].Type = eType;
				mAllVipPowerDic[level][eType].ValueType = vipSetData.VALUE_TYPE_[i].ToEnumFast(default(SytaVia.VIPPowerValueType));
				mAllVipPowerDic[level][eType].Value = vipSetData.POWER_VALUE_[i];
				mAllVipPowerDic[level][eType].String = vipSetData.POWER_STRING_[i];
			}

			level++;
		}

		MaxVipLevel = level-1;
	}	

    void OnDestroy()
    {
    }


	/// <summary>
	/// Rebuilds from scratch. It replays levels 1 up to the player's VIP level, so a power listed
	/// at several levels ends with the highest level's values. It also copies Type and String back
	/// into the per-level table for each level. The goods bonus is refreshed last so it reads the
	/// rebuilt values, and a set content lock returns before that refresh.
	/// </summary>
	public void UpdateActiveVipPowerDic()
	{
		mActiveVipPowerDic.Clear();

		if (GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.VIP_LEVEL) != 0)
			return;

		for (int i = 1; i <= Player.Instance.VipLevel; ++i)
		{	
			VIP_SET_Data vipSetData = M2TableDB.VIP_SET.GetDataByLEVEL(i);

			for (int j = 0; j < vipSetData.POWER_.Length; ++j)
			{				
				string powerType = vipSetData.POWER_[j];

				if (powerType.IsNullOrEmtpyOrZero())
					continue;

				SytaVia.VIPPowerType eType = powerType.ToEnumFast(default(SytaVia.VIPPowerType));

				VipPowerInfo info = null;
				if (false == mActiveVipPowerDic.TryGetValue(eType, out info))
				{
					info = new VipPowerInfo();					
					mActiveVipPowerDic.Add(eType, info);
				}
				
				mAllVipPowerDic[i][eType].Type = eType;

				mActiveVipPowerDic[eType].Type = eType;
				mActiveVipPowerDic[eType].ValueType = vipSetData.VALUE_TYPE_[j].ToEnumFast(default(SytaVia.VIPPowerValueType));
				mActiveVipPowerDic[eType].Value = vipSetData.POWER_VALUE_[j];
				mActiveVipPowerDic[eType].String = vipSetData.POWER_STRING_[j];
				
				mAllVipPowerDic[i][eType].String = vipSetData.POWER_STRING_[j];
			}            
		}

        // Goods 상점 할인 VIP 적용
        Player.Instance.UpdateGoodsBonusOfVip();
	}

	public bool HasVipPower(SytaVia.VIPPowerType type)
	{		
		return mActiveVipPowerDic.ContainsKey(type);		
	}

	/// <summary>
	/// True if the player has at least one of the given powers; an empty array gives false.
	/// </summary>
	public bool HasVipPower(params SytaVia.VIPPowerType[] types)
	{
		for (int i = 0; i < types.Length; ++i)
		{
			if (HasVipPower(types[i]) == true)
				return true;
		}

		return false;
	}

	/// <summary>
	/// Counts the powers for a level in the cumulative table, so a higher level never counts fewer
	/// than the levels below it; unknown levels give 0.
	/// </summary>
	public int GetVipPowerCount(int vipLevel)
	{
		if (mAllVipPowerDic.ContainsKey(vipLevel))
		{
			return mAllVipPowerDic[(M2Int)vipLevel].Count;
		}

		return 0;
	}

	public VipPowerInfo GetVipPowerInfo(SytaVia.VIPPowerType type)
	{
		VipPowerInfo info = null;
		mActiveVipPowerDic.TryGetValue(type, out info);

		return info;
	}

	/// <summary>
	/// Index order follows insertion: inherited powers first, then new ones from that level's row.
	/// Returns null for an unknown level or an out-of-range index.
	/// </summary>
	public VipPowerInfo GetVipPowerInfoByIndex(int vipLevel, int index)
	{
		if (false == mAllVipPowerDic.ContainsKey(vipLevel))
		{
			return null;
		}

		if (index < 0 || index >= mAllVipPowerDic[vipLevel].Count)
		{
			return null;
		}

		return mAllVipPowerDic[vipLevel].List[index];
	}

	/// <summary>
	/// ADD adds Value times the sign; PERCENT adds an integer-divided percentage, e.g. value 250
	/// and Value 10 give 250 + 25 = 275, or 225 for a penalty power. Without the power, or for any
	/// other value type, the value comes back unchanged.
	/// </summary>
	public int GetVipPowerAppliedValue(SytaVia.VIPPowerType type, int value)
	{
		VipPowerInfo info = GetVipPowerInfo(type);
		if (null != info)
		{
			switch (info.ValueType)
			{
				case SytaVia.VIPPowerValueType.ADD:				
					return value + info.Value * GetMultiply(type);
				case SytaVia.VIPPowerValueType.PERCENT:
					return value + ((value * info.Value) / 100) * GetMultiply(type);
			}			
		}

		return value;
	}

	/// <summary>
	/// Returns only the change that GetVipPowerAppliedValue would add, with the same integer
	/// division and sign, and 0 when the power is missing.
	/// </summary>
	public int GetAddValue(SytaVia.VIPPowerType type, int value)
	{
		VipPowerInfo info = GetVipPowerInfo(type);
		if (null != info)
		{
			switch (info.ValueType)
			{
				case SytaVia.VIPPowerValueType.ADD:
					return info.Value * GetMultiply(type);
				case SytaVia.VIPPowerValueType.PERCENT:
					return ((value * info.Value) / 100) * GetMultiply(type);
			}
		}

		return 0;
	}

	/// <summary>
	/// Returns the raw table value with its sign for both value types, with no percentage applied.
	/// </summary>
	public int GetApplyValue(SytaVia.VIPPowerType type)
	{
		VipPowerInfo info = GetVipPowerInfo(type);
		if (null != info)
		{
			switch (info.ValueType)
			{
				case SytaVia.VIPPowerValueType.ADD:
					return info.Value * GetMultiply(type);
				case SytaVia.VIPPowerValueType.PERCENT:
					return info.Value * GetMultiply(type);
			}
		}

		return 0;
	}

	/// <summary>
	/// Only PERCENT powers have a ratio, e.g. 10 becomes 0.1; the sign from GetMultiply is not
	/// applied. ADD logs an error and returns 0.
	/// </summary>
	public double GetRatio(SytaVia.VIPPowerType type)
	{
		VipPowerInfo info = GetVipPowerInfo(type);
		if (null != info)
		{
			switch (info.ValueType)
			{
				case SytaVia.VIPPowerValueType.ADD:
					Debug.LogErrorFormat("VIPPowerValueType 오류 : {0} 파워에 {1} 타입 사용 불가", type, info.ValueType);
					return 0;

				case SytaVia.VIPPowerValueType.PERCENT:
					return info.Value * 0.01;                   			
			}
		}

		return 0;
	}

	/// <summary>
	/// +1 for bonus powers and -1 for penalty powers. A type in neither group logs an error and is
	/// treated as +1.
	/// </summary>
	private int GetMultiply(SytaVia.VIPPowerType type)
	{
		switch (type)
		{
			case SytaVia.VIPPowerType.EXP_QUEST:
			case SytaVia.VIPPowerType.EXP_BOSS:
			case SytaVia.VIPPowerType.EXP_GUILD_BOSS:
			case SytaVia.VIPPowerType.EXP_BATTLE_ARENA:
			case SytaVia.VIPPowerType.EXP_PROTECT:
			case SytaVia.VIPPowerType.EXP_OFFLINE_TIME_ADD_RATIO:
			case SytaVia.VIPPowerType.GOODS_BONUS_EXP_STONE:
			case SytaVia.VIPPowerType.EXP_TOWN:
			case SytaVia.VIPPowerType.EXP_DROP:
			case SytaVia.VIPPowerType.EXP_EVENT_STAGE:
			case SytaVia.VIPPowerType.EXP_RAID:
			case SytaVia.VIPPowerType.EXP_GUILD_RAID:
			case SytaVia.VIPPowerType.USE_MY_BEST_EXP_TIME:
			case SytaVia.VIPPowerType.GOODS_BONUS_STONE_INVITE:
			case SytaVia.VIPPowerType.GOODS_BONUS_STONE_WAY:
			case SytaVia.VIPPowerType.GOODS_BONUS_SOUL_INVITE:
			case SytaVia.VIPPowerType.GOODS_BONUS_SOUL_WAY:
			case SytaVia.VIPPowerType.EXP_FLOOR_BOSS_FAIL:
				return 1;
            case SytaVia.VIPPowerType.GOLD_PENALTY_MONSTER_KILL:
            case SytaVia.VIPPowerType.ENCHANT_MONSTER_FENALTY_CHANCE:
            case SytaVia.VIPPowerType.GRADE_MONSTER_FENALTY_CHANCE:
            case SytaVia.VIPPowerType.GRADE_LEGEND_MONSTER_FENALTY_CHANCE:
            case SytaVia.VIPPowerType.ENCHANT_BUFF:
                return -1;
			default:
				Debug.LogErrorFormat("VIPPowerType must be located in this switch case statement.");
				return 1;
		}
	}

	/// <summary>
	/// Hides the label when the player lacks the power. A vipLevel of -1 means the player's own
	/// level. With usePowerValue, the text comes from the CODE_VIP_POWER_&lt;type&gt; string,
	/// formatted with the power's value; if that string is empty, the label is hidden.
	/// </summary>
	public void ApplyVipLabelAttribute(UIVipLabel label, SytaVia.VIPPowerType type, bool usePowerValue, int vipLevel = -1)
	{
		if (null == label)
		{
			return;
		}

		if (false == HasVipPower(type))
		{
			label.gameObject.SetActive(false);
			return;
		}

		int lvl = 0;
		if (vipLevel == -1)
		{
			lvl = Player.Instance.VipLevel;
		}
		else
		{
			lvl = vipLevel;
		}

		if (usePowerValue)
		{
			string str = string.Empty;
			VipPowerInfo info = GetVipPowerInfo(type);
			if (null != info)
			{
				string codeKey = string.Format("CODE_VIP_POWER_{0}", type);
				str = M2Util.OutputString(codeKey, StringType.UI);			
			}

			if (false == string.IsNullOrEmpty(str))
			{
				string text = string.Format(str, info.Value);	

				label.gameObject.SetActive(true);
				label.SetVipLabelWithPowerValue(lvl, text);		
			}
			else
			{
				label.gameObject.SetActive(false);
			}		
		}
		else
		{
			label.gameObject.SetActive(true);
			label.SetVipLabel(lvl);
			return;
		}
	}

	/// <summary>
	/// Returns the VIP level shown for this reward slot as Key and the extra reward amount as
	/// Value. Monthly bonuses match VIP_Login_Bonus rows whose 1-based INDEX equals index + 1,
	/// using the first match. Weekly bonuses read the slot's VipLevel and BonusValue from the week
	/// table. Each type falls back to the last bonus data when the current one is null.
	/// </summary>
	public KeyValuePair<int, int> CheckLoginRewardMultiply(UIVipLabel label, int index, LoginBonusType type)
	{
		int loginBonusID = 0;
		int showVipLevel = 0;
		int bonusValue = 0;

		if (LoginBonusType.MONTHLY == type)
		{
            SytaVia.LoginBonusData data = Player.Instance.LoginBonusData;

            if (data == null)
                data = Player.Instance.LastLoginBonusData;

            loginBonusID = data.Id;
			List<VIP_Login_Bonus_Data> list = M2TableDB.VIP_Login_Bonus.SelectByLOGIN_BONUS_ID(loginBonusID);
			List<VIP_Login_Bonus_Data> selectedList = list.FindAll(x => x.INDEX - 1 == index);

			if (selectedList.Count >= 1)
			{
				if (selectedList.Count > 1)
				{
					Debug.LogErrorFormat("VIP_Login_Bonus 테이블에 Login_Bonus_ID : {0} / Index : {1} 인 값이 2개 이상 있습니다.", loginBonusID, index + 1);
				}
				
				VIP_Login_Bonus_Data vipLoginBonusData = selectedList[0];
					showVipLevel = vipLoginBonusData.GRADE;
				bonusValue = vipLoginBonusData.INCREASE_VALUE;
			}
		}
		else if (LoginBonusType.WEEKLY_DEFAULT == type)
		{
            SytaVia.LoginBonusWeekData data = Player.Instance.LoginBonusWeekData;

            if (data == null)
                data = Player.Instance.LastLoginBonusWeekData;

            loginBonusID = data.Id;
			SytaVia.LoginBonusWeekInfo info;
			if (TableDataMgr.Instance.LoginBonusWeekTable.TryGetValue(loginBonusID, out info))
			{
				if (null != info)
				{
					showVipLevel = info.Reward[index].VipLevel;
					bonusValue = info.Reward[index].BonusValue;
				}
			}
		}
		else if (LoginBonusType.WEEKLY_ADDITIONAL == type)
		{
            SytaVia.LoginBonusWeekData data = Player.Instance.AdditionalLoginBonusWeekData;

            if(data == null)
                data = Player.Instance.LastAdditionalLoginBonusWeekData;

            loginBonusID = data.Id;
			SytaVia.LoginBonusWeekInfo info;
			if (TableDataMgr.Instance.LoginBonusWeekTable.TryGetValue(loginBonusID, out info))
			{
				if (null != info)
				{
					showVipLevel = info.Reward[index].VipLevel;
					bonusValue = info.Reward[index].BonusValue;
				}
			}
		}

		// The label shows the bonus percent whenever one exists, even if the player's VIP level is
		// too low to receive it.
		if (bonusValue > 0)
		{
			string vipLabel = M2Util.OutputStringFormat(M2StrID.CODE_VIP_POWER_LOGIN_REWARD_MULTIPLY, bonusValue);

			label.gameObject.SetActive(true);
			label.SetVipLabelWithPowerValue(showVipLevel, vipLabel);
		}
		else
		{
			label.gameObject.SetActive(false);	
		}

		// A slot needing a higher VIP level yields a bonus of 0 but still reports the required
		// level.
		if (showVipLevel > Player.Instance.VipLevel)
			return new KeyValuePair<int,int>(showVipLevel, 0);

		if (LoginBonusType.MONTHLY == type)
		{
			Login_Bonus_Data table =  M2TableDB.Login_Bonus.GetDataByID(loginBonusID);
			int rewardValue = (int)table.REWARD_VALUE_[index];
			// Integer percentage of the slot's reward: 150 at 20 percent gives 30, and 7 at 10
			// percent gives 0.
			int plusValue = (rewardValue * bonusValue) / 100;
			return new KeyValuePair<int,int>(showVipLevel, plusValue);
		}
		else if (LoginBonusType.WEEKLY_DEFAULT == type || LoginBonusType.WEEKLY_ADDITIONAL == type)
		{
			SytaVia.LoginBonusWeekInfo table = TableDataMgr.Instance.LoginBonusWeekTable[loginBonusID];
			SytaVia.LoginBonusWeekRewardItem reward = table.Reward[index];
			int rewardValue = reward.RewardAmount;
			int plusValue = (rewardValue * bonusValue) / 100;
			return new KeyValuePair<int, int>(showVipLevel, plusValue);
		}

		// Reached only for a type outside the three handled ones, which leaves the level at 0 and
		// the label hidden.
		return new KeyValuePair<int, int>(showVipLevel, 0);
	}

	/// <summary>
	/// Vip에 따른 경험치 보정 시스템 메세지 출력
	/// </summary>        
	public void ShowTownExpSystemMessageByQuest(int id, int questlevel = 0, SytaVia.RandomQuestRankType rankType = SytaVia.RandomQuestRankType.NONE)
	{		
		// 마을 필드 경험치 보정 체크
		int exp = 0;
		// A positive quest level marks a random quest, whose town experience comes from the rank
		// column for that level. Otherwise the quest row's TOWN_EXP is used. An unknown rank logs
		// an error and leaves exp at 0, so no message is shown.
		if (questlevel > 0) //랜덤 퀘스트
		{
			Quest_Reward_Rank_Data data = M2TableDB.Quest_Reward_Rank.GetDataByLEVEL(questlevel);
			
			switch (rankType)
			{
				case SytaVia.RandomQuestRankType.C:
					exp = (int)data.TOWN_EXP_C;
					break;
				case SytaVia.RandomQuestRankType.B:
					exp = (int)data.TOWN_EXP_B;
					break;
				case SytaVia.RandomQuestRankType.A:
					exp = (int)data.TOWN_EXP_A;
					break;
				case SytaVia.RandomQuestRankType.S:
					exp = (int)data.TOWN_EXP_S;
					break;
				case SytaVia.RandomQuestRankType.RANK_S_PLUS:
					exp = (int)data.TOWN_EXP_S_PLUS;
					break;
				case SytaVia.RandomQuestRankType.SS:
					exp = (int)data.TOWN_EXP_SS;
					break;
				case SytaVia.RandomQuestRankType.RANK_SS_PLUS:
					exp = (int)data.TOWN_EXP_SS_PLUS;
					break;
				default:
					Debug.LogErrorFormat("랜덤퀘스트 랭크타입이 존재하지 않습니다. RankType {0}", rankType);
					break;
			}
		}

		else //일반 퀘스트
		{
			Quest_Data data = M2TableDB.Quest.GetDataByID(id);

			exp = (int)data.TOWN_EXP;
		} 

		// Vip 퀘스트 마을 경험치 보정 적용
		if (exp > 0)
		{
			int newExp = GetVipPowerAppliedValue(SytaVia.VIPPowerType.EXP_TOWN, exp);       

			string systemMessage = null;

			// When EXP_TOWN changes the amount, the new value is wrapped in a color tag built from
			// GUIColor.BuffText as RGBA hex; otherwise the plain amount is shown.
			if (exp != newExp)
			{
                //퀘스트 마을 경험치 증감 처리
                string colorString = UnityEngine.ColorUtility.ToHtmlStringRGBA(GUIColor.BuffText);
                string colorTextString = string.Format("[{0}]{1}[-]", colorString, newExp);

				systemMessage = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_SYSTEMMSG_ACQUIRE_TOWN_EXP, colorTextString);
			}
			else
			{
				systemMessage = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_SYSTEMMSG_ACQUIRE_TOWN_EXP, exp);
			}

            SystemMessageData.Create(systemMessage, SystemMessageType.NORMAL).Show();
		}	

		return;
	}

	public static SytaVia.VIPPowerType[] ExpOperationEventListTypes = new SytaVia.VIPPowerType[]
	{
		SytaVia.VIPPowerType.EXP_QUEST,
	};

	/// <summary>
	/// Public static arrays: any caller can change an element, and the change is then seen
	/// everywhere.
	/// </summary>
	public static SytaVia.VIPPowerType[] EtcOperationEventListTypes = new SytaVia.VIPPowerType[]
	{
		SytaVia.VIPPowerType.GOLD_MONSTER_KILL,
		SytaVia.VIPPowerType.EXP_TOWN,
		SytaVia.VIPPowerType.EXP_RANDOM_QUEST,
		SytaVia.VIPPowerType.GOLD_RANDOM_QUEST,
		SytaVia.VIPPowerType.EXP_FLOOR_BOSS_SUCCESS,
		SytaVia.VIPPowerType.EXP_FLOOR_BOSS_FAIL,
		SytaVia.VIPPowerType.EXP_THREE_ARG,
		SytaVia.VIPPowerType.ENCHANT_MONSTER_FENALTY_CHANCE ,
		SytaVia.VIPPowerType.GRADE_MONSTER_FENALTY_CHANCE,
		SytaVia.VIPPowerType.GRADE_LEGEND_MONSTER_FENALTY_CHANCE,
		SytaVia.VIPPowerType.GOLD_PENALTY_MONSTER_KILL,
		SytaVia.VIPPowerType.MONSTER_CRITICAL_CHANCE,
		SytaVia.VIPPowerType.GOLD_BUFF,
		SytaVia.VIPPowerType.GOLD,
		SytaVia.VIPPowerType.ENCHANT_BUFF, 
		SytaVia.VIPPowerType.GOLD_CRITICAL, 
        SytaVia.VIPPowerType.MAGIC_STONE_BUFF, 
        SytaVia.VIPPowerType.MAGIC_STONE_CRITICAL, 
        SytaVia.VIPPowerType.GOLD_BUFF_GROW
	};
}
