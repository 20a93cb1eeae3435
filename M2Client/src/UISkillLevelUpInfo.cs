/*
 * Fills one row of a skill level-up list. For a row index it looks up the skill's level-up type
 * entry and hides the row when that index holds no effect; otherwise it shows the level (index +
 * 2) and a formatted effect description. UpdateLevelUpInfo picks the class path or the guild-skill
 * path from Type. Both paths read SkillDetailInfo, so it must be assigned before any update.
 */
using UnityEngine;

public class UISkillLevelUpInfo : MonoBehaviour
{
	public UISkillDetailInfo	SkillDetailInfo		= null;

	public PageSkillDetailInfo.InfoType Type;

	/// <summary>
	/// 스킬레벨 Label
	/// </summary>
	public UILabel					SkillLevelLabel		= null;

	/// <summary>
	///	Skill 설명 Label
	/// </summary>
	public UILabel					SkillDescLabel		= null;

	/// <summary>
	/// 인덱스에 해당하는 내용이 있는지 체크
	/// </summary>
	/// <param name="index"> 체크 할 Index </param>
	private bool IsExistenceContent(int index)
	{		
		Skill_Level_Up_Type_Data levelUPTypeData = M2TableDB.Skill_Level_Up_Type.GetDataByNAME(SkillDetailInfo.SkillData.SkillTableData.SKILL_LEVEL_UP_TYPE);
		// The table entry is fetched again here, and the index counts as valid only within
		// LV_EFFECT's length.
		if(index < 0 || levelUPTypeData.LV_EFFECT.Length <= index)
			return false;
		return true;
	}

	public void UpdateLevelUpInfo(int index)
	{
		if(Type == PageSkillDetailInfo.InfoType.CLASS)
			ClassUpdateLevelUpInfo(index);
		else
			GuildSkillUpdateLevelUpInfo(index);
	}

	/// <summary>
	/// 암기의 추가 효과 정보 Wrap Update 하기
	/// </summary>
	public void ClassUpdateLevelUpInfo(int index)
	{
		if(StringExt.IsNullOrEmtpyOrZero(SkillDetailInfo.SkillData.SkillTableData.SKILL_LEVEL_UP_TYPE))
		{
			gameObject.SetActive(false);
			return;
		}

		Skill_Level_Up_Type_Data levelUPTypeData = M2TableDB.Skill_Level_Up_Type.GetDataByNAME(SkillDetailInfo.SkillData.SkillTableData.SKILL_LEVEL_UP_TYPE);

		if(!IsExistenceContent(index) || StringExt.IsNullOrEmtpyOrZero(levelUPTypeData.LV_EFFECT[index]))
		{
			gameObject.SetActive(false);
			return;
		}

		gameObject.SetActive(true);

		// Row 0 shows level 2, row 1 shows level 3, and so on.
		int			level		= index + 2;
		Color		labelColor;
		// Green marks levels gained since BeforeSkillLevel. For example, with BeforeSkillLevel 3
		// and SkillLevel 5, levels 4 and 5 are green and the rest white.
		if(SkillDetailInfo.BeforeSkillLevel < level && level <= SkillDetailInfo.SkillData.SkillLevel)
			labelColor	= Color.green;
		else
			labelColor	= Color.white;

		SkillLevelLabel.text	= level.ToString();
		SkillLevelLabel.color	= labelColor;

		int	unitLevel		= SkillDetailInfo.UnitLevel / 10;

		// The description alone turns gray for levels above the current skill level, overriding
		// green or white; the level label keeps its color.
		labelColor	= SkillDetailInfo.SkillData.SkillLevel < level ? Color.gray : labelColor;

		SkillDescLabel.color	= labelColor;

		string	key			= string.Format("SKILL_DESC_{0}", levelUPTypeData.LV_EFFECT[index]);
		// The cast applies to LV_VALUE before the multiply, so any fraction is dropped first; a
		// stored 150 prints as 15.
		SkillDescLabel.text		= M2Util.OutputStringFormat(key, StringType.SKILL, new object[] { (int)levelUPTypeData.LV_VALUE[index] * 0.1f });
	}

	/// <summary>
	/// 암기의 추가 효과 정보 Wrap Update 하기
	/// </summary>
	public void GuildSkillUpdateLevelUpInfo(int index)
	{
		Skill_Level_Up_Type_Data levelUPTypeData = M2TableDB.Skill_Level_Up_Type.GetDataByNAME(SkillDetailInfo.SkillData.SkillTableData.SKILL_LEVEL_UP_TYPE);

		// The guild path hides the row when the value at this index, as text, is empty or zero.
		if(!IsExistenceContent(index) || StringExt.IsNullOrEmtpyOrZero(levelUPTypeData.LV_VALUE[index].ToString()))
		{
			gameObject.SetActive(false);
			return;
		}

		gameObject.SetActive(true);

		int			level		= index + 2;
		Color		labelColor	= Color.white;

		SkillLevelLabel.text	= level.ToString();
		SkillLevelLabel.color	= labelColor;

		labelColor				= SkillDetailInfo.SkillData.SkillLevel < level ? Color.gray : labelColor;
		SkillDescLabel.color	= labelColor;

		// The description key is fixed; only the value changes by row.
		SkillDescLabel.text		= M2Util.OutputStringFormat("SKILL_DESC_INCREASE_BUFF", StringType.SKILL, new object[] { (int)levelUPTypeData.LV_VALUE[index] * 0.1f });
	}


}
