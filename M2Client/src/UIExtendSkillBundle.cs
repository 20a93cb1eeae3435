/*
 * Holds the inspector-set array of skill entry views and has no logic.
 */
using UnityEngine;

public class UIExtendSkillBundle : MonoBehaviour
{
    public UIExtendSkillBundleData[] BundleDatas;
}
