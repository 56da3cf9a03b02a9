/*
 * Counts timetoloose down each frame and shows it, rounded, on the slider. At zero it cuts the
 * door's power, and each windswc call adds one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class generator : MonoBehaviour
{
    public Slider slider;
    public float timetoloose;
    public int ttlRound;
    public door door;

    private void Update()
    {
        timetoloose = timetoloose - Time.deltaTime;
        ttlRound = Mathf.RoundToInt(timetoloose);
        slider.value = ttlRound;

        if(timetoloose <= 0)
        {
            door.IsPower = false;
        }
    }

    public void windswc()
    {
        timetoloose++;
    }
}
