/// <summary>
/// One row of the join request list. Init points its accept and refuse buttons at UIGuildWantJoin.
/// UpdateWrapContent shows the row only for an index inside WantJoinList and stores that index in
/// BundleData, so a click maps back to the right applicant; other indexes hide the row.
/// </summary>
public class UIGuildWantJoinBundle : UIRecyclingUpdater
{
    public UIGuildWantJoin GuildWantJoin;
    public UIGuildWantJoinBundleData BundleData;

    public override void Init()
    {
        BundleData.AcceptListener.onClick = GuildWantJoin.OnClickAccept;
        BundleData.RefuseListener.onClick = GuildWantJoin.OnClickRefuse;
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= GuildWantJoin.WantJoinList.Count)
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

            BundleData.Index = index;
            BundleData.SetData(GuildWantJoin.WantJoinList[index]);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
