/*
 * Shows one skill icon: SetData loads the icon texture from the skill's contents table entry, sets
 * a click that opens the skill detail page, and turns the object on, while disabling it clears
 * both the texture and the click.
 */
using SytaVia;
using UnityEngine;

public class UIPassiveActiveSkillIconBundleData : MonoBehaviour
{
	public UITexture Icon;

	public UIEventListener Listener;

	private void OnDisable()
	{
		// Clearing on disable means a reused icon shows and opens nothing until SetData runs
		// again.
		this.Icon.mainTexture = null;
		this.Listener.onClick = null;
	}

	public void SetData(M2Client.BaseClassData classData, M2Client.SkillData skillData)
	{
		// The click handler keeps this class and skill, so the detail page opens for what was last
		// set.
		this.Listener.onClick = new UIEventListener.VoidDelegate(delegate(GameObject obj)
		{
			PageSkillDetailInfo.PageData data = new PageSkillDetailInfo.PageData(classData, skillData, PageSkillDetailInfo.InfoType.CLASS_SKILL);
			M2.UI.PushAdditivePage(UIPageKind.Page_Skill_DetailInfo, data);
		});
		Skill_Passive_Active_Contents_Data dataByNAME = M2TableDB.Skill_Passive_Active_Contents.GetDataByNAME(skillData.SkillTableData.PASSIVE_ACTIVE_CONTENTS);
		this.Icon.mainTexture = ResourceMgr.LoadTexture(dataByNAME.ICON, false, false, false);
		base.gameObject.SetActive(true);
	}
}
