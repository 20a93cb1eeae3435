/*
 * Shows a tooltip box beside a box-collider target inside a panel, sized to its label text and
 * placed on the side of the target facing the panel's centre. EnableToolTip stores the collider,
 * sets the text and size, activates the object, then asks GetWidgetPosition for a panel-local
 * position. GetWidgetPosition converts the collider's position into panel space, finds the panel
 * edge it is closest to, and pushes the box past the collider on the opposite side. It then slides
 * the box along the other axis if the box would cross the panel edge. GetWidgetPosition reads
 * mTargetCollider, so it is only valid after EnableToolTip has set it.
 */
using UnityEngine;

public class UITutorialToolTip : MonoBehaviour 
{
	public UILabel ToolTipLabel;
	public UIPanel Panel;
	/// <summary>
	/// Gap between collider and box; it is halved together with the sizes, so the box edge ends up
	/// 10 units from the collider edge.
	/// </summary>
	int offset = 20;

	public UIWidget RootWidget;

	BoxCollider mTargetCollider;





	public void DisableToolTip()
	{
		gameObject.SetActive(false);
		ToolTipLabel.text = string.Empty;
	}

	public void EnableToolTip(string stringNameId, Collider targetcollider = null)
	{
		// A null or non-box collider makes the method return without showing anything or changing
		// the current text.
		BoxCollider box = targetcollider as BoxCollider;

		if (box == null)
		{
			return;
		}
		
		RootWidget.transform.ResetLocal ();

		mTargetCollider = box;

		ToolTipLabel.text = M2Util.OutputString (stringNameId, StringType.NORMAL, true);

		// The box is the label size plus 30 wide and 40 high of padding.
		RootWidget.width = ToolTipLabel.width + 30;
		RootWidget.height = ToolTipLabel.height + 40;


		gameObject.SetActive(true);

		RootWidget.transform.localPosition = GetWidgetPosition();
	}

	Vector3 GetWidgetPosition()
	{
		var colliderPointInPanel = Panel.transform.InverseTransformPoint (mTargetCollider.transform.position);


		var panelSize = Panel.GetWindowSize();
		

		float halfWidth = panelSize.x * 0.5f;
		float halfHeight = panelSize.y * 0.5f;




		bool isRightMax = false;
		bool isLeftMax = false;
		bool isTopMax = false;
		bool isBottomMax = false;


		float dwRight = float.MaxValue;
		float dwLeft = float.MaxValue;
		float dwTop = float.MaxValue;
		float dwBottom = float.MaxValue;



		// Only the horizontal side the point lies on gets a real distance, as a fraction of the
		// half-width, with 0 at the edge; the other side stays at MaxValue. A point at x = 0
		// counts as the right side.
		if (colliderPointInPanel.x >= 0.0f) 
		{
			dwRight = ((halfWidth - colliderPointInPanel.x) / halfWidth);
		} 
		else 
		{
			dwLeft = ((halfWidth + colliderPointInPanel.x) / halfWidth);
		}	


		// Same for the vertical axis, except that y = 0 counts as the bottom side.
		if (colliderPointInPanel.y > 0.0f) 
		{
			dwTop = ((halfHeight - colliderPointInPanel.y) / halfHeight);
		} 
		else 
		{
			dwBottom = ((halfHeight + colliderPointInPanel.y) / halfHeight);
		}



		// Each flag names the side the box goes on, which is opposite the nearest edge. For
		// example, with halfWidth 400 and x = -350, dwLeft is 50/400 = 0.125. If dwTop is 0.667,
		// dwLeft is the smallest, so isRightMax is set. Ties can set several flags, and the
		// if-chain below then takes top, bottom, right and left in that order.
		isRightMax = ((dwLeft <= dwRight) && (dwLeft <= dwTop) && (dwLeft <= dwBottom)) ? true : false;
		isLeftMax = ((dwRight <= dwLeft) && (dwRight <= dwTop) && (dwRight <= dwBottom)) ? true : false;
		isBottomMax = ((dwTop <= dwRight) && (dwTop <= dwLeft) && (dwTop <= dwBottom)) ? true : false;
		isTopMax = ((dwBottom <= dwRight) && (dwBottom <= dwLeft) && (dwBottom <= dwTop)) ? true : false;
		

		float offsetX = 0;
		float offsetY = 0;

		float dwDifference = 0;



		if (isTopMax) 
		{
			// Moves the box centre past half the collider, half the box and half the gap.
			offsetY = (mTargetCollider.size.y + RootWidget.height + offset) * 0.5f;
		} 
		else if (isBottomMax) 
		{
			offsetY = -(mTargetCollider.size.y + RootWidget.height + offset) * 0.5f;
		} 
		else if (isRightMax) 
		{
			offsetX = (mTargetCollider.size.x + RootWidget.width + offset) * 0.5f;
		} 
		else if (isLeftMax) 
		{
			offsetX = -(mTargetCollider.size.x + RootWidget.width + offset) * 0.5f;
		}
		

		if (isTopMax || isBottomMax) 
		{
			// For a box above or below the target, this checks whether its far horizontal edge
			// leaves the panel. For example, with halfWidth 400, x = -350 and width 200, the edge
			// is at 450, so the box shifts 50 units toward the centre. A point on the left side
			// shifts the box right, and a point on the right side shifts it left.
			dwDifference = Mathf.Abs (colliderPointInPanel.x) + RootWidget.width * 0.5f;


			if (halfWidth < dwDifference)
			{
				if (dwLeft < float.MaxValue) 
				{
					offsetX = dwDifference - halfWidth;
				} 
				else if (dwRight < float.MaxValue) 
				{
					offsetX = -(dwDifference - halfWidth);
				}
			}
		}
		else if (isRightMax || isLeftMax) 
		{
			// The same overflow correction on the vertical axis applies when the box sits to the
			// right or left.
			dwDifference = Mathf.Abs (colliderPointInPanel.y) + RootWidget.height * 0.5f;


			if (halfHeight < dwDifference) 
			{
				if (dwBottom < float.MaxValue) 
				{
					offsetY = dwDifference - halfHeight;
				} 
				else if (dwTop < float.MaxValue) 
				{
					offsetY = -(dwDifference - halfHeight);
				}
			}
		}
		


		return new Vector3 (colliderPointInPanel.x + offsetX, colliderPointInPanel.y + offsetY, colliderPointInPanel.z);
	}
}
