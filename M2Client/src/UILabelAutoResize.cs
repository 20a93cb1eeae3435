/*
 * Runs every frame, also in the editor, switching the label between free resizing and shrinking
 * its content into a fixed width.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UILabelAutoResize : MonoBehaviour {

	public UIWidget Widget;

	public UILabel Label;

	public float Ratio;

	public int MinWidth;

	public bool KeepMinWidth;

	void Awake() {
		if (Label == null) {
			Label = GetComponent<UILabel>();
		}
	}

	void Update() {
		if (Widget != null && Label != null) {
			if (KeepMinWidth) {
				Label.overflowMethod = UILabel.Overflow.ResizeFreely;
				if (Label.printedSize.x <= MinWidth) {
					Label.overflowMethod = UILabel.Overflow.ShrinkContent;
					Label.width = MinWidth;
				}
			} else if (Label.printedSize.x >= Widget.width * Ratio) {
				Label.overflowMethod = UILabel.Overflow.ShrinkContent;
				Label.width = Widget.width;
			} else {
				Label.overflowMethod = UILabel.Overflow.ResizeFreely;
			}
		}
	}
}
