/*
 * Waits for the player to die and, after an optional delay, forces the death, optionally after a
 * story dialog and with an effect played on the player.
 */
using UnityEngine;


/// <summary>
/// 플레이어가 죽을때까지 기다리기 (대기시간이 지나면 강제로 죽임)
/// </summary>
public class TriggerWaitPlayerDead : ITrigger
{
	private string mStageDialogFileName = string.Empty;
	private string mFxName = string.Empty;
    private float mWaitTime;
    private float mForceKillTime;

    public TriggerWaitPlayerDead( Trigger_Data data )
    {
		mStageDialogFileName = data.STRINGVALUE;
		mFxName = data.STRINGVALUE2;
        mWaitTime = (int)data.INTVALUE * 0.001f;
    }

    public void Execute()
    {
        // INTVALUE is in milliseconds; zero or less sets the deadline to MaxValue, so no forced
        // kill happens.
        if ( mWaitTime > 0 )
            mForceKillTime = Time.time + mWaitTime;
        else
            mForceKillTime = float.MaxValue;
    }

    public void OnFinishTrigger()
    {
    }

	private void ForceKill()
	{
        var player = M2.Player.Instance;

		// When an effect is named, it is attached to the player's transform before the kill.
		if ( !mFxName.IsNullOrEmtpyOrZero() )
			Fx.CreateAndPlay( mFxName, player.Tm, FxUsage.StageEtc );
		
		player.ForceKill();
	}
    //완료여부 확인하기
    public bool IsComplete()
    {
        // When a dialog is named, the kill waits while a cutscene is showing. The deadline is then
        // reset to MaxValue, so the kill or dialog starts only once, with ForceKill passed to
        // ShowStoryDialog.
        if ( mForceKillTime <= Time.time && ( mStageDialogFileName.IsNullOrEmtpyOrZero() || !CutSceneMgr.Instance.IsShowCutScene ) ) {
            mForceKillTime = float.MaxValue;
            if ( mStageDialogFileName.IsNullOrEmtpyOrZero() )
            {
                ForceKill();
            }
            else if ( !CutSceneMgr.Instance.IsShowCutScene )
            {
				GBattleZoneHelper.ShowStoryDialog( null, 
												   mStageDialogFileName, 
												   ForceKill, 
												   null, 
												   true );
            }
        }

        //플레이어가 아에 죽으면 말고
        if ( M2.Player.Instance != null )
            return M2.Player.Instance.IsDead && !CutSceneMgr.Instance.IsShowCutScene;

        // With no player instance the trigger keeps waiting.
        return false;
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
