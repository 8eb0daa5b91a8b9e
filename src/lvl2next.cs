/*
 * Runs a matching step. Pressing on any "Finish" tagged collider picks a random remaining object
 * from obj to drag, and releasing returns it. lvl2obj calls End when the object reaches the "home"
 * with the same name. Four matches reveal endObj, and Final saves stage 2 and loads the map.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class lvl2next : MonoBehaviour
{
    public List<GameObject> obj;
    GameObject curObj;

    float posZ; 
    Vector2 startPos;
    int count;
    public GameObject effect;
    int i;

    public GameObject[] endObj;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
            if (hit.collider != null && hit.collider.gameObject.tag == "Finish")
            {
                // The dragged piece is random, not the clicked one. i is kept so that End removes
                // this same entry, and an empty list makes obj[0] fail.
                i = Random.Range(0, obj.Count);
                curObj = obj[i];
                // Depth comes from the clicked collider, not from the chosen piece.
                posZ = hit.collider.gameObject.transform.position.z + 10;
                startPos = curObj.transform.position;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            Drop();
        }

        if (curObj != null)
        {
            curObj.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, posZ));
        }
    }

    void Drop()
    {
        if (curObj != null)
        {
            curObj.transform.position = startPos;
            curObj = null;
        }
    }

    public void End ()
    {
        count++;

        GameObject EffectWin = Instantiate(effect, curObj.transform.position, curObj.transform.rotation) as GameObject;
        Destroy(EffectWin, 2);

        // The matched piece leaves the list, so later picks choose only unmatched pieces.
        obj.Remove(obj[i]);
        Destroy(curObj);
        if (count == 4)
        {
            endObj[1].SetActive(true);
            endObj[0].SetActive(true);
        }
    }

    public void Final ()
    {
        int stage = PlayerPrefs.GetInt("stage");
        if (stage < 2)
        {
            PlayerPrefs.SetInt("stage", 2);
        }

        Application.LoadLevel("lvl");
    }
}
