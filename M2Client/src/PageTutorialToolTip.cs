/*
 * Shows a tutorial tip whose title and description come from its PageData, and closes itself when
 * Confirm is pressed. SetPageData stores the data, and OnPreEnable copies it into the labels,
 * leaving both blank when no PageData was given. OnPostEnable then refreshes the anchors.
 */
using UnityEngine;

public class PageTutorialToolTip : PageView
{
    public class PageData : PageBaseData
    {
        public string Title;
        public string Desc;

        public PageData(string title, string desc) : base(UIPageKind.Page_Tutorial_ToolTip)
        {
            this.Title = title;
            this.Desc = desc;
        }
    };

    public UILabel Title;
    public UILabel Desc;
    public UIEventListener Confirm;

    private PageData mData;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Tutorial_ToolTip;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        mData = pageData as PageData;
    }

    public override void OnPreEnable()
    {
        if (mData != null)
        {
            Title.text = mData.Title;
            Desc.text = mData.Desc;
        }
        else
        {
            Title.text = string.Empty;
            Desc.text = string.Empty;
            
        }
    }

    public override void OnPostEnable()
    {
        AnchorsController.SetAnchors(this, UIRect.AnchorUpdate.OnEnable);
    }

    private void Awake()
    {
        Confirm.onClick = delegate (GameObject obj)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        };
    }
}
