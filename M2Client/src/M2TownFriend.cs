/*
 * Represents another player's character walking in town. It is identified by TownFriendPcId, uses
 * the lobby NPC animation set, and can show a VIP banner. Path-following state is kept in fields
 * that OnDespawn clears so a pooled object starts fresh.
 */
using System.Collections.Generic;
using System;
using SytaVia;
using UnityEngine;
using M2Client;
using M2;

public class M2TownFriend : M2TownCharacterBase
{
    #region [Public]

    public M2Int64 TownFriendPcId;
    public override M2ObjectType Type { get { return M2ObjectType.TownFriend; } }

    #endregion

    #region [Public : M2Object]

    public override void OnDespawn()
    {
        base.OnDespawn();
        mVisitedPaths.Clear();
        mMainPathInfo = null;
        mCurrentPathInfo = null;
        mPauseTime = 0;
        // The banner is despawned by reference, which clears the field.
        UIMgr.DespawnUIObject(ref mVipBanner);
    }

    /// <summary>
    /// Replaces the base interaction entirely: there is no turn, talk animation or voice. The AI is
    /// only paused with a 7.5-second pause time and movement is stopped.
    /// </summary>
    public override void TryInteraction(M2CharacterBase player)
    {
        PauseAI(7.5f);
    }

    #endregion

    #region [Public : M2CharacterBase]

    public override void SetCombatType(CombatType combatType)
    {
        CombatType = combatType;
        AnimSystem.InitAnimationControllerUI(BasicForm, combatType, CharacterAnimationType.LOBBY_NPC);
        UpdateHeight();
    }

    #endregion

    #region [Protected : M2TownCharacterBase]

    protected override void OnEnable()
    {
        base.OnEnable();
        // A banner hidden in OnDisable comes back only while the VIP level is positive.
        if (mVipBanner != null && mVipLevel > 0)
            mVipBanner.SafeSetActive(true);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (mVipBanner != null)
            mVipBanner.SafeSetActive(false);
    }

    #endregion

    #region [Lobby Part]

    private TownPathInfo mMainPathInfo;
    private TownPathInfo mCurrentPathInfo;
    private float mStayElapsed = 0f;
    private float mNextUpdateTime;
    private float mPauseTime;

    private UIUserVipBanner mVipBanner;
    private int mVipLevel;
    private HashSet<int> mVisitedPaths = new HashSet<int>();

    /// <summary>
    /// Does nothing unless the friend VIP content is unlocked. A positive level spawns the banner
    /// once and then updates it, passing whether a name label exists. A level of zero or below
    /// despawns the banner.
    /// </summary>
    public void SetVipBanner(int vipLevel)
    {
        if (GContentLockHelper.GetContentsLockType(ContentsLock.Cha_Freind_Vip) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            return;
        mVipLevel = vipLevel;
        if (mVipLevel > 0)
        {
            if (mVipBanner == null)
                UIMgr.Instance.SpawnUserVipBanner(ref mVipBanner, this);
            mVipBanner.SetVipBanner(mVipLevel, mNameLabel != null);
        }
        else
        {
            UIMgr.DespawnUIObject(ref mVipBanner);
        }
    }

    public bool HasVipBanner()
    {
        return mVipBanner != null;
    }

    private void PauseAI(float time)
    {
        mPauseTime = time;
        MoveSystem.Stop(true);
    }

    /// <summary>
    /// Clears the pause. Walking to the current path point resumes, with avoidance off, only when a
    /// path point is set and no stay time has elapsed.
    /// </summary>
    private void ResumeAI()
    {
        mPauseTime = 0;
        if (mCurrentPathInfo != null && mStayElapsed <= 0f)
        {
            MoveSystem.SetEnableAvoidance(false);
            MoveSystem.SetDestination(mCurrentPathInfo.GetPosition(), MoveSyncType.None);
        }
    }

    /// <summary>
    /// Hides weapons and starts the UI idle animation for the lobby view.
    /// </summary>
    public void StartLobbyAnimation()
    {
        PartsSystem.HideWeapons();
        AnimSystem.StartUIIdle();
    }

    #endregion
}
