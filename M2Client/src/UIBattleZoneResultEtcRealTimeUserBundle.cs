/*
 * Shows one team member row: a pooled class slot, the name, the PvP point total and gain, and a
 * point icon. Slot borrows a UISlot from UIMgr's pool under UserSlot on first access, and
 * OnDisable returns it together with clearing the icon texture. SetPvpMemberData writes the row
 * from the player's stage data and the points, then hides or swaps parts according to the current
 * stage type.
 */
using System;
using UnityEngine;
using SytaVia;
using M2Client;
using BattlePlayerInfo = M2Client.BattlePlayerInfo;

public class UIBattleZoneResultEtcRealTimeUserBundle : MonoBehaviour, IUseUIPool
{
    public Transform UserSlot;
    public UILabel UserName;
    public UILabel PvPPoint;
    public UILabel PvPGainPoint;
    public UITexture Icon;

    private UISlot mSlot;
    /// <summary>
    /// Calls SetPool when no slot is held, so the first SetPvpMemberData after an enable gets a
    /// pooled slot.
    /// </summary>
    public UISlot Slot
    {
        get
        {
            if(mSlot == null)
            {
                SetPool();
            }
            return mSlot;
        }
    }

    public void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIBattleZoneResultEtcRealTimeUserBundle>(ref mSlot, this, UserSlot);
        // Every pooled slot is sized to 76 by 76.
        Slot.SetSize(76, 76);
    }

    public void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    void OnDisable()
    {
        Icon.mainTexture = null;
        FreePool();
    }

    public void SetPvpMemberData(BattlePlayerInfo playerInfo, int prevPvpPoint, int gainPoint)
    {
        if (playerInfo == null || playerInfo.GetStagePcData() ==  null)
            return;

        Slot.SetClassByPcClassId(playerInfo.GetStagePcData().PpcClassData.ClassId, (byte)playerInfo.GetStagePcData().PpcClassData.Grade, playerInfo.GetStagePcData().PpcClassData.Level,
            playerInfo.GetStagePcData().PpcClassData.GetRebirthCount(), playerInfo.GetStagePcData().PpcClassData.Attribute);
        UserName.text = playerInfo.SimplePcData.Name;

        // The total is previous plus gain, clamped at 0. For example, 1200 and -30 show 1170. A
        // previous value of 0 or less leaves the total blank.
        if (prevPvpPoint <= 0)
        {
            PvPPoint.text = string.Empty;
        }
        else
        {
            PvPPoint.text = GUIHelper.GetLabelByNumberFormat((long)Mathf.Max(0, prevPvpPoint + gainPoint));
        }

        // A loss shows red with its minus sign, a gain shows green with "+", and zero shows a
        // white "0".
        if (gainPoint < 0)
        {
            PvPGainPoint.text = string.Format("{0}", gainPoint);
            GUIHelper.UpdateLabelColor(PvPGainPoint, "255,0,10");
        }
        else if (gainPoint > 0)
        {
            PvPGainPoint.text = string.Format("+{0}", gainPoint);
            GUIHelper.UpdateLabelColor(PvPGainPoint, "189,255,100");
        }
        else
        {
            PvPGainPoint.text = string.Format("{0}", 0);
            GUIHelper.UpdateLabelColor(PvPGainPoint, Color.white);
        }

        Icon.gameObject.SafeSetActive(true);
        // The stage type can override what was written above. BattleDuel blanks the total. The
        // three non-PvP types blank the gain and the total and hide the icon. Unlisted types clear
        // the icon texture but keep it active.
        switch (Player.Instance.CurrentStageType)
        {
            case StageType.Battle:
            case StageType.BattleTutorial:
            case StageType.RaidHell:
                GUIHelper.SetPointTexture(Icon, TexturePointType.PVP1VS1);
                break;
            case StageType.BattleFriendship:
            case StageType.BattleFriendshipTutorial:
                GUIHelper.SetPointTexture(Icon, TexturePointType.PVP3VS3);
                break;
            case StageType.BattleDuel:
                GUIHelper.SetPointTexture(Icon, TexturePointType.BATTLEFIELD);
                PvPPoint.text = string.Empty;
                break;
            case StageType.ContentsExplore:
            case StageType.GuildDungeon:
            case StageType.ContentsPveGuildLair:
                // pvp가 아님
                PvPGainPoint.text = string.Empty;
                Icon.gameObject.SafeSetActive(false);
                PvPPoint.text = string.Empty;
                break;
            default:
                Icon.mainTexture = null;
                break;
        }
    }
}
