/*
 * Grid layout that works out how many cells fit on a line from a widget's width or height before
 * each layout pass. When fillMaxLine is set and the pivot is not top-left, a line with fewer
 * children than fit is shifted so that it sits where a full line would. Awake takes the nearest
 * parent widget when none is assigned.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIGridFlexible : UIGrid {

	public UIWidget targetWidget;

	public bool fillMaxLine;

	void Awake() {
		if (targetWidget == null) {
			targetWidget = NGUITools.FindInParents<UIWidget>(gameObject);
		}
	}

	[ContextMenu("Execute")]
	public override void Reposition() {
		base.Reposition();
	}

	protected override void ResetPosition(List<Transform> list) {
		UpdateMaxPerLine();

		base.ResetPosition(list);

		if (fillMaxLine && pivot != UIWidget.Pivot.TopLeft && list.Count < maxPerLine) {
			// For example, with maxPerLine 5, three children, cellWidth 100 and a centre pivot
			// (po.x 0.5), offsetIdx is 2 and offsetX is Lerp(0, 200, 0.5) = 100.
			int offsetIdx = maxPerLine - list.Count;
			var po = NGUIMath.GetPivotOffset(pivot);

			float offsetX, offsetY;

			if (arrangement == Arrangement.Horizontal) {
				offsetX = Mathf.Lerp(0f, offsetIdx * cellWidth, po.x);
				offsetY = 0f;
			} else {
				offsetX = 0f;
				offsetY = Mathf.Lerp(-offsetIdx * cellHeight, 0f, po.y);
			}
			Transform trans = transform;
			for (int i = 0; i < trans.childCount; ++i) {
				var t = trans.GetChild(i);
				// A child that has a SpringPosition gets its spring target shifted rather than its
				// current position.
				SpringPosition sp = t.GetComponent<SpringPosition>();
				if (sp != null) {
					sp.target.x -= offsetX;
					sp.target.y -= offsetY;
				} else {
					var lp = t.localPosition;
					lp.x -= offsetX;
					lp.y -= offsetY;
					t.localPosition = lp;
				}
			}
		}
	}

	void UpdateMaxPerLine() {
		if (targetWidget != null) {
			if (arrangement == Arrangement.Horizontal) {
				// For example, a width of 430 with cellWidth 100 gives 4 cells per line.
				maxPerLine = Mathf.FloorToInt(targetWidget.width / cellWidth);
			} else if (arrangement == Arrangement.Vertical) {
				maxPerLine = Mathf.FloorToInt(targetWidget.height / cellHeight);
			}
		}
	}
}
