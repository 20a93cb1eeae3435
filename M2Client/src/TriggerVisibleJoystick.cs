/*
 * Shows the joystick when PageSystem has one and resets it as it becomes active; the trigger
 * completes at once either way, and Execute does nothing when there is no joystick.
 */
using UnityEngine;

/// <summary>
/// 조이스틱 표출
/// </summary>
public class TriggerVisibleJoystick : ITrigger
{
	public TriggerVisibleJoystick( Trigger_Data data )
	{
	}

	public void Execute()
	{
		var joystick = PageSystem.Instance.Joystick;
		if ( joystick != null ) {
			joystick.gameObject.SetActive( true );
			joystick.Reset();
		}
		return;
	}

	public void OnFinishTrigger()
	{

	}

	public bool IsComplete()
	{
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
