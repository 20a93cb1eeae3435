using UnityEngine;


/// <summary>
/// 컷씬이 끝날때까지 기다리기
/// 은근 자주쓰이니 만만해도 유의해서 작업할것
/// </summary>
public class TriggerWaitCutScene : ITrigger
{
    float mDelayTime;
    float mCompleteTime; //트리거 실행시 시간 계산


    //INTVALUE값에 int형으로 넣어서 로드함. 단위는 []로 씌옴
    public TriggerWaitCutScene()
    {
        //cut scene으로 완료여부만 체크하므로 무제한으로.
        mDelayTime = float.PositiveInfinity;
    }
    /// <summary>
    /// INTVALUE is in milliseconds; mDelayTime only sets mCompleteTime, which IsComplete never
    /// reads.
    /// </summary>
    public TriggerWaitCutScene(Trigger_Data data)
    {
        mDelayTime = (int)data.INTVALUE * 0.001f;
    }	
	public void Execute()
    {
        mCompleteTime = Time.time + mDelayTime;
    }

    public void OnFinishTrigger()
    {
        // Input restriction is lifted here because IsComplete waits for it to end.
        M2.UI.OffRestrictInput();
    }
    //완료여부 확인하기
    public bool IsComplete()
    {
        // Any one of these states keeps the step waiting, including a cutscene still queued but
        // not yet shown.
        if ( M2.UI.GetCurrentPageKind() == UIPageKind.Page_Loading_Default )
            return false;

		if ( M2.UI.IsRestrictInput() )
			return false;

		if ( NotifyMgr.Instance.HasReserved( NotifyType.CUTSCENE ) )
			return false;

		if ( CutSceneMgr.Instance.IsShowCutScene )
			return false;

		if ( M2.UI.IsShowConnectingUI() )
			return false;

        return true;
    }

    //시간을 일시정지 할지 여부
    public bool IsTimePause()
    {
        return false;
    }
    //스킾가능한지 여부
    public bool IsSkipable()
    {
        return false;
    }

    public bool IsValid()
    {
        return true;
    }

    public bool MergeTrigger( ITrigger trigger )
    {
        return false;
    }
}
