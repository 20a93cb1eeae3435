/*
 * Fills a stat panel of main and sub rows with stat names, base values from one UnitStat and
 * comparison text from a second. Each of the four public setters sets the display flags, picks the
 * stat for each row and then calls UpdateUI. UpdateUI writes the names first, then the values, add
 * text and arrows. mUseAdditional colours the names. mUSeAddStatAdditional shows the second stat
 * as a signed bonus; otherwise the second stat is read as a changed value and shown only where it
 * differs. Rows whose type is NONE get no value written.
 */
using System.Collections.Generic;
using System.Text;
using SytaVia;
using UnityEngine;

public class UIStatHelper : MonoBehaviour
{
	/// <summary>
	/// Slot indices of the character stat page: the attack list and the defence list each count from 0.
	/// </summary>
	public enum StatType
	{
		HITPOINT = 0, ATTACK, CRITICAL, SPEED, MOVESPEED, ACCURACY,
		DEFENCE = 0, EVADE, CRIT_RESIST, MARTIAL, MAGIC, HEALTHPOINT, REGENERATION, SELF_HEAL,
	}

	public UILabel[] MainTypes;
	public UILabel[] MainValues;
	public UILabel[] MainAdds;
	public GameObject[] MainArrow;

	public UILabel[] SubTypes;
	public UILabel[] SubValues;
	public UILabel[] SubAdds;
	public GameObject[] SubArrow;

	private SytaVia.StatType[] mMainTypes;
	private SytaVia.StatType[] mSubTypes;

	private UnitStat mStat;
	private UnitStat mAddStat;

	private bool mUseAdditional;
	private bool mUSeAddStatAdditional;

	private bool mUseBold;
	private SytaVia.StatType[] mClassMainStatTypes;

	/// <summary>
	/// Supplies the order of sub rows in SetMainStatType: the first entries not already used as
	/// main rows fill the sub rows.
	/// </summary>
	private readonly SytaVia.StatType[] mDefaultTypes = new SytaVia.StatType[] {
		SytaVia.StatType.MONSTER_KILL_ATTACK_RATIO, SytaVia.StatType.MONSTER_KILL_DEFENCE_RATIO,
		SytaVia.StatType.WEAPON_ATTACK, SytaVia.StatType.ATTACK, SytaVia.StatType.ARMOR_ATTACK, SytaVia.StatType.PHYSICS_ATTACK, SytaVia.StatType.MAGIC_ATTACK,
		SytaVia.StatType.SPECIAL_ATTACK, SytaVia.StatType.PHYSICS_DEFENCE, SytaVia.StatType.HP,
		SytaVia.StatType.ARMOR_DEFENCE, SytaVia.StatType.MAGIC_DEFENCE, SytaVia.StatType.WEAPON_DEFENCE,
		SytaVia.StatType.SPECIAL_DEFENCE };

	/// <summary>
	/// Coloured names, with the second stat shown as a signed bonus; all arrows are hidden before
	/// the update.
	/// </summary>
	public void SetData(UnitStat stat, UnitStat addStat, params SytaVia.StatType[] types)
	{
		mUseBold = false;
		mClassMainStatTypes = null;
		mUseAdditional = true;
		mUSeAddStatAdditional = true;
		mStat = stat;
		mAddStat = addStat;

		InitArrow();

		SetMainStatType(types);
		UpdateUI();
	}

	/// <summary>
	/// The caller supplies both row lists; the names and values of stats listed in mainTypes are
	/// wrapped in bold tags.
	/// </summary>
	public void SetCustomData(UnitStat stat, UnitStat addStat, SytaVia.StatType[] atkTypes, SytaVia.StatType[] defTypes2, SytaVia.StatType[] mainTypes)
	{
		this.mUseBold = true;
		this.mClassMainStatTypes = mainTypes;
		mUseAdditional = false;
		mUSeAddStatAdditional = true;
		mStat = stat;
		mAddStat = addStat;

		InitArrow();

		SetCustomStatType(atkTypes, defTypes2);
		UpdateUI();
	}

	/// <summary>
	/// The add label shows the changed value only where it differs from the base; UpdateArrow sets
	/// the arrows row by row.
	/// </summary>
	public void SetChangeData(UnitStat stat, UnitStat changeStat, params SytaVia.StatType[] types)
	{
		this.mUseBold = false;
		this.mClassMainStatTypes = null;
		mUseAdditional = false;
		mUSeAddStatAdditional = false;
		mStat = stat;
		mAddStat = changeStat;

		SetMainStatType(types);
		UpdateUI();
	}

	/// <summary>
	/// Sub rows are taken from showtypes as given; sub rows past its length are hidden.
	/// </summary>
	public void SetCheckUseStatData(UnitStat stat, UnitStat changeStat, SytaVia.StatType[] usetypes, SytaVia.StatType[] showtypes)
	{
		this.mUseBold = false;
		this.mClassMainStatTypes = null;
		mUseAdditional = false;
		mUSeAddStatAdditional = false;
		mStat = stat;
		mAddStat = changeStat;

		SetCheckUseStatType(usetypes, showtypes);
		UpdateUI();
	}

