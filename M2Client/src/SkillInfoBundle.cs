/// <summary>
/// Recycled row of a skill list. For each valid index into SkillContent.TypeSkillList it fills
/// SkillInfoBundleData with that skill, the content's class data and a level-up callback. It also
/// highlights the row if it holds the selected skill and passes on the preview flag. Indices out of
/// range hide the row, and level-up requests are forwarded to SkillContent.
/// </summary>
public class SkillInfoBundle : UIRecyclingUpdater
{
    public UIBaseSkillContent SkillContent;

    public SkillInfoBundleData SkillInfoData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= SkillContent.TypeSkillList.Count)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            UIFocusInfo.SetFocusInfo(SkillInfoData.SkillClickListener, UIFocusKind.CHARACTER_SKILL_ITEM, (index + 1));

            SkillInfoData.SetSkillInfo(SkillContent.TypeSkillList[index], SkillContent.BaseClassData, SetSkillLevelUp);
            SkillInfoData.SetSelectBG(SkillContent.SelectSkillData == SkillContent.TypeSkillList[index]);
            SkillInfoData.SetPreview(SkillContent.Preview);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void SetSkillLevelUp(M2Client.SkillData skillData)
    {
        SkillContent.SetSkillLevelUp(skillData);
    }
}
