using UnityEngine;
using M2;
using SytaVia;
using System.Collections.Generic;

/// <summary>
/// 스팟 리스트 페이지
/// </summary>
public class PageWorldMapSpotList : PageView
{
    /// <summary>
    /// 선택한 스팟 ID
    /// </summary>
    private int mSelectSpotId;

    /// <summary>
    /// 스팟 타입
    /// </summary>
    private string mSelectSpotType;

    /// <summary>
    /// 스팟 리스트가 붙어야할 위젯
    /// </summary>
    private UIWidget mTargetWidget;

    /// <summary>
    /// 스팟 리스트 비활성화 시 실행할 액션
    /// </summary>
    private System.Action mOnDisableDelegate;

    /// <summary>
    /// 스팟 리스트
    /// </summary>
    [System.NonSerialized]
    public List<Spot_Data> SpotList = new List<Spot_Data>();

    #region Exposed to editor

    /// <summary>
    /// 스팟 리스트 페이지 종료 버튼
    /// </summary>
    public UIEventListener CloseListener;

    /// <summary>
    /// 스팟 리스트 회전 루트
    /// </summary>
    public Transform ListRoot;

    /// <summary>
    /// 스팟 리스트 그리드
    /// </summary>
    public UIRecyclingContent RecyclingGrid;
    #endregion

    /// <summary>
    /// 뷰 타입
    /// </summary>
    /// <returns></returns>
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_WorldMap_SpotList;
    }

    /// <summary>
    /// 데이터 설정
    /// </summary>
    /// <param name="pageData"></param>
    public override void SetPageData(PageBaseData pageData)
    {
        // Fields are overwritten on each push; SelectSpotType is null when built from a spot id.
        PageData data = pageData as PageData;
        mSelectSpotId = data.SelectSpotId;
        mSelectSpotType = data.SelectSpotType;
        mTargetWidget = data.TargetWidget;
        mOnDisableDelegate = data.OnDisableDelegate;
    }

    /// <summary>
    /// 활성화 후 실행
    /// </summary>
    public override void OnPostEnable()
    {
        Initialze();
    }

    /// <summary>
    /// 비활성화 후 실행
    /// </summary>
    public override void OnPostDisable()
    {
        if (mOnDisableDelegate != null)
        {
            mOnDisableDelegate();
        }
        // Cleared after running so a later disable without new page data does not run it again.
        mOnDisableDelegate = null;
    }

    private void Awake()
    {
        CloseListener.onClick = (GameObject obj) =>
        {
            M2.UI.PopAdditivePage(GetPageKind());
        };
    }

    /// <summary>
    /// 스팟 리스트 타입 별 초기화
    /// </summary>
    public void Initialze()
    {
        if (mTargetWidget != null)
        {
            SetStageListPosiont(mTargetWidget.transform);
        }

        UpdateUI();
    }

    /// <summary>
    /// 스팟 리스트 위치 이동
    /// </summary>
    /// <param name="transform">리스트를 이동 시키는 위치</param>
    public void SetStageListPosiont(Transform transform)
    {
        ListRoot.SetPosition(transform);
    }

    /// <summary>
    /// 스팟 리스트 UI 변경
    /// </summary>
    public void UpdateUI()
    {
        SpotList.Clear();

        // Without a type, it is taken from the selected spot; if that spot is not open the page
        // closes itself.
        if (mSelectSpotType.IsNullOrEmtpyOrZero())
        {
            Spot_Data spotData;
            if (GStageHelper.TryGetOpenSpotData(mSelectSpotId, out spotData))
            {
                mSelectSpotType = spotData.SPOT_TYPE;
            }

            else
            {
                M2.UI.PopAdditivePage(GetPageKind());
            }
        }

        // SpotList is replaced by the helper's list; locked spot indexes are dropped from the end
        // and the rest sorted as in the event page.
        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_TYPE, mSelectSpotType, out SpotList))
        {
            for (int i = SpotList.Count - 1; i >= 0; --i)
            {
                if (GContentLockHelper.IsEventSpotIndexContentLock((int)SpotList[i].SPOT_INDEX) == true)
                {
                    SpotList.RemoveAt(i);
                }
            }

            SpotList.Sort(Player.Instance.GetSpotComparison(SpotSortType.Difficult, SpotSortType.Index, SpotSortType.TableId));
            RecyclingGrid.SortAlphabetically();
        }
    }

    /// <summary>
    /// 스팟 리스트에서 스팟을 클릭했을 때 실행됩니다.
    /// </summary>
    /// <param name="obj">클릭된 오브젝트</param>
    public void OnClickSpot(GameObject obj)
    {
        UISpotListBundleData bundleData = obj.GetComponent<UISpotListBundleData>();

        // Closed spots are shown but do nothing when clicked.
        if (bundleData.OpenSpot == false)
        {
            return;
        }

        Spot_Data spotData;

        if (GStageHelper.TryGetOpenSpotData(bundleData.SpotId, out spotData))
        {
            // A normal spot reloads the page already open; an event spot closes stage info,
            // reloads, and closes this list.
            if (spotData.SPOT_TYPE == "NORMAL")
            {
                PageWorldMapNormalSpotInfo normalSpotInfo = M2.UI.GetAdditivePage(UIPageKind.Page_WorldMap_NormalSpotInfo) as PageWorldMapNormalSpotInfo;

                if (normalSpotInfo == null)
                {
                    return;
                }

                normalSpotInfo.SetSpotId(bundleData.SpotId);
            }
            else if (spotData.SPOT_TYPE == "EVENT")
            {
                PageWorldMapEventSpotInfo eventSpotInfo = M2.UI.GetAdditivePage(UIPageKind.Page_WorldMap_EventSpotInfo) as PageWorldMapEventSpotInfo;

                if (eventSpotInfo == null)
                {
                    return;
                }

                M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_StageInfo);
                eventSpotInfo.UpdateUI(bundleData.SpotId);
                M2.UI.PopAdditivePage(GetPageKind());
            }
        }
    }

    /// <summary>
    /// 스팟 리스트 페이지 데이터
    /// </summary>
    public class PageData : PageBaseData
    {
        public int SelectSpotId;
        public string SelectSpotType;
        public UIWidget TargetWidget;
        public System.Action OnDisableDelegate;

        public PageData(int selectSpotId, UIWidget targetyWidget, System.Action onDisableDelegate) : base(UIPageKind.Page_WorldMap_SpotList)
        {
            SelectSpotId = selectSpotId;
            TargetWidget = targetyWidget;
            OnDisableDelegate = onDisableDelegate;
        }

        public PageData(string selectSpotType, UIWidget targetyWidget, System.Action onDisableDelegate) : base(UIPageKind.Page_WorldMap_SpotList)
        {
            SelectSpotType = selectSpotType;
            TargetWidget = targetyWidget;
            OnDisableDelegate = onDisableDelegate;
        }
    }
}
