/*
 * Draws one skill entry and handles its clicks. Awake wires the click listeners before
 * SetSkillInfo is used. SetSkillInfo stores the skill, class and callback and writes the default
 * name, level and cooldown text. It then overrides the level text and colours by learn state and
 * last refreshes the new-skill indicator. A click calls the stored callback only for the player's
 * own class outside preview mode, and the help button opens the skill detail page.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillInfoBundleData : MonoBehaviour
{
    public UISkillIcon SkillIcon;
    public UILabel SkillName;
    public UILabel SkillLevel;
    public UILabel SkillCoolTime;
    public UIIndicator Indicator;

    public GameObject SelectBG;
    public GameObject DisableBG;

    public UIEventListener SkillClickListener;
    public UIEventListener HelpListener;

    [System.NonSerialized]
    public M2Client.SkillData SkillData;

    System.Action<M2Client.SkillData> mSkillDataAction = null;
    M2Client.BaseClassData mClassData;

    private bool mPreview = false;

    public void Awake()
    {
        SkillClickListener.onClick = OnClickSkillLitener;
        HelpListener.onClick = OnClickHelpListener;
        // The indicator is placed inside the bounds of DisableBG.
        Indicator.UpdateIndicatorPos(DisableBG.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
    }

    public void SetSkillInfo(M2Client.SkillData skillData, M2Client.BaseClassData classData, System.Action<M2Client.SkillData> skillDataAction)
    {
        SkillData = skillData;
        mClassData = classData;
        mSkillDataAction = skillDataAction;
        
        UIIndicatorHelper.SafeSetVisible(Indicator, false);

        SkillIcon.SetLevelUpData(skillData);

        // 스킬 이름 설정
        SkillName.text = skillData.GetSkillName();

        //default: 스킬 레벨 설정...
        SkillLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, skillData.SkillLevel);
        //default 스킬 쿨타임설정.. 
        SkillCoolTime.text = GSkillHelper.GetCoolTime(skillData);

        #region 추가로 갱신이 필요한  정보들...  ( 배울 수 있다면....레벨업이 가능하다면.. 등등)
        //배울수 없는데.. 레벨이 안따져 있다면...
        if (skillData.CanLearn == false || skillData.SkillLevel == 0)
        {
            // Unlearnable or level-zero skills show the not-learned text, though the requirement
            // block further down can still replace it.
            SkillLevel.gameObject.SetActive(true);
            SkillLevel.text = M2Util.OutputString(M2StrID.NOT_LEARN_SKILL);
        }
        //배울수 있고,.. 레벨이 있는데... 이미 쿨타임이 있는 유저도 있을 수 있으므로...
        else
        {
            if (null != classData && classData.IsMine())
            {
                if (classData.ClassEnum == BaseClassEnum.PCCLASS || classData.ClassEnum == BaseClassEnum.NPC)
                {
                    //배울수 있으니.. 레벨업했을때 ui를 가능하다....
                    if (GSkillHelper.CanSkillUp(skillData, classData))
                    {
                        // When the player's own PC or NPC can level the skill up, the level text
                        // is copied from the icon, which SetLevelUpData has already filled.
                        SkillLevel.text = SkillIcon.SkillLevel.text;
                    }
                }
            }
        }

        //배우지 않은 스킬 처리...
        //혹은 레벨 요구 스킬 처리..
        if (skillData.CanLearn == false && classData != null)
        {
            // A skill that cannot be learned shows a blank level once the class reaches its
            // required level, and the requirement text before that; with RequireLevel 30, class
            // level 20 shows the requirement and level 30 or more shows blank.
            if (skillData.RequireLevel <= classData.Level)
            {
                SkillLevel.text = string.Empty;
            }
            else
            {
                SkillLevel.text = M2Util.OutputStringFormat(M2StrID.SKILLTREE_SKILLICON_REQUIRE_LEVEL, skillData.RequireLevel);
            }
            // The disable overlay also blocks clicks in OnClickSkillLitener; it is shown for every
            // class kind except illustrated NPCs.
            DisableBG.SafeSetActive(classData.ClassEnum != BaseClassEnum.NPCILLUSTRATE);
            SkillLevel.color = GUIColor.Skill_NotLearn;
        }
        else
        {
            SkillLevel.color = GUIColor.Skill_CanLearn;
            DisableBG.SafeSetActive(false);
        }

        // Runs last so the indicator matches the newly stored class and skill.
        UpdateIndicator();
        #endregion
    }

    public void SetSelectBG(bool enable)
    {
        SelectBG.SetActive(enable);
    }

    public void SetPreview(bool preview)
    {
        mPreview = preview;
    }

    #region UI listeners....

    public void OnClickSkillLitener(GameObject obj)
    {
        // Clicks do nothing while the disable overlay is visible, for another player's class, or
        // in preview mode. Otherwise the row marks itself selected and hands its skill to the
        // callback given in SetSkillInfo.
        if (DisableBG.activeSelf == false)
        {
            if (mClassData.IsMine() == true && mPreview == false)
            {
                SetSelectBG(true);
                mSkillDataAction(SkillData);
            }
        }
    }

    public void OnClickHelpListener(GameObject obj)
    {
        // The detail page takes its skill from the icon rather than from the SkillData field.
        PageSkillDetailInfo.PageData pageData = new PageSkillDetailInfo.PageData(mClassData, SkillIcon.GetSkillData(), PageSkillDetailInfo.InfoType.CLASS_SKILL);
        M2.UI.PushAdditivePage(UIPageKind.Page_Skill_DetailInfo, pageData);
    }

    public void UpdateIndicator()
    {
        UIIndicatorHelper.SafeSetVisible(Indicator, false);

        // Without class data, and for class kinds other than PC and NPC, the indicator stays
        // hidden.
        if (null == mClassData)
            return;

        if (mClassData.ClassEnum == BaseClassEnum.PCCLASS)
        {
            // The indicator shows when the pair of class DB id and skill id is in either the
            // new-skill list or the skill-up-possible list for that class kind.
            var key = new KeyValuePair<long, int>(mClassData.DbId, (int)SkillData.SkillId);
            UIIndicatorHelper.SafeSetVisible(Indicator, IndicatorMgr.Instance.CharSelect_NewSKill_PC.IsCheckList(key) || IndicatorMgr.Instance.CharSelect_SkillUp_Enable_PC.IsCheckList(key));
        }
        else if (mClassData.ClassEnum == BaseClassEnum.NPC)
        {
            var key = new KeyValuePair<long, int>(mClassData.DbId, (int)SkillData.SkillId);
            UIIndicatorHelper.SafeSetVisible(Indicator, IndicatorMgr.Instance.CharSelect_NewSKill_NPC.IsCheckList(key) || IndicatorMgr.Instance.CharSelect_SkillUp_Enable_NPC.IsCheckList(key));
        }
    }
    #endregion
}
