/*
 * One recycled row of the guild world boss ranking. An index inside GuildWorldBoss.MemberList
 * shows the row and fills it with that member and rank; any other index, or a missing
 * GuildWorldBoss, hides it.
 */
using UnityEngine;

public class UIGuildWorldBossBundle : UIRecyclingUpdater
{
    public UIGuildWorldBossBundleData BundleData;
    public UIGuildWorldBoss GuildWorldBoss;


    public override bool IsExistenceContent(int index)
    {
        if (GuildWorldBoss != null)
        {
            if (index >= 0 && index < GuildWorldBoss.MemberList.Count)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            BundleData.SetData(GuildWorldBoss.MemberList[index]);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
