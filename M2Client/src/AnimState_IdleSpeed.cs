/*
 * Sets the animator's "IdleSpeed" float to Speed while this state is active, and restores the
 * value read on entry when the state exits.
 */
using UnityEngine;

public class AnimState_IdleSpeed : StateMachineBehaviour
{
    public float Speed;
    private bool mEntered;
    private float mOrgSpeed;
    private static readonly int Id_IdleSpeed = Animator.StringToHash("IdleSpeed");

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The flag stops a second enter without an exit from saving Speed itself as the original
        // value.
        if (!mEntered)
        {
            mEntered = true;
            mOrgSpeed = animator.GetFloat(Id_IdleSpeed);
            animator.SetFloat(Id_IdleSpeed, Speed);
        }
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (mEntered)
        {
            mEntered = false;
            animator.SetFloat(Id_IdleSpeed, mOrgSpeed);
        }
    }
}
