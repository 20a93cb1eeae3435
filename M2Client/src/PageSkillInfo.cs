/*
 * Opens a skill info popup by choosing a controller component from the page data's PageDataType,
 * currently only NORMAL. SetPageData disables every cached controller before enabling the chosen
 * one, so at most one stays enabled; OnPreEnable then sets its data and listeners, and
 * OnPostEnable refreshes its UI.
 */
using UnityEngine;

public class PageSkillInfo : PageView
{
    public delegate void CloseDelegate(GameObject obj);

    public enum PageDataType
    {
        NORMAL,
        MAX
    }

    public abstract class BaseSkillInfoPageData : PageBaseData
    {
        public CloseDelegate OnCloseDelegate;
        protected PageDataType mDataType;

        public BaseSkillInfoPageData() : base(UIPageKind.Page_SkillInfo) { }

        public PageDataType GetDataType() { return mDataType; }
    }
    public class SkillInfoPageData : BaseSkillInfoPageData
    {
        public M2Client.SkillData SkillData;

        public SkillInfoPageData(M2Client.SkillData skillData, CloseDelegate onCloseDelegate)
        {
            SkillData = skillData;
            OnCloseDelegate = onCloseDelegate;
            mDataType = PageDataType.NORMAL;
        }

        /// <summary>
        /// Valid only with non-null SkillData whose SkillId and SkillGrade both cast to positive
        /// ints; a grade of 0, for example, fails.
        /// </summary>
        protected override bool VerifyData()
        {
            if(null != SkillData && 0 < (int)SkillData.SkillId && 0 < (int)SkillData.SkillGrade)
                return true;

            return false;
        }
    }

    private PopupSkillInfoController mCurrentPopupSkillInfo;
    /// <summary>
    /// One slot per PageDataType below MAX, filled lazily as each type is first used.
    /// </summary>
    private PopupSkillInfoController[] mPopupSkillInfo = new PopupSkillInfoController[(int)PageDataType.MAX];
    public UISkillInfo SkillInfo;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_SkillInfo;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        for (int i = 0; i < (int)PageDataType.MAX; ++i)
        {
            if (null == mPopupSkillInfo[i])
                continue;

            mPopupSkillInfo[i].enabled = false;
        }

        // pageData must be a BaseSkillInfoPageData; any other type makes the cast null and this
        // call throws.
        PageDataType pageType = (pageData as BaseSkillInfoPageData).GetDataType();
        switch (pageType)
        {
            case PageDataType.NORMAL:
                {
                    mCurrentPopupSkillInfo = gameObject.SafeGetComponent<PopupSkillInfoNormalController>();
                    mPopupSkillInfo[(int)PageDataType.NORMAL] = mCurrentPopupSkillInfo;
                    mCurrentPopupSkillInfo.enabled = true;
                    mCurrentPopupSkillInfo.SetPageData(this, pageData);
                }
                break;

            default:
                {
                    Debug.LogErrorFormat("This is new PartyType - {0}", (pageData as BaseSkillInfoPageData).GetDataType().ToString());
                }
                break;
        }
    }

    /// <summary>
    /// Uses the controller without a null check, so SetPageData has to have picked one first.
    /// </summary>
    public override void OnPreEnable()
    {
        mCurrentPopupSkillInfo.SetData();
        mCurrentPopupSkillInfo.SetListener();
    }

    public override void OnPostEnable()
    {
        UpdateUI();
    }

    public void UpdateUI()
    {
        // Guards calls made before any controller was selected.
        if (null == mCurrentPopupSkillInfo)
            return;

        mCurrentPopupSkillInfo.UpdateUI();
    }
}
