/*
 * Drives the level map. It reads the saved "stage" to highlight and open the current house, and
 * grants a pending reward flagged by "rek". A tap on a "home" tagged house loads that house's
 * scene when its number is within the saved stage. It also shows and hides the rating panel
 * obj[2].
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MapControll : MonoBehaviour
{
    public GameObject[] obj;
    public GameObject[] hous;
    public int stage;
    int lvl;

    public GameObject effect;

    private void Awake()
    {
        // The saved stage indexes hous directly, so it must stay below hous.Length.
        stage = PlayerPrefs.GetInt("stage", 0);
        hous[stage].GetComponent<Scale>().enabled = true;
        effect.transform.position = hous[stage].transform.position;
    }

    private void Start()
    {
        // Open only acts while the house's own "open" key is 0, so the unlock effect plays once
        // per house.
        if (stage >= 1 && stage != 5)
        {
            hous[stage].GetComponent<LevelOpen>().Open();
        }
        int rek = PlayerPrefs.GetInt("rek", 0);
        if (rek == 1)
        {
            FindObjectOfType<GMenu>().ReklamaReward();
            PlayerPrefs.SetInt("rek", 0);
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
            if (hit.collider != null && hit.collider.gameObject.tag == "home")
            {
                // The house's name is its level number, so house "1" loads scene 3. A name that is
                // not an integer leaves lvl at 0, which always passes the stage check.
                int.TryParse(hit.collider.gameObject.name, out lvl);
                FindObjectOfType<GMenu>().SoundPlay(0);
                if (stage >= lvl)
                {
                    if (FindObjectOfType<GMenu>().Sound == 0)
                    {
                        Application.LoadLevel(lvl+2);
                    }
                    else
                    {
                        StartCoroutine("Stat");
                    }
                    
                }
            }
        }
    }

    public void RateOn ()
    {
        FindObjectOfType<GMenu>().BClick();
        obj[2].SetActive(true);
    }

    public void Late()
    {
        FindObjectOfType<GMenu>().BClick();
        obj[2].SetActive(false);
        FindObjectOfType<Music>().Drop();
    }

    public void RetoMap()
    {
        FindObjectOfType<GMenu>().BClick();
        obj[2].SetActive(false);
        FindObjectOfType<GMenu>().RateOn();
        PlayerPrefs.SetInt("rate", 1);
        FindObjectOfType<Music>().rate = 1;
    }

    IEnumerator Stat ()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(lvl + 2);
    }
}
