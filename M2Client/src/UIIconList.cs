/*
 * Drives a recycled icon grid over a list of long keys whose meaning depends on ShowType: PC class
 * ids, NPC database ids, NPC soul stone item table ids or NPC storage ids. SetIconList stores the
 * player and type, sets the panel's right anchor, rebuilds KeyList through SetKey and redraws. The
 * sort methods reorder keys and keep their sort lists for later rebuilds. Clicks, selection and
 * key building dispatch on Type to per-type methods, which either replace the selection and raise
 * OnSelectByKey or, for the PvP defence party types, raise OnSelect or OnDeselect.
 */
using System;
using System.Collections.Generic;
using M2Client;
using UnityEngine;
using M2;

public class UIIconList : MonoBehaviour
{
    public enum ShowType
    {
        PC_INFO,
        NPC_INFO,
        NPC_STORAGE,
        PC_PVPDEFENCEPARTY_SETTING,
        NPC_PVPDEFENCEPARTY_SETTING,
        NPC_SOULSTONE,
        ILLUSTRATED_PC_INFO,
    }


    /// <summary>
    /// Right anchor offsets for the scroll panel. SetIconList applies PC_INFO_WIDTH to the two PC
    /// info types and DEFAULT_WIDTH to every other type.
    /// </summary>
    private const int PC_INFO_WIDTH = -20;
    private const int NPC_SOULSTONE_WIDTH = -130;
    private const int DEFAULT_WIDTH = -255;

    public UIScrollView ScrollView;
    public UIRecyclingContent RecyclingContent;

    public BasePlayer PlayerData;
    /// <summary>
    /// Keys in display order. Index lookups and GetKeyByIndex read this order, and a 0 key is the
    /// padding value for empty NPC slots.
    /// </summary>
    public List<long> KeyList = new List<long>();
    /// <summary>
    /// Selected keys. AddSelectByKey does not deduplicate, so a key can appear more than once.
    /// </summary>
    public List<long> SelectedKeyList = new List<long>();
    public ShowType Type;

    public Action<UISlot> OnSelect;
    public Action<UISlot> OnDeselect;
    public Action<long> OnSelectByKey;

    public IPageView PageView;

    UIPanel mPanel;
    /// <summary>
    /// Guards Init so the grid children are created once, whether Awake or an earlier SetIconList
    /// or UpdateUI call gets there first.
    /// </summary>
    bool mInit = false;

    /// <summary>
    /// Sort lists kept from the last matching sort call (SetKeyNpcSortInfo, SetKeyNpcSortSoulStone,
    /// SetKeyNpcSortStorage). While a list is null, rebuilding keys for that type skips sorting.
    /// </summary>
    private ContentDetailSortType[] NpcSortTypeList;
    private ContentDetailSortType[] NpcSoulStoneSortTypeList;
    private ContentDetailSortType[] NpcStorageSortTypeList;

    void Awake()
    {
        Init();
    }
    void Init()
    {
        if (mInit)
            return;
        mInit = true;

        int GridCount = 0;
        float itemSize = RecyclingContent.ItemSize;

        mPanel = ScrollView.GetComponent<UIPanel>();
        UIWidget contentWidget = RecyclingContent.GetComponent<UIWidget>();

        // Anchors are refreshed first so the panel's width and height reflect the current layout
        // before the grid count is derived from them.
        mPanel.ResetAndUpdateAnchors();
        contentWidget.ResetAndUpdateAnchors();

        UIScrollView.Movement scrollMode = ScrollView.movement;
        // Makes enough children to fill the viewport along the scroll axis, plus two spares. For
        // example, a 430-high vertical panel with item size 86 gives ceil(5) + 2 = 7. Any other
        // movement leaves GridCount at 0, so no children are made.
        switch (scrollMode)
        {
            case UIScrollView.Movement.Horizontal:
                GridCount = Mathf.CeilToInt(mPanel.width / itemSize) + 2;
                break;
            case UIScrollView.Movement.Vertical:
                GridCount = Mathf.CeilToInt(mPanel.height / itemSize) + 2;
                break;
        }

        for (int i = 0; i < GridCount; i++)
        {
            GameObject newObject = new GameObject();
            newObject.transform.parent = RecyclingContent.transform;
            newObject.transform.ResetLocal();

            UIWidget newWidget = newObject.SafeGetComponent<UIWidget>();
            // Each child widget is fixed at 86 by 86, whatever ItemSize is.
            newWidget.width = 86;
            newWidget.height = 86;

            UIIconListUpdater iconUpdater = newObject.SafeGetComponent<UIIconListUpdater>();
            iconUpdater.IconList = this;
        }
    }

