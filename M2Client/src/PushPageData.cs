/// <summary>
/// Pairs a UI page kind with its optional page data, which defaults to null.
/// </summary>
public class PushPageData
{
	public UIPageKind PageKind;
	public PageBaseData PageData;

	public PushPageData(UIPageKind kind, PageBaseData pageData = null)
	{
		PageKind = kind;
		PageData = pageData;
	}
}
