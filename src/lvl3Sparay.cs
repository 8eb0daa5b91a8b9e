/*
 * Destroys each "enemy" tagged object it touches, flashes the effect for half a second and adds
 * 0.2 to the slider. The fifth hit fills the slider to 1 and calls lvl3Contrl.NextStage. The
 * slider shows only while this tool is enabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class lvl3Sparay : MonoBehaviour
{
    public Slider slider;
    public GameObject effect;
    int count;

    void OnEnable()
    {
        slider.gameObject.SetActive(true);
    }

    private void OnDisable()
    {
        slider.gameObject.SetActive(false);
    }

    /// <summary>
    /// The slider is zeroed only on the first Start, not on each enable.
    /// </summary>
    void Start()
    {
        slider.value = 0;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "enemy")
        {
            Destroy(col.gameObject);
            StartCoroutine("spray");
            slider.value += 0.2f;

            if (slider.value == 1)
            {
                FindObjectOfType<lvl3Contrl>().NextStage();
            }
        }
    }

    IEnumerator spray ()
    {
        FindObjectOfType<GMenu>().SoundPlay(0);
        effect.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        effect.SetActive(false);
    }
}
