/*
 * Runs a three-stage cleaning level followed by decoration. Instrument(i) gives out the tool for
 * stage i only while i is the current stage. The tool follows the pointer and is parked on
 * release. Tool scripts call NextStage when their slider fills, which fades that stage's icon and
 * shows the next arrow. After stage 3 it plays Ozvuchka and swaps to the decoration panels.
 * ChanjePanel and CahnjeColor restyle decor, dec1 to dec3 save choices, and End saves progress and
 * returns to the map.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class lvl3Contrl : MonoBehaviour
{
    public int stage;
    float posZ;

    public GameObject[] panelObj;
    public GameObject[] instrument;
    bool go;
    GameObject curObj;

    public GameObject[] strelka;

    public GameObject[] obj;
    public GameObject[] panel;
    public GameObject[] button;
    public GameObject curPanel;

    public GameObject[] dekor;
    GameObject curDekor;
    public int count;


    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            if (curObj != null)
            {
                Drop();
            }
        }

        if (curObj != null && go == false)
        {
            curObj.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, posZ));
        }
    }

    public void Instrument(int i)
    {
        if (stage == i)
        {
            strelka[stage].SetActive(false);
            panelObj[stage].SetActive(false);
            curObj = instrument[stage];
            curObj.SetActive(true);
            // Adding 10 keeps the tool at its own depth when the camera sits 10 units behind it.
            posZ = curObj.transform.position.z + 10;
        }
    }

    public void Drop()
    {
        panelObj[stage].SetActive(true);
        strelka[stage].SetActive(true);
        if (curObj != null)
        {
            // The tool is parked off screen at (-1, -13, 0) and stays disabled until given out
            // again.
            curObj.transform.position = new Vector3(-1, -13, 0);
            curObj.SetActive(false);
            curObj = null;
        }
        
    }

    public void NextStage()
    {
        FindObjectOfType<GMenu>().SoundPlay(3);
        // Drop runs before stage advances, so it parks the finished stage's tool and restores that
        // stage's icon. The icon is then faded to alpha 100 of 255.
        Drop();
        strelka[stage].SetActive(false);
        panelObj[stage].GetComponent<Image>().color = new Color32(255, 255, 255, 100);
        stage++;
        go = false;
        if (stage == 3)
        {
            FindObjectOfType<Ozvuchka>().PlaySound();

            panel[3].SetActive(false);
            panel[4].SetActive(true);
            panel[5].SetActive(true);
        }
        else
        {
            strelka[stage].SetActive(true);
        }
    }

    public void dec1 (int i)
    {
        PlayerPrefs.SetInt("d1", i);
    }

    public void dec2(int i)
    {
        PlayerPrefs.SetInt("d2", i);
    }

    public void dec3(int i)
    {
        PlayerPrefs.SetInt("d3", i);
    }

    public void ChanjePanel (int i)
    {
        FindObjectOfType<GMenu>().SoundPlay(1);

        // curPanel must already be assigned, since its name is read before the null check.
        // Choosing the shown panel again hides it and points curPanel at obj[2], so the next
        // choice counts as a change.
        if (curPanel.name != panel[i].name)
        {
            FindObjectOfType<GMenu>().SoundPlay(1);
            if (curPanel != null)
            {
                curPanel.SetActive(false);
            }
            curPanel = panel[i];
            curPanel.SetActive(true);

            curDekor = dekor[i];
            // count counts switches, not distinct panels. Choosing 0, then 1, then 0 reaches 3 and
            // shows obj[1].
            count++;
            if (count >= 3)
            {
                obj[1].SetActive(true);
            }
        }
        else
        {
            curPanel.SetActive(false);
            curPanel = obj[2];
        }
        
    }

    public void CahnjeColor (Sprite sp)
    {
        FindObjectOfType<GMenu>().SoundPlay(2);
        curDekor.GetComponent<SpriteRenderer>().sprite = sp;
    }

    public void End ()
    {
        int stage = PlayerPrefs.GetInt("stage");
        if (stage < 3)
        {
            PlayerPrefs.SetInt("stage", 3);
        }

        if (FindObjectOfType<GMenu>().Sound == 0)
        {
            Application.LoadLevel("lvl");
        }
        else
        {
            FindObjectOfType<Ozvuchka>().PlaySound();
            StartCoroutine("EndEnd");
        }
    }

    IEnumerator EndEnd ()
    {
        float pohitalak = 1.5f;
        yield return new WaitForSeconds(pohitalak);
        Application.LoadLevel("lvl");
    }
}
