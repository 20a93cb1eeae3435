using System.Collections.Generic;
using UnityEngine;

using M2Client;
using SytaVia;
using M2Network;

/// <summary>
/// The ui manage item info.
/// </summary>
public class UIManageItemInfo : MonoBehaviour
{
    /// <summary>
    /// The class manage.
    /// </summary>
    public PageClassManage ClassManage;
    /// <summary>
    /// The m save height.
    /// </summary>
    private int mSaveHeight = 0;
    /// <summary>
    /// The m info bundle list.
    /// </summary>
    private List<UIManageItemInfoBundle> mInfoBundleList = new List<UIManageItemInfoBundle>();
    /// <summary>
    /// Init this instance.
    /// </summary>
    public void Init()
    {
        // Resetting the running offset first places the first bundle at the origin.
        this.mSaveHeight = 0;
        this.InitBook();
    }
    /// <summary>
    /// Inits the book.
    /// </summary>
    private void InitBook()
    {
        // Bundles are added each time this runs, so calling Init twice stacks a second set below
        // the first.
        for (int i = 0; i < this.ClassManage.BookKeyList.Count; i++)
        {
            #region DeepCopySlotBundle
            string bundlePrefeb = "MANAGE_ITEM_INFO_BUNDLE";
            GameObject temp = ResourceMgr.LoadUIPrefab2D(bundlePrefeb);
            GameObject bundle = GameObject.Instantiate(temp) as GameObject;
            bundle.transform.parent = this.transform;
            bundle.transform.ResetLocal();
            bundle.AddComponent<UIDragScrollView>();

            UIManageItemInfoBundle control = bundle.GetComponent<UIManageItemInfoBundle>();
            int key = this.ClassManage.BookKeyList[i];
            control.Title.text = M2Util.OutputString(string.Format("CODE_CLASS_BOOK_{0}", key), StringType.UI);
            control.SetOnPressAction(this.ClassManage.OnPressItemSlot);

            // All item data must be added before the grid is repositioned and the height is
            // updated, because both use the item count.
            for (int j = 0; j < this.ClassManage.BookDic[key].Count; j++)
            {
                var dataBase = this.ClassManage.BookDic[key][j];
                control.AddItemTableData(dataBase);
            }

            control.Grid.RepositionImmediately();
            control.UpdateHeight();
            // Position comes after UpdateHeight, so the next bundle's offset uses this bundle's
            // grown height.
            this.RefreshDropItemPosition(control);
            this.mInfoBundleList.Add(control);
            #endregion
        }
    }
    /// <summary>
    /// Updates the UI.
    /// </summary>
    public void UpdateUI()
    {
        this.UpdateUIBook();
    }
    /// <summary>
    /// Updates the UIBook.
    /// </summary>
    private void UpdateUIBook()
    {
        // This loop follows BookKeyList, so mInfoBundleList needs at least that many entries,
        // which InitBook provides.
        for (var i = 0; i < this.ClassManage.BookKeyList.Count; i++)
        {
            var index = i;
            this.mInfoBundleList[index].UpdateUI();
        }
    }
    /// <summary>
    /// Refreshs the drop item position.
    /// </summary>
    /// <param name="bundle">Bundle.</param>
    private void RefreshDropItemPosition(UIManageItemInfoBundle bundle)
    {
        // Each bundle goes at the running offset, which grows more negative by the bundle height
        // plus a 10-unit gap. For example, heights 100 and 140 put the bundles at 0, -110 and
        // -260.
        if (0 != this.mSaveHeight)
        {
            bundle.transform.localPosition = Vector3.up * this.mSaveHeight;
        }
        else
        {
            bundle.transform.localPosition = Vector3.zero;
        }
        this.mSaveHeight -= bundle.Widget.height + 10;
    }
}
/// <summary>
/// The ui manage item info bundle.
/// </summary>
public class UIManageItemInfoBundle : UseUIPool
{
    /// <summary>
    /// The slots.
    /// </summary>
    private UISlot[] mSlots;
    /// <summary>
    /// The title.
    /// </summary>
    public UILabel Title;
    /// <summary>
    /// The widget.
    /// </summary>
    public UIWidget Widget;
    /// <summary>
    /// The grid.
    /// </summary>
    public UIGrid Grid;
    /// <summary>
    /// The m on press.
    /// </summary>
    private System.Action<int, GameObject, bool> mOnPress;
    /// <summary>
    /// The m item table data list.
    /// </summary>
    private List<Item_Data> mItemTableDataList = new List<Item_Data>();
    #region Property
    /// <summary>
    /// Gets the slots.
    /// </summary>
    /// <value>The slots.</value>
    public UISlot[] Slots { get { if (this.mSlots.IsEmpty()) this.SetPool(); return this.mSlots; } }
    #endregion
    #region UseUIPool
    /// <summary>
    /// Sets the pool.
    /// </summary>
    public override void SetPool()
    {
        int width = (int)this.Grid.cellWidth;
        int height = (int)this.Grid.cellHeight;
        int dataCount = this.mItemTableDataList.Count;
        int maxPerLine = this.Grid.maxPerLine;
        int lineCount = this.GetLineCount();

        // One slot per item; the post-process binds each slot to the item at the same index.
        UIMgr.Instance.SetPools<UISlot, UIManageItemInfoBundle>(ref this.mSlots, this, this.Grid.transform, dataCount, SetSlotsPostProcess);
        this.Grid.RepositionImmediately();
    }
    /// <summary>
    /// Sets the slots post process.
    /// </summary>
    /// <param name="slot">Slot.</param>
    /// <param name="index">Index.</param>
    private void SetSlotsPostProcess(UISlot slot, int index)
    {
        // The key is captured per slot, so a press reports that slot's item ID to the shared
        // handler.
        int key = (int)this.mItemTableDataList[index].ID;
        slot.SafeGetComponent<UIDragScrollView>();
        slot.Key = key;
        slot.Listener.onPress = (obj, state) =>
        {
            this.mOnPress(key, obj, state);
        };
    }
    /// <summary>
    /// Frees the pool.
    /// </summary>
    public override void FreePool()
    {
        UIMgr.FreePools<UISlot>(ref this.mSlots);
    }
    #endregion
    /// <summary>
    /// Sets the on press action.
    /// </summary>
    /// <param name="onPress">On press.</param>
    public void SetOnPressAction(System.Action<int, GameObject, bool> onPress)
    {
        this.mOnPress = onPress;
    }
    /// <summary>
    /// Adds the item table data.
    /// </summary>
    /// <param name="itemTableData">Item table data.</param>
    public void AddItemTableData(Item_Data itemTableData)
    {
        this.mItemTableDataList.Add(itemTableData);
    }
    /// <summary>
    /// Updates the height.
    /// </summary>
    public void UpdateHeight()
    {
        var lineCount = this.GetLineCount();
        if (1 < lineCount)
        {
            // Height is added to, never reset, so calling this twice grows the widget twice.
            int len = (lineCount - 1) * (int)this.Grid.cellHeight;
            this.Widget.height += len;
        }
    }
    /// <summary>
    /// Gets the line count.
    /// </summary>
    /// <returns>The line count.</returns>
    private int GetLineCount()
    {
        var dataCount = this.mItemTableDataList.Count;
        return dataCount / this.Grid.maxPerLine + (0 >= dataCount % this.Grid.maxPerLine ? 0 : 1);
    }
    /// <summary>
    /// Updates the UI.
    /// </summary>
    public void UpdateUI()
    {
        for (int k = 0; k < this.mItemTableDataList.Count; ++k)
        {
            var count = Player.Instance.GetAsset((int)this.mItemTableDataList[k].ID);
            this.Slots[k].SetItemByItemTableData(this.mItemTableDataList[k]);
            this.Slots[k].SetLabelAmount(count, true);
        }

    }
}
