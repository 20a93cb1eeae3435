/*
 * Shows up to Points.Length cost entries, each a UIPoint bound to one item category, plus a "free"
 * marker when no entry is active. A point holding EMPTY_POINT_TYPE is unassigned. SetValue reuses
 * the point already showing a category or claims an unassigned one, activates it, then calls
 * PointReposition. PointReposition updates the free marker, the label position and the grid
 * layout. ResetUI returns every point to the unassigned value before the set is reused, and
 * CheckGoods asks Player about each point's category and amount.
 */
using UnityEngine;
using SytaVia;
using M2Client;

public class UIConsumeSet : MonoBehaviour {
    /// <summary>
    /// Sentinel category that marks a point as unassigned; no real category may share this value,
    /// or GetPoint would treat that entry as free.
    /// </summary>
    private const ItemCategory EMPTY_POINT_TYPE = (ItemCategory)2147473662;
    /// <summary>
    /// Fallback for the enum conversion when an item's category text does not match any
    /// ItemCategory.
    /// </summary>
    private const ItemCategory UNKNOWN_CATEGORY = (ItemCategory)(-1);

    public Transform Label;
    public GameObject Free;
    public UIPoint[] Points;
    public UIGrid PointGrid;

    public void ResetUI()
    {
        Label.transform.localPosition = Vector3.down * 15;
        Label.gameObject.SetActive(true);

        Free.SetActive(true);
        for (int i = 0; i < Points.Length; i++)
        {
            Points[i].CurrentType = EMPTY_POINT_TYPE;
            Points[i].gameObject.SetActive(false);
        }
    }

    public void SetLabelEnable(bool enable)
    {
        Label.SafeSetActive( enable);
    }

    /// <summary>
    /// Active points are counted by activeSelf. With exactly three, the label moves above (y +15);
    /// otherwise it sits below (y -15).
    /// </summary>
    public void PointReposition()
    {
        int enablePointCount = 0;
        for( int i = 0; i < Points.Length; i++ )
        {
            if( Points[i].gameObject.activeSelf )
                enablePointCount++;
        }

        if( enablePointCount == 0 )
            Free.SetActive(true);
        else
            Free.SetActive(false);

        if( enablePointCount == 3 )
            Label.transform.localPosition = Vector3.up * 15;
        else
            Label.transform.localPosition = Vector3.down * 15;

        PointGrid.RepositionImmediately();
    }

    /// <summary>
    /// A point already showing this category wins, so setting the same category twice updates one
    /// entry instead of adding a second. Otherwise the first unassigned point is returned, or null
    /// when every point is taken.
    /// </summary>
    public UIPoint GetPoint(ItemCategory type)
    {
        for( int i = 0; i < Points.Length; i++ )
        {
            if( Points[i].CurrentType == type )
                return Points[i];
        }

        for (int i = 0; i < Points.Length; i++)
        {
            if( Points[i].CurrentType == EMPTY_POINT_TYPE )
                return Points[i];
        }

        return null;
    }

    public void SetValue(string itemName, long value, bool checkEnough = false, bool checkZero = true, bool hasEvent = false)
    {
        Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemName);

        SetValue(M2EnumHelper.ToEnumFast<ItemCategory>(itemData.CATEGORY, UNKNOWN_CATEGORY), value, checkEnough, checkZero, hasEvent);
    }

    public void SetValue(ItemCategory valueType, long value, bool checkEnough = false, bool checkZero = true, bool hasEvent = false)
    {
        // With checkZero, a zero amount adds no entry.
        if( checkZero && value == 0 )
            return;

        UIPoint point = GetPoint(valueType);
        point.gameObject.SetActive(true);
        point.SetValue(valueType, value, checkEnough, hasEvent);

        PointReposition();
    }

    public void SetValue(ItemCategory valueType, string value, bool hasEvent = false)
    {
        UIPoint point = GetPoint(valueType);
        point.gameObject.SetActive(true);
        point.SetValue(valueType, value, false, hasEvent);
        PointReposition();
    }

    public void DisableFreeLabel()
    {
        Free.SetActive(false);
    }

    /// <summary>
    /// Returns false at the first point that fails Player's check. showDialog picks the check
    /// variant that shows a dialog.
    /// </summary>
    public bool CheckGoods(bool showDialog = true)
    {
        for (int i = 0; i < Points.Length; i++)
        {
            if (showDialog)
            {
                if (Player.Instance.CheckGoodsWithDialog(new ValueInfo[] { new ValueInfo(Points[i].CurrentType, Points[i].GetValueAmount(), false) }) == false)
                    return false;
            }
            else
            {
                if (Player.Instance.CheckGoods(new ValueInfo[] { new ValueInfo(Points[i].CurrentType, Points[i].GetValueAmount(), false) }) == false)
                    return false;
            }
        }

        return true;
    }
}
