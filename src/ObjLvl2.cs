/*
 * While go is set, moves this object toward finish at speed units per second. On touching a
 * "Finish" tagged trigger it shows galka, spawns a two-second effect, calls lvl4Contrl.Plus, swaps
 * EndSP's sprite and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjLvl2 : MonoBehaviour
{
    public bool go;
    public GameObject finish;
    public float speed;
    public GameObject galka;
    public Image EndSP;
    public Sprite endSprite;
    public GameObject effect;

    void Update ()
    {
        if (go == true)
        {
            gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, finish.transform.position, speed * Time.deltaTime);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Finish")
        {
            galka.SetActive(true);
            GameObject EffectWin = Instantiate(effect, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
            Destroy(EffectWin, 2);

            FindObjectOfType<lvl4Contrl>().Plus();
            EndSP.sprite = endSprite;
            Destroy(gameObject);
        }
    }
}
