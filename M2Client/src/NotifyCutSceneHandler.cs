using System.Collections.Generic;

/// <summary>
/// 컷씬 핸들러
/// </summary>
public class NotifyCutSceneHandler : INotifyHandler
{
    public bool UseCurrentNotifyType
    {
        get { return true; }
    }

    public bool IsReset
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// 컷씬보다 우선순위 높은 page가 열려 있는 상태
    /// </summary>
    public bool IsRestrict()
    {
        // Only the reward list page blocks a cutscene; any other additive page lets it run.
        switch (M2.UI.GetCurrentAdditivePageKind())
        {
            case UIPageKind.Page_RewardList:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// 컷씬 실행
    /// </summary>
    /// <param name="data">실행될 컷씬 데이터</param>
    public void Show(PriorityNotifyData data)
    {
        // A non-cutscene payload casts to null and is passed on as null.
        CutSceneBaseData cutSceneData = data as CutSceneBaseData;
        ShowCutScene(cutSceneData);
    }

    /// <summary>
    /// 컷씬 중복 실행 여부
    /// </summary>
    public bool IsShow()
    {
        return CutSceneMgr.Instance.IsShowCutScene;
    }

    private void ShowCutScene(CutSceneBaseData cutSceneData)
    {
        // Only queued in CutSceneMgr; whether it plays at once is up to that manager.
        CutSceneMgr.Instance.AddCutSceneData(cutSceneData);
    }

    /// <summary>
    /// queue의 컷씬 리스트
    /// </summary>
    public List<T> GetCutSceneList<T>(PriorityNotifyQueue queue) where T : CutSceneBaseData
    {
        List<T> cutSceneList = new List<T>();

        List<PriorityNotifyData> notifyList = queue.GetList();

        for (int i = 0; i < notifyList.Count; ++i)
        {
            // The type check skips other notifications before the cast; the cast then filters out
            // cutscenes of another subclass than T.
            if (notifyList[i].NotifyType != NotifyType.CUTSCENE)
                continue;

            T cutSceneData = notifyList[i] as T;

            if (cutSceneData != null)
                cutSceneList.Add(cutSceneData);
        }

        return cutSceneList;
    }
}
