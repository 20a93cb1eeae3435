using UnityEngine;

/// <summary>
/// Player가 현재 담당하는 Task가 clear가 될때까지 기다리기
/// </summary>
public class TriggerWaitPlayerTaskClear : ITrigger
{
    public TriggerWaitPlayerTaskClear( Trigger_Data data )
    {

    }

    public void Execute()
    {

    }

    public void OnFinishTrigger()
    {

    }
    //완료여부 확인하기
	public bool IsComplete()
	{
		// Completes when the player has no current task; a missing player keeps the step waiting.
		return M2.Player.Instance != null &&
			   M2.Player.Instance.TaskSystem.GetCurrentTaskType() == TaskType.NONE;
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
