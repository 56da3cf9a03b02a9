/*
 * Pushes IsOpen to the Animator every frame. Holding the mouse shuts the door only while IsPower
 * is true, and losing power forces it open.
 */
using UnityEngine;

public class door : MonoBehaviour
{
    public Animator animator;
    public bool IsOpen = true;
    public bool IsPower = true;

    public void Update()
    {
        if(!IsPower)
        {
            IsOpen = true;
        }
        animator.SetBool("IsOpen", IsOpen);
    }

    /// <summary>
    /// Open also plays the attached sound, while Close is silent.
    /// </summary>
    public void Open()
    {
        IsOpen = true;
        gameObject.GetComponent<AudioSource>().Play();
    }

    public void Close()
    {
        IsOpen = false;
    }
    
    void OnMouseDrag()
    {
        if(IsPower)
        {
            IsOpen = false;
        }
        
    }
    void OnMouseUp()
    {
        if (IsPower)
        {
            IsOpen = true;
        }
    }
}
