/*
 * Runs a three-stage sorting level. Each stage activates its panel and spawns every prefab in obj.
 * It enables colliders only on pieces named like that stage's panel items, then scatters random
 * pieces onto the spawn points. The player drags "enemy" tagged pieces, and lvl1Obj calls Good
 * when one touches a "home" collider. Five matches clear the stage and spawn the next. After the
 * third stage, End shows the closing objects, and Final saves progress and returns to the map.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class lvl1Contrl : MonoBehaviour
{
    public GameObject[] spawn;
    public GameObject[] obj;
    /// <summary>
    /// objList holds spawned pieces not yet placed on a spawn point. endObj holds every piece of
    /// the stage, so Cleare can destroy them all, including unplaced ones.
    /// </summary>
    public List<GameObject> objList;
    public List<GameObject> endObj;

    int stage;
    int count;

    public GameObject[] allPanel;
    public GameObject[] panel1;
    public GameObject[] panel2;
    public GameObject[] panel3;

    public GameObject galka;
    public GameObject strelka;

    float posZ;
    GameObject curObj;

    Vector2 startPos;
    public GameObject effect;
    public GameObject[] end;

    void Start ()
    {
        Spawn();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
            if (hit.collider != null && hit.collider.gameObject.tag == "enemy")
            {
                FindObjectOfType<GMenu>().SoundPlay(0);
                // ScreenToWorldPoint treats z as distance from the camera. With the camera at z =
                // -10, a piece at z = 0 gets posZ 10 and stays at z = 0 while dragged.
                posZ = hit.collider.gameObject.transform.position.z + 10;
                curObj = hit.collider.gameObject;
                startPos = curObj.transform.position;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            Drop();
        }
        
        // This runs every frame while a piece is held, so the arrow reappears even after Good hid
        // it for a non-matching piece.
        if (curObj != null)
        {
            strelka.SetActive(true);
            curObj.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, posZ));
        }
    }

    void Spawn ()
    {
        allPanel[stage].SetActive(true);

        for (int i = 0; i < obj.Length; i++)
        {
            // Pieces start off screen at y = -10. Any piece not picked for a spawn point stays
            // there until Cleare destroys it.
            GameObject SpawnObj = Instantiate(obj[i], new Vector3(0, -10, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
            objList.Add(SpawnObj);
            endObj.Add(SpawnObj);
        }

        // Instantiated objects are named after the prefab with "(Clone)" appended. Only pieces
        // whose instance name equals a panel item's name get a collider and can be picked.
        for (int i = 0; i < objList.Count; i++)
        {
            if (stage == 0)
            {
                for (int j = 0; j < panel1.Length; j++)
                {
                    if (objList[i].name == panel1[j].name)
                    {
                        objList[i].GetComponent<CircleCollider2D>().enabled = true;
                    }
                }
            }
            if (stage == 1)
            {
                for (int j = 0; j < panel2.Length; j++)
                {
                    if (objList[i].name == panel2[j].name)
                    {
                        objList[i].GetComponent<CircleCollider2D>().enabled = true;
                    }
                }
            }
            if (stage == 2)
            {
                for (int j = 0; j < panel3.Length; j++)
                {
                    if (objList[i].name == panel3[j].name)
                    {
                        objList[i].GetComponent<CircleCollider2D>().enabled = true;
                    }
                }
            }
            
        }

        // Removing each chosen piece from objList keeps it from being placed twice. spawn must not
        // outnumber the spawned pieces, or the list empties and indexing it fails.
        for (int o = 0; o < spawn.Length; o++)
        {
            int rand = Random.Range(0, objList.Count);

            objList[rand].transform.localPosition = new Vector3(spawn[o].transform.localPosition.x, spawn[o].transform.localPosition.y, spawn[o].transform.localPosition.z);
            objList.Remove(objList[rand]);
        }
    }

    void Cleare()
    {
        // stage advances before Good calls Spawn, so Spawn activates the next panel and filters by
        // that stage's items. At 3, End replaces the stage panels.
        stage++;
        count = 0;
        for (int j = 0; j < endObj.Count; j++)
        {
            Destroy(endObj[j]);
        }
        if (stage == 3)
        {
            End();
        }
        endObj.Clear();
        objList.Clear();
    }

    public void Good ()
    {
        strelka.SetActive(false);
        // Only the current stage's panel items count. A piece whose name matches none stays held
        // and returns to its start when released.
        if (stage == 0)
        {
            for (int i = 0; i < panel1.Length; i++)
            {
                if (curObj.name == panel1[i].name)
                {
                    GameObject EffectWin = Instantiate(effect, curObj.transform.position, curObj.transform.rotation) as GameObject;
                    Destroy(EffectWin, 2);

                    GameObject spGalka = Instantiate(galka, panel1[i].transform.position, panel1[i].transform.rotation) as GameObject;
                    spGalka.transform.parent = panel1[i].transform.parent.gameObject.transform;
                    spGalka.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    // Each stage needs five matches. For example, the fifth tick in stage 0 clears
                    // the pieces, sets stage to 1 and spawns stage 1.
                    count++;
                    Destroy(curObj);
                    if (count == 5)
                    {
                        Cleare();
                        Spawn();
                    }
                }
            }
        }
        else if (stage == 1)
        {
            for (int i = 0; i < panel2.Length; i++)
            {
                if (curObj.name == panel2[i].name)
                {
                    GameObject EffectWin = Instantiate(effect, curObj.transform.position, curObj.transform.rotation) as GameObject;
                    Destroy(EffectWin, 2);

                    GameObject spGalka = Instantiate(galka, panel2[i].transform.position, panel2[i].transform.rotation) as GameObject;
                    spGalka.transform.parent = panel2[i].transform.parent.gameObject.transform;
                    spGalka.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    count++;
                    Destroy(curObj);
                    if (count == 5)
                    {
                        Cleare();
                        Spawn();
                    }
                }
            }
        }
        else if (stage == 2)
        {
            for (int i = 0; i < panel3.Length; i++)
            {
                if (curObj.name == panel3[i].name)
                {
                    GameObject EffectWin = Instantiate(effect, curObj.transform.position, curObj.transform.rotation) as GameObject;
                    Destroy(EffectWin, 2);

                    GameObject spGalka = Instantiate(galka, panel3[i].transform.position, panel3[i].transform.rotation) as GameObject;
                    spGalka.transform.parent = panel3[i].transform.parent.gameObject.transform;
                    spGalka.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    count++;
                    Destroy(curObj);
                    // The last stage only clears, which reaches stage 3 and calls End instead of
                    // spawning.
                    if (count == 5)
                    {
                        Cleare();
                    }
                }
            }
        }
    }

    void Drop ()
    {
        strelka.SetActive(false);
        if (curObj != null)
        {
            // A released piece that was not consumed snaps back to where it was picked up.
            curObj.transform.position = startPos;
            curObj = null;
        }
    }

    void End ()
    {
        allPanel[0].SetActive(false);
        allPanel[1].SetActive(false);
        allPanel[2].SetActive(false);
        end[0].SetActive(true);
        end[1].SetActive(true);
    }

    public void Final()
    {
        // Saved progress is only raised: a saved stage of 2 stays 2.
        int stage = PlayerPrefs.GetInt("stage");
        if (stage < 1)
        {
            PlayerPrefs.SetInt("stage", 1);
        }

        // With Sound at 0 the map loads at once. Otherwise Ozvuchka plays and EndEnd loads the map
        // 1.2 seconds later.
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
        float pochitalaki = 1.2f;
        yield return new WaitForSeconds(pochitalaki);
        Application.LoadLevel("lvl");
    }
}
