/*
 * Recycled row for PageWorldMapEventSpotInfo's StageList. Indices outside the list hide the row.
 * Valid ones fill BundleData from the entry's Key table data, wire enter and info taps by stage
 * ID, and highlight the row matching StageInfoViewStageId.
 */
using SytaVia;
public class UIEventStageBundle : UIRecyclingUpdater<PageWorldMapEventSpotInfo>
{
    public UIStageBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.StageList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            var data = mPageView.StageList[index];
            var tableData = data.Key;

            BundleData.SetData(tableData);

            UIEventListener.VoidDelegate onTouch = (obj) => mPageView.ClickStageEnter((int)tableData.ID);
            // EVENT stages get the event layout; every other type gets the guild event layout.
            if (M2Util.GetStageType(tableData.TYPE) == StageType.EVENT)
                BundleData.SetEventStage(onTouch);
            else
                BundleData.SetGuildEventStage(onTouch);

            UIEventListener.VoidDelegate onInfoTouch = (obj) =>
            {
                // Tapping the stage whose info is already shown does nothing.
                if (mPageView.StageInfoViewStageId == (int)tableData.ID)
                    return;

                mPageView.ClickStageInfo((int)tableData.ID);
            };
            BundleData.SetRewardInfo(onInfoTouch);
            BundleData.StageInfoListener.onClick = onInfoTouch;

            bool select = mPageView.StageInfoViewStageId == (int)tableData.ID;
            BundleData.SelectEffect.SafeSetActive(select);
            BundleData.SelectBackground.SafeSetActive(select);
            BundleData.NormalBackground.SafeSetActive(!select);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
