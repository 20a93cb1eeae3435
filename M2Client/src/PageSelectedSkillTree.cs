/*
 * Shows the skill tree of a player class and reveals its learnable skills one by one. SetPageData
 * stores the class data, and each enable runs InitPage, which sets the tree name and builds
 * mSkillTree for the class's tree type and level. UpdateSkillTree first draws every matched slot
 * locked and gray, then starts Co_SkillIconEffect. That coroutine plays an effect on each
 * learnable skill in tree order, unlocks it and makes it clickable. Clicking an unlocked icon
 * opens the skill detail page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;
using PcClassData = M2Client.PcClassData;
using BaseClassData = M2Client.BaseClassData;

public class PageSelectedSkillTree : PageViewWithPageWindow
{
    public class PageData : PageBaseData
    {
        public PageData(BaseClassData classData) : base(UIPageKind.Page_Skill_SelectSkillTree)
        {
            this.ClassData = classData;
        }
        public BaseClassData ClassData { get; private set; }
    }

    public UILabel TreeName;
    public UISkillBundle SkillTreeBundle;

    private BaseClassData mClassData;
    /// <summary>
    /// Skills of the current tree in slot order; entry i is drawn into
    /// SkillTreeBundle.BundleDatas[i].
    /// </summary>
    private List<SkillData> mSkillTree = new List<SkillData>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_SelectedSkillTree;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        PageData classpageData = pageData as PageData;
        mClassData = classpageData.ClassData;
    }

    public override void OnPostEnable()
    {
        InitPage();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return delegate (GameObject obj)
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_SelectedSkillTree);
            };            
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            // The title is built from the localized name in the class's PC_Class table row.
            PC_Class_Data curClassData = M2TableDB.PC_Class.GetDataByID(mClassData.ClassId);
            return M2Util.OutputStringFormat(M2StrID.SELECTED_SKILL_TREE_TITLE, M2Util.OutputString(curClassData.STRING, StringType.UI));
        }
    }

    private void InitPage()
    {
        // The class data is expected to be PcClassData, since the tree type comes from it.
        PcClassData pcClassData = mClassData as PcClassData;
        if (pcClassData.SkillTreeType == SkillTreeType.First)
        {
            TreeName.text = M2Util.OutputString(M2StrID.COMMON_TEXT_PC_SKILL_TREE1, StringType.UI);
        }
        else if (pcClassData.SkillTreeType == SkillTreeType.Second)
        {
            TreeName.text = M2Util.OutputString(M2StrID.COMMON_TEXT_PC_SKILL_TREE2, StringType.UI);
        }

        mSkillTree.Clear();
        // The tree list is built for the class level, so a different level can change which skills
        // appear.
        mSkillTree.AddRange(GSkillHelper.GetPcSkillTreeList(mClassData, pcClassData.SkillTreeType, (short)mClassData.Level));

        UpdateSkillTree();
    }

    private void UpdateSkillTree()
    {
        // All slots are hidden first, so a slot with no tree entry or no matching skill stays
        // hidden.
        for (int i = 0; i < SkillTreeBundle.BundleDatas.Length; ++i)
        {
            SkillTreeBundle.BundleDatas[i].SafeSetActive(false);
        }

        for (int bundleDataIndex = 0; bundleDataIndex < mSkillTree.Count; ++bundleDataIndex)
        {
            // The tree entry gives only the skill id; the class's own SkillData with that id
            // supplies the level and learn state. The number of slots must be at least the size of
            // the tree.
            for (int skilldataIndex = 0; skilldataIndex < mClassData.SkillDatas.Length; ++skilldataIndex)
            {
                if (mClassData.SkillDatas[skilldataIndex].SkillId == mSkillTree[bundleDataIndex].SkillId)
                {
                    SetData(mClassData.SkillDatas[skilldataIndex], SkillTreeBundle.BundleDatas[bundleDataIndex]);
                    break;
                }
            }
        }

        // The reveal starts only after every slot has been drawn in its locked state.
        StartCoroutine(Co_SkillIconEffect());
    }

    /// <summary>
    /// Draws a slot in the state used before the reveal: lock shown, icon gray, disabled background
    /// and no click handler.
    /// </summary>
    private void SetData(SkillData skillData, UISkillBundleData bundleData)
    {
        bundleData.SafeSetActive(true);

        // A skill id of 0 or less hides the slot again.
        if (skillData.SkillId <= 0)
        {
            bundleData.SafeSetActive(false);
            return;
        }

        UISkillIcon icon = bundleData.SkillIcon;
        icon.SetData(skillData);
        icon.ShowLock(true);
        icon.IconGray(true);

        // An unlearned skill shows the not-learned text; for a skill that cannot be learned yet,
        // that text is replaced just below by the required level.
        if (skillData.CanLearn == false || skillData.SkillLevel == 0)
        {
            icon.SkillLevel.gameObject.SetActive(true);
            icon.SkillLevel.text = M2Util.OutputString(M2StrID.NOT_LEARN_SKILL, StringType.UI);
        }

        if (skillData.CanLearn == false)
        {
            icon.SkillLevel.text = M2Util.OutputStringFormat(M2StrID.SKILLTREE_SKILLICON_REQUIRE_LEVEL, skillData.RequireLevel);
            icon.SkillLevel.color = GUIColor.Skill_NotLearn;
        }
        else
        {
            icon.SkillLevel.color = GUIColor.Skill_CanLearn;
        }

        bundleData.NormalBG.SafeSetActive(false);
        bundleData.DisableBG.SafeSetActive(true);
        bundleData.EventListener.onClick = null;
    }

    private IEnumerator Co_SkillIconEffect()
    {
        // Yielding each inner coroutine runs the slots one after another. A learnable skill takes
        // about 0.4 s (0.3 s plus 0.1 s), so three learnable skills finish after about 1.2 s.
        for (int bundleDataIndex = 0; bundleDataIndex < mSkillTree.Count; ++bundleDataIndex)
        {
            for (int skilldataIndex = 0; skilldataIndex < mClassData.SkillDatas.Length; ++skilldataIndex)
            {
                if (mClassData.SkillDatas[skilldataIndex].SkillId == mSkillTree[bundleDataIndex].SkillId)
                {
                    yield return Co_SkillIconEffect(mClassData.SkillDatas[skilldataIndex], SkillTreeBundle.BundleDatas[bundleDataIndex]);
                }
            }
        }
    }

    private IEnumerator Co_SkillIconEffect(SkillData skillData, UISkillBundleData bundleData)
    {
        // A skill that cannot be learned is skipped without delay and stays locked.
        if (skillData.CanLearn == false)
        {
            yield break;
        }

        UISkillIcon icon = bundleData.SkillIcon;

        // Creates the reset effect on the icon if the slot has none, or stops the one already
        // there.
        if (bundleData.IconEffect == null)
        {
            bundleData.IconEffect = Fx.CreateAndPlay("UI_EFFECT@Reset_Skill_01", icon.transform, FxUsage.UI);
            if (bundleData.IconEffect != null)
                UIAutoRenderQueue.SetAutoRenderQueuePanelForward(icon.GetComponent<UIWidget>(), bundleData.IconEffect.gameObject, false);
        }
        else
        {
            Fx.StopImmediately(ref bundleData.IconEffect);
        }        
        // The icon unlocks 0.3 s after the effect starts.
        yield return new WaitForSeconds(0.3f);

        if (skillData.SkillId <= 0)
        {
            bundleData.SafeSetActive(false);
            yield break;
        }

        Skill_Data skillTableData = M2TableDB.Skill.GetDataByID(skillData.SkillId);

        //아이콘 변경
        icon.ShowLock(!skillData.CanLearn);
        icon.IconGray(!skillData.CanLearn);

        if (skillData.CanLearn == false)
        {
            icon.SkillLevel.text = M2Util.OutputStringFormat(M2StrID.SKILLTREE_SKILLICON_REQUIRE_LEVEL, skillData.RequireLevel);
            icon.SkillLevel.color = GUIColor.Skill_NotLearn;
            bundleData.NormalBG.SafeSetActive(false);
            bundleData.DisableBG.SafeSetActive(true);
        }
        else
        {
            icon.SkillLevel.color = GUIColor.Skill_CanLearn;
            bundleData.NormalBG.SafeSetActive(true);
            bundleData.DisableBG.SafeSetActive(false);
        }
        // Only revealed slots get a click handler; SetData had cleared it for all of them.
        bundleData.EventListener.onClick = OnClickSkillIcon;
        yield return new WaitForSeconds(0.1f);
    }

    private void OnClickSkillIcon(GameObject obj)
    {
        UISkillIcon skillIcon = obj.GetComponentInChildren<UISkillIcon>();
        // A click on a slot whose icon is missing or hidden does nothing.
        if (skillIcon == null || skillIcon.gameObject.activeSelf == false)
        {
            return;
        }

        //스킬 상세 정보 팝업 띄우기
        PageSkillDetailInfo.PageData pageData = new PageSkillDetailInfo.PageData(mClassData, skillIcon.GetSkillData(), PageSkillDetailInfo.InfoType.CLASS_SKILL);
        // Opens the detail page for the icon's skill, shown as a class skill of this class.
        M2.UI.PushAdditivePage(UIPageKind.Page_Skill_DetailInfo, pageData);
    }
}
