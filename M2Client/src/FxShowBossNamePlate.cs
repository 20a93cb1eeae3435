/*
 * Shows the boss name effect in the battle UI when Play runs for a boss while the boss camera
 * plays on the battle page; otherwise it does nothing.
 */
using UnityEngine;

public class FxShowBossNamePlate : FxMonoElement 
{
	public float FadeInTime = 0.5f;
	public float FadeOutTime = 0.5f;
	public float Duration = 1.0f;
	public bool TimePause = true;

	private bool mIsBoss;


	public override void Init( Fx fx ) 
	{
		mIsBoss = fx.Object.IsBoss;
	}

	public override void Play( Transform targetTm ) 
	{
		// 보스아닌 몬스터는 무시
		if( mIsBoss == false )
			return;

		// 보스 돌격 패턴 시작되면 Boss UI 가려져있던 것 다시 보이게 해줌
		if( M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle
		&& LevelController.Instance != null
		&& LevelController.Instance.BattleUI != null
		&& LevelController.Instance.IsPlayingBossCamera == true
		)
		{
			// The fade timings, Duration and the pause flag are passed straight to the battle UI,
			// which runs the effect itself.
			LevelController.Instance.BattleUI.ShowBossNameEffect( FadeInTime, FadeOutTime, Duration, TimePause );
		}
	}

	public override void Stop(bool immediately) 
	{}

	public override bool Loop 
	{
		get { return false; }
		set { }
	}

	public override bool Alive 
	{ 
		// The UI owns the effect's lifetime, so this element is never reported as alive.
		get { return false; }
	}
}