	private void InitArrow()
	{
		if (MainArrow != null)
		{
			for (int i = 0; i < MainArrow.Length; i++)
			{
				this.MainArrow[i].SetActive(false);
			}
		}

		if (SubArrow != null)
		{
			for (int i = 0; i < SubArrow.Length; i++)
			{
				this.SubArrow[i].SetActive(false);
			}
		}
	}

	private void SetMainStatType(params SytaVia.StatType[] types)
	{
		// Pads with NONE up to the number of main rows, and drops types beyond that count. With
		// three main rows and types ATTACK and HP, the rows become ATTACK, HP, NONE, and the sub
		// rows take the first defaults other than those two.
		List<SytaVia.StatType> mains = new List<SytaVia.StatType>(types);

		for (int i = types.Length; i < MainTypes.Length; i++)
			mains.Add(SytaVia.StatType.NONE);

		mMainTypes = new SytaVia.StatType[MainTypes.Length];
		for (int i = 0; i < mMainTypes.Length; i++)
		{
			mMainTypes[i] = mains[i];
		}

		List<SytaVia.StatType> subList = new List<SytaVia.StatType>(mDefaultTypes);
		for (int i = 0; i < mMainTypes.Length; i++)
		{
			int index = subList.FindIndex(x => x == mMainTypes[i]);
			if (index > -1)
				subList.RemoveAt(index);
		}

		mSubTypes = new SytaVia.StatType[SubTypes.Length];
		for (int i = 0; i < mSubTypes.Length; i++)
		{
			mSubTypes[i] = subList[i];
		}
	}

	private void SetCustomStatType(SytaVia.StatType[] mainTypes, SytaVia.StatType[] subTypes)
	{
		List<SytaVia.StatType> mainL = new List<SytaVia.StatType>(mainTypes);
		for (int i = mainTypes.Length; i < MainTypes.Length; i++)
			mainL.Add(SytaVia.StatType.NONE);

		mMainTypes = new SytaVia.StatType[MainTypes.Length];
		for (int i = 0; i < mMainTypes.Length; i++)
		{
			mMainTypes[i] = mainL[i];
		}

		List<SytaVia.StatType> subL = new List<SytaVia.StatType>(subTypes);
		for (int i = subTypes.Length; i < SubTypes.Length; i++)
			subL.Add(SytaVia.StatType.NONE);

		mSubTypes = new SytaVia.StatType[SubTypes.Length];
		for (int i = 0; i < mSubTypes.Length; i++)
		{
			mSubTypes[i] = subL[i];
		}
	}

	private void SetCheckUseStatType(SytaVia.StatType[] usetypes, SytaVia.StatType[] showtypes)
	{
		List<SytaVia.StatType> mainL = new List<SytaVia.StatType>(usetypes);
		for (int i = usetypes.Length; i < MainTypes.Length; i++)
			mainL.Add(SytaVia.StatType.NONE);

		mMainTypes = new SytaVia.StatType[MainTypes.Length];
		for (int i = 0; i < mMainTypes.Length; i++)
		{
			mMainTypes[i] = mainL[i];
		}

		List<SytaVia.StatType> showL = new List<SytaVia.StatType>(showtypes);

		mSubTypes = new SytaVia.StatType[SubTypes.Length];
		for (int i = 0; i < mSubTypes.Length; i++)
		{
			if (i < showL.Count)
				mSubTypes[i] = showL[i];
			else
			{
				SubTypes[i].gameObject.SetActive(false);
				SubValues[i].gameObject.SetActive(false);
				SubAdds[i].gameObject.SetActive(false);
				SubArrow[i].gameObject.SetActive(false);
			}
		}
	}

	#region Update
	private void UpdateUI()
	{
		string mainColorStr = M2Util.OutputString(M2StrID.CLASS_STAT_COLOR_MAIN);
		string subColorString = M2Util.OutputString(M2StrID.CLASS_STAT_COLOR_SUB);

		// A sub row that SetCheckUseStatType hid (its type NONE) shows again once a later call gives
		// it a stat.
		for (int i = 0; i < mSubTypes.Length; i++)
		{
			if (mSubTypes[i] == SytaVia.StatType.NONE)
				continue;

			SubTypes[i].SafeSetActive(true);
			SubValues[i].SafeSetActive(true);
			if (SubAdds != null && SubAdds.Length >= mSubTypes.Length)
				SubAdds[i].SafeSetActive(true);
		}

		UpdateStatTypeLables(MainTypes, mMainTypes, mainColorStr);
		UpdateStatTypeLables(SubTypes, mSubTypes, subColorString);

		UpdateStatValueAddLabels(MainValues, MainAdds, mMainTypes, MainArrow);
		UpdateStatValueAddLabels(SubValues, SubAdds, mSubTypes, SubArrow);
	}

