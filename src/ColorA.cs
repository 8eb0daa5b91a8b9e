/*
 * Pulses the alpha of a SpriteRenderer or, when UI is set, a UI Image on obj, fading it down to
 * zero and back up to one in a loop. If thisGameObject is set, Start points obj at this object.
 */
using UnityEngine;

public class ColorA : MonoBehaviour {

    bool col;
    float alfa;
    public byte speed;
   
    public bool UI;
    public bool thisGameObject;
    public GameObject obj;
	// Use this for initialization
	void Start () {

        if(thisGameObject)
        {
            obj = gameObject;
        }

	}
	
	// Update is called once per frame
	void Update () {

        if (!UI)
        {
            // alfa is read before this frame's step, so the direction flips one frame after alpha
            // passes a bound. With speed 51 each step is 51/255 = 0.2.
            alfa = obj.gameObject.GetComponent<SpriteRenderer>().color.a;
            if (col)
            {
                obj.gameObject.GetComponent<SpriteRenderer>().color += new Color32(0, 0, 0, speed);
            }
            else
            {
                obj.gameObject.GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, speed);
            }


            // col true means fading in: reaching 0 turns it on and reaching 1 turns it off.
            if (alfa <= 0)
            {
                col = true;
            }
            if (alfa >= 1)
            {
                col = false;
            }
        }
        else
        {
            alfa = obj.gameObject.GetComponent<UnityEngine.UI.Image>().color.a;
            if (col)
            {
                obj.gameObject.GetComponent<UnityEngine.UI.Image>().color += new Color32(0, 0, 0, speed);
            }
            else
            {
                obj.gameObject.GetComponent<UnityEngine.UI.Image>().color -= new Color32(0, 0, 0, speed);
            }


            if (alfa <= 0)
            {
                col = true;
            }
            if (alfa >= 1)
            {
                col = false;
            }
        }
    }
}
