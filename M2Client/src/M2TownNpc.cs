/*
 * Town NPC that can be flagged as a monster NPC and, in subclasses that enable it, shows a balloon
 * dialog when the player comes near.
 */
using System;
using UnityEngine;

public class M2TownNpc : M2TownCharacterBase
{
	public override M2ObjectType Type
	{
		get
		{
			return M2ObjectType.TownNpc;
		}
	}

	public override void TryInteraction(M2CharacterBase player)
	{
		base.TryInteraction(player);
	}

	public virtual bool UseBalloonDialog
	{
		get
		{
			return false;
		}
	}

	public virtual bool UseStoryQuest
	{
		get
		{
			return false;
		}
	}

	public bool IsMonsterNpc()
	{
		return this.mIsMonsterNpc;
	}

	public void Init(string name, bool isMonsterNpc)
	{
		this.Init(name);
		this.mIsMonsterNpc = isMonsterNpc;
		// Starting at the 60 s cooldown limit lets the first balloon appear about one frame after
		// init.
		this.mInSightDialogTime = 60f;
	}

	protected override void Update()
	{
		base.Update();
		if (!this.UseBalloonDialog)
		{
			return;
		}
		if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.TOWN)
		{
			return;
		}
		// After a balloon is shown, the timer restarts at 0, so the next one waits just over 60 s.
		if (this.mInSightDialogTime <= 60f)
		{
			this.mInSightDialogTime += Time.deltaTime;
		}
		else
		{
			Vector3 playerPosition = M2.Player.Instance.Tm.position;
			Vector3 npcPosition = this.Tm.position;
			float sqrDistance = Vector3.SqrMagnitude(playerPosition - npcPosition);
			// 30.25 is 5.5 squared, so the player must be within 5.5 units.
			if (sqrDistance < 30.25f)
			{
				this.mInSightDialogTime = 0f;
				// When visiting, the host's buildings decide whether the restore variant of the
				// dialog is used.
				BasePlayer player = (!User.Instance.IsVisit) ? Player.Instance : HostPlayer.Instance;
				bool restoreBuildingDialog = player.HasRestoreBuilding();
				UIBalloonDialog.EventType eventType = (!restoreBuildingDialog) ? UIBalloonDialog.EventType.Town_Normal : UIBalloonDialog.EventType.Town_NormalRestore;
				UIBalloonDialog.ShowBalloonDialog(base.BalloonDialog, eventType);
			}
		}
	}

	public override float PlayTownAnim(TownAnimType type)
	{
		// Monster NPCs always play the cheer animation whatever type is asked for.
		if (this.mIsMonsterNpc)
		{
			type = TownAnimType.CHEER;
		}
		return base.PlayTownAnim(type);
	}

	protected bool mIsMonsterNpc;

	protected float mInSightDialogTime;
}
