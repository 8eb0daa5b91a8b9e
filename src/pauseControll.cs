using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Localizes the pause screen by system language. Russian gets its own title with sprites 0 and 2,
/// and any other language gets "PAUSED" with sprites 1 and 3, so sprite needs four entries.
/// </summary>
public class pauseControll : MonoBehaviour {

    public GameObject[] obj;
    public Image[] image;
    public Sprite[] sprite;
    public Text[] Text;
    // Use this for initialization
    void Awake() {

        if (Application.systemLanguage == SystemLanguage.Russian)
        {
        
            Text[0].text = "ПАУЗА";
            image[0].sprite = sprite[0];
            image[1].sprite = sprite[2];
        }
        else
        {
            Text[0].text = "PAUSED";
            image[0].sprite = sprite[1];
            image[1].sprite = sprite[3];
        }

    }

}
