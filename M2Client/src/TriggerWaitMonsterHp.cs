/// <summary>
/// Monster의 hp제어까지만 가능. 옵저빙(수호)은 추가논의
/// </summary>
public class TriggerWaitMonsterHp : ITriggerTargetMonster
{
	private int mTargetHpPercent;

	//INTVALUE값에 int형으로 넣어서 로드함. 단위는 []로 씌옴
	public TriggerWaitMonsterHp( Trigger_Data data )
		: base( data )
	{
		mTargetHpPercent = (int)data.INTVALUE;
	}

	//완료여부 확인하기
	public override bool IsComplete()
	{
        FindMonster();
        // Integer math truncates: 49 of 100 HP gives 49, so a 50 target passes. A missing monster
        // never completes; a MAX_HP of zero would throw.
        return mTargetMonster != null && (int)mTargetMonster.Stat.CUR_HP * 100 / (int)mTargetMonster.Stat.MAX_HP <= mTargetHpPercent;
    }
}
