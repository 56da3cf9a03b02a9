/*
 * Shows the DIMAS win clock, rounded to whole seconds, in a UI Text on every fixed step.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCum : MonoBehaviour
{
    public DIMAS Dimas;
    public Text Ttext;
    public int TTT;

    void FixedUpdate()
    {
        TTT = Mathf.RoundToInt(Dimas.timeToWin);
        Ttext.text = TTT.ToString();
    }
}
