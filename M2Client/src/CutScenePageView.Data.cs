using System.Collections;

public abstract partial class CutScenePageView<T>
{
	public abstract partial class CutScenePageData
	{
		/// <summary>
		/// The cut scene itself: hands this data to the page, opens the page as an additive page
		/// and waits until it is closed.
		/// </summary>
		protected IEnumerator Co_ShowCutScene()
		{
			T page = GetPage();
			if (page != null)
			{
				page.SetCutScenePageData(this);
			}
			global::M2.UI.PushAdditivePage(mPageKind, mPageData);
			yield return null;

			while (global::M2.UI.IsActiveAdditivePage(mPageKind))
			{
				yield return null;
			}
		}
	}
}
