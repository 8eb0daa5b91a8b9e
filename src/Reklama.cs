using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows sprite[i] on this object's UI Image, starting at a random index in [min, max) and stepping
/// every 5 seconds.
/// </summary>
public class Reklama : MonoBehaviour {

    public Sprite[] sprite;

	// Use this for initialization
	void Start () {

        i = Random.Range(min, max);
        gameObject.GetComponent<UnityEngine.UI.Image>().sprite = sprite[i];
        StartCoroutine("NextSprite");
	}
	
    public int min, max, i;

    public IEnumerator NextSprite()
    {
        // Random.Range(5, 5) on ints returns 5, so the wait is fixed, and each step starts a new
        // copy of the coroutine.
        yield return new WaitForSeconds(Random.Range(5, 5));
        i++;
        // Indices run 0 to 9 and then wrap, so sprite needs at least ten entries.
        if(i>9)
        {
            i = 0;
        }
        gameObject.GetComponent<UnityEngine.UI.Image>().sprite = sprite[i];
        StartCoroutine("NextSprite");
        
    }
}
