/*
 * Lets the player choose how many slots to add to one of four containers (item inventory, item
 * storage, NPC inventory, NPC storage) and sends the purchase request. SetPageData copies the
 * caller's settings. OnPostEnable lays out the buttons, resets the chosen size nextSize to 0 and
 * calls SetExpandDesc. The plus, minus and max buttons call SetExpandDesc again to step nextSize,
 * recompute its magic-stone cost into mValueInfos and refresh the labels. OnClickExpand checks
 * that cost against the player's goods and, if it passes, sends the request with nextSize and
 * closes the page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using SytaVia;

using StorageType = SytaVia.StorageType;
using M2Network;

public class PageInventoryExpand : PageViewWithPageWindow
{
  public UILabel DescTop;
  public UILabel DescBottom;
  public UILabel DescCenter;
  public UILabel BuyCount;
  public UIConsumeSet ConsumeSet;
  public UIGrid ButtonGrid;
  
  public UIEventListener MinusListener;
  public UIEventListener PlusListener;
  public UIEventListener MaxListener;
  public UIEventListener CancelListener;

  public UIEventListener StageEnterListener;
  public UIEventListener InventoryListener;
  public UILabel InventoryLabel;

  public UIEventListener ExpandListener;

  /// <summary>
  /// NORMAL shows the shortcut button to the inventory or character page; STAGE_ENTER_CHECK shows
  /// the stage-enter button instead.
  /// </summary>
  public enum EXTEND_STATE_TYPE
  {
    NORMAL,
    STAGE_ENTER_CHECK,
  }

  /// <summary>
  /// Picks which container is expanded, which Player size methods and cost category SetExpandDesc
  /// uses, and which StorageType the request carries.
  /// </summary>
  public enum EXTEND_TYPE
  {
    ITEM_INVENTORY,
    ITEM_STORAGE,
    NPC,
    NPC_STORAGE,
  }

  /// <summary>
  /// Cost from the last SetExpandDesc call; OnClickExpand checks the player's goods against it.
  /// </summary>
  protected ValueInfo[] mValueInfos;
  protected EXTEND_STATE_TYPE mExpandStateType;
  protected bool mUseExtendBtn;
  protected EXTEND_TYPE mExtendType;
  private string mTitle;
  /// <summary>
  /// Slot count currently chosen to buy; reset to 0 on each enable and stepped by the plus, minus
  /// and max buttons.
  /// </summary>
  private int nextSize;

  public class PageData : PageBaseData
  {
    public PageData(string title, string descBottom, bool useExtendBtn, EXTEND_TYPE extendType, Action onClickStageEnter = null) : base(UIPageKind.Page_InventoryExpand)
    {
      this.Title = title;
      this.DescBottom = descBottom;
      this.UseExtendBtn = useExtendBtn;
      this.ExtendType = extendType;
      this.OnClickStageEnter = onClickStageEnter;
      // The state type is derived from the callback alone: passing onClickStageEnter switches the
      // page into STAGE_ENTER_CHECK.
      if (onClickStageEnter != null)
      {
        this.ExpandStateType = EXTEND_STATE_TYPE.STAGE_ENTER_CHECK;
      }
      else
      {
        this.ExpandStateType = EXTEND_STATE_TYPE.NORMAL;
      }
    }
    public string Title { get; protected set; }
    public string DescBottom { get; protected set; }
    public bool UseExtendBtn { get; protected set; }
    public EXTEND_TYPE ExtendType { get; protected set; }
    public Action OnClickStageEnter { get; protected set; }
    public EXTEND_STATE_TYPE ExpandStateType { get; protected set; }
  }

  public override UIPageKind GetPageKind()
  {
    return UIPageKind.Page_InventoryExpand;
  }
  
  public override void SetPageData(PageBaseData pageData)
  {
    PageData data = pageData as PageData;

    // The bottom description is set here, but OnPostEnable clears it again in NORMAL state, so it
    // stays visible only in STAGE_ENTER_CHECK.
    this.DescBottom.text        = data.DescBottom;
    this.mUseExtendBtn          = data.UseExtendBtn;
    this.mExpandStateType       = data.ExpandStateType;
    this.mExtendType            = data.ExtendType;
    this.mTitle                 = data.Title;

    // The closure captures data, so the button runs the callback given with this page data and
    // closes the page only when a callback was given.
    StageEnterListener.onClick = delegate(GameObject obj)
    {
      if (data.OnClickStageEnter != null)
      {
        data.OnClickStageEnter();
        M2.UI.PopAdditivePage(GetPageKind());
      }
    };
  }
  
  public override void OnPostEnable()
  {
    // Without the extend option the cost display is hidden and the expand button disabled, leaving
    // only the descriptions and shortcut buttons.
    this.ConsumeSet.gameObject.SetActive(mUseExtendBtn);
    GUIHelper.UpdateButtonEnable(ExpandListener, mUseExtendBtn);

    // Both optional buttons start hidden and the shortcut handler is dropped, so a previous enable
    // cannot leave a stale button or handler behind.
    GameObjectExt.SafeSetActive(InventoryListener,  false);
    GameObjectExt.SafeSetActive(StageEnterListener, false);
    InventoryListener.onClick = null;
    DescCenter.text = string.Empty;
    DescTop.text = string.Empty;
    if (mExpandStateType == EXTEND_STATE_TYPE.NORMAL)
    {
      DescBottom.text = string.Empty;

      if (mExtendType == EXTEND_TYPE.ITEM_INVENTORY || mExtendType == EXTEND_TYPE.ITEM_STORAGE)
      {
        // The inventory shortcut is offered only when none of the inventory, storage or artifact
        // summon pages is already open, either additively or as the main page.
        bool isExists = M2.UI.IsExistsAdditivePageKinds(UIPageKind.Page_ItemInventory, UIPageKind.Page_Storage, UIPageKind.CutScene_ArtifactSummon) || M2.UI.IsExistsPageKind(UIPageKind.Page_ItemInventory);
        if (!isExists)
        {
          // Example: opening item storage expansion with no inventory page open shows a button
          // that replaces the additive pages with the inventory on its equipment tab.
          InventoryListener.onClick = OnClickItemInventory;
          GameObjectExt.SafeSetActive(InventoryListener, true);
          InventoryLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_INVENTORY, StringType.UI);
        }
        else
        {
          GameObjectExt.SafeSetActive(InventoryListener, false);
        }
      }
      else if (mExtendType == EXTEND_TYPE.NPC || mExtendType == EXTEND_TYPE.NPC_STORAGE)
      {
        // For NPC containers the shortcut opens character select instead, again only if that page
        // is not already open.
        bool isExists = M2.UI.IsExistsAdditivePageKinds(UIPageKind.Page_CharacterSelect) || M2.UI.IsExistsPageKind(UIPageKind.Page_CharacterSelect);
        if (!isExists)
        {
          InventoryListener.onClick = OnClickCharSelect;
          GameObjectExt.SafeSetActive(InventoryListener, true);
          InventoryLabel.text = M2Util.OutputString(M2StrID.TOWN_CHARACTER_LABEL, StringType.UI);
        }
        else
        {
          GameObjectExt.SafeSetActive(InventoryListener, false);
        }
      }
    }
    else if (mExpandStateType == EXTEND_STATE_TYPE.STAGE_ENTER_CHECK)
    {
      GameObjectExt.SafeSetActive(StageEnterListener, true);
      DescCenter.text = string.Empty;
    }

    // The grid is repositioned after toggling buttons so the visible ones close up.
    ButtonGrid.RepositionImmediately ();
    // Starting from 0 with plusCurrent true makes the first shown size whatever the Player step
    // method returns for one step up from 0.
    nextSize = 0;
    SetExpandDesc (true);
  }

  // Permit ESC & window button box to close the page
  public override UIEventListener.VoidDelegate CloseCallback
  {
    get { return OnClickClose; }
  }

  public override string TitleLabelInfo
  {
    get { return mTitle; }
  }
  
  void Awake()
  {
    CancelListener.onClick    = OnClickClose;
    PlusListener.onClick      = OnClickPlus;
    MinusListener.onClick     = OnClickMinus;
    MaxListener.onClick       = OnClickMax;
    ExpandListener.onClick    = OnClickExpand;
    UIAutoTestButton.SetAutoTestButton(ExpandListener, AutoTestSystem.ButtonKind.INVENTORY_EXPAND);
  }

  /// <summary>
  /// Recomputes nextSize for the current container, then the description, cost and counter from it.
  /// plusCurrent chooses a step up or down from the current nextSize, and maxCurrnet jumps straight
  /// to the maximum, overriding plusCurrent. Every case of the switch has the same shape; only the
  /// Player methods, the base size and the cost category change.
  /// </summary>
  void SetExpandDesc(bool plusCurrent = true, bool maxCurrnet = false) 
  {
    int totalSize = 0; 
    int defaultSize = 0; 
    string descStr = string.Empty;
    int allMagicStone = 0;

    switch (mExtendType)
    {
      case EXTEND_TYPE.ITEM_INVENTORY:

        if (maxCurrnet) {
          nextSize = Player.Instance.MaxInventoryExtendSize ();
        } else {
          nextSize = Player.Instance.GetNextInventoryExtendSize (nextSize, plusCurrent);
        }

        // defaultSize here holds the maximum extension, used as the upper bound for the plus
        // button and as the right side of the counter.
        defaultSize = Player.Instance.MaxInventoryExtendSize ();
        // Example: InventoryMaxCount 100 and nextSize 20 give totalSize 120; if
        // GetInventoryTotalSize returns 110 the description shows 10.
        totalSize = Player.Instance.GetPcData ().InventoryMaxCount + nextSize;

        if (!Player.Instance.IsCanExtendInventory ()) {
          descStr = M2Util.OutputString (M2StrID.MESSAGE_CANNOT_EXTEND_INVENTORY_IS_ALREADY_MAX, StringType.UI);
        } else {
          descStr = M2Util.OutputStringFormat (M2StrID.EXTEND_INVENTORY_DESC, totalSize - Player.Instance.GetInventoryTotalSize ());
        }

        // Sums the magic stone of every cost row whose ADD_SLOT lies between the first step size
        // and nextSize, both inclusive. Example: rows with ADD_SLOT 5, 10, 15 costing 10, 20, 30
        // and a first step of 5 give 30 for nextSize 10 and 60 for nextSize 15.
        List<Storage_Cost_Data> allInventoryData = M2TableDB.Storage_Cost.SelectByCATEGORY ("INVENTORY");
        for (int i = 0; i < allInventoryData.Count; i++) {
          if (Player.Instance.GetNextInventoryExtendSize (0, true) <= (int)allInventoryData [i].ADD_SLOT
            && (int)allInventoryData [i].ADD_SLOT <= nextSize) {
            allMagicStone += (int)allInventoryData [i].MAGICSTONE;
          }
        }

        // inventory full
        GUIHelper.UpdateButtonEnable (PlusListener, nextSize < defaultSize);
        // basic inventory
        GUIHelper.UpdateButtonEnable (MinusListener, nextSize > Player.Instance.GetNextInventoryExtendSize (0, true));
        break;
      case EXTEND_TYPE.ITEM_STORAGE:

        if (maxCurrnet) {
          nextSize = Player.Instance.MaxStorageExtendSize ();
        } else {
          nextSize = Player.Instance.GetNextStorageExtendSize (nextSize, plusCurrent);
        }

        defaultSize = Player.Instance.MaxStorageExtendSize ();

        // The storage base size depends on the first STORAGE row of the building function table:
        // BUILDING reads it from the player's storage building, OUTPOST from that table row
        // itself. Any other type leaves totalSize at 0.
        var storageFunctionTables = M2TableDB.Building_Function.SelectByFUNCTION (BuildingFunctionKind.STORAGE.ToString ());
        // Indexes row 0 directly, so the table must hold at least one STORAGE row.
        var storageType = storageFunctionTables [0].USE_TYPE.ToEnumFast (BuildingFunction_StorageType.NONE);
        if (storageType == BuildingFunction_StorageType.BUILDING) {
          var buildingData = Player.Instance.GetBuildingData (BuildingCategory.STORAGE);
          var buildingFunctionTable = buildingData.GetFunctionTableData (BuildingFunctionKind.STORAGE);
          totalSize = (int)buildingFunctionTable.VALUE_ [0] + nextSize;
        } else if (storageType == BuildingFunction_StorageType.OUTPOST) {
          totalSize = (int)storageFunctionTables [0].VALUE_ [0] + nextSize;
        }

        if (!Player.Instance.IsCanExtendStorage ()) {
          descStr = M2Util.OutputString (M2StrID.MESSAGE_CANNOT_EXTEND_STORAGE_IS_ALREADY_MAX, StringType.UI);
        } else {
          descStr = M2Util.OutputStringFormat (M2StrID.EXTEND_STORAGE_DESC, totalSize - Player.Instance.GetStorageTotalSize ());
        }

        List<Storage_Cost_Data> allStorageData = M2TableDB.Storage_Cost.SelectByCATEGORY ("STORAGE");
        for (int i = 0; i < allStorageData.Count; i++) {
          if (Player.Instance.GetNextStorageExtendSize (0, true) <= (int)allStorageData [i].ADD_SLOT
            && (int)allStorageData [i].ADD_SLOT <= nextSize) {
            allMagicStone += (int)allStorageData [i].MAGICSTONE;
          }
        }

        // storage full
        GUIHelper.UpdateButtonEnable (PlusListener, nextSize < defaultSize);
        // basic storage 
        GUIHelper.UpdateButtonEnable (MinusListener, nextSize > Player.Instance.GetNextStorageExtendSize (0, true));

        break;
      case EXTEND_TYPE.NPC:

        if (maxCurrnet) {
          nextSize = Player.Instance.MaxNpcInventoryExtendSize ();
        } else {
          nextSize = Player.Instance.GetNextNpcInventoryExtendSize (nextSize, plusCurrent);
        }
    
        defaultSize = Player.Instance.MaxNpcInventoryExtendSize ();
        // NPC inventory grows from GetNpcInventoryDefaultCount rather than from a stored maximum
        // count.
        totalSize = Player.Instance.GetNpcInventoryDefaultCount () + nextSize;

        if (!Player.Instance.IsCanExtendNpcInventory ()) {
          descStr = M2Util.OutputString (M2StrID.MESSAGE_CANNOT_EXTEND_NPC_INVENTORY_IS_ALREADY_MAX, StringType.UI);
        } else {
          descStr = M2Util.OutputStringFormat (M2StrID.EXTEND_NPC_INVENTORY_DESC, totalSize - Player.Instance.GetNpcInventoryTotalSize ());
        }

        List<Storage_Cost_Data> allNpcInventoryData = M2TableDB.Storage_Cost.SelectByCATEGORY ("NPC_INVENTORY");
        for (int i = 0; i < allNpcInventoryData.Count; i++) {
          if (Player.Instance.GetNextNpcInventoryExtendSize (0, true) <= (int)allNpcInventoryData [i].ADD_SLOT
            && (int)allNpcInventoryData [i].ADD_SLOT <= nextSize) {
            allMagicStone += (int)allNpcInventoryData [i].MAGICSTONE;
          }
        }

        // npc inventory full
        GUIHelper.UpdateButtonEnable (PlusListener, nextSize < defaultSize);
        // basic npc inventory
        GUIHelper.UpdateButtonEnable (MinusListener, nextSize > Player.Instance.GetNextNpcInventoryExtendSize (0, true));

        break;
      case EXTEND_TYPE.NPC_STORAGE:
        if (maxCurrnet)
        {
          nextSize = Player.Instance.MaxNpcStorageExtendSize();
        }
        else
        {
          nextSize = Player.Instance.GetNextNpcStorageExtendSize(nextSize, plusCurrent);
        }

        defaultSize = Player.Instance.MaxNpcStorageExtendSize();
        // NPC storage likewise grows from GetNpcStorageDefaultSize.
        totalSize = Player.Instance.GetNpcStorageDefaultSize() + nextSize;
    
        if (!Player.Instance.IsCanExtendNpcStorage())
        {
          descStr = M2Util.OutputString(M2StrID.MESSAGE_CANNOT_EXTEND_NPC_STORAGE_IS_ALREADY_MAX, StringType.UI);
        }
        else
        {
          descStr = M2Util.OutputStringFormat(M2StrID.EXTEND_NPC_STORAGE_DESC, totalSize - Player.Instance.GetNpcStorageTotalSize());
        }

        List<Storage_Cost_Data> allCommandStorageData = M2TableDB.Storage_Cost.SelectByCATEGORY("NPC_STORAGE");
        for (int i = 0; i < allCommandStorageData.Count; i ++) {
          if (Player.Instance.GetNextNpcStorageExtendSize (0, true) <= (int)allCommandStorageData [i].ADD_SLOT 
            && (int)allCommandStorageData [i].ADD_SLOT <= nextSize) {
            allMagicStone += (int)allCommandStorageData [i].MAGICSTONE;
          }
        }

        // npc storage full
        GUIHelper.UpdateButtonEnable (PlusListener, nextSize < defaultSize);
        // basic npc storage
        GUIHelper.UpdateButtonEnable (MinusListener, nextSize > Player.Instance.GetNextNpcStorageExtendSize (0, true));
        break;
    }

    // target is exist, OnClickItemInventory
    if (mExtendType == EXTEND_TYPE.ITEM_INVENTORY || mExtendType == EXTEND_TYPE.ITEM_STORAGE)
    {
      // The description goes to the top label when the shortcut button is shown and to the centre
      // label when the target page is already open, repeating the checks made in OnPostEnable.
      bool isExists = M2.UI.IsExistsAdditivePageKinds(UIPageKind.Page_ItemInventory, UIPageKind.Page_Storage, UIPageKind.CutScene_ArtifactSummon) || M2.UI.IsExistsPageKind(UIPageKind.Page_ItemInventory);
      if (!isExists)
      {
        DescTop.text = descStr;
      }
      else
      {
        DescCenter.text = descStr;
      }
    }
    else if (mExtendType == EXTEND_TYPE.NPC || mExtendType == EXTEND_TYPE.NPC_STORAGE)
    {
      // target is exist, OnClickCharSelect
      bool isExists = M2.UI.IsExistsAdditivePageKinds(UIPageKind.Page_CharacterSelect) || M2.UI.IsExistsPageKind(UIPageKind.Page_CharacterSelect);
      if (!isExists)
      {
        DescTop.text = descStr;
      }
      else
      {
        DescCenter.text = descStr;
      }
    }


    // The cost is stored as a single ValueInfo, so the expand check always tests the cost for the
    // size now shown.
    ValueInfo valueInfo = new ValueInfo(ItemCategory.CHANGE, allMagicStone, false);
    SetValueInfo(valueInfo);

    // Counter reads chosen over maximum, for example "20/50".
    BuyCount.text = string.Format ("{0}/{1}", nextSize, defaultSize);
  }
  
  /// <summary>
  /// Replaces the stored cost and redraws the consume set after a reset, writing each entry's
  /// category and amount.
  /// </summary>
  void SetValueInfo(params ValueInfo[] valueInfo)
  {
    mValueInfos = valueInfo;
    
    ConsumeSet.ResetUI();
    
    for (int i=0; i<mValueInfos.Length; ++i)
    {
      ConsumeSet.SetValue(mValueInfos[i].ItemCategory, mValueInfos[i].Value, true, true, false);
    }
  }

	void OnClickMinus (GameObject obj)
	{
    SetExpandDesc (false);
	}

	void OnClickPlus (GameObject obj)
	{
    SetExpandDesc (true);
	}

	void OnClickMax (GameObject obj)
	{
    SetExpandDesc (true, true);
	}

	void OnClickClose (GameObject obj)
	{
		M2.UI.PopAdditivePage (GetPageKind ());
	}

  /// <summary>
  /// Clears every additive page before pushing the item inventory on its equipment tab.
  /// </summary>
  void OnClickItemInventory(GameObject obj)
  {
    var pageData = new PageItemInventory.PageData(PageItemInventory.TabType.EQUIP_ITEM);
    M2.UI.ClearAdditivePage();
    M2.UI.PushAdditivePage(UIPageKind.Page_ItemInventory, pageData);
  }

  /// <summary>
  /// Closes only this page, then opens character select with no page data.
  /// </summary>
  void OnClickCharSelect(GameObject obj)
  {
    M2.UI.PopAdditivePage(GetPageKind());
    M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, null);
  }


  /// <summary>
  /// Sends one extend request for the chosen container with nextSize as the size, narrowed to short
  /// for the packet field. If CheckGoodsWithDialog fails, the method returns early and the page
  /// stays open; otherwise the request is sent and the page is closed after the switch.
  /// </summary>
  public void OnClickExpand(GameObject obj)
	{
    switch (mExtendType)
    {
      case EXTEND_TYPE.ITEM_INVENTORY:

        if (Player.Instance.CheckGoodsWithDialog(mValueInfos))
        {
          var req = new M2Share.Packet.CGPacket.CGExtendInventoryReqPacket ();

          int droppedSize = nextSize;
          req.Size = (short)droppedSize;
          req.StorageType = StorageType.ITEM_INVENTORY;
          GGameServer.Instance.Send(req);
        }
        else
        {
          return;
        }

        break;
      case EXTEND_TYPE.ITEM_STORAGE:
        if (Player.Instance.CheckGoodsWithDialog(mValueInfos))
        {
          var req = new M2Share.Packet.CGPacket.CGExtendInventoryReqPacket ();
          int droppedSize = nextSize;
          req.Size = (short)droppedSize;
          req.StorageType = StorageType.ITEM_STORAGE;
          GGameServer.Instance.Send(req);
        }
        else
        {
          return;
        }

        break;
      case EXTEND_TYPE.NPC:

        if (Player.Instance.CheckGoodsWithDialog(mValueInfos))
        {
          var req = new M2Share.Packet.CGPacket.CGExtendInventoryReqPacket ();

          int droppedSize = nextSize;
          req.Size = (short)droppedSize;
          req.StorageType = StorageType.NPC_INVENTORY;
          GGameServer.Instance.Send(req);
        }
        else
        {
          return;
        }
      
        break;
      case EXTEND_TYPE.NPC_STORAGE:
        if (Player.Instance.CheckGoodsWithDialog(mValueInfos))
        {
          var req = new M2Share.Packet.CGPacket.CGExtendInventoryReqPacket ();

          int droppedSize = nextSize;
          req.Size = (short)droppedSize;
          req.StorageType = StorageType.NPC_STORAGE;
          GGameServer.Instance.Send(req);
        }
        else
        {
          return;
        }

        break;
    }

    // Reached after a request was sent; a failed goods check has already returned.
    M2.UI.PopAdditivePage (UIPageKind.Page_InventoryExpand);
	}
}
