/*
 * Plain informational popup with no state: its PageData carries only the page kind, the title
 * comes from the string table, and both the confirm button wired in Awake and the window's close
 * callback just pop this page.
 */
using UnityEngine;

public class PageAttributeInfo : PageViewWithPageWindow
{
	//////////////////////////////////////////////////////////////////////////////////
	public UIEventListener OnClickConfirm;

	public class PageData : PageBaseData
	{
		public PageData() : base( UIPageKind.Page_AttributeInfo )
		{
		}
	}

	//////////////////////////////////////////////////////////////////////////////////
	
	public override UIPageKind GetPageKind() { return UIPageKind.Page_AttributeInfo; }
	
	public override UIEventListener.VoidDelegate CloseCallback {
		get {
			return (GameObject obj) => {
				M2.UI.PopAdditivePage( UIPageKind.Page_AttributeInfo );
			};
		}
	}
	
	public override string TitleLabelInfo { 
		get {return M2Util.OutputString(M2StrID.PAGE_ATTRIBUTEINFO_TITLE, StringType.UI, true);} 
	}

	private void Awake()
	{
		OnClickConfirm.onClick = (GameObject obj) => {
			M2.UI.PopAdditivePage( UIPageKind.Page_AttributeInfo );
		};
	}
}
