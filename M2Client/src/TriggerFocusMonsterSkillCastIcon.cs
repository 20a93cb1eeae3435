/*
 * Puts a tutorial focus effect on the skill-cast icon of the monster found by table name, keeps it
 * for a fixed real-time span, and stops the effect when the trigger finishes.
 */
using UnityEngine;

public class TriggerFocusMonsterSkillCastIcon : ITriggerTargetMonster
{
	private float mFocusTime;
	private float mCompleteRealTime;
	private Fx mFocusFx;

	public TriggerFocusMonsterSkillCastIcon(Trigger_Data data) 
		: base(data)
	{
		// INTVALUE is used as seconds directly, with none of the 0.001 scaling used by the delay
		// triggers.
		mFocusTime = (int)data.INTVALUE;
		mCompleteRealTime = 0.0f;
		mFocusFx = null;
	}

	// See ITrigger.Execute
	public override void Execute()
	{
		FindMonster();
		// If no monster matches or it is not casting, the deadline stays 0 and IsComplete is true
		// at once.
		if (mTargetMonster != null  && mTargetMonster.IsCastingSkill())
		{
			var monsterIcon = mTargetMonster.GetUISkillCasting();
			mFocusFx = Fx.CreateAndPlay("UI_EFFECT@TUTORIAL_FOCUS_01", monsterIcon.transform, FxUsage.UI);
			mFocusFx.PositionOffset = Vector3.zero;
			mCompleteRealTime = Time.realtimeSinceStartup + mFocusTime;
			UIAutoRenderQueue.SetAutoRenderQueuePanelForward(PageSystem.Instance.TutorialFocus, mFocusFx.gameObject, true);
		}
	}

	// See ITrigger.OnFinishTrigger
	public override void OnFinishTrigger()
	{
		Fx.StopImmediately(ref mFocusFx);
	}

	// See ITrigger.IsTimePause
	public override bool IsTimePause()
	{
		return true;
	}

	// See ITrigger.IsComplete
	public override bool IsComplete()
	{
		// Uses realtimeSinceStartup, so the focus span ignores Unity's time scale.
		return mCompleteRealTime < Time.realtimeSinceStartup;
	}
}
