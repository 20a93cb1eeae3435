/*
 * Town sky island on the world map: placed from spawn data, labelled as a town, and while the town
 * shield has time left it shows a shield effect sized to cover the town's terrain shadows, removed
 * once the shield expires.
 */
using System;
using UnityEngine;

public class M2TownSkyIsle : M2SkyIsle
{
	public override M2ObjectType Type
	{
		get
		{
			return M2ObjectType.TownSkyIsle;
		}
	}

	public override void Init(SpawnPointData point, string name)
	{
		base.Init(point, name);
		// Position, rotation and scale are applied after the base init, so these values are the
		// ones that take effect.
		this.Tm.position = SpawnDataUtil.GetPosition(point, 0.01f);
		this.Tm.rotation = SpawnDataUtil.GetSkyIsleRotation(point);
		this.Tm.localScale = SpawnDataUtil.GetScale(point);
	}

	public override void UpdateUI()
	{
		base.UpdateUI();
		this.SkyIsleInfo.SetSubText(M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_TOWN, StringType.UI, true), GUIColor.SkyIsleInfo_Town, false, true);
		// The icon grid is repositioned only when viewing one's own town.
		if (!User.Instance.IsVisit)
		{
			this.SkyIsleInfo.IconGrid.RepositionImmediately();
		}
	}

	protected override bool IsVisible()
	{
		return WorldMapController.Instance.TargetType == WorldMapTargetType.LandRoot;
	}

	public override void PlayEffect()
	{
		// When visiting, the host's shield expiry is used instead of the user's own.
		BasePlayer player = (!User.Instance.IsVisit) ? Player.Instance : HostPlayer.Instance;
		this.mTownShieldExpireTime = player.TownShieldExpireTime;
		TimeSpan timeSpan = this.mTownShieldExpireTime - TimeUtil.GetCurrentDateTime();
		// The effect starts only if the shield has time left and none is playing already, so
		// repeated calls do not stack effects.
		if (TimeSpan.Zero < timeSpan && this.mCurrentEffect == null)
		{
			this.PlayShieldEffect();
		}
	}

	public override void StopEffect()
	{
		base.StopEffect();
		ResourceMgr.Instance.DespawnObject(this.mCurrentEffect);
		this.mCurrentEffect = null;
	}

	private void LateUpdate()
	{
		if (this.mCurrentEffect != null)
		{
			TimeSpan timeSpan = this.mTownShieldExpireTime - TimeUtil.GetCurrentDateTime();
			// Expiry is checked every frame against the time stored when the effect started.
			if (timeSpan <= TimeSpan.Zero)
			{
				this.StopEffect();
			}
		}
	}

	private void PlayShieldEffect()
	{
		this.mCurrentEffect = ResourceMgr.Instance.SpawnObject("OBJ_EFFECT@SHIELD01", -1, false, null, false);
		// Bounds start at the island position, so with no renderers the effect sits at the island
		// with scale 0.
		Vector3 boundsMin = this.Tm.position;
		Vector3 boundsMax = this.Tm.position;
		Vector3 center = this.Tm.position;
		GameObject townRoot = WorldMapController.Instance.GetTownRoot();
		InteractionObject interactionObject = townRoot.GetComponent<InteractionObject>();
		for (int i = 0; i < interactionObject.TerrainShadows.Length; i++)
		{
			TerrainShadow terrainShadow = interactionObject.TerrainShadows[i];
			Renderer[] renderers = terrainShadow.GetComponentsInChildren<Renderer>();
			for (int j = 0; j < renderers.Length; j++)
			{
				boundsMin = Vector3.Min(boundsMin, renderers[j].bounds.min);
				boundsMax = Vector3.Max(boundsMax, renderers[j].bounds.max);
			}
		}
		center = (boundsMin + boundsMax) * 0.5f;
		this.mCurrentEffect.transform.position = center;
		// Scale is 1.2 times the box diagonal; bounds from (0,0,0) to (10,0,10) give a diagonal
		// near 14.14 and a scale near 16.97.
		float scale = Vector3.Distance(boundsMin, boundsMax) * 1.2f;
		this.mCurrentEffect.transform.localScale = Vector3.one * scale;
	}

	private GameObject mCurrentEffect;

	private DateTime mTownShieldExpireTime;
}
