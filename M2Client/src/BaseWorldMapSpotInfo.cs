/*
 * Abstract page base for a world map spot's information view, holding its UI references, the
 * selected spot and a stage list. Setting SelectedSpotId also loads or clears the matching spot
 * data, which keeps the id and the data paired.
 */
using System;
using System.Collections.Generic;

public abstract class BaseWorldMapSpotInfo : PageView
{
    #region UI Component
    public UILabel SpotNameLabel;

    public UIWidget AdditivePageWidget;

    public UIScrollView SpotScrollView;
    public UIRecyclingContent RecyclingGrid;

    public UIEventListener CloseListener;
    public UIEventListener WebHelpListener;
    #endregion

    #region Data Member
    /// <summary>
    /// NonSerialized keeps these runtime values out of Unity serialization and the inspector.
    /// </summary>
    [NonSerialized]
    private Spot_Data mSpotData;

    [NonSerialized]
    private int mSelectedSpotId;

    [NonSerialized]
    public int TargetStageIndex = 0;

    [NonSerialized]
    public int StageInfoViewStageId = 0;

    [NonSerialized]
    public List<Stage_Data, StageBundleType> StageList = new List<Stage_Data, StageBundleType>();
    #endregion

    #region Property
    public int StageCount
    {
        get
        {
            // A null list counts as zero stages instead of throwing.
            if (StageList == null)
            {
                return 0;
            }

            return StageList.Count;
        }
    }

    public int SelectedSpotId 
    { 
        get
        {
            return mSelectedSpotId;
        }
        
        set
        {
            // Zero means no selection and clears the spot data; any other id is stored even when
            // TryGetOpenSpotData finds no open spot for it.
            if (value == 0)
            {
                mSpotData = null;
                mSelectedSpotId = 0;
            }
            else
            {
                GStageHelper.TryGetOpenSpotData(value, out mSpotData);
                mSelectedSpotId = value;
            }
        }
    }
    #endregion
}
