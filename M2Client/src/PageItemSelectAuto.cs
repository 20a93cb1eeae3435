/*
 * Picks up to 20 items for an automatic selection and hands them to a caller-supplied callback.
 * The caller passes the candidate inventory item ids and the callback through PageData. Every
 * click on a grade, rarity or exp-stone tab flips that tab and rebuilds the selection from scratch
 * in UpdateUI. Exp stones are counted first by owned quantity, and equipment then fills the
 * remaining slots one item at a time. The Auto button passes both lists to the callback and closes
 * the page, while Cancel and window close only pop the page.
 */
using SytaVia;
using System;
using System.Collections.Generic;
using UnityEngine;
using M2;
using EquipItem = M2Client.EquipItem;

public class PageItemSelectAuto : PageViewWithPageWindow
{
    public class PageData : PageBaseData
    {
        public List<M2Int64> InventoryItem;
        /// <summary>
        /// Receives the chosen equipment db ids and, for exp stones, item table ids paired with the
        /// quantity taken.
        /// </summary>
        public Action<List<M2Int64>, List<M2Int, int> > ConfrimAction;

        public PageData(List<M2Int64> inventoryItem, Action<List<M2Int64>, List<M2Int, int>> confrimAction) : base(UIPageKind.Page_Item_Select_Auto)
        {
            this.InventoryItem = inventoryItem;
            this.ConfrimAction = confrimAction;
        }
    }

    public List<UISimpleTab> GradeTabList;

    public List<UISimpleTab> RairityTabList;

    public UISimpleTab ExpStoneTab;

    public UILabel AutoCount;

    public UIEventListener AutoListener;

    public UIEventListener CancelListener;

    private List<M2Int64> mInvenItems;

    /// <summary>
    /// These lists are cleared and refilled on each rebuild. The same list objects are handed to
    /// the callback.
    /// </summary>
    private List<M2Int64> mAutoItemDbId = new List<M2Int64>();

    private Action<List<M2Int64>, List<M2Int, int>> mConfirmAction;

