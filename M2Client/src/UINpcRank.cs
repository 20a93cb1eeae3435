/*
 * Sets the rank icon's sprite from a rank string, with or without a circle. For example, rank S
 * picks ICON_GRADE_S or ICON_GRADE2_S. The NPC-data overloads pass on its Rank.
 */
using UnityEngine;
using M2Client;

public class UINpcRank : MonoBehaviour 
{
    public UISprite RankIcon;

    public void SetRankWithCircle(NpcClassBaseData npcData)
    {
        SetRankWithCircle(npcData.Rank);
    }

	public void SetRankWithCircle(string rank)
    {
		RankIcon.spriteName = string.Format("ICON_GRADE_{0}", rank);
    }

    public void SetRankWithoutCircle(NpcClassBaseData npcData)
    {
        SetRankWithoutCircle(npcData.Rank);
    }

    public void SetRankWithoutCircle(string rank)
    {
        RankIcon.spriteName = string.Format("ICON_GRADE2_{0}", rank);
    }
}
