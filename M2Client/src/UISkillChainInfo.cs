/*
 * Inspector references for one skill chain entry: icon, name, level, cooldown and listener.
 */
using M2;
using UnityEngine;

public class UISkillChainInfo : MonoBehaviour
{
	public UIWidget Widget;

	public UISkillIcon SkillIcon;
    public UILabel	SkillName;
	public UILabel	SkillLevel;
	public UILabel	SkillCoolTime;
	public UIEventListener EventListener;
}
