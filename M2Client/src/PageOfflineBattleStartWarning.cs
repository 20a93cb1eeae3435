/*
 * Asks the player to confirm before an offline battle starts, and shows the listed characters in
 * slots. The caller supplies a PageData with a count, lists of PC and NPC database ids, and a
 * ContinueAction. Initialze runs in OnPreEnable. It picks the description text from the count,
 * hides every slot position, and activates one slot for each PC id followed by one for each NPC
 * id. Slots come from a pool that is created on first access. Confirming invokes ContinueAction,
 * while cancel and close pop the page.
 */
using System.Collections.Generic;
using SytaVia;
using M2Client;
using UnityEngine;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;

public class PageOfflineBattleStartWarning : PageViewWithPageWindow
{
    /// <summary>
    /// Pooled slot components. The Slots property creates them on first access, and FreePool
    /// releases them.
    /// </summary>
    private UISlot[]                mSlots;

    public  GameObject[]            SlotPos;

    public  UILabel                 Desc;
    public  UIGrid                  SlotGrid;

    public  UIEventListener         CancelListener;
    public  UIEventListener         OfflineBattleListener;

    private PageData                mPageData;

    public class PageData : PageBaseData
    {
        /// <summary>
        /// A value above zero selects the formatted warning that includes this count. Zero or less
        /// selects a fixed text.
        /// </summary>
        public int                  OfflineBattleCount;
        public List<long>           MaxPcDbIdList;
        public List<long>           MaxNpcDbIdList;
        /// <summary>
        /// Runs when the offline-battle button is clicked. This page does not pop itself at that
        /// point.
        /// </summary>
        public System.Action        ContinueAction;

        public PageData(int offlineBattleCount, List<long> maxPcDbIdList, List<long> maxNpcDbIdList, System.Action continueAction)
            : base(UIPageKind.Page_OfflineBattleStartWarning)
        {
            this.OfflineBattleCount = offlineBattleCount;
            this.MaxPcDbIdList      = maxPcDbIdList;
            this.MaxNpcDbIdList     = maxNpcDbIdList;
            this.ContinueAction     = continueAction;
        }
    }

    public UISlot[] Slots
    {
        get
        {
            // Lazy creation: the first read of Slots builds the pool, so slot code can run before
            // SetPool has been called.
            if (mSlots == null)
                SetPool();

            return mSlots;
        }
    }

    public override void SetPool()
    {
        base.SetPool();

        // Builds mSlots from the pool, with SlotPos as the objects the slots are placed for.
        UIMgr.Instance.SetPools<UISlot, PageOfflineBattleStartWarning>(ref this.mSlots, this, SlotPos, null);
    }

    public override void FreePool()
    {
        base.FreePool();
        UIMgr.FreePools<UISlot>(ref mSlots);
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_OfflineBattleStartWarning;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        this.mPageData = pageData as PageData;

        if (this.mPageData == null)
        {
            return;
        }
    }

    public override void OnPreEnable()
    {
        base.OnPreEnable();
        // Runs before the page is enabled, so the slots are filled by the time the page becomes
        // visible.
        Initialze();
    }

    public override void OnPostDisable()
    {
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.OFFLINE_BATTLE_CONDITION_TITLE, StringType.UI); }
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return (obj) => { M2.UI.PopAdditivePage(GetPageKind()); }; }
    }

    void Awake()
    {
        // Cancel and close both pop only this additive page.
        CancelListener.onClick = (obk) =>{ M2.UI.PopAdditivePage(GetPageKind());};
        OfflineBattleListener.onClick = OnClickOfflineBattle;
    }

    public void Initialze()
    {
        // The text is chosen by OfflineBattleCount: 3 gives the formatted warning with 3, and 0
        // gives the second text.
        if (this.mPageData.OfflineBattleCount > 0)
        {
            Desc.text = M2Util.OutputStringFormat(M2StrID.OFFLINE_BATTLE_MAX_LEVEL_WARNING_DESC, this.mPageData.OfflineBattleCount);
        }
        else
        {
            Desc.text = M2Util.OutputString(M2StrID.OFFLINE_BATTLE_MAX_LEVEL_WARNING_DESC_2, StringType.UI);
        }


        
        // Every position is hidden first, so no slots stay visible from an earlier showing.
        for(int i = 0; i < this.Slots.Length; ++i)
        {
            GameObjectExt.SafeSetActive(SlotPos[i], false);
        }

        // PC entries take slot indices from 0 upward.
        for (int i = 0; i < this.mPageData.MaxPcDbIdList.Count; ++i)
        {
            PcClassData data = Player.Instance.GetPcClassDataByDbId(this.mPageData.MaxPcDbIdList[i]);
            GameObjectExt.SafeSetActive(SlotPos[i], true);
            this.Slots[i].SetClassByClassData(data);
        }

        for (int i = 0; i < this.mPageData.MaxNpcDbIdList.Count; ++i)
        {
            NpcClassData data = Player.Instance.GetNpcClassData(this.mPageData.MaxNpcDbIdList[i]);
            // NPC entries continue after the PCs. With 2 PC ids and 3 NPC ids, slots 0–1 show PCs
            // and slots 2–4 show NPCs. Together the two lists need that many slots and positions.
            GameObjectExt.SafeSetActive(SlotPos[mPageData.MaxPcDbIdList.Count + i], true);
            this.Slots[mPageData.MaxPcDbIdList.Count + i].SetClassByClassData(data);
        }

        // Repositions the grid after the active flags change, so the layout reflects the slots
        // that are now shown.
        SlotGrid.Reposition();
        
    }

    public void OnClickOfflineBattle(GameObject obj)
    {
        this.mPageData.ContinueAction.Invoke();
    }
}
