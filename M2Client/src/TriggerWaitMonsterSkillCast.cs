using UnityEngine;

/// <summary>
/// Monster 스킬발사를 기다리기
/// </summary>
public class TriggerWaitMonsterSkillCast : ITriggerTargetMonster
{
	private float mLengthSq;

	//INTVALUE값에 int형으로 넣어서 로드함. 단위는 []로 씌옴
	public TriggerWaitMonsterSkillCast( Trigger_Data data )
		: base( data )
	{
		int length = (int)data.INTVALUE;
		// INTVALUE is used as a whole distance here, unlike the millisecond-scaled values
		// elsewhere; squared to compare with SqrMagnitude without a square root.
		mLengthSq = length * length;
	}

	//완료여부 확인하기
	public override bool IsComplete()
	{
		FindMonster();

		if ( mTargetMonster != null ) {
			// A cast that starts outside the range does not count.
			if ( Vector3.SqrMagnitude( mTargetMonster.Tm.position - M2.Player.Instance.Tm.position ) > mLengthSq ) {
				return false;
			}

			return mTargetMonster.IsCastingSkill();
		}

		return false;
	}
}
