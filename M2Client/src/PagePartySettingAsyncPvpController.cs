/*
 * Sets up the party-setting page for an asynchronous PvP stage. Real-time battle page data
 * supplies the stage id, and the spot id and stage type are looked up from it. Starting sends an
 * async PvP start request with the saved NPC and class lists. It then starts the game locally and
 * saves the party, without waiting for a reply here.
 */
using System.Collections.Generic;
using M2Network;

using M2Share.Packet.CGPacket;


using UnityEngine;

using M2Share;
using SytaVia;

public class PagePartySettingAsyncPvpController : PagePartySettingPvpBaseController
{
    public PagePartySettingAsyncPvpController() : base()
    {
    }
    public override void SetPageControllerData(PageBaseData pageData)
    {
        ResetPageControllerData();
        SetPageContorllerDefaultData(pageData);

        // Any other page data type leaves the values from ResetPageControllerData in place.
        PagePartySetting.RealTimeBattlePageData paramData = pageData as PagePartySetting.RealTimeBattlePageData;

        if (paramData != null)
        {
            int stageId = paramData.StageId;

            Spot_Data spotData = GStageHelper.GetSpotTableData(stageId);
            // If the stage has no spot table row, the spot id keeps its reset value, but the stage
            // id and stage type are still set.
            if (spotData != null)
            {
                mPagePartySettingSpotId = (int)spotData.ID;
            }

            this.mPagePartySettingStageId = paramData.StageId;
            PagePartySettingStageType = GStageHelper.GetStageTypeByStageId(mPagePartySettingStageId);
        }
    }

    public override void SetViewBottomObjectList()
    {
        ResetViewBottomObject();

        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.COIN_SHOP);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.RANKING);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START_PVP_ASNYC);

        SetViewBottomObject();
    }

    protected override bool CheckStartStage_Already_Matching()
    {
        // The already-matching start check passes or fails with the player's matching registration
        // check, called with true.
        return Player.Instance.CanRegisterMatchingWithoutTime(true);
    }

    public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
    {
        // The function type is not consulted, so auto and normal starts send the same request.
        CGStartAsyncPvpReqPacket reqPacket = new CGStartAsyncPvpReqPacket();
        reqPacket.StageId = mPagePartySettingStageId;
        reqPacket.NpcIdList = new List<long>(mPagePartySetting.PartySettingInfoSaveData.NpcDbIdList);
        reqPacket.PcClassIdList = new List<int>(mPagePartySetting.PartySettingInfoSaveData.PcClassIdList);
        GGameServer.Instance.Send(reqPacket);

        GBattleZoneHelper.StartGame(this.mPagePartySetting.PartySettingInfoSaveData, false);
        mPagePartySetting.SavePartySetting();
    }
}
