/*
 * Party-setting controller for guild event stages. It keeps the normal controller's page data and
 * stage type, which it does not override, and adds guild checks to the start conditions.
 */
using SytaVia;

public class PagePartySettingEventGuildController : PagePartySettingNormalController
{
	public PagePartySettingEventGuildController()
	{
	}

	/// <summary>
	/// Bottom row: item inventory, character, auto-party and start. The list is reset first so
	/// earlier entries do not remain.
	/// </summary>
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
	/// Uses the same five checks as the other event controllers, plus GUILD and GUILD_LEVEL at the
	/// end. The guild checks therefore follow the cost and event key checks.
	/// </summary>
	public override bool CheckStageStartList()
	{
		this.mPagePartySettingCheckStartStageList.Clear();
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.BUFF_COST);
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS);
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE);
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.COST);
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EVENT_KEY);
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.GUILD);
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.GUILD_LEVEL);
		return base.CheckStageStart();
	}
}
