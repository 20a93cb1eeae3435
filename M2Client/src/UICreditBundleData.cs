/*
 * Fills one credits row from a Credit table entry and sizes its widget to the tallest visible
 * label. SetData picks one of two layouts: a bold heading with a divider line for CATEGORY rows,
 * or a symbol plus two text labels for other rows. UpdateWidgetHeight reads label heights, so it
 * belongs after SetData has set the texts.
 */
using UnityEngine;

public class UICreditBundleData : MonoBehaviour
{
    public UIWidget CreditBandleWidget;
    public GameObject Line;
    public UILabel[] Text;
    public GameObject Symbol;
    [System.NonSerialized] public int TableId;
    [System.NonSerialized] public bool IsShow;
    /// <summary>
    /// Spacing for this row: 40 by default, and set to 55 when SetData sees a CATEGORY row.
    /// </summary>
    [System.NonSerialized] public int SpaceValue = 40;


    
    public void SetData(int tableId)
    {
        TableId = tableId;
        Credit_Data creditData = M2TableDB.Credit.GetDataByID(tableId);
        // An ID of 0 is taken as no matching row; TableId is still stored, but no widget is
        // changed.
        if (0 == (int)creditData.ID)
        {
            return;
        }

        bool IsLine = creditData.STYLE.Equals("CATEGORY") ? true : false;
        Line.SetActive(IsLine);
        if (IsLine)
        {
            // Heading text rejected by IsNullOrEmtpyOrZero hides Text[0] instead of showing empty
            // bold markup.
            if (StringExt.IsNullOrEmtpyOrZero(creditData.TEXT[0]))
                GameObjectExt.SafeSetActive(Text[0], false);
            else
            {
                GameObjectExt.SafeSetActive(Text[0], true);
                Text[0].text = string.Format("[b]{0}", creditData.TEXT[0]);
                Text[0].fontSize = 32;
            }
            SpaceValue = 55;
        }
        else
        {
            // Non-category rows put TEXT[0] in Text[1] beside Symbol and TEXT[1] in Text[2]; each
            // is hidden when its source text is rejected.
            if (StringExt.IsNullOrEmtpyOrZero(creditData.TEXT[0]))
            {
                GameObjectExt.SafeSetActive(Symbol, false);
                GameObjectExt.SafeSetActive(Text[1], false);
            }
            else
            {
                GameObjectExt.SafeSetActive(Symbol, true);
                GameObjectExt.SafeSetActive(Text[1], true);
                Text[1].text = string.Format("[b]{0}", creditData.TEXT[0]);
                Text[1].fontSize = 28;
            }

            if (StringExt.IsNullOrEmtpyOrZero(creditData.TEXT[1]))
                GameObjectExt.SafeSetActive(Text[2], false);
            else
            {
                GameObjectExt.SafeSetActive(Text[2], true);
                Text[2].text = creditData.TEXT[1];
                Text[2].fontSize = 28;
            }
        }
    }

    public void UpdateWidgetHeight()
    {
        // Height becomes the tallest label whose own active flag is set; for example, active
        // labels of 30 and 64 give 64. With no active label the height is 0.
        int maxHeight = 0;
        for (int i = 0; i < Text.Length; ++i)
        {
            if (Text[i].gameObject.activeSelf == true && maxHeight < Text[i].height)
            {
                maxHeight = Text[i].height;
            }
        }
        CreditBandleWidget.height = maxHeight;
    }
}
