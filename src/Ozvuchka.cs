/*
 * Plays voice lines from clipRu or clipEng, chosen by system language. It keeps its volume equal
 * to GMenu.Sound every frame.
 */
using UnityEngine;

public class Ozvuchka : MonoBehaviour {

	public AudioClip[] clipRu;
	public AudioClip[] clipEng;

	AudioSource source;

	int i;

	void Start () {
		source = gameObject.GetComponent<AudioSource>();
		source.volume = FindObjectOfType<GMenu>().Sound;
		PlaySound();
	}

	void Update(){
		source.volume = FindObjectOfType<GMenu>().Sound;
	}

	public void PlaySound(){
		if(Application.systemLanguage == SystemLanguage.Russian){
			source.PlayOneShot(clipRu[i]);
			// i advances by one per call and is shared by both arrays, so each array needs as many
			// clips as calls made.
			i++;
		} else {
			source.PlayOneShot(clipEng[i]);
			i++;
		}
	}

}
