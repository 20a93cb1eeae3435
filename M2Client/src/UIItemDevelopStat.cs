/*
 * Turns one equipment item and an upgrade type into a stat preview. Initialize picks which
 * GItemHelper update functions fill the main stat, sub stat, grade mark and lock arrays, and
 * passes the planned gains on to them. Every branch refreshes the sub stat grade marks, and only
 * power-up touches LockStat.
 */
using System;
using M2;
using UnityEngine;
using M2Client;
/// <summary>
/// Fills the main and sub stat preview for one upgrade type using the planned grade, level and
/// break-limit gains.
/// </summary>
public class UIItemDevelopStat : MonoBehaviour
{
	[Serializable]
	public enum ITEM_DEVELOP_TYPE
	{
		LEVELUP = 0,
		GRADEUP = 1,
		BREAKLIMIT = 2,
		CHANGE_RARITY = 3,
		POWERUP = 4,
		CHANGE_SET_EFFECT = 5,
		COMPOSE = 6,
		/// <summary>
		/// Without an explicit value this member takes 7, one after COMPOSE.
		/// </summary>
		IMM_LEVELUP
	}

	public UIItemDevelopStatSlot[] MainStat;
	public UIItemDevelopStatSlot[] SubStat;
	public UISubStatGradeMark[] SubStatGradeMarks;
	public GameObject[] LockStat;

	/// <summary>
	/// The plus values default to 0 when the caller omits them.
	/// </summary>
	public void Initialize(EquipItem equipItem, ITEM_DEVELOP_TYPE type, int plusGrade = 0, int plusLevel = 0, int plusBreakLimitCount = 0)
	{
		// There is no default case, so a value cast outside the listed members updates nothing.
		switch (type)
		{
			case ITEM_DEVELOP_TYPE.LEVELUP:
			case ITEM_DEVELOP_TYPE.BREAKLIMIT:
			case ITEM_DEVELOP_TYPE.CHANGE_RARITY:
			case ITEM_DEVELOP_TYPE.CHANGE_SET_EFFECT:
			case ITEM_DEVELOP_TYPE.COMPOSE:
			case ITEM_DEVELOP_TYPE.IMM_LEVELUP:
				GItemHelper.UpdateMainStatLabelForItemDevelop(equipItem, MainStat, plusGrade, plusLevel, plusBreakLimitCount);
				GItemHelper.UpdateSubStatLabelForItemDevelop(equipItem, SubStat, plusGrade, plusLevel, plusBreakLimitCount);
				GItemHelper.UpdateSubStatGradeMark(equipItem, SubStatGradeMarks);
				break;

			case ITEM_DEVELOP_TYPE.POWERUP:
				GItemHelper.UpdateMainStatLabelForItemDevelop(equipItem, MainStat, plusGrade, plusLevel, plusBreakLimitCount);
				// Power-up shows sub stats without the plus values and also updates the lock
				// markers.
				GItemHelper.UpdateSubStatLabelForPowerUp(equipItem, SubStat);
				GItemHelper.UpdateShowSubLockState(equipItem, LockStat);
				GItemHelper.UpdateSubStatGradeMark(equipItem, SubStatGradeMarks);
				break;

			case ITEM_DEVELOP_TYPE.GRADEUP:
				// Grade-up's main stat takes only plusGrade; level and break-limit gains reach
				// only the sub stat call.
				GItemHelper.UpdateMainStatLabelForGradeUp(equipItem, MainStat, plusGrade);
				GItemHelper.UpdateSubStatLabelForItemGradeUp(equipItem, SubStat, plusGrade, plusLevel, plusBreakLimitCount);
				GItemHelper.UpdateSubStatGradeMark(equipItem, SubStatGradeMarks);
				break;
		}
	}
}
