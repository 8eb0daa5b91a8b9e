using System.Collections;
using UnityEngine;

/// <summary>
/// Grows and shrinks the object's x and y scale by ScaleValue per second, switching every time
/// seconds and leaving z unchanged.
/// </summary>
public class Scale : MonoBehaviour
{
    private bool move;
    public float ScaleValue, time;
    public bool up;
    private Vector3 stScale;

    // Use this for initialization

    void Awake()
    {
        // The scale at Awake is the base that every enable returns to.
        stScale = transform.localScale;
    }

    void OnEnable()
    {
        // Restoring stScale on each enable keeps growth or shrinkage from building up across
        // deactivate and activate cycles. Unity stops coroutines when the GameObject is
        // deactivated, so OnEnable starts a new Up/Down chain.
        transform.localScale = stScale;

        if (!up)
        {
            StartCoroutine("Down");
        }
        else
        {
            StartCoroutine("Up");
        }
    }

    void Update()
    {
        if (move)
        {
            transform.localScale += new Vector3(ScaleValue * Time.deltaTime, ScaleValue * Time.deltaTime, 0);
        }

        else

        {
            transform.localScale -= new Vector3(ScaleValue * Time.deltaTime, ScaleValue * Time.deltaTime, 0);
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
