/*
 * Shows a skill's detail page by handing its page data to one of two controller components on the
 * same object, chosen by the data's InfoType, and keeping that controller as current. SetPageData
 * must run before OnPreEnable and the owner getters, because they use the current controller
 * without a null check. OnPreEnable lets the controller refresh its UI, then OnPostEnable
 * refreshes the shared SkillDetailInfo widget and runs the tutorial check.
 */
using M2Client;
using UnityEngine;

public class PageSkillDetailInfo : PageView
{
    public delegate void CloseDelegate(GameObject obj);

    private PageSkillDetailInfoController mCurrentPageSkillDetailInfoController;
    /// <summary>
    /// Sized by MAX (2), so only CLASS_SKILL and GUILD_SKILL have slots; a controller is cached
    /// here once it has been selected.
    /// </summary>
    private PageSkillDetailInfoController[] mPageSkillDetailInfoController = new PageSkillDetailInfoController[(int)InfoType.MAX];
    public InfoType Type = InfoType.CLASS_SKILL;
    public UISkillDetailInfo SkillDetailInfo;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Skill_DetailInfo;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        PageData infoData = pageData as PageData;
        Type = infoData.Type;

        // Types other than CLASS_SKILL and GUILD_SKILL match no case, so the current controller
        // stays as it was.
        switch (Type)
        {
            case InfoType.CLASS_SKILL:
                {
                    // SafeGetComponent supplies the class-skill controller on this object, which
                    // is enabled before it receives the data.
                    mCurrentPageSkillDetailInfoController = gameObject.SafeGetComponent<PageClassSkillDetailInfoController>();
                    mPageSkillDetailInfoController[(int)InfoType.CLASS_SKILL] = mCurrentPageSkillDetailInfoController;
                    mCurrentPageSkillDetailInfoController.enabled = true;
                    mCurrentPageSkillDetailInfoController.SetPageData(this, pageData);
                }
                break;

            case InfoType.GUILD_SKILL:
                {
                    mCurrentPageSkillDetailInfoController = gameObject.SafeGetComponent<PageGuildSkillDetailInfoController>();
                    mPageSkillDetailInfoController[(int)InfoType.GUILD_SKILL] = mCurrentPageSkillDetailInfoController;
                    mCurrentPageSkillDetailInfoController.enabled = true;
                    mCurrentPageSkillDetailInfoController.SetPageData(this, pageData);
                }
                break;
        }
    }

    public override void OnPreEnable()
    {
        mCurrentPageSkillDetailInfoController.UpdateUI();
    }

    public override void OnPostEnable()
    {
        SkillDetailInfo.UpdateWidget();
        GameManager.Instance.TutorialSystem.CheckTutorial();
    }

    public M2Client.BaseClassData GetOwnerClassData()
    {
        return mCurrentPageSkillDetailInfoController.ClassData;
    }

    public M2Client.SkillData GetOwnerSkillData()
    {
        return mCurrentPageSkillDetailInfoController.SkillData;
    }

    public class PageData : PageBaseData
    {
        public SkillData SkillData { get; private set; }
        public BaseClassData ClassData { get; private set; }
        public int BeforeLevel { get; private set; }
        public int SkilIndex { get; private set; } 
        public InfoType Type { get; private set; } 
        public bool Viewer { get; private set; }

        /// <summary>
        /// Uses the skill's present level as BeforeLevel, so the before and current levels start
        /// out equal.
        /// </summary>
        public PageData(M2Client.BaseClassData classData, M2Client.SkillData skillData, InfoType type = InfoType.CLASS_SKILL)
            : base(UIPageKind.Page_Skill_DetailInfo)
        {
            SkillData = skillData;
            ClassData = classData;
            BeforeLevel = skillData.SkillLevel;
            Type = type;
        }

        /// <summary>
        /// Takes the earlier level explicitly, for example beforeLevel 3 for a skill now at level
        /// 4, so the two values stay apart.
        /// </summary>
        public PageData(M2Client.BaseClassData classData, M2Client.SkillData skillData, int beforeLevel, InfoType type = InfoType.CLASS_SKILL)
            : base(UIPageKind.Page_Skill_DetailInfo)
        {
            SkillData = skillData;
            ClassData = classData;
            BeforeLevel = beforeLevel;
            Type = type;
        }

        /// <summary>
        /// Guild-skill form: ClassData is left null, Type defaults to GUILD_SKILL, and Viewer is
        /// set only here.
        /// </summary>
        public PageData(M2Client.SkillData skillData, InfoType type = InfoType.GUILD_SKILL, bool viewer = false)
            : base(UIPageKind.Page_Skill_DetailInfo)
        {
            SkillData = skillData;
            BeforeLevel = skillData.SkillLevel;
            Type = type;
            Viewer = viewer;
        }
    }

    /// <summary>
    /// MAX counts the two selectable types; CLASS and CREATOR_SKILL are given explicit values past
    /// it, so they fall outside the controller array.
    /// </summary>
    public enum InfoType
    {
        CLASS_SKILL,
        GUILD_SKILL,
        MAX,
        CLASS = 3,
        CREATOR_SKILL = 4,
    }
}
