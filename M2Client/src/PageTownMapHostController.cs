/*
 * Controls the town map for the host view. Only the map tap, town return, outpost return and
 * character buttons get click handlers; the others are cleared. Its shortcut refresh shows the
 * town return button when the CastleOwnerChat content is unlocked, always shows outpost return,
 * hides the remaining buttons and repositions both button grids. Slot clicks store SiteIndex and
 * play a category sound instead of passing the click to the current state.
 */
using System;
using UnityEngine;

using M2Network;
using M2Share.Packet.CGPacket;
using SytaVia;
using M2Client;

public class PageTownMapHostController : PageTownMapController
{
    public override void SetListener()
    {        
        var siteSlotVec = mPageTownMap.SiteDic.List;
        for (int i = 0; i < siteSlotVec.Count; i++)
        {
            if (siteSlotVec[i] == null)
            {
                continue;
            }

            // Each slot also forwards press and drag to the swipe area, so a drag that starts on a
            // slot still reaches the swipe area.
            siteSlotVec[i].SetListener(OnClickSiteSlot, mPageTownMap.SwipeArea.OnPress, mPageTownMap.SwipeArea.OnDrag);
        }
        // A null onClick leaves that button without a click action; UpdateShortcut hides most of
        // these buttons.
        mPageTownMap.TownBattleListener.onClick            = null;
        mPageTownMap.DefenseSettingListener.onClick        = null;
        mPageTownMap.DecorationListener.onClick            = null;
        mPageTownMap.LandListener.onClick                  = null;
        mPageTownMap.DragListener.onClick                  = OnClickInput;
        mPageTownMap.AllRestoreListener.onClick            = null;
        mPageTownMap.DispatchShipListener.onClick          = null;
        mPageTownMap.TownReturnListener.onClick            = OnClickTownReturn;
        mPageTownMap.OutpostReturnListener.onClick         = OnClickOutpostReturn;
        mPageTownMap.CharacterListrener.onClick            = OnClickCharacter;
    }

    public override void UpdateShortcut()
    {
        // The base shortcut check runs first, before the buttons are toggled.
        base.UpdateShortcut();

        // 성주 컨텐츠 상시 버튼
        mPageTownMap.TownReturnListener.gameObject.SetActive(GContentLockHelper.GetContentsLockType(ContentsLock.CastleOwnerChat) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK);

        mPageTownMap.OutpostReturnListener.gameObject.SetActive(true);

        // 아직 사용 안하는 버튼
        mPageTownMap.AllRestoreListener.gameObject.SetActive(false);
        mPageTownMap.TownBattleListener.gameObject.SetActive(false);
        mPageTownMap.DefenseSettingListener.gameObject.SetActive(false);
        mPageTownMap.DispatchShipListener.gameObject.SetActive(false);

        // Each grid is repositioned right after its buttons are toggled so that hidden buttons
        // leave no gaps.
        mPageTownMap.RightBtnGrid.RepositionImmediately();

        mPageTownMap.LandListener.gameObject.SetActive(false); 
        mPageTownMap.DecorationListener.gameObject.SetActive(false);

        mPageTownMap.LeftBtnGrid.RepositionImmediately();

    }

    protected override void UpdateCharacterButton()
    {
        // The character button is shown only when the viewed player's faction differs from the
        // local player's.
        if(mPlayerData.Faction != Player.Instance.Faction)
        {
            mPageTownMap.CharacterListrener.gameObject.SetActive(true);
        }
        else
        {
            base.UpdateCharacterButton();
        }
    }

    //==============================================================
    // 슬롯 선택
    //==============================================================
    protected override void OnClickSiteSlot(GameObject obj)
    {
        // Unlike the base version, this skips the battle and cutscene checks and never calls the
        // state. It does store SiteIndex, which the base button handlers read.
        DeselectAllSites();
        HideAllButtons();
        UpdateShortcut();

        SiteIndex = obj.GetComponentInParent<UISiteSlot>().Index;

        // 건물이 있을 때
        if (mPlayerData.IsBuildingSite(SiteIndex) == true)
        {
            BuildingData buildingData = mPlayerData.SiteDic[SiteIndex].Building;
            BuildingCategory category = buildingData.Category;
            PlayBuildingSound(category);
        }
    }

    protected override void OnClickCharacter(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, new PageCharacterSelect.PageData(PageCharacterSelect.TabType.NPC, HostPlayer.Instance, null));
    }

    public override void ResetTownNameUI()
    {
        mPageTownMap.TownName.gameObject.SetActive(true);
        // The text is formatted with the town level and name, and the visit root is shown while
        // the own-town root stays hidden.
        mPageTownMap.TownName.text = string.Format(M2Util.OutputString(M2StrID.TOWNBATTLE_TOWN_NAME, StringType.UI), mPlayerData.TownLevel, mPlayerData.TownName);
        mPageTownMap.MyTownRoot.SetActive(false);
        mPageTownMap.VisitTownRoot.SetActive(true);

        
    }
}
