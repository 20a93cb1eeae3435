/*
 * Party-setting controller for general event stages. It reuses the normal controller's data
 * handling and changes only the stage type, the bottom buttons and the start checks.
 */
using SytaVia;

public class PagePartySettingEventController : PagePartySettingNormalController
{
	public PagePartySettingEventController()
	{
	}

	public override void SetPageControllerData(PageBaseData pageData)
	{
		// The type is set after the base call, so STAGE_GENERAL replaces any stage type the base
		// call assigns.
		base.SetPageControllerData(pageData);
		this.PagePartySettingStageType = StageType.STAGE_GENERAL;
	}

	public override void SetViewBottomObjectList()
	{
		this.ResetViewBottomObject();
		this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.ITEM_INVENTORY);
		this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);
		this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);
		this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START);
		this.SetViewBottomObject();
	}

	/// <summary>
	/// Five checks are rebuilt on each call: buff cost, empty main PC class, skill tree, cost and
	/// event key. The result of base CheckStageStart is returned.
	/// </summary>
	public override bool CheckStageStartList()
	{
		this.mPagePartySettingCheckStartStageList.Clear();
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.BUFF_COST);
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS);
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE);
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.COST);
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EVENT_KEY);
		return base.CheckStageStart();
	}
}
