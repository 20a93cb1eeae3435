/*
 * Effect label kinds; Heal is the only value, at zero.
 */
using UnityEngine;

public enum EffectLabelType
{ 
	Heal,
}
