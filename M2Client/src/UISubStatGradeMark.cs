/*
 * Shows a sub-stat grade badge. It is hidden for grade 0 or less, shows text and a sprite for
 * grades 1 to 3, and stays visible but blank for any higher grade.
 */
using UnityEngine;

public class UISubStatGradeMark : MonoBehaviour
{
	[SerializeField]
	public UISprite Background;

	[SerializeField]
	public UILabel Label;

	public void SetSubStatGrade(int grade)
	{
		SetVisible(grade);
		SetBackground(grade);
		SetLabel(grade);
	}

	private void SetVisible(int grade)
	{
		bool active = grade > 0;
		base.gameObject.SetActive(active);
	}

	/// <summary>
	/// Sets Label's text from the UI string table for the grade.
	/// </summary>
	private void SetBackground(int grade)
	{
		switch (grade)
		{
		case 1:
			Label.text = M2Util.OutputString(M2StrID.COMMONFRONT_ICON_STAT_RARE1, StringType.UI);
			break;
		case 2:
			Label.text = M2Util.OutputString(M2StrID.COMMONFRONT_ICON_STAT_RARE2, StringType.UI);
			break;
		case 3:
			Label.text = M2Util.OutputString(M2StrID.COMMONFRONT_ICON_STAT_RARE3, StringType.UI);
			break;
		default:
			Label.text = string.Empty;
			break;
		}
	}

	/// <summary>
	/// Sets Background's sprite to ICON_STAT_RARE followed by the grade.
	/// </summary>
	private void SetLabel(int grade)
	{
		switch (grade)
		{
		case 1:
		case 2:
		case 3:
			Background.spriteName = $"ICON_STAT_RARE{grade}";
			break;
		default:
			Background.spriteName = string.Empty;
			break;
		}
	}
}
