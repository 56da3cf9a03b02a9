/*
 * Calls superkrutilka.CnvSwitch on the animated object when the state is entered and again when it
 * is left, so the toggle flips twice per visit.
 */
using UnityEngine;

public class abcv : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Debug.Log("beba");
        animator.gameObject.GetComponent<superkrutilka>().CnvSwitch();
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Debug.Log("beba");
        animator.gameObject.GetComponent<superkrutilka>().CnvSwitch();
    }
}
