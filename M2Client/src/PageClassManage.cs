using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;

/// <summary>
/// Additive page of the PC classes (job manage): one row per class of PC_Class in table order
/// (UIClassBundle), with its acquire conditions, and the class books the acquisitions ask for,
/// grouped by the acquire row's GRADE (UIManageItemInfo).
/// </summary>
public class PageClassManage : PageViewWithPageWindow
{
    public UIRecyclingContent ClassContent;
    public UIManageItemInfo ItemInfo;

    /// <summary>
    /// PC class table ids in table order.
    /// </summary>
    [System.NonSerialized]
    public List<int> ClassList = new List<int>();

    /// <summary>
    /// Book item rows by acquire grade; BookKeyList holds the grades in ascending order.
    /// </summary>
    [System.NonSerialized]
    public List<int> BookKeyList = new List<int>();
    [System.NonSerialized]
    public Dictionary<int, List<Item_Data>> BookDic = new Dictionary<int, List<Item_Data>>();

    private bool mBookInit = false;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Class_Manage;
    }

    public override void OnPostEnable()
    {
        base.OnPostEnable();

        ClassList.Clear();
        foreach (var pair in M2TableDB.PC_Class.rowsByID)
            ClassList.Add((int)pair.Key);

        ClassContent.ResetChild();

        if (ItemInfo != null)
        {
            if (!mBookInit)
            {
                LoadBooks();
                ItemInfo.Init();
                mBookInit = true;
            }
            ItemInfo.UpdateUI();
        }
    }

    private void LoadBooks()
    {
        BookKeyList.Clear();
        BookDic.Clear();

        foreach (var pair in M2TableDB.PC_Class.rowsByID)
        {
            PC_Class_Acquire_Data acquireData;
            if (!M2TableDB.PC_Class_Acquire.rowsByCLASS.TryGetValue(pair.Value.CLASS, out acquireData))
                continue;

            Item_Data itemData;
            if (!M2TableDB.Item.rowsByNAME.TryGetValue(acquireData.REQUIRE_ITEM, out itemData))
                continue;

            int key = acquireData.GRADE;
            List<Item_Data> books;
            if (!BookDic.TryGetValue(key, out books))
            {
                books = new List<Item_Data>();
                BookDic.Add(key, books);
                BookKeyList.Add(key);
            }
            if (!books.Contains(itemData))
                books.Add(itemData);
        }

        BookKeyList.Sort();
    }

    /// <summary>
    /// The acquire popup of the bundle's class (rubit purchase, or where to get the book).
    /// </summary>
    public void ShowPopupAcquire(UIClassBundle bundle)
    {
        GUIHelper.ShowGainPcClassPage(bundle.ClassId);
    }

    public void OnPressItemSlot(int itemTableId, GameObject obj, bool state)
    {
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, itemTableId, state));
    }
}
