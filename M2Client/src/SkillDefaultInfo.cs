/*
 * Holds inspector references for a skill icon and its name, level and cooldown labels.
 */
using UnityEngine;

public class SkillDefaultInfo : MonoBehaviour
{
    public UISkillIcon SkillIcon;
    public UILabel Name;
    public UILabel Level;
    public UILabel CoolTime;
}
