using UnityEngine;

public class lvl5end : MonoBehaviour {

	public SpriteRenderer[] decor;
	public Sprite[] dec1;
	public Sprite[] dec2;
	public Sprite[] dec3;

	/// <summary>
	/// Shows three decorations chosen by saved indices "d1", "d2" and "d3". Each defaults to 0, so
	/// every array needs at least index 0.
	/// </summary>
	void Awake(){
		decor[0].sprite = dec1[PlayerPrefs.GetInt("d1",0)];
		decor[1].sprite = dec2[PlayerPrefs.GetInt("d2",0)];
		decor[2].sprite = dec3[PlayerPrefs.GetInt("d3",0)];
	}
}
