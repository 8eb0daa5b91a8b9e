/*
 * Marks a map object as opened by swapping its sprite, and stores that in PlayerPrefs under "open"
 * plus the object's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelOpen : MonoBehaviour
{
    SpriteRenderer obj;
    public Sprite sprite;
    public GameObject effect;

    void Awake ()
    {
        obj = gameObject.GetComponent<SpriteRenderer>();
        int open = PlayerPrefs.GetInt("open" + gameObject.name, 0);
        if (open == 1)
        {
            obj.sprite = sprite;
        }
    }

    public void Open ()
    {
        // Only the first call for a name plays the effect and saves 1. After that, calls do
        // nothing, and Awake restores the sprite on each load.
        int open = PlayerPrefs.GetInt("open" + gameObject.name, 0);
        if (open == 0)
        {
            GameObject EffectWin = Instantiate(effect, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
            Destroy(EffectWin, 2);

            obj.sprite = sprite;
            PlayerPrefs.SetInt("open"+gameObject.name, 1);
        }
        
    }
}
