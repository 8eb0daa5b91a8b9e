using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the object back and forth between its local position at enable and a point offset by xx
/// and yy. It toggles direction every time seconds through the Up and Down coroutines.
/// </summary>
public class Strelka : MonoBehaviour {
    public Vector2 pos, EndPos;
    public float xx, yy;
    public bool left;
    public float speed, time;
    public bool move;

    void Start () {		
            StartCoroutine("Up");
    }

    private void OnEnable()
    {
        // pos is read on each enable, so the start point is wherever the object sits at that
        // moment.
        pos = gameObject.transform.localPosition;

        if(!left)
        {
            // With left set, the x offset is subtracted instead. For example, a start of (0, 0)
            // with xx 10 and yy 5 gives (10, 5), or (-10, 5) with left.
            EndPos = new Vector2(gameObject.transform.localPosition.x + xx, gameObject.transform.localPosition.y + yy);
        }
        else
        {
            EndPos = new Vector2(gameObject.transform.localPosition.x - xx, gameObject.transform.localPosition.y + yy);
        }
        
        StartCoroutine("Up");
    }

    // Update is called once per frame
    void Update () {

        if (move)
        {
            // MoveTowards steps at most speed * deltaTime and stops at the target, so with a short
            // time the object may turn back before reaching EndPos.
            transform.localPosition = Vector2.MoveTowards(transform.localPosition, EndPos, speed * Time.deltaTime);
        }

        else

        {
            transform.localPosition = Vector2.MoveTowards(transform.localPosition, pos, speed * Time.deltaTime);
        }

    }

    public IEnumerator Up()
    {
        move = true;
        yield return new WaitForSeconds(time);
        StartCoroutine("Down");
    }

    public IEnumerator Down()
    {
        move = false;
        yield return new WaitForSeconds(time);
        StartCoroutine("Up");
    }
}
