/*
 * Guild level list row that treats every index as present yet changes nothing when updated.
 */
using UnityEngine;

public class UIGuildLevelInfoBundle : UIRecyclingUpdater
{
	public UIGuildInfo GuildInfo;

	public UIGuildLevelInfoBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        return true;
    }

    public override void UpdateWrapContent(int index)
    {
    }
}