    private List<M2Int, int> mAutoExpStoneDbId = new List<M2Int, int>();

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return delegate (GameObject x)
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.PAGE_ITEM_AUTO_SELECT, StringType.UI);
        }
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Item_Select_Auto;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        PageData data = pageData as PageData;
        this.mInvenItems = data.InventoryItem;
        this.mConfirmAction = data.ConfrimAction;
    }

    public override void OnPostEnable()
    {
        UpdateUI();
    }

    private void Awake()
    {
        this.AutoListener.onClick = new UIEventListener.VoidDelegate(this.OnClickAuto);
        this.CancelListener.onClick = delegate (GameObject x)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        };


        for (int i = 0; i < this.GradeTabList.Count; i++)
        {
            this.GradeTabList[i].EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickGrade);
        }

        // 레어도
        for (int i = 0; i < this.RairityTabList.Count; i++)
        {
            this.RairityTabList[i].EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickRairity);
        }

        this.ExpStoneTab.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnCLickExpStone);
        // Exp stones start selected. The grade and rarity tabs keep whatever state the tab widgets
        // start with.
        this.ExpStoneTab.Value = true;
    }

    private void OnClickGrade(GameObject obj)
    {
        UISimpleTab sTab = obj.GetComponent<UISimpleTab>();
        sTab.Value = !sTab.Value;
        UpdateUI();
    }

    private void OnClickRairity(GameObject obj)
    {
        UISimpleTab sTab = obj.GetComponent<UISimpleTab>();
        sTab.Value = !sTab.Value;
        UpdateUI();
    }

    public void OnCLickExpStone(GameObject obj)
    {
        UISimpleTab sTab = obj.GetComponent<UISimpleTab>();
        sTab.Value = !sTab.Value;
        UpdateUI();
    }

    private void OnClickAuto(GameObject obj)
    {
        mConfirmAction.Invoke(mAutoItemDbId, mAutoExpStoneDbId);
        M2.UI.PopAdditivePage(GetPageKind());
    }

    /// <summary>
    /// Rebuilds the selection with a cap of 20. For example, if stone A has 12 and stone B has 15,
    /// A adds 12 (since 12 &lt; 20). B would reach 27, so it adds only 8, making the total 20, and
    /// the loop stops. The equipment loop then adds nothing.
    /// </summary>
    private void UpdateUI()
    {
        int totalCnt = 0;
        // With no usable tab combination, the page shows a count of 0 and disables the Auto
        // button.
        if (UpdateUICheck() == false)
        {
            AutoCount.text = M2Util.OutputStringFormat(M2StrID.CHARACTER_ITEM_SELECT_SELL_COUNT, totalCnt);
            GUIHelper.UpdateButtonEnable(this.AutoListener, totalCnt > 0 ? true : false);
            return;
        }

        mAutoItemDbId.Clear();
        mAutoExpStoneDbId.Clear();

        if(ExpStoneTab.Value)
        {
            List<Item_Data> ItemTableData = M2TableDB.Item.SelectByCATEGORY(SytaVia.ItemCategory.EXP_STONE.ToString());

            for (int i = 0; i < ItemTableData.Count; i++)
            {
                // Grade tabs are indexed by grade minus one, so grade 1 maps to tab 0. A grade
                // outside 1..tab count would throw.
                if( GradeTabList[(int)ItemTableData[i].GRADE - 1].Value == true)
                {
                    int count = Player.Instance.GetAsset((int)ItemTableData[i].ID);

                    if (count <= 0)
                        continue;

                    if (totalCnt + count < 20)
                    {
                        mAutoExpStoneDbId.Add(ItemTableData[i].ID, count);
                        totalCnt += count;
                    }
                    else
                    {
                        if (totalCnt + count >= 20)
                        {
                            mAutoExpStoneDbId.Add(ItemTableData[i].ID, 20 - totalCnt);
                            totalCnt += (20 - totalCnt);
                        }
                    }
                }

                // Checked after every table row, so the scan stops as soon as the cap is reached.
                if (totalCnt >= 20)
                {
                    totalCnt = 20;
                    break;
                }
            }
        }

        // Each equipment item that qualifies adds one to the count. Gathering equipment and items
        // used in an equipment preset are skipped. The rest must have their grade tab (Grade minus
        // one) and rarity tab (Rarity used directly as the index) switched on. They must also be
        // unlocked, have no owner type, not be in the PRECIOUS inventory, and have no period type.
        for (int i = 0; i < mInvenItems.Count; i++)
        {
            if(totalCnt >= 20)
                break;

            EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId((long)mInvenItems[i]); 

            if( Util.CheckGatheringEquipment(equipItem.EquipType) == true)
                continue;

            if( Player.Instance.IsPresetEquipmentPcClassData(equipItem.EquipItemDbId) == true)
                continue;

            if( GradeTabList[(int)equipItem.Grade - 1].Value == true &&
                RairityTabList[(int)equipItem.Rarity].Value == true &&
                equipItem.Lock == false && 
                equipItem.OwnerType == EquipOwnerType.NONE &&
                (equipItem.InvenType != ItemInventoryType.PRECIOUS) &&
                equipItem.PeriodType == ItemPeriodType.NONE                
                )
            {
                totalCnt++;
                mAutoItemDbId.Add(mInvenItems[i]);
            }
        }

        AutoCount.text = M2Util.OutputStringFormat(M2StrID.CHARACTER_ITEM_SELECT_SELL_COUNT, GUIHelper.GetLabelByNumberFormat((long)totalCnt, false));
        GUIHelper.UpdateButtonEnable(this.AutoListener, totalCnt > 0 ? true : false);
    }

    /// <summary>
    /// Returns true only when at least one grade tab is on, and at least one rarity tab or the
    /// exp-stone tab is on. For example, grade 2 plus exp stone gives true, while rarity tabs alone
    /// give false. An empty grade list gives false.
    /// </summary>
    public bool UpdateUICheck()
    {
        bool statCheck = false;
        bool vauleFlag = false;

        for (int i = 0; i < GradeTabList.Count; i++)
        {
            statCheck = GradeTabList[i].Value;
            if (statCheck)
                break;
        }

        for (int i = 0; i < RairityTabList.Count; i++)
        {
            vauleFlag = RairityTabList[i].Value;
            if (vauleFlag)
                break;
        }

        if (vauleFlag == false)
        {
            vauleFlag = ExpStoneTab.Value;
        }

        return statCheck == false ? false : vauleFlag == false ? false : true;
    }
}
