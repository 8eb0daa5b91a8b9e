/*
 * Calls lvl2next.End and GMenu.SoundPlay(0) on touching a "home" collider with this object's exact
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvl2obj : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "home" && gameObject.name == col.gameObject.name)
        {
            FindObjectOfType<lvl2next>().End();
            FindObjectOfType<GMenu>().SoundPlay(0);
        }
    }
}
