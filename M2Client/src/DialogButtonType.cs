/*
 * Dialog button layouts, numbered 0 to 4 from ONE_BUTTON to OK.
 */
using UnityEngine;

public enum DialogButtonType
{
	ONE_BUTTON,
	TWO_BUTTON,
	Positive = 2,
	YesOnly = 3,
	OK = 4,
}
