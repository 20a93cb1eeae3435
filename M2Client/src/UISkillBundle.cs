/*
 * Holds a set of skill bundle entries as an inspector-assigned array.
 */
using UnityEngine;
using M2;

public class UISkillBundle : MonoBehaviour
{
	public UISkillBundleData[]	BundleDatas;
}
