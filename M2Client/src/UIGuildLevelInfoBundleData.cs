/*
 * Fills one guild level row with its level and required exp, plus the shared configured member
 * count, which is the same for every level.
 */
using UnityEngine;


public class UIGuildLevelInfoBundleData : MonoBehaviour
{
	public UILabel Level;
	public UILabel Point;
	public UILabel Member;
	
	public void SetData(Guild_Level_Data data)
	{
		Level.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LEVEL_CUR, data.LEVEL);
		GUIHelper.UpdateLabelByNumberFormat(Point, data.REQUIRE_EXP);
		GUIHelper.UpdateLabelByNumberFormat(Member, M2SharedConfig.Instance.GUILD_MEMBER_COUNT);
	}
}
