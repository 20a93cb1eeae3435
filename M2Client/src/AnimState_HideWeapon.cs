using UnityEngine;

public class AnimState_HideWeapon : StateMachineBehaviour
{
    /// <summary>
    /// Set on sub-state-machine entry so the first state entered inside it skips hiding again;
    /// that state, or leaving through the Exit node, clears it.
    /// </summary>
    private bool mProcessedStateMachine;
    // OnStateMachineEnter is called before OnStateEnter is called on any state inside this state machine
    override public void OnStateMachineEnter(Animator animator, int stateMachinePathHash) {
        mProcessedStateMachine = true;
        var csp = animator.GetComponent<CharacterPartsSystem>();
        if(csp != null)
        {
            csp.HideWeapons();
        }
    }

    // OnStateEnter is called when the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        // Already handled by OnStateMachineEnter for this machine entry.
        if(mProcessedStateMachine)
        {
            mProcessedStateMachine = false;
            return;
        }
        var csp = animator.GetComponent<CharacterPartsSystem>();
        if(csp != null)
        {
            csp.HideWeapons();
        }
    }

    // OnStateMachineExit is called when exiting a state machine via its Exit Node
    override public void OnStateMachineExit(Animator animator, int stateMachinePathHash) {
        mProcessedStateMachine = false;
    }

}
