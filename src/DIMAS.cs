/*
 * Moves the object along the ts waypoints on random timers while counting toward a win.
 * FixedUpdate runs two clocks and ends the round once timeToWin reaches timeToWinRoundStatic, and
 * it calls DimasMove or DimasReset. At waypoint 3 the Door decides what happens next: keeping it
 * closed for TimeToDefend seconds sends the object back to the start, and otherwise DoorTime
 * elapsing advances it. Moving again from the last waypoint ends the round and plays the object's
 * own AudioSource.
 */
using System.Collections.Generic;
using UnityEngine;

public class DIMAS : MonoBehaviour
{
    public GameObject DeepDarkPannel;
    public AudioSource WinSound;
    public float time;
    public float timeToWin;
    public int timeToWinRoundStatic;
    public List<Transform> ts;
    public Transform cumera;
    public bool isEnd = false;
    public int currentPoint = 0;
    public int timeToWinRound;
    public int MoveTime;
    public door Door;
    public AudioSource end;
    public int DoorTime;
    public int timeRound;
    public float defTime;
    public int defTimeR;
    public int TimeToDefend;
    // Start is called before the first frame update
    void Start()
    {
        // Unity's integer Random.Range excludes the upper bound, so MoveTime is 20 to 39 seconds
        // and DoorTime is 15 to 19.
        MoveTime = Random.Range(20, 40);
        DoorTime = Random.Range(15, 20);
    }

    void FixedUpdate()
    {
        gameObject.transform.LookAt(cumera);
        if (!isEnd)
        {
            time = time + Time.deltaTime;
            timeRound = Mathf.RoundToInt(time);

            timeToWin = timeToWin + Time.deltaTime;
            timeToWinRound = Mathf.RoundToInt(timeToWin);
            
            // Rounding lets the win fire early: with timeToWinRoundStatic at 300, a timeToWin of
            // 299.6 already rounds to 300.
            if(timeToWinRound >= timeToWinRoundStatic)
            {
                isEnd = true;
                DeepDarkPannel.SetActive(true);
                WinSound.Play();
            }

            // defTime grows only while the object waits at point 3 with the door shut, and any
            // other state zeroes it, so the defence has to be continuous.
            if (currentPoint == 3 && Door.IsOpen == false)
            {
                defTime = defTime + Time.deltaTime;
                defTimeR = Mathf.RoundToInt(defTime);
            }
            else
            {
                defTime = 0;
            }
        }
        else
        {
            return;
        }
        // Each move or reset restarts the movement clock and rerolls both delays, so the next wait
        // is drawn fresh.
        if(defTimeR >= TimeToDefend && currentPoint == 3 && Door.IsOpen == false)
        {
            DimasReset();
            time = 0;
            MoveTime = Random.Range(20, 40);
            DoorTime = Random.Range(15, 20);
        }

        if (timeRound >= MoveTime && currentPoint != 3)
        {
            DimasMove();
            time = 0;
            MoveTime = Random.Range(20, 40);
            DoorTime = Random.Range(15, 20);
        }
        else if(timeRound >= DoorTime && currentPoint == 3)
        {
            DimasMove();
            time = 0;
            MoveTime = Random.Range(20, 40);
            DoorTime = Random.Range(15, 20);
        }
    }

    public void DimasReset()
    {
        transform.position = ts[0].position;
        currentPoint = 0;
    }
    public void DimasMove()
    {
        // At the last waypoint, moving again ends the round and plays the attached AudioSource
        // instead of indexing past the list.
        if (currentPoint == ts.Count - 1)
        {
            isEnd = true;
            gameObject.GetComponent<AudioSource>().Play();
            return;
        }

        transform.position = ts[currentPoint + 1].position;
        currentPoint = currentPoint + 1;
    }
}
