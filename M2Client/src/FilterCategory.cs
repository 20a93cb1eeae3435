/*
 * Two two-valued filters, one for collection state and one for equip on or off, each starting at
 * zero.
 */
using UnityEngine;

public enum FilterCollectType
{ 
	ACQUIRED,
	NOT_ACQUIRED,
}

public enum FilterEquipableType
{
	ON,
	OFF,
}
