/*
 * One row of the guild war matching list. Each index maps to one matched pair in
 * GuildWarPick.GuildWarMatchingInfoList, a null list counts as empty, and rows outside the list
 * are hidden.
 */
using SytaVia;

public class UIGuildWarMatchingInfoBundle : UIRecyclingUpdater
{
    public PageGuildWarPick GuildWarPick;
    public UIGuildWarMatchingInfoBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (GuildWarPick.GuildWarMatchingInfoList == null)
        {
            return false;
        }

        if (index < 0 || index >= GuildWarPick.GuildWarMatchingInfoList.Count)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            BundleData.SetData(GuildWarPick.GuildWarMatchingInfoList[index]);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
