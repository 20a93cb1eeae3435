/*
 * Graphic quality levels from HIGH at 0 to LOW at 2, with MAX at 3.
 */
using UnityEngine;

public enum GraphicQuality
{
	HIGH,
	MID,
	LOW,
	MAX,
}
