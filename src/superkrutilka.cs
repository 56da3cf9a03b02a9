/*
 * Clicking flips isUp, passes it to the Animator, and toggles canvas2, canvas3 and the box2dsbl
 * collider together. CnvSwitch, which the abcv state callbacks call, separately toggles go2dl,
 * go2dl2 and go2dl3.
 */
using UnityEngine;

public class superkrutilka : MonoBehaviour
{
    public Animator animator;
    public bool isUp = false;
    public bool IsCanvas = false;
    public GameObject go2dl;
    public GameObject go2dl2;
    public GameObject go2dl3;
    public generator generator;
    public enterCum laptop;
    public GameObject canvas3;
    public GameObject canvas2;
    public BoxCollider box2dsbl;
    public bool IsCanvas2 = false;

    public void OnMouseDown()
    {
        tblup(); 
        // The Animator parameter is set after tblup, so it receives the new value.
        animator.SetBool("isUp", isUp);
    }

    public void tblup()
    {
        // Both branches call CnvSwitch2, so the canvases flip on every click in step with isUp
        // rather than following its value.
        if (isUp == true)
        {
            isUp = false;
            CnvSwitch2();
        }
        else
        {
            isUp = true;
            CnvSwitch2();
        }
    }

    public void CnvSwitch2()
    {
        if (IsCanvas2 == true)
        {
            canvas2.SetActive(false);
            canvas3.SetActive(false);
            box2dsbl.enabled = false;
            IsCanvas2 = false;
        }
        else
        {
            canvas2.SetActive(true);
            canvas3.SetActive(true);
            box2dsbl.enabled = true;
            IsCanvas2 = true;
        }
    }
    /// <summary>
    /// Each call inverts IsCanvas and all three go2dl objects with it, so calls must come in pairs
    /// to restore the starting state.
    /// </summary>
    public void CnvSwitch()
    {
        if (IsCanvas == true)
        {
            go2dl.SetActive(false);
            go2dl2.SetActive(false);
            go2dl3.SetActive(false);
            IsCanvas = false;
        }
        else
        {
            go2dl.SetActive(true);
            go2dl2.SetActive(true);
            go2dl3.SetActive(true);
            IsCanvas = true;
        }
    }
}
