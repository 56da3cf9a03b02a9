/*
 * Advances the object along the ts waypoints on random timers, with point 1 as the spot where the
 * light can push it back. Holding the mouse on the object turns on the cumera spotlight. While the
 * object is lit at point 1, defTime builds up, and once it rounds to ttd, MokichMove sends the
 * object to waypoint 0. Any move made while the light is on resets it the same way, and moving
 * from the last waypoint ends the round.
 */
using System.Collections.Generic;
using UnityEngine;

public class Mokich : MonoBehaviour
{
    public float time;
    public List<Transform> ts;
    public bool isEnd = false;
    public int currentPoint = 0;
    public int MoveTime;
    public int timeRound;
    public AudioSource end;
    public cumera cumera;
    public int DoorTime;
    public float defTime;
    public int defTimeR;
    public int ttd;
    // Start is called before the first frame update
    void Start()
    {
        // These first delays, 10 to 14 and 5 to 9 seconds, are shorter than the ones rolled after
        // any move.
        MoveTime = Random.Range(10, 15);
        DoorTime = Random.Range(5, 10);
    }

    void FixedUpdate()
    {
        if (!isEnd)
        {
            time = time + Time.deltaTime;
            timeRound = Mathf.RoundToInt(time);

            if (currentPoint == 1 && cumera.IsLight == true)
            {
                defTime = defTime + Time.deltaTime;
            }
            else
            {
                defTime = 0;
            }
            defTimeR = Mathf.RoundToInt(defTime);
        }
        else
        {
            return;
        }
        // Branch order matters: the light check comes first, so a lit object at point 1 is pushed
        // back before DoorTime can advance it.
        if (defTimeR >= ttd && currentPoint == 1 && cumera.IsLight == true)
        {
            MokichMove();
            time = 0;
            MoveTime = Random.Range(20, 40);
            DoorTime = Random.Range(15, 20);
        }
        else if (timeRound >= MoveTime && currentPoint != 1)
        {
            MokichMove();
            time = 0;
            MoveTime = Random.Range(5, 15);
            DoorTime = Random.Range(15, 20);
        }
        else if (timeRound >= DoorTime && currentPoint == 1)
        {
            MokichMove();
            time = 0;
            MoveTime = Random.Range(5, 15);
            DoorTime = Random.Range(15, 20);
        }
    }

    void OnMouseDrag()
    {
        cumera.LightOn();
    }

    void OnMouseUp()
    {
        cumera.LightOff();
    }

    public void MokichMove()
    {
        // The light takes priority over position, so even at the last waypoint a lit move resets
        // to point 0 instead of ending the round.
        if(cumera.IsLight == true)
        {
            transform.position = ts[0].position;
            currentPoint = 0;
            return;
        }
        else if (currentPoint == ts.Count - 1)
        {
            isEnd = true;
            gameObject.GetComponent<AudioSource>().Play();
            return;
        }
        transform.position = ts[currentPoint + 1].position;
        currentPoint = currentPoint + 1;
    }
}
