/*
 * Sweeps "Finish" tagged dirt: each piece touched spawns a two-second effect, adds 0.17 to the
 * slider and is destroyed. The slider shows only while enabled. The AudioSource is muted in frames
 * where the tool did not move.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvl3metla : MonoBehaviour
{
    public Slider slider;
    public GameObject effect;
    public GameObject dirt;

    int count;

    Vector3 lastPos;
    float speed;

    private void OnEnable()
    {
        slider.gameObject.SetActive(true);
    }

    private void OnDisable()
    {
        slider.gameObject.SetActive(false);
    }

    void Update()
    {
        // speed is only compared with zero, so dividing by fixedDeltaTime rather than deltaTime
        // does not change the result.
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
        if (col.gameObject.tag == "Finish")
        {
            GameObject EffectWin = Instantiate(effect, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
            Destroy(EffectWin, 2);

            // With a slider maximum of 1, six pieces give 1.02, which the slider clamps to 1, so
            // NextStage fires.
            slider.value += 0.17f;

            if (slider.value == 1)
            {
                FindObjectOfType<lvl3Contrl>().NextStage();
            }
            Destroy(col.gameObject);
        }

    }
}
