/*
 * One skill entry's icon, listener, normal and disabled backgrounds, and an optional effect.
 */
using UnityEngine;

public class UISkillBundleData : MonoBehaviour
{
	public UIEventListener	EventListener;
	public UISkillIcon		SkillIcon;

	public GameObject		NormalBG;
	public GameObject		DisableBG;

	[System.NonSerialized]
	public Fx				IconEffect;

	/// <summary>
	/// Stops the icon effect when the entry is disabled.
	/// </summary>
	void OnDisable()
	{
		if (IconEffect != null)
		{
			Fx.StopImmediately(ref IconEffect);
		}
	}
}
