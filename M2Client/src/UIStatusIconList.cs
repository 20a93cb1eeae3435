/*
 * Shows a row of status icons for an object's timed skill effects. OnChangeStatusList stores the
 * effect list and rebuilds the icons, recording in mStatusIndexList which effect each shown icon
 * stands for. Update then reads that mapping every frame to refresh the countdown of effects that
 * are close to running out. The rebuild starts filling at mStageBuffCount, and icons after the
 * last one it fills are hidden.
 */
using System.Collections.Generic;
using SytaVia;
using UnityEngine;

public class UIStatusIconList : UIObject
{
	[SerializeField]
	public UIStatusIcon[] StatusIcon;

	private List<ApplyEffectSkillInfo> mSkillEffectList;

	/// <summary>
	/// Entry i is the effect-list index shown by icon i + mStageBuffCount.
	/// </summary>
	private List<int> mStatusIndexList = new List<int>();

	private int mStageBuffCount;

	public override UI3DObjectType Type => UI3DObjectType.StatusIconList;

	public override void Init(M2Object obj)
	{
		base.Init(obj);
		mDepthOffset = 1;
		mStageBuffCount = 0;
		mSkillEffectList = null;
		for (int i = 0; i < StatusIcon.Length; i++)
		{
			StatusIcon[i].gameObject.SetActive(true);
		}
		// The effect list was just cleared, so this rebuild hides every icon from mStageBuffCount
		// on.
		UpdateStatusIconList();
	}

	public override bool CheckVisible()
	{
		if (base.CheckVisible())
		{
			if (Target.Type == M2ObjectType.Player && M2.Player.Instance.IsBurstMode)
			{
				return false;
			}
			return CheckDistance();
		}
		return false;
	}

	private void Update()
	{
		if (!Visible)
		{
			return;
		}
		// The row sits higher (y 60 instead of 34) when the target has a name label.
		if (Target.HasNameLabel)
		{
			LocalOffset.x = 27f;
			LocalOffset.y = 60f;
			LocalOffset.z = 0f;
		}
		else
		{
			LocalOffset.x = 27f;
			LocalOffset.y = 34f;
			LocalOffset.z = 0f;
		}
		for (int i = 0; i < mStatusIndexList.Count; i++)
		{
			int index = mStatusIndexList[i];
			// The stored list is the caller's own object, so it may have shrunk since the mapping
			// was built; indices past its end are skipped.
			if (index < mSkillEffectList.Count)
			{
				ApplyEffectSkillInfo applyEffectSkillInfo = mSkillEffectList[index];
				float num = applyEffectSkillInfo.Duration - applyEffectSkillInfo.DurationTimer;
				// Only effects with 3 seconds or less left get a countdown: Duration 10 and
				// DurationTimer 8 give 2.
				if (num <= 3f)
				{
					StatusIcon[i + mStageBuffCount].UpdateCooltime(num, 0f);
				}
			}
		}
	}

	private void UpdateStatusIconList()
	{
		mStatusIndexList.Clear();
		int num = mStageBuffCount;
		if (mSkillEffectList != null)
		{
			// Walks from the last effect to the first; effects without a positive duration get no
			// icon.
			for (int num2 = mSkillEffectList.Count - 1; num2 >= 0; num2--)
			{
				ApplyEffectSkillInfo applyEffectSkillInfo = mSkillEffectList[num2];
				if (!(applyEffectSkillInfo.Duration <= 0f))
				{
					string text = null;
					// Stat effects with a set TargetStat use "TargetStat_EffectType" as the sprite
					// name; all other effects use the EffectType name.
					if (applyEffectSkillInfo.EffectCategory == EffectCategory.ApplyStat || applyEffectSkillInfo.EffectCategory == EffectCategory.ApplyStatRatio)
					{
						StatType targetStat = applyEffectSkillInfo.TargetStat;
						if (targetStat != 0)
						{
							text = $"{applyEffectSkillInfo.TargetStat}_{applyEffectSkillInfo.EffectType}";
						}
					}
					if (text == null)
					{
						text = applyEffectSkillInfo.EffectType.ToString();
					}
					SetStatusIcon(num, text);
					mStatusIndexList.Add(num2);
					num++;
					// Stops once every icon is used, so any further effects are not shown.
					if (num >= StatusIcon.Length)
					{
						break;
					}
				}
			}
		}
		for (int i = num; i < StatusIcon.Length; i++)
		{
			StatusIcon[i].gameObject.SetActive(false);
		}
	}

	public void SetStatusIcon(int index, string name)
	{
		// Out-of-range or missing icons are ignored; a set icon starts with its cooldown cleared.
		if (index >= 0 && index < StatusIcon.Length && !(StatusIcon[index] == null))
		{
			StatusIcon[index].SetIcon(name);
			StatusIcon[index].UpdateCooltime(0f, 0f);
			StatusIcon[index].gameObject.SetActive(true);
		}
	}

	public void OnChangeStatusList(List<ApplyEffectSkillInfo> effectList)
	{
		mSkillEffectList = effectList;
		UpdateStatusIconList();
	}
}
