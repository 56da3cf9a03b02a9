/*
 * Clicking switches the cumera object to its Cum1 view and toggles two canvases; Start first sets
 * canvas to match the IsCanvas flag.
 */
using UnityEngine;

public class enterCum : MonoBehaviour
{
    public GameObject canvas;
    public GameObject canvas2;
    public bool IsCanvas = false;
    public bool IsCanvas2 = false;
    public GameObject Cumera;

    private void Start()
    {
        if (IsCanvas == false)
        {
            canvas.SetActive(false);
        }
        else
        {
            canvas.SetActive(true);
        }
    }

     public void OnMouseDown()
    {
        Cumera.GetComponent<cumera>().Cum1();
        CnvSwitch();
        CnvSwitch2();
    }

    public void CnvSwitch()
    {
        if (IsCanvas == true)
        {
            canvas.SetActive(false);
            IsCanvas = false;
        }
        else
        {
            canvas.SetActive(true);
            IsCanvas = true;
        }
    }

    public void CnvSwitch2()
    {
        // This reads IsCanvas, which CnvSwitch has just flipped: if canvas was hidden, it is now
        // shown and canvas2 is hidden, and the next click reverses both.
        if (IsCanvas == true)
        {
            canvas2.SetActive(false);
            IsCanvas2 = false;
        }
        else
        {
            canvas2.SetActive(true);
            IsCanvas2 = true;
        }
    }
}
