/*
 * Marks an object with a faction value and holds no behaviour.
 */
using UnityEngine;

public class FactionTag : MonoBehaviour {
	public SytaVia.Faction Faction;
}
