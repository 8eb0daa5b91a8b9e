/*
 * Runs a customization screen. ChanjePanel picks the category whose panel, button and object share
 * an index, and ChanjeSprite restyles that object. AddCount reveals obj[5] once all four
 * categories are counted. Next hides the controls and slides obj[3] toward (0, 1.1); 1.5 seconds
 * later it plays Ozvuchka and shows obj[6].
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class lvl2Contrl : MonoBehaviour
{
    public GameObject[] panel;
    public GameObject[] obj;
    GameObject curPanel;
    GameObject curObj;

    public GameObject[] button;
    GameObject curButt;
    public int[] count;

    int all;
    bool lvl2;

    private void Update()
    {
        if (lvl2 == true)
        {
            obj[3].transform.position = Vector2.MoveTowards(obj[3].transform.position, new Vector2(0, 1.1f), 5 * Time.deltaTime);
        }
    }

    public void ChanjePanel (int i)
    {
        FindObjectOfType<GMenu>().SoundPlay(1);
        if (curButt != null)
        {
            // The previously chosen button returns to full size, and the new one shrinks to 0.8 to
            // mark it.
            curButt.transform.localScale = new Vector3(1, 1, 1);
        }
        if (curPanel != null)
        {
            curPanel.SetActive(false);
        }
        curButt = button[i];
        curPanel = panel[i];
        curObj = obj[i];
        curPanel.SetActive(true);

        curButt.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
    }

    public void ChanjeSprite (Sprite sp)
    {
        FindObjectOfType<GMenu>().SoundPlay(2);
        curObj.GetComponent<SpriteRenderer>().sprite = sp;
    }

    public void ChanjeKonvert(Sprite sp1)
    {
        obj[4].GetComponent<SpriteRenderer>().sprite = sp1;
    }

    /// <summary>
    /// Each category counts at most once: calling AddCount(2) twice leaves count[2] at 1. all
    /// reaches 4 only after indices 0 to 3 have each been counted.
    /// </summary>
    public void AddCount (int i)
    {
        if (count[i] == 0)
        {
            count[i]++;
        }
        all = count[0] + count[1] + count[2] + count[3];
        
        if (all == 4)
        {
            obj[5].SetActive(true);
        }
    }

    public void Next ()
    {
        lvl2 = true;
        // Only ChanjePanel sets curPanel, so a panel must be chosen before Next is called.
        curPanel.SetActive(false);
        button[0].transform.parent.gameObject.SetActive(false);
        StartCoroutine("Lvl2");
        obj[5].SetActive(false);
    }

    IEnumerator Lvl2 ()
    {
        yield return new WaitForSeconds(1.5f);
        FindObjectOfType<Ozvuchka>().PlaySound();
        obj[6].SetActive(true);
    }


}
