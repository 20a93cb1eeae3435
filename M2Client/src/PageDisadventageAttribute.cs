/*
 * Shows the characters whose elemental attribute is at a disadvantage, as a list of PC class ids
 * followed by NPC ids. Confirm runs the caller's action and closes the page; Cancel only closes
 * it. A small fixed grid of pooled slots is used when every entry fits. Otherwise the grid is
 * hidden and a recycling list is shown instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class PageDisadventageAttribute : PageViewWithPageWindow
{
    public UIGrid Grid;
    public GameObject RecyclingRoot;
    public UIRecyclingContent CharRecyclingContent;
    public UIEventListener ConfirmListener;
    public UIEventListener CancelListener;
    private UISlot[] mSlots;
    private System.Action mOnConfirmAction;

    [System.NonSerialized]
    public List<long> PcClassList = new List<long>();
    [System.NonSerialized]
    public List<long> NpcClassList = new List<long>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_DisadventageAttribute;
    }
    public override void SetPageData(PageBaseData pageData)
    {
        // Keeps references to the caller's lists rather than copying them, and stores the confirm
        // action.
        PageData pd = pageData as PageData;
        this.PcClassList = pd.PcClassDbIdList;
        this.NpcClassList = pd.NpcDbIdList;
        mOnConfirmAction = pd.OnConfirmAction;
    }
    public override void OnPostEnable()
    {
        UpdateUI();
    }
    public override void OnPostDisable()
    {
        // Drops the callback and frees the pooled slots on disable, so the next open rebuilds them
        // through the Slots getter.
        mOnConfirmAction = null;
        FreeSlot();
    }

    public override UIEventListener.VoidDelegate CloseCallback { get { return OnClickClose; } }
    public override string TitleLabelInfo { get { return M2Util.OutputString(M2StrID.POPUP_DISADVENTAGE_ATTRIBUTE_TITLE); } }
    public UISlot[] Slots {
        get {
            // Creates the grid pool lazily the first time Slots is read.
            if (mSlots == null) SetSlot();
            return mSlots;
        }
    }
    public void SetSlot()
    {
        UIMgr.Instance.SetPools(ref mSlots, this, this.Grid, 4);
    }
    public void FreeSlot()
    {
        UIMgr.FreePools(ref mSlots);
    }

    public class PageData : PageBaseData
    {
        public List<long> PcClassDbIdList;
        public List<long> NpcDbIdList;
        public System.Action OnConfirmAction;

        public PageData(List<long> pcClassDbIdList, List<long> npcDbIdList, System.Action onConfirmAction)
            : base(UIPageKind.Page_DisadventageAttribute)
        {
            this.PcClassDbIdList = pcClassDbIdList;
            this.NpcDbIdList = npcDbIdList;
            this.OnConfirmAction = onConfirmAction;
        }
    }

    void Awake()
    {
        CancelListener.onClick = OnClickClose;
        ConfirmListener.onClick = OnClickConfirm;
        UIAutoTestButton.SetAutoTestButton(ConfirmListener, AutoTestSystem.ButtonKind.DISADVENTAGE_ATTRIBUTE_CONFIRM);
    }

    void UpdateUI()
    {
        // When the combined count exceeds the pooled grid slots, the recycling view takes over and
        // the grid is hidden.
        if (PcClassList.Count + NpcClassList.Count > Slots.Length)
        {
            Grid.SafeSetActive(false);
            RecyclingRoot.SetActive(true);
            CharRecyclingContent.SortAlphabetically();
            return;
        }

        RecyclingRoot.SetActive(false);
        Grid.gameObject.SafeSetActive(true);
        // PCs take the first slots and NPCs follow. For example, with 2 PCs, 1 NPC and 4 slots,
        // slots 0 and 1 show PCs, slot 2 shows NpcClassList[0] and slot 3 is hidden.
        for (int i = 0; i < Slots.Length; i++)
        {
            if (i >= PcClassList.Count + NpcClassList.Count)
            {
                Slots[i].gameObject.SetActive(false);
                continue;
            }

            Slots[i].gameObject.SetActive(true);

            if (i < PcClassList.Count)
            {
                var cls = Player.Instance.GetPcClassDataByDbId(PcClassList[i]);
                Slots[i].SetClassByClassData(cls);
            }
            else if (i < PcClassList.Count + NpcClassList.Count && i - PcClassList.Count >= 0)
            {
                // Offsets the index by the PC count to reach the matching NPC.
                var cls2 = Player.Instance.GetNpcClassData(NpcClassList[i - PcClassList.Count]);
                Slots[i].SetClassByClassData(cls2);
            }
            else
            {
                Slots[i].gameObject.SetActive(false);
                continue;
            }
        }
        // Re-lays out the grid after slots were shown or hidden.
        Grid.RepositionImmediately();
    }

    public void OnClickConfirm(GameObject obj)
    {
        // Runs the caller's action before the page is popped.
        if (mOnConfirmAction != null)
            mOnConfirmAction();
        M2.UI.PopAdditivePage(GetPageKind());
    }

    public void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(GetPageKind());
    }
}
