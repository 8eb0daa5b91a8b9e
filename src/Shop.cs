/*
 * Scrolls panel vertically at 5 units per second while a direction flag is set. The On and Off
 * methods set and clear the flags, and with both set the two motions cancel out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    public GameObject panel;

    bool up, down;

    private void Update()
    {
        if (up == true)
        {
            panel.transform.Translate(Vector2.up * -5 * Time.deltaTime);
        }
        if (down == true)
        {
            panel.transform.Translate(Vector2.up * 5 * Time.deltaTime);
        }
    }

    public void UpOn ()
    {
        up = true;
    }

    public void UpOff()
    {
        up = false;
    }

    public void DownOn()
    {
        down = true;
    }

    public void DownOff()
    {
        down = false;
    }
}
