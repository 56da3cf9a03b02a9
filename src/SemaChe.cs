/*
 * Steps the object along the ts waypoints every MoveTime seconds in Update and opens the door on
 * its first step. One waypoint before the end, if cumanimlook's IsHide2 is set, the object returns
 * to the start and closes the door. Otherwise, reaching the end stops the clock and plays its
 * AudioSource.
 */
using System.Collections.Generic;
using UnityEngine;

public class SemaChe : MonoBehaviour
{
    public float time;
    public List<Transform> ts;
    public bool isEnd = false;
    public int currentPoint = 0;
    public int MoveTime;
    public AudioSource end;
    public cumanimlook cumera;
    public door door;

    void Update()
    {
        transform.LookAt(cumera.transform);

        if (!isEnd)
        {
            time = time + Time.deltaTime;
        }
        if (time >= MoveTime)
        {
            SemaCheMove();
            time = 0;
        }
    }

    public void SemaCheMove()
    {
        if (currentPoint == 0)
        {
            door.Open();
        }
        else if (currentPoint == ts.Count - 2 && cumera.IsHide2 == true)
        {
            transform.position = ts[0].position;
            currentPoint = 0;
            door.Close();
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
