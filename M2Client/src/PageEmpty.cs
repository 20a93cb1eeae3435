/// <summary>
/// Page view whose only override reports UIPageKind.None as its page kind.
/// </summary>
public class PageEmpty : PageView
{
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.None;
	}
}
