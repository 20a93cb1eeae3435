/*
 * Host player shown in a town, with lobby animations, a welcome emotion balloon and a VIP banner
 * that is spawned, updated or despawned as its VIP level changes.
 */
using System;
using UnityEngine;

public class M2TownHostPlayer : M2TownCharacterBase
{
	public override M2ObjectType Type
	{
		get
		{
			return M2ObjectType.TownHostPlayer;
		}
	}

	public override void OnDespawn()
	{
		base.OnDespawn();
		// The banner is despawned with the character so it does not outlive it.
		UIMgr.DespawnUIObject<UIUserVipBanner>(ref this.mVipBanner);
	}

	public override void SetCombatType(SytaVia.CombatType combatType)
	{
		this.CombatType = combatType;
		base.AnimSystem.InitAnimationControllerUI(this.BasicForm, combatType, CharacterAnimationType.LOBBY_PC);
		base.UpdateHeight();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		// On re-enable the banner is shown again only when visiting another user and the VIP level
		// is positive.
		if (this.mVipBanner != null && User.Instance.IsVisit && 0 < this.mVipLevel)
		{
			this.mVipBanner.SafeSetActive(true);
		}
	}

	public void SetVipBanner(int vipLevel)
	{
		// While the town VIP banner content is locked, the call does nothing and the level is not
		// stored.
		if (GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.TownVipBanner) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
		{
			return;
		}
		this.mVipLevel = vipLevel;
		if (0 < this.mVipLevel)
		{
			if (this.mVipBanner == null)
			{
				UIMgr.Instance.SpawnUserVipBanner(ref this.mVipBanner, this);
			}
			// The second argument tells the banner whether a name label is present.
			this.mVipBanner.SetVipBanner(this.mVipLevel, null != this.mNameLabel);
		}
		else
		{
			UIMgr.DespawnUIObject<UIUserVipBanner>(ref this.mVipBanner);
		}
	}

	public void StartLobbyAnimation()
	{
		base.PartsSystem.HideWeapons();
		base.AnimSystem.StartLobby();
	}

	public void ShowEmotion()
	{
		// No balloon is shown while the balloon dialog is inactive in the hierarchy.
		if (!base.BalloonDialog.gameObject.activeInHierarchy)
		{
			return;
		}
		string emoName = HostPlayer.Instance.EmotionMsgWelcome;
		UIBalloonDialog.ShowCustomBalloonDialog(base.BalloonDialog, UIBalloonDialog.EventType.Vivit_Town, emoName);
	}

	private UIUserVipBanner mVipBanner;

	private int mVipLevel;
}
