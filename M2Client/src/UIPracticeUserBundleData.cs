/*
 * Fills one row of a practice-battle member list from either a guild member or a friend record,
 * and turns its two buttons into practice requests against that character. Both SetData overloads
 * store the target id that the click handlers read later, so SetData must run before a click does
 * anything useful. When the row shows the local player, the own-row background is turned on and
 * both practice buttons are disabled, so nobody can challenge themselves.
 */
using System;
using SytaVia;
using M2Client;
using UnityEngine;
using FriendData = M2Client.FriendData;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class UIPracticeUserBundleData : MonoBehaviour
{
    public GameObject BackgroundMine;
    public UIUserInfo UserInfo;
    public UIPoint    CombatPoint;
    public GameObject GuildMasterIcon;
    
    
    [HideInInspector] public UIEventListener TownBattlePracticeListener;
    [HideInInspector] public UIEventListener PvPPracticeListener;
    
    /// <summary>
    /// Id of the character this row shows. Both click handlers use it as the practice opponent. It
    /// stays 0 until a SetData call.
    /// </summary>
    private long mTargetId;

    private void Awake()
    {
        // Handlers are bound once in Awake and read mTargetId at click time, so a recycled row
        // needs only a new SetData call, not a rebind.
        TownBattlePracticeListener.onClick = OnClickTownBattlePractice;
        PvPPracticeListener.onClick = OnClickPvPPractice;

    }
    
    public void SetData(GuildMemberInfo data, DateTime streamCheckTime)
    {
        mTargetId = data.Id;

        UserInfo.SetSimplePcData(data);
        CombatPoint.SetPointValue(TexturePointType.COMBATPOWER, (int)data.CombatPower);
        GameObjectExt.SafeSetActive(GuildMasterIcon, data.Position == GuildPosition.MASTER);

        // One comparison with the local player's database id does two jobs: it marks the own row
        // and it disables practice against oneself.
        SetBackGround(mTargetId == Player.Instance.PcDbId);
        GUIHelper.UpdateButtonEnable(TownBattlePracticeListener, mTargetId != Player.Instance.PcDbId, true);
        GUIHelper.UpdateButtonEnable(PvPPracticeListener, mTargetId != Player.Instance.PcDbId, true);

        // Advances the member's LastUpdateTime by the time elapsed since streamCheckTime. With
        // streamCheckTime 10:00, now 10:05 and LastUpdateTime 09:00, the shown check time is
        // 09:05.
        TimeSpan diff = DateTime.Now - streamCheckTime;
        DateTime originCheckTime = data.LastUpdateTime;    
        UserInfo.SetGuildConnectCheck(originCheckTime.Add(diff));
    }
    
    
    public void SetData(FriendData data)
    {
        mTargetId = data.Id;

        UserInfo.SetSimplePcData(data, true);
        CombatPoint.SetPointValue(TexturePointType.COMBATPOWER, (int)data.CombatPower);
        // Friend data carries no guild position, so the master icon is always hidden on this path.
        GameObjectExt.SafeSetActive(GuildMasterIcon, false);

        SetBackGround(mTargetId == Player.Instance.PcDbId);
        GUIHelper.UpdateButtonEnable(TownBattlePracticeListener, mTargetId != Player.Instance.PcDbId, true);
        GUIHelper.UpdateButtonEnable(PvPPracticeListener, mTargetId != Player.Instance.PcDbId, true);

    }

    public void SetBackGround(bool mySlot)
    {
        BackgroundMine.SetActive(mySlot);
    }


    /// <summary>
    /// Stops silently when the town battle check fails. If the town battle tutorial is not cleared,
    /// it shows an error dialog instead. Only when both checks pass does it open the party setting
    /// page with practice data for the stored target.
    /// </summary>
    public void OnClickTownBattlePractice(GameObject obj)
    {
        if(Player.Instance.IsTownBattleEnable(true)== false)
            return;

        if (GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial() == false)
        {
            SystemDialogData.Create(M2Util.OutputString(M2StrID.ERROR_ENTER_TOWNBATTLE_BY_TUTORIAL, StringType.UI),
                DialogButtonType.ONE_BUTTON).Show();
            return;
        }

        PagePartySetting.TownBattlePageData data = PagePartySetting.TownBattlePageData.CreatePracticeData(mTargetId);
        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting , data);
    }

    public void OnClickPvPPractice(GameObject obj)
    {
        // PvP practice runs no local checks here; the request packet goes out straight away with
        // the stored target id.
        GBattleZoneHelper.SendPracticePvPReqPacket(mTargetId);
    }

}
