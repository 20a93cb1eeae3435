/*
 * Device performance tiers, ordered Low 0, Mid 1 and High 2.
 */
using UnityEngine;

public enum DeviceTier
{
	Low,
	Mid,
	High,	
}