    public void SetIPageView(IPageView pageView)
    {
        this.PageView = pageView;
    }

    public void SetCalculateBoundByGridWidget()
    {
        RecyclingContent.SetCalculateBoundByGrid();
    }

    public void SetIconList(BasePlayer playerData, ShowType type)
    {
        Init();

        // The two PC info types get an offset of -20 from the right edge instead of -255.
        // ResetAnchors applies the change before the redraw.
        if (type == ShowType.PC_INFO || type == ShowType.ILLUSTRATED_PC_INFO)
        {
            mPanel.rightAnchor.Set(1, PC_INFO_WIDTH);
        }
        else
        {
            mPanel.rightAnchor.Set(1, DEFAULT_WIDTH);
        }

        mPanel.ResetAnchors();

        PlayerData = playerData;
        Type = type;

        // Keys are rebuilt before drawing. This redraw passes true, unlike the selection and sort
        // paths, which pass false.
        SetKey();
        UpdateUI(true);
    }


    /// <summary>
    /// True goes through SortAlphabetically on the content, false through ResetChild. Init runs
    /// first so the grid exists even if this is called before Awake.
    /// </summary>
    public void UpdateUI(bool resetPosition)
    {
        Init();

        if (resetPosition)
            RecyclingContent.SortAlphabetically();
        else
            RecyclingContent.ResetChild();
    }

    /// <summary>
    /// SetKey always clears the selection, so to keep it the selection is copied first and restored
    /// afterwards. Restored keys are not checked against the new KeyList.
    /// </summary>
    public void UpdateKey(bool SelectedKeyClear)
    {
        if (SelectedKeyClear)
        {
            SetKey();
        }
        else
        {
            List<long> temp = new List<long>(SelectedKeyList);
            SetKey();
            SelectedKeyList = temp;
        }
    }

    /// <summary>
    /// Clears keys and selection before the per-type fill, so each rebuild starts empty.
    /// </summary>
    protected void SetKey()
    {
        KeyList.Clear();
        ResetSelect();
        switch (Type)
        {
            case ShowType.PC_INFO:
                SetKeyPcInfo();
                break;
            case ShowType.NPC_INFO:
                SetKeyNpcInfo();
                break;
            case ShowType.NPC_STORAGE:
                SetKeyNpcStorage();
                break;
            case ShowType.PC_PVPDEFENCEPARTY_SETTING:
                SetKeyPcPvpDefencePartySetting();
                break;
            case ShowType.NPC_PVPDEFENCEPARTY_SETTING:
                SetKeyNpcPvpDefencePartySetting();
                break;
            case ShowType.NPC_SOULSTONE:
                SetKeyNpcSoulStone();
                break;
            case ShowType.ILLUSTRATED_PC_INFO:
                SetKeyIllustratedPcInfo();
                break;
        }
    }

    public void OnClickClassIcon(GameObject obj)
    {
        switch (Type)
        {
            case ShowType.PC_INFO:
                OnClickPcInfo(obj);
                break;
            case ShowType.NPC_INFO:
                OnClickNpcInfo(obj);
                break;
            case ShowType.NPC_STORAGE:
                OnClickNpcStorage(obj);
                break;
            case ShowType.PC_PVPDEFENCEPARTY_SETTING:
                OnClickPcPvpDefencePartySetting(obj);
                break;
            case ShowType.NPC_PVPDEFENCEPARTY_SETTING:
                OnClickNpcPvpDefencePartySetting(obj);
                break;
            case ShowType.NPC_SOULSTONE:
                OnClickNpcSoulStone(obj);
                break;
            case ShowType.ILLUSTRATED_PC_INFO:
                OnClickIllustratedPcInfo(obj);
                break;
        }
    }
    public void ResetSelect()
    {
        SelectedKeyList.Clear();
    }

