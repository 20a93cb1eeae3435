/*
 * Boss variant of the skill-casting UI object: it starts inactive with mEnableUpdate3DPosition
 * off, and Set2DParent reattaches it under a given transform and calls ResetLocal.
 */
using UnityEngine;

public class UIBossSkillCasting : UISkillCasting
{
    public override UI3DObjectType Type { get { return UI3DObjectType.BossSkillCasting; } }

    public override void Init(M2Object obj)
    {
        base.Init(obj);

        gameObject.SetActive(false);
        mEnableUpdate3DPosition = false;
    }

    public void Set2DParent(Transform parent)
    {
        if (parent != null)
        {
            transform.parent = parent;
            transform.ResetLocal();
        }
    }
}
