/*
 * Lists the buildings that a town plot's spot type allows and opens a building info page for the
 * one tapped. SetPageData must run before Init, because it stores the plot index and derives
 * SpotType, which Init uses to query the building table. Init then fills BuildingTableIdList,
 * counts the rows and sorts them. OnPostEnable calls Init each time the page is enabled. Slot
 * clicks go to OnClickBuildingSlot, which resolves the player's data for the slot and pushes the
 * info page with this plot's index.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CLPacket;
using M2Network;
using UnityEngine;

/// <summary>
/// Lists the buildings that can go on one plot; the plot's server index picks the spot type and so
/// the table rows shown.
/// </summary>
public class PageBuildingConstruct : PageViewWithPageWindow
{
    /// <summary>
    /// Carries the plot's server index from the caller to SetPageData.
    /// </summary>
    public class PageData : PageBaseData
    {
        public PageData(int siteIndex)
            : base(UIPageKind.Page_BuildingConstruct)
        {
            SiteIndex = siteIndex;
        }

        public int SiteIndex { get; private set; }
    };

    [System.NonSerialized]
    public List<Building_Data> BuildingTableIdList = new List<Building_Data>();
    public UIRecyclingContent RecyclingContent;
    [System.NonSerialized]
    public int LineCount;
    [System.NonSerialized]
    public int SiteIndex;
    [System.NonSerialized]
    public SytaVia.BuildSpotType SpotType;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BuildingConstruct;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // The as-cast gives null for any other data type, so callers must pass this page's
        // PageData or the next line throws.
        PageData _pageData = pageData as PageData;
        SiteIndex = _pageData.SiteIndex;
        //建物種別（公共・商業施設以外か）
        SpotType = GBuildingHelper.GetBuildSpotTypeByServerIndex(SiteIndex);
    }

    public override void OnPostEnable()
    {
        Init();
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.TOWNMAP_CONSTRUCT_TITLE, StringType.UI); }
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        get { return new UIWebHelpKind[] { UIWebHelpKind.GUIDE_BUILD_TREE_01 }; }
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return delegate (GameObject obj)
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_BuildingConstruct);
            };
        }
    }

    public void Init()
    {
        // Clearing first keeps a repeated enable from adding the same rows twice.
        BuildingTableIdList.Clear();

        // 建設可能建物リスト取得
        List<Building_Data> _constructList = M2TableDB.Building.SelectByBUILD_SPOT(SpotType.ToString());

        // A null or empty query result leaves the list empty and LineCount at zero.
        if (_constructList != null &&
            _constructList.Count > 0)
        {
            for (int i = 0; i < _constructList.Count; i++)
            {
                BuildingTableIdList.Add(_constructList[i]);
            }
        }

        // Rows of three icons, rounded up: e.g. 2 buildings give one row, 7 give 3.
        LineCount = (BuildingTableIdList.Count + 2) / 3;
        if ((LineCount == 0) && (BuildingTableIdList.Count != 0))
        {
            LineCount = 1;
        }
        //未解放建物アイコンを最後列に持ってくる
        BuildingTableIdList.Sort(Player.Instance.GetTownBuildingComparison(new TownBuildingSortType[1]));

        UpdateUI();
    }

    public void UpdateUI()
    {
        RecyclingContent.SortAlphabetically();
    }

    public void OnClickBuildingSlot(GameObject obj)
    {
        //訪問画面中は建設出来ない
        if (User.Instance.IsVisit)
        {
            return;
        };

        // The clicked object must carry a UIBuildingSlot, which supplies the category and, for
        // non-public spots, the table id.
        var _slot = obj.GetComponent<UIBuildingSlot>();
        //カテゴリ
        BuildingCategory _category = _slot.Category;
        BuildingData _data;
        // Starts true, so for spots other than None the info page opens whenever the table row is
        // available; only the public branch can turn it off.
        bool _isDisableFlag = true;
        bool _isTypeBuilt = false;
        //公共施設が選ばれたら
        if (SpotType == SytaVia.BuildSpotType.None)
        {
            //所持してない時はnullなので、建設可能・不可問わずnull回避の為の初期化
            _data = Player.Instance.GetBuildingData(_category);
            _isTypeBuilt = Player.Instance.IsBuiltByCategory(_category);
            // A public building opens the info page only when it is not in DEPOSIT state and no
            // building of its category exists yet.
            _isDisableFlag = _data.State != SytaVia.BuildingState.DEPOSIT && _isTypeBuilt == false ? true : false;
        }
        else
        {
            //商業施設の設置に必要なリストが欲しい。そのままだと1要素分しか取得出来ない
            _data = Player.Instance.GetdefaultBuildingData(_category, _slot.BuildingTableId);
        }
        // The table row of the resolved data decides below whether the tap does anything at all.
        Building_Data _table = _data.GetTableData();

        //レベル不足　ティザー時などのテスト用ボタン
        if (!_table.AVAILABLE.ToBool())
        {
            return;
        }

        // 建物販売状態料で分岐
        if (_isDisableFlag)
        {
            //建物情報ポップアップ
            PageBuildingInfo.PageData _pageData = new PageBuildingInfo.PageData(PageBuildingInfo.PageType.CONSTRUCT, Player.Instance, _data, SiteIndex);
            // SiteIndex goes with the data so the info page builds on the plot this page was
            // opened for.
            M2.UI.PushAdditivePage(UIPageKind.Page_BuildingInfo, _pageData);
        }
    }
}
