/*
 * Fills a skill tooltip panel with title, icon, name, level, cooldown and description. One
 * overload takes tooltip data that also decides whether a class slot is shown; another takes a
 * bare SkillData; a third shows the fixed honor-title buff. The class slot comes lazily from the
 * UI pool through the Slot property and goes back to the pool whenever the panel is disabled.
 */
using UnityEngine;
using M2Client;

public class UISkillInfo : MonoBehaviour, IUseUIPool {
	public UIWidget RootWidget;
	public UILabel Title;
	public UILabel Name;
	public UILabel Level;
	public UILabel CoolTime;
	public UILabel Desc;
	public UISkillIcon SkillIcon;
	public UIEventListener CloseListener;
	public Transform SlotRoot;

	private UISlot mSlot;
	/// <summary>
	/// The first read takes a slot from the pool under SlotRoot, so callers never see null here.
	/// </summary>
	public UISlot Slot
	{
		get
		{
			if(mSlot == null)
				SetPool();
			return mSlot;
		}
	}

	public void SetPool()
	{
		UIMgr.Instance.SetPool (ref mSlot, this, SlotRoot);
	}
	public void FreePool()
	{
		UIMgr.FreePool (ref mSlot);
	}
	/// <summary>
	/// Hands the slot back to the pool on every disable; the next read of Slot fetches a fresh one.
	/// </summary>
	void OnDisable()
	{
		FreePool ();
	}

	public void SetSkillInfo(M2ToolTip.SkillInfoData skillInfo)
	{
		SkillData skillData            = skillInfo.SkillData;

		Title.text                     = M2Util.OutputString (M2StrID.POPUP_POPUP_SKILLINFOTITLE);
		SkillIcon.SetData(skillData);
		// The icon's own level text is hidden because the Level label shows the level instead.
		SkillIcon.SkillLevel.gameObject.SetActive (false);
		Name.text                      = skillData.GetSkillName();
		// The name gets 330 units of width without the slot and 220 with it, leaving room for the
		// slot beside it.
		Name.width					   = (!skillInfo.UseSlot) ? 330 : 220; 
		CoolTime.text                  = GSkillHelper.GetCoolTime(skillData);		
		Slot.SetClassByClassData(skillData.ClassData);
		SlotRoot.gameObject.SetActive (skillInfo.UseSlot);
		Desc.text                      = GSkillHelper.GetSkillDesc(skillData);

		// An unlearned skill shows a fixed text in place of a level number.
		if(skillData.SkillLevel == 0)
			Level.text                 = M2Util.OutputString (M2StrID.FRIEND_LOCKBG_LABEL);
		else
			Level.text                 = M2Util.OutputStringFormat (M2StrID.COMMON_TEXT_LV_CUR, skillData.SkillLevel);
	}

	public void SetSkillInfo(SkillData skillInfo)
	{
		Title.text                     = M2Util.OutputString (M2StrID.POPUP_POPUP_SKILLINFOTITLE);
		SkillIcon.SetData(skillInfo);
		SkillIcon.SkillLevel.gameObject.SetActive (false);

		if(skillInfo.SkillLevel == 0)
			Level.text                 = M2Util.OutputString (M2StrID.NOT_LEARN_SKILL);
		else
			Level.text                 = M2Util.OutputStringFormat (M2StrID.COMMON_TEXT_LV_CUR, skillInfo.SkillLevel);
		CoolTime.text                  = GSkillHelper.GetCoolTime(skillInfo);
		Skill_Data skillData           = M2TableDB.Skill.GetDataByID((int)skillInfo.SkillId);
		Name.text                      = skillInfo.GetSkillName ();
		Desc.text                      = GSkillHelper.GetSkillDesc(skillInfo);
		// This overload never shows the class slot.
		SlotRoot.gameObject.SetActive (false);
	}

	public void SetHonorRepresentativeBuffInfo(){
		Title.text = M2Util.OutputString (M2StrID.HONOR_TITLE_BUFF_TOOLTIP_TITLE);
		SkillIcon.SetEmpty ();

		// No skill data exists here, so only the fixed sprite is set, and the level and cooldown
		// labels are blanked.
		SkillIcon.ShowIcon ("ICON_SKILL@HONOR_TITLE_01"); 
		SkillIcon.ShowLock (false);
		Level.text = string.Empty;
		CoolTime.text = string.Empty;
		Name.text = M2Util.OutputString (M2StrID.HONOR_TITLE_BUFF_TOOLTIP_NAME);
		Desc.text = M2Util.OutputString (M2StrID.HONOR_TITLE_BUFF_TOOLTIP_DESC);
		SlotRoot.gameObject.SetActive (false);
	}
}
