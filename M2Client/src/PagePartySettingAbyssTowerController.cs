/*
 * Sets up the party-setting page for an abyssal tower stage. It registers a handler for the
 * server's abyssal enter-stage answer, titles the page with the next level to clear, and shows the
 * boss attribute of the daily abyssal set. It also chooses the bottom buttons and the pre-start
 * questions. Starting a stage builds an abyssal enter request from the player's tower data and the
 * saved party; for auto battle, that request goes to the auto-battle condition page instead of the
 * base start path. On a success answer, party data is rebuilt and the answer is passed to the
 * stage helper.
 */
using System.Collections.Generic;

using SytaVia;
using M2Share.Packet.CGPacket;

using UnityEngine;

public class PagePartySettingAbyssTowerController : PagePartySettingNormalBaseController
{
    public PagePartySettingAbyssTowerController() : base ()
    {
    }

    protected override void Awake()
    {
        // The handler is registered when the component wakes, keyed to this instance, so the
        // enter-stage answer reaches AbyssalEnterStageAnsPacketHandler.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_AbyssalEnterStageAnsPacketId, AbyssalEnterStageAnsPacketHandler);
    }


    public override void SetTitleName()
    {
        // The title shows the next level to attempt, so a CurClearLevel of 4 displays 5.
        int curIndex = (int)Player.Instance.AbyssalTowerData.CurClearLevel + 1;
        mPagePartySetting.SetBossStageName(M2Util.OutputStringFormat(M2StrID.POPUP_PARTY_ABYSSAL_TITLE_NAME, curIndex));
    }

    public override ClassAttribute SetBestAttribute()
    {
        int todaySetId = Player.Instance.AbyssalTowerData.GetDailyAbyssalSetId();

        // A set id of 0 is treated as set 1, so the spot lookup is still attempted with a real id.
        if (todaySetId == 0)
            todaySetId = 1;

        List<Spot_Data> list;
        // Only the first spot of the set supplies the boss attribute. If the lookup fails, the
        // attribute root is not touched and NONE is returned.
        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.ABYSSAL_SET, todaySetId, out list))
        {
            mPagePartySetting.BossAttributeRoot.SafeSetActive(true);
            mStageBossAttribute = M2Util.GetClassAttribute(list[0].ABYSSAL_ATTRIBUTE);
            GUIHelper.SetAttributeIcon(mPagePartySetting.StageBossAttribute, mStageBossAttribute);
            mPagePartySetting.BossAttributeLabel.text = M2Util.OutputString(M2StrID.PAGE_PARTY_SETTING_BOSS_ATTRI_LABEL, StringType.UI);
            GUIHelper.SetAttributeLabelColor(mPagePartySetting.BossAttributeLabel, mStageBossAttribute);
            AnchorsController.SetAnchors(mPagePartySetting.BossAttributeRoot, UIRect.AnchorUpdate.OnEnable);

            return mStageBossAttribute;
        }

        return ClassAttribute.NONE;
    }

    public override void SetViewBottomObjectList()
    {
        ResetViewBottomObject();

        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.ITEM_INVENTORY);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_START);

        SetViewBottomObject();
    }

    public override void CheckStageStartAskList()
    {
        mPagePartySettingCheckStartStageAskList.Clear();

        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.NPC_DISADVENTAGE_ATTRIBUTE);
    }

    public override void UpdatePartyData()
    {
        Player.Instance.ResetPartyData();
        // The party is reset, then rebuilt for this stage with the daily tower id and current
        // challenge level, the same values the enter request carries.
        Player.Instance.UpdateAbyssalTowerPartyData(mPagePartySettingStageId, SpawnEventType.NONE, (int)Player.Instance.AbyssalTowerData.DailyId
            , Player.Instance.AbyssalTowerData.GetChallengeLevel());
    }

    public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
    {
        // For auto battle, the ready-built enter request goes to the condition page instead of
        // being sent here, then the game starts and the party is saved. Every other start type
        // goes through the base controller.
        if (funcName == PagePartySetting.BATTLE_FUNC_TYPE.AUTO_BATTLE)
        {
            PageAutoBattleCondition.PageData pageData = new PageAutoBattleCondition.PageData(GetStageStartPacket(), PagePartySettingStageType);
            M2.UI.PushAdditivePage(UIPageKind.Page_AutoBattleCondition, pageData);

            GBattleZoneHelper.StartGame(this.mPagePartySetting.PartySettingInfoSaveData, false);
            mPagePartySetting.SavePartySetting();
        }
        else
        {
            base.BattleStageStart(funcName);
        }
    }

    protected override SytaVia.EnterStageReqBase GetStageStartPacket()
    {
        CGAbyssalEnterStageReqPacket enterReq = new CGAbyssalEnterStageReqPacket();

        // Tower id and challenge level come from the player's tower data; buff, auto-play and
        // party members come from the saved party settings.
        enterReq.AbyssalTowerId = (int)Player.Instance.AbyssalTowerData.DailyId;
        enterReq.BuffIndex = mPagePartySetting.PartySettingInfoSaveData.BuffIndex;
        enterReq.AutoPlay = mPagePartySetting.PartySettingInfoSaveData.AutoPlay;
        enterReq.ChallengeLevel = Player.Instance.AbyssalTowerData.GetChallengeLevel();
        // The lists are copied, so later edits to the saved settings do not change a request
        // already built, such as the one handed to the auto-battle page.
        enterReq.NpcIdList = new List<long>(mPagePartySetting.PartySettingInfoSaveData.NpcDbIdList);
        enterReq.PcClassList = new List<int>(mPagePartySetting.PartySettingInfoSaveData.PcClassIdList);

        return enterReq;
    }

    void AbyssalEnterStageAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        GCAbyssalEnterStageAnsPacket ansPacket = recvedPacket as GCAbyssalEnterStageAnsPacket;
        // Only a success code updates party data and the stage info; any other code is ignored
        // here.
        if (ansPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdatePartyData();
            GStageHelper.SettingEnterAbyssalAnsPacketInfo(ansPacket);
        }
    }
}
