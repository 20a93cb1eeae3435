/*
 * Typewriter tween for a UILabel. The label is cleared when the component is enabled, and then
 * shows a prefix of String that grows with the factor.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween String")]
[RequireComponent(typeof(UILabel))]
public class TweenString : UITweener
{
	public string String;
	private UILabel mLabel;

	void OnEnable()
	{
		if (mLabel == null)
		{
			mLabel	= GetComponent<UILabel>();
		}

		mLabel.text	= string.Empty;
	}

	protected override void OnUpdate (float factor, bool isFinished)
	{
		if (!isActiveAndEnabled)
			return;

		// The length is truncated: a 10-character string at factor 0.55 shows 5 characters, and
		// factor 1 shows all of it.
		mLabel.text	= String.Substring(0, (int)(String.Length * factor));
	}

	static public TweenString Begin (GameObject go, float duration, string text)
	{
		TweenString comp = Begin<TweenString>(go, duration);
		comp.String = text;

		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
