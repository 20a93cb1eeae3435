/*
 * Drives one skill icon widget: its sprite, outline, grade, level text, lock, center label and
 * reference-type badge. SetEmpty is the common reset and the other setters build on it.
 * SetSimpleData clears the icon, stores the skill and shows its sprite. SetData and its variants
 * then call UpdateUI, which reads the stored SkillData to draw grade, level and reference type.
 * Later calls such as ShowGrade(0) or hiding SkillLevel then override parts of what UpdateUI drew.
 */
using UnityEngine;
using System.Text;
using M2Client;

public class UISkillIcon : MonoBehaviour {
	public UIWidget		RootWidget;
	public GameObject	GradeRoot;
	public GameObject	OutlineDefault;
	public GameObject	OutlineSelect;
	public GameObject	Indicator;	
	public UISprite		Background;
	public UISprite		Icon;
	public UISwitch		Switch;
	public UILabel		SkillLevel;
	public UILabel		Centerlabel;
	public UISkillReferenceType ReferenceType;
	public UISprite		Lock;

	/// <summary>
	/// Skill being shown. SetEmpty does not clear it, so only SetHonorAlarm resets it to null.
	/// </summary>
	private SkillData mSkillData;
	/// <summary>
	/// Reused buffer for the level text, cleared and refilled on each UpdateUI call.
	/// </summary>
	StringBuilder mSkillLevelString = new StringBuilder (20);

	public SkillData GetSkillData () {
		return mSkillData;
	}

	/// <summary>
	/// Puts every part into its blank state: sprite, grade, label, level and badge hidden, default
	/// outline on, lock shown. It then rescales the grade area to the current widget size.
	/// </summary>
	public void SetEmpty() {
		Indicator.SetActive(false);
		GradeRoot.SetActive(false);
		OutlineDefault.SetActive(true);
		OutlineSelect.SetActive(false);
			
		Icon.gameObject.SetActive(false);
		Centerlabel.gameObject.SetActive(false);
		Switch.enabled = false;
		SkillLevel.gameObject.SetActive(false);
        ReferenceType.SetReferenceType(SkillReferenceType.NONE);

		Lock.gameObject.SetActive(true);

		UpdateGradeRootScale();
	}

	/// <summary>
	/// Scales the grade area against an 86-unit reference size. For example, an 86x86 widget gives
	/// scale 1, and a 43x43 widget gives 0.5.
	/// </summary>
	public void UpdateGradeRootScale () {
        int width = RootWidget.width;
        int height = RootWidget.height;
        GradeRoot.transform.localScale = new Vector3(width / 86f, height / 86f, 1);
	}

	/// <summary>
	/// Wraps a table row as a level-1 SkillData so the overload below can show only its sprite.
	/// </summary>
	public void SetSimpleData(Skill_Data skillTableData)
	{
		SetSimpleData(new SkillData(skillTableData, 1, 0f));
	}
	     
	public void SetSimpleData(SkillData skillData)
	{
		// Reset first, so leftovers from an earlier skill never show, even when the new skill is
		// null.
		SetEmpty();
		
		if (skillData == null) {
			return;
		}
		
		mSkillData = skillData;
		
		ShowIcon(mSkillData.SkillTableData.ICON);
		ShowLock(false);
	}

	/// <summary>
	/// Shows the fixed honor-title sprite with no skill behind it. mSkillData is nulled, so
	/// UpdateUI must not follow this.
	/// </summary>
	public void SetHonorAlarm() {
		SetEmpty();
		mSkillData = null;
		Icon.spriteName = "ICON_SKILL@HONOR_TITLE_01";
		Icon.gameObject.SafeSetActive(true);
		ShowLock(false);
	}

	/// <summary>
	/// UpdateUI reads mSkillData.SkillId without a null check, so this needs a non-null skill.
	/// </summary>
	public void SetData(SkillData skillData)
	{			
		SetSimpleData(skillData);
		UpdateUI();
	}

	public void SetGuildSkillData(SkillData skillData) 
	{			
		SetSimpleData(skillData);
		UpdateUI();

		// UpdateUI has just shown the grade, and guild skills hide it again afterwards.
		ShowGrade (0);
		
		SkillLevel.gameObject.SetActive(false);
	}

	public void SetLevelUpData(SkillData skillData) 
	{
		SetSimpleData(skillData);
		UpdateUI();
		SkillLevel.gameObject.SetActive(false);
	}

