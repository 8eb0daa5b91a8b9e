using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks this object's UI Image sprite by system language: sprite[0] for Russian, sprite[1] for any
/// other.
/// </summary>
public class uiImage : MonoBehaviour {
   
    public Sprite[] sprite;
    // Use this for initialization
    void Awake () {

		if(Application.systemLanguage == SystemLanguage.Russian)
        {
            gameObject.GetComponent<Image>().sprite = sprite[0];
        }
        else
        {
            gameObject.GetComponent<Image>().sprite = sprite[1];
        }
                	
	}

}
