using UnityEngine;
using SytaVia;

public class InfoServerTableDataUpdateAction : BaseAction
{
    public override bool CanPlayAction()
    {   
        if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
        {
            return false;
        }
#if UNITY_ANDROID && !UNITY_EDITOR
        bool isLatestData = TableDataMgr.Instance.IsLatestData(InfoTableType.OPERATION_EVENT);
#endif
        return TableDataMgr.Instance.IsChangedTableData;
    }

    public override void Action()
    {
#if UNITY_ANDROID && !UNITY_EDITOR
        bool isLatestData = TableDataMgr.Instance.IsLatestData(InfoTableType.OPERATION_EVENT);
#endif
        TableDataMgr.Instance.UpdateAllInfoTable();
    }

    public override bool IsComplete()
    {
        return true;
    }

    public override GameObject GetActionPageObject()
    {
        return null;
    }
}