	public void SetSelectIcon(bool select)
	{
		if(select)
		{
			OutlineDefault.SetActive(false);
			OutlineSelect.SetActive(true);	
		}
		else
		{
			OutlineDefault.SetActive(true);
			OutlineSelect.SetActive(false);
		}				
	}

	public void ShowLock(bool value) {
		if (value) {
			Lock.gameObject.SetActive(true);
		} else {
			Lock.gameObject.SetActive(false);
		}
	}

	public void IconGray(bool value) {
		if(value) {
			Icon.color = Color.gray;
		}
		else {
			Icon.color = Color.white;
		}
	}

	public void SetIndicator(bool value)
	{
		Indicator.SetActive(value);
	}

	/// <summary>
	/// A grade of zero or below hides the grade area instead of drawing it.
	/// </summary>
	public void ShowGrade(int Grade) {
		if (Grade <= 0) {
			GradeRoot.SetActive(false);
		}
		else {
			GradeRoot.SetActive(true);
			GUIHelper.UpdateGrade (GradeRoot, Grade);
		}
	}

	public void ShowLevel(int skillLevel) {	
		SkillLevel.text = skillLevel.ToString();
		SkillLevel.gameObject.SafeSetActive(true);
	}

	/// <summary>
	/// When the ID has no table row, the sprite keeps its previous visibility.
	/// </summary>
	public void ShowIcon(int skillId) {
		Skill_Data skillData = M2TableDB.Skill.GetDataByID(skillId);

		if(skillData != null) {
			Icon.spriteName = skillData.ICON;
			Icon.gameObject.SetActive(true);
		}
	}

	public void ShowIcon(string skillIcon) {
		if(!skillIcon.IsNullOrEmtpyOrZero()) {
			Icon.spriteName = skillIcon;
			Icon.gameObject.SafeSetActive(true);
		}
	}

	/// <summary>
	/// true enables the switch and makes the grade sprites fully transparent. false stops any
	/// tweener on the grade area and restores full opacity.
	/// </summary>
	public void GradeTween(bool value) {
		if(value) {
			Switch.enabled = true;
			GUIHelper.UpdateChildSpriteAlpha(GradeRoot, 0f);		
		}
		else {
			UITweener _tween = GradeRoot.GetComponent<UITweener>();
			if (_tween != null) {
				_tween.enabled = false;			
			}		
			
			// 그레이드 옆에 겹쳐진 아이콘들이 동시에 사라지는것을 방지하기 위해..
			GUIHelper.UpdateChildSpriteAlpha(GradeRoot, 1f);
		}
	}

	/// <summary>
	/// Parses the row's BASE_STATS_ICON into the enum, falling back to NONE when it does not match.
	/// </summary>
	private void SetReferenceType(Skill_Data skillTableData) {
		if (skillTableData == null) {
			return;
		}
		
		SkillReferenceType type = M2EnumHelper.ToEnumFast<SkillReferenceType>(
            skillTableData.BASE_STATS_ICON, SkillReferenceType.NONE);

		SetReferenceType(type);
	}
    public void SetReferenceType(SkillReferenceType type) {
        ReferenceType.SetReferenceType(type);
    }

	public void ShowCenterlabel(string text)
	{
		// A null or empty text leaves the label hidden, as SetEmpty left it.
		if (string.IsNullOrEmpty(text))
			return;
      	Centerlabel.gameObject.SetActive(true);
		Centerlabel.text = text;
	}

	public void UpdateUI()
	{
		// Skill ID 0 means nothing to draw, so the icon stays in the blank state from SetEmpty.
		if (mSkillData.SkillId == 0) {
			return;
		}

		Icon.gameObject.SetActive (true);
		GradeRoot.SetActive (true);
		GUIHelper.UpdateGrade (GradeRoot, (IGrade)mSkillData);
		IconGray (false);
		GradeTween (false);
		SetReferenceType (mSkillData.SkillTableData);

		// Level 0 shows no level text, so the label stays hidden.
		if (mSkillData.SkillLevel > 0) {
			SkillLevel.gameObject.SetActive (true);
			mSkillLevelString.Remove (0, mSkillLevelString.Length);
			mSkillLevelString.Append (M2Util.OutputStringFormat (M2StrID.COMMON_TEXT_LV_CUR, mSkillData.SkillLevel));
			SkillLevel.text = mSkillLevelString.ToString ();
		}
	}
}
