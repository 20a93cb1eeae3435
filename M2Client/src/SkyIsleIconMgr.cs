/*
 * Decides which status icons a sky isle shows and keeps a pool of SkyIsleIcon objects under the
 * info panel's grid matched to that list. Factory picks a subclass by isle type. A subclass's
 * UpdateIcon fills mShowIconTypes, then calls CreateIcon and DeleteIcon, so the pool ends with one
 * icon per type, in list order.
 */
using System.Collections.Generic;
using UnityEngine;
public abstract class SkyIsleIconMgr
{
    protected UISkyIsleInfo                         UISkyIsleInfo;
    protected static int                            mMaxIconCount = 10;
            
    protected List<SkyIsleIconType>                 mShowIconTypes = new List<SkyIsleIconType>();
    protected List<SkyIsleIcon>                     mShowIcons = new List<SkyIsleIcon>();

    internal SkyIsleIconMgr(UISkyIsleInfo uiSkyIsleInfo)
    {
        this.UISkyIsleInfo = uiSkyIsleInfo;
    }

    /// <summary>
    /// Returns null for any isle type not listed here.
    /// </summary>
    public static SkyIsleIconMgr Factory(UISkyIsleInfo uiSkyIsleInfo, M2ObjectType skyIsleType)
    {
        SkyIsleIconMgr iconMgr = null;
        switch(skyIsleType)
        {
            case M2ObjectType.RealTimePvpSkyIsle:
            case M2ObjectType.RealTimePvp3vs3SkyIsle:
                iconMgr = new SkyIsleIconRealTimePvpMgr(uiSkyIsleInfo);
                break;

            case M2ObjectType.TroubledAreas:
                iconMgr = new SkyIsleIconTroubledAreasMgr(uiSkyIsleInfo);
                break;

            case M2ObjectType.LandSkyIsle:
                iconMgr = new SkyIsleIconLandMgr(uiSkyIsleInfo);
                break;

            case M2ObjectType.SpotSkyIsle:
                iconMgr = new SkyIsleIconSpotMgr(uiSkyIsleInfo);
                break;
        }
        return iconMgr;
    }

    public virtual void UpdateIcon()
    {
    }

    /// <summary>
    /// Loads the shared prefab, parents it to the grid with an identity local transform and appends
    /// its SkyIsleIcon to the pool.
    /// </summary>
    private void CreateSkyIsleIcon()
    {
        GameObject prefab = ResourceMgr.LoadUIPrefab3D("SkyIsleIcon", false);
        GameObject newObject = GameObject.Instantiate(prefab) as GameObject;
        
        newObject.transform.parent = UISkyIsleInfo.IconGrid.transform;
        newObject.transform.localPosition = Vector3.zero;
        newObject.transform.localScale = Vector3.one;
        newObject.transform.localRotation = Quaternion.identity;
        mShowIcons.Add(newObject.GetComponent<SkyIsleIcon>());
    }

    /// <summary>
    /// Clearing the types first makes DeleteIcon treat every pooled icon as surplus and destroy all
    /// of them.
    /// </summary>
    public void DeleteAllIcon()
    {
        ResetIconType();
        DeleteIcon();
    }
    protected void ResetIconType()
    {
        mShowIconTypes.Clear();
    }

    /// <summary>
    /// Reuses pooled icons by position and instantiates one only when the pool runs short. With
    /// three types and one pooled icon, slot 0 is reused and two icons are created.
    /// </summary>
    public void CreateIcon()
    {
        int iconIndex = 0;
        for( int i = 0; i < mShowIconTypes.Count; ++i )
        {
            if (mShowIcons.Count == iconIndex) {
                CreateSkyIsleIcon();
            }
            
            mShowIcons[iconIndex].SettingSkyIsleIconUpdater(UISkyIsleInfo, mShowIconTypes[i]);
            mShowIcons[iconIndex].UpdateIcon();
            iconIndex++;
        }
    }

    public void DeleteIcon()
    {
        // Icons past the type count are destroyed and removed; with five pooled and two types,
        // slots 2 to 4 go.
        int showCount = mShowIconTypes.Count;
        if (mShowIcons.Count == showCount) {
            return;
        }

        for(int i=0; i < mShowIcons.Count; ++i) {
            if (i >= showCount) {
                GameObject.DestroyImmediate(mShowIcons[i].gameObject);
            }
        }
        mShowIcons.RemoveRange(showCount, mShowIcons.Count - showCount);
    }
}
