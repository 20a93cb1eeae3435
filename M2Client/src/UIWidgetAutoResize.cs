/*
 * Resize measures text by putting it into the label for a moment. It then sizes the widget's
 * width, and optionally its height, from the printed size padded by Diff and DiffY. Finally it
 * puts the label's previous text back, so the label keeps the new overflow and size settings but
 * not the text.
 */
using UnityEngine;

public class UIWidgetAutoResize : MonoBehaviour {

	public UIWidget Widget;

	public UILabel TargetLabel;

	public int Min;

	public int Max;

	public int Diff;

    public bool UseResizeHeight;

    public int LabelHeight;

    public int MaxY;

    public int DiffY;

	public void Resize(string text) {
    	TargetLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
		var t = TargetLabel.text;
		TargetLabel.text = text;
		TargetLabel.ProcessText();

		// For example, a printed width of 153.2 with Diff 10 gives 164.
		var w = Mathf.CeilToInt(TargetLabel.printedSize.x) + Diff;
		// The widget only grows here. A narrower result changes the width only when Min is above
		// zero, and then never below Min.
		if (w >= Widget.width) {
			// A Max of zero or less means the width has no cap.
			if (Max > 0 && w > Max) {
				Widget.width = Max;
                if (UseResizeHeight) {
                    TargetLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
                    TargetLabel.width = Max - Diff;
                    // Once the text is wrapped to the capped width, its printed height decides the
                    // widget height, capped by MaxY when MaxY is above zero.
                    var h = Mathf.CeilToInt(TargetLabel.printedSize.y) + Diff;
                    if (MaxY > 0 && h > MaxY) {
                        TargetLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
                        TargetLabel.width = Max - Diff;
                        TargetLabel.height = MaxY - DiffY;
                        Widget.height = MaxY;
                    } else {
                        TargetLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
                        TargetLabel.width = Max - Diff;
                        TargetLabel.height = h;
                        Widget.height = h + DiffY;
                    }
                } else {
		            TargetLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		            TargetLabel.width = Max - Diff;
                }
			} else {
				Widget.width = w;
			}
		} else {
			if (Min > 0) {
				Widget.width = Mathf.Max(Min, w);
			}
            if (UseResizeHeight) {
                // Without wrapping, the height goes back to the fixed LabelHeight plus DiffY.
                Widget.height = LabelHeight + DiffY;
            }
		}
		TargetLabel.text = t;
	}
}
