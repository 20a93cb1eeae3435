/*
 * Town page controller for the host player. ResetUI builds on the base layout and hides most of
 * the town widgets: quests, event and lobby icons, shops, guild, contents map, spots and world. It
 * also relabels the character button and moves the friend and ranking buttons. The town shortcut
 * first checks whether the town set has expired; the server reply goes through the base
 * HandlePacket to ExpiredTownSetNotiPacketHandler.
 */
using UnityEngine;
using M2Share.Packet.CGPacket;
using SytaVia;

public class PageTownHostController : PageTownController
{ 	
    /// <summary>
    /// Adds nothing to the base bindings.
    /// </summary>
    public override void SetListener()
    {
        base.SetListener();
    }

    public override void ResetUI()
    {
        // The base call runs first, so shortcut and outpost icon visibility come from there before
        // the widgets below are forced on or off.
        base.ResetUI();

        mPageTown.ClearSelectSprite();
        mPageTown.OperationEventIconList.gameObject.SetActive(false);
        mPageTown.MiniQuestInfo.gameObject.SetActive(false);
        mPageTown.SlideMenu.gameObject.SetActive(false);
        mPageTown.LobbyIconList.gameObject.SetActive(false);
        mPageTown.TownMapListener.gameObject.SetActive(true);
        mPageTown.MoveOutpostListener.gameObject.SetActive(false);
        mPageTown.GuildListener.gameObject.SetActive(false);
        mPageTown.ExpendableListener.gameObject.SetActive(false);
        mPageTown.CashShopListener.gameObject.SetActive(false);
        mPageTown.GachaShopListener.gameObject.SetActive(false);
        mPageTown.ContentsMapListener.gameObject.SetActive(false);
        mPageTown.SpotRootListener.gameObject.SetActive(false);
        mPageTown.WorldListener.gameObject.SetActive(false);

        mPageTown.CharacterLabel.text = M2Util.OutputString(M2StrID.TOWN_VISIT_CHARACTER_LABEL, StringType.UI, true);
        // Fixed local positions that replace whatever positions these buttons had before.
        mPageTown.FriendListener.transform.localPosition = new Vector3(80.0f, 0.0f, 0.0f);
        mPageTown.RankingListener.transform.localPosition = new Vector3(160.0f, 0.0f, 0.0f);

        // Alpha 1 and enabled, so the town map button is always usable on this page.
        mPageTown.TownMapListener.UpdateButtonAlpha(1.0f);
        mPageTown.TownMapListener.UpdateButtonEnable(true, true);
    }

    /// <summary>
    /// Hides the panel instead of marking it dirty, so every base quest handler keeps it hidden
    /// here.
    /// </summary>
    protected override void CheckMiniQuestInfo()
    {
        mPageTown.MiniQuestInfo.SafeSetActive(false);
    }

    protected override void OnClickTownShortCut(GameObject obj)
    {
        // An expired period sends a check to the server, and its reply reaches
        // ExpiredTownSetNotiPacketHandler through HandlePacket. Otherwise the town loads at once.
        if (Player.Instance.IsOverTimePeriodTown((int)Player.Instance.TownSetId))
            Player.Instance.SendCheckExpireTownPacket(HandlePacket);
        else
            WorldMgr.Instance.LoadTown(new PageTown.PageTownPlayerData());
    }

    protected override void OnClickOutpostShortCut(GameObject obj)
    {
        WorldMgr.Instance.TryLoginAndLoadOutpost(new PageTown.PageTownPlayerData());
    }

    protected override void OnClickCharacter(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, new PageCharacterSelect.PageData(PageCharacterSelect.TabType.NPC, HostPlayer.Instance, null));
    }

    protected override void OnClickTownMap(GameObject obj)
    {
        M2.UI.PushPage(UIPageKind.Page_TownMap_Main, new PageTownMap.PageTownMapHostData());
    }

    /// <summary>
    /// An expired town runs the expire list action. Otherwise the player returns home to the last
    /// town type.
    /// </summary>
    protected override void ExpiredTownSetNotiPacketHandler(PacketBase recvedPacket)
    {
        if (Player.Instance.HasExpiredTown() == true)
        {
            Player.Instance.TownExpireListAction();
        }
        else
        {
            TownController.Instance.HomeReturn(Player.Instance.LastTownType);
        }
    }
}
