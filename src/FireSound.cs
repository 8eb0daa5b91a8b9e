/*
 * Plays three effect objects in turn, one second each, then switches its own object off. Each time
 * it is enabled it restarts the sequence and sets all three AudioSource volumes from GMenu.Sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class FireSound : MonoBehaviour
{
    public GameObject[] effect;

    private void OnEnable()
    {
        StartCoroutine("fire");

        effect[0].GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;
        effect[1].GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;
        effect[2].GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;
    }

    /// <summary>
    /// Requires effect to hold at least three objects, each with an AudioSource.
    /// </summary>
    IEnumerator fire()
    {
        effect[0].SetActive(true);
        yield return new WaitForSeconds(1);
        effect[0].SetActive(false);
        effect[1].SetActive(true);
        yield return new WaitForSeconds(1);
        effect[2].SetActive(true);
        effect[1].SetActive(false);
        yield return new WaitForSeconds(1);
        effect[2].SetActive(false);
        gameObject.SetActive(false);
    }
}
