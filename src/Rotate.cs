using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spins the object about its z axis at speed degrees per second. It reverses direction every time
/// seconds through two coroutines that start each other by name.
/// </summary>
public class Rotate : MonoBehaviour
{
    public bool rot;
    public float speed, time;
	// Use this for initialization
	void Start ()
    {
        // OnMoveLeft sets rot to true, so starting with rot false gives positive rotation first,
        // and the other way round.
        if(!rot)
        {
            StartCoroutine("OnMoveLeft");
        }
        else
        {
            StartCoroutine("OnMoveRight");
        }
    }
	
	// Update is called once per frame
	void Update () {

		if(rot)
        {
            gameObject.transform.Rotate(Vector3.forward * speed * Time.deltaTime);
        }
        else
        {
            gameObject.transform.Rotate(Vector3.forward * -speed * Time.deltaTime);
        }
        
	}

    public IEnumerator OnMoveLeft()
    {
        rot = true;
        yield return new WaitForSeconds(time);
        // Each coroutine ends by starting the other, so the alternation runs until the coroutines
        // are stopped.
        StartCoroutine("OnMoveRight");
    }

    public IEnumerator OnMoveRight()
    {
        rot = false;
        yield return new WaitForSeconds(time);
        StartCoroutine("OnMoveLeft");
    }


}