	private void UpdateStatTypeLables(UILabel[] labels, SytaVia.StatType[] types, string colorStr)
	{
		for (int i = 0; i < types.Length; i++)
		{
			// Names are written for NONE rows too; only the value pass skips NONE.
			UpdateStatTypeLabel(labels[i], types[i], colorStr);
		}
	}

	private void UpdateStatTypeLabel(UILabel label, SytaVia.StatType type, string colorStr)
	{
		if (label == null)
		{
			return;
		}

		string statName = GStatHelper.GetStatTypeString(type);
		if (mUseAdditional)
		{
			label.text = string.Format("{0}{1}[-]", colorStr, statName);
		}
		else
		{
			label.text = string.Format("{0}", statName);
		}
		// Bold wraps the whole text, colour tags included.
		if (mUseBold && mClassMainStatTypes != null)
		{
			for (int i = 0; i < mClassMainStatTypes.Length; i++)
			{   //전직에서 사용하는메인스탯으면 볼드처리
				if (mClassMainStatTypes[i] == type)
				{
					label.text = string.Format("[b]{0}[/b]", label.text);
				}
			}
		}
	}

	private void UpdateStatValueAddLabels(UILabel[] values, UILabel[] adds, SytaVia.StatType[] types, GameObject[] Arrows)
	{
		for (int i = 0; i < types.Length; i++)
		{
			SytaVia.StatType type = types[i];
			if (type == SytaVia.StatType.NONE)
				continue;

			int standardValue = UnitStatHelper.GetValue(mStat, type);
			int additionalValue = (mAddStat != null) ? UnitStatHelper.GetValue(mAddStat, type) : 0;

			// Add labels and arrows are used only when their arrays cover every row; otherwise the
			// add text is left as it was.
			if (adds == null || adds.Length < types.Length)
			{
				UpdateStatValueAddLabel(type, values[i], null, standardValue, additionalValue);
			}
			else
			{
				UpdateStatValueAddLabel(type, values[i], adds[i], standardValue, additionalValue);
			}

			if (Arrows != null && Arrows.Length >= types.Length)
			{
				UpdateArrow(Arrows[i], standardValue, additionalValue);
			}

			if (mUseBold && mClassMainStatTypes != null)
			{
				for (int j = 0; j < mClassMainStatTypes.Length; j++)
				{   //전직에서 사용하는메인스탯으면 볼드처리
					if (mClassMainStatTypes[j] == type)
					{
						values[i].text = string.Format("[b]{0}[/b]", values[i].text);
					}
				}
			}
		}
	}

	private void UpdateArrow(GameObject Arrow, int standardValue, int additionalValue)
	{
		// In bonus mode this compares the base with the bonus, and in change mode the base with
		// the changed value; equal values hide the arrow.
		if (standardValue == additionalValue)
			Arrow.SetActive(false);
		else
			Arrow.SetActive(true);
	}

	private void UpdateStatValueAddLabel(SytaVia.StatType type, UILabel value, UILabel add, int standardValue, int additionalValue)
	{
		if (value == null)
			return;

		value.text = StatValueToStringFormat(type, standardValue);

		if (add == null)
			return;

		// Bonus mode: 30 shows +30 in the up colour, -30 is negated before formatting and shows
		// -30 in the down colour, and 0 clears the label.
		if (mUSeAddStatAdditional)
		{
			if (additionalValue > 0)
			{
				string colorStr = M2Util.OutputString(M2StrID.CLASS_STAT_COLOR_UP);
				add.text = string.Format("{0}+{1:n0}[-]", colorStr, StatValueToStringFormat(type, additionalValue));
			}
			else if (additionalValue < 0)
			{
				string colorStr = M2Util.OutputString(M2StrID.CLASS_STAT_COLOR_DOWN);
				add.text = string.Format("{0}-{1:n0}[-]", colorStr, StatValueToStringFormat(type, -additionalValue));
			}
			else
			{
				add.text = string.Empty;
			}
		}
		else
		{
			// Change mode: the label shows the new value only when it differs from the base.
			if (standardValue == additionalValue)
			{
				add.text = string.Empty;
			}
			else
			{
				add.text = StatValueToStringFormat(type, additionalValue);
			}
		}
	}

	/// <summary>
	/// One buffer reused by every call; ToString returns a new string each time.
	/// </summary>
	private StringBuilder sb = new StringBuilder();
	private string StatValueToStringFormat(SytaVia.StatType type, int value)
	{
		switch (type)
		{
			// Ratio stats are scaled by 0.1 and shown with one decimal and a percent sign, so 125
			// shows as 12.5%; other stats print as grouped whole numbers, such as 12345 as 12,345
			// in a culture that uses commas.
			case SytaVia.StatType.MONSTER_KILL_ATTACK_RATIO:
			case SytaVia.StatType.MONSTER_KILL_DEFENCE_RATIO:
			{
				sb.Clear();
				sb.AppendFormat("{0:n1}", (value * 0.1f));
				sb.Append("%");
				return sb.ToString();
			}
		}
		return value.ToString("n0");
	}
	#endregion
}