    /// <summary>
    /// Every per-type handler replaces the selection with this single key and redraws without
    /// resetting position.
    /// </summary>
    public void SetSelect(long key)
    {
        switch (Type)
        {
            case ShowType.PC_INFO:
                SetSelectPcInfo(key);
                break;
            case ShowType.NPC_INFO:
                SetSelectNpcInfo(key);
                break;
            case ShowType.NPC_STORAGE:
                SetSelectNpcStorage(key);
                break;
            case ShowType.PC_PVPDEFENCEPARTY_SETTING:
                SetSelectPcPvpDefencePartySetting(key);
                break;
            case ShowType.NPC_PVPDEFENCEPARTY_SETTING:
                SetSelectNpcPvpDefencePartySetting(key);
                break;
            case ShowType.NPC_SOULSTONE:
                SetSelectNpcSoulStone(key);
                break;
            case ShowType.ILLUSTRATED_PC_INFO:
                SetSelectIllustratedPcInfo(key);
                break;
        }
    }

    public void AddKey(long key)
    {
        // No duplicate check is made here.
        KeyList.Add(key);
    }
    public void RemoveKey(long key)
    {
        // List.Remove drops only the first matching entry.
        if (KeyList.Contains(key))
        {
            KeyList.Remove(key);
        }
    }
    public void ChangeKey(long Key, long Newkey)
    {
        // Every occurrence of Key is replaced, not just the first.
        for (int i = 0; i < KeyList.Count; ++i)
        {
            if (Key == KeyList[i])
                KeyList[i] = Newkey;
        }
    }

    public void AddSelectByKey(params long[] keys)
    {
        if (keys != null)
        {
            SelectedKeyList.AddRange(keys);
        }
    }
    /// <summary>
    /// Indexes are turned into keys through GetKeyByIndex, so an out-of-range index logs an error
    /// and adds key 0.
    /// </summary>
    public void AddSelectByIndex(params int[] indices)
    {
        if (indices != null)
        {
            for (int i = 0; i < indices.Length; ++i)
            {
                long key = GetKeyByIndex(indices[i]);
                SelectedKeyList.Add(key);
            }
        }
    }
    public void RemoveSelectByKey(long key)
    {
        SelectedKeyList.Remove(key);
    }
    public void RemoveSelectByIndex(int index)
    {
        long key = GetKeyByIndex(index);
        SelectedKeyList.Remove(key);
    }

    public int GetIndexByKey(long key)
    {
        // Returns -1 when the key is absent.
        return KeyList.FindIndex(x => x == key);
    }
    public long GetKeyByIndex(int index)
    {
        // An out-of-range index logs an error and returns 0, the same value used for empty NPC
        // slots.
        if (index < 0 || index >= KeyList.Count)
        {
            Debug.LogErrorFormat("없는 인덱스 입니다. : {0}", index);
            return 0;
        }
        return KeyList[index];
    }
    public long GetFirstKey()
    {
        if (KeyList.Count > 0)
            return KeyList[0];
        return 0;
    }
    public long GetFirstSelectedKey()
    {
        if (SelectedKeyList.Count > 0)
            return SelectedKeyList[0];
        return 0;
    }
    /// <summary>
    /// No selection gives 0, and a first selected key missing from KeyList gives -1.
    /// </summary>
    public int GetFirstSelectedIndex()
    {
        if (SelectedKeyList.Count > 0)
            return GetIndexByKey(SelectedKeyList[0]);
        return 0;
    }

