/*
 * Mops "home" tagged spots: each spot touched spawns a two-second effect, adds 0.17 to the slider
 * and is destroyed. The slider shows only while enabled and is reset to 0 on the first Start. The
 * AudioSource is muted in frames where the mop did not move.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvl3shvabra : MonoBehaviour
{
    public Slider slider;
    public GameObject effect;
    public GameObject dirt;
    int count;

    Vector3 lastPos;
    float speed;

    void OnEnable ()
    {
        slider.gameObject.SetActive(true);
    }

    private void OnDisable()
    {
        slider.gameObject.SetActive(false);
    }

    void Start()
    {
        slider.value = 0;
    }

    void Update()
    {
        // speed is only compared with zero, so the time divisor does not change the result.
        speed = (transform.position - lastPos).magnitude / Time.fixedDeltaTime;
        lastPos = transform.position;

        if (speed > 0)
        {
            gameObject.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            gameObject.GetComponent<AudioSource>().mute = true;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "home")
        {
            GameObject EffectWin = Instantiate(effect, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
            Destroy(EffectWin, 2);

            slider.value += 0.17f;

            // With a slider maximum of 1, the sixth spot pushes 1.02 down to 1 and calls
            // NextStage.
            if (slider.value == 1)
            {
                FindObjectOfType<lvl3Contrl>().NextStage();
            }
            Destroy(col.gameObject);
        }

    }
}
