/*
 * Holds two vectors set on the component: primary and secondary weapon axes.
 */
using UnityEngine;

public class M2WeaponAxisInfo : MonoBehaviour
{
	#region Field
	public Vector3 PrimaryWeaponAxis;
	public Vector3 SecondaryWeaponAxis;
	#endregion
}
