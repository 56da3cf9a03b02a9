/*
 * Animator state callback whose entry handler does nothing.
 */
using UnityEngine;

public class inter : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
    }
}
