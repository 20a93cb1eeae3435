/*
 * Holds inspector references to one skill entry's widgets and listeners and has no behaviour of
 * its own.
 */
using UnityEngine;

public class UIExtendSkillBundleData : MonoBehaviour
{
    public UIEventListener EventListener;
    public UISkillIcon SkillIcon;
    public GameObject NormalBG;
    public GameObject DisableBG;
    public UILabel SkillName;
    public UILabel SkillLevel;
    public UILabel SkillCoolTime;
    public UIProgressBar SkillExp;
    public UIEventListener GuildSkillUpListener;
}
