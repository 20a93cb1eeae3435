/*
 * Sets up the party-setting page for scenario stages on top of the normal controller: the bottom
 * bar gets character, auto-party and start entries, and four start checks are queued before the
 * shared check runs.
 */
using SytaVia;
using UnityEngine;
using M2Share.Packet.CGPacket;

public class PagePartySettingScenarioController : PagePartySettingNormalController
{
	public PagePartySettingScenarioController()
	{
	}

	public override void SetViewBottomObjectList()
	{
		ResetViewBottomObject();

		// Character
		mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);

		// AutoParty
		mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);

		// Start
		mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START);

		SetViewBottomObject();
	}

	public override bool CheckStageStartList()
	{
		// The list is cleared first so checks from an earlier call do not stack; here the buff
		// cost is listed ahead of the class, skill-tree and cost checks.
		mPagePartySettingCheckStartStageList.Clear();

		mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.BUFF_COST);
		mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS);
		mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE);
		mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.COST);


		return CheckStageStart();
	}

	protected override EnterStageReqBase GetStageStartPacket()
	{
		// Reuses the base request as it is; the as-cast gives null if the base builds some other
		// packet type.
		CGEnterStageReqPacket packet = base.GetStageStartPacket() as CGEnterStageReqPacket;

		return packet;
	}
}
