/*
 * Fills a tooltip for one land: it looks up the land row by ID, shows the row's localised name as
 * the title and passes the row to LandInfo.
 */
using UnityEngine;

public class UILandInfoToolTip : MonoBehaviour
{
    public UIWidget RootWidget;
    public UILabel Title;
    public UILandInfo LandInfo;

    public void SetLandInfoToopTipData (int landTableId)
    {
        var landTableData = M2TableDB.Land.GetDataByID (landTableId);
        Title.text = M2Util.OutputString (landTableData.STRING, StringType.NORMAL);
        LandInfo.SetDataByLandTableData (landTableData);
    }
}
