using UnityEngine;

/// <summary>
/// 주변으로 적 캐릭터가 오기를 기다리는 트리거
/// </summary>
public class TriggerWaitMonsterNearby : ITrigger
{
    float findRange;

    //INTVALUE값에 int형으로 넣어서 로드함. 단위는 []로 씌옴
    public TriggerWaitMonsterNearby( Trigger_Data data )
    {
        // INTVALUE is in thousandths of a unit, so 5000 gives a 5 unit search radius.
        findRange = (int)data.INTVALUE * 0.001f;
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
		// Checked every time IsComplete runs, completing as soon as any target lies within
		// findRange of the player.
		var target = GCombatHelper.FindNearestTarget( M2.Player.Instance,
													  findRange,
													  AITargetChangeType.CLOSEST_TARGET,
													  false,
													  false,
													  null );
		return target != null;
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