    public bool HasKey(long key)
    {
        return KeyList.Contains(key);
    }
    public bool HasSelectedKey(long key)
    {
        return SelectedKeyList.Contains(key);
    }

    #region IllustratedPcInfo
    /// <summary>
    /// Lists every class in the PC class table in table order, with no sort and no ownership check.
    /// </summary>
    protected void SetKeyIllustratedPcInfo()
    {
        M2TableColumn<M2Int, PC_Class_Data>.Enumerator e = M2TableDB.PC_Class.rowsByID.GetEnumerator();
        while (e.MoveNext())
        {
            KeyList.Add(e.Current.Key);
        }
    }
    protected void SetSelectIllustratedPcInfo(long key)
    {
        ResetSelect();
        AddSelectByKey(key);
        UpdateUI(false);
    }
    protected void OnClickIllustratedPcInfo(GameObject obj)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        if (slot == null)
            return;

        // Selection follows the slot's class id whether or not the player owns the class.
        int classId = slot.PcClassId;

        ResetSelect();
        AddSelectByKey(classId);
        if (OnSelectByKey != null)
            OnSelectByKey(classId);
    }
    #endregion

    #region NpcInfo
    /// <summary>
    /// Adds owned NPC database ids, padded with 0 keys up to the inventory size. For example, 12
    /// NPCs in a 20-slot inventory add 8 zeros; more NPCs than slots make remainSize negative and
    /// add none.
    /// </summary>
    protected void SetKeyNpcInfo()
    {
        foreach (KeyValuePair<M2Int64, NpcClassData> kvp in PlayerData.NpcDic)
        {
            KeyList.Add(kvp.Value.DbId);
        }

        int npcTotalSize = PlayerData.GetNpcInventoryTotalSize();
        int remainSize = npcTotalSize - KeyList.Count;
        for (int i = 0; i < remainSize; i++)
        {
            KeyList.Add(0);
        }

        // Padding comes before sorting, so zero keys are sorted along with real ids. Without a
        // stored sort list, dictionary order is kept.
        if (NpcSortTypeList != null)
        {
            KeyList.Sort(PlayerData.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_INVENTORY, NpcSortTypeList));
        }
    }
    /// <summary>
    /// Stores the sort list so the next SetKeyNpcInfo rebuild sorts the same way, and sorts the
    /// current keys now. That rebuild always sorts as NPC_INVENTORY, whatever type was passed here.
    /// With isUpdate false, the caller must redraw.
    /// </summary>
    public void SetKeyNpcSortInfo(CONTENT_SORT_TYPE type, bool isUpdate, ContentDetailSortType[] sortList)
    {
        NpcSortTypeList = sortList;

        KeyList.Sort(PlayerData.GetNpcComparisonByLong(type, NpcSortTypeList));

        if (isUpdate)
        {
            UpdateUI(false);
        }
    }

    protected void SetSelectNpcInfo(long key)
    {
        ResetSelect();
        AddSelectByKey(key);
        UpdateUI(false);
    }
    protected void OnClickNpcInfo(GameObject obj)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        if (slot == null)
            return;

        long dbId = slot.NpcDbId;
        // Clicks on slots whose database id the player does not have are ignored, leaving the
        // selection unchanged.
        if (PlayerData.HasNpc(dbId) == false)
            return;

        ResetSelect();
        AddSelectByKey(dbId);
        if (OnSelectByKey != null)
            OnSelectByKey(dbId);
    }
    #endregion

    #region NpcPvpDefencePartySetting
    protected void SetKeyNpcPvpDefencePartySetting()
    {
        foreach (KeyValuePair<M2Int64, NpcClassData> kvp in PlayerData.NpcDic)
        {
            KeyList.Add(kvp.Value.DbId);
        }

        // Here sorting by grade, table id and level comes before padding, so zero keys stay at the
        // end.
        KeyList.Sort(PlayerData.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_INVENTORY,
            ContentDetailSortType.Grade, ContentDetailSortType.TableId, ContentDetailSortType.Level));

        int npcTotalSize = PlayerData.GetNpcInventoryTotalSize();
        int remainSize = npcTotalSize - KeyList.Count;
        for (int i = 0; i < remainSize; i++)
        {
            KeyList.Add(0);
        }
    }
    protected void SetSelectNpcPvpDefencePartySetting(long key)
    {
        ResetSelect();
        AddSelectByKey(key);
        UpdateUI(false);
    }
    protected void OnClickNpcPvpDefencePartySetting(GameObject obj)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        if (slot == null)
            return;
        long dbId = slot.NpcDbId;

        if (PlayerData.HasNpc(dbId) == false)
            return;

        // The selection is not changed here. An already selected NPC raises OnDeselect and any
        // other raises OnSelect, leaving SelectedKeyList to whoever handles the callbacks.
        if (SelectedKeyList.Contains(dbId))
        {
            if (OnDeselect != null)
                OnDeselect(slot);
        }
        else
        {
            if (OnSelect != null)
                OnSelect(slot);
        }
    }
    #endregion

    #region NpcSoulStone
    /// <summary>
    /// Keys are the soul stone dictionary keys. Sorting uses the stored list only when one has been
    /// set.
    /// </summary>
    protected void SetKeyNpcSoulStone()
    {
        foreach (KeyValuePair<M2Int, NpcSoulStoneData> kvp in PlayerData.NpcSoulStoneDic)
        {
            KeyList.Add(kvp.Key);
        }

        if (NpcSoulStoneSortTypeList != null)
        {
            KeyList.Sort(PlayerData.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_SOULSTONE, NpcSoulStoneSortTypeList));
        }
    }
    /// <summary>
    /// Follows the same pattern as the NPC sort: SetKeyNpcSoulStone reuses the stored list, with
    /// NPC_SOULSTONE as the sort type.
    /// </summary>
    public void SetKeyNpcSortSoulStone(CONTENT_SORT_TYPE type, bool isUpdate, ContentDetailSortType[] sortList)
    {
        NpcSoulStoneSortTypeList = sortList;

        KeyList.Sort(PlayerData.GetNpcComparisonByLong(type, NpcSoulStoneSortTypeList));

        if (isUpdate)
        {
            UpdateUI(false);
        }
    }
    protected void SetSelectNpcSoulStone(long key)
    {
        ResetSelect();
        AddSelectByKey(key);
        UpdateUI(false);
    }
    protected void OnClickNpcSoulStone(GameObject obj)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        if (slot == null)
            return;

        // Ownership checks and selection both use the slot's soul stone item table id, widened to
        // long as a key.
        int itemTableId = slot.NpcSoulStoneItemTableId;
        if (PlayerData.HasNpcSoulStone(itemTableId) == false)
            return;

        ResetSelect();
        AddSelectByKey(itemTableId);
        if (OnSelectByKey != null)
            OnSelectByKey(itemTableId);
    }
    #endregion

    #region SetNpcStorage
    /// <summary>
    /// Keys are the storage dictionary keys, with no padding. Sorting needs a stored sort list.
    /// </summary>
    protected void SetKeyNpcStorage()
    {
        foreach (KeyValuePair<M2Int64, NpcStorageData> kvp in PlayerData.NpcStorageDic)
        {
            KeyList.Add(kvp.Key);
        }

        if (NpcStorageSortTypeList != null)
        {
            KeyList.Sort(PlayerData.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_STORAGE, NpcStorageSortTypeList));
        }
    }
    /// <summary>
    /// SetKeyNpcStorage reuses the stored list, with NPC_STORAGE as the sort type.
    /// </summary>
    public void SetKeyNpcSortStorage(CONTENT_SORT_TYPE type, bool isUpdate, ContentDetailSortType[] sortList)
    {
        NpcStorageSortTypeList = sortList;

        KeyList.Sort(PlayerData.GetNpcComparisonByLong(type, NpcStorageSortTypeList));

        if (isUpdate)
        {
            UpdateUI(false);
        }
    }

    protected void SetSelectNpcStorage(long key)
    {
        ResetSelect();
        AddSelectByKey(key);
        UpdateUI(false);
    }
    protected void OnClickNpcStorage(GameObject obj)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        if (slot == null)
            return;

        long DbId = slot.NpcStorageDbId;
        // Ignored unless the player still has that storage entry.
        if (PlayerData.HasNpcStorage(DbId) == false)
            return;

        ResetSelect();
        AddSelectByKey(DbId);
        if (OnSelectByKey != null)
            OnSelectByKey(DbId);
    }
    #endregion

    #region PcInfo
    /// <summary>
    /// Lists owned classes except the deck's main class, sorted by grade, level, then table id. For
    /// the player's own data, unowned classes from the table follow in table order, unsorted.
    /// </summary>
    protected void SetKeyPcInfo()
    {
        int mainClassId = PlayerData.GetDeckMainPcClassId();

        foreach (KeyValuePair<M2Int, PcClassData> kvp in PlayerData.PcClassDic)
        {
            int pcClassId = kvp.Value.ClassId;
            if (pcClassId != mainClassId)
            {
                KeyList.Add(pcClassId);
            }
        }

        KeyList.Sort(PlayerData.GetPcClassComparison(PcClassSortType.Grade, PcClassSortType.Level , PcClassSortType.PcClassTableId));

        // When viewing another player, only owned classes are shown.
        if (PlayerData.IsMine())
        {
            M2TableColumn<M2Int, PC_Class_Data>.Enumerator e = M2TableDB.PC_Class.rowsByID.GetEnumerator();
            while (e.MoveNext())
            {
                if (PlayerData.HasPcClassByClassId(e.Current.Key) == false)
                {
                    KeyList.Add(e.Current.Key);
                }
            }
        }
    }
    protected void SetSelectPcInfo(long key)
    {
        ResetSelect();
        AddSelectByKey(key);
        UpdateUI(false);

    }
    protected void OnClickPcInfo(GameObject obj)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        if (slot == null)
            return;

        int classId = slot.PcClassId;

        ResetSelect();
        AddSelectByKey(classId);
        // Unlike the other click handlers, this one queues a CHARACTER indicator update before
        // notifying.
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
        if (OnSelectByKey != null)
            OnSelectByKey(classId);
    }
    #endregion

    #region pcpvpdefencepartysetting
    /// <summary>
    /// Unlike PcInfo, the main deck class is kept and keys come from the dictionary keys rather
    /// than ClassId. Unowned classes are appended whichever player is shown.
    /// </summary>
    protected void SetKeyPcPvpDefencePartySetting()
    {
        foreach (KeyValuePair<M2Int, PcClassData> kvp in PlayerData.PcClassDic)
        {
            KeyList.Add((long)kvp.Key);
        }

        KeyList.Sort(PlayerData.GetPcClassComparison(PcClassSortType.Grade, PcClassSortType.Level, PcClassSortType.PcClassTableId));

        M2TableColumn<M2Int, PC_Class_Data>.Enumerator e = M2TableDB.PC_Class.rowsByID.GetEnumerator();
        while (e.MoveNext())
        {
            if (PlayerData.HasPcClassByClassId(e.Current.Key) == false)
            {
                KeyList.Add(e.Current.Key);
            }
        }   
    }
    protected void SetSelectPcPvpDefencePartySetting(long key)
    {
        ResetSelect();
        AddSelectByKey(key);
        UpdateUI(false);
    }
    protected void OnClickPcPvpDefencePartySetting(GameObject obj)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        if (slot == null)
            return;

        int classId = slot.PcClassId;

        // Unowned classes appear in the list but cannot be toggled. Owned ones raise OnDeselect if
        // already selected, otherwise OnSelect.
        if (PlayerData.HasPcClassByClassId(classId) == false)
            return;

        if (SelectedKeyList.Contains(classId))
        {
            if (OnDeselect != null)
                OnDeselect(slot);
        }
        else
        {
            if (OnSelect != null)
                OnSelect(slot);
        }
    }
    #endregion
}
