/*
 * Generic base for cut scenes shown as pages, where T is the concrete page type. T lets the nested
 * data object look up its live page by page kind. By default the data restricts input and ESC, and
 * the concrete pages lift those restrictions themselves. OnPostEnable starts the page's
 * Co_ShowCutScene coroutine, and OnClickClose pops the page by its kind.
 */
using M2;
using SytaVia;
using System.Collections;
using UnityEngine;

public abstract partial class CutScenePageView<T> : PageView where T : CutScenePageView<T>
{
	public abstract partial class CutScenePageData : CutSceneBaseData
	{
		protected UIPageKind mPageKind;

		protected PageBaseData mPageData;

		protected CutScenePageData(UIPageKind kind, bool restrictInput = true)
			: base(null, PriorityType.CUTSCENE_FIRST_PRIORITY)
		{
			mPageKind = kind;
			CurrentCutSceneEnumerator = Co_ShowCutScene();
			if (restrictInput)
			{
				SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
			}
		}

		/// <summary>
		/// Default ESC handling closes the page only when skipping is allowed; subclasses may
		/// replace this with their own skip logic.
		/// </summary>
		protected virtual bool HandleESC()
		{
			T page = GetPage();
			if (page.CanSkip)
			{
				page.OnClickClose(null);
			}
			return page.CanSkip;
		}

		protected T GetPage()
		{
			// Looks the page up by the stored kind, so mPageKind must match the page that shows
			// this data.
			IPageView page = global::M2.UI.GetPage(mPageKind);
			return page.GetPageView<T>();
		}
	}

	public bool CanSkip
	{
		get;
		protected set;
	}

	public override void OnPostEnable()
	{
		StartCoroutine(Co_ShowCutScene());
	}

	protected virtual void OnClickClose(GameObject obj)
	{
		global::M2.UI.PopAdditivePage(GetPageKind());
	}

	protected virtual void SetCutScenePageData(CutScenePageData data)
	{
	}

	protected virtual IEnumerator Co_ShowCutScene()
	{
		yield return null;
	}
}
