/*
 * Lets the player preview and pay for new colors on the two parts of one town building.
 * SetPageData keeps the applied colors in mBuildingData and makes a clone, mNewBuildingData, for
 * edits. The tabs, ResetSelection and SelectColor all write into the clone, then rebuild the cost,
 * the Reset/Apply buttons and the town model preview. Apply opens a confirmation page whose
 * callback sends the change request, and the answer handler copies the server's saved colors into
 * the applied data through ApplyToClient. Disabling the page resets the clone to the applied
 * colors.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SytaVia;
using M2Share;
using M2Client;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CLPacket;
using M2Network;

public class PageBuildingDyeing : PageView
{
    /// <summary>
    /// A is the roof part (RoofTab) and B the wall part (MainTab).
    /// </summary>
    public enum BuildingColorPart
    {
        A = 0,
        B,
    }

    /// <summary>
    /// Carries the building to dye; VerifyData returns false when it is null.
    /// </summary>
    public class PageBuildingDyeingData : PageBaseData
    {
        public M2Client.BuildingData BuildingData;

        public PageBuildingDyeingData(M2Client.BuildingData building)
            : base(UIPageKind.Page_BuildingDyeing)
        {
            BuildingData = building;
        }

        protected override bool VerifyData()
        {
            if (BuildingData == null)
            {
                return false;
            }
            return true;
        }
    }

    public UISimpleTab RoofTab;
    public UISimpleTab MainTab;

    public UILabel BuildingNameLabel;

    public UISwipeArea SwipeArea;

    /// <summary>
    /// InitUI writes these into the camera projection matrix at [0,2] and [1,2].
    /// </summary>
    public float ObliqueH = 0.45f;
    public float ObliqueV = 0.1f;

    public UIRecyclingContent RecyclingContent;

    public UIConsumeSet ConsumeSet;

    public UIEventListener CloseListener;
    public UIEventListener WebHelpListener;
    public UIEventListener ResetListener;
    public UIEventListener ApplyListener;

    /// <summary>
    /// Awake fills this with every Building_Color row; SelectGroupIndex searches it by table id.
    /// </summary>
    public List<Building_Color_Data> BuildingColorGroupList = new List<Building_Color_Data>();

    /// <summary>
    /// Applied colors; only ApplyToClient changes them, after the server accepts a change.
    /// </summary>
    private M2Client.BuildingData mBuildingData;
    /// <summary>
    /// Preview colors, the clone that every selection writes into.
    /// </summary>
    private M2Client.BuildingData mNewBuildingData;
    /// <summary>
    /// Chooses which part the tabs, SelectColor and the Select/Current getters work on.
    /// </summary>
    private BuildingColorPart mCurrentColorPart = BuildingColorPart.A;
    /// <summary>
    /// Cost totals rebuilt by UpdateCost and passed to the confirmation page by ShowApplyPopup.
    /// </summary>
    private int mTotalFriendShipPoint = 0;
    private int mTotalRubit = 0;
    private int mTotalMagicStone = 0;

    #region SelectedState
    /// <summary>
    /// Position of the previewed color group in BuildingColorGroupList, or -1 when its id has no
    /// row.
    /// </summary>
    public int SelectGroupIndex
    {
        // Reads mNewBuildingData, so it is only valid after SetPageData has made the clone.
        get
        {
            int _groupIndex = -1;
            switch (mCurrentColorPart)
            {
                case BuildingColorPart.A:
                    // Example: if the preview roof uses table id 5 and the row with ID 5 sits
                    // third in the list, this returns 2.
                    _groupIndex = BuildingColorGroupList.FindIndex(x => (int)x.ID == mNewBuildingData.ColorTableIdA);
                    break;

                case BuildingColorPart.B:
                    _groupIndex = BuildingColorGroupList.FindIndex(x => (int)x.ID == mNewBuildingData.ColorTableIdB);
                    break;
            }
            return _groupIndex;
        }
    }
    /// <summary>
    /// Reads the preview index of the current part, unlike CurrentColorIndex, which reads the
    /// applied one.
    /// </summary>
    public int SelectColorIndex
    {
        get
        {
            int _colorIndex = -1;
            switch (mCurrentColorPart)
            {
                case BuildingColorPart.A:
                    _colorIndex = mNewBuildingData.ColorIndexA;
                    break;

                case BuildingColorPart.B:
                    _colorIndex = mNewBuildingData.ColorIndexB;
                    break;
            }
            return _colorIndex;
        }
    }
    #endregion SelectedState

    /// <summary>
    /// Unlike SelectGroupIndex, this returns the raw table id of the applied color, not a list
    /// position.
    /// </summary>
    public int CurrentGroupIndex
    {
        // Reads mBuildingData, the applied colors, for the current part.
        get
        {
            int _groupIndex = -1;
            switch (mCurrentColorPart)
            {
                case BuildingColorPart.A:
                    _groupIndex = mBuildingData.ColorTableIdA;
                    break;

                case BuildingColorPart.B:
                    _groupIndex = mBuildingData.ColorTableIdB;
                    break;
            }
            return _groupIndex;
        }
    }
    /// <summary>
    /// Reads the applied index of the current part; indices count from 1, as AddCost checks.
    /// </summary>
    public int CurrentColorIndex
    {
        get
        {
            int _colorIndex = -1;
            switch (mCurrentColorPart)
            {
                case BuildingColorPart.A:
                    _colorIndex = mBuildingData.ColorIndexA;
                    break;

                case BuildingColorPart.B:
                    _colorIndex = mBuildingData.ColorIndexB;
                    break;
            }
            return _colorIndex;
        }
    }

    public BuildingColorPart CurrentColorPart
    {
        get { return mCurrentColorPart; }
    }

    #region UnityFunctions
    /// <summary>
    /// Awake runs once per object, so handlers are registered and the color list is filled once
    /// even when the page is enabled again.
    /// </summary>
    void Awake()
    {
        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_DECO_02);

        UIFocusInfo.SetFocusInfo(RoofTab.EventListener, UIFocusKind.BUILDING_DYEING_A_BUTTON);
        UIFocusInfo.SetFocusInfo(MainTab.EventListener, UIFocusKind.BUILDING_DYEING_B_BUTTON);

        // Registers the two server answers this page reacts to, tied to this instance.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RefreashBuildingDataAnsPacketId, RefreashBuildingDataAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ChangeBuildingColorAnsPacketId, ChangeBuildingColorAnsPacketHandler);

        // Tab clicks switch the part and reapply its preview values; Reset, Apply and Close go to
        // the private handlers below.
        RoofTab.EventListener.onClick = (go) =>
        {
            SelectA();
        };
        MainTab.EventListener.onClick = (go) =>
        {
            SelectB();
        };
        ResetListener.onClick = (go) =>
        {
            ResetSelection();
        };
        ApplyListener.onClick = (go) =>
        {
            ShowApplyPopup();
        };
        CloseListener.onClick = (go) =>
        {
            Close();
        };
        // Copies the rows in the order the table's rowsByID enumerates them.
        var _enumerator = M2TableDB.Building_Color.rowsByID.GetEnumerator();
        while (_enumerator.MoveNext())
        {
            BuildingColorGroupList.Add(_enumerator.Current.Value);
        }
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BuildingDyeing;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // pageData must be a PageBuildingDyeingData; the as-cast gives null otherwise and the next
        // line throws.
        PageBuildingDyeingData buildingDyeingData = pageData as PageBuildingDyeingData;

        mBuildingData = buildingDyeingData.BuildingData;
        // All edits go to the clone; mBuildingData keeps the applied colors, so comparing the two
        // shows what changed and what to charge.
        mNewBuildingData = mBuildingData.Clone() as M2Client.BuildingData;

        // InitUI needs mBuildingData set, since it reads the building id and plot index.
        InitUI();
        // SelectA runs after the clone exists because it writes into mNewBuildingData and repaints
        // the town model.
        SelectA();
    }

    public override void OnPostEnable()
    {
        RecyclingContent.SortAlphabetically();
    }

    /// <summary>
    /// ResetSelection goes through SelectA or SelectB, so the town model is repainted with the
    /// applied colors as well.
    /// </summary>
    public override void OnPostDisable()
    {
        //キャンセルした時は元に戻す
        ResetSelection();
    }
    #endregion UnityFunctions

    #region Private
    private void InitUI()
    {
        // When the building table has no row for this id the label keeps its previous text.
        Building_Data _buildingData = M2TableDB.Building.GetDataByID(mBuildingData.BuildingTableId);
        if (_buildingData != null)
        {
            BuildingNameLabel.text = GBuildingHelper.GetBuildingFullName(mBuildingData);
        }

        //Orbitするターゲット地点の作成。RotateToTransformを参考
        OrbitGameObject _orbit = OrbitGameObject.Instance;

        // Centers the orbit camera on this building's transform, looked up by the plot index
        // narrowed to byte.
        _orbit.SetCamData(OrbitGameObject.CameraType.TOWN_BUILDING, TownController.Instance.GetBuildingTm((byte)mBuildingData.SiteIndex));
        // After this, a swipe rotates the camera vertically and a pinch zooms around the building.
        SwipeArea.SwipeAction = _orbit.VerticalRotateAction;
        SwipeArea.PinchAction = _orbit.ZoomAction;

        var _cam = _orbit.Cam;
        var _targetProjectionMatrix = _cam.projectionMatrix;
        // These projection entries shift the view off-center, so the building sits to one side of
        // the screen next to the panel.
        _targetProjectionMatrix[0, 2] = ObliqueH;
        _targetProjectionMatrix[1, 2] = ObliqueV;
        // The camera's matrix is copied, edited and assigned back, because editing the copy alone
        // would not change the camera.
        _cam.projectionMatrix = _targetProjectionMatrix;
    }

    private void Close()
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_BuildingDyeing);
    }

    /// <summary>
    /// Copies the four applied values back into the preview, then reselects the current tab so
    /// SelectColor rebuilds cost, buttons, model and list.
    /// </summary>
    private void ResetSelection()
    {
        mNewBuildingData.ColorTableIdA = mBuildingData.ColorTableIdA;
        mNewBuildingData.ColorIndexA = mBuildingData.ColorIndexA;
        mNewBuildingData.ColorTableIdB = mBuildingData.ColorTableIdB;
        mNewBuildingData.ColorIndexB = mBuildingData.ColorIndexB;
        if (mCurrentColorPart == BuildingColorPart.A)
        {
            SelectA();
        }
        else
        {
            SelectB();
        }
    }

    /// <summary>
    /// Sends nothing itself; it shows the totals on a confirmation page whose callback is
    /// RequestApplyChanged.
    /// </summary>
    private void ShowApplyPopup()
    {
        // 変更不要
        bool _changeFlag = AChanged() || BChanged();
        if (!_changeFlag)
        {
            return;
        }

        // Totals are read as last set by UpdateCost, the same values shown in ConsumeSet.
        ValueInfo[] _valueInfo = new ValueInfo[]
        {
            new ValueInfo(ItemCategory.MAGICSTONE, mTotalMagicStone,false),
            new ValueInfo(ItemCategory.RUBIT, mTotalRubit,false),
            new ValueInfo(ItemCategory.FRIENDSHIP, mTotalFriendShipPoint,false),
        };

        PageBuyCustom.BuyApplyBuildingDyeingPageData _data = new PageBuyCustom.BuyApplyBuildingDyeingPageData(
                                                             M2Util.OutputString(M2StrID.UITOWNMAP_BUILDINGCOLOR_LABEL, StringType.UI),
                                                             M2Util.OutputString(M2StrID.BUILDING_APPLY_MSG, StringType.UI),
                                                             M2Util.OutputString(M2StrID.TOWNDECO_APPLY_LABEL, StringType.UI),
                                                             RequestApplyChanged,
                                                             _valueInfo);
        M2.UI.PushAdditivePage(UIPageKind.Page_BuyCustom, _data);
    }

    /// <summary>
    /// Callback of the confirmation page built in ShowApplyPopup; the change check repeats the one
    /// there.
    /// </summary>
    private void RequestApplyChanged()
    {
        // The goods check comes before the change check, so a shortfall stops the request even
        // though the page is still open.
        if (!ConsumeSet.CheckGoods(true))
        {
            return;
        }

        // 変更不要
        bool _changeFlag = AChanged() || BChanged();
        if (!_changeFlag)
        {
            return;
        }

        // Both parts are sent every time, even when only one changed.
        CGChangeBuildingColorReqPacket _packet = new CGChangeBuildingColorReqPacket();
        // Site and color fields go out narrowed to byte and short; larger values would wrap.
        _packet.SiteIndex = (byte)mNewBuildingData.SiteIndex;

        _packet.ColorTableIdA = (short)mNewBuildingData.ColorTableIdA;
        _packet.IndexA = (short)mNewBuildingData.ColorIndexA;
        _packet.ColorTableIdB = (short)mNewBuildingData.ColorTableIdB;
        _packet.IndexB = (short)mNewBuildingData.ColorIndexB;

        // The answer arrives in ChangeBuildingColorAnsPacketHandler, which updates the applied
        // colors.
        GGameServer.Instance.Send(_packet);
    }

    /// <summary>
    /// Only runs after the server accepts, so the applied data and cost move to the new colors and
    /// the buttons turn off.
    /// </summary>
    private void ApplyToClient(short colorTableIdA, short colorIndexA, short colorTableIdB, short colorIndexB)
    {
        // Server values are shorts and widen to int here without loss.
        mBuildingData.ColorTableIdA = colorTableIdA;
        mBuildingData.ColorIndexA = colorIndexA;
        mBuildingData.ColorTableIdB = colorTableIdB;
        mBuildingData.ColorIndexB = colorIndexB;

        // UpdateCost and UpdateButtonState compare against mNewBuildingData, so if the server
        // saved values other than the preview, a cost and enabled buttons remain.
        UpdateCost();
        UpdateButtonState();

        // Repaints the model with the applied data rather than the preview.
        TownController.Instance.SetBuildingColor(mBuildingData);
    }

    /// <summary>
    /// Toggles the tabs, then re-selects the part's current preview values so cost, buttons, model
    /// and list refresh for it.
    /// </summary>
    private void SelectA()
    {
        RoofTab.Value = true;
        MainTab.Value = false;

        mCurrentColorPart = BuildingColorPart.A;

        SelectColor(mNewBuildingData.ColorTableIdA, mNewBuildingData.ColorIndexA);
    }

    private void SelectB()
    {
        RoofTab.Value = false;
        MainTab.Value = true;

        mCurrentColorPart = BuildingColorPart.B;

        SelectColor(mNewBuildingData.ColorTableIdB, mNewBuildingData.ColorIndexB);
    }

    /// <summary>
    /// Writes into whichever part is current, so a tab must be chosen first; the applied data is
    /// untouched until the server answers.
    /// </summary>
    public void SelectColor(int tableId, int index)
    {
        if (mCurrentColorPart == BuildingColorPart.A)
        {
            mNewBuildingData.ColorTableIdA = tableId;
            mNewBuildingData.ColorIndexA = index;
        }
        else
        {
            mNewBuildingData.ColorTableIdB = tableId;
            mNewBuildingData.ColorIndexB = index;
        }
        UpdateCost();
        UpdateButtonState();
        // The town model shows the preview at once, before anything is sent.
        TownController.Instance.SetBuildingColor(mNewBuildingData);

        RecyclingContent.ResetChild();
    }

    /// <summary>
    /// Totals are rebuilt from zero on each call, so a part changed back to its applied color adds
    /// no cost.
    /// </summary>
    private void UpdateCost()
    {
        // Example: if only the roof changed, with a valid index and a COST_ITEM1 naming a RUBIT
        // item with COST_AMOUNT1 30, the totals end as rubit 30, magic stone 0, friendship 0.
        mTotalRubit = 0;
        mTotalMagicStone = 0;
        mTotalFriendShipPoint = 0;

        if (AChanged())
        {
            AddCost(BuildingColorPart.A, mNewBuildingData.ColorTableIdA, mNewBuildingData.ColorIndexA,
                    ref mTotalRubit, ref mTotalMagicStone, ref mTotalFriendShipPoint);
        }
        if (BChanged())
        {
            AddCost(BuildingColorPart.B, mNewBuildingData.ColorTableIdB, mNewBuildingData.ColorIndexB,
                    ref mTotalRubit, ref mTotalMagicStone, ref mTotalFriendShipPoint);
        }

        ConsumeSet.ResetUI();
        ConsumeSet.SetValue(ItemCategory.MAGICSTONE, mTotalMagicStone);
        ConsumeSet.SetValue(ItemCategory.RUBIT, mTotalRubit);
        ConsumeSet.SetValue(ItemCategory.FRIENDSHIP, mTotalFriendShipPoint);
    }

    private void UpdateButtonState()
    {
        // Reset and Apply are usable only while some part of the preview differs from the applied
        // colors.
        bool _changed = AChanged() || BChanged();
        GUIHelper.UpdateButtonEnable(ResetListener, _changed);
        GUIHelper.UpdateButtonEnable(ApplyListener, _changed);
    }

    /// <summary>
    /// A part counts as changed when either its table id or its color index differs.
    /// </summary>
    private bool AChanged()
    {
        return mBuildingData.ColorTableIdA != mNewBuildingData.ColorTableIdA ||
               mBuildingData.ColorIndexA != mNewBuildingData.ColorIndexA;
    }

    private bool BChanged()
    {
        return mBuildingData.ColorTableIdB != mNewBuildingData.ColorTableIdB ||
               mBuildingData.ColorIndexB != mNewBuildingData.ColorIndexB;
    }

    /// <summary>
    /// Adds the cost of one part's chosen color to the matching ref total; an id of 0, an unknown
    /// row, an index out of range or an unknown category adds nothing.
    /// </summary>
    private void AddCost(BuildingColorPart part, int tableId, int index, ref int rubit, ref int magicstone, ref int friendshopPoint)
    {
        // Table id 0 costs nothing.
        if (tableId == 0)
        {
            return;
        }

        var _color_data = M2TableDB.Building_Color.GetDataByID(tableId);

        if (_color_data == null)
        {
            return;
        }


        // Color index counts from 1, so valid values run from 1 to the length of COLOR.
        if (index <= 0 || index > _color_data.COLOR.Length)
        {
            return;
        }

        string category = string.Empty;
        string colordata = string.Empty;
        int amount = 0;

        // The roof is charged with item 1 and amount 1, the walls with item 2 and amount 2, from
        // the same color row.
        if (part == BuildingColorPart.A)
        {
            colordata	= _color_data.COST_ITEM1;
			amount		= (int)_color_data.COST_AMOUNT1;
        }
        if (part == BuildingColorPart.B)
        {
            colordata	= _color_data.COST_ITEM2;
			amount		= (int)_color_data.COST_AMOUNT2;
        }

   		// The item is found by the name stored in the cost column, and its CATEGORY string picks
   		// which total grows.
   		var _item_data = M2TableDB.Item.GetDataByNAME(colordata);

        // An item row with id 0 or lower leaves the category empty, which reaches the default
        // branch and only logs.
        if (_item_data.ID > 0)
		{
			category = _item_data.CATEGORY;
        }

        // Example: COST_AMOUNT2 of 50 on a MAGICSTONE item adds 50 to magicstone; amounts are
        // added, so the totals of both parts combine.
        switch(category)
		{
		case "RUBIT":
            rubit = rubit + amount;
			break;
		case "MAGICSTONE":
            magicstone = magicstone + amount;
			break;
		case "FRIENDSHIP":
            friendshopPoint = friendshopPoint + amount;
			break;
		default:
			Debug.LogErrorFormat("Type Error - {0}", category);
			break;
		}
    }

    #endregion Private

    #region PacketHandlers
    /// <summary>
    /// Any other error code, or a site mismatch, leaves the applied colors and the preview
    /// unchanged.
    /// </summary>
    private void ChangeBuildingColorAnsPacketHandler(PacketBase recvedPacket)
    {
        // recvedPacket must be a GCChangeBuildingColorAnsPacket; the as-cast gives null otherwise.
        GCChangeBuildingColorAnsPacket _packet = recvedPacket as GCChangeBuildingColorAnsPacket;
        if (_packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // A mismatching plot is only logged.
            if (_packet.SiteIndex != mBuildingData.SiteIndex)
            {
                Debug.LogErrorFormat("GCChangeBuildingColorAnsPacket: Site index error. (sv {0} != cl {1})", _packet.SiteIndex, mBuildingData.SiteIndex);
            }
            else
            {
                int _totalrubit = 0;
                int _totalmagicstone = 0;
                int _totalfriendshippoint = 0;

                // Only a changed table id counts here, while UpdateCost also counts a changed
                // index.
                if (mBuildingData.ColorTableIdA != _packet.ColorTableIdA)
                {
                    AddCost(BuildingColorPart.A, _packet.ColorTableIdA, _packet.IndexA, ref _totalrubit, ref _totalmagicstone, ref _totalfriendshippoint);
                }
                if (mBuildingData.ColorTableIdB != _packet.ColorTableIdB)
                {
                    AddCost(BuildingColorPart.B, _packet.ColorTableIdB, _packet.IndexB, ref _totalrubit, ref _totalmagicstone, ref _totalfriendshippoint);
                }
                // The server's values replace the client's, so the shown colors follow what the
                // server saved.
                ApplyToClient(_packet.ColorTableIdA, _packet.IndexA, _packet.ColorTableIdB, _packet.IndexB);

                // List items are reset again now that the applied colors changed.
                RecyclingContent.ResetChild();

                // The confirmation page closes only on success; on an error it stays open.
                M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);
            }
        }
    }

    /// <summary>
    /// Error code 0 counts as success here, compared as a number rather than against
    /// ContentsErrorCode.
    /// </summary>
    public void RefreashBuildingDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRefreashBuildingDataAnsPacket _packet = recvedPacket as GCRefreashBuildingDataAnsPacket;
        if (_packet.ErrorCode == 0)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);
            // A refresh answer closes both the confirmation page and this page.
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }
    #endregion PacketHandlers
}
