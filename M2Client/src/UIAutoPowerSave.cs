/*
 * Shows a power-save enter or exit message that fades in over 0.5 seconds, holds for 1.5 seconds,
 * fades out over 0.5 seconds and then hides. Callers run the returned enumerators as coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIAutoPowerSave : MonoBehaviour 
{
	public UIWidget Root;
	public UILabel Message;
	
	float mPreAlphaTime = 0.5f;
	float mShowTime = 1.5f;
	float mPostAlphaTime = 0.5f;
	
	public IEnumerator Co_EnterMode()
	{
		Message.text = M2Util.OutputString(M2StrID.AUTO_POWER_SAVE_ENTER_MESSAGE);
		
		yield return Co_ChangeMode();
	}
	
	public IEnumerator Co_ExitMode()
	{
		Message.text = M2Util.OutputString(M2StrID.AUTO_POWER_SAVE_EXIT_MESSAGE);
		
		yield return Co_ChangeMode();
	}
	
	IEnumerator Co_ChangeMode()
	{
		Root.SafeSetActive(true);
		
		Root.alpha = 0;
		
		float elapsedTime = 0;
		
		while (elapsedTime < mPreAlphaTime)
		{
			elapsedTime += TimeUtil.DeltaTime;
			Root.alpha = elapsedTime/mPreAlphaTime;
			yield return null;
		}
		
		// The last fade-in step can push alpha past 1, so it is set to exactly 1 here.
		Root.alpha = 1;
		
		// WaitForSeconds counts scaled time.
		yield return new WaitForSeconds(mShowTime);
		
		elapsedTime = 0;
		
		while (elapsedTime < mPostAlphaTime)
		{
			elapsedTime += Time.deltaTime;
			Root.alpha = 1-elapsedTime/mPostAlphaTime;
			yield return null;
		}

		// The last fade-out step may leave alpha slightly below 0; hiding the root covers this.
		Root.SafeSetActive(false);

	}
}
