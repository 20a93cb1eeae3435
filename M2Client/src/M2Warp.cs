/*
 * Warp area: sets its target index and activation flag, keeps a not-ready and a ready effect on
 * the transform whose visibility follows the activation flag, and runs its trigger when the level
 * controller accepts the entry.
 */
using System;
using UnityEngine;
using M2;

public class M2Warp : M2Area
{
	public override M2ObjectType Type
	{
		get
		{
			return M2ObjectType.Warp;
		}
	}

	public override void OnDespawn()
	{
		base.OnDespawn();
		Fx.StopImmediately(ref this.mWarpNotFx);
		Fx.StopImmediately(ref this.mWarpOkFx);
		this.mWarpNotVisibility = null;
		this.mWarpOkVisibility = null;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Destroy also runs the despawn cleanup so both effects are stopped.
		this.OnDespawn();
	}

	public M2Int WarpTargetIndex { get; private set; }

	public M2Int ActivateFlag { get; private set; }

	public void InitWarp(Vector3 position, int areaIndex, int warpTargetIndex, int activateFlag, float range, string triggerName)
	{
		base.InitArea(position, areaIndex, range, triggerName);
		this.WarpTargetIndex = (M2Int)warpTargetIndex;
		this.ActivateFlag = (M2Int)activateFlag;
		// Effects are created only once and reused when the warp is initialised again; their
		// visibility is reset each time.
		if (this.mWarpNotFx == null)
		{
			this.mWarpNotFx = Fx.CreateAndPlay("ETC_FX@PC_F_COM_WARP_not", this.Tm, FxUsage.StageImportant);
			this.mWarpNotVisibility = this.mWarpNotFx.SafeGetComponent<HideOnFadeOut>();
		}
		this.mWarpNotVisibility.InitVisibility();
		if (this.mWarpOkFx == null)
		{
			this.mWarpOkFx = Fx.CreateAndPlay("ETC_FX@PC_F_COM_WARP_ok", this.Tm, FxUsage.StageImportant);
			this.mWarpOkVisibility = this.mWarpOkFx.SafeGetComponent<HideOnFadeOut>();
		}
		this.mWarpOkVisibility.InitVisibility();
	}

	public void SetWarpActivate(bool activate)
	{
		this.WarpActivate = activate;
		// Exactly one effect is visible: the not-ready one while inactive, the ready one while
		// active.
		this.mWarpNotVisibility.IsVisibleByNature = !this.WarpActivate;
		this.mWarpOkVisibility.IsVisibleByNature = this.WarpActivate;
	}

	protected override void OnEnterRange()
	{
		// The trigger runs only if the level controller's warp handler returns true.
		if (LevelController.Instance.OnEnterWarp(this))
		{
			GameManager.Instance.TriggerSystem.StartTrigger(this.mTriggerName, false);
		}
	}

	private Fx mWarpNotFx;

	private Fx mWarpOkFx;

	private HideOnFadeOut mWarpNotVisibility;

	private HideOnFadeOut mWarpOkVisibility;

	public bool WarpActivate;
}
