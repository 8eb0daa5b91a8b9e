/*
 * Localizes the end screen by system language. It fills two texts and picks sprites 0 and 2 for
 * Russian, or 1 and 3 otherwise. Replay reloads the scene that is currently loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class endPanel : MonoBehaviour
{
    public Image[] image;
    public Sprite[] sprite;
    public Text[] Text;

    void Awake ()
    {
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            Text[0].text = "ИГРА ОКОНЧЕНА";
            Text[1].text = "ОСТАЛОСЬ НАЙТИ:";

            image[0].sprite = sprite[0];
            image[1].sprite = sprite[2];
        }
        else
        {
            Text[0].text = "GAME OVER";
            Text[1].text = "LEFT TO FIND:";

            image[0].sprite = sprite[1];
            image[1].sprite = sprite[3];
        }
    }

    public void Replay ()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
