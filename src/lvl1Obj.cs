/*
 * Reports a touch with any "home" tagged collider to lvl1Contrl.Good.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvl1Obj : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "home")
        {
            FindObjectOfType<lvl1Contrl>().Good();
        }
    }
}
