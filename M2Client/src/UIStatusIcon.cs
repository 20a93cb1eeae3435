/*
 * Unity component for one status icon that sets its sprite by name and passes cooldown updates on
 * to its UICooltimer.
 */
using UnityEngine;

public class UIStatusIcon : MonoBehaviour
{
	[SerializeField]
	public UICooltimer Cooltimer;

	[SerializeField]
	public UISprite SkillIcon;

	public void SetIcon(string name)
	{
		SkillIcon.spriteName = name;
	}

	public void UpdateCooltime(float remainTime, float fillAmount)
	{
		Cooltimer.UpdateCooltime(remainTime, fillAmount);
	}
}
