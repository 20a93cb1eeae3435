/*
 * Ties page data to a page kind; IsValidData needs a matching kind and VerifyData returning true,
 * which stays false unless a subclass overrides it.
 */
using UnityEngine;

public class PageBaseData
{
    UIPageKind mPageKind = UIPageKind.None;
    public PageBaseData(UIPageKind kind)
    {
        mPageKind = kind;
    }

    public bool IsValidData(UIPageKind kind)
    {
        if (kind == mPageKind && VerifyData() == true)
        {
            return true;
        }
        return false;
    }

    protected virtual bool VerifyData()
    {
        return false;
    }
}
