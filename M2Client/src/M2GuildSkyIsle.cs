/*
 * Specializes a sky isle for the guild variant. Init repositions it from spawn data after the base
 * setup. It is shown only while the world map targets the PvP root, and locked for players without
 * a guild position. It is open only when guild activation content is not locked and the base open
 * flag is set.
 */
using UnityEngine;
using SytaVia;
using M2Client;

public class M2GuildSkyIsle : M2SkyIsle
{
	private bool mSkyIsleInfoEnable;
	private bool mIsGuildWarMember;
	
	
	public override M2ObjectType Type
	{
		get { return M2ObjectType.GuildSkyIsle; }
	}
	

	
	public override void Init( SpawnPointData point, string name )
	{
		base.Init( point, name );
		
		Tm.position		= SpawnDataUtil.GetPosition( point, 0.01f );
		Tm.rotation		= SpawnDataUtil.GetSkyIsleRotation(point);
		Tm.localScale	= SpawnDataUtil.GetScale( point );
	}

	public override void SetFocusInfo()
	{
		base.SetFocusInfo();

		UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_INVASAION, 1);
	}


	public override void UpdateUI()
	{
		base.UpdateUI();
	}

	protected override bool IsVisible()
	{
		if (WorldMapController.Instance.TargetType == WorldMapTargetType.PvpRoot) {
			return true;
		}
		return false;
	}

	protected override bool UseLock()
	{
		return (Player.Instance.GuildPosition == GuildPosition.NONE) ? true : false;
	}

	protected override bool IsOpen()
	{
		if (GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.GUILD_ACTIVATION) == GContentLockHelper.CONTENTS_LOCK_STATE.LOCK) {
			return false;
		}
		return mIsOpen;
	}
}
