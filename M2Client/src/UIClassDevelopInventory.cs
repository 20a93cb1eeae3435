/*
 * Keeps the selection state for a class-development NPC inventory panel. It takes a list of (class
 * kind, id) pairs and handles clicks and presses on its slots. Initialize must run first: it
 * resets state, builds per-storage-class pools of selectable DB ids from Player data, sets up the
 * sort control, then sorts and redraws. Each click is routed by slot kind through guards (lock,
 * dimmed, max count, the caller's predicate) into UpdateSelect. UpdateSelect toggles or appends
 * entries in SelectNpcList and puts storage ids back into their pool when they are deselected.
 * Every selection change redraws the recycling content without resetting its position.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Share;
using M2;

public class UIClassDevelopInventory : MonoBehaviour
{

    public UIContentSort ContentSort;
    public ContentDetailSortType[] ContentSortList;
    public UIRecyclingContent RecyclingContent;
    public UIScrollView ScrollView;

    /// <summary>
    /// Gate supplied by the caller; it is consulted before an entry is added, never before one is
    /// removed.
    /// </summary>
    private IsSelectAddEnableDelegate IsSelectAddEnableAction;
    private System.Action<long> ClickNpcInven;
    /// <summary>
    /// Cap on the total number of entries in SelectNpcList across all kinds; stacked soul-stone
    /// entries each count toward it.
    /// </summary>
    private int mMaxFeedCount;

    [System.NonSerialized]
    public bool ContetnLock;

    [System.NonSerialized]
    public List<BaseClassEnum, long> NpcList = new List<BaseClassEnum, long>();

    [System.NonSerialized]
    public Dictionary<int, List<long>> NpcStorageClassCountDic = new Dictionary<int, List<long>>();

    [System.NonSerialized]
    public List<BaseClassEnum, long> SelectNpcList = new List<BaseClassEnum, long>();

    private bool mResetPosition;

    [System.NonSerialized]
    public bool ActiveNoneSlot = true;

    /// <summary>
    /// Decides whether the next RefreshList re-sorts the recycling content (true) or only resets
    /// its children (false).
    /// </summary>
    public bool ResetPosition
    {
        set { mResetPosition = value; }
    }

    void Awake()
    {

    }

    public void Initialize(List<BaseClassEnum, long> npcList,
        int maxFeedCount,
        System.Action<long> clickNpcInven,
        IsSelectAddEnableDelegate isSelectAddEnable,
        bool contentLock = false,
        CONTENT_SORT_TYPE sortType = CONTENT_SORT_TYPE.NPC_SELL,
        bool activeNoneSlot = true)
    {
        mMaxFeedCount = maxFeedCount;
        NpcList.Clear();
        NpcStorageClassCountDic.Clear();
        if (npcList != null)
        {
            NpcList = npcList;
            for (int i = 0; i < NpcList.Count; i++)
            {
                if (NpcList[i].Key == BaseClassEnum.NPCSTORAGE)
                {
                    M2Client.NpcStorageData npcStorageData = Player.Instance.GetNpcStorageData(NpcList[i].Value);
                    if (npcStorageData != null)
                    {
                        // The list is copied so that the Remove and Add calls made during
                        // selection change only this panel's pool, not the list returned by
                        // Player. Two storage entries of the same class simply rebuild the same
                        // pool.
                        List<long> classDbIdList = Player.Instance.GetNpcStorageClassDbIdList(npcStorageData.ClassId);
                        NpcStorageClassCountDic[npcStorageData.ClassId] = new List<long>(classDbIdList);
                    }
                }
            }
        }
        ContetnLock = contentLock;
        ActiveNoneSlot = activeNoneSlot;
        ClickNpcInven = clickNpcInven;
        IsSelectAddEnableAction = isSelectAddEnable;
        SelectNpcList.Clear();

        ContentSort.Initialze(sortType, false, RefreshSortList, SORT_TYPE.DEFAULT);

        // Makes the first refresh after Initialize re-sort the content.
        mResetPosition = true;
        // An empty array means no order was set; the default order for the sort control's content
        // type is used instead.
        if(ContentSortList.Length == 0)
        {
            ContentSortList = GSortHelper.GetContentDetailSortTypeList(ContentSort.ContentSortType);
        }
        RefreshSortList(ContentSortList);
}

    /// <summary>
    /// Puts every selected storage DB id back into its class pool if it is missing, then empties
    /// the selection. Entries whose storage data can no longer be found are skipped.
    /// </summary>
    public void ResetSelectList()
    {
        for (int i = 0; i < SelectNpcList.Count; i++)
        {
            if (SelectNpcList[i].Key == BaseClassEnum.NPCSTORAGE)
            {
                M2Client.NpcStorageData npcStorageData = Player.Instance.GetNpcStorageData(SelectNpcList[i].Value);
                if (npcStorageData == null)
                {
                    continue;
                }
                if ((NpcStorageClassCountDic.ContainsKey(npcStorageData.ClassId)) && (NpcStorageClassCountDic[npcStorageData.ClassId].Contains((long)npcStorageData.DbId) == false))
                {
                    NpcStorageClassCountDic[npcStorageData.ClassId].Add((long)npcStorageData.DbId);
                }
            }
        }

        SelectNpcList.Clear();
    }

    private void UpdateSelect(long id, BaseClassEnum type, bool overlapEnable = false)
    {
        // An id of 0 means an empty slot, so nothing is recorded.
        if (id == 0)
        {
            return;
        }
        // Without overlapEnable, clicking an existing pair removes it. With overlapEnable the pair
        // is appended again, so a soul stone clicked twice leaves two entries.
        if (SelectNpcList.Contains(type, id) && !overlapEnable)
        {
            SelectNpcList.Remove(type, id);
            if (type == BaseClassEnum.NPCSTORAGE)
            {
                M2Client.NpcStorageData npcStorageData = Player.Instance.GetNpcStorageData(id);
                if (npcStorageData == null)
                {
                    return;
                }
                // The Contains check keeps each id in the pool at most once.
                if (NpcStorageClassCountDic.ContainsKey(npcStorageData.ClassId) && NpcStorageClassCountDic[npcStorageData.ClassId].Contains((long)npcStorageData.DbId)== false)
                {
                    NpcStorageClassCountDic[npcStorageData.ClassId].Add((long)npcStorageData.DbId);
                }
            }
        }
        else
        {
            SelectNpcList.Add(type, id);
        }
    }

    public void UpdateSelectList(long id, BaseClassEnum type, bool overlapEnable = false)
    {
        UpdateSelect(id, type, overlapEnable);
        mResetPosition = false;
        RefreshList();
    }

    /// <summary>
    /// Applies every toggle first, then redraws only once.
    /// </summary>
    public void UpdateSelectList(List<KeyValuePair<BaseClassEnum, long>> selectList, bool overlapEnable = false)
    {
        for (int i = 0; i < selectList.Count; i++)
        {
            UpdateSelect(selectList[i].Value, selectList[i].Key, overlapEnable);
        }
        mResetPosition = false;
        RefreshList();
    }

    public void OnClickInven(GameObject obj)
    {
        if (ContetnLock)
        {
            return;
        }

        if (obj == null)
            return;
        UISlot slotInfo = obj.GetComponent<UISlot>();
        long id = 0;
        BaseClassEnum type = BaseClassEnum.NPC;
        // The id fields are checked in order: NPC, storage, soul stone, illustrate; the first
        // non-zero one wins. If all are zero, id stays 0 with type NPC, so the last branch runs
        // and UpdateSelect ignores it.
        if (slotInfo.NpcDbId != 0)
        {
            id = slotInfo.NpcDbId;
            type = BaseClassEnum.NPC;
        }
        else if (slotInfo.NpcStorageDbId != 0)
        {
            id = slotInfo.NpcStorageDbId;
            type = BaseClassEnum.NPCSTORAGE;
        }
        else if (slotInfo.NpcSoulStoneItemTableId != 0)
        {
            id = slotInfo.NpcSoulStoneItemTableId;
            type = BaseClassEnum.NPCSOULSTONE;
        }
        else if(slotInfo.NpcIllustrateClassId != 0)
        {
            id = slotInfo.NpcIllustrateClassId;
            type = BaseClassEnum.NPCILLUSTRATE;
        }

        // Illustrations allow a single selection: clicking the one already selected does nothing,
        // and any other replaces the whole list.
        if (type == BaseClassEnum.NPCILLUSTRATE)
        {
            if (SelectNpcList.Contains(type, id))
            {
                return;
            }
            SelectNpcList.Clear();
            UpdateSelectList(id, type, false);
        }
        else if (type == BaseClassEnum.NPCSOULSTONE)
        {
            if (slotInfo.IsDimmed)
            {
                return;
            }
            if (SelectNpcList.Count >= mMaxFeedCount)
            {
                return;
            }

            if (!IsSelectAddEnableAction(id, type))
            {
                return;
            }

            M2Client.NpcSoulStoneData npcData = Player.Instance.GetNpcSoulStoneData((int)id);
            if (npcData == null)
            {
                return;
            }

            int slotData = Player.Instance.GetNpcSoulStoneCount((int)id);
            int selectCount = GetSelectCount(id, type);

            Item_Data npcSoulStone = M2TableDB.Item.GetDataByID((int)npcData.ItemTableData.ID);
            Cube_Data informationNpcStone = M2TableDB.Cube.GetDataByNAME(npcSoulStone.NAME);
            M2Int needCount = informationNpcStone.USE_COUNT;


            // Each stacked selection consumes USE_COUNT stones. For example, with USE_COUNT 3 and
            // 2 already selected, at least 3 × 3 = 9 owned stones are needed, so a count of 8
            // ignores the click.
            if (slotData < (int)needCount * (selectCount + 1))
            {
                return;
            }

            UpdateSelectList(id, type, true);
        }
        else if(type == BaseClassEnum.NPCSTORAGE)
        {
            if (slotInfo.IsDimmed)
            {
                return;
            }
            if (SelectNpcList.Count >= mMaxFeedCount)
            {
                return;
            }

            if (!IsSelectAddEnableAction(id, type))
            {
                return;
            }

            M2Client.NpcStorageData data = Player.Instance.GetNpcStorageData(id);
            if (data == null)
            {
                return;
            }
            // For storage, the click selects a pooled DB id of the same class, which is not
            // necessarily the id of the clicked slot.
            if ((NpcStorageClassCountDic.ContainsKey(data.ClassId) == false) || NpcStorageClassCountDic[data.ClassId].Count <= 0)
            {
                return;
            }
            List<long> temp = NpcStorageClassCountDic[data.ClassId];
            long npcDbId = 0; // 자기자신을 뽑으면 안되니까...
            // If only one id is left it is taken even when it equals the clicked id; otherwise the
            // first different id is taken. For example, with pool [5, 7], clicking 5 picks 7.
            if (temp.Count == 1)
            {
                npcDbId = temp[0];
            }
            else
            {
                for (int i = 0; i < temp.Count; i++)
                {
                    if (temp[i] != id)
                    {
                        npcDbId = temp[i];
                        break;
                    }
                }
            }
            if (npcDbId <= 0)
            {
                return;
            }
            // The picked id leaves the pool, so the class count shown drops and the same entry
            // cannot be taken twice.
            NpcStorageClassCountDic[data.ClassId].Remove(npcDbId);
            UpdateSelectList(npcDbId, type, true);
        }
        else
        {
            if (slotInfo.IsDimmed)
            {
                return;
            }
            // A slot whose check mark is showing ignores clicks.
            if (slotInfo.CheckObj.activeInHierarchy == true)
            {
                return;
            }
            // The cap and the predicate apply only when adding; a pair that is already selected
            // passes through to be toggled off.
            if (SelectNpcList.Contains(type, id) == false && SelectNpcList.Count >= mMaxFeedCount)
            {
                return;
            }

            if (SelectNpcList.Contains(type, id) == false && !IsSelectAddEnableAction(id, type))
            {
                return;
            }

            UpdateSelectList(id, type, false);
        }

        // Runs only after a branch completes without an early return, and passes the clicked
        // slot's id; for storage this is not the picked id.
        if (ClickNpcInven != null)
        {
            ClickNpcInven(id);
        }
    }

    /// <summary>
    /// Shows a tooltip for the first positive id on the slot, in the same priority order as
    /// OnClickInven.
    /// </summary>
    public void OnPressInven(GameObject obj, bool state)
    {
        UISlot slotInfo = obj.GetComponent<UISlot>();

        if (slotInfo.NpcDbId > 0)
        {
            M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, slotInfo.NpcDbId, BaseClassEnum.NPC, state));
        }
        else if (slotInfo.NpcStorageDbId > 0)
        {
            M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, slotInfo.NpcStorageDbId, BaseClassEnum.NPCSTORAGE, state));
        }
        else if (slotInfo.NpcSoulStoneItemTableId > 0)
        {
            M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, slotInfo.NpcSoulStoneItemTableId, state, true));
        }
        else if (slotInfo.NpcIllustrateClassId > 0)
        {
            M2.UI.OnPress(new M2ToolTip.NpcTableIdData(obj, Player.Instance, slotInfo.NpcIllustrateClassId, state));
        }
    }


    /// <summary>
    /// Serves as the sort control's callback as well as the last step of Initialize: it stores the
    /// order, sorts NpcList with Player's comparison and redraws using the current position flag.
    /// </summary>
    public void RefreshSortList(ContentDetailSortType[] sortList)
    {
        ContentSortList = sortList;
        NpcList.Sort(Player.Instance.GetNpcComparisonByKeyPair(sortList));
        RefreshList();
    }
    public void RefreshList()
    {
        if(mResetPosition)
        {
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            RecyclingContent.ResetChild();
        }
    }
    /// <summary>
    /// Counts repeated entries, which matters only for pairs added with overlapEnable.
    /// </summary>
    public int GetSelectCount(long id, BaseClassEnum classEnum)
    {
        int result = 0;
        List<BaseClassEnum, long> fodderList = SelectNpcList;
        for (int i = 0; i < fodderList.Count; i++)
        {
            if (fodderList[i].Key == classEnum)
            {
                if (fodderList[i].Value == id)
                {
                    result++;
                }
            }
        }
        return result;
    }

    public delegate bool IsSelectAddEnableDelegate(long id, BaseClassEnum classEnum);
}
